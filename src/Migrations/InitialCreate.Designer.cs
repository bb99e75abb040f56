using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using calbevel.Data;

namespace calbevel.Migrations
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20200101000000_InitialCreate")]
    public partial class InitialCreate : Migration
    {
    }
}
