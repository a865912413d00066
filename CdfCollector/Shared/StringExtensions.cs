/*
 * Exposes String.EndsWith with an explicit comparison as an extension method; a null value throws.
 */
using System;

namespace Shared
{
    public static class StringExtensions
    {
        public static bool CustomEndsWith(this string value, string suffix, StringComparison comparisonType)
        {
            return value.EndsWith(suffix, comparisonType);
        }
    }
}
