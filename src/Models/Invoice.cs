/*
 * Invoice header linking a partner to its lines, deliveries and payments, with EF Core mapping and
 * an id generator. Discount, Total, SubTotal and TotalTaxes are recomputed by summing the matching
 * InvoiceLine properties, so they reflect only the lines currently in InvoiceLines. Deleting an
 * invoice cascades to its lines, deliveries and payments through the mappings in those classes.
 */
using calbevel.Extensions;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;

namespace calbevel.Models
{
    public class Invoice
    {
        public string InvoiceId { get; set; }
        public string Description { get; set; }
        public string IdPartner { get; set; }
        public string IdCurrency { get; set; }
        public DateTimeOffset? InvoiceDate { get; set; } = DateTime.Now;
        public bool InOut { get; set; }
        /// <summary>
        /// This is a getter-only property, so EF Core maps no column for it by convention, and each
        /// read loops over the lines again. With no lines the sum is 0.
        /// </summary>
        public double Discount
        {
            get
            {
                double disc = 0;
                foreach (var line in InvoiceLines)
                {
                    disc += line.Discount;
                }
                return disc;
            }
        }
        /// <summary>
        /// Each line total already subtracts its own discount, so lines totalling 9 and 6 give 15.
        /// </summary>
        public double Total
        {
            get
            {
                double total = 0;
                foreach (var line in InvoiceLines)
                {
                    total += line.Total;
                }
                return total;
            }
        }
        public double SubTotal
        {
            get
            {
                double subTotal = 0;
                foreach (var line in InvoiceLines)
                {
                    subTotal += line.SubTotal;
                }
                return subTotal;
            }
        }
        public double TotalTaxes
        {
            get
            {
                double taxesAmount = 0;
                foreach (var line in InvoiceLines)
                {
                    taxesAmount += line.TotalTaxes;
                }
                return taxesAmount;
            }
        }
        public virtual Partner Partner { get; set; }
        public virtual ICollection<Delivery> Deliveries { get; set; } = new HashSet<Delivery>();
        /// <summary>
        /// InvoiceLines starts as an empty set, so the sums above return 0 on a new invoice instead
        /// of failing on null.
        /// </summary>
        public virtual ICollection<InvoiceLine> InvoiceLines { get; set; } = new HashSet<InvoiceLine>();
        public virtual ICollection<Payment> Payments { get; set; } = new HashSet<Payment>();
        internal static void Build(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Invoice>(entity =>
            {
                entity.HasKey(e => e.InvoiceId);
                entity.Property(e => e.InvoiceId)
                .HasMaxLength(12);
                entity.Property(e => e.IdCurrency)
               .HasMaxLength(6);
                entity.Property(e => e.IdPartner)
               .HasMaxLength(6);
                entity.Property(e => e.Description)
                .HasMaxLength(255);
                // No OnDelete is given, so removing a partner follows EF Core's default.
                entity.HasOne(p => p.Partner)
                .WithMany(v => v.Invoices)
                .HasForeignKey(p => p.IdPartner);
                entity.ToTable("Invoice");
            });
        }
        internal void GenerateId()
        {
            // The prefix follows InOut: true gives "II-" and false gives "IO-". With nine
            // characters from Randomize, the id fills the 12 allowed exactly.
            InvoiceId = "I" + (InOut ? "I" : "O") + "-" + "123457689012345678954823233231".Randomize(9);
        }
    }
}
