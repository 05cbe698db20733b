/*
 * Drives a three-step merge page: choose files, merge them, then save the result. The FileList
 * child is captured by reference, and its FileChanged event is wired to CheckUi. CheckUi picks the
 * displayed step from the file count and from whether a merged result exists. MergeAsync passes
 * the file streams to a script function and buffers the returned PDF in memory. SaveAsync hands
 * that buffer to the file service and then drops it. The page stays in its loading state until,
 * after the first render, the ad's last show task completes.
 */
using MauiCommon.Core;
using MauiCommon.Core.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MauiCommonBlazorCore;
using PdfMerge.Components;

namespace PdfMerge.Pages;

[Route("/")]
public sealed class Index : ComponentBase, IDisposable
{
	[Inject] private IAdmobOpenAdService OpenAd { get; set; }
	[Inject] private IFileIoService FileIo { get; set; }
	[Inject] private IJSRuntime Js { get; set; }

	/// <summary>
	/// Set by CheckUi to 0, 1 or 2, which match the Index values of the board rows. It is -1 until
	/// the first check.
	/// </summary>
	private int currStep = -1;
	/// <summary>
	/// Drives both the page loader and the merge step's progress bar.
	/// </summary>
	private bool isLoading = true;
	private FileList lstFiles;
	private Stream currResult;
	private string currError;

	#region Lifecycle events

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		// Removing the handler before adding it keeps a single subscription, even though this runs
		// after every render.
		lstFiles.FileChanged -= CheckUi;
		lstFiles.FileChanged += CheckUi;
		// The rest runs once: CheckUi renders again, which would bring us back here without end.
		if (!firstRender)
			return;

		// Wait for ad
		await OpenAd.LastShowTask;

		isLoading = false;
		CheckUi();
	}

	#endregion

	#region Rendering

	/// <summary>
	/// Each board row gets its content from a separate render method. The board receives currStep
	/// together with rows indexed 0 to 2.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<PageLoader>(0);
		builder.AddAttribute(1, "IsRunning", isLoading);
		builder.CloseComponent();

		builder.OpenComponent<AppBoard>(2);
		builder.AddAttribute(3, "CurrentStep", currStep);
		builder.AddAttribute(4, "ChildContent", (RenderFragment)(board =>
		{
			board.OpenComponent<AppBoardRow>(0);
			board.AddAttribute(1, "Index", 0);
			board.AddAttribute(2, "Title", "Merge_Choose".Loc());
			board.AddAttribute(3, "ChildContent", (RenderFragment)RenderChooseStep);
			board.CloseComponent();

			board.OpenComponent<AppBoardRow>(4);
			board.AddAttribute(5, "Index", 1);
			board.AddAttribute(6, "Title", "Merge_Perform".Loc());
			board.AddAttribute(7, "ChildContent", (RenderFragment)RenderMergeStep);
			board.CloseComponent();

			board.OpenComponent<AppBoardRow>(8);
			board.AddAttribute(9, "Index", 2);
			board.AddAttribute(10, "Title", "Merge_Save".Loc());
			board.AddAttribute(11, "ChildContent", (RenderFragment)RenderSaveStep);
			board.CloseComponent();
		}));
		builder.CloseComponent();
	}

	private void RenderChooseStep(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "p");
		builder.AddContent(1, "Merge_PickFile".Loc());
		builder.CloseElement();

		builder.OpenElement(2, "button");
		builder.AddAttribute(3, "class", "btn btn-primary w-100");
		builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddFiles));
		builder.AddMarkupContent(5, "<i class=\"fas fa-hard-drive\"></i>");
		builder.OpenElement(6, "span");
		builder.AddContent(7, "AddFiles".Loc());
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(8, "div");
		builder.AddAttribute(9, "class", "mt-3");
		builder.OpenComponent<FileList>(10);
		// Assigns lstFiles once the child exists, so it is null until the first render completes.
		builder.AddComponentReferenceCapture(11, value => lstFiles = (FileList)value);
		builder.CloseComponent();
		builder.CloseElement();
	}

	private void RenderMergeStep(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "p");
		builder.OpenElement(1, "button");
		builder.AddAttribute(2, "class", "btn btn-primary btn-proceed");
		builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, MergeAsync));
		builder.AddMarkupContent(4, "<i class=\"fa fa-angle-double-right\"></i>");
		builder.AddContent(5, "Merge_Merge".Loc());
		builder.CloseElement();
		builder.CloseElement();

		if (currError != null)
		{
			builder.OpenElement(6, "p");
			builder.AddAttribute(7, "class", "text-error");
			builder.AddContent(8, currError);
			builder.CloseElement();
		}

		builder.OpenElement(9, "div");
		// The bar is always rendered and is hidden with the invisible class while not loading.
		builder.AddAttribute(10, "class", "progress " + (isLoading ? "" : "invisible"));
		builder.AddMarkupContent(11, "<div class=\"progress-bar progress-bar-striped progress-bar-animated w-100\"></div>");
		builder.CloseElement();
	}

	private void RenderSaveStep(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "button");
		builder.AddAttribute(1, "class", "btn btn-primary btn-lg btn-download");
		builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveAsync));
		builder.AddMarkupContent(3, "<i class=\"fa-solid fa-download\"></i>");
		builder.AddContent(4, "SaveToPC".Loc());
		builder.CloseElement();
	}

	#endregion

	#region Utility methods

	/// <summary>
	/// An early return with fewer than two files still runs the finally block, which clears loading
	/// and recomputes the step.
	/// </summary>
	private async Task MergeAsync()
	{
		try
		{
			isLoading = true;
			currResult = null;
			currError = null;
			StateHasChanged();

			var files = lstFiles.Files;
			if (files.Count < 2)
				return;

			// Read files
			var filesResult = await Task.WhenAll(files.Select(async q => await q.OpenReadAsync()));
			var streams = filesResult.Select(q => new DotNetStreamReference(q)).ToList();

			// Merge files
			await using var merged = await Js.InvokeAsync<IJSStreamReference>("jsinterop.mergePdf", streams);
			// A limit of long.MaxValue lets the script's result stream be read whatever its size.
			await using var stream = await merged.OpenReadStreamAsync(long.MaxValue);
			// Read now, so that the script's object and the stream are released when the merge ends
			var result = new MemoryStream();
			await stream.CopyToAsync(result);
			// Rewound so that saving reads the merged PDF from its start.
			result.Position = 0;
			currResult = result;
		}
		catch (Exception ex)
		{
			// The message is shown under the merge button. Because currResult stays null, CheckUi
			// keeps the merge step.
			currError = ex.Message;
		}
		finally
		{
			isLoading = false;
			CheckUi();
		}
	}

	/// <summary>
	/// Example: three files and no result give step 1, and three files after a merge give 2. One
	/// file gives 0. A null lstFiles also gives 0, because the lifted comparison is false.
	/// </summary>
	private void CheckUi()
	{
		// Choose what step should be displayed
		if (lstFiles?.Files.Count > 1)
			currStep = currResult == null ? 1 : 2;
		else
		{
			currStep = 0;
		}

		StateHasChanged();
	}

	private async Task AddFiles()
	{
		if (lstFiles == null)
			return;

		// Add file(s)
		var files = await FileIo.PickFilesAsync("Merge_Choose".Loc(), AppUtils.FilePickerTypes, true);
		// A null result from the picker leaves the list unchanged.
		if (files == null)
			return;
		lstFiles.AddFiles(files);
	}

	private async Task SaveAsync()
	{
		if (currResult == null)
			return;

		try
		{
			await FileIo.SaveFileAsync(new SaveFileOptions(
				"merged.pdf",
				currResult)
			{
				WindowsFileTypes = ("PDF", new List<string> { ".pdf" }),
				AndroidFileType = "application/pdf"
			});
		}
		catch (Exception ex)
		{
			currError = ex.Message;
		}
		finally
		{
			// Cleared whether saving worked or failed, so CheckUi returns to the merge step while
			// two or more files remain.
			currResult = null;
			CheckUi();
		}
	}

	#endregion

	#region IDispose pattern

	public void Dispose()
	{
		lstFiles?.FileChanged -= CheckUi;
	}

	#endregion
}
