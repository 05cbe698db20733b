/*
 * Contract for a localization service that loads texts from an assembly and looks up each text by
 * its key.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace MauiCommon.Core.Services
{
    public interface II18nService
    {
        List<LanguageItem> Languages { get; }

        Task<string> GetLanguageAsync();
        Task SetLanguageAsync(string lang);
        Task InitializeAsync(Assembly assembly);
        
        string Loc(string key);
    }
}
