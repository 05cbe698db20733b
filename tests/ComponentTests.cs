/*
 * Tests the shared Blazor components and the i18n service in bUnit, each test with its own
 * BunitContext. The test's Services container and a faked JSRuntime stand in for the page: each JS
 * call a component makes must be set up first, and the test then checks which calls were made.
 * Language texts come from the resources of this test assembly.
 */
using Bunit;
using MauiCommon.Core.Services;
using MauiCommonBlazorCore;
using Microsoft.Extensions.DependencyInjection;
using PdfMerge.Components;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PdfMerge.Tests;

public class ComponentTests : BunitContext
{
	[Fact]
	public async Task I18nFallsBackToLanguageThenDefaultsThenKey()
	{
		// The test expects "Titel" for the region code: a de-AT request resolves through the de
		// texts. A key German lacks ("Save") gives the default text, and a key defined nowhere
		// gives itself back.
		JSInterop.Setup<string>("mauiCommonI18n.getLanguage").SetResult("de-AT");
		var i18n = new I18nService(JSInterop.JSRuntime);

		await i18n.InitializeAsync(typeof(ComponentTests).Assembly);

		Assert.Equal("Titel", i18n.Loc("Title"));
		Assert.Equal("Save", i18n.Loc("Save"));
		Assert.Equal("Unknown", i18n.Loc("Unknown"));
		Assert.Equal(["en", "de"], i18n.Languages.Select(l => l.Code));
	}

	[Fact]
	public void LanguageSelectorSavesAndReloadsOnlyForAnotherLanguage()
	{
		Services.AddScoped<II18nService, I18nService>();
		JSInterop.Setup<string>("mauiCommonI18n.getLanguage").SetResult("en");
		// The predicate accepts any argument, so the test can read the language passed later
		// through VerifyInvoke.
		JSInterop.SetupVoid("mauiCommonI18n.setLanguage", _ => true).SetVoidResult();
		JSInterop.SetupVoid("location.reload").SetVoidResult();
		var select = Render<LanguageSelector>().Find("select");

		// Picking the language already in use stores nothing and does not reload.
		select.Change("en");
		JSInterop.VerifyNotInvoke("mauiCommonI18n.setLanguage");
		JSInterop.VerifyNotInvoke("location.reload");

		select.Change("de");
		Assert.Equal("de", JSInterop.VerifyInvoke("mauiCommonI18n.setLanguage").Arguments[0]);
		JSInterop.VerifyInvoke("location.reload");
	}

	[Fact]
	public void PageLoaderRendersNothingWhenNotRunning()
	{
		Assert.Empty(Render<PageLoader>(p => p.Add(l => l.IsRunning, false)).Markup);
	}

	[Fact]
	public void BoardRowsBeforeCurrentAreDoneAfterItPendingAndAllKeepTheirContent()
	{
		var board = Render<AppBoard>(p =>
		{
			// With CurrentStep 1, row 0 is below it (done), row 1 equals it (current) and row 2 is
			// above it (pending).
			p.Add(b => b.CurrentStep, 1);
			foreach (var index in new[] { 0, 1, 2 })
				p.AddChildContent<AppBoardRow>(r => r.Add(x => x.Index, index).Add(x => x.Title, "T" + index).AddChildContent("content" + index));
		});

		var rows = board.FindAll(".app-board-row");
		Assert.Equal(["app-board-row done", "app-board-row current", "app-board-row pending"], rows.Select(r => r.ClassName));
		// Each row's text joins its Index + 1, its title and its content, so row 0 reads
		// "1T0content0".
		Assert.Equal(["1T0content0", "2T1content1", "3T2content2"], rows.Select(r => r.TextContent));
	}

	[Fact]
	public void FileListMovesAndRemovesWithFirstUpAndLastDownOff()
	{
		var list = Render<FileList>();
		var changes = 0;
		list.Instance.FileChanged += () => changes++;
		// Name and its buttons Up, Down, Remove: x when off
		string Rows() => string.Join(",", list.FindAll(".list-group-item").Select(i =>
			i.TextContent + ":" + string.Concat(i.QuerySelectorAll("button").Select(b => b.HasAttribute("disabled") ? "x" : "o"))));
		void Click(int row, int button) => list.FindAll(".list-group-item")[row].QuerySelectorAll("button")[button].Click();

		// Runs on the renderer's dispatcher so the list can re-render while the files are added.
		list.InvokeAsync(() => list.Instance.AddFiles(new[] { "a", "b", "c" }.Select(n => new PickFile(n))));
		// Buttons are Up, Down, Remove: the first row cannot move up and the last cannot move
		// down.
		Assert.Equal("a:xoo,b:ooo,c:oxo", Rows());
		Click(1, 0);
		Assert.Equal("b:xoo,a:ooo,c:oxo", Rows());
		Click(1, 1);
		Assert.Equal("b:xoo,c:ooo,a:oxo", Rows());
		Click(0, 2);
		Assert.Equal("c:xoo,a:oxo", Rows());
		// One event for the add and one for each of the three clicks.
		Assert.Equal(4, changes);
	}

	/// <summary>
	/// Rows show only the name, so reading content is never needed here.
	/// </summary>
	private sealed record PickFile(string FileName) : IPickFile
	{
		public Task<Stream> OpenReadAsync() => throw new NotSupportedException();
	}
}
