// Stand-in for the app-open ad service: no ad is shown, so the last show has already ended.
using MauiCommon.Core.Services;

namespace PdfMerge.Host;

public class AdmobOpenAdService : IAdmobOpenAdService
{
	public Task LastShowTask => Task.CompletedTask;
}
