/*
 * Payment against one invoice, recording amount, original amount, currency and payee. It has EF
 * Core mapping and an id generator whose prefix follows InOut.
 */
using calbevel.Extensions;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;

namespace calbevel.Models
{
    public class Payment
    {
        public string PaymentId { get; set; }
        public string IdCurrency { get; set; }
        public string IdInvoice { get; set; }
        public string Payee { get; set; }
        public DateTimeOffset? PaymentDate { get; set; } = DateTime.Now;
        public bool InOut { get; set; }
        public double Amount { get; set; }
        public double OriginalAmount { get; set; }
        public virtual Invoice Invoice { get; set; }
        internal static void Build(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Payment>(entity =>
            {
                entity.HasKey(e => e.PaymentId);
                entity.Property(e => e.PaymentId)
                .HasMaxLength(12);
                // When IdCurrency is left null on insert, the database default CDF is stored.
                entity.Property(e => e.IdCurrency)
                .HasDefaultValue("CDF")
               .HasMaxLength(6);
                entity.Property(e => e.IdInvoice)
               .HasMaxLength(12);
                entity.Property(e => e.Payee)
                .HasMaxLength(122);
                // Payments are removed together with their invoice.
                entity.HasOne(e => e.Invoice)
                .WithMany(c => c.Payments)
                .HasForeignKey(s => s.IdInvoice)
                .OnDelete(DeleteBehavior.Cascade);
                entity.ToTable("Payment");
            });
        }
        internal void GenerateId()
        {
            // InOut true gives "PI-" and false gives "PO-". With nine characters from Randomize,
            // the id fills the 12-character key.
            PaymentId = "P" + (InOut ? "I" : "O") + "-" + "123457689012345678954823233231".Randomize(9);
        }
    }
}
