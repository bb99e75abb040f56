/*
 * Registers the application's domain services with dependency injection so controllers can receive
 * them by interface.
 */
using Microsoft.Extensions.DependencyInjection;
using calbevel.Services;

namespace calbevel.Extensions
{
    public static class ServiceCollectionExtension
    {
        public static IServiceCollection AppScopedServices(this IServiceCollection services)
        {
            // A scoped lifetime gives one instance per request, and the collection is returned so
            // calls can be chained.
            services.AddScoped<IPartnerService, PartnerService>();
            services.AddScoped<IProductService, ProductService>();
            services.AddScoped<IInvoiceService, InvoiceService>();
            services.AddScoped<IPaymentService, PaymentService>();
            services.AddScoped<IInventoryService, InventoryService>();
            return services;
        }
    }
}
