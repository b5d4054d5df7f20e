/*
 * Renders a Router over the components in App's own assembly. A matched route is drawn through
 * RouteView with its RouteData, and any other address gets a fixed apology paragraph.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;

namespace BlazorTuckBoxGen
{
    /// <summary>
    /// The root component: routes the address to the page of this assembly that matches it.
    /// </summary>
    public class App : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sequence numbers 0 to 6 are fixed literals, one per call site, so Blazor's diff
            // can match frames between renders.
            builder.OpenComponent<Router>(0);
            builder.AddAttribute(1, "AppAssembly", typeof(App).Assembly);
            // The router calls Found with the matched route, and the inner lambda writes the
            // RouteView into the builder it is given.
            builder.AddAttribute(2, "Found", (RenderFragment<RouteData>)(routeData => found =>
            {
                found.OpenComponent<RouteView>(3);
                found.AddAttribute(4, "RouteData", routeData);
                found.CloseComponent();
            }));
            builder.AddAttribute(5, "NotFound", (RenderFragment)(notFound =>
            {
                notFound.AddMarkupContent(6, "<p>Sorry, there's nothing at this address.</p>");
            }));
            builder.CloseComponent();
        }
    }
}
