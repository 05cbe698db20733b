using System;


using MauiCommon;


namespace MauiCommonBlazorCore 
{

   /// <summary>
   /// Cascades itself unnamed and CurrentStep under the name "CurrentStep", so descendant rows can
   /// read both without parameters being passed through each level.
   /// </summary>
   public class AppBoard : Microsoft.AspNetCore.Components.ComponentBase 
   {

      [Microsoft.AspNetCore.Components.Parameter]
      public int CurrentStep { get; set; } = -1;

      [Microsoft.AspNetCore.Components.Parameter]
      public Microsoft.AspNetCore.Components.RenderFragment ChildContent { get; set; } 

      protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder) 
      {
         // The board cascade encloses the step cascade, which encloses the element; the sequence
         // numbers 0 to 8 must stay fixed and in this order so Blazor can diff renders.
         __Blazor.MauiCommonBlazorCore.AppBoard.TypeInference.CreateCascadingValue_0(builder, 0, 1, this, 2, builder2 => {
         __Blazor.MauiCommonBlazorCore.AppBoard.TypeInference.CreateCascadingValue_1(builder2, 3, 4, CurrentStep, 5, "CurrentStep", 6, builder3 => {
         builder3.OpenElement(7, "app-board");
         builder3.AddContent(8, ChildContent);
         builder3.CloseElement();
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
      /// <summary>
      /// Generic helper that lets the compiler infer TValue from the argument, here the board's own
      /// type.
      /// </summary>
      public static void CreateCascadingValue_0<TValue>(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, TValue __arg0, int __seq1, Microsoft.AspNetCore.Components.RenderFragment __arg1) {
       __builder.OpenComponent<Microsoft.AspNetCore.Components.CascadingValue<TValue>>(seq);
       __builder.AddAttribute(__seq0, "Value", (TValue)__arg0);
       __builder.AddAttribute(__seq1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)__arg1);
       __builder.CloseComponent();
      }

      /// <summary>
      /// Same as the helper above but adds a Name, so receivers must ask for the value by that
      /// exact name.
      /// </summary>
      public static void CreateCascadingValue_1<TValue>(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, TValue __arg0, int __seq1, System.String __arg1, int __seq2, Microsoft.AspNetCore.Components.RenderFragment __arg2) {
       __builder.OpenComponent<Microsoft.AspNetCore.Components.CascadingValue<TValue>>(seq);
       __builder.AddAttribute(__seq0, "Value", (TValue)__arg0);
       __builder.AddAttribute(__seq1, "Name", (System.String)__arg1);
       __builder.AddAttribute(__seq2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)__arg2);
       __builder.CloseComponent();
      }

   }
}
