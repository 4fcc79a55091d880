/*
 * Holds one circuit design: its id, project and derive ids, name, an optional source DesignDB
 * record, a CircuitSheet, five EntityManager instances and five report managers. The parameterless
 * constructor generates a new id and gives every string an empty value and every sheet and manager
 * a new instance. The other constructors chain to it and then overwrite members, so none of those
 * members is left null unless a null is passed in. Building from a DesignDB takes its identifiers
 * and keeps a reference to it, and the copy constructor rebuilds each sheet and manager from the
 * source design's instances.
 */
namespace CircuitDesignPackage.Document
{
    public class Design : ICircuitEntity
    {
        #region Constructor
        public Design()
        {
            // A generated id is the default, so each new design is distinct until a constructor
            // overwrites Id.
            Id = Generator.NewId();
            ProjectId = string.Empty;
            DeriveId = string.Empty;
            Name = string.Empty;
            // Null means the design was not built from a DesignDB record; only the DesignDB
            // constructors and the copy constructor set it.
            FromDB = null;
            Sheet = new CircuitSheet();
            EntityMgr = new EntityManager();
            EntityConnMgr = new EntityManager();
            SchematicConnMgr = new EntityManager();
            UsageMgr = new EntityManager();
            UnitRequestMgr = new EntityManager();
            WireListMgr = new CircuitDesignPackage.Report.ReportManager();
            ConnectorListMgr = new CircuitDesignPackage.Report.ReportManager();
            OptionListMgr = new CircuitDesignPackage.Report.ReportManager();
            PartnumberListMgr = new CircuitDesignPackage.Report.ReportManager();
            SymbolListMgr = new CircuitDesignPackage.Report.ReportFigureManager();
        }

        /// <summary>
        /// Chaining to this() first ensures the sheet and managers exist before identity is copied;
        /// DeriveId is read from ddb.DerivedId.
        /// </summary>
        public Design(DesignDB ddb) : this()
        {
            Id = ddb.Id;
            ProjectId = ddb.ProjectId;
            DeriveId = ddb.DerivedId;
            Name = ddb.Name;
            FromDB = ddb;
        }

        /// <summary>
        /// The given sheet replaces the empty one made by this(); passing null leaves Sheet null.
        /// </summary>
        public Design(DesignDB ddb, CircuitSheet sheet) : this(ddb)
        {
            Sheet = sheet;
        }

        /// <summary>
        /// Id, ProjectId, DeriveId and Name come from design's own properties, and FromDB is shared
        /// by reference. The sheet and managers are then rebuilt from design's instances.
        /// </summary>
        public Design(Design design) : this()
        {
            // The generated Id from this() is replaced, so the copy keeps design's Id rather than
            // getting a new one.
            Id = design.Id;
            ProjectId = design.ProjectId;
            DeriveId = design.DeriveId;
            Name = design.Name;
            FromDB = design.FromDB;
            // Sheet and managers are new objects, so reassigning one on the copy leaves design's
            // property untouched, unlike FromDB.
            Sheet = new CircuitSheet(design.Sheet);
            EntityMgr = new EntityManager(design.EntityMgr);
            EntityConnMgr = new EntityManager(design.EntityConnMgr);
            SchematicConnMgr = new EntityManager(design.SchematicConnMgr);
            UsageMgr = new EntityManager(design.UsageMgr);
            UnitRequestMgr = new EntityManager(design.UnitRequestMgr);
            WireListMgr = new CircuitDesignPackage.Report.ReportManager(design.WireListMgr);
            ConnectorListMgr = new CircuitDesignPackage.Report.ReportManager(design.ConnectorListMgr);
            OptionListMgr = new CircuitDesignPackage.Report.ReportManager(design.OptionListMgr);
            PartnumberListMgr = new CircuitDesignPackage.Report.ReportManager(design.PartnumberListMgr);
            SymbolListMgr = new CircuitDesignPackage.Report.ReportFigureManager(design.SymbolListMgr);
        }
        #endregion
        #region Property
        public string Id { get; set; }
        public string ProjectId { get; set; }
        public string DeriveId { get; set; }
        public string Name { get; set; }

        public DesignDB FromDB { get; set; }
        public CircuitSheet Sheet { get; set; }

        public EntityManager EntityMgr { get; set; }
        public EntityManager EntityConnMgr { get; set; }
        public EntityManager SchematicConnMgr { get; set; }
        public EntityManager UsageMgr { get; set; }
        public EntityManager UnitRequestMgr { get; set; }

        public CircuitDesignPackage.Report.ReportManager WireListMgr { get; set; }
        public CircuitDesignPackage.Report.ReportManager ConnectorListMgr { get; set; }
        public CircuitDesignPackage.Report.ReportManager OptionListMgr { get; set; }
        public CircuitDesignPackage.Report.ReportManager PartnumberListMgr { get; set; }

        public CircuitDesignPackage.Report.ReportFigureManager SymbolListMgr { get; set; }
        #endregion
    }
}
