/*
 * Has the same shape as the single invoice line, with its product and invoice.
 */
namespace calbevel.ViewModels.InvoiceLines
{
    public class InvoiceLineFullModel : InvoiceLineSingleModel
    {
    }
}
