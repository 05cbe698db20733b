/*
 * Keeps an ordered list of picked files and renders it as rows, each with move-up, move-down and
 * remove buttons. Outside code appends through AddFiles, and the buttons call Move with the row's
 * position. Each change re-renders the component and then raises FileChanged, so a subscriber
 * reads Files in its new order.
 */
using MauiCommon.Core.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace PdfMerge.Components;

public class FileList : ComponentBase
{
	/// <summary>
	/// Row order on screen follows the order of this list.
	/// </summary>
	public List<IPickFile> Files { get; private set; } = new List<IPickFile>();
	/// <summary>
	/// Starts with an empty handler, so raising it needs no null check when nothing has subscribed.
	/// </summary>
	public event Action FileChanged = () => { };

	/// <summary>
	/// Raises FileChanged, so the page's step is recomputed after adding.
	/// </summary>
	public void AddFiles(IEnumerable<IPickFile> files)
	{
		Files.AddRange(files);
		StateHasChanged();
		FileChanged();
	}

	/// <summary>
	/// Example with three files: Up on index 2 removes the item and reinserts it at 1. Down on
	/// index 0 leaves two items, so it goes back in at Min(2, 1) = 1. Remove takes the item out and
	/// inserts nothing. The clamps keep each insert within the list's bounds.
	/// </summary>
	private void Move(int index, MoveItem op)
	{
		// Move item in list
		var file = Files[index];
		Files.RemoveAt(index);
		switch (op)
		{
			case MoveItem.Up:
				Files.Insert(Math.Max(0, index - 1), file);
				break;
			case MoveItem.Down:
				Files.Insert(Math.Min(Files.Count, index + 1), file);
				break;
		}

		StateHasChanged();
		FileChanged();
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "list-group");

		// The up button is disabled only on the first row, and the down button on the row whose
		// file equals the last one.
		var isFirst = true;
		var last = Files.LastOrDefault();
		var position = 0;
		foreach (var file in Files)
		{
			// Copied per row so each click handler keeps the position the row had when it was
			// rendered.
			var index = position;

			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "list-group-item");
			builder.OpenElement(4, "div");
			builder.AddAttribute(5, "class", "row flex-no-wrap");

			builder.OpenElement(6, "div");
			builder.AddAttribute(7, "class", "col text-truncate mw-0");
			builder.AddContent(8, file.FileName);
			builder.CloseElement();

			builder.OpenElement(9, "div");
			builder.AddAttribute(10, "class", "col-auto");

			builder.OpenElement(11, "button");
			builder.AddAttribute(12, "class", "btn btn-outline-info btn-sm");
			builder.AddAttribute(13, "title", "Merge_MoveUp".Loc());
			builder.AddAttribute(14, "disabled", isFirst);
			builder.AddAttribute(15, "onclick", (Action)(() => Move(index, MoveItem.Up)));
			builder.AddMarkupContent(16, "<i class=\"fa-solid fa-chevron-up\"></i>");
			builder.CloseElement();

			builder.OpenElement(17, "button");
			builder.AddAttribute(18, "class", "btn btn-outline-info btn-sm");
			builder.AddAttribute(19, "title", "Merge_MoveDown".Loc());
			builder.AddAttribute(20, "disabled", file == last);
			builder.AddAttribute(21, "onclick", (Action)(() => Move(index, MoveItem.Down)));
			builder.AddMarkupContent(22, "<i class=\"fa-solid fa-chevron-down\"></i>");
			builder.CloseElement();

			builder.OpenElement(23, "button");
			builder.AddAttribute(24, "class", "btn btn-outline-danger btn-sm");
			builder.AddAttribute(25, "title", "Merge_Remove".Loc());
			builder.AddAttribute(26, "onclick", (Action)(() => Move(index, MoveItem.Remove)));
			builder.AddMarkupContent(27, "<i class=\"fa-solid fa-minus\"></i>");
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			isFirst = false;
			position++;
		}

		builder.CloseElement();
	}

	private enum MoveItem
	{
		Up,
		Down,
		Remove,
	}
}
