using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using PdfMerge.Shared;

namespace PdfMerge;

/// <summary>
/// The root component the BlazorWebView names: routes to this assembly's pages inside MainLayout.
/// </summary>
public class Main : ComponentBase
{
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<Router>(0);
		builder.AddAttribute(1, "AppAssembly", typeof(Main).Assembly);
		builder.AddAttribute(2, "Found", (RenderFragment<RouteData>)(routeData => view =>
		{
			view.OpenComponent<RouteView>(0);
			view.AddAttribute(1, "RouteData", routeData);
			view.AddAttribute(2, "DefaultLayout", typeof(MainLayout));
			view.CloseComponent();
		}));
		builder.CloseComponent();
	}
}
