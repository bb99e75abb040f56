/*
 * Registers MySQL through ApplicationDbContext, Identity and IdentityServer stores in that same
 * context, JWT authentication, AutoMapper, the application services and controllers. Configure
 * then applies pending migrations and sets the middleware order.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using calbevel.Data;
using calbevel.Extensions;
using dynapp.Identity;

namespace calbevel
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            var connectionString = Configuration.GetConnectionString("DefaultConnection");
            // AutoDetect connects to the server to read its version, so the database must already
            // be reachable while services are being configured.
            var serverVersion = ServerVersion.AutoDetect(connectionString);
            services.AddDbContext<ApplicationDbContext>(options => options.UseMySql(connectionString, serverVersion));

            services.AddIdentity<DynappUser, IdentityRole>()
                .AddEntityFrameworkStores<ApplicationDbContext>();
            services.AddIdentityServer()
                .AddApiAuthorization<DynappUser, ApplicationDbContext>();
            // AddApiAuthorization describes the local API through the descriptor that this registers.
            services.AddAuthentication()
                .AddIdentityServerJwt();

            services.AddAutoMapper(typeof(Startup));
            services.AppScopedServices();
            services.AddControllers();
        }

        public void Configure(IApplicationBuilder app)
        {
            // The database is brought to the last migration before the first request.
            using (var scope = app.ApplicationServices.CreateScope())
            {
                scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Database.Migrate();
            }

            app.UseStaticFilesWithoutCache();
            app.UseRouting();
            // UseIdentityServer sits between routing and endpoints, so its authentication runs
            // before the chosen controller executes.
            app.UseIdentityServer();
            app.UseEndpoints(endpoints => endpoints.MapControllers());
        }
    }
}
