// Stand-in host: an ASP.NET Core Blazor host that does the part of MAUI's BlazorWebView (the page,
// the static assets, the app's services) with stand-ins for the device's services.
using MauiCommon.Core.Services;
using MauiCommonBlazorCore;
using Microsoft.Extensions.FileProviders;
using PdfMerge.Host;

var builder = WebApplication.CreateBuilder(args);
// Serves the referenced projects' wwwroot as _content/{project} in every environment
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddScoped<II18nService, I18nService>();
builder.Services.AddSingleton<IAdmobOpenAdService, AdmobOpenAdService>();
builder.Services.AddSingleton<IFileIoService>(new FileIoService(builder.Configuration["PickFolder"], builder.Configuration["SaveFolder"]));

var app = builder.Build();
app.UseStaticFiles(new StaticFileOptions
{
	FileProvider = new PhysicalFileProvider(Path.Combine(app.Environment.ContentRootPath, "node_modules")),
	RequestPath = "/lib",
});
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<HostPage>()
	.AddInteractiveServerRenderMode()
	.AddAdditionalAssemblies(typeof(PdfMerge.Main).Assembly);
app.Run();
