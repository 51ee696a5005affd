/*
 * Sample types for the parser to walk. The class constructors fill every property, so a new
 * instance already holds primitives, a string, an enum, nullables, a boxed int, nulls, a nested
 * object and a dictionary; AStruct has no constructor and is filled by an object initializer.
 */
using System.Collections.Generic;

namespace MapFilterReduceExample
{
    public class AnObject
    {
        public int A { get; set; }
        public string S { get; set; }
        public AnEnum E { get; set; }
        /// <summary>
        /// Reflection reads a nullable with a value as a boxed int and one without as null, so the
        /// parser prints 6 here and [null] for the next property.
        /// </summary>
        public int? NullableIntWithValue { get; set; }
        public int? NullableIntWithNoValue { get; set; }
        public object IntObject { get; set; }
        // [] on a class.
        public int this[int index]
        {
            // Always returns 0; the parser never shows it, because a getter that takes a parameter
            // fails its IsNotIndexer check.
            get
            {
                return 0;
            }
        }

        public object NullObject { get; set; }

        public AnObject()
        {
            A = 5;
            S = "Hi!";
            E = AnEnum.Two;
            NullableIntWithValue = 6;
            IntObject = 7;
            NullableIntWithNoValue = null;
            NullObject = null;
        }

        public enum AnEnum
        {
            One,
            Two,
            Three
        }
    }

    public class AnObjectWithAnObject
    {
        public double D { get; set; }
        public AnObject AnObject { get; set; }

        public AnObjectWithAnObject()
        {
            D = 1.23;
            AnObject = new AnObject();
        }
    }

    public class ObjectWithDictionary
    {
        public Dictionary<string, string> Dict { get; set; }

        public ObjectWithDictionary()
        {
            Dict = new Dictionary<string, string>
            {
                {"one", "un" },
                {"two", "deux" },
                {"three", "trois" }
            };
        }
    }

    public struct AStruct
    {
        public int A { get; set; }
        public int B { get; set; }
    }
}
