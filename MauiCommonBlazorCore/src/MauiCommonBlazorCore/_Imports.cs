/*
 * An empty component with no output. The using directives above are all this file supplies.
 */
using Microsoft.AspNetCore.Components.Web;
using MauiCommonBlazorCore;


namespace MauiCommonBlazorCore
{

   public class _Imports : Microsoft.AspNetCore.Components.ComponentBase
   {

      protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
      {
      }

   }

}
