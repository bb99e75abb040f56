/*
 * Delivery header tied to one invoice and holding its delivery lines. Build configures the EF Core
 * mapping for the model builder. GenerateId sets the key, since Build configures no generation for
 * the string DeliveryId.
 */
using calbevel.Extensions;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace calbevel.Models
{
    public class Delivery
    {
        public string DeliveryId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// DateTime.Now converts implicitly to a DateTimeOffset carrying the local offset, so a new
        /// delivery defaults to its creation time.
        /// </summary>
        public DateTimeOffset? ReceiptDate { get; set; } = DateTime.Now;
        public bool InOut { get; set; }
        public string IdInvoice { get; set; }
        public virtual Invoice Invoice { get; set; }
        public virtual ICollection<DeliveryLine> DeliveryLines { get; set; } = new HashSet<DeliveryLine>();
        internal static void Build(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Delivery>(entity =>
            {
                entity.HasKey(e => e.DeliveryId);
                entity.Property(e => e.DeliveryId)
                .HasMaxLength(12);
                entity.Property(e => e.Description)
                .HasMaxLength(255);
                entity.Property(e => e.IdInvoice)
               .HasMaxLength(12);
                // Deleting an invoice deletes its deliveries, and DeliveryLine's own cascade then
                // removes their lines.
                entity.HasOne(e => e.Invoice)
                .WithMany(p => p.Deliveries)
                .HasForeignKey(g => g.IdInvoice)
                .OnDelete(DeleteBehavior.Cascade);
                entity.ToTable("Delivery");
            });
        }
        internal void GenerateId()
        {
            // The id is "D-" followed by whatever Randomize returns for the digit pool; nine
            // characters would give 11, within the 12 allowed above.
            DeliveryId = "D-" + "123457689012345678954823233231".Randomize(9);
        }
    }
}
