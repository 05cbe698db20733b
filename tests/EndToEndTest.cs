using System.Diagnostics;
using System.Net.Sockets;
using Microsoft.Playwright;
using Xunit;

namespace PdfMerge.Tests;

public class EndToEndTest
{
	/// <summary>
	/// From bin/&lt;configuration&gt;/&lt;framework&gt;/ under tests, four levels up reach the
	/// folder that holds stubs.
	/// </summary>
	private static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));

	[Fact]
	public async Task AddsOrdersMergesAndSavesThenSwitchesLanguageAndShowsMergeError()
	{
		var pick = Directory.CreateTempSubdirectory().FullName;
		var save = Directory.CreateTempSubdirectory().FullName;
		// Port 0 lets the OS choose a free port; the listener is stopped at once so the host can
		// bind it.
		var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
		listener.Start();
		var url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		// The README's start command, on a free port
		using var host = Process.Start(new ProcessStartInfo("dotnet",
			["run", "--no-build", "--project", Path.Combine(Root, "stubs/PdfMerge.Host"), "--", "--PickFolder=" + pick, "--SaveFolder=" + save, "--urls=" + url]));
		using var playwright = await Playwright.CreateAsync();
		await using var browser = await playwright.Chromium.LaunchAsync(new()
		{
			ExecutablePath = "/usr/bin/chromium",
			Args = ["--no-sandbox", "--disable-gpu", "--disable-background-networking"],
		});
		try
		{
			var page = await browser.NewPageAsync();
			var frames = 0;
			page.WebSocket += (_, socket) => socket.FrameReceived += (_, _) => Interlocked.Increment(ref frames);
			// Retries once a second while the host starts; after 60 retries the next failure is
			// thrown.
			for (var tries = 0; ; tries++)
			{
				try { await page.GotoAsync(url); break; }
				catch (PlaywrightException) when (tries < 60) { await Task.Delay(1000); }
			}
			await page.WaitForSelectorAsync(".app-board-row.current >> text=Choose files");
			Assert.Equal(0, await page.Locator(".full-page").CountAsync());
			// Idle, the page renders nothing: no render may start another
			frames = 0;
			await Task.Delay(1000);
			Assert.InRange(frames, 0, 5);

			// Inputs of 1 page (200 wide) and 2 pages (300, 400 wide), made by the page's pdf-lib,
			// with random text so that the merged file passes from the script in many chunks
			var pdfs = await page.EvaluateAsync<int[][]>("""
				() => Promise.all([[200], [300, 400]].map(async widths => {
					const doc = await PDFLib.PDFDocument.create();
					widths.forEach(w => doc.addPage([w, 500]).drawText(Array.from({ length: 3000 }, Math.random).join("")));
					return Array.from(await doc.save());
				}))
				""");
			File.WriteAllBytes(Path.Combine(pick, "a.pdf"), pdfs[0].Select(b => (byte)b).ToArray());
			File.WriteAllBytes(Path.Combine(pick, "b.pdf"), pdfs[1].Select(b => (byte)b).ToArray());
			// The picker offers only .pdf files, so this file must not appear in the list.
			File.WriteAllText(Path.Combine(pick, "notes.txt"), "not offered");

			await page.ClickAsync("text=Add files");
			await page.WaitForSelectorAsync(".app-board-row.current >> text=Merge files");
			Assert.Equal(["a.pdf", "b.pdf"], await page.Locator(".list-group-item").AllInnerTextsAsync());
			// Moving b.pdf above a.pdf makes the merged page widths 300, 400, 200.
			await page.ClickAsync(".list-group-item:nth-child(2) [title='Move up']");
			await page.ClickAsync("text=Merge files");
			await page.ClickAsync(".app-board-row.current >> text=Save merged PDF");
			await page.WaitForSelectorAsync(".app-board-row.current >> text=Merge files");

			var merged = File.ReadAllBytes(Path.Combine(save, "merged.pdf"));
			var widths = await page.EvaluateAsync<int[]>(
				"async bytes => (await PDFLib.PDFDocument.load(new Uint8Array(bytes))).getPages().map(p => p.getWidth())",
				merged.Select(b => (int)b).ToArray());
			Assert.Equal([300, 400, 200], widths);

			await page.SelectOptionAsync("select", "de");
			// The page reloads with the new language, and the board starts again at the first
			// step.
			await page.WaitForSelectorAsync(".app-board-row.current >> text=Dateien auswählen");

			// Adding files now also picks c.pdf, so the merge fails on it and the error is shown.
			File.WriteAllText(Path.Combine(pick, "c.pdf"), "not a PDF");
			await page.ClickAsync("text=Dateien hinzufügen");
			await page.ClickAsync("text=Dateien zusammenführen");
			Assert.Contains("No PDF header found", await page.InnerTextAsync(".text-error"));
		}
		finally
		{
			// Killing only the dotnet process could leave the app it started running.
			host.Kill(entireProcessTree: true);
		}
	}
}
