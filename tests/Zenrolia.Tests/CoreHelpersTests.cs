using System.Collections.Generic;
using Zenrolia;
using Zenrolia.ComponentModel;
using Zenrolia.Robotics;
using Xunit;

// The library keeps process-wide state (the service locator, the languages and their types) that
// it does not guard against threads: the test classes run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zenrolia.Tests
{
    /// <summary>Ordering, range lists, modulus and product information (001, top level).</summary>
    public class CoreHelpersTests
    {
        [Fact]
        public void StringVersionComparer_orders_by_version_then_by_prefix()
        {
            var comparer = new StringVersionComparer();
            Assert.True(comparer.Compare("v1.9", "v1.10") < 0);
            // One-character prefixes differ: the prefix decides, not the version.
            Assert.True(comparer.Compare("b1.0", "a1.1") > 0);
            // A run of digits longer than a version part holds still orders.
            Assert.True(comparer.Compare("log20261218123000", "log20261218123001") < 0);
        }

        [Fact]
        public void StringNumComparer_orders_by_trailing_number()
        {
            var comparer = new StringNumComparer();
            Assert.True(comparer.Compare("Axis2", "axis10") < 0);
            Assert.True(comparer.Compare("123", "45") > 0);
        }

        [Fact]
        public void UshortRangeListConverter_round_trips_runs()
        {
            var converter = new UshortRangeListConverter();
            var text = (string)converter.ConvertTo(null, null, new List<ushort> { 7, 1, 3, 2 }, typeof(string));
            Assert.Equal("1-3,7", text);
            Assert.Equal(new List<ushort> { 1, 2, 3, 7 }, (List<ushort>)converter.ConvertFrom(null, null, text));
            Assert.True(converter.IsValid("1;3"));
            Assert.False(converter.IsValid("1,x"));
        }

        [Fact]
        public void XmlHelper_write_creates_an_element_with_the_attribute_its_step_names()
        {
            var doc = new System.Xml.XmlDocument();
            doc.LoadXml("<root/>");
            XmlHelper.write(doc, "/root/item@name='a'/value", "1");
            XmlHelper.write(doc, "/root/item@name='a'/value", "2");
            Assert.Equal("<root><item name=\"a\"><value>2</value></item></root>", doc.OuterXml);
        }

        [Fact]
        public void TryModulus_brings_values_into_range_from_both_sides()
        {
            Assert.True(MathHelper.TryModulus(370, 360, new Range(0, 360), out var above));
            Assert.Equal(10, above, 9);
            Assert.True(MathHelper.TryModulus(-30, 360, new Range(0, 360), out var below));
            Assert.Equal(330, below, 9);
            Assert.False(MathHelper.TryModulus(50, 360, new Range(0, 40), out _));
        }

        [Fact]
        public void SrsStatics_reads_the_product_of_the_library()
        {
            Assert.Equal("Zenrolia", SrsStatics.Product.Name);
            Assert.Equal(1, SrsStatics.Product.MajorVersion);
        }
    }
}
