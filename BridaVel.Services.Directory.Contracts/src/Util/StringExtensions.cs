/*
 * Cuts strings down to a maximum length and passes null through.
 */
using System;

namespace BridaVel.Services.Directory.Contracts.Util;

internal static class StringExtensions
{
    public static string? SafeTruncate(this string? str, int maxLength)
    {
        if (str == null)
            return null;
        // Only non-null input reaches this check.
        if (maxLength < 0)
            throw new ArgumentOutOfRangeException(nameof(maxLength), "Max. Length can't be less than zero.");
        // For example, "abcdef" with 4 gives "abcd".
        if (str.Length > maxLength)
            return str.Substring(0, maxLength);
        return str;
    }
}
