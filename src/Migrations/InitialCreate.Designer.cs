using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using calbevel.Data;

#nullable disable

namespace calbevel.Migrations
{
    public partial class InitialCreate : Migration
    {
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "DeliveryLine");

            migrationBuilder.DropTable(
                name: "DeviceCodes");

            migrationBuilder.DropTable(
                name: "DynappMenu");

            migrationBuilder.DropTable(
                name: "DynappNotification");

            migrationBuilder.DropTable(
                name: "DynappRoleClaim");

            migrationBuilder.DropTable(
                name: "DynappRoleMenu");

            migrationBuilder.DropTable(
                name: "DynappUserClaim");

            migrationBuilder.DropTable(
                name: "DynappUserLogin");

            migrationBuilder.DropTable(
                name: "DynappUserMenu");

            migrationBuilder.DropTable(
                name: "DynappUserRole");

            migrationBuilder.DropTable(
                name: "DynappUserToken");

            migrationBuilder.DropTable(
                name: "Inventory");

            migrationBuilder.DropTable(
                name: "InvoiceLine");

            migrationBuilder.DropTable(
                name: "Payment");

            migrationBuilder.DropTable(
                name: "PersistedGrants");


            migrationBuilder.DropTable(
                name: "Delivery");

            migrationBuilder.DropTable(
                name: "DynappMenuItem");

            migrationBuilder.DropTable(
                name: "DynappRole");

            migrationBuilder.DropTable(
                name: "DynappUser");

            migrationBuilder.DropTable(
                name: "Product");

            migrationBuilder.DropTable(
                name: "Invoice");

            migrationBuilder.DropTable(
                name: "Partner");
        }
    }
}
