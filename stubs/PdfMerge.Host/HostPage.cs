// Stand-in for the MAUI app's wwwroot/index.html: the styles, the scripts and the root component.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using PdfMerge;

namespace PdfMerge.Host;

/// <summary>
/// Loads blazor.web.js, the Blazor Web App script, whereas a MAUI BlazorWebView page loads
/// blazor.webview.js and attaches its root components itself.
/// </summary>
public class HostPage : ComponentBase
{
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.AddMarkupContent(0, "<!DOCTYPE html>");
		builder.OpenElement(1, "html");
		builder.AddAttribute(2, "lang", "en");
		builder.AddMarkupContent(3, """
			<head>
			<meta charset="utf-8" />
			<meta name="viewport" content="width=device-width, initial-scale=1.0" />
			<title>PdfMerge</title>
			<base href="/" />
			<link rel="stylesheet" href="lib/bootstrap/dist/css/bootstrap.min.css" />
			<link rel="stylesheet" href="lib/@fortawesome/fontawesome-free/css/all.min.css" />
			<link rel="stylesheet" href="_content/PdfMerge/css/app.css" />
			</head>
			""");
		builder.OpenElement(4, "body");
		builder.OpenComponent<Main>(5);
		// Like a BlazorWebView: the app renders only once it runs, never prerendered
		builder.AddComponentRenderMode(new InteractiveServerRenderMode(prerender: false));
		builder.CloseComponent();
		builder.AddMarkupContent(6, """
			<script src="lib/pdf-lib/dist/pdf-lib.min.js"></script>
			<script src="_content/MauiCommonBlazorCore/i18n.js"></script>
			<script src="_content/PdfMerge/js/jsinterop.js"></script>
			<script src="_framework/blazor.web.js"></script>
			""");
		builder.CloseElement();
		builder.CloseElement();
	}
}
