using System.Collections.Generic;
using System.IO;

namespace MauiCommon.Core
{
    /// <summary>
    /// What to save and the file types the platform's save dialog offers.
    /// </summary>
    public class SaveFileOptions
    {
        public SaveFileOptions(string fileName, Stream stream)
        {
            FileName = fileName;
            Stream = stream;
        }

        public string FileName { get; }
        public Stream Stream { get; }

        // Description and extensions, e.g. ("PDF", [".pdf"])
        public (string Description, List<string> Extensions) WindowsFileTypes { get; init; }
        // MIME type, e.g. "application/pdf"
        public string? AndroidFileType { get; init; }
    }
}
