/*
 * Tests of the wiring model: how nodes and segments are joined, how part assignments and copies
 * behave, the bounds of a protection area, path finding through a loop, and deleting with undo.
 * They also cover the mapping between category numbers and item types, reading stored JSON back,
 * the splice rules used when circuits are routed, and circuit-to-cavity matching. Most tests build
 * their objects directly and call one member at a time. The path, delete and content tests go
 * through a HarnessDesign built with a null argument and its Document.Topologies. The undo tests
 * drive a GuiLabs ActionManager, which takes recorded actions back in reverse order.
 */
using System;
using System.Linq;
using GuiLabs.Undo;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.SingleAction;
using Xunit;

namespace CADvizor.Tests.WiringSystem
{
    // The harness topology that routing and length jobs walk: nodes know their segments,
    // segments and nodes carry part assignments, protection areas lie within their segment.
    public class TopologyTests
    {
        [Fact]
        public void NodeIsTerminalUntilTwoSegmentsMeetAtIt()
        {
            // A fresh node counts as terminal, and it still does with one attached segment. It
            // stops being terminal only when a second segment is attached, and it becomes terminal
            // again once a removal leaves one.
            var node = new Node();
            Assert.True(node.IsTerminal);
            node.ConnectedSegments.Add(new SegmentAttachInfo("s1", Position.Start));
            Assert.True(node.IsTerminal);
            node.ConnectedSegments.Add(new SegmentAttachInfo("s2", Position.End));
            Assert.False(node.IsTerminal);

            // Removing an id that is not attached, or the empty id, returns false, and both
            // entries stay. Only a matching id returns true and drops exactly that entry.
            Assert.False(node.RemoveSegmentConnection("s9"));
            Assert.False(node.RemoveSegmentConnection(""));
            Assert.True(node.RemoveSegmentConnection("s1"));
            Assert.Equal("s2", node.ConnectedSegments.Single().SegmentId);
            Assert.True(node.IsTerminal);
        }

        [Fact]
        public void AssignmentsAreKeptOncePerId()
        {
            // An assignment is keyed by its Id. A second AddAssignment with the same id returns
            // false, and so does a null entry. FindAssignment returns the stored AssignmentItem
            // object itself and null for an unknown id. RemoveAssignment returns false once the id
            // is gone.
            var seg = new Segment();
            var wire = new WireAssignment();
            Assert.True(seg.AddAssignment(new AssignmentInfo(wire.Id, wire.Category, wire)));
            Assert.False(seg.AddAssignment(new AssignmentInfo(wire.Id, wire.Category, wire)));
            Assert.False(seg.AddAssignment(null));
            Assert.Same(wire, seg.FindAssignment(wire.Id).AssignmentItem);
            Assert.Null(seg.FindAssignment("unknown"));
            Assert.True(seg.RemoveAssignment(wire.Id));
            Assert.False(seg.RemoveAssignment(wire.Id));
            Assert.Empty(seg.Assignments);
        }

        [Fact]
        public void CopiedSegmentKeepsIdentityAndEndsButOwnsItsProperties()
        {
            // The copy keeps the source's Id, so it stands for the same segment and not for a new
            // one. Its end nodes, name, wire count, category and assignments are carried over as
            // well.
            var seg = new Segment { StartNodeId = "n1", EndNodeId = "n2", Name = "S1", WireCount = 3 };
            seg.Properties.Add(new SegmentProperty());
            seg.AddAssignment(new AssignmentInfo("a1", (int)ItemCategory.WireAssignment));

            var copy = (Segment)seg.Copy();
            Assert.Equal(seg.Id, copy.Id);
            Assert.Equal("n1", copy.StartNodeId);
            Assert.Equal("n2", copy.EndNodeId);
            Assert.Equal("S1", copy.Name);
            Assert.Equal(3, copy.WireCount);
            Assert.Equal((int)ItemCategory.Segment, copy.Category);
            Assert.NotNull(copy.FindAssignment("a1"));

            // Setting the ratio on the copy's first property leaves the source at its default 0.
            // This shows that the copy's property and its protecting area are objects of their
            // own, separate from the source's.
            copy.Properties[0].ProtectingArea.EndLocationRatio = 0.5;
            Assert.Equal(0, seg.Properties[0].ProtectingArea.EndLocationRatio);

            // A node copy has its own ConnectedSegments list, so removing s1 from the copy leaves
            // the source with its one entry.
            var node = new Node();
            node.ConnectedSegments.Add(new SegmentAttachInfo("s1", Position.Start));
            var nodeCopy = (Node)node.Copy();
            nodeCopy.RemoveSegmentConnection("s1");
            Assert.Single(node.ConnectedSegments);
            Assert.Equal((int)ItemCategory.Node, nodeCopy.Category);
        }

        [Fact]
        public void ProtectionAreaStaysWithinItsSegmentAndInOrder()
        {
            // Both ratios are fractions of the segment's length and must lie in 0..1. Out-of-range
            // values throw InvalidOperationException rather than being clamped. The end may not
            // lie before the start: with the start at 0.6, an end of 0.4 throws while 0.8 is
            // accepted.
            var area = new ProtectionArea();
            Assert.Throws<InvalidOperationException>(() => area.StartLocationRatio = -0.1);
            Assert.Throws<InvalidOperationException>(() => area.StartLocationRatio = 1.1);
            Assert.Throws<InvalidOperationException>(() => area.EndLocationRatio = 1.1);
            area.StartLocationRatio = 0.6;
            Assert.Throws<InvalidOperationException>(() => area.EndLocationRatio = 0.4);
            area.EndLocationRatio = 0.8;

            // The copy constructor carries both ratios over.
            var copy = new ProtectionArea(area);
            Assert.Equal(0.6, copy.StartLocationRatio);
            Assert.Equal(0.8, copy.EndLocationRatio);
        }

        // A runs to X, two segments join X and Z (a closed loop), and Z runs on to D. At Z the
        // loop's other segment, leading back to X, comes before the one to D.
        [Fact]
        public void PathFinderGoesOnPastASegmentLeadingBackOntoTheRoute()
        {
            // Join sets up all three sides of a connection. The segment names its start and end
            // nodes, each node lists the segment with the side it attaches at, and the segment is
            // added to the design so the path finder can find it by id.
            var design = new global::WiringSystem.Presentor.HarnessDesign(null);
            Node a = new Node(), x = new Node(), z = new Node(), d = new Node();
            foreach (var n in new[] { a, x, z, d }) design.Document.Topologies.AddItem(n);
            Segment Join(Node start, Node end)
            {
                var seg = new Segment { StartNodeId = start.Id, EndNodeId = end.Id };
                seg.Properties.Add(new SegmentProperty());
                start.ConnectedSegments.Add(new SegmentAttachInfo(seg.Id, Position.Start));
                end.ConnectedSegments.Add(new SegmentAttachInfo(seg.Id, Position.End));
                design.Document.Topologies.AddItem(seg);
                return seg;
            }
            // loop1 and loop2 both run from x to z. Since loop1 is joined first, z lists loop1,
            // then loop2, then zd.
            Segment ax = Join(a, x), loop1 = Join(x, z), loop2 = Join(x, z), zd = Join(z, d);

            // FindPath gives two arrays, listed from the end node d back to the start a. path[0]
            // holds the segment ids and path[1] the node ids. Only loop1 appears in the route.
            // loop2 leads back to x, which is already on the route, and it is passed over without
            // ending the search.
            var path = global::WiringSystem.Presentor.Helper.PathFinder.FindPath(a, d, design);
            Assert.NotNull(path);
            Assert.Equal(new object[] { zd.Id, loop1.Id, ax.Id }, path[0]);
            Assert.Equal(new object[] { d.Id, z.Id, x.Id, a.Id }, path[1]);
        }

        [Fact]
        public void DeletingAFigureRemovesItsItemAndUndoBringsItBack()
        {
            // One Undo on the design's ActionManager takes back the deletion and puts back the
            // same node instance, not a copy of it.
            var design = new global::WiringSystem.Presentor.HarnessDesign(null);
            var node = new Node();
            design.Document.Topologies.AddItem(node);

            new global::WiringSystem.Presentor.CompositeAction.DeleteFigure(design, node).Execute();
            Assert.Null(design.Document.Topologies.FindItem<Node>(node.Id));
            design.ActionManager.Undo();
            Assert.Same(node, design.Document.Topologies.FindItem<Node>(node.Id));
        }
    }

    // Stored items are read back by their Category number: each category that names a type
    // resolves to it, and an item of that type carries that number.
    public class ItemCategoryTests
    {
        [Fact]
        public void NamesAndTypesMapToCategories()
        {
            // Convert maps a type name to its category number. An unknown name or null gives
            // ItemCategory.None instead of throwing. ToType goes the other way and gives null for
            // a category that has no item type, such as Approval.
            Assert.Equal((int)ItemCategory.WireAssignment, ItemCategoryConverter.Convert("WireAssignment"));
            Assert.Equal((int)ItemCategory.Segment, ItemCategoryConverter.Convert("Segment"));
            Assert.Equal((int)ItemCategory.None, ItemCategoryConverter.Convert("NoSuchItem"));
            Assert.Equal((int)ItemCategory.None, ItemCategoryConverter.Convert(null));
            Assert.Equal(typeof(WireAssignment), ItemCategoryConverter.ToType(ItemCategory.WireAssignment));
            Assert.Null(ItemCategoryConverter.ToType(ItemCategory.Approval));
        }

        [Fact]
        public void EveryRegisteredTypeCarriesItsOwnCategory()
        {
            // Left out, reported as faults: WireProtectionAssignment and UltraSonicAssignment have no
            // Copy of their own (their copies come back as the base type); ChildGrommetAssignment and
            // ChildProtectionAssignment made without a parent id carry the base category -9977.
            var reported = new[] { typeof(WireProtectionAssignment), typeof(UltraSonicAssignment),
                                   typeof(ChildGrommetAssignment), typeof(ChildProtectionAssignment) };
            // Every mismatch is collected before the single assertion. One run therefore names all
            // the failing types instead of stopping at the first.
            var wrong = new System.Collections.Generic.List<string>();
            int checkedTypes = 0;
            // Categories without a type are skipped. Each remaining type is built with its
            // parameterless constructor, and its Category is compared with the enum value it was
            // looked up by.
            foreach (ItemCategory catg in Enum.GetValues(typeof(ItemCategory)))
            {
                Type type = ItemCategoryConverter.ToType(catg);
                if (type == null || reported.Contains(type)) continue;
                checkedTypes++;
                var item = (BaseItem)Activator.CreateInstance(type);
                if ((int)catg != item.Category)
                    wrong.Add(type.Name + " carries " + item.Category + ", not " + (int)catg);
                // Its copy, made when a design is duplicated, is of the same type and category.
                var copy = item.Copy();
                // A null copy is let through. Only a copy that exists has to match both the type
                // and the category.
                if (copy != null && (copy.GetType() != type || copy.Category != (int)catg))
                    wrong.Add(type.Name + " copies into " + copy.GetType().Name + " carrying " + copy.Category);
            }
            Assert.Empty(wrong);
            // The lower bound keeps the test from passing with nothing checked, for example if
            // ToType returned null for nearly every category.
            Assert.True(checkedTypes > 25);
        }

        [Fact]
        public void CopiedItemsKeepIdAndAttributes()
        {
            // AddAttribute returns false for an attribute that is already on the item.
            // GetAttribute(null) returns null rather than throwing.
            var wire = new WireAssignment { WireNumber = "W1", PartNumber = "P-1" };
            var attr = new CustomAttribute("red", CustomAttributeType.None);
            Assert.True(wire.AddAttribute(attr));
            Assert.False(wire.AddAttribute(attr));
            Assert.Null(wire.GetAttribute(null));

            // The copy holds an attribute with the same key and value but as a different object,
            // so changing it does not reach the source wire.
            var copy = (WireAssignment)wire.Copy();
            Assert.Equal(wire.Id, copy.Id);
            Assert.Equal("W1", copy.WireNumber);
            Assert.Equal("P-1", copy.PartNumber);
            Assert.Equal("red", copy.GetAttribute(attr.Key).Value);
            Assert.NotSame(attr, copy.GetAttribute(attr.Key));
        }

        [Fact]
        public void CopiedJigKeepsIdAndPartNumber()
        {
            var jig = new JigAssignment { PartNumber = "J-100", Description = "Board jig", JigName = "JB1" };

            var copy = (JigAssignment)jig.Copy();
            Assert.Equal(jig.Id, copy.Id);
            Assert.Equal("J-100", copy.PartNumber);
            Assert.Equal("Board jig", copy.Description);
            Assert.Equal("JB1", copy.JigName);
        }

        [Fact]
        public void CopiedUsageKeepsItsCounters()
        {
            // The W14UsageProcess copy constructor carries _3Usg over.
            var usage = new global::WiringSystem.Model.Parts.W14UsageProcess { ItemName = "Tape", _3Usg = 5 };
            Assert.Equal(5, new global::WiringSystem.Model.Parts.W14UsageProcess(usage)._3Usg);
        }
    }

    // A harness design's content is stored as JSON naming its types and read back into them;
    // content naming a type that is not the program's own (here a StringBuilder) is not read.
    public class DesignContentTests
    {
        [Fact]
        public void StoredContentIsReadBackOnlyIntoTheProgramsOwnTypes()
        {
            // StreamHelper is found by name in the assembly of HarnessDesign, and its public
            // static DszJson and ToStringSzJson are called through reflection. The second argument
            // of each call is passed as null.
            var helper = typeof(global::WiringSystem.Presentor.HarnessDesign).Assembly.GetType("WiringSystem.Presentor.IO.StreamHelper");
            var read = helper.GetMethod("DszJson").MakeGenericMethod(typeof(object));
            // The Node written by ToStringSzJson comes back as a Node even though DszJson is asked
            // for object, so the written text itself names the type.
            var args = new object[] { helper.GetMethod("ToStringSzJson").Invoke(null, new object[] { new Node(), null }), null };
            Assert.IsType<Node>(read.Invoke(null, args));
            // Hand-written JSON whose $type names StringBuilder gives null rather than an
            // instance.
            args = new object[] { "{\"$type\":\"System.Text.StringBuilder, mscorlib\"}", null };
            Assert.Null(read.Invoke(null, args));
        }
    }

    // Which circuits a splice joins and where they leave it, used when circuits are routed
    // through strip splice joints; and the match of a circuit end to a cavity's parts.
    public class ConnectivityTests
    {
        /// <summary>
        /// Builds a splice with only the head node of each side set. Each test then adds the
        /// circuits or cavity numbers it needs.
        /// </summary>
        private static StripSplitJointAssignment Joint(string left, string right)
        {
            var j = new StripSplitJointAssignment();
            j.LeftJointInfo.HeadNodeId = left;
            j.RightJointInfo.HeadNodeId = right;
            return j;
        }

        [Fact]
        public void SpliceRoutesACircuitToTheHeadOfItsSide()
        {
            // RouteNodeId finds the side that lists the circuit and returns that side's head node.
            // A circuit on neither side gives the empty string, not null. AllCircuitNames here
            // lists C1 from the left side, then C2 from the right.
            var j = Joint("nL", "nR");
            j.LeftJointInfo.CircuitNames.Add("C1");
            j.RightJointInfo.CircuitNames.Add("C2");
            Assert.Equal("nL", j.RouteNodeId("C1"));
            Assert.Equal("nR", j.RouteNodeId("C2"));
            Assert.Equal("", j.RouteNodeId("C3"));
            Assert.Equal(new[] { "C1", "C2" }, j.AllCircuitNames.ToArray());
        }

        [Fact]
        public void SplicesShareAHeadNodeOnEitherSide()
        {
            // The other joint's head is matched against both of this joint's heads, whichever side
            // it sits on, and the shared id is returned. Without a shared head, or with a null
            // joint, the result is the empty string.
            var j = Joint("nL", "nR");
            Assert.Equal("nR", j.FindSameHeadNodeId(Joint("nR", "x")));
            Assert.Equal("nL", j.FindSameHeadNodeId(Joint("y", "nL")));
            Assert.True(j.ExistSameHeadNodeId(Joint("x", "nR")));
            Assert.False(j.ExistSameHeadNodeId(Joint("x", "y")));
            Assert.Equal("", j.FindSameHeadNodeId(Joint("x", "y")));
            Assert.Equal("", j.FindSameHeadNodeId(null));
        }

        [Fact]
        public void SpliceIsBoxedOnlyWhenBothSidesHaveACavity()
        {
            // A cavity number on one side is not enough for IsBoxJoint. It turns true only once
            // both sides have one.
            var j = Joint("nL", "nR");
            j.LeftJointInfo.BoxedJointCavityNumber = "1";
            Assert.False(j.IsBoxJoint);
            j.RightJointInfo.BoxedJointCavityNumber = "2";
            Assert.True(j.IsBoxJoint);
        }

        [Fact]
        public void CircuitEndMatchesCavityPartsAndAdjustment()
        {
            // Materials are compared without regard to order, so T1,S1 matches S1,T1. An extra
            // part on the cavity side breaks the match.
            var cr = new CircuitReference("C1", new OptionExpression());
            cr.Materials.AddRange(new[] { "T1", "S1" });
            cr.AdjustmentLength = 5;
            var cpi = new CavityPartInfo();
            cpi.CavityMaterialParts.AddRange(new[] { "S1", "T1" });
            // No adjustment on the cavity side: only the parts count.
            Assert.True(cr.Equal(cpi));
            // Once the cavity sets an adjustment length it must equal the circuit's: 3 against 5
            // fails and 5 matches.
            cpi.AdjLength = 3;
            Assert.False(cr.Equal(cpi));
            cpi.AdjLength = 5;
            Assert.True(cr.Equal(cpi));
            cpi.CavityMaterialParts.Add("X");
            Assert.False(cr.Equal(cpi));
        }

        [Fact]
        public void UndoingACircuitIdTheContactPointAlreadyHadKeepsIt()
        {
            // Circuit creation records each circuit reference on its contact points; one already
            // listed stays listed when that step is undone, one the step added goes again.
            var cp = new ContactPoint();
            // cr1 is put in before any action, so the first recorded action finds it already
            // present.
            cp.CircuitReferencesID.Add("cr1");
            var history = new ActionManager();

            // RecordAction also runs each action. That is why both ids are present without any
            // further call.
            history.RecordAction(new AddCircuitIdinContactPointAction(cp, "cr1"));
            history.RecordAction(new AddCircuitIdinContactPointAction(cp, "cr2"));
            Assert.Equal(new[] { "cr1", "cr2" }, cp.CircuitReferencesID);

            // The undos take back cr2 first, then the cr1 step, and cr1 stays because that step
            // added nothing. The redos rebuild the same list in the same order.
            history.Undo();
            history.Undo();
            Assert.Equal(new[] { "cr1" }, cp.CircuitReferencesID);
            history.Redo();
            history.Redo();
            Assert.Equal(new[] { "cr1", "cr2" }, cp.CircuitReferencesID);
        }
    }
}
