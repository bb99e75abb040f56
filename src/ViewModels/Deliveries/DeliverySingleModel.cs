/*
 * Extends the base delivery fields with the invoice the delivery belongs to.
 */
using calbevel.ViewModels.Invoices;

namespace calbevel.ViewModels.Deliveries
{
    public class DeliverySingleModel : DeliveryBaseModel
    {
        public InvoiceBaseModel Invoice { get; set; }
    }
}
