/*
 * Product fields with separate sell and purchase prices; the tests show a purchase at a new price
 * updates both.
 */
namespace calbevel.ViewModels.Products
{
    public class ProductBaseModel
    {
        public string ProductId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string BarCode { get; set; }
        public double PriceSell { get; set; }
        public double PricePurchase { get; set; }
    }
}
