/*
 * Adds the line's product and its parent delivery, both in base shape, to the line's flat fields.
 */
using calbevel.ViewModels.Deliveries;
using calbevel.ViewModels.Products;

namespace calbevel.ViewModels.DeliveryLines
{
    public class DeliveryLineSingleModel : DeliveryLineBaseModel
    {
        public ProductBaseModel Product { get; set; }
        public DeliveryBaseModel Delivery { get; set; }
    }
}
