/*
 * Flat invoice-line fields; the tests show totals subtract Discount as an amount per line, not as
 * a percentage.
 */
namespace calbevel.ViewModels.InvoiceLines
{
    public class InvoiceLineBaseModel
    {
        public string InvoiceLineId { get; set; }
        public string IdInvoice { get; set; }
        public string IdProduct { get; set; }
        public uint Quantity { get; set; }
        public double Price { get; set; }
        public double Discount { get; set; }
    }
}
