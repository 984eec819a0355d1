/*
 * Returns the URI text without its scheme, keeping user info, host, port, path, query and fragment
 * in escaped form; a null URI gives null.
 */
using System;

namespace Garletor.MultiTrans.Integration.Core.Extensions
{
    public static class UriExtensions
    {
        public static string GetUriWithoutScheme(this Uri uri)
        {
            return uri?.GetComponents(UriComponents.UserInfo | UriComponents.Host | UriComponents.Port | UriComponents.Path | UriComponents.Query | UriComponents.Fragment, UriFormat.UriEscaped);
        }
    }
}
