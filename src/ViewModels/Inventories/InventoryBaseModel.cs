/*
 * One stock row per product with unsigned counts; LastUpdate defaults to the local time at
 * construction, converted to an offset.
 */
using System;

namespace calbevel.ViewModels.Inventories
{
    public class InventoryBaseModel
    {
        public string InventoryId { get; set; }
        public string IdProduct { get; set; }
        public uint Quantity { get; set; }
        public uint OrderedQuantity { get; set; }
        public uint SoldQuantity { get; set; }
        public DateTimeOffset? LastUpdate { get; set; } = DateTime.Now;
    }
}
