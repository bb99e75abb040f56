using calbevel.Data;
using calbevel.Models;

namespace calbevel.Services
{
    public interface IInventoryService : IService<Inventory>
    {
        void Update(Inventory inventory, Delivery delivery, uint quantity);
    }

    public class InventoryService : Service<Inventory>, IInventoryService
    {
        public InventoryService(ApplicationDbContext context) : base(context)
        {
        }

        /// <summary>
        /// An incoming delivery adds the quantity to the stock row, an outgoing one subtracts it.
        /// The row is already tracked, whether just added or loaded, so the save writes the change.
        /// </summary>
        public void Update(Inventory inventory, Delivery delivery, uint quantity)
        {
            inventory.Quantity = delivery.InOut ? inventory.Quantity + quantity : inventory.Quantity - quantity;
        }
    }
}
