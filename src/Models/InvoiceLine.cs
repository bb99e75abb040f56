/*
 * A single invoice line holds the quantity and unit price of one product. Its line amounts are
 * derived on read, and Build sets up the EF Core mapping.
 */
using calbevel.Extensions;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace calbevel.Models
{
    public class InvoiceLine
    {
        public string InvoiceLineId { get; set; }
        public string IdInvoice { get; set; }
        public string IdProduct { get; set; }
        public uint Quantity { get; set; }
        public double Price { get; set; }
        public double Discount { get; set; }
        /// <summary>
        /// For example, Price 2.5, Quantity 4 and Discount 1 give SubTotal 10, TotalTaxes 0 and
        /// Total 9. Discount is subtracted as an amount, not a rate.
        /// </summary>
        public double Total => (SubTotal) + (TotalTaxes) - Discount;
        /// <summary>
        /// The unsigned Quantity is widened to double before the multiplication.
        /// </summary>
        public double SubTotal => Price * Quantity;
        /// <summary>
        /// This returns 0, so Total is SubTotal minus Discount and Invoice.TotalTaxes sums to 0.
        /// </summary>
        public double TotalTaxes
        {
            get
            {
                double taxesAmount = 0;
                return taxesAmount;
            }
        }
        public virtual Product Product { get; set; }
        public virtual Invoice Invoice { get; set; }
        internal static void Build(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<InvoiceLine>(entity =>
            {
                entity.HasKey(e => e.InvoiceLineId);
                entity.Property(e => e.InvoiceLineId)
                .HasMaxLength(12);
                entity.Property(e => e.IdProduct)
               .HasMaxLength(6);
                entity.Property(e => e.IdInvoice)
               .HasMaxLength(12);
                // Lines are deleted together with their invoice.
                entity.HasOne(e => e.Invoice)
                .WithMany(p => p.InvoiceLines)
                .HasForeignKey(p => p.IdInvoice)
                .OnDelete(DeleteBehavior.Cascade);
                entity.HasOne(e => e.Product)
                .WithMany(p => p.InvoiceLines)
                .HasForeignKey(p => p.IdProduct);
                entity.ToTable("InvoiceLine");
            });
        }
        internal void GenerateId()
        {
            // Six characters are requested, while the key column allows 12.
            InvoiceLineId = "123457689012345678954823233231".Randomize(6);
        }
    }
}
