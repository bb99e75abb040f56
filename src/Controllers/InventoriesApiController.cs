/*
 * Serves inventory records over an API: a paged listing with an optional search term, mapped to
 * view models, and a lookup of a single record by id. The listing builds its query directly on the
 * inventory service's context, while the lookup goes through the service's GetById.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using calbevel.Models;
using calbevel.Services;
using calbevel.ViewModels.Inventories;

namespace calbevel.Controllers
{
    public class InventoriesApiController : ApiBaseController
    {
        private readonly IInventoryService _inventoryService;
        private readonly IMapper _mapper;

        public InventoriesApiController(IInventoryService inventoryService, IMapper mapper)
        {
            _inventoryService = inventoryService;
            _mapper = mapper;
        }

        [HttpGet]
        [Produces(typeof(IEnumerable<InventorySingleModel>))]
        public async Task<ActionResult> Index(string term = "", int i = 0, int n = 10)
        {
            // Product is loaded with each inventory so the search filter and ordering can use
            // product fields, and so the mapper has product data to work with.
            IQueryable<Inventory> query = _inventoryService._context.Inventories.Include(inv => inv.Product).Where(c => true);
            // A null or empty term skips filtering. Otherwise a row matches when the product name,
            // inventory id, description or bar code starts with the term, or when a word inside
            // the description does, because the term is searched with a leading space.
            if (!string.IsNullOrEmpty(term))
                query = query.Where(p => p.Product.Name.StartsWith(term) 
                                         || p.InventoryId.StartsWith(term)
                                         || p.Product.Description.StartsWith(term)
                                         || p.Product.BarCode.StartsWith(term)
                                         || p.Product.Description.Contains(string.Format(" {0}", term)));
            // Ties between equal product names are broken by product id, which keeps the page
            // order consistent. i is a zero-based page index, so i = 2 with n = 10 skips 20 rows
            // and returns rows 21–30.
            var inventories = await query.OrderBy(p =>p.Product.Name ).ThenBy(inv => inv.IdProduct).Skip(i * n).Take(n).ToListAsync();
            var model = _mapper.Map<IEnumerable<InventorySingleModel>>(inventories);
            return Ok(model);
        }

        [HttpGet("{id}")]
        public async Task<ActionResult<Inventory>> Details(string id)
        {
            Inventory inventory =_inventoryService.GetById(id);
            // A null result from GetById is answered with 404.
            if (inventory == null)
            {
                return NotFound();
            }

            return inventory;
        }        
    }
}
