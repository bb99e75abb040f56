/*
 * Checks what a program start does to the database and which endpoints it serves. The set of table
 * names dropped by every migration's Down steps is compared with the tables that actually exist,
 * before and after starting the program again on the same database and after reverting every
 * migration. It also checks the OIDC client configuration endpoint and the cache headers on static
 * files.
 */
using System.Linq;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Xunit;
using calbevel.Data;

namespace calbevel.Tests
{
    [Collection("app")]
    public class StartTests
    {
        private readonly AppFactory _factory;

        public StartTests(AppFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// Lists the tables in the connection's current database from information_schema, sorted,
        /// leaving out the migration history table.
        /// </summary>
        private static string[] Tables(ApplicationDbContext db) =>
            db.Database.SqlQueryRaw<string>("SELECT TABLE_NAME AS Value FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()")
                .ToList().Where(t => t != "__EFMigrationsHistory").OrderBy(t => t).ToArray();

        /// <summary>
        /// Builds each migration for the "MySql" provider and collects the names of the tables its
        /// Down steps drop, which gives the full table set the migrations manage.
        /// </summary>
        private static string[] DownTables(ApplicationDbContext db) =>
            db.GetService<IMigrationsAssembly>().Migrations.Values
                .Select(type => db.GetService<IMigrationsAssembly>().CreateMigration(type, "MySql"))
                .SelectMany(m => m.DownOperations.OfType<DropTableOperation>()).Select(o => o.Name).OrderBy(t => t).ToArray();

        /// <summary>
        /// Joins the table list, the applied migrations and the seeded partners into one string, so
        /// that any change to them alters the result.
        /// </summary>
        private static string Snapshot(ApplicationDbContext db) =>
            string.Join(",", Tables(db)) + string.Join(",", db.Database.GetAppliedMigrations())
            + string.Join(",", db.Partners.OrderBy(p => p.PartnerId).Select(p => p.PartnerId + p.Name + p.InOut));

        [Fact]
        public void Start_CreatesEveryTableOfDownWithSeededPartners_AndSecondStartChangesNothing()
        {
            // The migrations' Down steps drop 22 tables in all.
            Assert.Equal(22, _factory.Db(DownTables).Length);
            Assert.Equal(_factory.Db(DownTables), _factory.Db(Tables));
            var partners = _factory.Db(db => db.Partners.OrderBy(p => p.PartnerId).ToList());
            Assert.Contains(partners, p => p.PartnerId == "F00001" && p.Name == "DIVERS" && !p.InOut);
            Assert.Contains(partners, p => p.PartnerId == "C00001" && p.Name == "OCCASIONNELS" && p.InOut);

            var before = _factory.Db(Snapshot);
            // AppFactory(false) keeps the database, so an equal snapshot shows that a second start
            // adds no tables, migrations or duplicate partners.
            using (var second = new AppFactory(false))
            {
                Assert.Equal(before, second.Db(Snapshot));
            }
        }

        [Fact]
        public void MigratingToZero_DropsEveryTable_AndNextStartCreatesThemAgain()
        {
            // Migrate("0") reverts every migration; the 0 that is returned only satisfies Db.
            _factory.Db(db => { db.GetService<IMigrator>().Migrate("0"); return 0; });
            Assert.Empty(_factory.Db(Tables));

            // The next start migrates again, which leaves the tables in place for any tests that
            // run afterwards.
            using (var next = new AppFactory(false))
            {
                Assert.Equal(next.Db(DownTables), next.Db(Tables));
            }
        }

        [Fact]
        public async Task OidcConfiguration_GivesTheClientsParameters()
        {
            var client = _factory.CreateClient();
            var parameters = await client.GetFromJsonAsync<JsonElement>("_configuration/calbevel");
            Assert.Equal("calbevel", parameters.GetProperty("client_id").GetString());
            // The authority is the test server's own base address without its trailing slash.
            Assert.Equal(client.BaseAddress.ToString().TrimEnd('/'), parameters.GetProperty("authority").GetString());
            Assert.Equal("code", parameters.GetProperty("response_type").GetString());
        }

        [Fact]
        public async Task StaticFiles_AreServedWithoutCache()
        {
            // hello.txt is the file that the AppFactory constructor writes into the web root.
            var response = await _factory.CreateClient().GetAsync("hello.txt");
            Assert.Equal("hello", await response.Content.ReadAsStringAsync());
            Assert.Equal("no-cache, no-store", response.Headers.NonValidated["Cache-Control"].ToString());
            Assert.Equal("no-cache", response.Headers.NonValidated["Pragma"].ToString());
            Assert.Equal("-1", response.Content.Headers.NonValidated["Expires"].ToString());
        }
    }
}
