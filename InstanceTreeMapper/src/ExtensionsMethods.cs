/*
 * Adds a foreach extension that also passes each item's zero-based position.
 */
using System;
using System.Collections.Generic;

namespace InstanceTreeMapper
{
    public static class ExtensionsMethods
    {
        public static void ForEachWithIndex<T>(this IEnumerable<T> items, Action<int, T> action)
        {
            // The first item gets 0.
            var idx = 0;
            foreach (T i in items)
                action(idx++, i);
        }
    }
}
