/*
 * Adds the line's product and its parent invoice, both in base shape, to the flat line fields.
 */
using calbevel.ViewModels.Invoices;
using calbevel.ViewModels.Products;

namespace calbevel.ViewModels.InvoiceLines
{
    public class InvoiceLineSingleModel : InvoiceLineBaseModel
    {
        public ProductBaseModel Product { get; set; }
        public InvoiceBaseModel Invoice { get; set; }
    }
}
