/*
 * Invoice header fields; InvoiceDate defaults to the local time at construction, and in the tests
 * InOut is true for sales.
 */
using System;

namespace calbevel.ViewModels.Invoices
{
    public class InvoiceBaseModel
    {
        public string InvoiceId { get; set; }
        public string Description { get; set; }
        public string IdPartner { get; set; }
        public string IdCurrency { get; set; }
        public DateTimeOffset? InvoiceDate { get; set; } = DateTime.Now;
        public bool InOut { get; set; }
    }
}
