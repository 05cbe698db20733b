/*
 * Contract for a type that exposes its child content as a read-only render fragment.
 */
using MauiCommon;


namespace MauiCommonBlazorCore 
{
    public interface IAppBoardRow
   {

      public Microsoft.AspNetCore.Components.RenderFragment ChildContent { get; }

	}

}
