using System.Threading.Tasks;

namespace MauiCommon.Core.Services
{
    /// <summary>
    /// The app-open ad; LastShowTask completes once the last ad shown is closed or failed to show.
    /// </summary>
    public interface IAdmobOpenAdService
    {
        Task LastShowTask { get; }
    }
}
