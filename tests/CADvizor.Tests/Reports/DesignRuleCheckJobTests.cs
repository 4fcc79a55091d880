/*
 * Builds a DrcDocument by hand and runs the design rule check on it. A check map names one
 * category and its rules, DrcFilter turns that map into checkers, and each checker's Do adds
 * findings to the shared result. Design registers a DesignDB and its four entity managers under
 * ids derived from the design id. It links each device through a schematic connection, an entity
 * connection and an entity, and lists the devices in ObjectMap. Later tests add nets or devices
 * straight into those managers by the same ids.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck;
using Xunit;

namespace CADvizor.Tests.Reports
{
    // The design rule check, run as DrcExecutor runs it (the filter picks the checkers of the
    // chosen categories, each checks the document's objects into one result).
    public class DesignRuleCheckJobTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each fact, so each test gets its own document,
        /// and designs added by one test never reach another.
        /// </summary>
        private readonly DrcDocument _doc;

        public DesignRuleCheckJobTests()
        {
            EnglishCaptions.Install();
            _doc = new DrcDocument(null, "P1");
        }

        private void Design(string id, params (string id, string name)[] devices)
        {
            // Manager ids follow the pattern id-scm, id-ecm, id-em and id-um, which later tests
            // use to reach the managers of d1 directly.
            var d = new DesignDB { Id = id, Name = id.ToUpperInvariant(), SchematicConnMgrId = id + "-scm", EntityConnMgrId = id + "-ecm", EntityMgrId = id + "-em", DesignUsageMgrId = id + "-um" };
            _doc.DesignMap.Add(id, d);
            EntityManager schm = new EntityManager(), conn = new EntityManager(), ent = new EntityManager();
            _doc.ModelMgr.Add(d.SchematicConnMgrId, schm);
            _doc.ModelMgr.Add(d.EntityConnMgrId, conn);
            _doc.ModelMgr.Add(d.EntityMgrId, ent);
            _doc.ModelMgr.Add(d.DesignUsageMgrId, new EntityManager());
            var objects = new List<ObjectInfo>();
            foreach (var dev in devices)
            {
                // The three records chain by id: schematic conn dev.id points at entity conn
                // ec-dev.id, which points at entity e-dev.id.
                var s = new SchmConn(dev.id, "ec-" + dev.id) { Type = (int)EntityType.Device };
                var c = new EntityConn("e-" + dev.id) { Id = "ec-" + dev.id };
                var e = new DeviceEntity { Id = "e-" + dev.id, Name = dev.name };
                schm.Add(s);
                conn.Add(c);
                ent.Add(e);
                // ObjectInfo ties the design id to the entity, its two connections and its type.
                objects.Add(new ObjectInfo(id, e, c, s, EntityType.Device));
            }
            _doc.ObjectMap.Add(id, objects);
        }

        private List<DrcResultInfo> Run(DrcResultType category, params string[] rules)
        {
            // The same map goes to the filter and to every checker, so only the listed rules of
            // the one category run.
            var checkMap = new Dictionary<DrcResultType, List<string>> { { category, new List<string>(rules) } };
            DrcResult result = new DrcFilter(_doc).Filter(checkMap);
            // progress is passed by ref to each checker in turn and shared across the whole run.
            int progress = 0;
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            foreach (var checker in result.Checkers) checker.Do(worker, ref progress, result, checkMap);
            return result.ResultMap[category];
        }

        [Fact]
        public void DuplicateNamesAreFoundWithinADesignAndAcrossDesigns()
        {
            // d1 has F1 twice and F2 once, and d2 has F2 and F3. That gives one in-design
            // duplicate and one name shared across designs.
            Design("d1", ("a", "F1"), ("b", "F1"), ("c", "F2"));
            Design("d2", ("d", "F2"), ("e", "F3"));

            var rows = Run(DrcResultType.Naming, DrcList.DupNames);

            // Within d1: one row for F1, naming the other F1.
            var inDesign = rows.Where(r => r.Msg == _doc.Drm.DupNamesInDesign).ToList();
            var f1 = Assert.Single(inDesign);
            Assert.Equal("F1", f1.Enty.Name);
            Assert.Equal("d1", f1.DgnId);

            // Across designs: F2 of each design; F3 and the F1 pair of one design are no such case.
            var across = rows.Where(r => r.Msg == _doc.Drm.DupNamesDesigns).Select(r => r.DgnId + ":" + r.Enty.Name).OrderBy(x => x);
            Assert.Equal(new[] { "d1:F2", "d2:F2" }, across);
            // One in-design row plus two across-design rows makes three; F3 alone and the F1 pair
            // inside d1 add nothing across designs.
            Assert.Equal(3, rows.Count);
        }

        [Fact]
        public void NetWithDuplicateNameAndNoPinGetsBothFindings()
        {
            Design("d1");
            foreach (var id in new[] { "n1", "n2" })
            {
                // Two nets, n1 and n2, both named N1; each has a usage with one placement but no
                // connection to a pin.
                _doc.ModelMgr["d1-scm"].Add(new SchmConn(id, "ec-" + id) { Type = (int)EntityType.Net });
                _doc.ModelMgr["d1-ecm"].Add(new EntityConn("e-" + id) { Id = "ec-" + id });
                _doc.ModelMgr["d1-em"].Add(new EntityPack { Id = "e-" + id, Name = "N1", Type = (int)EntityType.Net });
                _doc.ModelMgr["d1-um"].Add(new CircuitDesignPackage.Manager.Usage("e-" + id, "ec-" + id, new CircuitDesignPackage.Manager.SchemUsageItem(id)));
            }

            var rows = Run(DrcResultType.Net, DrcList.DuplicateNetName, DrcList.NetToPinConnection);

            // The second N1 is a duplicate, and neither net is tied to a pin.
            Assert.Single(rows, r => r.Msg == _doc.Drm.DupNetName);
            // Both nets lack a pin, giving two DisconnNetPin rows, while a single DupNetName row
            // marks the second N1.
            Assert.Equal(2, rows.Count(r => r.Msg == _doc.Drm.DisconnNetPin));
        }

        [Fact]
        public void DeviceWithoutLibraryIsReportedPastOneWithoutPlacement()
        {
            Design("d1");
            foreach (var id in new[] { "x", "y" })
            {
                _doc.ModelMgr["d1-scm"].Add(new SchmConn(id, "ec-" + id) { Type = (int)EntityType.Device });
                _doc.ModelMgr["d1-ecm"].Add(new EntityConn("e-" + id) { Id = "ec-" + id });
                _doc.ModelMgr["d1-em"].Add(new DeviceEntity { Id = "e-" + id, Name = id.ToUpperInvariant(), Type = (int)EntityType.ElectricDevice });
            }
            // x is placed once; the usage of y lists no schematic placement.
            _doc.ModelMgr["d1-um"].Add(new CircuitDesignPackage.Manager.Usage("e-x", "ec-x", new CircuitDesignPackage.Manager.SchemUsageItem("x")));
            // y's usage carries only its ids and no SchemUsageItem.
            _doc.ModelMgr["d1-um"].Add(new CircuitDesignPackage.Manager.Usage { Id = "e-y", EntityConnectivityId = "ec-y" });

            var rows = Run(DrcResultType.ElectricDevice, DrcList.ElectricDevToLibraryConnection);

            // y, with no placement, yields no row, so the single finding is X, which is placed but
            // has no library.
            Assert.Equal("X", Assert.Single(rows).Enty.Name);
        }
    }
}
