using System.Collections.Generic;
using System.Linq;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace BlazorTuckBoxGen.Tests
{
    /// <summary>
    /// Opens an address the way the browser does: App's router picks the page, and bUnit's
    /// JSInterop records the calls into the browser.
    /// </summary>
    public abstract class AppTest : BunitContext
    {
        protected AppTest()
        {
            JSInterop.Mode = JSRuntimeMode.Loose;
        }

        protected IRenderedComponent<App> Open(string path)
        {
            Services.GetRequiredService<NavigationManager>().NavigateTo(path);
            return Render<App>();
        }

        protected static string Format(IRenderedComponent<App> app)
        {
            return app.FindAll("svg > text").Single(t => t.TextContent.StartsWith("Format: ")).TextContent;
        }

        protected static IEnumerable<string> Warnings(IRenderedComponent<App> app)
        {
            return app.FindAll("g.grpError tspan").Select(t => t.TextContent);
        }
    }
}
