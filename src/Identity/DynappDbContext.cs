/*
 * Maps the ASP.NET Core Identity and IdentityServer operational-store entities into one database
 * and gives each identity table a Dynapp name. The constructor only hands its options to the base
 * context.
 */
using IdentityServer4.EntityFramework.Options;
using Microsoft.AspNetCore.ApiAuthorization.IdentityServer;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace dynapp.Identity
{
    /// <summary>
    /// The identity and operational store context, with the identity tables under the Dynapp names.
    /// </summary>
    public class DynappDbContext<TUser> : ApiAuthorizationDbContext<TUser> where TUser : IdentityUser
    {
        public DynappDbContext(
           DbContextOptions options,
           IOptions<OperationalStoreOptions> operationalStoreOptions)
           : base(options, operationalStoreOptions)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Base configuration has to run first because it sets up every identity and grant
            // entity. The ToTable calls below then replace its default table names; run in the
            // other order, the base would set those names back.
            base.OnModelCreating(modelBuilder);
            modelBuilder.Entity<TUser>().ToTable("DynappUser");
            modelBuilder.Entity<IdentityRole>().ToTable("DynappRole");
            modelBuilder.Entity<IdentityUserClaim<string>>().ToTable("DynappUserClaim");
            modelBuilder.Entity<IdentityUserLogin<string>>().ToTable("DynappUserLogin");
            modelBuilder.Entity<IdentityUserRole<string>>().ToTable("DynappUserRole");
            modelBuilder.Entity<IdentityUserToken<string>>().ToTable("DynappUserToken");
            modelBuilder.Entity<IdentityRoleClaim<string>>().ToTable("DynappRoleClaim");
        }
    }
}
