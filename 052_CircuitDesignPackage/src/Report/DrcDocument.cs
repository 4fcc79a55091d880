/*
 * Holds everything one design-rule check run needs, kept together in one object. It stores the
 * designs and their entity managers by id, object information lists by key, the shared entity,
 * shared connection, harness and option managers, and connector and wire library lookups. It also
 * keeps the color codes, the localized result messages and the project name. The constructor
 * creates every dictionary and list empty. App and the project name come from the constructor
 * arguments; the four shared managers stay null until assigned. FindConnectorLibrary and
 * FindWireLibrary resolve an entity pack's LibraryId against the loaded library maps and return
 * null instead of throwing when anything is missing.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using NetDataPkg;
using NetDataPkg.NewLibData;
using System.Collections.Generic;
using static CircuitDesignPackage.Document.EntityManager;

namespace CircuitDesignPackage.Report
{
    public class DrcDocument
    {
        public IApp App { get; set; }
        public bool LatestRevision { get; set; }
        public Dictionary<string, DesignDB> DesignMap { get; set; }
        public Dictionary<string, EntityManager> ModelMgr { get; set; }

        public Dictionary<string, List<ObjectInfo>> ObjectMap { get; set; }

        public EntityManager SharedEntyMgr { get; set; }
        public EntityManager SharedConnMgr { get; set; }
        public EntityManager HarnessMgr { get; set; }
        public EntityManager OptionMgr { get; set; }
        public Dictionary<string, string> ConnectorLibIds { get; set; }
        public Dictionary<string, string> WireLibIds { get; set; }
        public Dictionary<string, Connector> ConnectorLibs { get; set; }
        public Dictionary<string, Wire> WireLibs { get; set; }
        // grafted from the 009 copy (for the drc report): key a line id, value a plug 1 id / a wire id
        public Dictionary<string, string> PlugIds { get; set; }
        public Dictionary<string, string> WireIds { get; set; }
        public Dictionary<string, CircuitDesignPackage.Data.LibraryInfo> PlugLibs { get; set; } // key a line id, value a plug 1 library
        public IList<ColorCodeElement> Colors { get; set; }
        /// <summary>
        /// Created with the document, so every caption is loaded through the localizer when the
        /// DrcDocument is constructed.
        /// </summary>
        public DrcResultMsg Drm { get; set; }
        public string ProjectName { get; set; }

        /// <summary>
        /// Starts at 0; nothing in this class changes it.
        /// </summary>
        public double progressVal { get; set; }

        public Dictionary<string, string> MemoryMgrIds { get; set; }

        public DrcDocument(IApp app, string projectName)
        {
            App = app;
            ProjectName = projectName;
            DesignMap = new Dictionary<string, DesignDB>();
            ObjectMap = new Dictionary<string, List<ObjectInfo>>();
            ModelMgr = new Dictionary<string, EntityManager>();
            ConnectorLibIds = new Dictionary<string, string>();
            WireLibIds = new Dictionary<string, string>();
            PlugIds = new Dictionary<string, string>();
            WireIds = new Dictionary<string, string>();
            PlugLibs = new Dictionary<string, CircuitDesignPackage.Data.LibraryInfo>();
            ConnectorLibs = new Dictionary<string, Connector>();
            WireLibs = new Dictionary<string, Wire>();
            Colors = new List<ColorCodeElement>();
            Drm = new DrcResultMsg();
            MemoryMgrIds = new Dictionary<string, string>();
        }

        /// <summary>
        /// Returns null when the pack, the map or the LibraryId is null, or when the id is not
        /// loaded; otherwise it returns the connector stored under that LibraryId.
        /// </summary>
        public Connector FindConnectorLibrary(CircuitDesignPackage.Entity.EntityPack ep)
        {
            if (ep == null || ConnectorLibs == null || ep.LibraryId == null) return null;
            if (!ConnectorLibs.ContainsKey(ep.LibraryId)) return null;
            return ConnectorLibs[ep.LibraryId];
        }

        /// <summary>
        /// Same lookup as FindConnectorLibrary, against WireLibs.
        /// </summary>
        public Wire FindWireLibrary(CircuitDesignPackage.Entity.EntityPack ep)
        {
            if (ep == null || WireLibs == null || ep.LibraryId == null) return null;
            if (!WireLibs.ContainsKey(ep.LibraryId)) return null;
            return WireLibs[ep.LibraryId];
        }
    }
}
