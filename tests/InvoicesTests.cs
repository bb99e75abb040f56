/*
 * Drives the invoice API over HTTP and checks the results by reading the database through separate
 * contexts. The database is shared and never reset between tests, so each test seeds products
 * under ids of its own. The partners F00001 (supplier) and C00001 (customer) exist because the
 * program seeds them at startup.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Xunit;
using calbevel.Models;

namespace calbevel.Tests
{
    [Collection("app")]
    public class InvoicesTests
    {
        private readonly AppFactory _factory;
        private readonly HttpClient _client;

        public InvoicesTests(AppFactory factory)
        {
            _factory = factory;
            _client = factory.CreateClient();
        }

        /// <summary>
        /// Seeds products straight into the database, bypassing the API; the SaveChanges count is
        /// returned only because Db needs a result.
        /// </summary>
        private void AddProducts(params Product[] products) =>
            _factory.Db(db => { db.Products.AddRange(products); return db.SaveChanges(); });

        /// <summary>
        /// The anonymous object's camel-case property names become the JSON field names; the
        /// response body comes back as a JsonElement so fields can be read without a typed model.
        /// </summary>
        private async Task<JsonElement> Create(bool inOut, string partner, params object[] lines)
        {
            var response = await _client.PostAsJsonAsync("api/InvoicesApi/Create", new { inOut, idPartner = partner, description = "Test", invoiceLines = lines });
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return await response.Content.ReadFromJsonAsync<JsonElement>();
        }

        /// <summary>
        /// Loads the invoice with its lines, payments, deliveries and delivery lines without
        /// tracking, and returns null when the invoice is absent.
        /// </summary>
        private Invoice Stored(string id) => _factory.Db(db => db.Invoices.AsNoTracking()
            .Include(i => i.InvoiceLines).Include(i => i.Payments).Include(i => i.Deliveries).ThenInclude(d => d.DeliveryLines)
            .FirstOrDefault(i => i.InvoiceId == id));

        private Product Product(string id) => _factory.Db(db => db.Products.AsNoTracking().First(p => p.ProductId == id));

        /// <summary>
        /// Looks up the stock row by InventoryId equal to the product id, which is the key that
        /// invoice creation gives to the rows it adds.
        /// </summary>
        private uint Stock(string id) => _factory.Db(db => db.Inventories.AsNoTracking().First(i => i.InventoryId == id).Quantity);

        [Fact]
        public async Task Purchase_RefreshesDifferingPrices_DeliversIn_GrowsStock_AndPaysTheTotal()
        {
            AddProducts(new Product { ProductId = "BUY1", Name = "Rice", PricePurchase = 1, PriceSell = 5 },
                        new Product { ProductId = "BUY2", Name = "Salt", PricePurchase = 2, PriceSell = 7 });

            // Total worked through: 10 × 1.5 − 1 = 14 for BUY1, plus 4 × 2 − 0 = 8 for BUY2, which
            // gives 22.
            var invoice = await Create(false, "F00001",
                new { idProduct = "BUY1", quantity = 10, price = 1.5, discount = 1 },
                new { idProduct = "BUY2", quantity = 4, price = 2, discount = 0 });
            var id = invoice.GetProperty("invoiceId").GetString();
            Assert.Matches("^IO-[0-9]{9}$", id);
            Assert.Equal("DIVERS", invoice.GetProperty("partner").GetProperty("name").GetString());
            Assert.Equal(22, invoice.GetProperty("total").GetDouble());
            Assert.Equal(22, invoice.GetProperty("totalPaid").GetDouble());

            var stored = Stored(id);
            Assert.All(stored.InvoiceLines, l => Assert.NotNull(l.InvoiceLineId));
            var delivery = Assert.Single(stored.Deliveries);
            Assert.StartsWith("D-", delivery.DeliveryId);
            // The delivery's direction is the opposite of the invoice's: a purchase (inOut false)
            // yields an incoming delivery (true).
            Assert.True(delivery.InOut);
            Assert.Equal(new uint[] { 10, 4 }, new[] { "BUY1", "BUY2" }.Select(p => delivery.DeliveryLines.Single(l => l.IdProduct == p).QtyReceived));
            Assert.Equal(new uint[] { 10, 4 }, new[] { Stock("BUY1"), Stock("BUY2") });
            // BUY1 was bought at 1.5 against a stored 1, so its purchase price is updated and its
            // sell price becomes 1.5 × 1.2; BUY2's price 2 matches the stored price, so its sell
            // price stays 7.
            Assert.Equal((1.5, 1.5 * 1.2), (Product("BUY1").PricePurchase, Product("BUY1").PriceSell));
            Assert.Equal((2.0, 7.0), (Product("BUY2").PricePurchase, Product("BUY2").PriceSell));
            var payment = Assert.Single(stored.Payments);
            Assert.Matches("^PO-[0-9]{9}$", payment.PaymentId);
            // The payment carries the full total both as Amount and as OriginalAmount, and takes
            // the invoice's direction, which gives the PO prefix.
            Assert.Equal((22.0, 22.0, false), (payment.Amount, payment.OriginalAmount, payment.InOut));

            var partner = await _client.GetFromJsonAsync<JsonElement>("api/PartnersApi/Details/F00001");
            Assert.Contains(partner.GetProperty("invoices").EnumerateArray(), i => i.GetProperty("invoiceId").GetString() == id);
        }

        [Fact]
        public async Task Purchase_NamingANewProductTwice_TakesTheLastPrice_AndAddsOneStockRow()
        {
            AddProducts(new Product { ProductId = "TWICE", Name = "Corn", PricePurchase = 1, PriceSell = 2 });

            var invoice = await Create(false, "F00001",
                new { idProduct = "TWICE", quantity = 2, price = 3, discount = 0 },
                new { idProduct = "TWICE", quantity = 5, price = 4, discount = 0 });
            // Two lines for the same product remain two delivery lines but share one stock row: 2
            // + 5 = 7, and the later price 4 wins.
            Assert.Equal(2, Assert.Single(Stored(invoice.GetProperty("invoiceId").GetString()).Deliveries).DeliveryLines.Count);
            Assert.Equal(7u, Stock("TWICE"));
            Assert.Equal(4.0, Product("TWICE").PricePurchase);
        }

        [Fact]
        public async Task Sale_DeliversOut_TakesFromStoredStock_KeepsPrices_AndPaysTheTotal()
        {
            AddProducts(new Product { ProductId = "SELL1", Name = "Oil", PricePurchase = 3, PriceSell = 4 });
            // Stock of 10 is seeded under the product's id, so the sale of 3 must leave 7.
            _factory.Db(db => { db.Inventories.Add(new Inventory { InventoryId = "SELL1", IdProduct = "SELL1", Quantity = 10 }); return db.SaveChanges(); });

            var invoice = await Create(true, "C00001", new { idProduct = "SELL1", quantity = 3, price = 9, discount = 0 });
            var stored = Stored(invoice.GetProperty("invoiceId").GetString());
            Assert.Matches("^II-[0-9]{9}$", stored.InvoiceId);
            Assert.False(Assert.Single(stored.Deliveries).InOut);
            Assert.Equal(7u, Stock("SELL1"));
            // The sale price of 9 differs from the stored prices, yet a sale leaves both prices
            // untouched.
            Assert.Equal((3.0, 4.0), (Product("SELL1").PricePurchase, Product("SELL1").PriceSell));
            var payment = Assert.Single(stored.Payments);
            Assert.Matches("^PI-[0-9]{9}$", payment.PaymentId);
            // 3 × 9 = 27; the payment takes the sale's direction and the PI prefix.
            Assert.Equal((27.0, true), (payment.Amount, payment.InOut));
        }

        [Fact]
        public async Task Index_ListsNewestFirstWithTotalsAndAmountsPaid()
        {
            AddProducts(new Product { ProductId = "LIST1", Name = "Tea" });
            var older = await Create(false, "F00001", new { idProduct = "LIST1", quantity = 2, price = 3, discount = 0 });
            // Totals: the older invoice is 2 × 3 = 6 and the newer one is 1 × 5 − 1 = 4.
            var newer = await Create(true, "C00001", new { idProduct = "LIST1", quantity = 1, price = 5, discount = 1 });

            // n=2 returns exactly these two invoices only because the collection runs sequentially
            // and nothing else is created between the two calls.
            var listed = await _client.GetFromJsonAsync<JsonElement[]>("api/InvoicesApi/Index?n=2");
            Assert.Equal(new[] { newer, older }.Select(i => i.GetProperty("invoiceId").GetString()), listed.Select(i => i.GetProperty("invoiceId").GetString()));
            Assert.Equal(new[] { (4.0, 4.0, "OCCASIONNELS"), (6.0, 6.0, "DIVERS") },
                listed.Select(i => (i.GetProperty("total").GetDouble(), i.GetProperty("totalPaid").GetDouble(), i.GetProperty("partner").GetProperty("name").GetString())));
            // i=1 with n=1 yields the second-newest invoice, the older one.
            var second = await _client.GetFromJsonAsync<JsonElement[]>("api/InvoicesApi/Index?i=1&n=1");
            Assert.Equal(older.GetProperty("invoiceId").GetString(), second.Single().GetProperty("invoiceId").GetString());
        }

        [Fact]
        public async Task DetailsAndEdit_AndTheirErrorPaths()
        {
            // An invoice with no lines is accepted.
            var id = (await Create(false, "F00001")).GetProperty("invoiceId").GetString();
            var invoice = await _client.GetFromJsonAsync<JsonElement>("api/InvoicesApi/Details/" + id);
            Assert.Equal("Test", invoice.GetProperty("description").GetString());
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync("api/InvoicesApi/Details/IO-000000000")).StatusCode);

            var changed = new { invoiceId = id, description = "Changed", idPartner = "F00001", inOut = false };
            Assert.Equal(HttpStatusCode.OK, (await _client.PutAsJsonAsync("api/InvoicesApi/Edit/" + id, changed)).StatusCode);
            Assert.Equal("Changed", Stored(id).Description);
            // A body id that differs from the id in the route is refused with 400.
            Assert.Equal(HttpStatusCode.BadRequest, (await _client.PutAsJsonAsync("api/InvoicesApi/Edit/" + id, changed with { invoiceId = "IO-1" })).StatusCode);
        }

        [Fact]
        public async Task Delete_TakesLinesDeliveriesAndPaymentsAlong()
        {
            AddProducts(new Product { ProductId = "DEL1", Name = "Soap" });
            var id = (await Create(false, "F00001", new { idProduct = "DEL1", quantity = 2, price = 1, discount = 0 })).GetProperty("invoiceId").GetString();

            Assert.Equal(HttpStatusCode.NoContent, (await _client.DeleteAsync("api/InvoicesApi/Delete/" + id)).StatusCode);
            Assert.Null(Stored(id));
            // Delivery lines are counted by product because they point at a delivery rather than
            // at the invoice.
            Assert.Equal(0, _factory.Db(db => db.InvoiceLines.Count(l => l.IdInvoice == id) + db.Deliveries.Count(d => d.IdInvoice == id)
                + db.DeliveryLines.Count(l => l.IdProduct == "DEL1") + db.Payments.Count(p => p.IdInvoice == id)));
            // Deleting the same invoice a second time yields 404.
            Assert.Equal(HttpStatusCode.NotFound, (await _client.DeleteAsync("api/InvoicesApi/Delete/" + id)).StatusCode);
        }
    }
}
