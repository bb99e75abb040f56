/*
 * Covers the payment API's full life cycle and the inventory listing and details endpoints over
 * HTTP. Inventory rows are seeded directly through the database so their ids, names, descriptions
 * and bar codes are known to the searches.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;
using calbevel.Models;

namespace calbevel.Tests
{
    [Collection("app")]
    public class PaymentsInventoriesTests
    {
        private readonly AppFactory _factory;
        private readonly HttpClient _client;

        public PaymentsInventoriesTests(AppFactory factory)
        {
            _factory = factory;
            _client = factory.CreateClient();
        }

        /// <summary>
        /// Only the direction varies between calls, which is why the two created ids differ only in
        /// prefix; the pair lets callers check both the status and the body.
        /// </summary>
        private async Task<(HttpResponseMessage, JsonElement)> CreatePayment(bool inOut)
        {
            var response = await _client.PostAsJsonAsync("api/PaymentsApi/Create", new { inOut, amount = 12.5, payee = "Shop" });
            return (response, await response.Content.ReadFromJsonAsync<JsonElement>());
        }

        [Fact]
        public async Task Payments_CreateListDetailsEditDelete()
        {
            var (response, payment) = await CreatePayment(true);
            // Creation answers 201, with a Location header that points at the new payment's
            // details route.
            Assert.Equal(HttpStatusCode.Created, response.StatusCode);
            var id = payment.GetProperty("paymentId").GetString();
            Assert.Matches("^PI-[0-9]{9}$", id);
            // The prefix follows the direction: PI when inOut is true and PO when it is false,
            // each followed by nine digits.
            Assert.Matches("^PO-[0-9]{9}$", (await CreatePayment(false)).Item2.GetProperty("paymentId").GetString());
            // No currency is sent, so the server fills in this value.
            Assert.Equal("CDF", payment.GetProperty("idCurrency").GetString());
            Assert.EndsWith("/api/PaymentsApi/Details/" + id, response.Headers.Location.ToString());

            var all = await _client.GetFromJsonAsync<JsonElement[]>("api/PaymentsApi/Index");
            Assert.Contains(all, p => p.GetProperty("paymentId").GetString() == id);
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync("api/PaymentsApi/Details/PI-000000000")).StatusCode);

            var changed = new { paymentId = id, idCurrency = "CDF", inOut = true, amount = 30.0 };
            Assert.Equal(HttpStatusCode.OK, (await _client.PutAsJsonAsync("api/PaymentsApi/Edit/" + id, changed)).StatusCode);
            // A body id that differs from the route id is refused with 400.
            Assert.Equal(HttpStatusCode.BadRequest, (await _client.PutAsJsonAsync("api/PaymentsApi/Edit/" + id, changed with { paymentId = "PI-1" })).StatusCode);
            var details = await _client.GetFromJsonAsync<JsonElement>("api/PaymentsApi/Details/" + id);
            Assert.Equal(30.0, details.GetProperty("amount").GetDouble());

            Assert.Equal(HttpStatusCode.NoContent, (await _client.DeleteAsync("api/PaymentsApi/Delete/" + id)).StatusCode);
            // Deleting the same payment twice yields 404 the second time.
            Assert.Equal(HttpStatusCode.NotFound, (await _client.DeleteAsync("api/PaymentsApi/Delete/" + id)).StatusCode);
        }

        [Fact]
        public async Task Inventories_IndexOrdersByProductNamePagesAndSearches_DetailsFindsTheRow()
        {
            // Both product names start with "Stock", so a single term matches both rows, while the
            // descriptions and bar codes differ so that each search narrows to one row.
            _factory.Db(db =>
            {
                db.Products.AddRange(
                    new Product { ProductId = "ZB", Name = "Stock beans", Description = "Red beans", BarCode = "9990001" },
                    new Product { ProductId = "ZA", Name = "Stock apples", Description = "Green apples", BarCode = "9990002" });
                db.Inventories.AddRange(
                    new Inventory { InventoryId = "ROW1", IdProduct = "ZB", Quantity = 3 },
                    new Inventory { InventoryId = "ROW2", IdProduct = "ZA", Quantity = 5 });
                return db.SaveChanges();
            });

            // Joins each row's id and product name into one string, so a single assertion checks
            // both the order and the row-to-product link.
            async Task<string[]> Rows(string query) =>
                (await _client.GetFromJsonAsync<JsonElement[]>("api/InventoriesApi/Index?" + query))
                    .Select(r => r.GetProperty("inventoryId").GetString() + ":" + r.GetProperty("product").GetProperty("name").GetString()).ToArray();

            // Rows are ordered by product name, apples before beans, even though ROW1 was inserted
            // first.
            Assert.Equal(new[] { "ROW2:Stock apples", "ROW1:Stock beans" }, await Rows("term=stock"));
            Assert.Equal(new[] { "ROW1:Stock beans" }, await Rows("term=stock&i=1&n=1"));
            // The term is also matched against the product description, the bar code and the
            // inventory id, the last one whatever the case.
            Assert.Equal(new[] { "ROW1:Stock beans" }, await Rows("term=red"));
            Assert.Equal(new[] { "ROW2:Stock apples" }, await Rows("term=9990002"));
            Assert.Equal(new[] { "ROW2:Stock apples" }, await Rows("term=row2"));

            var row = await _client.GetFromJsonAsync<JsonElement>("api/InventoriesApi/Details/ROW1");
            Assert.Equal(3, row.GetProperty("quantity").GetInt32());
            // An unknown row id yields 404.
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync("api/InventoriesApi/Details/NONE")).StatusCode);
        }
    }
}
