/*
 * Each test builds entities in EntityManagers through Add, which links every entity to its entity
 * connection and its schematic connection by derived ids. The managers then go to one reader:
 * FindQueries through a SmallDesign, a ReportDocument, or a DrcDocument. GetObjects and GetIds are
 * private static members of ReportFindHelper, reached by name through reflection. A rename of
 * either therefore fails at run time when GetMethod returns null, not at compile time.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using CADvizor.Tests.Reports;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck;
using CircuitDesignPresentor.Gui.Report;
using Xunit;

namespace CADvizor.Tests.CircuitDesign
{
    // What the creators store and what the readers look for meet: the entities and their
    // schematic connections are made by the program's own constructors (a schematic takes its
    // entity's kind), as the drawing tools make them, and read by the queries, the report
    // document and the design rule check.
    public class StoredCodeTests
    {
        // One entity with its entity connection and a schematic connection of its kind.
        private static SchmConn Add(EntityManager schm, EntityManager conn, EntityManager ent, string id, EntityPack e)
        {
            // For id "f1" the entity becomes "e-f1", its entity connection "ec-f1" and its
            // schematic connection "f1". AddChildId and AddMatchId later refer to the schematic
            // id, for example "p1". The entity id is set before the entity goes into its manager.
            e.Id = "e-" + id;
            ent.Add(e);
            conn.Add(new EntityConn(e.Id) { Id = "ec-" + id });
            // The schematic connection names the entity connection id it was given on the line
            // above and carries the entity itself, so its kind follows the entity passed in.
            var s = new SchmConn(id, "ec-" + id, e);
            schm.Add(s);
            return s;
        }

        [Fact]
        public void ADevicesPinsAreFoundAmongItsChildren()
        {
            var design = new SmallProject().AddDesign("d");
            var doc = design.CDocument;
            var dev = Add(doc.SchematicConnMgr, doc.EntityConnMgr, doc.EntityMgr, "f1", new DeviceEntity { Name = "F1" });
            // Add returns the pin's schematic connection, so the device records the pin's
            // schematic id ("p1"), not its entity id ("e-p1").
            dev.AddChildId(Add(doc.SchematicConnMgr, doc.EntityConnMgr, doc.EntityMgr, "p1", new PinEntity { Name = "1" }).Id);
            dev.AddChildId(Add(doc.SchematicConnMgr, doc.EntityConnMgr, doc.EntityMgr, "p2", new PinEntity { Name = "2" }).Id);
            // A wire under the device is no pin.
            dev.AddChildId(Add(doc.SchematicConnMgr, doc.EntityConnMgr, doc.EntityMgr, "w1", new WireEntity { Name = "W1" }).Id);

            // The query gets the design and the device's schematic. The expected result lists the
            // pins in the order they were attached, and leaves out the wire child.
            var pins = FindQueries.InDesignChildPinEntitiesPerSchm<EntityPack>(design, dev);

            Assert.Equal(new[] { "1", "2" }, pins.Select(p => p.Name));
        }

        [Fact]
        public void TheWireListArrangesTheDrawnWiresAndNoNet()
        {
            EnglishCaptions.Install();
            EntityManager schm = new EntityManager(), conn = new EntityManager(), ent = new EntityManager();
            Add(schm, conn, ent, "w1", new WireEntity { Name = "W1" });
            Add(schm, conn, ent, "n1", new NetEntity { Name = "N1" });
            // Each manager id in the DesignDB is the key under which the matching manager is put
            // into ModelMap below. The document finds the managers only through these matching
            // names.
            var design = new DesignDB { Id = "d1", Name = "MAIN", SchematicConnMgrId = "scm", EntityConnMgrId = "ecm", EntityMgrId = "em" };
            // The design id list names "d1", the same key used in DesignMap on the next line.
            var doc = new ReportDocument(null, "p1", "BL1", new List<string> { "d1" }, new List<ReportType> { ReportType.WireList });
            doc.DesignMap.Add("d1", design);
            doc.ModelMap.Add("scm", schm);
            doc.ModelMap.Add("ecm", conn);
            doc.ModelMap.Add("em", ent);
            // SharedEntyMgr is set to an empty manager rather than left unset.
            doc.SharedEntyMgr = new EntityManager();

            doc.Do();

            // WireSchmMap is keyed by schematic id ("w1", not "e-w1"); the net "n1" must not
            // appear in it.
            Assert.Equal(new[] { "w1" }, doc.WireSchmMap.Keys);
            Assert.Equal("W1", doc.WireSchmMap["w1"].enty.Name);
        }

        [Fact]
        public void TheConnectivityCheckFindsTheWireWithOneEndOpen()
        {
            EnglishCaptions.Install();
            var drc = new DrcDocument(null, "P1");
            // This design also names a usage manager, "um", registered below as an empty manager,
            // so every id the design names can be found in ModelMgr.
            var design = new DesignDB { Id = "d1", Name = "D1", SchematicConnMgrId = "scm", EntityConnMgrId = "ecm", EntityMgrId = "em", DesignUsageMgrId = "um" };
            drc.DesignMap.Add("d1", design);
            EntityManager schm = new EntityManager(), conn = new EntityManager(), ent = new EntityManager();
            drc.ModelMgr.Add("scm", schm);
            drc.ModelMgr.Add("ecm", conn);
            drc.ModelMgr.Add("em", ent);
            drc.ModelMgr.Add("um", new EntityManager());
            var dev = Add(schm, conn, ent, "f1", new DeviceEntity { Name = "F1" });
            foreach (var pin in new[] { "p1", "p2", "p3" })
                dev.AddChildId(Add(schm, conn, ent, pin, new PinEntity { Name = pin }).Id);
            // W1 matches pins p1 and p2, so both its ends are connected. W2 below matches only p3,
            // which makes it the one wire the check should report.
            var both = Add(schm, conn, ent, "w1", new WireEntity { Name = "W1" });
            both.AddMatchId("p1");
            both.AddMatchId("p2");
            Add(schm, conn, ent, "w2", new WireEntity { Name = "W2" }).AddMatchId("p3");

            // The objects are read as GetDrcDocument reads each design's managers.
            var read = typeof(ReportFindHelper).GetMethod("GetObjects", BindingFlags.NonPublic | BindingFlags.Static);
            // GetObjects is static, so it is invoked with a null target and the arguments ("d1",
            // drc). Its list is stored under the design id the checkers look up.
            drc.ObjectMap.Add("d1", (List<ObjectInfo>)read.Invoke(null, new object[] { "d1", drc }));
            // Only the UnConnWire check of the Connectivity group is requested, so any other
            // finding cannot add rows to the result.
            var checkMap = new Dictionary<DrcResultType, List<string>> { { DrcResultType.Connectivity, new List<string> { DrcList.UnConnWire } } };
            DrcResult result = new DrcFilter(drc).Filter(checkMap);
            int progress = 0;
            // Each checker gets a worker that reports progress, and all checkers update the same
            // progress counter through ref.
            foreach (var checker in result.Checkers) checker.Do(new BackgroundWorker { WorkerReportsProgress = true }, ref progress, result, checkMap);

            var row = Assert.Single(result.ResultMap[DrcResultType.Connectivity]);
            Assert.Equal("W2", row.Enty.Name);
            // The row's message must be the Drm text for an unconnected wire, and the row's entity
            // must be W2.
            Assert.Equal(drc.Drm.UnConnWire, row.Msg);
        }

        [Fact]
        public void ADesignSharingAManagerWithAnotherStillHasItsOwnManagersRead()
        {
            // Two designs of one project share the usage manager; each has its own others.
            var designs = new Dictionary<string, DesignDB>
            {
                { "d1", new DesignDB { Id = "d1", DesignUsageMgrId = "um", EntityConnMgrId = "ecm1", SchematicConnMgrId = "scm1", EntityMgrId = "em1" } },
                { "d2", new DesignDB { Id = "d2", DesignUsageMgrId = "um", EntityConnMgrId = "ecm2", SchematicConnMgrId = "scm2", EntityMgrId = "em2" } },
            };
            // known starts empty and asked collects every id handed out. The loop stops only on an
            // empty batch, so it ends only if GetIds updates known with the ids it returns.
            var known = new Dictionary<string, string>();
            var asked = new List<string>();

            // The managers are asked for in batches, as GetDrcDocument and GetReportDocument ask.
            var getIds = typeof(ReportFindHelper).GetMethod("GetIds", BindingFlags.NonPublic | BindingFlags.Static);
            List<string> batch;
            do
            {
                batch = (List<string>)getIds.Invoke(null, new object[] { known, designs });
                asked.AddRange(batch);
            } while (batch.Count != 0);

            // The shared "um" must not make d2 look already read; d2's own entity and schematic
            // managers still have to be requested.
            Assert.Contains("em2", asked);
            Assert.Contains("scm2", asked);
        }

        [Fact]
        public void AStoredMulticoreKindIsAMulticoreAndAWireIsNot()
        {
            // A new multicore entity is shielded; the shield command creates the same kind.
            var multicore = new MulticoreEntity();
            // A new MulticoreEntity has MulticoreShield as its SubType, and IsMulticore accepts
            // that. A wire's Type is passed to IsMulticore to check that it is rejected.
            Assert.Equal((int)EntityType.MulticoreShield, multicore.SubType);
            Assert.True(BoolQueries.IsMulticore((EntityType)multicore.SubType));
            Assert.False(BoolQueries.IsMulticore((EntityType)new WireEntity().Type));
        }
    }
}
