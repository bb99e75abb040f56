/*
 * Has the same shape as the single inventory row, including its product.
 */
namespace calbevel.ViewModels.Inventories
{
    public class InventoryFullModel : InventorySingleModel
    {
    }
}
