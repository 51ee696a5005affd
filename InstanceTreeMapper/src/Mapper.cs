using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace InstanceTreeMapper
{
    /// <summary>
    /// Maps any object into a tree of InstanceNodes by reflection: one child per public instance
    /// property, in alphabetical order, and one per item of a collection or dictionary.
    /// </summary>
    public static class Mapper
    {
        const string NULL_VALUE = "null";

        public static InstanceNode Populate(object obj)
        {
            var root = new InstanceNode { Key = obj.GetType().Name, Value = obj };
            AddProperties(root, obj);
            return root;
        }

        private static InstanceNode AddChild(InstanceNode parent, string key, object value)
        {
            var node = new InstanceNode { Key = key, Value = value, Parent = parent };
            parent.Children.Add(node);
            return node;
        }

        private static bool IsScalar(object value)
        {
            return value is string || value != null && (value.GetType().IsPrimitive || value.GetType().IsEnum);
        }

        /// <summary>
        /// Generic types get their short name with short type arguments, e.g. "Dictionary&lt;Int32,String&gt;";
        /// others, arrays among them, their full name, e.g. "System.Int32[]".
        /// </summary>
        private static string CollectionLabel(Type type)
        {
            return "[" + (type.IsGenericType ? GenericName(type) : type.FullName) + "]";
        }

        private static string GenericName(Type type)
        {
            if (!type.IsGenericType)
                return type.Name;
            return type.Name.Split('`')[0] + "<" + string.Join(",", type.GetGenericArguments().Select(GenericName)) + ">";
        }

        private static void AddProperties(InstanceNode node, object obj)
        {
            // Indexers take parameters and can't be read without them, so they are skipped.
            var properties = obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(pi => pi.GetIndexParameters().Length == 0)
                .OrderBy(pi => pi.Name);
            foreach (var pi in properties)
                AddMember(node, pi.Name, pi.GetValue(obj), pi.PropertyType);
        }

        /// <summary>
        /// A property, or a dictionary pair's key or value, under the given key.
        /// </summary>
        private static void AddMember(InstanceNode parent, string key, object value, Type declaredType)
        {
            // A nullable without a value stays null; any other null shows as "null".
            if (value == null)
                AddChild(parent, key, Nullable.GetUnderlyingType(declaredType) == null ? NULL_VALUE : null);
            else if (value is string str)
                AddChild(parent, key, "\"" + str + "\"");
            else if (IsScalar(value))
                AddChild(parent, key, value);
            else if (value is IEnumerable items)
                AddItems(AddChild(parent, key, CollectionLabel(declaredType)), items);
            else
                AddProperties(AddChild(parent, key, value), value);
        }

        private static void AddItems(InstanceNode node, IEnumerable items)
        {
            var idx = 0;
            if (items is IDictionary dictionary)
                foreach (DictionaryEntry pair in dictionary)
                    AddPair(node, pair.Key, pair.Value, idx++);
            else
                foreach (var item in items)
                    AddItem(node, item, idx++);
        }

        private static void AddItem(InstanceNode parent, object item, int idx)
        {
            if (item == null)
                AddChild(parent, "[null]", NULL_VALUE);
            else if (IsScalar(item))
                AddChild(parent, item.GetType().Name, item);
            else
                AddProperties(AddChild(parent, item.GetType().Name, "@ " + idx), item);
        }

        /// <summary>
        /// A pair of scalars is one leaf, "key => value"; any other pair gets a Key and a Value child.
        /// </summary>
        private static void AddPair(InstanceNode parent, object key, object value, int idx)
        {
            if (IsScalar(key) && IsScalar(value))
                AddChild(parent, "Key-Value", key + " => " + value);
            else
            {
                var pair = AddChild(parent, "Key-Value", "@ " + idx);
                AddMember(pair, "Key", key, key.GetType());
                AddMember(pair, "Value", value, value?.GetType() ?? typeof(object));
            }
        }
    }
}
