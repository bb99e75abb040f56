/*
 * Extends the invoice header with its partner in base shape.
 */
using calbevel.ViewModels.Partners;

namespace calbevel.ViewModels.Invoices
{
    public class InvoiceSingleModel : InvoiceBaseModel
    {
        public PartnerBaseModel Partner { get; set; }
    }
}
