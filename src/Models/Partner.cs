/*
 * Business partner flagged by InOut and owning its invoices. Build maps it with required Name and
 * Description and seeds two default partners through HasData.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using calbevel.Extensions;

namespace calbevel.Models
{
    public class Partner
    {
        public string PartnerId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public bool InOut { get; set; }
        public virtual ICollection<Invoice> Invoices { get; set; } = new HashSet<Invoice>();
        internal static void Build(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Partner>(entity =>
            {
                entity.HasKey(e => e.PartnerId);
                entity.Property(e => e.PartnerId)
                .HasMaxLength(6);
                // Name and Description are required, so any new seed row below must set both.
                entity.Property(e => e.Name)
                .HasMaxLength(30)
                .IsRequired();
                entity.Property(e => e.Description)
                .HasMaxLength(255)
                .IsRequired();
                entity.Property(e => e.Email)
                .HasMaxLength(255);
                entity.Property(e => e.Address)
                .HasMaxLength(255);
                // Migrations write HasData rows with fixed keys. Changing or removing one of these
                // rows produces an update or delete in the next migration.
                entity.HasData(Initialize());
                entity.ToTable("Partner");
            });
        }
        private static List<Partner> Initialize()
        {
            return new List<Partner>()
            {
                new Partner {
                    // Seed keys are six characters, the limit set on PartnerId, and must stay
                    // unique.
                    PartnerId = "F00001",
                    Name = "DIVERS",
                    InOut = false,
                    Description = "FOURNISSEURS DIVERS"
                },
                new Partner {
                    PartnerId = "C00001",
                    Name = "OCCASIONNELS",
                    InOut = true,
                    Description = "CLIENTS OCCASIONNELS"
                },
            };
        }
    }
}
