/*
 * Wraps one open design or symbol document together with its CAD presentor, its undo action
 * manager, and the per-session managers and flags that editing fills. The action manager is shared
 * with the presentor's figure container, so edits made on the canvas land on the same undo stack,
 * and each change to that stack refreshes the application's document toolbar. Pin naming reads and
 * increments a per-entity pin counter, falling back to the project's shared pin managers for
 * entities outside this design. Report managers are looked up from a report factory by a key
 * stored on the design's database record, and Copy builds a separate design under a new id.
 */
using System;
using System.Text;
using System.Collections.Generic;
using MongoRepository;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Entity.Pin; (no file declares this namespace)
// using CircuitDesignPackage.Entity.Design; (no file declares this namespace)
// using CircuitDesignPackage.Entity.Jobs; (no file declares this namespace)
// using CircuitDesignPackage.Entity.Schematic; (no file declares this namespace)
using CircuitDesignPackage.Entity.MFG;
// using CircuitDesignPackage.Entity.Usage; (no file declares this namespace)
// using CircuitDesignPackage.Entity.AL; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Manager.ObjectId; (no file declares this namespace)
// using CircuitDesignPackage.Jobs; (no file declares this namespace)
// using CircuitDesignPackage.Commands; (no file declares this namespace)
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using CircuitDesignPackage.Manager;
using ZenbeNex.View;
using CircuitDesignPackage.Report;
// using CircuitDesignPackage.Connectivity.Pin; (no file declares this namespace)
// using CircuitDesignPackage.Entity.Interconnect; (no file declares this namespace)
// using CircuitDesignPackage.Report.Item; (no file declares this namespace)
using NetDataPkg;
using CommPackage;

namespace CircuitDesignPackage.Document
{
    public class CircuitDesign : ICircuitDesign
    {
        /// <summary>
        /// Chains to the three-argument constructor with no app, document or presentor, so every
        /// collection and flag is still created.
        /// </summary>
        public CircuitDesign()
            : this(null, null, null)
        {
        }

        /// <summary>
        /// The chained constructor has already created the managers and hooked up the action
        /// manager. This body then adopts the presentor's Id and shares the same action manager
        /// with its figure container. presentor must be non-null, because its Id is read before the
        /// later null check.
        /// </summary>
        public CircuitDesign(ZenbeNex.ICadPresentor presentor)
            : this()
        {
            this.Id = presentor.Id;
            this.Presentor = presentor;
            if (Presentor != null)
            {
                if (Presentor.FigureContainer != null)
                    Presentor.FigureContainer.ActionManager = _actionMgr;
            }

            ActionManager = _actionMgr;
        }
        /// <summary>
        /// Created once per instance by the field initializer; every constructor hands this same
        /// instance to ActionManager and to the presentor's figure container.
        /// </summary>
        GuiLabs.Undo.ActionManager _actionMgr = new ActionManager();

        /// <summary>
        /// When a document is given, its id and name are used, and the presentor is given the
        /// document id so both refer to the same design. Every manager, map and flag is created
        /// here, which is why the other constructors chain to this one.
        /// </summary>
        public CircuitDesign(IApp app, Design document, ICadPresentor presentor)
        {
            _app = app;

            if (document != null)
            {
                Id = document.Id;
                Name = document.Name;
            }
 
            this.CDocument = document;
            
            Presentor = presentor;
            if (Presentor != null)
            {
                if (document != null) Presentor.Id = document.Id;
                if (Presentor.FigureContainer != null)
                    Presentor.FigureContainer.ActionManager = _actionMgr;
            }

            ActionManager = _actionMgr;

            RemovedEntities = new EntityManager();
            CreatedEntities = new EntityManager();
            SharedPinNumberMgr = new EntityManager();
            ObjectEditNameMgr = new EntityManager();
            TempPinContainerMgr = new EntityManager();
            BatchActionPool = new BatchActions();

            MinDistSegmentIdPerWireSchm = new Dictionary<string, string>();
            RemovedSharedConductorEntityIds = new Dictionary<string, int>();
            FirstCreationThenConvertSharedIds = new Dictionary<string, int>();
            ExecuteIds = new Dictionary<string, string>();

            // All dirty flags and ReadOnly start false, so a new design reports nothing to
            // regenerate, refresh or save.
            this.NeedToRegenDesignTreeDirty = false;
            this.NeedToRegenShareTreeDirty = false;
            this.NeedToRefreshShareTreeDirty = false;
            this.NeedToRefreshRequestTreeDirty = false;
            this.EnableSaveDirty = false;
            this.EnforceSaveDirty = false;
            this.ReadOnly = false;

            // Every change to the undo collection runs m_actionMgr_CollectionChanged.
            _actionMgr.CollectionChanged += new EventHandler(m_actionMgr_CollectionChanged);
        }

        /// <summary>
        /// Refreshes the toolbars for the app's active design, which need not be this one. It does
        /// nothing when the design has no app, as with the parameterless and presentor-only
        /// constructors.
        /// </summary>
        void m_actionMgr_CollectionChanged(object sender, EventArgs e)
        {
            if (App == null) return;
            ICircuitDesign design = App.ActiveDesign as ICircuitDesign;
            App.UpdateDocumentToolbarUIs(design);

        }

        IApp _app = null;

        public string Id { get; set; }

        public string Name { get; set; }
        public IApp App { get { return _app; } }

        //document base design
        public Design CDocument { get; set; }

        private SymbolDocument _symDocument = null;
        /// <summary>
        /// Setting a non-null symbol document copies its Id and Name onto this design and its Id
        /// onto the presentor; setting null leaves both unchanged.
        /// </summary>
        public SymbolDocument SymDocument
        {
            get { return _symDocument; }
            set
            {
                _symDocument = value;
                if (_symDocument != null)
                {
                    Id = _symDocument.Id;
                    if (Presentor != null) Presentor.Id = _symDocument.Id;
                    Name = _symDocument.Name;
                }
            }
        }

        /// <summary>
        /// Reads the sheet from the design document first, and from the symbol document only when
        /// there is no design document. Writing sets the sheet on whichever of the two is present,
        /// or on both if both are present.
        /// </summary>
        public CircuitSheet Sheet
        {
            get
            {
                if (CDocument != null) return CDocument.Sheet;
                if (SymDocument != null) return SymDocument.Sheet;
                return null;
            }
            set
            {
                if (CDocument != null) CDocument.Sheet = value;
                if (SymDocument != null) SymDocument.Sheet = value;
            }
        }

        //cad control
        public ZenbeNex.ICadPresentor Presentor { get; set; }
        public IProject Project { get; set; }

        public IDesignTree ObjectTree { get; set; }

        public GuiLabs.Undo.ActionManager ActionManager { get; set; }

        public EntityManager RemovedEntities { get; set; }

        public EntityManager CreatedEntities { get; set; }

        public EntityManager SharedPinNumberMgr { get; set; }

        public EntityManager ObjectEditNameMgr { get; set; }

        private EntityManager TempPinContainerMgr { get; set; }

        //collect some information according to operations
        public BatchActions BatchActionPool { get; private set; }

        public Dictionary<string, string> MinDistSegmentIdPerWireSchm { get; set; }
        public Dictionary<string, int> RemovedSharedConductorEntityIds { get; set; }
        public Dictionary<string, int> FirstCreationThenConvertSharedIds { get; set; }
        public Dictionary<string, string> ExecuteIds { get; set; }

        public bool NeedToRegenDesignTreeDirty { get; set; }
        public bool NeedToRegenShareTreeDirty { get; set; }
        public bool NeedToRefreshShareTreeDirty { get; set; }
        public bool NeedToRefreshRequestTreeDirty { get; set; }
        public bool EnableSaveDirty { get; set; }
        public bool EnforceSaveDirty { get; set; }
        public bool ReadOnly { get; set; }


        #region Pin name relevance
        /// <summary>
        /// Copies the stored pin count onto ent when the temporary manager holds an entry with the
        /// same id; both objects are treated as IPinContainer.
        /// </summary>
        public void SetPinContainer(ICircuitEntity ent)
        {
            if (TempPinContainerMgr.Entities.ContainsKey(ent.Id))
            {
                (ent as IPinContainer).NumOfPinCreated = (TempPinContainerMgr.Entities[ent.Id] as IPinContainer).NumOfPinCreated;
            }
        }

        /// <summary>
        /// Returns the name for the next pin of entityId and records the new count. A design entity
        /// whose counter reads zero first takes the stored count from TempPinContainerMgr. An
        /// entity not in this design is looked up among the project's pin managers. For example, a
        /// counter of 3 gives count 4, which is written back through UpdateCreationPinCount and
        /// passed to Project.PinName. Returns an empty string when no container is found.
        /// </summary>
        public string PinNameAndIncreaseCount(string entityId)
        {
            IPinContainer pinContainer = null;

            if (CDocument.EntityMgr.Entities.ContainsKey(entityId))
            {
                pinContainer = CDocument.EntityMgr.Entities[entityId] as IPinContainer;

                if (pinContainer.NumOfPinCreated == 0)  // in case of Undo or Redo
                {
                    if (TempPinContainerMgr.Entities.ContainsKey(entityId))
                    {
                        IPinContainer tempPinContainer = TempPinContainerMgr.Entities[entityId] as IPinContainer;
                        pinContainer.NumOfPinCreated = tempPinContainer.NumOfPinCreated;
                    }
                }
            }
            else
            {
                pinContainer = Project.FindPinManager(entityId, true);
            }

            if (pinContainer == null) return string.Empty;

            int count = pinContainer.NumOfPinCreated + 1; // zero base
            UpdateCreationPinCount(entityId, count);

            return Project.PinName(count);
        }

        /// <summary>
        /// Writes count onto the design entity and returns true. It returns false when the entity
        /// is in the design but is not a pin container, and also returns false after handing the
        /// update to the project for entities outside the design.
        /// </summary>
        public bool UpdateCreationPinCount(string entityId, int count)
        {
            IPinContainer pinContainer = null;
            if (CDocument.EntityMgr.Entities.ContainsKey(entityId))
            {
                pinContainer = CDocument.EntityMgr.Entities[entityId] as IPinContainer;
                
                if(pinContainer==null)return false;
                
                pinContainer.NumOfPinCreated = count;

                return true;
            }

            Project.UpdatePinCreationCount(entityId, count);
            return false;
        }
        #endregion

        /// <summary>
        /// Handles only the Wdm app, and only when there is a project and a database record. The
        /// key is saved on the record's ItemCode first, because the overload below reads the key
        /// from there rather than from its arguments.
        /// </summary>
        public bool SetDiagramReportManager(string managerKey, string appId)
        {
            if (!appId.Equals(Apps.Wdm.ToString())) return false;
            if (Project == null) return false;
            if (CDocument.FromDB == null) return false;

            CDocument.FromDB.ItemCode = managerKey;

            ReportFactory cacheFactory = Project.CacheReportFactory;

            return SetDiagramReportManager(cacheFactory, appId);
        }

        /// <summary>
        /// Looks up the wire, connector, part-number, option and symbol list managers for the
        /// record's ItemCode in the factory, and links each one to its id stored on the record.
        /// Each assignment must come before its SetLinkIds call, since that call is made on the
        /// newly assigned manager. Returns false without changes for another app, a null factory or
        /// a missing record.
        /// </summary>
        public bool SetDiagramReportManager(ReportFactory cacheFactory, string appId)
        {
            if (!appId.Equals(Apps.Wdm.ToString())) return false;
            if (cacheFactory == null) return false;
            if (CDocument.FromDB == null) return false;

            DesignDB designDB = CDocument.FromDB;
            string managerKey = designDB.ItemCode;

            CDocument.WireListMgr = cacheFactory.FindManager(cacheFactory.WireList, managerKey);
            CDocument.WireListMgr.SetLinkIds(designDB.WireListMgrId, designDB);

            CDocument.ConnectorListMgr = cacheFactory.FindManager(cacheFactory.ConnectorList, managerKey);
            CDocument.ConnectorListMgr.SetLinkIds(designDB.ConnectorListMgrId, designDB);

            CDocument.PartnumberListMgr = cacheFactory.FindManager(cacheFactory.PartNumberList, managerKey);
            CDocument.PartnumberListMgr.SetLinkIds(designDB.PartnumberListMgrId, designDB);

            CDocument.OptionListMgr = cacheFactory.FindManager(cacheFactory.OptionList, managerKey);
            CDocument.OptionListMgr.SetLinkIds(designDB.OptionListMgrId, designDB);

            CDocument.SymbolListMgr = cacheFactory.FindFigureManager(cacheFactory.SymbolList, managerKey);
            CDocument.SymbolListMgr.SetLinkIds(designDB.SymbolListMgrId, designDB);

            return true;
        }

        /// <summary>
        /// Duplicates the design document and the figure container under one new id, shared by the
        /// design, its database record and a new CadControl. The copy is built by the
        /// three-argument constructor, so it gets its own action manager, empty session managers
        /// and cleared flags. Project and ObjectTree are not carried over.
        /// </summary>
        public ICircuitDesign Copy()
        {
            string newId = Generator.NewId();
            Design newDesign = new Design(CDocument);
            newDesign.Id = newId;
            if(newDesign.FromDB!=null)newDesign.FromDB.Id = newId;
            
            CadControl cad = new CadControl() { Id = newId };
            cad.FigureContainer =
                (Presentor.FigureContainer as BasicFigureContainer).Copy(cad) as IFigureContainer;
            CircuitDesign copyDesign = new CircuitDesign(App, newDesign, cad);

            return copyDesign;
        }

        /// <summary>
        /// Builds a text dump with one section per manager, each headed by its entry count. Entries
        /// that are not of the section's expected type are left out of the listing but are still
        /// counted in the heading. The edit-name section prints each key-value pair as is.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("ID : " + Id);
            sb.AppendLine(" Name : " + Name);

            EntityManager entMgr = CDocument.EntityMgr;
            EntityManager entConnMgr = CDocument.EntityConnMgr;
            EntityManager schmConnMgr = CDocument.SchematicConnMgr;
            EntityManager usageMgr = CDocument.UsageMgr;

            EntityManager newEntityMgr = this.CreatedEntities;
            EntityManager removedEntityMgr = this.RemovedEntities;
            EntityManager objEditNameMgr = this.ObjectEditNameMgr;

            sb.AppendLine("---------------- Entity(" + entMgr.Entities.Count + ") ------------");
            foreach (var kvp in entMgr.Entities)
            {
                var value = kvp.Value;
                EntityPack ent = value as EntityPack;
                if (ent != null)
                {
                    sb.AppendLine(ent.ToString());
                }
                else
                    continue;
            }
            sb.AppendLine("----------------------------------------------------------------");
            sb.AppendLine();
            sb.AppendLine("--------------- Connectivity(" + entConnMgr.Entities.Count + ") -------");
            foreach (var kvp in entConnMgr.Entities)
            {
                var value = kvp.Value;
                EntityConn ent = value as EntityConn;
                if (ent != null)
                {
                    sb.AppendLine(ent.ToString());
                }
                else
                    continue;
            }
            sb.AppendLine("----------------------------------------------------------------");
            sb.AppendLine();

            sb.AppendLine("---------------- Schm(" + schmConnMgr.Entities.Count + ") --------------");
            foreach (var kvp in schmConnMgr.Entities)
            {
                var value = kvp.Value;
                CircuitDesignPackage.Connectivity.SchmConn ent = value as CircuitDesignPackage.Connectivity.SchmConn;
                if (ent != null)
                {
                    sb.AppendLine(ent.ToString());
                }
                else
                    continue;
            }
            sb.AppendLine("----------------------------------------------------------------");
            sb.AppendLine();

            sb.AppendLine("--------------- Usage(" + usageMgr.Entities.Count + ") --------------");
            foreach (var kvp in usageMgr.Entities)
            {
                var value = kvp.Value;
                CircuitDesignPackage.Manager.Usage ent = value as CircuitDesignPackage.Manager.Usage;
                if (ent != null)
                {
                    sb.AppendLine(ent.ToString());
                }
                else
                    continue;
            }
            sb.AppendLine("----------------------------------------------------------------");
            sb.AppendLine();

            sb.AppendLine("--------------- Creation object count in design memory(" + newEntityMgr.Entities.Count + ") --------------");
            foreach (var kvp in newEntityMgr.Entities)
            {
                var value = kvp.Value;
                EntityPack ent = value as EntityPack;
                if (ent != null)
                {
                    sb.AppendLine(ent.ToString());
                }
                else
                    continue;
            }
            sb.AppendLine("------------------------------------------------------------------------------------------------");
            sb.AppendLine();

            sb.AppendLine("--------------- Remove object count in design memory (" + removedEntityMgr.Entities.Count + ") --------------");
            foreach (var kvp in removedEntityMgr.Entities)
            {
                var value = kvp.Value;
                EntityPack ent = value as EntityPack;
                if (ent != null)
                {
                    sb.AppendLine(ent.ToString());
                }
                else
                    continue;
            }
            sb.AppendLine("------------------------------------------------------------------------------------------------");
            sb.AppendLine();

            sb.AppendLine("--------------- Object edit name manager(" + objEditNameMgr.Entities.Count + ") --------------");
            foreach (var kvp in objEditNameMgr.Entities)
            {
                sb.AppendLine(kvp.ToString());
            }
            sb.AppendLine("------------------------------------------------------------------------------------");
            sb.AppendLine();

            return sb.ToString();
        }
    }
}
