using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using calbevel.Data;

namespace calbevel.Migrations
{
    public partial class InitialCreate : Migration
    {
    }
}
