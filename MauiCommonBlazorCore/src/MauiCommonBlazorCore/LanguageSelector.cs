/*
 * Shows a drop-down of the languages the I18n service offers and switches the app to the one the
 * user picks. The field starts as "en". After the first render it is replaced with the service's
 * stored language, and a re-render makes the select show it. Choosing an option runs the binder,
 * whose setter calls OnLanguageChanged. That method stores the new language through the service
 * and reloads the page through JavaScript, so the change takes effect on reload rather than
 * through component state.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

using MauiCommon.Core.Services;

using MauiCommon;


namespace MauiCommonBlazorCore 
{
   public class LanguageSelector : Microsoft.AspNetCore.Components.ComponentBase 
   {

      [Microsoft.AspNetCore.Components.Inject]
      private Microsoft.JSInterop.IJSRuntime Js { get; set; } 


      [Microsoft.AspNetCore.Components.Inject]
      private II18nService I18n { get; set; } 


      private string _currLang = "en";
      public string CurrentLanguage 
      {
         get => _currLang;
         // The returned Task is not awaited, so the setter returns before the save and reload
         // finish.
         set => OnLanguageChanged(value);
      }

      protected override async Task OnAfterRenderAsync(bool firstRender)
      {
          if (!firstRender)
             return;
          // This runs once only. StateHasChanged is needed because a value loaded after rendering
          // would not otherwise appear in the select.
          _currLang = await I18n.GetLanguageAsync();
          StateHasChanged();
      }

      private async Task OnLanguageChanged(string lang)
      {
          // Picking the language already in use does nothing, so no reload happens.
          if (lang == _currLang)
             return;
          await I18n.SetLanguageAsync(lang);
          await Js.InvokeVoidAsync("location.reload");
      }

      protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder) {
         builder.OpenElement(0, "select");
         builder.AddAttribute(1, "class", "form-control");
         builder.AddAttribute(2, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(CurrentLanguage));
         builder.AddAttribute(3, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, value => CurrentLanguage = value, CurrentLanguage));
         builder.SetUpdatesAttributeName("value");
         foreach (MauiCommon.Core.Services.LanguageItem l in I18n.Languages){
            builder.OpenElement(4, "option");
            builder.AddAttribute(5, "value", l.Code);
            builder.AddContent(6, l.Name);
            builder.AddContent(7, " (");
            builder.AddContent(8, l.EnglishName);
            builder.AddContent(9, ")");
            builder.CloseElement();
         }
         builder.CloseElement();
      }

   }

}
