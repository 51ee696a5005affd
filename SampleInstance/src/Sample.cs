/*
 * Builds one fully populated Sample object graph whose members cover many value shapes:
 * primitives, a boxed object, nullable ints, a class, a struct, an enum, lists and dictionaries
 * keyed by strings, ints and enums. Create is the only code that fills the graph. A plain new
 * Sample() leaves every reference and nullable property null. The helper types at the end only
 * hold data and are nested inside Sample through Create.
 */
using System;
using System.Collections.Generic;

namespace SampleInstance
{
    public class Sample
    {
        public int IntProperty { get; set; }

        public List<String> ListOfString { get; set; }

        public List<SomeClass> Collection { get; set; }

        /// <summary>
        /// Create never assigns this, so it stays null.
        /// </summary>
        public Object ANullObject { get; set; }

        public Object ANonNullObject { get; set; }

        public SubClass ASubclass { get; set; }

        public SubStruct ASubstructure { get; set; }

        /// <summary>
        /// Create leaves this unset, so it keeps the nullable default of null.
        /// </summary>
        public int? ANullNullableInt { get; set; }

        public int? ANonNullNullableInt { get; set; }

        /// <summary>
        /// Read-only indexer with no backing storage that echoes its argument, so sample[3] yields
        /// 3 for any index.
        /// </summary>
        public int this[int index]
        {
            get { return index; }
        }

        public enum AnEnum
        {
            a, b, c
        }

        public Dictionary<string,string> SimpleDictionary { get;set; }
        public Dictionary<string, AnotherClass> StringClassDictionary { get; set; }
        public Dictionary<int, AnotherClass> IntClassDictionary { get; set; }
        public Dictionary<AnEnum, AnEnum> EnumEnumDictionary { get; set; }
        public Dictionary<int, List<String>> DictionaryOfStrings { get; set; }

        public AnEnum Letter { get; set; }

        /// <summary>
        /// Each call builds a new, separate graph and sets every property except ANullObject and
        /// ANullNullableInt.
        /// </summary>
        public static Sample Create()
        {
            var anInstance = new Sample();
            anInstance.IntProperty = 42;
            anInstance.Collection = new List<SomeClass>();
            anInstance.Collection.Add(new SomeClass { BoolProperty = true, StringProperty = "Hello World."});
            anInstance.Collection.Add(new SomeClass { BoolProperty = false, StringProperty = "CodeProject Rules!" });
            anInstance.ASubclass = new SubClass {ADecimal = 1.23, ADouble = 4.56};
            // The int 5 is boxed, so the object's runtime type is Int32.
            anInstance.ANonNullObject = 5;
            anInstance.ANonNullNullableInt = 7;
            // SubStruct is a value type, so changing A or B through the property means assigning a
            // whole new SubStruct.
            anInstance.ASubstructure = new SubStruct { A = 12, B = 13 };
            anInstance.ListOfString = new List<string> {"one","two","three"};
            anInstance.SimpleDictionary = new Dictionary<string, string> {{"one","Un"},{"two","Deux"}, {"three","Trois"} };
            anInstance.StringClassDictionary = new Dictionary<string, AnotherClass>
            {
                {"a", new AnotherClass {Foo="foo1", Bar = new SomeClass { BoolProperty = false, StringProperty = "foobar"}}},
                {"b", new AnotherClass{Foo="fiz1", Bar = new SomeClass{ BoolProperty = true, StringProperty = "fizbin"}}}
            };
            // Holds the same field values as StringClassDictionary but in distinct AnotherClass
            // instances.
            anInstance.IntClassDictionary = new Dictionary<int, AnotherClass>
            {
                {1, new AnotherClass {Foo="foo1", Bar = new SomeClass { BoolProperty = false, StringProperty = "foobar"}}},
                {2, new AnotherClass{Foo="fiz1", Bar = new SomeClass{ BoolProperty = true, StringProperty = "fizbin"}}}
            };
            anInstance.EnumEnumDictionary = new Dictionary<AnEnum, AnEnum>
            {
                {AnEnum.a, AnEnum.c},
                {AnEnum.b, AnEnum.b},
                {AnEnum.c, AnEnum.a},
            };
            // Key 3 maps to null rather than an empty list, so readers must handle null values.
            anInstance.DictionaryOfStrings = new Dictionary<int, List<string>>
            {
                {1, new List<string> {"one", "Un", "I"}},
                {2, new List<string> {"two", "Deux", "II"}},
                {3, null}
            };
            // AnEnum.a is the enum's first value, 0, which equals default(AnEnum).
            anInstance.Letter = AnEnum.a;
            return anInstance;
        }

    }

    public class SomeClass
    {
        public bool BoolProperty { get; set; }
        public string StringProperty { get; set; }
    }

    public class AnotherClass
    {
        public string Foo { get; set; }
        public SomeClass Bar { get; set; }
    }

    public struct SubStruct
    {
        public int A { get; set; }
        public int B { get; set; }
    }

    public class SubClass
    {
        public double ADouble { get; set; }
        public double ADecimal { get; set; }
    }
}
