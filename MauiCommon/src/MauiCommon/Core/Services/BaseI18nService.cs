using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using System.Text.Json;

namespace MauiCommon.Core.Services
{
    /// <summary>
    /// InitializeAsync must run before Loc returns translated text.
    /// </summary>
    public abstract class BaseI18nService : II18nService
    {
        // Language list loaded from the embedded json list
        public List<LanguageItem> Languages { get; private set; } = new();

        private Assembly? fileAssembly;

        public BaseI18nService()
        {
            // The last constructed instance becomes the one used by the string Loc extension.
            MauiCommonExtensions.I18n = this;
        }

        // Get the current system language
        public abstract Task<string> GetLanguageAsync();

        // Set the current system language
        public abstract Task SetLanguageAsync(string lang);

        // Initialize the service with the assembly holding the texts
        public async Task InitializeAsync(Assembly assembly)
        {
            this.fileAssembly = assembly;
            // Load the language list
            await LoadLanguageListAsync();

            var lang = await this.GetLanguageAsync();
            // Load the language
            await LoadLanguageAsync(lang);
        }

        // Loaded texts by key
        private readonly Dictionary<string, string> values = new();

        // Get the value of a key
        public string Loc(string key)
        {
            // Unknown keys come back unchanged, so a missing text shows its key instead of
            // failing.
            return values.TryGetValue(key, out var value)
                ? value
                : key;
        }

        // Load the current Language
        protected async Task LoadLanguageAsync(string lang)
        {
            // Defaults load first so keys missing from the chosen language still resolve; later
            // loads overwrite earlier ones.
            values.Clear();
            // load default texts
            await this.LoadSingleLanguageAsync("");
            // load the selected language
            await this.LoadSingleLanguageAsync(lang);
        }

        // Load Language list
        protected async Task LoadLanguageListAsync()
        {
            // The list is read from this library's own assembly, not the one passed to
            // InitializeAsync, so it must be embedded here.
            this.Languages = await LoadManifestJson<List<LanguageItem>>("Texts.languages.json", Assembly.GetExecutingAssembly());
        }

        // Load the current single Language and deconstructs it into the values dictionary
        protected async Task LoadSingleLanguageAsync(string lang)
        {
            try 
            {
                ArgumentNullException.ThrowIfNull(this.fileAssembly);

                var file = string.IsNullOrEmpty(lang)
                    ? "texts.json"
                    : $"texts-{lang}.json";
                var json = await LoadManifestJson<Dictionary<string, string>>("Texts." + file, this.fileAssembly!);
                foreach (var (key, value) in json)
                {
                    values[key] = value;
                }
            } 
            catch
            {
                // Any failure, including a missing resource, retries with the last "-" segment
                // dropped, e.g. "pt-BR-x" tries "pt-BR", then "pt"; with no "-" the language is
                // skipped silently.
                var index = lang.LastIndexOf("-");
                if (index == -1)
                {
                    return;
                }

                await this.LoadSingleLanguageAsync(lang[..index]);
            }
        }

        // Load an embedded json resource
        static async Task<T> LoadManifestJson<T>(string path, Assembly asm)
        {
            // Resource names are prefixed with the assembly name, e.g. "App.Texts.texts-de.json".
            using var stream = asm.GetManifestResourceStream(asm.GetName().Name + "." + path);

            ArgumentNullException.ThrowIfNull(stream);

            // A JSON null deserializes to null, which the next check turns into an exception.
            var result = await JsonSerializer.DeserializeAsync<T>(stream);

            ArgumentNullException.ThrowIfNull(result);

            return result;
        }
    }

    public class LanguageItem
    {
        public string? Code { get; set; }
        public string? Name { get; set; }
        public string? EnglishName { get; set; }
    }
}
