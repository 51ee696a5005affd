/*
 * Tests that Mapper.Populate turns an object's public properties into a tree of InstanceNode
 * children, each with a Key and a Value. Small fixture classes set known values in their
 * constructors. Each test populates one fixture, checks child counts and Parent links, then
 * compares each child's Key and Value by index. The two static helpers at the end are reused by
 * StructuralTests: BasicAssertions requires a flat one-level tree, and AssertKeyValueOf checks one
 * child by position.
 */
using System;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;

using FluentAssertions;
using InstanceTreeMapper;
using System.Collections.Generic;

namespace MapperUnitTests
{
    /// <summary>
    /// Mixes value, string, nullable and object properties, with a null in both an object slot and
    /// a nullable slot, so the test can tell how each kind of null is rendered.
    /// </summary>
    class PrimitiveTypes
    {
        public int I { get; protected set; }
        public string S { get; protected set; }
        public double? D1WithValue { get; protected set; }
        public double? D2Null { get; protected set; }
        public object ANullObject { get; set; }
        public object ANonNullObject { get; set; }

        public PrimitiveTypes()
        {
            ANullObject = null;
            ANonNullObject = 7;
            I = 1;
            S = "Robin";
            D1WithValue = 3.5;
            D2Null = null;
        }
    }

    /// <summary>
    /// Holds one enum property set to B; EnumTest expects the enum value itself as Value, not its
    /// name as text.
    /// </summary>
    class EnumType
    {
        public enum AnEnum { A, B, C };

        public AnEnum ABC { get; protected set; }
        

        public EnumType()
        {
            ABC = AnEnum.B;
        }
    }

    /// <summary>
    /// Holds the same values 1 to 5 as ListCollectionOfValueTypes, but as a List&lt;int&gt;, so the
    /// two tests can compare how a generic list and an array are labelled.
    /// </summary>
    class GenericListCollectionOfValueTypes
    {
        public List<int> Collection { get; protected set; }

        public GenericListCollectionOfValueTypes()
        {
            Collection = Enumerable.Range(1,5).ToList();
        }
    }

    class ListCollectionOfValueTypes
    {
        public int[] Collection { get; protected set; }

        public ListCollectionOfValueTypes()
        {
            Collection = Enumerable.Range(1, 5).ToArray();
        }
    }

    /// <summary>
    /// One boxed int, one string and one null, so a single collection covers three item kinds.
    /// </summary>
    class MixedCollectionOfValueTypes
    {
        public object[] Collection { get; protected set; }

        public MixedCollectionOfValueTypes()
        {
            Collection = new object[3];
            Collection[0] = 1;
            Collection[1] = "One";
            Collection[2] = null;
        }
    }

    /// <summary>
    /// Has only non-public properties (B is private by default); ProtectedAndPrivatePropertyTest
    /// expects Populate to skip both and return a root with zero children.
    /// </summary>
    class ProtectePrivateProperties
    {
        protected int A { get; set; }
        int B { get; set; }
    }

    [TestClass]
    public class BasicTypeTests
    {
        [TestMethod]
        public void ProtectedAndPrivatePropertyTest()
        {
            var node = Mapper.Populate(new ProtectePrivateProperties());

            node.Children.Count.Should().Be(0, "expected no children.");
        }

        [TestMethod]
        public void PrimitiveTypeTest()
        {
            var node = Mapper.Populate(new PrimitiveTypes());

            // Six children, one per public property, including the two that hold null.
            node.Children.Count.Should().Be(6, "expected 6 children.");

            BasicAssertions( node );

            // The expected indices follow alphabetical order of property names, not declaration
            // order: ANonNullObject sorts before ANullObject because 'o' comes before 'u'.
            AssertKeyValueOf(node, 0, "ANonNullObject", 7);
            // A null object property is expected as the string "null", while the null nullable
            // double at index 3 is expected as a real null value.
            AssertKeyValueOf(node, 1, "ANullObject", "null");
            AssertKeyValueOf(node, 2, "D1WithValue", 3.5);
            AssertKeyValueOf(node, 3, "D2Null", null);
            AssertKeyValueOf(node, 4, "I", 1);
            // String values are expected wrapped in double quote characters, while numbers keep
            // their typed value (7, 3.5, 1).
            AssertKeyValueOf(node, 5, "S", "\"Robin\"");
        }

        [TestMethod]
        public void EnumTest()
        {
            var node = Mapper.Populate(new EnumType());
            node.Children.Count.Should().Be(1, "expected 1 child.");

            BasicAssertions(node);

            AssertKeyValueOf(node, 0, "ABC", EnumType.AnEnum.B);
        }

        [TestMethod]
        public void GenericListCollectionOfValueTypesTest()
        {
            var root = Mapper.Populate(new GenericListCollectionOfValueTypes());
            root.Children.Count.Should().Be(1, "Expected 1 child");
            
            // A collection property's Value is its type name in square brackets; List<int> is
            // expected in the short generic form List<Int32>, while the array test below expects
            // the full name System.Int32[].
            AssertKeyValueOf(root, 0, "Collection", "[List<Int32>]");

            root.Children[0].Children.Count.Should().Be(5, "expected 5 children");
            
            // Each item node must hang under the collection node, with its element type name as
            // Key and the element itself as Value, so index 0 holds 1 and index 4 holds 5.
            root.Children[0].Children.ForEachWithIndex((idx, node) => {
                node.Parent.Should()
                    .Be(
                          root.Children[0], 
                          "collection item parent should be collection node.");
                AssertKeyValueOf(root.Children[0], idx, "Int32", idx + 1,
                                "expected the value " + (idx+1));
            });
        }

        [TestMethod]
        public void NonGenericListCollectionOfValueTypesTest()
        {
            var root = Mapper.Populate(new ListCollectionOfValueTypes());
            root.Children.Count.Should().Be(1, "Expected 1 child");

            AssertKeyValueOf(root, 0, "Collection", "[System.Int32[]]");

            root.Children[0].Children.Count.Should().Be(5, "expected 5 children");

            root.Children[0].Children.ForEachWithIndex((idx, node) => {
                node.Parent.Should()
                    .Be(
                          root.Children[0],
                          "collection item parent should be collection node.");
                AssertKeyValueOf(root.Children[0], idx, "Int32", idx + 1,
                                "expected the value " + (idx + 1));
            });
        }

        [TestMethod]
        public void MixedCollectionOfValueTypesTest()
        {
            var root = Mapper.Populate(new MixedCollectionOfValueTypes());
            root.Children.Count.Should().Be(1, "Expected 1 child");

            AssertKeyValueOf(root, 0, "Collection", "[System.Object[]]");

            root.Children[0].Children.Count.Should().Be(3, "expected 3 children");
            
            root.Children[0].Children.ForEachWithIndex((idx, node) => {
                node.Parent.Should()
                    .Be(
                          root.Children[0],
                          "collection item parent should be collection node.");
            });

            // Item keys come from each element's runtime type, not the declared object element
            // type.
            root.Children[0].Children[0].Key.Should().Be("Int32");
            root.Children[0].Children[0].Value.Should().Be(1);

            root.Children[0].Children[1].Key.Should().Be("String");
            // Unlike a string property, a string collection item is expected without added quotes.
            root.Children[0].Children[1].Value.Should().Be("One");

            // The null element has no runtime type, so it is expected with Key "[null]" and the
            // string "null" as Value.
            root.Children[0].Children[2].Key.Should().Be("[null]");
            root.Children[0].Children[2].Value.Should().Be("null");
        }

        /// <summary>
        /// Asserts that the root's direct children are leaves and that each points back to root; it
        /// does not check Key or Value.
        /// </summary>
        public static void BasicAssertions(InstanceNode root)
        {
            root.Children.ForEach(  child => child.Children.Count.Should().Be(0, "Expected no children.")  );
            root.Children.ForEach(  child => child.Parent.Should().Be(root, "Child's parent should be root.")  );
        }

        /// <summary>
        /// Checks the child of node at position idx; valmsg is only the reason text
        /// FluentAssertions shows when the value check fails, and it may be null.
        /// </summary>
        public static void AssertKeyValueOf(InstanceNode node, int idx, string key, object val, string valmsg = null)
        {
            node.Children[idx].Key.Should().Be(key);
            node.Children[idx].Value.Should().Be(val, valmsg);
        }
    }
}
