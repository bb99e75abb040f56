/*
 * Extends a stock row with the product that the row counts.
 */
using calbevel.ViewModels.Products;

namespace calbevel.ViewModels.Inventories
{
    public class InventorySingleModel : InventoryBaseModel
    {
        public ProductBaseModel Product { get; set; }
    }
}
