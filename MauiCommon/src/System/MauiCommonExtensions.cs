/*
 * Lets a string key be localized with Loc(), returning the key itself while I18n is unset.
 */
using MauiCommon.Core.Services;

namespace System
{
    public static class MauiCommonExtensions
    {
        public static string Loc(this string key)
        {
            return I18n?.Loc(key) ?? key;
        }

        internal static II18nService I18n = null!;
    }
}
