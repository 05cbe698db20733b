/*
 * Passes a key through Loc and wraps the result in a MarkupString, which Blazor renders without
 * HTML encoding.
 */
using System.Net.Http;
using Microsoft.AspNetCore.Components;
using MauiCommon;


namespace System;


public static class MauiBlazorCommonExtensions 
{

   public static MarkupString LocRaw(this string key) 
	{
      return new MarkupString(key.Loc());
   }

}
