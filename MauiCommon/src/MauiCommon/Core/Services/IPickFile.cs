using System.IO;
using System.Threading.Tasks;

namespace MauiCommon.Core.Services
{
    /// <summary>
    /// A file the user picked; its content is read only when asked for.
    /// </summary>
    public interface IPickFile
    {
        string FileName { get; }

        Task<Stream> OpenReadAsync();
    }
}
