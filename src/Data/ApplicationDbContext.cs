/*
 * Entity Framework Core context that adds the application's partner, product, invoice, invoice
 * line, payment, delivery, delivery line and inventory tables to the identity context it inherits.
 * Each entity sets up its own table mapping through a static Build method called during model
 * creation.
 */
using IdentityServer4.EntityFramework.Options;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using calbevel.Models;
using dynapp.Identity;

namespace calbevel.Data
{
    public class ApplicationDbContext : DynappDbContext<DynappUser>
    {
        public ApplicationDbContext(
           DbContextOptions options,
           IOptions<OperationalStoreOptions> operationalStoreOptions)
           : base(options, operationalStoreOptions)
        {
        }
        public DbSet<Partner> Partners { get; set; }
        public DbSet<Product> Products { get; set; }
        public DbSet<Invoice> Invoices { get; set; }
        public DbSet<InvoiceLine> InvoiceLines { get; set; }
        public DbSet<Payment> Payments { get; set; }
        public DbSet<Delivery> Deliveries { get; set; }
        public DbSet<DeliveryLine> DeliveryLines { get; set; }
        public DbSet<Inventory> Inventories { get; set; }


        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // The base configuration runs first, so the inherited identity and operational store
            // tables are set up before the entity configurations are added.
            base.OnModelCreating(modelBuilder);
            Product.Build(modelBuilder);
            Partner.Build(modelBuilder);
            Invoice.Build(modelBuilder);
            InvoiceLine.Build(modelBuilder);
            Payment.Build(modelBuilder);
            Inventory.Build(modelBuilder);
            Delivery.Build(modelBuilder);
            DeliveryLine.Build(modelBuilder);
        }


    }


}
