/*
 * Catalogue product with selling and purchase prices and a barcode, referenced by invoice lines,
 * inventory rows and delivery lines. Build maps only its own columns; the relationships are
 * configured in those classes' Build methods.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;

namespace calbevel.Models
{
    public  class Product
    {
        public string ProductId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string BarCode { get; set; }
        /// <summary>
        /// InvoiceLine does not read either price; it keeps its own Price.
        /// </summary>
        public double PriceSell { get; set; }
        public double PricePurchase { get; set; }
        public virtual ICollection<InvoiceLine> InvoiceLines { get; set; } = new HashSet<InvoiceLine>();
        public virtual ICollection<Inventory> Inventories { get; set; } = new HashSet<Inventory>();
        public virtual IEnumerable<DeliveryLine> DeliveryLines { get; set; } = new HashSet<DeliveryLine>();
        internal static void Build(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Product>(entity =>
            {
                entity.HasKey(e => e.ProductId);
                entity.Property(e => e.ProductId)
                .HasMaxLength(6);
                // Name is required and limited to 50 characters. BarCode allows 128 characters and
                // has no uniqueness constraint here.
                entity.Property(e => e.Name)
                .HasMaxLength(50)
                .IsRequired();
                entity.Property(e => e.BarCode)
               .HasMaxLength(128);
                entity.Property(e => e.Description)
                .HasMaxLength(255);
                entity.ToTable("Product");
            });
        }
    }
}
