using System.Net.Http;

using MauiCommon;


namespace MauiCommonBlazorCore 
{
   public class PageLoader : Microsoft.AspNetCore.Components.ComponentBase 
   {

      [Microsoft.AspNetCore.Components.Parameter]
      public bool IsRunning { get; set; }

      protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
         // Renders nothing at all while not running, so the overlay leaves no element behind.
         if (!IsRunning){
            return;
         }
         __builder.OpenElement(0, "div");
         __builder.AddAttribute(1, "class", "full-page");
         // Scoped-CSS attribute; the same value must be on every element styled by this
         // component's stylesheet.
         __builder.AddAttribute(2, "b-8jzna1b8te");
         __builder.AddMarkupContent(3, "<div class=\"spinner-border\" b-8jzna1b8te></div>\r\n    ");
         __builder.OpenElement(4, "p");
         __builder.AddAttribute(5, "b-8jzna1b8te");
         // The translated "Loading" text is inserted as raw markup, not escaped.
         __builder.AddContent(6, System.MauiBlazorCommonExtensions.LocRaw("Loading"));
         __builder.CloseElement();
         __builder.CloseElement();
      }

   }

}
