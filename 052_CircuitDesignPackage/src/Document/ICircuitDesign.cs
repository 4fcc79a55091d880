/*
 * Declares one open diagram: its id and name, the documents, sheet, presentor and object tree
 * behind it, and its owning project and app. It also holds a GuiLabs.Undo ActionManager, entity
 * managers that track removed, created, shared-pin and name-edit entities, and dirty flags for
 * tree regeneration and saving.
 */
using CircuitDesignPackage.Entity;
using ZenbeNex;
using GuiLabs.Undo;
using System.Collections.Generic;
using CircuitDesignPackage.Misc;

namespace CircuitDesignPackage.Document {
    public interface ICircuitDesign {
        string Id { get; set; }
        string Name { get; set; }
        Design CDocument { get; set; }
        SymbolDocument SymDocument { get; set; }
        CircuitSheet Sheet { get; set; }
        ICadPresentor Presentor { get; set; }
        IDesignTree ObjectTree { get; set; }
        IProject Project { get; set; }
        /// <summary>
        /// App, ActionManager and BatchActionPool have no setter, so holders can read them but not
        /// replace them.
        /// </summary>
        IApp App { get; }
        ActionManager ActionManager { get; }
        EntityManager RemovedEntities { get; set; }
        EntityManager CreatedEntities { get; set; }
        EntityManager SharedPinNumberMgr { get; set; }
        EntityManager ObjectEditNameMgr { get; set; }

        bool UpdateCreationPinCount(string entityId, int count);
        void SetPinContainer(ICircuitEntity ent);
        string PinNameAndIncreaseCount(string entityId); //< Name + num --> name with suffix
        BatchActions BatchActionPool { get; }
        Dictionary<string, string> MinDistSegmentIdPerWireSchm { get; set; }
        Dictionary<string, int> RemovedSharedConductorEntityIds { get; set; } //< the number is count of shared connectors removed
        // entityId-EntityType list
        Dictionary<string, int> FirstCreationThenConvertSharedIds { get; set; }
        Dictionary<string, string> ExecuteIds { get; set; }

        /// <summary>
        /// Dirty flags for the object, share and request trees; the share tree has separate Regen
        /// and Refresh flags.
        /// </summary>
        bool NeedToRegenDesignTreeDirty { get; set; }
        bool NeedToRegenShareTreeDirty { get; set; }
        bool NeedToRefreshShareTreeDirty { get; set; }
        bool NeedToRefreshRequestTreeDirty { get; set; }

        bool EnableSaveDirty { get; set; }
        bool EnforceSaveDirty { get; set; }

        bool ReadOnly { get; set; }

        /// <summary>
        /// Overloads: one names the report manager by key, the other hands over a ReportFactory
        /// such as the one IProject.CacheReportFactory holds; both take the app id.
        /// </summary>
        bool SetDiagramReportManager(string managerKey, string appId);

        bool SetDiagramReportManager(Report.ReportFactory cacheFactory, string appId);

        ICircuitDesign Copy();
    }
}
