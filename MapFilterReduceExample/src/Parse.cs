/*
 * Builds a Node tree that mirrors an object graph by reflection. CreateInstanceTree makes a node
 * for the object under its parent's node, then dispatches on the runtime type: null gets [null],
 * dictionaries and lists recurse into each entry, primitives and enums get their ToString text,
 * strings a quoted one, and other objects recurse into each public non-indexer property. The tree
 * is filled depth-first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MapFilterReduceExample
{
    /// <summary>
    /// Wraps one dictionary entry so it can be walked like any object, producing Key and Value
    /// child nodes.
    /// </summary>
    public class KeyValue
    {
        public object Key { get; set; }
        public object Value { get; set; }
    }

    public class PropertyNode
    {
        public object Object { get; set; }
        public Type ObjectType { get; set; }
        public Node Node { get; set; }
    }

    public static class Parser
    {
        const string NULL_VALUE = "[null]";
        // ** Public Functions
        public static PropertyNode CreateInstanceTree(object obj, PropertyNode parent = null, string propertyName = null)
        {
            // The node must exist and be attached under the parent before the dispatch below,
            // since every child it creates is added to pn.Node.
            var pn = ObjectToPropertyNodeTransform(obj, parent, propertyName);   // SideEffecty!
            ObjectTypeToActionTransform(pn);                                     // SideEffecty!
            return pn;
        }

        public static Node CreateNode(Node parent = null)
        {
            return new Node { Parent = parent };
        }

        public static Node CreateNode(string name, Node parent = null)
        {
            return new Node { Name = name, Parent = parent };
        }

        public static void ActionMap<T>(IEnumerable<T> iterator, Action<T> action)
        {
            iterator.ForEach(action);
        }

        /// <summary>
        /// Lazily pairs items by position, advancing e2 once for each item of e1 without checking
        /// its result, so it relies on both sequences having the same length and order, as a
        /// Dictionary's Keys and Values do.
        /// </summary>
        public static IEnumerable<R> DoubleEnumeratorMap<R>(IEnumerator e1, IEnumerator e2, Func<object, object, R> map)
        {
            while (e1.MoveNext())
            {
                e2.MoveNext();
                yield return map(e1.Current, e2.Current);
            }
        }

        private static IEnumerable<T> Filter<T>(IEnumerable<T> props, Func<T, bool> filter)
        {
            foreach (var prop in props)
            {
                if (filter(prop))
                    yield return prop;
            }
        }

        // ** Private Functions
        private static bool IsPrimitive(Type t)
        {
            return t.IsPrimitive;
        }

        public static bool IsEnum(Type t)
        {
            return t.IsEnum;
        }

        private static bool IsString(Type t)
        {
            return t == typeof(string);
        }

        /// <summary>
        /// Matches only the non-generic IDictionary interface, which Dictionary&lt;,&gt;
        /// implements.
        /// </summary>
        private static bool IsDictionary(Type t)
        {
            return t.GetInterfaces().Any(i => i == typeof(IDictionary));
        }

        /// <summary>
        /// Arrays and List&lt;T&gt; both implement IList, so they take this path.
        /// </summary>
        private static bool IsList(Type t)
        {
            return t.GetInterfaces().Any(i => i == typeof(IList));
        }

        private static void SetValue(PropertyNode pn)
        {
            pn.Node.Value = pn.Object.ToString();
        }

        private static void SetQuotedValue(PropertyNode pn)
        {
            pn.Node.Value = pn.Object.ToString().Quote();
        }

        private static void SetNullValue(PropertyNode pn)
        {
            pn.Node.Value = NULL_VALUE;
        }

        private static KeyValue CreateKeyValue(object key, object val)
        {
            return new KeyValue { Key = key, Value = val };
        }

        /// <summary>
        /// No property name is passed, so the child is named by the item's runtime type, e.g. Int32
        /// or KeyValue.
        /// </summary>
        private static void CreateCollectionChild(PropertyNode pn, object item)
        {
            CreateInstanceTree(item, pn);
        }

        private static void CreatePropertyChild(PropertyNode pn, PropertyInfo pi)
        {
            object value = pi.GetValue(pn.Object);
            CreateInstanceTree(value, pn, pi.Name);
        }

        private static IEnumerable<object> CollectionIterator(PropertyNode pn)
        {
            var enumerator = ((IList)pn.Object).GetEnumerator();
            while (enumerator.MoveNext())
                yield return enumerator.Current;
        }

        private static IEnumerable<KeyValue> DictionaryIterator(PropertyNode pn)
        {
            var dict = (IDictionary)pn.Object;
            return DoubleEnumeratorMap(dict.Keys.GetEnumerator(), dict.Values.GetEnumerator(), CreateKeyValue);
        }

        /// <summary>
        /// Takes public instance properties only; indexers such as AnObject's are dropped by
        /// IsNotIndexer.
        /// </summary>
        private static IEnumerable<PropertyInfo> PropertyIterator(PropertyNode pn)
        {
            return Filter(pn.ObjectType.GetProperties(BindingFlags.Instance | BindingFlags.Public), IsNotIndexer);
        }

        private static bool IsNotIndexer(PropertyInfo prop)
        {
            return prop.GetMethod.GetParameters().Count() == 0;
        }

        // ** Main Transform Function
        private static void ObjectTypeToActionTransform(PropertyNode pn)
        {
            // Case order matters: a type implementing both IDictionary and IList is treated as a
            // dictionary. Types matching no case, such as classes and structs like AStruct, fall
            // through to the property walk below.
            switch (pn.ObjectType)
            {
                case null:
                    SetNullValue(pn);
                    return;

                case var dictionary when IsDictionary(dictionary):
                    ActionMap(DictionaryIterator(pn), c => CreateCollectionChild(pn, c));
                    return;

                case var list when IsList(list):
                    ActionMap(CollectionIterator(pn), c => CreateCollectionChild(pn, c));
                    return;

                case var t when IsPrimitive(t):
                    SetValue(pn);
                    return;

                case var str when IsString(str):
                    SetQuotedValue(pn);
                    return;

                case var en when IsEnum(en):
                    SetValue(pn);
                    return;
            }

            ActionMap(PropertyIterator(pn), c => CreatePropertyChild(pn, c));
        }

        private static string PropertyNameOrObjectTypeName(string propertyName, object obj)
        {
            // Root objects and collection items have no property name, so they are labelled with
            // their type's friendly name; a null object with no name leaves Name null.
            return propertyName ?? obj?.GetType().FriendlyName();
        }

        private static PropertyNode ObjectToPropertyNodeTransform(object obj, PropertyNode parent = null, string propertyName = null)
        {
            var node = CreateNode(parent?.Node);
            node.Name = PropertyNameOrObjectTypeName(propertyName, obj);
            parent?.Node.ChildNodes.Add(node);
            // The runtime type is used, not the declared property type, so an object-typed
            // property holding 7 is handled as an Int32.
            return new PropertyNode
            {
                Node = node,
                Object = obj,
                ObjectType = obj?.GetType()
            };
        }
    }
}
