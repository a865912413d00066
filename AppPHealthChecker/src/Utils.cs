/*
 * Looks up a key and returns default instead of throwing when the dictionary is null or lacks the
 * key; for reference-type values that default is null.
 */
using System.Collections.Generic;

namespace AppPHealthChecker
{
    public static class Utils
    {
        public static TValue? GetValueOrDefault<TKey, TValue>(Dictionary<TKey, TValue>? dict, TKey key)
            where TKey : notnull
        {
            if (dict == null)
            {
                return default(TValue);
            }

            if (!dict.TryGetValue(key, out TValue? value))
            {
                return default(TValue);
            }

            return value;
        }
    }
}
