/*
 * Shows a full-page overlay with a spinner and a localized "Loading" label while IsRunning is
 * true, and renders nothing when it is false.
 */
using System.Net.Http;

using MauiCommon;


namespace MauiCommonBlazorCore 
{
   public class PageLoader : Microsoft.AspNetCore.Components.ComponentBase 
   {

      [Microsoft.AspNetCore.Components.Parameter]
      public bool IsRunning { get; set; }

      protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder) {
         if (!IsRunning){
            return;
         }
         builder.OpenElement(0, "div");
         builder.AddAttribute(1, "class", "full-page");
         builder.AddAttribute(2, "b-8jzna1b8te");
         builder.AddMarkupContent(3, "<div class=\"spinner-border\" b-8jzna1b8te></div>\r\n    ");
         builder.OpenElement(4, "p");
         builder.AddAttribute(5, "b-8jzna1b8te");
         // LocRaw returns the translated text as a MarkupString, so it is inserted without HTML
         // encoding.
         builder.AddContent(6, System.MauiBlazorCommonExtensions.LocRaw("Loading"));
         builder.CloseElement();
         builder.CloseElement();
      }

   }

}
