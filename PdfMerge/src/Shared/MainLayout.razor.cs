using MauiCommon.Core.Services;
using MauiCommonBlazorCore;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace PdfMerge.Shared;

/// <summary>
/// The language selector above the page. The texts load once JS can be called, and nothing is
/// shown before, so the first screen is already in the chosen language.
/// </summary>
public class MainLayout : LayoutComponentBase
{
	[Inject] private II18nService I18n { get; set; }

	private bool isReady;

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		if (!firstRender)
			return;

		await I18n.InitializeAsync(typeof(MainLayout).Assembly);
		isReady = true;
		StateHasChanged();
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (!isReady)
			return;

		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "container py-3");
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "mb-3");
		builder.OpenComponent<LanguageSelector>(4);
		builder.CloseComponent();
		builder.CloseElement();
		builder.AddContent(5, Body);
		builder.CloseElement();
	}
}
