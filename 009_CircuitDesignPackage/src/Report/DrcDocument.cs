using System.Collections.Generic;

#region Mongodb

using MongoRepository;

using MongoDB.Bson;

#endregion Mongodb

using NetDataPkg;

// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;

using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// State collected for one design rule check report. The plug, wire and library lookups below
    /// are keyed by line id.
    /// </summary>
    public class DrcDocument
    {
        public CircuitDesignPackage.Document.IApp App { get; set; }
        public bool LatestRevision { get; set; }

        public Dictionary<string, CircuitDesignPackage.Document.DesignDB> DesignMap { get; set; }

        public Dictionary<string, CircuitDesignPackage.Document.EntityManager> ModelMgr { get; set; }

        public Dictionary<string, List<ObjectInfo>> ObjectMap { get; set; }

        public CircuitDesignPackage.Document.EntityManager SharedEntyMgr { get; set; }
        public CircuitDesignPackage.Document.EntityManager SharedConnMgr { get; set; }

        public CircuitDesignPackage.Document.EntityManager HarnessMgr { get; set; }
        public CircuitDesignPackage.Document.EntityManager OptionMgr { get; set; }

        //for drc report
        //key : a line id, value : a plug 1 id
        public Dictionary<string, string> PlugIds {get; set;}

        //key : a line id, value : a wire id
        public Dictionary<string, string> WireIds { get; set; }

        //key : a line id, value : a plug 1 lib id
        public Dictionary<string, LibraryInfo> PlugLibs { get; set; }

        //key : a line id, value : a wire lib id
        public Dictionary<string, LibraryInfo> WireLibs { get; set; }

        public IList<ColorCodeElement> Colors { get; set; }

        public DrcResultMsg Drm { get; set; }

        public string ProjectName { get; set; }

        public double progressVal { get; set; }

        public Dictionary<string, string> MemoryMgrIds { get; set; }

        /// <summary>
        /// Every dictionary and list starts empty, so callers can add entries without null checks.
        /// SharedEntyMgr, SharedConnMgr, HarnessMgr and OptionMgr stay null until assigned.
        /// LatestRevision starts false and progressVal starts at 0.
        /// </summary>
        public DrcDocument(CircuitDesignPackage.Document.IApp app, string projectName)
        {
            this.App = app;
            this.ProjectName = projectName;
            DesignMap = new Dictionary<string, DesignDB>();
            ObjectMap = new Dictionary<string, List<ObjectInfo>>();
            ModelMgr = new Dictionary<string, EntityManager>();
            PlugIds = new Dictionary<string, string>();
            WireIds = new Dictionary<string, string>();
            PlugLibs = new Dictionary<string, LibraryInfo>();
            WireLibs = new Dictionary<string, LibraryInfo>();
            Colors = new List<ColorCodeElement>();
            Drm = new DrcResultMsg();
            MemoryMgrIds = new Dictionary<string, string>();
        }
    }
}
