using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;

using FluentAssertions;
using InstanceTreeMapper;
using SampleInstance;

namespace MapperUnitTests
{
    [TestClass]
    public class SampleTests
    {
        [TestMethod]
        public void SampleTest()
        {
            var root = Mapper.Populate(Sample.Create());

            // The indexer this[int] is skipped.
            root.Children.Should().HaveCount(15);
            root.Children.Select(c => c.Key).Should().NotContain("Item");
            var children = root.Children.ToDictionary(c => c.Key);

            children["EnumEnumDictionary"].Children[0].Value.Should().Be("a => c");

            // A pair whose value is a list expands into its key and a collection node with the items.
            var pairs = children["DictionaryOfStrings"].Children;
            BasicTypeTests.AssertKeyValueOf(pairs[0], 0, "Key", 1);
            BasicTypeTests.AssertKeyValueOf(pairs[0], 1, "Value", "[List<String>]");
            pairs[0].Children[1].Children.Select(c => c.Value).Should().Equal("one", "Un", "I");

            // A null dictionary value shows "null".
            BasicTypeTests.AssertKeyValueOf(pairs[2], 1, "Value", "null");
        }
    }
}
