/*
 * Has the same fields as the base product and adds no related data.
 */
namespace calbevel.ViewModels.Products
{
    public class ProductSingleModel : ProductBaseModel
    {
    }
}
