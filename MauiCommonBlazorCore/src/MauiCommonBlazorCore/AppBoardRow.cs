using MauiCommon;


namespace MauiCommonBlazorCore 
{
   /// <summary>
   /// One numbered step of an AppBoard: rows before the board's CurrentStep are done, the one at it
   /// is current, those after it are not yet open. The content is always rendered, so components in
   /// it live across steps.
   /// </summary>
   public class AppBoardRow : Microsoft.AspNetCore.Components.ComponentBase, IAppBoardRow 
   {

      [Microsoft.AspNetCore.Components.CascadingParameter(Name = "CurrentStep")]
      public int CurrentStep { get; set; } = -1;

      [Microsoft.AspNetCore.Components.Parameter]
      public int Index { get; set; }

      [Microsoft.AspNetCore.Components.Parameter]
      public string Title { get; set; } 

      [Microsoft.AspNetCore.Components.Parameter]
      public Microsoft.AspNetCore.Components.RenderFragment ChildContent { get; set; } 

      protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder) 
      {
         var state = Index < CurrentStep ? "done" : Index == CurrentStep ? "current" : "pending";
         builder.OpenElement(0, "div");
         builder.AddAttribute(1, "class", "app-board-row " + state);
         builder.OpenElement(2, "h5");
         builder.AddAttribute(3, "class", "app-board-row-title");
         builder.OpenElement(4, "span");
         builder.AddAttribute(5, "class", "app-board-row-number");
         builder.AddContent(6, Index + 1);
         builder.CloseElement();
         builder.AddContent(7, Title);
         builder.CloseElement();
         builder.OpenElement(8, "div");
         builder.AddAttribute(9, "class", "app-board-row-content");
         builder.AddContent(10, ChildContent);
         builder.CloseElement();
         builder.CloseElement();
      }

   }

}
