/*
 * Serves static files with headers that tell browsers and proxies not to cache them.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Primitives;

namespace calbevel.Extensions
{
    public static class ApplicationBuilderExtension
    {
        public static void UseStaticFilesWithoutCache(this IApplicationBuilder app)
        {
            var opts = new StaticFileOptions
            {
                OnPrepareResponse = (context) =>
                {
                    context.Context.Response.Headers.Add("Cache-Control", new StringValues("no-cache, no-store"));
                    context.Context.Response.Headers["Pragma"] = new StringValues("no-cache");
                    context.Context.Response.Headers.Add("Expires", new StringValues("-1"));
                }
            };

            app.UseStaticFiles(opts);
        }
    }

}
