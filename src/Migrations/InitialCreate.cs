/*
 * Builds the whole MySQL schema in one step and can remove it again. Up first sets the database
 * character set. It then creates the identity, grant and business tables, with each referenced
 * table ahead of the tables whose foreign keys point at it. After that it seeds two partners, adds
 * the indexes and, last, creates five single-column tables in a loop. Down drops the same
 * twenty-two tables, always removing a referencing table before the table it references, so no
 * foreign key blocks a drop.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using calbevel.Data;

#nullable disable

namespace calbevel.Migrations
{
    public partial class InitialCreate : Migration
    {
        /// <summary>
        /// Every table named as a principal in a foreign key is created earlier in this method than
        /// the table holding the key, since MySQL rejects a constraint whose target table does not
        /// exist yet.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Sets the database default character set to utf8mb4, which stores the full four-byte
            // Unicode range; tables created after this call inherit it.
            migrationBuilder.AlterDatabase()
                .Annotation("MySql:CharSet", "utf8mb4");

            // UserCode alone is the primary key, so no two rows share a user code. Expiration is
            // required here, unlike in PersistedGrants.
            migrationBuilder.CreateTable(
                name: "DeviceCodes",
                columns: table => new
                {
                    UserCode = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false),
                    DeviceCode = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false),
                    SubjectId = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: true),
                    ClientId = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    Expiration = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    Data = table.Column<string>(type: "longtext", maxLength: 50000, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DeviceCodes", x => x.UserCode);
                });

            // Id is a varchar(255) key with no generated value, so every row must arrive with its
            // Id already set.
            migrationBuilder.CreateTable(
                name: "DynappRole",
                columns: table => new
                {
                    Id = table.Column<string>(type: "varchar(255)", nullable: false),
                    Name = table.Column<string>(type: "varchar(256)", maxLength: 256, nullable: true),
                    NormalizedName = table.Column<string>(type: "varchar(256)", maxLength: 256, nullable: true),
                    ConcurrencyStamp = table.Column<string>(type: "longtext", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DynappRole", x => x.Id);
                });

            // The flag columns and AccessFailedCount are non-null, so every insert must supply
            // them; LockoutEnd is the one time column that may stay null.
            migrationBuilder.CreateTable(
                name: "DynappUser",
                columns: table => new
                {
                    Id = table.Column<string>(type: "varchar(255)", nullable: false),
                    UserName = table.Column<string>(type: "varchar(256)", maxLength: 256, nullable: true),
                    NormalizedUserName = table.Column<string>(type: "varchar(256)", maxLength: 256, nullable: true),
                    Email = table.Column<string>(type: "varchar(256)", maxLength: 256, nullable: true),
                    NormalizedEmail = table.Column<string>(type: "varchar(256)", maxLength: 256, nullable: true),
                    EmailConfirmed = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    PasswordHash = table.Column<string>(type: "longtext", nullable: true),
                    SecurityStamp = table.Column<string>(type: "longtext", nullable: true),
                    ConcurrencyStamp = table.Column<string>(type: "longtext", nullable: true),
                    PhoneNumber = table.Column<string>(type: "longtext", nullable: true),
                    PhoneNumberConfirmed = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    TwoFactorEnabled = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    LockoutEnd = table.Column<DateTimeOffset>(type: "datetime(6)", nullable: true),
                    LockoutEnabled = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    AccessFailedCount = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DynappUser", x => x.Id);
                });

            // PartnerId holds at most six characters, and the seeded keys below fill it exactly;
            // Name and Description are required, while Phone, Email and Address may be null.
            migrationBuilder.CreateTable(
                name: "Partner",
                columns: table => new
                {
                    PartnerId = table.Column<string>(type: "varchar(6)", maxLength: 6, nullable: false),
                    Name = table.Column<string>(type: "varchar(30)", maxLength: 30, nullable: false),
                    Description = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: false),
                    Phone = table.Column<string>(type: "longtext", nullable: true),
                    Email = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    Address = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    InOut = table.Column<bool>(type: "tinyint(1)", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Partner", x => x.PartnerId);
                });

            // Key alone is the primary key, Expiration may be null, and the lookup index over
            // SubjectId, ClientId and Type is added near the end of Up.
            migrationBuilder.CreateTable(
                name: "PersistedGrants",
                columns: table => new
                {
                    Key = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false),
                    Type = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false),
                    SubjectId = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: true),
                    ClientId = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false),
                    Expiration = table.Column<DateTime>(type: "datetime(6)", nullable: true),
                    Data = table.Column<string>(type: "longtext", maxLength: 50000, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PersistedGrants", x => x.Key);
                });

            // ProductId is the six-character key that every IdProduct column below must match;
            // both prices are required doubles, so binary floating-point rounding applies to them.
            migrationBuilder.CreateTable(
                name: "Product",
                columns: table => new
                {
                    ProductId = table.Column<string>(type: "varchar(6)", maxLength: 6, nullable: false),
                    Name = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false),
                    Description = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    BarCode = table.Column<string>(type: "varchar(128)", maxLength: 128, nullable: true),
                    PriceSell = table.Column<double>(type: "double", nullable: false),
                    PricePurchase = table.Column<double>(type: "double", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Product", x => x.ProductId);
                });

            // Id carries the identity-column strategy, so MySQL fills it with AUTO_INCREMENT
            // values and inserts leave it out.
            migrationBuilder.CreateTable(
                name: "DynappRoleClaim",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    RoleId = table.Column<string>(type: "varchar(255)", nullable: false),
                    ClaimType = table.Column<string>(type: "longtext", nullable: true),
                    ClaimValue = table.Column<string>(type: "longtext", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DynappRoleClaim", x => x.Id);
                    // Cascade means that deleting a DynappRole row also deletes every claim that
                    // points at it.
                    table.ForeignKey(
                        name: "FK_DynappRoleClaim_DynappRole_RoleId",
                        column: x => x.RoleId,
                        principalTable: "DynappRole",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Same shape as DynappRoleClaim but tied to DynappUser; Id is again auto-incremented,
            // and deleting a user deletes its claims.
            migrationBuilder.CreateTable(
                name: "DynappUserClaim",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    UserId = table.Column<string>(type: "varchar(255)", nullable: false),
                    ClaimType = table.Column<string>(type: "longtext", nullable: true),
                    ClaimValue = table.Column<string>(type: "longtext", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DynappUserClaim", x => x.Id);
                    table.ForeignKey(
                        name: "FK_DynappUserClaim_DynappUser_UserId",
                        column: x => x.UserId,
                        principalTable: "DynappUser",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "DynappUserLogin",
                columns: table => new
                {
                    LoginProvider = table.Column<string>(type: "varchar(255)", nullable: false),
                    ProviderKey = table.Column<string>(type: "varchar(255)", nullable: false),
                    ProviderDisplayName = table.Column<string>(type: "longtext", nullable: true),
                    UserId = table.Column<string>(type: "varchar(255)", nullable: false)
                },
                constraints: table =>
                {
                    // The key is the provider pair, so one external account can belong to at most
                    // one user; UserId sits outside the key, which lets a single user hold many
                    // logins.
                    table.PrimaryKey("PK_DynappUserLogin", x => new { x.LoginProvider, x.ProviderKey });
                    table.ForeignKey(
                        name: "FK_DynappUserLogin_DynappUser_UserId",
                        column: x => x.UserId,
                        principalTable: "DynappUser",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "DynappUserRole",
                columns: table => new
                {
                    UserId = table.Column<string>(type: "varchar(255)", nullable: false),
                    RoleId = table.Column<string>(type: "varchar(255)", nullable: false)
                },
                constraints: table =>
                {
                    // The composite key blocks assigning the same role to the same user twice.
                    table.PrimaryKey("PK_DynappUserRole", x => new { x.UserId, x.RoleId });
                    table.ForeignKey(
                        name: "FK_DynappUserRole_DynappRole_RoleId",
                        column: x => x.RoleId,
                        principalTable: "DynappRole",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // With both keys cascading, removing either the user or the role removes the
                    // assignment row.
                    table.ForeignKey(
                        name: "FK_DynappUserRole_DynappUser_UserId",
                        column: x => x.UserId,
                        principalTable: "DynappUser",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "DynappUserToken",
                columns: table => new
                {
                    UserId = table.Column<string>(type: "varchar(255)", nullable: false),
                    LoginProvider = table.Column<string>(type: "varchar(255)", nullable: false),
                    Name = table.Column<string>(type: "varchar(255)", nullable: false),
                    Value = table.Column<string>(type: "longtext", nullable: true)
                },
                constraints: table =>
                {
                    // The three-part key allows one token per user, provider and name; UserId
                    // leads it, so the key's index already covers lookups by user and no separate
                    // UserId index is created in Up.
                    table.PrimaryKey("PK_DynappUserToken", x => new { x.UserId, x.LoginProvider, x.Name });
                    table.ForeignKey(
                        name: "FK_DynappUserToken_DynappUser_UserId",
                        column: x => x.UserId,
                        principalTable: "DynappUser",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // IdPartner and IdCurrency both allow six characters and may be null; only IdPartner
            // is tied to another table.
            migrationBuilder.CreateTable(
                name: "Invoice",
                columns: table => new
                {
                    InvoiceId = table.Column<string>(type: "varchar(12)", maxLength: 12, nullable: false),
                    Description = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    IdPartner = table.Column<string>(type: "varchar(6)", maxLength: 6, nullable: true),
                    IdCurrency = table.Column<string>(type: "varchar(6)", maxLength: 6, nullable: true),
                    InvoiceDate = table.Column<DateTimeOffset>(type: "datetime(6)", nullable: true),
                    InOut = table.Column<bool>(type: "tinyint(1)", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Invoice", x => x.InvoiceId);
                    // No onDelete is given, so the key takes no referential action. MySQL refuses
                    // to delete a Partner that an Invoice still points at until that invoice is
                    // removed or repointed.
                    table.ForeignKey(
                        name: "FK_Invoice_Partner_IdPartner",
                        column: x => x.IdPartner,
                        principalTable: "Partner",
                        principalColumn: "PartnerId");
                });

            // The three quantities are int unsigned, ranging from 0 to 4,294,967,295, so a value
            // that would go below zero does not fit the column.
            migrationBuilder.CreateTable(
                name: "Inventory",
                columns: table => new
                {
                    InventoryId = table.Column<string>(type: "varchar(6)", maxLength: 6, nullable: false),
                    IdProduct = table.Column<string>(type: "varchar(6)", maxLength: 6, nullable: true),
                    Quantity = table.Column<uint>(type: "int unsigned", nullable: false),
                    OrderedQuantity = table.Column<uint>(type: "int unsigned", nullable: false),
                    SoldQuantity = table.Column<uint>(type: "int unsigned", nullable: false),
                    LastUpdate = table.Column<DateTimeOffset>(type: "datetime(6)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Inventory", x => x.InventoryId);
                    // As with Invoice, there is no referential action, so a Product that still has
                    // Inventory rows cannot be deleted.
                    table.ForeignKey(
                        name: "FK_Inventory_Product_IdProduct",
                        column: x => x.IdProduct,
                        principalTable: "Product",
                        principalColumn: "ProductId");
                });

            migrationBuilder.CreateTable(
                name: "Delivery",
                columns: table => new
                {
                    DeliveryId = table.Column<string>(type: "varchar(12)", maxLength: 12, nullable: false),
                    Description = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true),
                    ReceiptDate = table.Column<DateTimeOffset>(type: "datetime(6)", nullable: true),
                    InOut = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    IdInvoice = table.Column<string>(type: "varchar(12)", maxLength: 12, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Delivery", x => x.DeliveryId);
                    // Deleting an invoice deletes its deliveries, and the DeliveryLine cascade
                    // below then deletes their lines. For example, an invoice with 2 deliveries of
                    // 3 lines each takes 2 + 6 rows with it, besides its invoice lines and
                    // payments. Rows whose IdInvoice is null are never touched.
                    table.ForeignKey(
                        name: "FK_Delivery_Invoice_IdInvoice",
                        column: x => x.IdInvoice,
                        principalTable: "Invoice",
                        principalColumn: "InvoiceId",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "InvoiceLine",
                columns: table => new
                {
                    InvoiceLineId = table.Column<string>(type: "varchar(12)", maxLength: 12, nullable: false),
                    IdInvoice = table.Column<string>(type: "varchar(12)", maxLength: 12, nullable: true),
                    IdProduct = table.Column<string>(type: "varchar(6)", maxLength: 6, nullable: true),
                    Quantity = table.Column<uint>(type: "int unsigned", nullable: false),
                    Price = table.Column<double>(type: "double", nullable: false),
                    Discount = table.Column<double>(type: "double", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_InvoiceLine", x => x.InvoiceLineId);
                    // Deleting an invoice also deletes its lines.
                    table.ForeignKey(
                        name: "FK_InvoiceLine_Invoice_IdInvoice",
                        column: x => x.IdInvoice,
                        principalTable: "Invoice",
                        principalColumn: "InvoiceId",
                        onDelete: ReferentialAction.Cascade);
                    // With no referential action here, a product named on any invoice line cannot
                    // be deleted.
                    table.ForeignKey(
                        name: "FK_InvoiceLine_Product_IdProduct",
                        column: x => x.IdProduct,
                        principalTable: "Product",
                        principalColumn: "ProductId");
                });

            // IdCurrency defaults to "CDF" only when an insert leaves the column out; an insert
            // that names it with null stores null, since the column is nullable.
            migrationBuilder.CreateTable(
                name: "Payment",
                columns: table => new
                {
                    PaymentId = table.Column<string>(type: "varchar(12)", maxLength: 12, nullable: false),
                    IdCurrency = table.Column<string>(type: "varchar(6)", maxLength: 6, nullable: true, defaultValue: "CDF"),
                    IdInvoice = table.Column<string>(type: "varchar(12)", maxLength: 12, nullable: true),
                    Payee = table.Column<string>(type: "varchar(122)", maxLength: 122, nullable: true),
                    PaymentDate = table.Column<DateTimeOffset>(type: "datetime(6)", nullable: true),
                    InOut = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    Amount = table.Column<double>(type: "double", nullable: false),
                    OriginalAmount = table.Column<double>(type: "double", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Payment", x => x.PaymentId);
                    // Payments cascade with their invoice, so deleting the invoice deletes them
                    // too.
                    table.ForeignKey(
                        name: "FK_Payment_Invoice_IdInvoice",
                        column: x => x.IdInvoice,
                        principalTable: "Invoice",
                        principalColumn: "InvoiceId",
                        onDelete: ReferentialAction.Cascade);
                });

            // The key allows six characters, while the Delivery and InvoiceLine ids it refers to
            // allow twelve. IdInvoiceLine carries no foreign key, so its value is not checked
            // against InvoiceLine. The three quantities are unsigned, like those in Inventory.
            migrationBuilder.CreateTable(
                name: "DeliveryLine",
                columns: table => new
                {
                    DeliveryLineId = table.Column<string>(type: "varchar(6)", maxLength: 6, nullable: false),
                    IdDelivery = table.Column<string>(type: "varchar(12)", maxLength: 12, nullable: true),
                    IdInvoiceLine = table.Column<string>(type: "varchar(12)", maxLength: 12, nullable: true),
                    IdProduct = table.Column<string>(type: "varchar(6)", maxLength: 6, nullable: true),
                    QtyPurchase = table.Column<uint>(type: "int unsigned", nullable: false),
                    QtyReceive = table.Column<uint>(type: "int unsigned", nullable: false),
                    QtyReceived = table.Column<uint>(type: "int unsigned", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DeliveryLine", x => x.DeliveryLineId);
                    // A delivery's lines go with the delivery, and so, through the Delivery
                    // cascade, with its invoice.
                    table.ForeignKey(
                        name: "FK_DeliveryLine_Delivery_IdDelivery",
                        column: x => x.IdDelivery,
                        principalTable: "Delivery",
                        principalColumn: "DeliveryId",
                        onDelete: ReferentialAction.Cascade);
                    // No referential action, so a product that still appears on a delivery line
                    // cannot be deleted.
                    table.ForeignKey(
                        name: "FK_DeliveryLine_Product_IdProduct",
                        column: x => x.IdProduct,
                        principalTable: "Product",
                        principalColumn: "ProductId");
                });

            // Seeds two partners, one with InOut true and one with false, each with a
            // six-character id and null contact fields. Each values row follows the order of
            // columns and columnTypes, so a value's position decides its column. This runs after
            // the Partner table exists.
            migrationBuilder.InsertData(
                table: "Partner",
                columns: new[] { "PartnerId", "Address", "Description", "Email", "InOut", "Name", "Phone" },
                columnTypes: new[] { "varchar(6)", "varchar(255)", "varchar(255)", "varchar(255)", "tinyint(1)", "varchar(30)", "longtext" },
                values: new object[,]
                {
                    { "C00001", null, "CLIENTS OCCASIONNELS", null, true, "OCCASIONNELS", null },
                    { "F00001", null, "FOURNISSEURS DIVERS", null, false, "DIVERS", null }
                });

            // Every index is created only after all tables exist; each foreign-key column not
            // already leading a primary key gets a plain index here.
            migrationBuilder.CreateIndex(
                name: "IX_Delivery_IdInvoice",
                table: "Delivery",
                column: "IdInvoice");

            migrationBuilder.CreateIndex(
                name: "IX_DeliveryLine_IdDelivery",
                table: "DeliveryLine",
                column: "IdDelivery");

            migrationBuilder.CreateIndex(
                name: "IX_DeliveryLine_IdProduct",
                table: "DeliveryLine",
                column: "IdProduct");

            // The unique index rejects a second row with the same DeviceCode, so together with the
            // UserCode key both codes stay unique.
            migrationBuilder.CreateIndex(
                name: "IX_DeviceCodes_DeviceCode",
                table: "DeviceCodes",
                column: "DeviceCode",
                unique: true);

            // Lets queries that filter or sort by Expiration read an index range instead of
            // scanning the table.
            migrationBuilder.CreateIndex(
                name: "IX_DeviceCodes_Expiration",
                table: "DeviceCodes",
                column: "Expiration");

            // This index is unique on NormalizedName. MySQL unique indexes accept several NULLs,
            // so only non-null names are kept distinct.
            migrationBuilder.CreateIndex(
                name: "RoleNameIndex",
                table: "DynappRole",
                column: "NormalizedName",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_DynappRoleClaim_RoleId",
                table: "DynappRoleClaim",
                column: "RoleId");

            // EmailIndex is not unique, so the database itself allows two users with the same
            // normalized email.
            migrationBuilder.CreateIndex(
                name: "EmailIndex",
                table: "DynappUser",
                column: "NormalizedEmail");

            // This index is unique on NormalizedUserName, with the same NULL rule as
            // RoleNameIndex.
            migrationBuilder.CreateIndex(
                name: "UserNameIndex",
                table: "DynappUser",
                column: "NormalizedUserName",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_DynappUserClaim_UserId",
                table: "DynappUserClaim",
                column: "UserId");

            migrationBuilder.CreateIndex(
                name: "IX_DynappUserLogin_UserId",
                table: "DynappUserLogin",
                column: "UserId");

            // The DynappUserRole key begins with UserId and cannot serve lookups by RoleId alone,
            // so this index covers them.
            migrationBuilder.CreateIndex(
                name: "IX_DynappUserRole_RoleId",
                table: "DynappUserRole",
                column: "RoleId");

            migrationBuilder.CreateIndex(
                name: "IX_Inventory_IdProduct",
                table: "Inventory",
                column: "IdProduct");

            migrationBuilder.CreateIndex(
                name: "IX_Invoice_IdPartner",
                table: "Invoice",
                column: "IdPartner");

            migrationBuilder.CreateIndex(
                name: "IX_InvoiceLine_IdInvoice",
                table: "InvoiceLine",
                column: "IdInvoice");

            migrationBuilder.CreateIndex(
                name: "IX_InvoiceLine_IdProduct",
                table: "InvoiceLine",
                column: "IdProduct");

            migrationBuilder.CreateIndex(
                name: "IX_Payment_IdInvoice",
                table: "Payment",
                column: "IdInvoice");

            migrationBuilder.CreateIndex(
                name: "IX_PersistedGrants_Expiration",
                table: "PersistedGrants",
                column: "Expiration");

            // Column order matters here. The index serves filters on SubjectId, on SubjectId with
            // ClientId, or on all three, but not on ClientId or Type alone.
            migrationBuilder.CreateIndex(
                name: "IX_PersistedGrants_SubjectId_ClientId_Type",
                table: "PersistedGrants",
                columns: new[] { "SubjectId", "ClientId", "Type" });
        

            // Tables that no class maps yet, in their plainest form: a key column each.
            foreach (var name in new[] { "DynappMenu", "DynappMenuItem", "DynappRoleMenu", "DynappUserMenu", "DynappNotification" })
            {
                // Each pass creates one table. Its Id has no identity annotation, so unlike the
                // claim tables, inserts must supply the value themselves.
                migrationBuilder.CreateTable(
                    name: name,
                    columns: table => new
                    {
                        Id = table.Column<int>(type: "int", nullable: false)
                    },
                    constraints: table =>
                    {
                        // The key name is built from the table name, so DynappMenu gets
                        // PK_DynappMenu.
                        table.PrimaryKey("PK_" + name, x => x.Id);
                    });
            }
        }

        /// <summary>
        /// Drops every table Up created, each referencing table before the one it references:
        /// DeliveryLine before Delivery and Product; Delivery, InvoiceLine and Payment before
        /// Invoice; Invoice before Partner; and the claim, login, role-link and token tables before
        /// DynappRole and DynappUser. The drops take the seeded partners and all indexes with them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "DeliveryLine");

            migrationBuilder.DropTable(
                name: "DeviceCodes");

            // The five loop tables have no foreign keys, so their place among the drops does not
            // matter.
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


            // Delivery can go now because DeliveryLine, the only table referencing it, was dropped
            // first.
            migrationBuilder.DropTable(
                name: "Delivery");

            migrationBuilder.DropTable(
                name: "DynappMenuItem");

            // DynappRole and DynappUser are dropped only after every claim, login, role-link and
            // token table that points at them.
            migrationBuilder.DropTable(
                name: "DynappRole");

            migrationBuilder.DropTable(
                name: "DynappUser");

            migrationBuilder.DropTable(
                name: "Product");

            // Invoice goes after Delivery, InvoiceLine and Payment, whose keys point at it, and
            // before Partner, which it references.
            migrationBuilder.DropTable(
                name: "Invoice");

            migrationBuilder.DropTable(
                name: "Partner");
        }
    }
}
