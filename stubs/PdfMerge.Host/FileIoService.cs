// Stand-in for the device's file picker and save dialog: picking offers every file of the asked
// types in the folder of the PickFolder setting, saving writes into the folder of SaveFolder.
using MauiCommon.Core;
using MauiCommon.Core.Services;

namespace PdfMerge.Host;

public class FileIoService(string pickFolder, string saveFolder) : IFileIoService
{
	public Task<IEnumerable<IPickFile>> PickFilesAsync(string title, IEnumerable<string> types, bool multiple)
	{
		var files = Directory.EnumerateFiles(pickFolder)
			.Where(path => types.Contains(Path.GetExtension(path), StringComparer.OrdinalIgnoreCase))
			.Order()
			.Take(multiple ? int.MaxValue : 1)
			.Select(path => (IPickFile)new PickFile(path))
			.ToList();
		return Task.FromResult<IEnumerable<IPickFile>>(files.Count == 0 ? null : files);
	}

	public async Task SaveFileAsync(SaveFileOptions options)
	{
		await using var file = File.Create(Path.Combine(saveFolder, options.FileName));
		await options.Stream.CopyToAsync(file);
	}

	private sealed class PickFile(string path) : IPickFile
	{
		public string FileName => Path.GetFileName(path);

		public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(path));
	}
}
