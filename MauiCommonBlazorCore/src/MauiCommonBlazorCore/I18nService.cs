using System.Threading.Tasks;

using MauiCommon.Core.Services;


namespace MauiCommonBlazorCore 
{
   /// <summary>
   /// Keeps the chosen language in the page (wwwroot/i18n.js); without one, the browser's
   /// language is used.
   /// </summary>
   public class I18nService : BaseI18nService 
   {

      private readonly IJSRuntime js;

      public I18nService(IJSRuntime js) 
      {
         this.js = js;
      }

      public override async Task<string> GetLanguageAsync() 
      {
         return await js.InvokeAsync<string>("mauiCommonI18n.getLanguage");
      }

      public override async Task SetLanguageAsync(string lang) 
      {
         await js.InvokeVoidAsync("mauiCommonI18n.setLanguage", lang);
      }

   }

}
