/*
 * Adds the delivery lines that name this product, in base shape, to the single product view.
 */
using System.Collections.Generic;
using calbevel.ViewModels.DeliveryLines;

namespace calbevel.ViewModels.Products
{
    public class ProductFullModel : ProductSingleModel
    {
        public IEnumerable<DeliveryLineBaseModel> DeliveryLines { get; set; }
    }
}
