using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UnitTesting;

using FluentAssertions;
using MapFilterReduceExample;

namespace MapperUnitTests
{
    [TestClass]
    public class ParserTests
    {
        [TestMethod]
        public void AnObjectTreeTest()
        {
            // The indexer is skipped, the string is quoted and both nulls print "[null]".
            Parser.CreateInstanceTree(new AnObject()).Node.TreeToString().Should().Be(Lines(
                "AnObject",
                "  A : 5",
                "  S : \"Hi!\"",
                "  E : Two",
                "  NullableIntWithValue : 6",
                "  NullableIntWithNoValue : [null]",
                "  IntObject : 7",
                "  NullObject : [null]"));
        }

        [TestMethod]
        public void DictionaryWithNullValueTreeTest()
        {
            var dict = new Dictionary<string, string> { { "one", "un" }, { "four", null } };

            // Each entry keeps its own value, a null one included.
            Parser.CreateInstanceTree(dict).Node.TreeToString().Should().Be(Lines(
                "Dictionary<String, String>",
                "  KeyValue",
                "    Key : \"one\"",
                "    Value : \"un\"",
                "  KeyValue",
                "    Key : \"four\"",
                "    Value : [null]"));
        }

        [TestMethod]
        public void ListWithNullItemTreeTest()
        {
            // A list item has no property name: it is named by its type, and a null item not at all.
            Parser.CreateInstanceTree(new List<object> { 1, "One", null }).Node.TreeToString().Should().Be(Lines(
                "List<Object>",
                "  Int32 : 1",
                "  String : \"One\"",
                "   : [null]"));
        }

        private static string Lines(params string[] lines)
        {
            return string.Join(Environment.NewLine, lines) + Environment.NewLine;
        }
    }
}
