/*
 * Exercises the partner API over HTTP only: listing filtered by direction, term and page, then
 * create, read, edit and delete along with their failure statuses. The rows created here keep ids
 * and names of their own because the database is shared with the other test classes.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace calbevel.Tests
{
    [Collection("app")]
    public class PartnersTests
    {
        private readonly HttpClient _client;

        public PartnersTests(AppFactory factory)
        {
            _client = factory.CreateClient();
        }

        private async Task<JsonElement[]> Index(string query) =>
            (await _client.GetFromJsonAsync<JsonElement[]>("api/PartnersApi/Index?" + query));

        private static string[] Names(JsonElement[] partners) => partners.Select(p => p.GetProperty("name").GetString()).ToArray();

        [Fact]
        public async Task Index_ListsOneDirection_MatchesTermAtWordStartsWhateverTheCase_AndPages()
        {
            // "Taco" contains "co" only in the middle of a word, which lets the test check
            // word-start matching.
            foreach (var (id, name) in new[] { ("PCOLA1", "Big Cola"), ("PCOLA2", "cola Light"), ("PTACO", "Taco") })
            {
                var created = await _client.PostAsJsonAsync("api/PartnersApi/Create", new { partnerId = id, name, description = "Drinks", inOut = true });
                Assert.Equal(HttpStatusCode.OK, created.StatusCode);
            }

            // n=100 is large enough that the seeded partner appears even alongside rows added by
            // other tests.
            var suppliers = await Index("inOut=false&n=100");
            Assert.Contains(suppliers, p => p.GetProperty("partnerId").GetString() == "F00001");
            Assert.All(suppliers, p => Assert.False(p.GetProperty("inOut").GetBoolean()));
            var customers = await Index("inOut=true&n=100");
            Assert.Contains(customers, p => p.GetProperty("partnerId").GetString() == "C00001");
            Assert.All(customers, p => Assert.True(p.GetProperty("inOut").GetBoolean()));

            // Uppercase "CO" still matches both cola names, while Taco is left out; Big Cola is
            // listed before cola Light.
            Assert.Equal(new[] { "Big Cola", "cola Light" }, Names(await Index("inOut=true&term=CO")));
            // i=1 with n=1 returns only the second match.
            Assert.Equal(new[] { "cola Light" }, Names(await Index("inOut=true&term=co&i=1&n=1")));
            // The direction filter still applies when a term is given, so no supplier matches
            // "co".
            Assert.Empty(await Index("inOut=false&term=co"));
        }

        [Fact]
        public async Task CreateDetailsEditDelete_AndTheirErrorPaths()
        {
            var partner = new { partnerId = "PCRUD", name = "Shop", description = "Corner shop", inOut = false };
            var created = await (await _client.PostAsJsonAsync("api/PartnersApi/Create", partner)).Content.ReadFromJsonAsync<JsonElement>();
            Assert.Equal("Corner shop", created.GetProperty("description").GetString());
            // A newly created partner comes back with an empty invoices array.
            Assert.Equal(0, created.GetProperty("invoices").GetArrayLength());
            Assert.Contains("Shop", Names(await Index("inOut=false&term=shop")));

            var edited = await _client.PutAsJsonAsync("api/PartnersApi/Edit/PCRUD", partner with { name = "Big shop" });
            Assert.Equal("Big shop", (await edited.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("name").GetString());
            // A body id that differs from the route id is refused with 400.
            var refused = await _client.PutAsJsonAsync("api/PartnersApi/Edit/PCRUD", partner with { partnerId = "OTHER", name = "Other" });
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
            var details = await _client.GetFromJsonAsync<JsonElement>("api/PartnersApi/Details/PCRUD");
            Assert.Equal("Big shop", details.GetProperty("name").GetString());

            Assert.Equal(HttpStatusCode.NoContent, (await _client.DeleteAsync("api/PartnersApi/Delete/PCRUD")).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync("api/PartnersApi/Details/PCRUD")).StatusCode);
            // Once the partner is deleted, both the read and a second delete yield 404.
            Assert.Equal(HttpStatusCode.NotFound, (await _client.DeleteAsync("api/PartnersApi/Delete/PCRUD")).StatusCode);

            // Truncated JSON is rejected with 400.
            var invalid = await _client.PostAsync("api/PartnersApi/Create", new StringContent("{\"partnerId\":", Encoding.UTF8, "application/json"));
            Assert.Equal(HttpStatusCode.BadRequest, invalid.StatusCode);
        }
    }
}
