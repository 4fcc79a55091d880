/*
 * Holds an open design in memory: its identity, the DesignDB record it came from, its sheet, five
 * entity managers and five report managers. The default constructor gives the sheet and every
 * manager a fresh empty instance, so none is null after construction. Building from a DesignDB
 * copies the identity fields and keeps the record by reference. The two-argument form also
 * replaces the default sheet with the one passed in.
 */
namespace CircuitDesignPackage.Document
{
	using CircuitDesignPackage.Manager;
	using CircuitDesignPackage.Report;

	using MongoRepository;

	using MsgPack.Serialization;

	public class Design : ICircuitEntity
	{
		public Design()
		{
			Id = Generator.NewId();
			ProjectId = string.Empty;
			DeriveId = string.Empty;
			Name = string.Empty;

			FromDB = null;

			Sheet = new CircuitSheet();
			EntityMgr = new EntityManager();
			EntityConnMgr = new EntityManager();
			SchematicConnMgr = new EntityManager();
			UsageMgr = new EntityManager();
			UnitRequestMgr = new EntityManager();

			WireListMgr = new ReportManager();
			ConnectorListMgr = new ReportManager();
			OptionListMgr = new ReportManager();
			PartnumberListMgr = new ReportManager();
			SymbolListMgr = new ReportFigureManager();
		}

		public Design(DesignDB ddb) : this()
		{
			Id = ddb.Id;
			ProjectId = ddb.ProjectId;
			// The record's field is named DerivedId, while this class names it DeriveId.
			DeriveId = ddb.DerivedId;
			Name = ddb.Name;

			// FromDB holds the same record object, not a copy, so later changes to that record are
			// seen here too.
			FromDB = ddb;
		}

		public Design(DesignDB ddb, CircuitSheet sheet) : this(ddb)
		{
			// The passed sheet is stored as is, not copied, so edits made through this design
			// reach the caller's instance.
			Sheet = sheet;
		}

		/// <summary>
		/// Identity comes from design's own fields, and FromDB is shared by reference.
		/// Managers and sheet are deep-copied.
		/// </summary>
		public Design(Design design) : this()
		{
			// this() first builds empty managers and a sheet; the lines below replace them with
			// new ones constructed from the source's.
			Id = design.Id;
			ProjectId = design.ProjectId;
			DeriveId = design.DeriveId;
			Name = design.Name;
			FromDB = design.FromDB;

			Sheet = new CircuitSheet(design.Sheet);
			EntityMgr = new EntityManager(design.EntityMgr);
			EntityConnMgr = new EntityManager(design.EntityConnMgr);
			SchematicConnMgr = new EntityManager(design.SchematicConnMgr);
			UsageMgr = new EntityManager(design.UsageMgr);
			UnitRequestMgr = new EntityManager(design.UnitRequestMgr);

			WireListMgr = new ReportManager(design.WireListMgr);
			ConnectorListMgr = new ReportManager(design.ConnectorListMgr);
			OptionListMgr = new ReportManager(design.OptionListMgr);
			PartnumberListMgr = new ReportManager(design.PartnumberListMgr);
			SymbolListMgr = new ReportFigureManager(design.SymbolListMgr);
		}

		public string Id { get; set; }

		public string ProjectId
		{
			get;
			set;
		}

		public string DeriveId
		{
			get;
			set;
		}

		public string Name { get; set; }

		public DesignDB FromDB
		{
			get;
			set;
		}


		public CircuitSheet Sheet
		{
			get;
			set;
		}

	
		public EntityManager EntityMgr
		{
			get;
			set;
		}

		public EntityManager EntityConnMgr
		{
			get;
			set;
		}

		public EntityManager SchematicConnMgr
		{
			get;
			set;
		}

		public EntityManager UsageMgr
		{
			get;
			set;
		}

		public EntityManager UnitRequestMgr
		{
			get;
			set;
		}

		public ReportManager WireListMgr
		{
			get;
			set;
		}

		public ReportManager ConnectorListMgr
		{
			get;
			set;
		}

		public ReportManager OptionListMgr
		{
			get;
			set;
		}

		public ReportManager PartnumberListMgr
		{
			get;
			set;
		}

		public ReportFigureManager SymbolListMgr
		{
			get;
			set;
		}
	}
}
