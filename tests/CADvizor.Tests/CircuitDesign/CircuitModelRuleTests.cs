using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Manager.ProjectSetting;
using CircuitDesignPresentor.Util;
using Xunit;

namespace CADvizor.Tests.CircuitDesign
{
    // The natural order of names that the reports and the design rule check sort parts, pins and
    // wires by: digit runs by value, letters without case, names without a leading letter or digit first.
    public class NaturalNameOrderTests
    {
        public static IEnumerable<object[]> Comparers()
        {
            yield return new object[] { "LogicalComparer", new Func<string, string, int>(LogicalComparer.StringCompare) };
            yield return new object[] { "StringLogicalComparer", new Func<string, string, int>(StringLogicalComparer.Compare) };
        }

        [Theory]
        [MemberData(nameof(Comparers))]
        public void SortsNamesNaturally(string name, Func<string, string, int> compare)
        {
            var names = new List<string> { "W10", "w2", "W1", "_X", "J1-10", "J1-9", "", null, "A01", "A1", "9Z", "10Z" };
            names.Sort((a, b) => compare(a, b));
            Assert.True(new[] { null, "", "_X", "9Z", "10Z", "A01", "A1", "J1-9", "J1-10", "W1", "w2", "W10" }.SequenceEqual(names),
                name + ": " + string.Join(",", names.Select(n => n ?? "null")));
        }

        [Theory]
        [MemberData(nameof(Comparers))]
        public void EqualNamesCompareEqualAndOrderIsAntisymmetric(string name, Func<string, string, int> compare)
        {
            Assert.Equal(0, compare("Pin12", "pin12"));
            Assert.Equal(0, compare("C007", "C007"));
            var pairs = new[] { ("a2", "a10"), ("a", "ab"), ("1a", "a1"), ("01", "1"), ("-", "a"), ("PIN", "PIN1") };
            foreach (var (lo, hi) in pairs)
            {
                Assert.True(compare(lo, hi) < 0, name + ": " + lo + " < " + hi);
                Assert.True(compare(hi, lo) > 0, name + ": " + hi + " > " + lo);
            }
        }
    }

    // Part types of the catalogue, symbol types and entity types are kept in step when a library
    // part is placed as a symbol and a symbol becomes an entity.
    public class TypeMappingTests
    {
        [Fact]
        public void CataloguePartTypesAndSymbolTypesMapBothWays()
        {
            foreach (var partType in new[] { "Device", "Housing", "ETC", "Terminal", "Tube", "Tape", "Clip", "Joint",
                                             "Jig", "Exterior", "Bracket", "Retainer", "Bulb", "Label" })
            {
                var symbolType = (SymbolType)TypeUtil.GetSymbolTypeFromPartType(partType);
                Assert.NotEqual(SymbolType.None, symbolType);
                Assert.Equal(partType, TypeUtil.GetPartTypeFromSymbolType(symbolType));
            }
            Assert.Equal(SymbolType.Connector, (SymbolType)TypeUtil.GetSymbolTypeFromPartType("Housing"));
            Assert.Equal((int)SymbolType.None, TypeUtil.GetSymbolTypeFromPartType("housing"));
            Assert.Equal((int)SymbolType.None, TypeUtil.GetSymbolTypeFromPartType(null));
            Assert.Equal(string.Empty, TypeUtil.GetPartTypeFromSymbolType(SymbolType.None));
        }

        [Fact]
        public void EntitiesOfASymbolTypeBelongToThatPartType()
        {
            // A symbol becomes an entity whose catalogue part type is the symbol's own.
            foreach (SymbolType symbolType in Enum.GetValues(typeof(SymbolType)))
            {
                string partType = TypeUtil.GetPartTypeFromSymbolType(symbolType);
                if (partType == string.Empty) continue;
                var entityType = (EntityType)TypeUtil.GetEntityTypeFromSymbolType(symbolType);
                Assert.Equal(partType, TypeUtil.GetPartTypeFromEntityType(entityType));
            }
            Assert.Equal("Housing", TypeUtil.GetPartTypeFromEntityType(EntityType.MConnector));
            Assert.Equal("Exterior", TypeUtil.GetPartTypeFromEntityType(EntityType.Sleeving));
            Assert.Equal("Element", TypeUtil.GetPartTypeFromEntityType(EntityType.Fuse));
            Assert.Equal(EntityType.Fuse, (EntityType)TypeUtil.GetEntityTypeFromSymbolType(SymbolType.Fuse));
            Assert.Equal(EntityType.Grommet, (EntityType)TypeUtil.GetEntityTypeFromSymbolType(SymbolType.Exterior));
            Assert.Equal(string.Empty, TypeUtil.GetPartTypeFromEntityType(EntityType.None));
        }
    }

    // Automatic names: every entity type that gets a numbered name has its own default prefix.
    public class NamingRuleTests
    {
        [Fact]
        public void EachAutoNamedTypeHasItsDefaultPrefix()
        {
            var expected = new Dictionary<EntityType, string>
            {
                { EntityType.Device, "DEV" }, { EntityType.Jack, "J" }, { EntityType.Plug, "P" },
                { EntityType.GeneralPin, "PIN" }, { EntityType.Wire, "WIRE" }, { EntityType.SplitSplice, "SP" },
                { EntityType.CenterStripSplice, "CS" }, { EntityType.Multicore, "MC" },
            };
            foreach (var kv in expected)
                Assert.Equal(kv.Value, new NameAttr(kv.Key).PrefixName);
            // Prefixes are distinct, so two kinds never draw names from one sequence.
            Assert.Equal(expected.Count, expected.Keys.Select(t => new NameAttr(t).PrefixName).Distinct().Count());
            Assert.Null(new NameAttr(EntityType.Connector).PrefixName);
        }
    }

    // List arithmetic the off-page reference refresh uses when entities are deleted: the references
    // that remain are the old ones less the removed ones.
    public class ListRuleTests
    {
        [Fact]
        public void SubtractRemovesOneOccurrencePerItemAndConvertKeepsMatchingTypes()
        {
            var all = new List<string> { "a", "b", "a", "c" };
            Assert.Equal(new[] { "b", "a", "c" }, DsUtil.Subtract(all, new List<string> { "a", "x" }));
            Assert.Equal(4, all.Count);
            var mixed = new List<object> { "s", 1, null, "t" };
            Assert.Equal(new[] { "s", "t" }, DsUtil.Convert<string, object>(mixed));
        }
    }
}
