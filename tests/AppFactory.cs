/*
 * Every test class in the "app" collection shares one instance of this factory. Its constructor
 * runs before any host exists, and the host is built lazily on the first CreateClient or Services
 * call. Because of that order, the database is dropped first, and the program's own startup then
 * recreates and seeds it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IdentityServer4.EntityFramework.Options;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Xunit;
using calbevel.Data;

namespace calbevel.Tests
{
    /// <summary>
    /// The program's own Startup on a MariaDB database of the tests' own, emptied before the first
    /// start, with a web root that holds one file.
    /// </summary>
    public class AppFactory : WebApplicationFactory<Startup>
    {
        public const string ConnectionString = "Server=localhost;Database=calbevel_test;User=calbevel;Password=calbevel";
        /// <summary>
        /// A temporary directory is created once per process and shared by every factory instance,
        /// including the extra ones that StartTests builds.
        /// </summary>
        public static readonly string WebRoot = Directory.CreateTempSubdirectory().FullName;

        public AppFactory() : this(true)
        {
        }

        internal AppFactory(bool emptyDatabase)
        {
            if (emptyDatabase)
            {
                // The context is built by hand because no host or service provider exists yet;
                // AutoDetect queries the running server for its version, so that server must be
                // reachable.
                var options = new DbContextOptionsBuilder().UseMySql(ConnectionString, ServerVersion.AutoDetect(ConnectionString)).Options;
                using var context = new ApplicationDbContext(options, Options.Create(new OperationalStoreOptions()));
                // Drops the whole database so that the program's startup recreates it from its
                // migrations.
                context.Database.EnsureDeleted();
            }
            File.WriteAllText(Path.Combine(WebRoot, "hello.txt"), "hello");
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseWebRoot(WebRoot);
            // This source is added after the app's own sources, so its connection string overrides
            // the one in the settings files.
            builder.ConfigureAppConfiguration((context, config) => config.AddInMemoryCollection(
                new Dictionary<string, string> { ["ConnectionStrings:DefaultConnection"] = ConnectionString }));
        }

        /// <summary>Runs a query or change on a context of its own.</summary>
        public T Db<T>(Func<ApplicationDbContext, T> action)
        {
            // A fresh scope on each call gives a new context, so no tracked entities carry over
            // between calls.
            using var scope = Services.CreateScope();
            return action(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>());
        }
    }

    /// <summary>
    /// xUnit creates one AppFactory for the collection and runs its classes one after another, so
    /// they share one database in sequence.
    /// </summary>
    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFactory>
    {
    }
}
