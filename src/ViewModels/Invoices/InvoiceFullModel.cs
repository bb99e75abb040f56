/*
 * The complete invoice view: the partner from the single shape, plus the invoice's deliveries and
 * lines in base shape, with nothing nested below them.
 */
using System.Collections.Generic;
using calbevel.ViewModels.Deliveries;
using calbevel.ViewModels.InvoiceLines;

namespace calbevel.ViewModels.Invoices
{
    public class InvoiceFullModel : InvoiceSingleModel
    {
        public IEnumerable<DeliveryBaseModel> Deliveries { get; set; }
        public IEnumerable<InvoiceLineBaseModel> InvoiceLines { get; set; }
    }
}
