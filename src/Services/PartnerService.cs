/*
 * Gives Partner the generic Service operations under its own interface, passing the shared context
 * to the base.
 */
using calbevel.Data;
using calbevel.Models;

namespace calbevel.Services
{
    public interface IPartnerService : IService<Partner>
    {
    }

    public class PartnerService : Service<Partner>, IPartnerService
    {
        public PartnerService(ApplicationDbContext context) : base(context)
        {
        }
    }
}
