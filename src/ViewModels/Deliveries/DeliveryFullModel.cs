/*
 * Adds the delivery's lines, in their base shape, to the single-delivery view and its invoice.
 */
using System.Collections.Generic;
using calbevel.ViewModels.DeliveryLines;

namespace calbevel.ViewModels.Deliveries
{
    public class DeliveryFullModel : DeliverySingleModel
    {
        public IEnumerable<DeliveryLineBaseModel> DeliveryLines { get; set; }
    }
}
