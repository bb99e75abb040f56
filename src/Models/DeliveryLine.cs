/*
 * Line of a delivery linking it to a product and an invoice line, with unsigned quantity counters,
 * EF Core mapping in Build and an id generator.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using calbevel.Extensions;

namespace calbevel.Models
{
    public class DeliveryLine
    {
        public string DeliveryLineId { get; set; }
        public string IdDelivery { get; set; }
        /// <summary>
        /// Build sets only this column's length and declares no relationship for it, so no foreign
        /// key is enforced on it.
        /// </summary>
        public string IdInvoiceLine { get; set; }
        public string IdProduct { get; set; }
        /// <summary>
        /// The quantities are unsigned, so negative counts can't be stored; subtracting a larger
        /// value from a smaller one in unchecked code wraps around to a huge number.
        /// </summary>
        public uint QtyPurchase { get; set; }
        public uint QtyReceive { get; set; }
        public uint QtyReceived { get; set; }
        public virtual Delivery Delivery { get; set; }
        public virtual Product Product { get; set; }
        internal static void Build(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<DeliveryLine>(entity =>
            {
                entity.HasKey(e => e.DeliveryLineId);
                entity.Property(e => e.DeliveryLineId)
                .HasMaxLength(6);
                entity.Property(e => e.IdInvoiceLine)
                .HasMaxLength(12);
                entity.Property(e => e.IdDelivery)
               .HasMaxLength(12);
                entity.Property(e => e.IdProduct)
               .HasMaxLength(6);
                entity.HasOne(e => e.Delivery)
                .WithMany(p => p.DeliveryLines)
                .HasForeignKey(e => e.IdDelivery)
                .OnDelete(DeleteBehavior.Cascade);
                // No OnDelete is given, so the product relationship uses EF Core's default delete
                // behaviour rather than the cascade above.
                entity.HasOne(e => e.Product)
                .WithMany(p => p.DeliveryLines)
                .HasForeignKey(e => e.IdProduct);
                entity.ToTable("DeliveryLine");
            });
        }
        internal void GenerateId()
        {
            // The key must fit the HasMaxLength(6) above, so Randomize is asked for six characters
            // and no prefix is added.
            DeliveryLineId = "1234576896554823233231".Randomize(6);
        }
    }
}
