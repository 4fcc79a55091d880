/*
 * Tests two name checks in BoolQueries. AllowNameRules says whether a candidate name fits the
 * automatic pattern for an entity type in a design. ExistSameName reports through DupType whether
 * some other entity already holds a name. The second group starts each test from a fresh project
 * with design d1 and a registry from ObjectCreationManager.DefaultManager, in which DEV1 is
 * already recorded for entity e1 of d1. Each test then places, removes or shares e1 and checks the
 * resulting DupType.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using Xunit;

namespace CADvizor.Tests.CircuitDesign
{
    // Automatic names follow "prefix + number"; wires take the design's harness code as prefix
    // when the design has one.
    public class NamingPatternRuleTests
    {
        [Fact]
        public void NamesFollowThePrefixOfTheirTypeAndThenADigit()
        {
            var project = new SmallProject();
            var design = project.AddDesign("d1");
            // DEV12 passes: the Device prefix followed by digits. DEVA fails on a letter after the
            // prefix, DE is shorter than the prefix, and CONN1 lacks the DEV prefix. The empty
            // name fails too.
            Assert.True(BoolQueries.AllowNameRules(design, EntityType.Device, "DEV12"));
            Assert.False(BoolQueries.AllowNameRules(design, EntityType.Device, "DEVA"));
            Assert.False(BoolQueries.AllowNameRules(design, EntityType.Device, "DE"));
            Assert.False(BoolQueries.AllowNameRules(design, EntityType.Device, "CONN1"));
            Assert.False(BoolQueries.AllowNameRules(design, EntityType.Device, ""));
            // A type without a creation rule has no automatic names.
            Assert.False(BoolQueries.AllowNameRules(design, EntityType.MemoText, "DEV1"));
        }

        [Fact]
        public void WiresUseTheHarnessCodeOfTheDesignAsPrefix()
        {
            var project = new SmallProject();
            var design = project.AddDesign("d1");
            // With no harness code set on the design, wires fall back to the WIRE prefix.
            Assert.True(BoolQueries.AllowNameRules(design, EntityType.Wire, "WIRE3"));
            // Once FromDB.Code is set to HB, HB becomes the only wire prefix, so the earlier WIRE3
            // is now rejected.
            design.CDocument.FromDB.Code = "HB";
            Assert.True(BoolQueries.AllowNameRules(design, EntityType.Wire, "HB3"));
            Assert.False(BoolQueries.AllowNameRules(design, EntityType.Wire, "WIRE3"));
        }
    }

    // Renaming checks whether another live entity already holds the name: design-only holders
    // clash as General, shared ones as Shared; the entity itself, removed entities and unused
    // shared ones do not count.
    public class NameExistenceRuleTests
    {
        private readonly SmallProject _project = new SmallProject();
        private readonly SmallDesign _design;
        private readonly ObjectCreationManager _names = ObjectCreationManager.DefaultManager("db");

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own project, design d1
        /// and registry entry.
        /// </summary>
        public NameExistenceRuleTests()
        {
            _design = _project.AddDesign("d1");
            // This registry record ties DEV1 to e1 in d1. It is the holder every test checks
            // against, even in tests where e1 itself is never placed in the design.
            _names.CreationInfos[EntityType.Device].AddItem("DEV1", new NameLinkInfo("e1") { DesignId = "d1" });
        }

        /// <summary>
        /// Asks whether giving the Device name to entityId clashes in d1, looking holders up
        /// through _names.
        /// </summary>
        private DupType Check(string entityId, string name)
        {
            return BoolQueries.ExistSameName(_design, entityId, EntityType.Device, name, _names);
        }

        /// <summary>
        /// Adds both the EntityPack carrying the name and a Usage with the same id to the design.
        /// </summary>
        private void PlaceInDesign(string id, string name)
        {
            _design.CDocument.EntityMgr.Add(new EntityPack { Id = id, Name = name, Type = (int)EntityType.Device });
            _design.CDocument.UsageMgr.Add(new Usage { Id = id });
        }

        [Fact]
        public void ANameHeldByAnotherEntityInALiveDesignClashes()
        {
            // With e1 placed as DEV1, another entity (e2) clashes as General. e1 renaming to its
            // own name gives Empty, and the unheld name DEV2 gives Empty as well.
            PlaceInDesign("e1", "DEV1");
            Assert.Equal(DupType.General, Check("e2", "DEV1"));
            Assert.Equal(DupType.Empty, Check("e1", "DEV1"));
            Assert.Equal(DupType.Empty, Check("e2", "DEV2"));
        }

        [Fact]
        public void AHolderRemovedFromItsDesignNoLongerCounts()
        {
            // e1 is only listed among the design's removed entities here. With that entry, the
            // registry record for DEV1 no longer produces a clash.
            _design.RemovedEntities.Add(new EntityPack { Id = "e1", Name = "DEV1" });
            Assert.Equal(DupType.Empty, Check("e2", "DEV1"));
        }

        [Fact]
        public void ANameHeldByASharedEntityClashesAsShared()
        {
            // e1 is entered in both the memory and the database share managers, which turns its
            // registered name into a Shared clash.
            _project.ShareConnMgrFromMemory.Add(new ShareConn("e1"));
            _project.ShareConnMgrFromDB.Add(new ShareConn("e1"));
            Assert.Equal(DupType.Shared, Check("e2", "DEV1"));
        }

        [Fact]
        public void ANewlySharedEntityCountsOnlyWhileItIsUsed()
        {
            // Here e1 is shared only in memory, with its own EntityPack named DEV1. Without any
            // usage count it does not clash.
            var share = new ShareConn("e1");
            _project.ShareConnMgrFromMemory.Add(share);
            _project.ShareEntityMgrFromMemory.Add(new EntityPack { Id = "e1", Name = "DEV1", Type = (int)EntityType.Device });
            Assert.Equal(DupType.Empty, Check("e2", "DEV1"));

            // Recording one use of the share in d1 makes DEV1 clash as Shared for e2. e1 asking
            // for its own name still gets Empty.
            share.UsedSchemCountPerDesignMap.Add("d1", 1);
            Assert.Equal(DupType.Shared, Check("e2", "DEV1"));
            Assert.Equal(DupType.Empty, Check("e1", "DEV1"));
        }
    }
}
