using System.Collections.Generic;
using System.Threading.Tasks;

namespace MauiCommon.Core.Services
{
    /// <summary>
    /// The device's file picker and file save dialog.
    /// </summary>
    public interface IFileIoService
    {
        // Null when nothing is picked
        Task<IEnumerable<IPickFile>?> PickFilesAsync(string title, IEnumerable<string> types, bool multiple);

        Task SaveFileAsync(SaveFileOptions options);
    }
}
