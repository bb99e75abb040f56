/*
 * Gives Payment the generic Service operations under its own interface, passing the shared context
 * to the base.
 */
using calbevel.Data;
using calbevel.Models;

namespace calbevel.Services
{
    public interface IPaymentService : IService<Payment>
    {
    }

    public class PaymentService : Service<Payment>, IPaymentService
    {
        public PaymentService(ApplicationDbContext context) : base(context)
        {
        }
    }
}
