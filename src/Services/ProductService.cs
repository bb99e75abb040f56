/*
 * Gives Product the generic Service operations under its own interface, passing the shared context
 * to the base.
 */
using calbevel.Data;
using calbevel.Models;

namespace calbevel.Services
{
    public interface IProductService : IService<Product>
    {
    }

    public class ProductService : Service<Product>, IProductService
    {
        public ProductService(ApplicationDbContext context) : base(context)
        {
        }
    }
}
