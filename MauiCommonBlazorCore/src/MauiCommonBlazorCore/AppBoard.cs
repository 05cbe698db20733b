/*
 * Renders an app-board element around its child content and shares two values with every
 * descendant: this component instance, cascaded by its type, and CurrentStep, cascaded under the
 * name "CurrentStep". BuildRenderTree nests the named cascade inside the unnamed one, passing each
 * inner layer as a lambda fragment. The TypeInference helpers open each CascadingValue<T>, with T
 * taken from the value argument.
 */
using System;


using MauiCommon;


namespace MauiCommonBlazorCore 
{

   public class AppBoard : Microsoft.AspNetCore.Components.ComponentBase 
   {

      [Microsoft.AspNetCore.Components.Parameter]
      public int CurrentStep { get; set; } = -1;

      [Microsoft.AspNetCore.Components.Parameter]
      public Microsoft.AspNetCore.Components.RenderFragment ChildContent { get; set; } 

      protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder) 
      {
         // The fixed sequence numbers 0 through 8 let the renderer match this tree against the
         // previous render, so they must stay unique and in a stable order.
         __Blazor.MauiCommonBlazorCore.AppBoard.TypeInference.CreateCascadingValue(builder, 0, 1, this, 2, boardBuilder => {
         __Blazor.MauiCommonBlazorCore.AppBoard.TypeInference.CreateNamedCascadingValue(boardBuilder, 3, 4, CurrentStep, 5, "CurrentStep", 6, stepBuilder => {
         stepBuilder.OpenElement(7, "app-board");
         stepBuilder.AddContent(8, ChildContent);
         stepBuilder.CloseElement();
         }
         );   }
         );
      }

   }

}
namespace __Blazor.MauiCommonBlazorCore.AppBoard
{
   internal static class TypeInference
   {
      public static void CreateCascadingValue<TValue>(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder, int sequence, int valueSequence, TValue value, int childContentSequence, Microsoft.AspNetCore.Components.RenderFragment childContent) {
       builder.OpenComponent<Microsoft.AspNetCore.Components.CascadingValue<TValue>>(sequence);
       builder.AddAttribute(valueSequence, "Value", value);
       builder.AddAttribute(childContentSequence, "ChildContent", childContent);
       builder.CloseComponent();
      }

      /// <summary>
      /// Like CreateCascadingValue, but it also sets Name, so a consumer must ask for the value by
      /// that name, not by type alone.
      /// </summary>
      public static void CreateNamedCascadingValue<TValue>(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder, int sequence, int valueSequence, TValue value, int nameSequence, string name, int childContentSequence, Microsoft.AspNetCore.Components.RenderFragment childContent) {
       builder.OpenComponent<Microsoft.AspNetCore.Components.CascadingValue<TValue>>(sequence);
       builder.AddAttribute(valueSequence, "Value", value);
       builder.AddAttribute(nameSequence, "Name", name);
       builder.AddAttribute(childContentSequence, "ChildContent", childContent);
       builder.CloseComponent();
      }

   }
}
