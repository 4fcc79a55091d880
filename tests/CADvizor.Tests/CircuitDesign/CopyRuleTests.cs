/*
 * Checks what a CopyDocument built from a design and a selection map (record id to an int, always
 * 0 here) ends up holding. Each selected schematic record is copied. The parent of a selected
 * Symbol or Block is copied too, but the parent of other types is not. The copies of records and
 * entities are independent of the design's own objects. Each test fills a fresh design through the
 * Add helper before building the copy.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor;
using Xunit;

namespace CADvizor.Tests.CircuitDesign
{
    // The copy step of copy and paste: the schematic records a selection takes along.
    public class CopyRuleTests
    {
        /// <summary>
        /// Puts a schematic record into the design's connection manager, with the type stored as
        /// its int value and the given parent id. Top-level records keep the default empty
        /// parentId.
        /// </summary>
        private static SchmConn Add(SmallDesign d, string id, EntityType type, string parentId = "")
        {
            var s = new SchmConn(id) { Type = (int)type, ParentId = parentId };
            d.CDocument.SchematicConnMgr.Add(s);
            return s;
        }

        [Fact]
        public void ASymbolOrBlockTakesItsParentAlongAndOtherChildrenDoNot()
        {
            var d = new SmallProject().AddDesign("d");
            Add(d, "dev", EntityType.Device);
            Add(d, "sym", EntityType.Symbol, "dev");
            Add(d, "box", EntityType.Device);
            Add(d, "blk", EntityType.Block, "box");
            Add(d, "wire", EntityType.Wire);
            Add(d, "seg", EntityType.Annotation, "wire");

            // The selection holds sym, blk and seg. sym is a Symbol and blk a Block, so their
            // parents dev and box are copied as well. seg is an Annotation, so its parent wire
            // stays out, as the asserts below check.
            var copy = new CopyDocument(d, new Dictionary<string, int> { { "sym", 0 }, { "blk", 0 }, { "seg", 0 } }, false);

            foreach (var id in new[] { "dev", "sym", "box", "blk", "seg" })
                Assert.True(copy.SchmMgr.Contains(id), id);
            Assert.False(copy.SchmMgr.Contains("wire"));
            // The copies are new records, not the design's own.
            Assert.NotSame(d.CDocument.SchematicConnMgr.Find<SchmConn>("sym"), copy.SchmMgr.Find<SchmConn>("sym"));

            // A parent reached again through its own selection is taken once.
            var again = new CopyDocument(d, new Dictionary<string, int> { { "sym", 0 }, { "dev", 0 } }, false);
            // The expected count of 2 is sym plus dev. dev is reached both as the parent of sym
            // and through its own selection, yet it must not appear twice.
            Assert.Equal(2, again.SchmMgr.Count);
        }

        [Fact]
        public void AFiguresOwnEntityIsCopiedSoLaterEditsDoNotReachTheCopy()
        {
            var d = new SmallProject().AddDesign("d");
            Add(d, "dev", EntityType.Device);
            var entity = new DeviceEntity { Id = "dev", Name = "K1" };
            d.CDocument.EntityMgr.Add(entity);

            var copy = new CopyDocument(d, new Dictionary<string, int> { { "dev", 0 } }, false);
            // The rename happens after the copy is built. The copied EntityPack must keep the name
            // it had at copy time, so it cannot be the same object the design holds.
            entity.Name = "K2";

            var copied = copy.EntyMgr.Find<EntityPack>("dev");
            Assert.NotSame(entity, copied);
            Assert.Equal("K1", copied.Name);
        }
    }
}
