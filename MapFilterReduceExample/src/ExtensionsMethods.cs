/*
 * String, sequence and type helpers that the parser and the tree printer use to quote values,
 * prefix labels, iterate and name types readably.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MapFilterReduceExample
{
    public static class ExtensionsMethods
    {
        public static string Quote(this string src)
        {
            return "\"" + src + "\"";
        }

        public static string Prepend(this string src, string pre)
        {
            return pre + src;
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T i in items)
                action(i);
        }

        static public string ToCsv(
            this IEnumerable<object> collectionToConvert,
            string separator = ", ")
        {
            return String.Join(separator, collectionToConvert.Select(o => o.ToString()));
        }

        public static string FriendlyName(this Type type)
        {
            // Generic names carry a backtick arity suffix, so List<int> reports Name "List`1"; the
            // part before the backtick is kept, and each type argument is named recursively and
            // joined by ToCsv, giving "List<Int32>" or "Dictionary<String, String>".
            if (type.IsGenericType)
            {
                var friendlyTypeName = type.Name.Split(new[] { '`' }, StringSplitOptions.RemoveEmptyEntries)[0];
                var typeArgumentList = type.GetGenericArguments().Select(FriendlyName).ToCsv();

                return friendlyTypeName + "<" + typeArgumentList + ">";
            }

            return type.Name;
        }
    }

}
