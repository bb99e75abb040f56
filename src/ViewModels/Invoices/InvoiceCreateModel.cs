/*
 * An invoice header plus its lines in base shape, posted together when an invoice is created.
 */
using System.Collections.Generic;
using calbevel.ViewModels.InvoiceLines;

namespace calbevel.ViewModels.Invoices
{
    public class InvoiceCreateModel : InvoiceBaseModel
    {
        public IEnumerable<InvoiceLineBaseModel> InvoiceLines { get; set; }
    }
}
