/*
 * Adds the invoice total and the amount paid to the single invoice view.
 */
namespace calbevel.ViewModels.Invoices
{
    public class InvoiceWithTotals : InvoiceSingleModel
    {
        public double Total { get; set; }
        public double TotalPaid { get; set; }
    }
}
