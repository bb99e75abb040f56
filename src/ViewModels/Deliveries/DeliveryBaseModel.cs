/*
 * Delivery fields shared by every delivery view shape; ReceiptDate defaults to the local time at
 * which the model is constructed.
 */
using System;

namespace calbevel.ViewModels.Deliveries
{
    public class DeliveryBaseModel
    {
        public string DeliveryId { get; set; }
        public string Description { get; set; }
        public DateTimeOffset? ReceiptDate { get; set; } = DateTime.Now;
        public bool InOut { get; set; }
        public string IdInvoice { get; set; }
    }
}
