/*
 * Adds the partner's invoices, in base header shape, to its single view.
 */
using System.Collections.Generic;
using calbevel.ViewModels.Invoices;

namespace calbevel.ViewModels.Partners
{
    public class PartnerFullModel : PartnerSingleModel
    {
        public IEnumerable<InvoiceBaseModel> Invoices { get; set; }
    }
}
