using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;
using NetDataPkg;
using Xunit;
using Direction = ZenbeNex.Direction;

namespace CADvizor.Tests.CircuitDesign
{
    // Entity type classes the design jobs branch on: which types hold pins, which are cables,
    // which are free texts.
    public class EntityTypeQueryTests
    {
        [Fact]
        public void ConnectorsAndPinHoldersAndCablesAreTheDocumentedTypes()
        {
            foreach (var t in new[] { EntityType.Connector, EntityType.MConnector, EntityType.Plug, EntityType.Jack, EntityType.InlineConnector })
            {
                Assert.True(BoolQueries.IsConnector(t), t.ToString());
                Assert.True(BoolQueries.IsPinOrPinContainer(t), t.ToString());
            }
            foreach (var t in new[] { EntityType.Device, EntityType.Splice, EntityType.CenterStripSplice, EntityType.SplitSplice, EntityType.GeneralPin })
            {
                Assert.False(BoolQueries.IsConnector(t), t.ToString());
                Assert.True(BoolQueries.IsPinOrPinContainer(t), t.ToString());
            }
            foreach (var t in new[] { EntityType.Wire, EntityType.Multicore, EntityType.None })
                Assert.False(BoolQueries.IsPinOrPinContainer(t), t.ToString());

            foreach (var t in new[] { EntityType.Multicore, EntityType.Shield, EntityType.Twist, EntityType.Coax })
                Assert.True(BoolQueries.IsMulticore(t), t.ToString());
            Assert.False(BoolQueries.IsMulticore(EntityType.Wire));

            foreach (var t in new[] { EntityType.MemoText, EntityType.StickerText, EntityType.BomReplaceText })
                Assert.True(BoolQueries.GeneralText((int)t), t.ToString());
            Assert.False(BoolQueries.GeneralText((int)EntityType.Wire));
        }
    }

    // Find and replace: "match case" compares ordinally, otherwise case is ignored; "whole word"
    // needs the full text, otherwise a part of it is enough.
    public class TextMatchQueryTests
    {
        [Fact]
        public void MatchCaseAndWholeTextOptions()
        {
            Assert.True(BoolQueries.ContainsMatch("CONN-W12", "w1", false));
            Assert.False(BoolQueries.ContainsMatch("CONN-W12", "w1", true));
            Assert.True(BoolQueries.ContainsMatch("CONN-W12", "W1", true));
            Assert.False(BoolQueries.ContainsMatch("CONN-W12", "W3", false));

            Assert.True(BoolQueries.ExactMatch("Wire1", "WIRE1", false));
            Assert.False(BoolQueries.ExactMatch("Wire1", "WIRE1", true));
            Assert.False(BoolQueries.ExactMatch("Wire12", "Wire1", false));
        }
    }

    // Wire colour codes are written as abbreviations joined together (e.g. "RW" for red-white);
    // each part must be a known abbreviation, the longest ones taken first.
    public class ColorCodeQueryTests
    {
        private static Dictionary<string, ColorCodeElement> Map(params string[] abbrs)
        {
            return abbrs.ToDictionary(a => a, a => (ColorCodeElement)null);
        }

        [Fact]
        public void CombinedAbbreviationsAreKnownColoursAndUnknownLettersAreNot()
        {
            var map = Map("R", "W", "B", "LG");
            Assert.True(BoolQueries.IsExistColor("Wire", "RW", map));
            Assert.True(BoolQueries.IsExistColor("Wire", "LGR", map));
            Assert.True(BoolQueries.IsExistColor("Wire", "R/W", map)); // separators are not colour letters
            Assert.False(BoolQueries.IsExistColor("Wire", "RX", map));
            Assert.False(BoolQueries.IsExistColor("Wire", "G", map));  // only part of "LG"
            Assert.False(BoolQueries.IsExistColor("Wire", "R1", map));
        }

        [Fact]
        public void LongerAbbreviationsAreTakenBeforeTheirLetters()
        {
            // "L" alone would leave "G", which is not a colour; "LG" must be matched first.
            Assert.True(BoolQueries.IsExistColor("Wire", "LG", Map("L", "LG")));
        }

        [Fact]
        public void EmptyInputIsAcceptedAndNoColourTableAcceptsNothingElse()
        {
            Assert.True(BoolQueries.IsExistColor("Wire", "", null));
            Assert.True(BoolQueries.IsExistColor("Wire", null, Map()));
            Assert.False(BoolQueries.IsExistColor("Wire", "R", null));
            Assert.False(BoolQueries.IsExistColor("Wire", "R", Map()));
        }
    }

    // Off-page references: a pin-to-pin deletion (two cross references) never updates; a single
    // reference updates when two off-page segments are involved, or one segment with two symbols.
    public class OffPageQueryTests
    {
        private static SchmConn OffPage(int symbolCount)
        {
            var s = new SchmConn("seg" + symbolCount);
            s.FollowSchms.Add("OffPage1", "sym1");
            if (symbolCount == 2) s.FollowSchms.Add("OffPage2", "sym2");
            return s;
        }

        [Fact]
        public void UpdateNeededOnlyForASingleReferenceOnBothEnds()
        {
            var one = new List<string> { "ref" };
            Assert.True(BoolQueries.UpdateOffPageRequired(new List<SchmConn> { OffPage(1), OffPage(1) }, one));
            Assert.True(BoolQueries.UpdateOffPageRequired(new List<SchmConn> { OffPage(2) }, one));
            Assert.False(BoolQueries.UpdateOffPageRequired(new List<SchmConn> { OffPage(1) }, one));
            Assert.False(BoolQueries.UpdateOffPageRequired(new List<SchmConn> { OffPage(1), OffPage(1) }, new List<string> { "a", "b" }));
            Assert.False(BoolQueries.UpdateOffPageRequired(new List<SchmConn>(), one));
            Assert.False(BoolQueries.UpdateOffPageRequired(new List<SchmConn> { OffPage(2) }, new List<string>()));

            Assert.True(BoolQueries.ContainsOffPageAttr("OffPage1"));
            Assert.True(BoolQueries.ContainsOffPageAttr("OffPage2"));
            Assert.False(BoolQueries.ContainsOffPageAttr("OffPage"));
        }
    }

    // A wire drawn as segments s1 - s2 - s3, glued end to start, as the schematic keeps them:
    // glue point 0 is the start of a segment, glue point 1 its end.
    public class WirePathQueryTests
    {
        private readonly SchmConn _s1 = new SchmConn("s1", "w", EntityType.Wire);
        private readonly SchmConn _s2 = new SchmConn("s2", "w", EntityType.Wire);
        private readonly SchmConn _s3 = new SchmConn("s3", "w", EntityType.Wire);

        public WirePathQueryTests()
        {
            Glue(_s1, _s2);
            Glue(_s2, _s3);
        }

        private static void Glue(SchmConn a, SchmConn b)
        {
            if (a.GluePoints.Count == 0) a.GluePoints.Add(new GluePoint());
            a.AddGlueElement(new GlueElement(b.Id, PointType.Start), 1);
            b.AddGlueElement(new GlueElement(a.Id, PointType.End), 0);
            if (b.GluePoints.Count < 2) b.GluePoints.Add(new GluePoint());
        }

        [Fact]
        public void ASelectionIsContinuousWhenEverySegmentIsGluedToAnotherSelectedOne()
        {
            Assert.True(BoolQueries.ContinousPath(new[] { _s1, _s2, _s3 }));
            Assert.True(BoolQueries.ContinousPath(new[] { _s1, _s2 }));
            Assert.True(BoolQueries.ContinousPath(new[] { _s3 }));
            Assert.False(BoolQueries.ContinousPath(new[] { _s1, _s3 }));
        }

        [Fact]
        public void OnlyASegmentGluedAtBothEndsIsInTheMiddle()
        {
            Assert.True(BoolQueries.MiddleRangeSegmentSchm(_s2));
            Assert.False(BoolQueries.MiddleRangeSegmentSchm(_s1));
            Assert.False(BoolQueries.MiddleRangeSegmentSchm(_s3));
            Assert.False(BoolQueries.MiddleRangeSegmentSchm(new SchmConn("lone")));
        }

        [Fact]
        public void TheOppositeSegmentIsTheOtherEndOfTheWireInTheSearchDirection()
        {
            var all = new List<SchmConn> { _s3, _s1, _s2 };
            Assert.Same(_s3, FindQueries.OppositeSegmentSchm(_s1, all, PointType.End));
            Assert.Same(_s1, FindQueries.OppositeSegmentSchm(_s3, all, PointType.Start));
            // Searching off the open end of the wire finds nothing beyond the pivot.
            Assert.Same(_s1, FindQueries.OppositeSegmentSchm(_s1, all, PointType.Start));
            Assert.Same(_s2, FindQueries.OppositeSegmentSchm(_s2, new List<SchmConn> { _s2 }, PointType.End));
        }

        [Fact]
        public void PathWithoutPivotStartsAtTheOpenStartAndFollowsTheGlue()
        {
            var schms = new Dictionary<string, SchmConn> { { "s3", _s3 }, { "s2", _s2 }, { "s1", _s1 } };
            var path = FindQueries.Path(schms, null, false);
            Assert.Equal(new[] { "s1", "s2", "s3" }, path.Select(s => s.Id));
            Assert.Equal(2, FindQueries.PathIndex(path, "s3"));
            Assert.Equal(-1, FindQueries.PathIndex(path, "s4"));
        }

        [Fact]
        public void CommonSegmentIsTheOneGluedToBoth()
        {
            Assert.Equal("s2", FindQueries.CommonSegmentId(_s1, _s3));
            Assert.Equal("", FindQueries.CommonSegmentId(_s1, new SchmConn("lone")));
        }
    }

    // Off-page symbols placed at the start of a segment face the opposite way of the segment's
    // end direction.
    public class DirectionQueryTests
    {
        [Fact]
        public void StartPointReversesTheDirectionEndPointKeepsIt()
        {
            Assert.Equal(Direction.West, FindQueries.ReDirection(Direction.East, PointType.Start));
            Assert.Equal(Direction.East, FindQueries.ReDirection(Direction.West, PointType.Start));
            Assert.Equal(Direction.South, FindQueries.ReDirection(Direction.North, PointType.Start));
            Assert.Equal(Direction.North, FindQueries.ReDirection(Direction.South, PointType.Start));
            Assert.Equal(Direction.East, FindQueries.ReDirection(Direction.East, PointType.End));
        }
    }

    // Option expressions ("A+B*(C^D)") name the options a part belongs to; harness variants are
    // built from the option names alone.
    public class OptionQueryTests
    {
        [Fact]
        public void OptionNamesAreTheTextsBetweenOperatorsAndBrackets()
        {
            Assert.Equal(new[] { "LHD", "RHD", "EU", "US" }, FindQueries.ExtractOptions(" LHD+RHD*(EU^US) "));
            Assert.Equal(new[] { "OPT1" }, FindQueries.ExtractOptions("OPT1"));
            Assert.Empty(FindQueries.ExtractOptions(""));
            Assert.Empty(FindQueries.ExtractOptions(null));
            Assert.Empty(FindQueries.ExtractOptions("(+)"));
        }

        [Fact]
        public void EntitiesAreFoundByNameOptionAndType()
        {
            var em = new EntityManager();
            var a = new EntityPack { Name = "C1", OptionExpression = "LHD", Type = (int)EntityType.Connector };
            var b = new EntityPack { Name = "C1", OptionExpression = "RHD", Type = (int)EntityType.Connector };
            var dev = new EntityPack { Name = "C1", OptionExpression = "LHD", Type = (int)EntityType.Device };
            em.Add(a); em.Add(b); em.Add(dev);

            Assert.Same(b, FindQueries.Entity(em, "C1", "RHD", (int)EntityType.Connector));
            Assert.Same(dev, FindQueries.Entity(em, "C1", "LHD", (int)EntityType.Device));
            Assert.Null(FindQueries.Entity(em, "C1", "EU", (int)EntityType.Connector));
            Assert.Null(FindQueries.Entity(em, "c1", "LHD", (int)EntityType.Connector));

            var all = FindQueries.Entitys(em, "C1", (int)EntityType.Connector);
            Assert.Equal(2, all.Count);
            Assert.Contains(a, all);
            Assert.Contains(b, all);
        }

        [Fact]
        public void APartNumberTakesTheItemsItsOptionsPassWrittenWithSpaces()
        {
            // The MFG BOMs and part drawings keep an item when its option expression passes for
            // the part number; spaces around operators change nothing.
            var part = new CircuitDesignPackage.Report.MFGPartNumberData();
            part.OptionFair.Add("LHD", true);
            part.OptionFair.Add("ATX", true);

            Assert.True(CircuitDesignPresentor.Helper.MFG.MFGPartnumberHelper.Pass(part, "LHD * ATX"));
            Assert.True(CircuitDesignPresentor.Helper.MFG.MFGPartnumberHelper.Pass(part, "AT+ATX"));
        }

        [Fact]
        public void AnItemCodeTakesOnlyTheWiresAndConnectorsOfThatItem()
        {
            // The design item update copies an item's wires and connectors under its harness; the
            // code "A1" takes nothing of the item "A10".
            var item = new KeyValuePair<string, string>("A1", "H1");
            var wireIds = new List<string>();
            var connIds = new List<string>();
            var wires = CircuitDesignPresentor.Helper.MFG.MFGHelper.MFGtoLogicWireData(item, new List<CircuitDesignPackage.Report.MFGWireData>
            {
                new CircuitDesignPackage.Report.MFGWireData { Id = "W1", Item = "A1" },
                new CircuitDesignPackage.Report.MFGWireData { Id = "W2", Item = "A10" },
            }, ref wireIds);
            var conns = CircuitDesignPresentor.Helper.MFG.MFGHelper.MFGtoLogicConnectorData(item, new List<CircuitDesignPackage.Report.MFGConnectorData>
            {
                new CircuitDesignPackage.Report.MFGConnectorData { Id = "C1", Item = "A1" },
                new CircuitDesignPackage.Report.MFGConnectorData { Id = "C2", Item = "A10" },
            }, ref connIds);

            Assert.Equal(new[] { "W1" }, wires.Select(w => w.Id));
            Assert.Equal(new[] { "W1" }, wireIds);
            Assert.Equal(new[] { "C1" }, conns.Select(c => c.Id));
        }

        [Fact]
        public void AnUploadedWireMarksItsSpliceEndWhateverItsOtherEndIsCalled()
        {
            // A wire list upload marks "SP" + digit ends as splices; a short name on the FROM side
            // still lets the TO side be marked.
            var wire = new CircuitDesignPackage.Report.MFGWireData { WIRE = "W1", FROM_CONNECTOR = "J1", TO_CONNECTOR = "SP1", TO_TYPE = "CONN" };
            CircuitDesignPresentor.Helper.MFG.MFGExcelHelper.SplicCheckWireList(new List<CircuitDesignPackage.Report.MFGWireData> { wire });
            Assert.Equal("Splice", wire.TO_TYPE);
        }
    }

    // Designs are listed, printed and numbered in their sequence order.
    public class DesignOrderTests
    {
        [Fact]
        public void DesignsSortBySequenceNumber()
        {
            var designs = new[] { 3, 1, 2 }.Select(n => new DesignDB { SequenceNumber = n, Name = "D" + n }).ToList();
            designs.Sort(Compares.ByDiagramSequece);
            Assert.Equal(new[] { "D1", "D2", "D3" }, designs.Select(d => d.Name));
            Assert.Equal(0, Compares.ByDiagramSequece(designs[0], new DesignDB { SequenceNumber = 1 }));
        }
    }
}
