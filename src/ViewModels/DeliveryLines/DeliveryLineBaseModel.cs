/*
 * Flat delivery-line fields that link a delivery, an invoice line and a product by id; the
 * quantities are unsigned, so they are never negative.
 */
namespace calbevel.ViewModels.DeliveryLines
{
    public class DeliveryLineBaseModel
    {
        public string DeliveryLineId { get; set; }
        public string IdDelivery { get; set; }
        public string IdInvoiceLine { get; set; }
        public string IdProduct { get; set; }
        public uint QtyPurchase { get; set; }
        public uint QtyReceive { get; set; }
        public uint QtyReceived { get; set; }
    }
}
