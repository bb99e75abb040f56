/*
 * Per-product stock record with current, ordered and sold quantities, mapped by Build. Unlike the
 * other entities it has no GenerateId, so callers must set InventoryId themselves.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;

namespace calbevel.Models
{
    public class Inventory
    {
        public string InventoryId { get; set; }
        public string IdProduct { get; set; }
        public uint Quantity { get; set; }
        public uint OrderedQuantity { get; set; }
        public uint SoldQuantity { get; set; }
        /// <summary>
        /// Defaults to creation time with the local offset; nothing here refreshes it when the
        /// quantities change.
        /// </summary>
        public DateTimeOffset? LastUpdate { get; set; } = DateTime.Now;
        public virtual Product Product { get; set; }
        internal static void Build(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Inventory>(entity =>
            {
                entity.HasKey(e => e.InventoryId);
                entity.Property(e => e.InventoryId)
                .HasMaxLength(6);
                entity.Property(e => e.IdProduct)
               .HasMaxLength(6);
                // A product can have many inventory rows, and no OnDelete is given, so EF Core's
                // default applies.
                entity.HasOne(e => e.Product)
                .WithMany(p => p.Inventories)
                .HasForeignKey(i => i.IdProduct);
                entity.ToTable("Inventory");
            });
        }
    }
}
