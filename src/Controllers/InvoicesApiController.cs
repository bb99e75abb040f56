/*
 * Exposes invoices over an API: a paged listing, fetch, replace, delete and create. Create is the
 * involved path. It maps the posted model to an invoice and builds a delivery that mirrors its
 * lines. For purchases it updates product prices. It adjusts or creates an inventory row for each
 * line and records a cash payment. All of these changes are staged through the services before
 * Savechange is called. The saved invoice is then reloaded with its related data for the response.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using calbevel.Models;
using calbevel.Services;
using calbevel.ViewModels.Invoices;

namespace calbevel.Controllers
{
    public class InvoicesApiController : ApiBaseController
    {
        private readonly IInvoiceService _invoiceService;
        private readonly IInventoryService _inventoryService;
        private readonly IProductService _productService;
        private readonly IMapper _mapper;

        public InvoicesApiController(IInvoiceService invoiceService, IInventoryService inventoryService, IProductService productService, IMapper mapper)
        {
            _invoiceService = invoiceService;
            _inventoryService = inventoryService;
            _productService = productService;
            _mapper = mapper;
        }

        [HttpGet]
        [Produces(typeof(IEnumerable<InvoiceWithTotals>))]
        public async Task<IActionResult> Index(string term = "", int i = 0, int n = 20)
        {
            // Lists every invoice with partner, lines and payments loaded, so totals and amounts paid
            // can be mapped; the term argument is not applied.
            var query = _invoiceService.GetAll(c => true, s => s.Partner, s => s.InvoiceLines, s => s.Payments);
            // Newest invoices come first. i is a zero-based page index, so i = 1 with n = 20
            // returns invoices 21–40.
            var invoices = await query.OrderByDescending(s => s.InvoiceDate).Skip(i * n).Take(n).ToListAsync();
            var model = _mapper.Map<IEnumerable<InvoiceWithTotals>>(invoices);
            return Ok(model);
        }

        [HttpGet("{id}")] 
        public async Task<ActionResult<Invoice>> Details(string id)
        {
            Invoice invoice = _invoiceService.GetById(id);
            if (invoice == null)
            {
                return NotFound();
            }

            return invoice;
        }
        [HttpPut("{id}")]
        public async Task<IActionResult> Edit(string id, Invoice invoice)
        {
            // The route id must equal the body's InvoiceId; otherwise 400 is returned before
            // anything is staged.
            if (id != invoice.InvoiceId)
            {
                return BadRequest();
            }

            _invoiceService.Update(invoice);

            try
            {
                _invoiceService.Savechange();
            }
            catch (DbUpdateException)
            {
                throw;
            }

            // The response echoes the posted invoice rather than reloading it from the database.
            return Ok(invoice);
        }


        [HttpPost]
        [Produces(typeof(InvoiceWithTotals))]
        public async Task<IActionResult> Create(InvoiceCreateModel model)
        {
            Invoice invoice = _mapper.Map<Invoice>(model);
            // The id is generated before anything else so the invoice can be found again by
            // InvoiceId after saving.
            invoice.GenerateId();            
            // The delivery's InOut flag is the inverse of the invoice's, so an invoice with InOut
            // true gets a delivery with false.
            Delivery delivery = new Delivery() { InOut = !invoice.InOut };
            delivery.GenerateId();
            // These are the product ids of all lines. They are used to load the affected products
            // and inventory rows with one query each.
            var productsIds = invoice?.InvoiceLines?.Select(il => il.IdProduct)?.ToList();

            if (!model.InOut)
            {
                //Update product price for purchase
                // A product named on several lines takes the price of its last line.
                Dictionary<string, double> linesPrices = model.InvoiceLines.GroupBy(il => il.IdProduct).ToDictionary(g => g.Key, g => g.Last().Price);
                var dbProductPrices = await _productService.GetAll(p => productsIds.Contains(p.ProductId)).ToListAsync();
                // Only products whose stored purchase price differs from the posted price are
                // changed.
                var productsNewPrices = dbProductPrices.Where(p => linesPrices.ContainsKey(p.ProductId) && p.PricePurchase != linesPrices[p.ProductId]);
                foreach (Product productsNewPrice in productsNewPrices)
                {
                    productsNewPrice.PricePurchase = linesPrices[productsNewPrice.ProductId];
                    // The sell price is set to the purchase price plus 20%, so a new purchase
                    // price of 12 gives a sell price of 14.4.
                    productsNewPrice.PriceSell = productsNewPrice.PricePurchase * 1.2;
                    _productService.Update(productsNewPrice);
                }
            }

            //add delivery and update inventory
            Dictionary<string , Inventory> inventories = _inventoryService.GetAll(i => productsIds.Contains(i.IdProduct)).ToDictionary( g => g.IdProduct);
            foreach (InvoiceLine invoiceLine in invoice.InvoiceLines)
            {
                invoiceLine.GenerateId();
                // All three quantities equal the invoice line quantity, so each line is recorded
                // as fully received in one delivery.
                DeliveryLine deliveryLine = new DeliveryLine()
                {
                    IdProduct = invoiceLine.IdProduct,
                    QtyPurchase = invoiceLine.Quantity,
                    QtyReceive = invoiceLine.Quantity,
                    QtyReceived = invoiceLine.Quantity
                };
                deliveryLine.GenerateId();
                delivery.DeliveryLines.Add(deliveryLine);
                //update inventory
                Inventory inventory;
                if (inventories.ContainsKey(invoiceLine.IdProduct))
                {
                    inventory = inventories[invoiceLine.IdProduct];
                }
                else
                {
                    // The new row takes the product id as its own id. Adding it to the dictionary
                    // makes a later line for the same product reuse it instead of adding a second
                    // row.
                    inventory = new Inventory() { IdProduct = invoiceLine.IdProduct, InventoryId = invoiceLine.IdProduct };
                    _inventoryService.Add(inventory);
                    inventories.Add(inventory.IdProduct, inventory);
                }
                // This runs once per line. A product on two lines is therefore adjusted twice,
                // once with each line's quantity, on the same Inventory instance.
                _inventoryService.Update(inventory,delivery,invoiceLine.Quantity);
            }
            
            invoice.Deliveries.Add(delivery);
            
            _invoiceService.PayCash(invoice);
            _invoiceService.Add(invoice);
            try
            {
                _invoiceService.Savechange();
                // The invoice is reloaded with its partner, deliveries, lines and their products,
                // so the mapped result carries related data the posted model lacked.
                var created = await _invoiceService._context.Invoices.Include(s => s.Partner)
                                                                    .Include(s => s.Deliveries).ThenInclude(gi => gi.DeliveryLines)
                                                                    .ThenInclude(gil => gil.Product)
                                                                    .Include(s => s.InvoiceLines).ThenInclude(sol => sol.Product)
                                                                    .FirstOrDefaultAsync(s => s.InvoiceId == invoice.InvoiceId);
                var _model = _mapper.Map<InvoiceWithTotals>(created);
                return Ok(_model);
            }
            catch (DbUpdateException)
            {
                throw;
            }
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(string id)
        {  
            Invoice invoice = _invoiceService.GetById(id);
            if (invoice == null)
            {
                return NotFound();
            }

            // Removal is by id after the existence check, and success returns 204 with no body.
            _invoiceService.Remove(id);
            _invoiceService.Savechange();

            return NoContent();
        }
    }    
}
