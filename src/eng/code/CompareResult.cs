/*
 * Compares two dictionaries by content: same count, and every key of the first present in the
 * second with a value equal under the default comparer.
 */
using System.Collections.Generic;

namespace BRARALOR.eng.code
{
    public static class CompareResult
    {
        public static bool DictionaryEqual<TKey, TValue>(
            this IDictionary<TKey, TValue> first, IDictionary<TKey, TValue> second)
        {
            if (first == second) return true;
            if ((first == null) || (second == null)) return false;
            // With equal counts, finding every key of the first in the second means the key sets
            // match, so one pass suffices.
            if (first.Count != second.Count) return false;

            var valueComparer = EqualityComparer<TValue>.Default;

            foreach (var kvp in first)
            {
                TValue secondValue;
                if (!second.TryGetValue(kvp.Key, out secondValue)) return false;
                if (!valueComparer.Equals(kvp.Value, secondValue)) return false;
            }
            return true;
        }
    }
}
