/*
 * Tests how Mapper.Populate nests nodes for properties that hold class instances, for a struct
 * root, and for dictionaries. Fixture classes build fixed data in their constructors. Each test
 * walks root.Children by index and reuses BasicTypeTests.AssertKeyValueOf for the leaf checks.
 * Class-valued items are expected as a node whose Value is "@ " plus the item's index, with one
 * child per public property. Dictionary entries become "Key-Value" nodes whose shape depends on
 * whether the value is a simple type or an object.
 */
using FluentAssertions;
using InstanceTreeMapper;
using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace MapperUnitTests
{
    public class SomeClass
    {
        public bool BoolProperty { get; set; }
        public string StringProperty { get; set; }
    }

    public class ListOfClasses
    {
        /// <summary>
        /// Declared as IReadOnlyList&lt;SomeClass&gt; while holding a List; ListOfClassesTest
        /// expects the label to use the declared type, "[IReadOnlyList&lt;SomeClass&gt;]".
        /// </summary>
        public IReadOnlyList<SomeClass> Collection { get; protected set; }

        public ListOfClasses()
        {
            Collection = new List<SomeClass>() { 
                new SomeClass {BoolProperty=true, StringProperty = "Hello World!" },
                new SomeClass {BoolProperty=false, StringProperty = "CP Rules!" }
            };
        }
    }

    /// <summary>
    /// A struct root checks that Populate maps a value type's properties the same way it maps a
    /// class's.
    /// </summary>
    public struct AStruct
    {
        public int A { get; set; }
        public int B { get; set; }
    }

    public class ASimpleDictionary
    {
        public Dictionary<int, string> SimpleDictionary { get; protected set; }

        public ASimpleDictionary()
        {
            SimpleDictionary = new Dictionary<int, string>() { { 1, "One" }, { 2, "Two" } };
        }
    }

    public class AStringObjectDictionary
    {
        public Dictionary<string, SomeClass> StringObjectDictionary { get; protected set; }

        public AStringObjectDictionary()
        {
            StringObjectDictionary = new Dictionary<string, SomeClass>() {
                {
                    "1",
                    new SomeClass {BoolProperty=true, StringProperty = "Hello World!"}
                },
                {
                    "2",
                    new SomeClass {BoolProperty=false, StringProperty = "CP Rules!"}
                }
            };                
        }
    }

    [TestClass]
    public class StructuralTests
    {
        [TestMethod]
        public void ListOfClassesTest()
        {
            var root = Mapper.Populate(new ListOfClasses());
            root.Children.Count.Should().Be(1, "Expected 1 child");

            root.Children[0].Children.Count.Should().Be(2, "Expected 2 grandchildren");
            
            // Each SomeClass item must expand into two children, one per public property.
            root.Children[0].Children.ForEach( gc => gc.Children.Count.Should().Be( 2 , "expected 2 instances" ) );

            BasicTypeTests.AssertKeyValueOf(root, 0, "Collection", "[IReadOnlyList<SomeClass>]");

            root.Children[0].Children.ForEachWithIndex( (idx, gc) => {
                gc.Key.Should().Be( "SomeClass" );
                // Class items carry no printed value; Value is "@ " plus the item's index, so the
                // second item is "@ 1".
                gc.Value.Should().Be( "@ " + idx );
            });
            
            // Property children come in name order, BoolProperty before StringProperty, and the
            // string value again gets quotes.
            BasicTypeTests.AssertKeyValueOf(root.Children[0].Children[0], 0, "BoolProperty", true);
            BasicTypeTests.AssertKeyValueOf(root.Children[0].Children[0], 1, "StringProperty", "\"Hello World!\"");

            BasicTypeTests.AssertKeyValueOf(root.Children[0].Children[1], 0, "BoolProperty", false);
            BasicTypeTests.AssertKeyValueOf(root.Children[0].Children[1], 1, "StringProperty", "\"CP Rules!\"");
        }

        [TestMethod]
        public void StructureTest()
        {
            var root = Mapper.Populate(new AStruct { A = 1, B = 2 } );
            root.Children.Count.Should().Be( 2, "Expected 2 children");

            BasicTypeTests.AssertKeyValueOf( root, 0, "A", 1);
            BasicTypeTests.AssertKeyValueOf( root, 1, "B", 2);
        }

        [TestMethod]
        public void SimpleDictionaryTest()
        {
            var root = Mapper.Populate(new ASimpleDictionary());
            root.Children.Count.Should().Be(1, "Expected 1 child");

            root.Children[0].Children.Count.Should().Be(2, "Expected 2 grandchildren");

            BasicTypeTests.AssertKeyValueOf(root, 0, "SimpleDictionary", "[Dictionary<Int32,String>]");

            // When both key and value are simple, each entry is one leaf keyed "Key-Value" with
            // the text "key => value"; the string "One" appears here without quotes.
            BasicTypeTests.AssertKeyValueOf(root.Children[0], 0, "Key-Value", "1 => One");
            BasicTypeTests.AssertKeyValueOf(root.Children[0], 1, "Key-Value", "2 => Two");
        }

        [TestMethod]
        public void ValueKeyObjectValueDictionaryTest()
        {
            var root = Mapper.Populate(new AStringObjectDictionary());
            root.Children.Count.Should().Be(1, "Expected 1 child");
            
            root.Children[0].Children.Count.Should().Be(2, "Expected 2 grandchildren");

            root.Children[0].Children.ForEach(gc => gc.Children.Count.Should().Be(2, "expected 2 instances"));

            BasicTypeTests.AssertKeyValueOf(root, 0, "StringObjectDictionary", "[Dictionary<String,SomeClass>]");

            // With object values, each entry is instead an "@ index" node with two children: the
            // key at index 0 and the value at index 1.
            root.Children[0].Children.ForEachWithIndex((idx, gc) => {
                gc.Key.Should().Be("Key-Value");
                gc.Value.Should().Be("@ " + idx);
            });
            
            root.Children[0].Children[0].Children.Count.Should().Be(2, "Expected a key-value pair");
            // The string key is quoted the way a string property is, so "1" is expected as
            // "\"1\"".
            BasicTypeTests.AssertKeyValueOf(
                root.Children[0].Children[0], 
                0, 
                "Key", 
                "\"1\"");
            // The child at index 1 holds the SomeClass instance itself as Value, and it still gets
            // the property children that are checked further down.
            root.Children[0].Children[0].Children[1].Value.Should().BeOfType(typeof(SomeClass));
            BasicTypeTests.AssertKeyValueOf(
                root.Children[0].Children[1],
                0,
                "Key",
                "\"2\"");
            root.Children[0].Children[1].Children[1].Value.Should().BeOfType(typeof(SomeClass));
            BasicTypeTests.AssertKeyValueOf(root.Children[0].Children[0].Children[1], 0, "BoolProperty", true);
            BasicTypeTests.AssertKeyValueOf(root.Children[0].Children[0].Children[1], 1, "StringProperty", "\"Hello World!\"");

            BasicTypeTests.AssertKeyValueOf(root.Children[0].Children[1].Children[1], 0, "BoolProperty", false);
            BasicTypeTests.AssertKeyValueOf(root.Children[0].Children[1].Children[1], 1, "StringProperty", "\"CP Rules!\"");
        }
    }
}
