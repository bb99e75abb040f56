using calbevel.Data;
using calbevel.Models;

namespace calbevel.Services
{
    public interface IInvoiceService : IService<Invoice>
    {
        void PayCash(Invoice invoice);
    }

    public class InvoiceService : Service<Invoice>, IInvoiceService
    {
        public InvoiceService(ApplicationDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Books the whole invoice as paid in cash; the payment is saved with the invoice.
        /// </summary>
        public void PayCash(Invoice invoice)
        {
            Payment payment = new Payment()
            {
                InOut = invoice.InOut,
                IdCurrency = invoice.IdCurrency,
                Amount = invoice.Total,
                OriginalAmount = invoice.Total
            };
            payment.GenerateId();
            invoice.Payments.Add(payment);
        }
    }
}
