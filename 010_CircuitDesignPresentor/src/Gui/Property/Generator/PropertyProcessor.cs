/*
 * Drives a property grid form whose Init, SetProperty and UpdateModelGraphic events are attached
 * to this object in its constructor, so the form sets the order: Init, then SetProperty, then
 * UpdateModelGraphic. Init stores the selected figures and resets the shared lists. SetProperty
 * resolves each figure to schematic connections, connectivity entries and entity packs. When every
 * resolved entity has one type, it builds grid rows for that type, and each row's value and
 * visible flag is reconciled across a multiselection. UpdateModelGraphic validates the edited rows
 * and then passes graphics and model changes to PropertyUpdator along with this processor. Library
 * data comes from the PropertyInfo tables, DBCommand, the revision history and the local cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Data;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;

using GuiLabs.Undo;

using Lemonade;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;

using CircuitDesignPackage.Data;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;

using System.ComponentModel;

using CommPackage;
using Localization;
using LocalizationPackage;

using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;

using NetDataPkg.LibBaseData;

using NetDataPkg;

namespace CircuitDesignPresentor.Gui.Property.Generator
{
    /// <summary>
    /// Specifies a set of methods of <see cref="FrmProperty"/>.
    /// </summary>
    public class PropertyProcessor : IEditModel
    {
        /// <summary>
        /// Cache project manager taken from memory at each SetProperty while the EDIT module is
        /// active. SetWireModel, SetIndiModel and SetModel return -1 while it or its EntityMgr is
        /// null, and otherwise look entities up through that EntityMgr.
        /// </summary>
        private CacheProjectManager _cpm;

        /// <summary>
        /// Owning form. Its _guiProc shows grid error messages for the exception checks and holds
        /// the pin mapping form that SetPinMappingInfos reads.
        /// </summary>
        private FrmProperty _fp;
        /// <summary>
        /// Library tables and maps (PlugTbl, WireTbl, WireLibs, HncMgr) used for lookups. When it
        /// is null, most readers return an empty or null result, and ValidHnc accepts every harness
        /// code.
        /// </summary>
        private PropertyInfo _pd;

        /// <summary>
        /// Localizer for the captions shown as grid values, column headers and label text.
        /// </summary>
        private MenuLocalizer _lcz;

        #region Property

        /// <summary>
        /// Gets or sets the instance of <see cref="ObjectCreationManager"/>.
        /// </summary>
        public ObjectCreationManager Ocm { get; set; }

        /// <summary>
        /// Gets or sets the instance of <see cref="GridProperty"/>.
        /// </summary>
        public GridProperty Prop { get; set; }

        /// <summary>
        /// Gets or sets the Initial value representing the position of selected entities.
        /// </summary>
        public int IdentyIdx { get; set; }

        /// <summary>
        /// Gets or sets the current circuit design which is of interest to user.
        /// </summary>
        public ICircuitDesign Design { get; set; }

        /// <summary>
        /// Gets or sets the raw graphical information of the selected figure.
        /// </summary>
        public GraphicalInfo OrgGrp { get; set; }

        /// <summary>
        /// Gets or sets the changed graphical information of the selected figure which has been changed by user.
        /// </summary>
        public GraphicalInfo ChgGrp { get; set; }

        /// <summary>
        /// Gets or sets the instances of figure objects, As a single selected figure or a multi selected figures.
        /// </summary>
        public List<IFigure> Figures { get; set; }

        /// <summary>
        /// Gets or sets the instances of <see cref="SchmConn"/>.
        /// </summary>
        public List<SchmConn> Schms { get; set; }

        /// <summary>
        /// Gets or sets the instances of <see cref="EntityConn"/>.
        /// </summary>
        public List<EntityConn> Cvties { get; set; }

        /// <summary>
        /// Gets or sets the instances of <see cref="EntityPack"/>.
        /// </summary>
        public List<EntityPack> Entities { get; set; }

        /// <summary>
        /// Gets or sets the instances of new <see cref="EntityPack"/> after execution modify model command.
        /// </summary>
        public List<EntityPack> NewEntities { get; set; }

        /// <summary>
        /// Gets or sets the model type of the selected figures.
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// Gets or sets the types of parent models.
        /// </summary>
        public List<EntityType> ParentTypes { get; set; }

        /// <summary>
        /// Gets or sets the ids of new <see cref="SchmConn"/>.
        /// The data consists of name and figure.
        /// </summary>
        public Dictionary<string, string> CheckSchmIds { get; set; }

        /// <summary>
        /// Gets or sets the Symbol Id of connector.
        /// </summary>
        public string SymbolId { get; set; }

        /// <summary>
        /// Gets or sets the Library Id of connector.
        /// </summary>
        public string LibraryId { get; set; }

        /// <summary>
        /// Gets or sets the number of cavities of connector.
        /// </summary>
        public int NumOfCavities { get; set; }

        /// <summary>
        /// Gets or sets the revision number of library.
        /// </summary>
        public int RevisionNumber { get; set; }

        /// <summary>
        /// Gets or sets the Duplicating names.
        /// </summary>
        public Dictionary<string, int> DupNameMap { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Pair{T,T}"/> list of Pin Mapping Info.
        /// </summary>
        public List<Pair<EntityPack, EntityPack>> PinPairMap { get; set; }

        /// <summary>
        /// Gets or sets Allows searching Library DB.
        /// </summary>
        public bool CanFindLib { get; set; }

        /// <summary>
        /// Gets or sets whether the library has been revised.
        /// </summary>
        public bool DiffRevision { get; set; }

        /// <summary>
        /// Gets or sets the visibility(only for connector model).
        /// </summary>
        public Dictionary<string, bool> DiffVisible { get; set; }

        /// <summary>
        /// Gets or sets whether the figure of the circuit has a <see cref="Type.None"/> as datatype.
        /// </summary>
        public bool IsTypeNone { get; set; }

        /// <summary>
        /// Gets or sets whether the library information was modified by user.
        /// </summary>
        public bool IsDisConnLib { get; set; }

        /// <summary>
        /// Gets or sets whether the figure of the circuit has a text as datatype.
        /// </summary>
        public bool IsSelectedText { get; set; }

        /// <summary>
        /// Gets or sets whether the figure of the circuit has a object text as datatype.
        /// </summary>
        public bool IsSelectedObjText { get; set; }

        /// <summary>
        /// Gets or sets whether the figure of the circuit has a model as datatype.
        /// </summary>
        public bool IsSelectedObject { get; set; }

        /// <summary>
        /// Gets or sets whether the figure of the circuit has a background fill object as datatype.
        /// </summary>
        public bool IsFillObject { get; set; }

        /// <summary>
        /// Gets or sets whether the figure of the circuit has a fill shape as datatype.
        /// </summary>
        public bool IsFill { get; set; }

        /// <summary>
        /// Gets or sets whether the figure of the circuit has available to updating visibility.
        /// </summary>
        public bool IsVisibleUpt { get; set; }

        /// <summary>
        /// Gets or sets whether the figure of the circuit has a table as datatype.
        /// </summary>
        public bool IsTable { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="List{T}"/> of <see cref="PartAdditionInfo"/>.
        /// </summary>
        public Dictionary<string, PartAdditionInfo> SubPaiMap { get; set; }

        /// <summary>
        /// Gets or sets whether the selected model is a subpart.
        /// </summary>
        public bool IsSubChange { get; set; } 

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyProcessor"/> class.
        /// </summary>
        /// <param name="fp">A <see cref="FrmProperty"/> object.</param>
        /// <param name="pd">A <see cref="PropertyInfo"/> object.</param>
        public PropertyProcessor(FrmProperty fp,
                                PropertyInfo pd)
        {
            // Both collaborators are stored before the handlers below are attached, because the
            // handlers read them whenever the form raises its events.
            _fp = fp;
            _pd = pd;

            // Fetched once and used for every caption that this processor writes into the grid or
            // the label.
            _lcz = LocalizerUtil.GetMenuLocalizer();

            // Init must be raised before SetProperty, because only Init creates the Figures,
            // Entities, Schms and Cvties lists that SetProperty fills. UpdateModelGraphic then
            // works on what SetProperty resolved.
            _fp.Init += new FrmProperty.InitHandler(Init);
            _fp.SetProperty += new FrmProperty.SetPropertyHandler(SetProperty);
            _fp.UpdateModelGraphic += new FrmProperty.UpdatePropertyHandler(UpdateModelGraphic);
        }

        /// <summary>
        /// Duplicates name.
        /// </summary>
        /// <param name="name">A name.</param>
        /// <returns>Duplicate type.</returns>
        public DupType DuplicateName(string name)
        {
            // Only the first selected entity is checked, using its Id and the type returned by
            // EntityPack.GetRealType, even when several entities are selected.
            EntityPack ep = Entities[0];
            EntityType et = EntityPack.GetRealType(ep);

            DupType isSame = BoolQueries.ExistSameName(Design,
                                                                ep.Id,
                                                                et,
                                                                name,
                                                                Ocm);

            // A name with no duplicate is still rejected as DupType.NotAllowed when
            // BoolQueries.AllowNameRules returns true for it. Any duplicate result from
            // ExistSameName is returned unchanged.
            if (isSame == DupType.NotDup)
            {
                if (BoolQueries.AllowNameRules(Design, et, name)) return DupType.NotAllowed;
            }

            return isSame;
        }

        #region Private methods
        /// <summary>
        /// Determines if two graphical informations are the same.
        /// </summary>
        /// <returns>True if the original graphical information and modified graphical information are equal, false otherwise.</returns>
        public bool IsSameGraphicInfo()
        {
            // The two graphics match when color, height, dash style and fill color are equal and,
            // if the original has a font, the font family and style are also equal. Font size is
            // never compared, so Arial Bold at two different sizes counts as the same. When
            // OrgGrp.Font is null, ChgGrp.Font is not looked at.
            if (OrgGrp.Color == ChgGrp.Color &&
               OrgGrp.Height == ChgGrp.Height &&
               OrgGrp.Dashstyle == ChgGrp.Dashstyle &&
               OrgGrp.FillColor == ChgGrp.FillColor)
            {
                if (OrgGrp.Font != null)
                {
                    if (OrgGrp.Font.FontFamily == ChgGrp.Font.FontFamily &&
                       OrgGrp.Font.FontStyle == ChgGrp.Font.FontStyle) return true;
                    else return false;
                }
                else return true;
            }
            else return false;
        }

        /// <summary>
        /// Initializes members with raw values.
        /// </summary>
        /// <param name="dgn">A circuit design object.</param>
        /// <param name="figs">The <see cref="IFigure"/> objects.</param>
        private void Init(ICircuitDesign dgn, List<IFigure> figs)
        {
            // Runs from the form's Init event and discards every earlier selection: the grid
            // property map is rebuilt for the given design and all lists are replaced.
            Prop = new GridProperty(dgn);

            Design = dgn;

            // Ocm is replaced only when the design has a project; otherwise the value from an
            // earlier Init stays.
            if (dgn.Project != null) Ocm = dgn.Project.ObjectCreationMgrFromDB;

            // figs must hold at least one figure. OrgGrp reflects only the first figure, even in a
            // multiselection, and ChgGrp is a second instance built from it, which
            // IsSameGraphicInfo later compares against OrgGrp.
            OrgGrp = new GraphicalInfo(figs[0]);

            ChgGrp = new GraphicalInfo(OrgGrp);

            Figures = figs;

            // -1 is the no-type value. The Set*Model methods return it on failure, and SetProperty
            // and UpdateModelGraphic assign it when no single type is found.
            Type = -1;
            ParentTypes = new List<EntityType>();

            Schms = new List<SchmConn>();
            Cvties = new List<EntityConn>();
            Entities = new List<EntityPack>();
            NewEntities = new List<EntityPack>();

            CheckSchmIds = new Dictionary<string, string>();
            SymbolId = string.Empty;
            LibraryId = string.Empty;

            // CheckLibraryForExcuting looks the local cache up by LibraryId and RevisionNumber,
            // which start empty and at -1.
            RevisionNumber = -1;

            DupNameMap = new Dictionary<string, int>();

            SubPaiMap = new Dictionary<string, PartAdditionInfo>();
            // DiffVisible is created only here, so keys that SetPropertyVisible adds keep their
            // values across later SetProperty calls until Init runs again.
            DiffVisible = new Dictionary<string, bool>();
        }

        /// <summary>
        /// Initializes boolean members on each models.
        /// </summary>
        /// <remarks>For initializes members before setting property.</remarks>
        private void InitBool()
        {
            // Reset at the start of each SetProperty. CanFindLib starts true and is cleared when a
            // connector's library row cannot be found. DiffRevision is raised by CheckRevision,
            // and the selection flags are raised while SetProperty classifies the figures.
            CanFindLib = true;
            DiffRevision = false;
            IsTypeNone = false;
            IsSelectedObject = false;
            IsSelectedText = false;
            IsSelectedObjText = false;
            IsTable = false;
            IsFillObject = false;
            IsFill = false;
            IsVisibleUpt = false;
            IsDisConnLib = false;
        }

        /// <summary>
        /// Sets information of the figure in the grid control.
        /// For loading property after right clicking on the figure.
        /// </summary>
        /// <param name="gc">A <see cref="GridControl"/> object.</param>
        /// <param name="lc">A <see cref="LabelControl"/> object.</param>
        private void SetProperty(GridControl gc, LabelControl lc)
        {
            // Nothing is shown for a document that has no project. When both project and document
            // are null, the method goes on.
            if (Design.Project == null && Design.CDocument != null) return;

            if (Figures == null) return;

            if (Figures.Count == 0) return;

            // Flags are cleared before classification; otherwise a flag raised for an earlier
            // selection would survive into this one.
            InitBool();
            // _cpm is refreshed only in the EDIT module. In other modules it keeps whatever value
            // it held before, and GetLibraryInfo still reads it for wire parts.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.EDIT.ToString()) _cpm = CacheProjectManager.FromMemory(Design.Project);

            foreach (var fig in Figures)
            {
                // to handle the case of deleted figures
                if (fig == null) continue;

                // Category -1000 figures only raise IsSelectedObjText and resolve no entity.
                if (fig.Category == -1000)
                {
                    IsSelectedObjText = true;
                    continue;
                }

                // Text figures raise IsSelectedText. Only those of category -6000 continue to
                // entity resolution, which in the TOPOLOGY module sends them to SetAssignModel.
                if (fig is BackFillTextFigure ||
                   fig is TextFigure)
                {
                    IsSelectedText = true;

                    if (fig.Category != -6000) continue;
                }

                // Tables only raise IsTable and never reach entity resolution.
                if (fig is TableFigure)
                {
                    IsTable = true;
                    continue;
                }

                // Category 4000 raises IsFillObject and still continues to resolution. Categories
                // -8000, -7996 and -7999 skip the shape test below entirely.
                if (fig.Category == 4000)
                {
                    IsFillObject = true;
                }
                else if (fig.Category != -8000 &&
                         fig.Category != -7996 &&
                         fig.Category != -7999)
                {
                    // When the negated shape test is true, IsFill is raised and the figure
                    // resolves no entity. For example, a RectangleFigure makes !(fig is
                    // RectangleFigure) false, so the inner conjunction fails, the negation is
                    // true, and the rectangle is flagged and skipped.
                    if (!((fig is ArcFigure || !(fig is CircleFigure)) &&
                          !(fig is FillCircleFigure) &&
                          !(fig is EllipseFigure) &&
                          !(fig is FillEllipseFigure) &&
                          !(fig is RectangleFigure) &&
                          !(fig is FillRectFigure) &&
                          !(fig is PolylineFigure && (fig as PolylineFigure).IsClosed) &&
                          !(fig is FillPolylineFigure && (fig as PolylineFigure).IsClosed)))
                    {
                        IsFill = true;
                        continue;
                    }
                }

                // to set property variables for each selected figures
                if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.EDIT.ToString())
                {
                    // In the EDIT module the category selects the resolver: 5003 goes through
                    // SetWireModel (the parent connection), 6005 through SetIndiModel (the first
                    // match), and everything else through SetModel. Type ends as the value from
                    // the last figure resolved, and the type check after the loop catches mixed
                    // selections.
                    if (fig.Category == 5003)
                    {
                        Type = SetWireModel(fig);

                        IsSelectedObject = true;
                    }
                    else if (fig.Category == 6005)
                    {
                        Type = SetIndiModel(fig);

                        IsSelectedObject = true;
                    }
                    else
                    {
                        // Category -3000 figures still add their connection, connectivity and
                        // entity to the lists, but leave Type and IsSelectedObject as they were.
                        if (fig.Category == -3000)
                        {
                            SetModel(fig);
                        }
                        else
                        {
                            Type = SetModel(fig);

                            if (Type != -1) IsSelectedObject = true;
                        }
                    }

                    // Type was just assigned from this figure in every branch except -3000, so -1
                    // here means this particular figure resolved to no entity.
                    if (Type == -1 && fig.Category != -3000) IsTypeNone = true;
                }
                else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.TOPOLOGY.ToString())
                {
                    // In TOPOLOGY, category -6999 resolves to a WhtBundle through
                    // SetTopologyModel. The categories listed below resolve through
                    // SetAssignModel, which uses the figure's unique name directly as the entity
                    // id.
                    if (fig.Category == -6999)
                    {
                        Type = this.SetTopologyModel(fig);

                        IsSelectedObject = true;
                    }

                    if (fig.Category == -8000 ||
                        fig.Category == -7998 ||
                        fig.Category == -7999 ||
                        fig.Category == -7997 ||
                        fig.Category == -7996 ||
                        fig.Category == 4000 ||
                        fig.Category == -7995 ||
                        fig.Category == -9000 ||
                        fig.Category == -8999 ||
                        fig.Category == -8998 ||
                        fig.Category == -8997 ||
                        fig.Category == -8995 ||
                        fig.Category == -6000 ||
                        fig.Category == -9991 ||
                        fig.Category == -9990 ||
                        fig.Category == -9989 ||
                        fig.Category == -9988 ||
                        fig.Category == -9992)
                    {
                        // Each listed category keeps the type of its own entity. A selection of
                        // figures from several of these categories is then cleared by the type
                        // check after the loop if their entity types differ.
                        Type = this.SetAssignModel(fig);

                        IsSelectedObject = true;
                    }
                }
            }

            // reset grid values
            if (Entities == null) return;

            // The grid is cleared when nothing resolved or when the entities disagree in type.
            // Type returns to -1 in both cases, so no rows are built and UpdateModelGraphic later
            // finds no data source.
            if (Entities.Count < 1)
            {
                Type = -1;

                gc.DataSource = null;
            }
            else
            {
                // True when any entity's type differs from the last assigned Type, for example a
                // wire and a pin selected together.
                bool same = Entities.Any(ce => ce.Type != Type);

                if (same)
                {
                    Type = -1;

                    gc.DataSource = null;
                }
                else
                {
                    // IdentyIdx is the index of the first entity whose Id differs from the first
                    // one's, or -1 when all share it. For example, Ids A, A, B give 2, and a
                    // single entity gives -1. GetValue, GetLibStr and GetLibId treat -1 as a
                    // single selection and any other value as a multiselection to reconcile.
                    IdentyIdx = Entities.FindIndex(delegate(EntityPack e)
                                        { if (Entities[0].Id != e.Id) return true; else return false; });

                    // Set before the rows are built. Null when the selection mixes library ids, in
                    // which case LibraryException skips its check.
                    LibraryId = GetLibId();

                    // Rows are built from the first entity, and the returned list becomes the
                    // grid's data source, which UpdateModelGraphic later reads back.
                    gc.DataSource = SetModelInGrid(Type, lc);

                    gc.Refresh();

                    // Styles the columns of the newly bound view. Does nothing when the list has
                    // no rows.
                    SetAttributeGrid(gc.MainView as GridView);

                    // CanFindLib is cleared inside SetModelInGrid for connectors whose library row
                    // is missing, so the message can only be printed after the rows are built.
                    if (!CanFindLib) Design.App.AppendOutputTxt(MenuStrings.LibFindFail);
                }
            }
        }

        /// <summary>
        /// Sets properties of entities assigned by users.
        /// </summary>
        /// <param name="fig">An <see cref="IFigure"/> object.</param>
        /// <returns></returns>
        private int SetAssignModel(IFigure fig)
        {
            // The figure's unique name serves as the id in both the entity manager and the
            // schematic manager. The connection is added before the entity is checked, so a failed
            // EntityPack cast leaves Schms one entry longer than Entities.
            string id = fig.UniqueName;

            if (!Design.CDocument.EntityMgr.Entities.ContainsKey(id)) return -1;

            SchmConn schm = Design.CDocument.SchematicConnMgr.Entities[id] as SchmConn;

            if (schm == null) return -1;

            Schms.Add(schm);

            EntityPack ep = Design.CDocument.EntityMgr.Entities[id] as EntityPack;

            if (ep == null) return -1;

            Entities.Add(ep);

            return ep.Type;
        }

        /// <summary>
        /// Sets properties of the topology.
        /// </summary>
        /// <param name="fig">An <see cref="IFigure"/> object.</param>
        /// <returns></returns>
        private int SetTopologyModel(IFigure fig)
        {
            // Same lookup as SetAssignModel, but the entity must be a WhtBundle, whose Length
            // fills the -6999 grid row.
            string id = fig.UniqueName;

            if (!Design.CDocument.EntityMgr.Entities.ContainsKey(id)) return -1;

            SchmConn schm = Design.CDocument.SchematicConnMgr.Entities[id] as SchmConn;

            if (schm == null) return -1;

            Schms.Add(schm);

            WhtBundle wb = Design.CDocument.EntityMgr.Entities[id] as WhtBundle;

            if (wb == null) return -1;

            Entities.Add(wb);

            return wb.Type;
        }

        /// <summary>
        /// Sets properties of the <see cref="WireEntity"/>.
        /// </summary>
        /// <param name="fig">An <see cref="IFigure"/> object.</param>
        /// <returns>The type of entity.</returns>
        private int SetWireModel(IFigure fig)
        {
            // The figure's own connection is used only to reach its parent. The parent connection,
            // its connectivity and the entity found through _cpm.EntityMgr are what get stored,
            // each one only when not already present, so two figures under one parent add it once.
            // A failed step returns -1 and keeps whatever was added before it.
            int type = -1;

            if (_cpm == null) return type;
            if (_cpm.EntityMgr == null) return type;

            SchmConn schm = FindQueries.Schm(Design, fig.UniqueName);
            if (schm == null) return type;

            SchmConn pschm = FindQueries.Schm(Design,schm.ParentId);
            if (pschm == null) return type;

            if(!Schms.Contains(pschm)) Schms.Add(pschm);

            EntityConn cvty = FindQueries.Cvty(Design, pschm);
            if (cvty == null) return type;

            if(!Cvties.Contains(cvty)) Cvties.Add(cvty);

            EntityPack wire = FindQueries.EntityByCvty<EntityPack>(Design, _cpm.EntityMgr, cvty);
            if (wire == null) return type;

            if(!Entities.Contains(wire)) Entities.Add(wire);

            type = wire.Type;

            return type;
        }

        /// <summary>
        /// Sets properties of the <see cref="EntityPack"/>.
        /// </summary>
        /// <param name="fig">An <see cref="IFigure"/> object.</param>
        /// <returns>The property set.</returns>
        private int SetIndiModel(IFigure fig)
        {
            // The figure's connection must have matches, and the first key of MatchIds names the
            // connection that is resolved and stored. Nothing is checked for duplicates here, so
            // two figures matching the same connection add it twice.
            int type = -1;
            if (_cpm == null) return type;
            if (_cpm.EntityMgr == null) return type;

            SchmConn schm1 = FindQueries.Schm(Design, fig.UniqueName);
            if (schm1 == null) return type;

            if(!schm1.ExistMatchs) return type;

            string matchId = schm1.MatchIds.Keys.First();

            SchmConn schm2 = FindQueries.Schm(Design, matchId);
            if (schm2 == null) return type;

            Schms.Add(schm2);

            EntityConn cvty = FindQueries.Cvty(Design, schm2);
            if (cvty == null) return type;

            Cvties.Add(cvty);

            EntityPack wire = FindQueries.EntityByCvty<EntityPack>(Design, _cpm.EntityMgr, cvty);
            if (wire == null) return type;

            Entities.Add(wire);

            type = wire.Type;

            return type;
        }

        /// <summary>
        /// Sets properties of the model.
        /// </summary>
        /// <param name="fig">An <see cref="IFigure"/> object.</param>
        /// <returns>The property set.</returns>
        private int SetModel(IFigure fig)
        {
            // Resolves the figure's own connection, then its connectivity, then the entity through
            // _cpm.EntityMgr, adding each to the shared lists as it is found. A failure at any
            // step returns -1 after the earlier additions.
            int type = -1;

            if (_cpm == null) return type;
            if (_cpm.EntityMgr == null) return type;

            SchmConn schm = FindQueries.Schm(Design, fig.UniqueName);
            if (schm == null) return type;

            Schms.Add(schm);

            EntityConn cvty = FindQueries.Cvty(Design, schm);
            if (cvty == null) return type;

            Cvties.Add(cvty);

            EntityPack ep = FindQueries.EntityByCvty<EntityPack>(Design, _cpm.EntityMgr, cvty);
            if (ep == null) return type;

            Entities.Add(ep);

            // For a pin whose connectivity has a parent, the parent entity's type is collected
            // into ParentTypes, which GetValue checks before showing a plate code. This parent
            // lookup uses the EntityByCvty overload without _cpm.EntityMgr.
            if (ep.Type == (int)EntityType.PIN &&
               !string.IsNullOrEmpty(cvty.ParentId))
            {
                EntityConn pCvty = FindQueries.Cvty(Design, cvty.ParentId);

                if (pCvty != null)
                {
                    EntityPack epp = FindQueries.EntityByCvty<EntityPack>(Design, pCvty);

                    if (epp != null) ParentTypes.Add((EntityType)epp.Type);
                }
            }

            type = ep.Type;

            return type;
        }

        /// <summary>
        /// Sets the property informations to the <see cref="GridControl"/>, And Returns the DataSource object that store the property informations.
        /// </summary>
        /// <param name="type">The type of entity.</param>
        /// <returns>The property set.</returns>
        private BindingList<EntityViewManager> SetModelInGrid(int type, LabelControl lc)
        {
            // Rows describe the first entity. For a multiselection, GetValue, GetLibStr and the
            // visible helpers compare the other entities with it. Returns null when there is no
            // first entity, which leaves the grid with no data source.
            if (Entities == null) return null;
            if (Entities.Count == 0) return null;

            EntityPack ce = Entities[0];
            if (ce == null) return null;

            BindingList<EntityViewManager> defv = new BindingList<EntityViewManager>();

            // The label is hidden for every type except connectors, for which
            // SetTotalPinCountTextInPanel decides. This reads the Type property, not the type
            // argument; the two are equal when SetProperty is the caller.
            if (Type != (int)EntityType.CONNECTOR) lc.Visible = false;

            // The revision check runs before the rows are built, so GetLibStr reads the revision
            // history of a part whose used revision differs from the library.
            CheckRevision(ce);

            // to enrol models each ebing different according to the model
            switch (type)
            {
                // Type 2000 shows only the name row.
                case 2000:
                    defv.Add(NewRow(MenuStrings.Name.ToString(),
                                                    Prop.Value(MenuStrings.Name),
                                                    GetValue(Prop.Value(MenuStrings.Name), type),
                                                    SetPropertyVisible("Name", MenuStrings.Name.ToString())));

                    break;
                case (int)EntityType.CONNECTOR:
                    // For a connector with a library id, an empty map means its plug table row is
                    // missing or has none of part, customer or serial number, and CanFindLib is
                    // then cleared. That makes the library rows start from the WireFindFail
                    // caption and the symbol row show it.
                    Dictionary<string, string> libMap = GetLibMap(ce);

                    if (!string.IsNullOrEmpty(ce.LibraryId) && libMap.Count == 0) CanFindLib = false;

                    defv.Add(NewRow(MenuStrings.Name.ToString(),
                                                    Prop.Value(MenuStrings.Name),
                                                    GetValue(Prop.Value(MenuStrings.Name), type),
                                                    SetPropertyVisible("Name", MenuStrings.Name.ToString())));

                    defv.Add(NewRow(MenuStrings.Description.ToString(),
                                                    Prop.Value(MenuStrings.Description),
                                                    GetValue(Prop.Value(MenuStrings.Description), type),
                                                    0));

                    // Part, sub and serial numbers come from the library map or the revision
                    // history through GetLibStr. Their visible flags come from the schematic
                    // connections, not the entity, through SetConnPropertyVisible. Rows passing 0
                    // always start unchecked.
                    defv.Add(NewRow(MenuStrings.PartNo.ToString(),
                                                    Prop.Value(MenuStrings.PartNo),
                                                    GetLibStr(libMap, MenuStrings.PartNo.ToString(), ce),
                                                    SetConnPropertyVisible("PartNo")));

                    defv.Add(NewRow(MenuStrings.FrmPropSubC.ToString(),
                                                   Prop.Value(MenuStrings.FrmPropSubC),
                                                   GetLibStr(libMap, MenuStrings.FrmPropSubC.ToString(),
                                                   ce),
                                                   SetConnPropertyVisible("CustomerNo")));

                    defv.Add(NewRow(MenuStrings.SerialNo.ToString(),
                                                    Prop.Value(MenuStrings.SerialNo),
                                                    GetLibStr(libMap, MenuStrings.SerialNo.ToString(), ce),
                                                    SetConnPropertyVisible("SerialNo")));

                    defv.Add(NewRow(MenuStrings.HarnessCode.ToString(),
                                                    Prop.Value(MenuStrings.HarnessCode),
                                                    GetValue(Prop.Value(MenuStrings.HarnessCode), type),
                                                    SetConnPropertyVisible("HarnessCode")));

                    defv.Add(NewRow(MenuStrings.Option.ToString(),
                                                    Prop.Value(MenuStrings.Option),
                                                    GetValue(Prop.Value(MenuStrings.Option), type),
                                                    0));

                    defv.Add(NewRow(MenuStrings.FrmPropComment.ToString(),
                                                    Prop.Value(MenuStrings.FrmPropComment),
                                                    GetValue(Prop.Value(MenuStrings.FrmPropComment), type),
                                                    0));

                    // Symbol row: WireFindFail when the library was not found, and MultiSelected
                    // when the entities use different library ids. It is LibObjectExist when they
                    // share one non-empty id that has at least one main symbol, and LibObjectNull
                    // otherwise.
                    string symId = _lcz.GetCaption(MenuStrings.LibObjectNull);

                    int diffIdx = Entities.FindIndex(ep => ep.LibraryId != ce.LibraryId);

                    if (!CanFindLib)
                    {
                        symId = _lcz.GetCaption(MenuStrings.WireFindFail);
                    }
                    else
                    {
                        if (diffIdx == -1)
                        {
                            if (!string.IsNullOrEmpty(ce.LibraryId))
                            {
                                Dictionary<string, BasicFigureContainer> defi = CircuitDesignPresentor.Network.NetObjGetter.GetMainSymbolFcMapByLibraryId(ce.LibraryId, default(SymbolViewType));

                                if (defi.Count > 0) symId = _lcz.GetCaption(MenuStrings.LibObjectExist);
                            }
                        }
                        else symId = _lcz.GetCaption(MenuStrings.MultiSelected);
                    }

                    defv.Add(NewRow(MenuStrings.ObjectSymbol.ToString(),
                                                    Prop.Value(MenuStrings.ObjectSymbol),
                                                    symId,
                                                    SetConnPropertyVisible("ObjSymbol")));

                    // The total pin count label appears only when the first connector has a
                    // library id.
                    SetTotalPinCountTextInPanel(lc, ce.LibraryId);

                    break;
                // Pin rows: the name is empty for a multiselection; the pin number and plate code
                // come from the PinEntity and are reconciled by CheckPinView.
                case (int)EntityType.PIN:
                    defv.Add(NewRow(MenuStrings.Name.ToString(),
                                           Prop.Value(MenuStrings.Name),
                                           GetValue(Prop.Value(MenuStrings.Name), type),
                                           SetPropertyVisible("Name", MenuStrings.Name.ToString())));

                    defv.Add(NewRow(MenuStrings.PinNumber.ToString(),
                                                   Prop.Value(MenuStrings.PinNumber),
                                                   GetValue(Prop.Value(MenuStrings.PinNumber), type),
                                                   0));

                    defv.Add(NewRow(
                                                   MenuStrings.PlateCode.ToString(),
                                                   Prop.Value(MenuStrings.PlateCode),
                                                   GetValue(Prop.Value(MenuStrings.PlateCode), type),
                                                   SetPropertyVisible("Plate", MenuStrings.PlateCode.ToString())));

                    break;
                // Wire rows read WireEntity fields and the wire's '/'-separated Dummy string. The
                // Description row gets a value only when the wire has a library id, from the wire
                // table's Material column.
                case (int)EntityType.WIRE:
                    defv.Add(NewRow(MenuStrings.Name.ToString(),
                                                    Prop.Value(MenuStrings.Name),
                                                    GetValue(Prop.Value(MenuStrings.Name), type),
                                                    SetPropertyVisible("Name", MenuStrings.Name.ToString())));

                    defv.Add(NewRow(MenuStrings.Description.ToString(),
                                                    Prop.Value(MenuStrings.Description),
                                                    GetValue(Prop.Value(MenuStrings.Description), type),
                                                    0));

                    defv.Add(NewRow(MenuStrings.Material.ToString(),
                                                    Prop.Value(MenuStrings.Material),
                                                    GetValue(Prop.Value(MenuStrings.Material), type),
                                                    SetPropertyVisible("Material", MenuStrings.Material.ToString())));

                    defv.Add(NewRow(MenuStrings.CSA.ToString(),
                                                    Prop.Value(MenuStrings.CSA),
                                                    GetValue(Prop.Value(MenuStrings.CSA), type),
                                                    SetPropertyVisible("CSA", MenuStrings.CSA.ToString())));

                    defv.Add(NewRow(MenuStrings.Color.ToString(),
                                                    Prop.Value(MenuStrings.Color),
                                                    GetValue(Prop.Value(MenuStrings.Color), type),
                                                    SetPropertyVisible("Color", MenuStrings.Color.ToString())));

                    defv.Add(NewRow(MenuStrings.HarnessCode.ToString(),
                                                    Prop.Value(MenuStrings.HarnessCode),
                                                    GetValue(Prop.Value(MenuStrings.HarnessCode), type),
                                                    SetPropertyVisible("HarnessCode", MenuStrings.HarnessCode.ToString())));

                    defv.Add(NewRow(MenuStrings.Option.ToString(),
                                                    Prop.Value(MenuStrings.Option),
                                                    GetValue(Prop.Value(MenuStrings.Option), type),
                                                    SetPropertyVisible("Option", MenuStrings.Option.ToString())));

                    defv.Add(NewRow(MenuStrings.FrmPropComment.ToString(),
                                                    Prop.Value(MenuStrings.FrmPropComment),
                                                    GetValue(Prop.Value(MenuStrings.FrmPropComment), type),
                                                    SetPropertyVisible("Description", MenuStrings.FrmPropComment.ToString())));

                    break;
                // Wire part: the Description row shows the part number of the WireLibs entry whose
                // child list matches the wires under the selection. The row is left out when no
                // entry matches.
                case (int)EntityType.WIREPART:
                    defv.Add(NewRow(MenuStrings.Name.ToString(),
                                                    Prop.Value(MenuStrings.Name),
                                                    GetValue(Prop.Value(MenuStrings.Name), type),
                                                    SetPropertyVisible("Name", MenuStrings.Name.ToString())));

                    LibraryInfo part = GetLibraryInfo();

                    if (part != null)
                    {
                        defv.Add(NewRow(MenuStrings.Description.ToString(),
                                                    Prop.Value(MenuStrings.Description),
                                                    part.LibBase.PARTNo,
                                                    0));
                    }

                    break;
                // Type 4000 shows only the name row.
                case 4000:
                    defv.Add(NewRow(MenuStrings.Name.ToString(),
                                                    Prop.Value(MenuStrings.Name),
                                                    GetValue(Prop.Value(MenuStrings.Name), type),
                                                    SetPropertyVisible("Name", MenuStrings.Name.ToString())));
                    break;
                // -6999 rows show only the bundle length, read from a WhtBundle. Any other entity
                // leaves it empty.
                case -6999:
                    defv.Add(NewRow(MenuStrings.Length.ToString(),
                                                    Prop.Value(MenuStrings.Length),
                                                    GetValue(Prop.Value(MenuStrings.Length), type),
                                                    SetPropertyVisible("Length", MenuStrings.Length.ToString())));
                    break;
                // These types share the layout that GetMfgValue fills from the library base data,
                // and only PLUGASSEMBLY adds the No row. GetMfgValue never compares entities, so a
                // multiselection shows the first entity's values.
                case (int)EntityType.PLUGASSEMBLY:
                case -7999:
                case -7996:
                    // to enrol the field of the Mfg part model
                    if (type == (int)EntityType.PLUGASSEMBLY)
                    {
                        defv.Add(NewRow(MenuStrings.No.ToString(),
                                                        Prop.Value(MenuStrings.No),
                                                        GetMfgValue(Prop.Value(MenuStrings.No), type),
                                                        SetPropertyVisible("No", MenuStrings.No.ToString())));
                    }

                    defv.Add(NewRow(MenuStrings.Name.ToString(),
                                                        Prop.Value(MenuStrings.Name),
                                                        GetMfgValue(Prop.Value(MenuStrings.Name), type),
                                                        SetPropertyVisible("Name", MenuStrings.Name.ToString())));

                    defv.Add(NewRow(MenuStrings.Description.ToString(),
                                                        Prop.Value(MenuStrings.Description),
                                                        GetMfgValue(Prop.Value(MenuStrings.Description), type),
                                                        0));

                    defv.Add(NewRow(MenuStrings.PartNo.ToString(),
                                                        Prop.Value(MenuStrings.PartNo),
                                                        GetMfgValue(Prop.Value(MenuStrings.PartNo), type),
                                                        SetPropertyVisible("PartNo", MenuStrings.PartNo.ToString())));

                    defv.Add(NewRow(MenuStrings.SerialNo.ToString(),
                                                        Prop.Value(MenuStrings.SerialNo),
                                                        GetMfgValue(Prop.Value(MenuStrings.SerialNo), type),
                                                        SetPropertyVisible("SerialNo", MenuStrings.SerialNo.ToString())));

                    defv.Add(NewRow(MenuStrings.Manufacturer.ToString(),
                                                        Prop.Value(MenuStrings.Manufacturer),
                                                        GetMfgValue(Prop.Value(MenuStrings.Manufacturer), type),
                                                        SetPropertyVisible("Manufacturer", MenuStrings.Manufacturer.ToString())));

                    defv.Add(NewRow(MenuStrings.Option.ToString(),
                                                    Prop.Value(MenuStrings.Option),
                                                    GetMfgValue(Prop.Value(MenuStrings.Option), type),
                                                    SetPropertyVisible("Option", MenuStrings.Option.ToString())));
                    break;
                // -6000 shows only the name, still read through GetMfgValue, so it is empty when
                // the library base data is missing.
                case -6000:
                    defv.Add(NewRow(MenuStrings.Name.ToString(),
                                                        Prop.Value(MenuStrings.Name),
                                                        GetMfgValue(Prop.Value(MenuStrings.Name), type),
                                                        SetPropertyVisible("Name", MenuStrings.Name.ToString())));
                    break;
                // These categories get the same rows as the plug assembly layout except No.
                case -9992:
                case -9991:
                case -9990:
                case -9989:
                case -9988:
                case -9000:
                case -8999:
                case -8998:
                case -8997:
                case -8995:
                case -7998:
                case -7997:
                case -7995:
                    defv.Add(NewRow(MenuStrings.Name.ToString(),
                                                        Prop.Value(MenuStrings.Name),
                                                        GetMfgValue(Prop.Value(MenuStrings.Name), type),
                                                        SetPropertyVisible("Name", MenuStrings.Name.ToString())));

                    defv.Add(NewRow(MenuStrings.Description.ToString(),
                                                        Prop.Value(MenuStrings.Description),
                                                        GetMfgValue(Prop.Value(MenuStrings.Description), type),
                                                        0));

                    defv.Add(NewRow(MenuStrings.PartNo.ToString(),
                                                        Prop.Value(MenuStrings.PartNo),
                                                        GetMfgValue(Prop.Value(MenuStrings.PartNo), type),
                                                        SetPropertyVisible("PartNo", MenuStrings.PartNo.ToString())));

                    defv.Add(NewRow(MenuStrings.SerialNo.ToString(),
                                                    Prop.Value(MenuStrings.SerialNo),
                                                    GetMfgValue(Prop.Value(MenuStrings.SerialNo), type),
                                                     SetPropertyVisible("SerialNo", MenuStrings.SerialNo.ToString())));

                    defv.Add(NewRow(MenuStrings.Manufacturer.ToString(),
                                                    Prop.Value(MenuStrings.Manufacturer),
                                                    GetMfgValue(Prop.Value(MenuStrings.Manufacturer), type),
                                                    SetPropertyVisible("Manufacturer", MenuStrings.Manufacturer.ToString())));

                    defv.Add(NewRow(MenuStrings.Option.ToString(),
                                                    Prop.Value(MenuStrings.Option),
                                                    GetMfgValue(Prop.Value(MenuStrings.Option), type),
                                                    SetPropertyVisible("Option", MenuStrings.Option.ToString())));
                    break;
                // Other types return an empty list, so the grid is bound to zero rows and
                // SetAttributeGrid returns early.
                default:
                    break;
            }

            return defv;
        }

        // A grid row; the visible flag (a stored 0/1, or -1 without a schematic object) shows as checked when positive.
        private static EntityViewManager NewRow(string key, string label, object value, int visible)
        {
            return new EntityViewManager(key, label, value, visible > 0);
        }

        private LibraryInfo GetLibraryInfo()
        {
            // Cvties[0] and Schms[0] must exist. The wires found under them in the multi-core
            // structure are matched against each WireLibs entry below.
            List<WireEntity> wes = FindQueries.ChildWireEntitiesInMultiCore<WireEntity>(Design, _cpm, Cvties[0], Schms[0]);

            if (_pd == null) return null;
            if (_pd.WireLibs == null) return null;

            LibraryInfo part = null;

            foreach (LibraryInfo r in _pd.WireLibs.Values)
            {
                // Entries with no children are skipped, and the first matching entry wins.
                if (r.RelationData.ChildId.Count == 0) continue;

                int sameCount = 0;

                foreach (WireEntity we in wes)
                {
                    if (r.RelationData.ChildId.Any(w => w == we.LibraryId)) sameCount++;
                }

                // An entry matches when the number of wires whose library id appears in its child
                // list equals the list's length. For example, children [a, b] with wires using a
                // and b give 2 of 2 and match, while wires using a and c give 1 and do not. The
                // count is per wire, so wires using a and a also give 2.
                if(sameCount == r.RelationData.ChildId.Count) 
                { 
                    part = r;

                    break; 
                }
            }

            return part;
        }

        private void SetTotalPinCountTextInPanel(LabelControl lc, string libId)
        {
            // Hidden by default. With a library id, the caption is shown even when no ETC data
            // exists, and with data the cavity count is appended; for example, CavityNum 24 gives
            // the caption followed by :'24'.
            lc.Visible = false;

            if (!string.IsNullOrEmpty(libId))
            {
                lc.Text = _lcz.GetCaption(MenuStrings.TotalPinCount) + ":";

                lc.Visible = true;

                ETCData etcData = DBCommand.FindETCData(libId);

                if (etcData != null)
                {
                    lc.Text = _lcz.GetCaption(MenuStrings.TotalPinCount) + ":'" + etcData.CavityNum + "'";
                }
            }
        }

        private void SetCheckRevisionTextInPanel(LabelControl lc)
        {
            // Shows the CheckRevision caption only when CheckRevision found a different revision.
            // It never hides the label.
            if (DiffRevision)
            {
                lc.Text = _lcz.GetCaption(MenuStrings.CheckRevision);

                lc.Visible = true;
            }
        }

        private string GetMfgValue(string attr, int type)
        {
            // Values come from the first entity and its library base data. When
            // DBCommand.GetBaseData finds none, every row, the name included, is empty. attr is
            // the localized label from Prop.Value, the same string passed as each row's label.
            string value = string.Empty;

            EntityPack tve = Entities[0];
            EntityPack part = tve;

            LibraryBasis lb = DBCommand.GetBaseData(part.LibraryId);

            if (lb == null) return string.Empty;

            string pid = string.Empty;

            // Description falls back from part number to serial number to manufacturer; for
            // example, an empty PARTNo with SerialNo S1 gives S1.
            if (string.IsNullOrEmpty(pid)) pid = lb.PARTNo;
            if (string.IsNullOrEmpty(pid)) pid = lb.SerialNo;
            if(string.IsNullOrEmpty(pid)) pid = lb.Manufacturer;

            if (attr == Prop.Value(MenuStrings.No))
            {
                // The No row has a value only for WhpaNodeAttachment entities, which show their
                // Order.
                if (part is WhpaNodeAttachment) value = (part as WhpaNodeAttachment).Order;
            }

            if (attr == Prop.Value(MenuStrings.Name)) value = part.Name;

            if (attr == Prop.Value(MenuStrings.Description)) value = pid;

            if (attr == Prop.Value(MenuStrings.PartNo)) value = lb.PARTNo;

            if (attr == Prop.Value(MenuStrings.SerialNo)) value = lb.SerialNo;

            if (attr == Prop.Value(MenuStrings.Manufacturer)) value = lb.Manufacturer;

            if (attr == Prop.Value(MenuStrings.Option)) value = part.OptionExpression;

            // The symbol row reports whether the first connection has matches, so Schms[0] must
            // exist.
            if (attr == Prop.Value(MenuStrings.AttributeSymbol))
            {
                value = _lcz.GetCaption(MenuStrings.LibObjectNull);

                SchmConn schm = Schms[0];

                if (schm.ExistMatchs) value = _lcz.GetCaption(MenuStrings.LibObjectExist);
            }

            return value;
        }

        /// <summary>
        /// Gets the value of the attributes from properties infomation.
        /// </summary>
        /// <param name="attr">The attribute of the model.</param>
        /// <param name="type">The model type.</param>
        /// <returns>The value of the attribute type.</returns>
        private string GetValue(string attr,
                                      int type)
        {
            // Builds one row value for the first entity, with multiselection handling through the
            // Check methods.
            string value = string.Empty;

            EntityPack tve = Entities[0];
            EntityPack pack = tve;

            bool canView = true;
            bool canViewName = true;

            // to check whether equal each field in same models
            if (IdentyIdx != -1)
            {
                // For a multiselection, canView starts false and the type-specific Check method
                // decides whether the field agrees across entities. When it does not, the
                // MultiSelected caption is shown. canViewName stays false, so the name always
                // comes back empty, and the pin number is empty when all numbers agree and
                // MultiSelected otherwise.
                canView = false;

                canViewName = false;

                // Connectors, wires and pins have their own comparisons. Every other type compares
                // only option expression and harness code.
                if (type == (int)EntityType.CONNECTOR) this.CheckConnectorView(ref canView, attr);
                else if (type == (int)EntityType.WIRE) this.CheckWireView(ref canView, attr, type);
                else if (type == (int)EntityType.PIN) this.CheckPinView(ref canView, attr);
                else this.CheckOthersView(ref canView, attr);
            }

            // to enrol the value of each field of the model
            if (canView)
            {
                if (attr == Prop.Value(MenuStrings.Description))
                {
                    // Filled only for entities with a library id, through GetLibStr(EntityPack):
                    // part, serial or manufacturer for connectors, and material for wires.
                    if (!string.IsNullOrEmpty(pack.LibraryId)) value = this.GetLibStr(pack);
                }

                if (attr == Prop.Value(MenuStrings.Name) && canViewName) value = pack.Name;

                if (attr == Prop.Value(MenuStrings.Length))
                {
                    WhtBundle wb = tve as WhtBundle;

                    if (wb != null) value = wb.Length.ToString();
                }

                if (attr == Prop.Value(MenuStrings.Option)) value = pack.OptionExpression;

                if (attr == Prop.Value(MenuStrings.HarnessCode)) value = pack.HarnessCode;

                if (attr == Prop.Value(MenuStrings.FrmPropComment)) value = pack.Description;

                if (attr == Prop.Value(MenuStrings.PinNumber) && canViewName)
                {
                    PinEntity ep = tve as PinEntity;

                    if (ep == null) return string.Empty;

                    // A letter pin (Number -1, the letter kept as its Name, as FrmPinMapping stores it) shows its
                    // letter. Number -1 without a name means no pin and shows empty; otherwise Number 3 shows as [Pin:'3'], with a localized label.
                    if (ep.Number != -1 || string.IsNullOrEmpty(ep.Name))
                    {
                        if ((tve as PinEntity).Number == -1) value = string.Empty;
                        else value = "[" + _lcz.GetCaption(MenuStrings.Pin) + ":'" + ep.Number.ToString() + "']";
                    }
                    else value = "[" + _lcz.GetCaption(MenuStrings.Pin) + ":'" + ep.Name + "']";
                }

                // The plate code is left empty when any collected parent type is 2000 or when the
                // entity is not a PinEntity.
                if (attr == Prop.Value(MenuStrings.PlateCode))
                {
                    if (ParentTypes != null)
                    {
                        if (!ParentTypes.Any(pt => (int)pt == 2000))
                        {
                            if (tve is PinEntity) value = (tve as PinEntity).PlateCode;
                        }
                    }
                }

                // Material and CSA come from the wire's Dummy string split on '/', at indexes 4
                // and 1. For example, A/0.5/B/C/D gives CSA 0.5 and material D, while a string
                // with fewer parts leaves the value empty.
                if (attr == Prop.Value(MenuStrings.Material))
                {
                    if (tve is WireEntity)
                    {
                        if (!string.IsNullOrEmpty((tve as WireEntity).Dummy))
                        {
                            string[] dummies = (tve as WireEntity).Dummy.Split(new char[] { '/' });

                            if (dummies.IsValidIndex(4)) value = (tve as WireEntity).Dummy.Split(new char[] { '/' })[4];
                        }
                    }
                }

                if (attr == Prop.Value(MenuStrings.Color))
                {
                    // Color is read from the WireEntity property, while CheckWireView compares
                    // index 2 of Dummy for the same row.
                    if (tve is WireEntity) value = (tve as WireEntity).Color;
                }

                if (attr == Prop.Value(MenuStrings.CSA))
                {
                    if (tve is WireEntity)
                    {
                        if (!string.IsNullOrEmpty((tve as WireEntity).Dummy))
                        {
                            string[] dummies = (tve as WireEntity).Dummy.Split(new char[] { '/' });

                            if (dummies.IsValidIndex(1)) value = (tve as WireEntity).Dummy.Split(new char[] { '/' })[1];
                        }
                    }
                }
            }
            else value = _lcz.GetCaption(MenuStrings.MultiSelected);

            return value;
        }

        /// <summary>
        /// Determines whether to visible display the <see cref="EntityViewManager"/> in DevExpress grid control.
        /// </summary>
        /// <param name="pt">The property name.</param>
        /// <param name="key">The visible key from <see cref="GridControl"/>. title.</param>
        /// <returns>0 if should be set as visible "off", otherwise "on".</returns>
        private int SetPropertyVisible(string pt,
                                       string key)
        {
            // Returns an int that NewRow turns into the row's check state. With several entities,
            // an Init flag of 1 on the first entity, or no entry for the property, gives 1.
            // Otherwise each other entity that has the entry is compared with the first, and any
            // difference is recorded in DiffVisible under the row key and gives 1; agreement gives
            // the first entity's stored value.
            EntityPack ep = Entities[0];
            EntityPack cEp = ep;

            // if there is no additional visible information
            if (cEp == null) return 0;
            if (cEp.VisibleAttributes == null) return 0;

            // Example: two wires with Name flags 0 and 1 set DiffVisible for the Name row and show
            // it checked, while flags 0 and 0 return 0 and show it unchecked.
            if (Entities.Count > 1)
            {
                if (cEp.VisibleAttributes.ContainsKey("Init"))
                {
                    if (cEp.VisibleAttributes["Init"] == 1) return 1;
                }

                if (!cEp.VisibleAttributes.ContainsKey(pt)) return 1;

                foreach (EntityPack item in Entities)
                {
                    EntityPack pack = item;
                    if (pack == null) continue;

                    // for the first object
                    if (ep.Id == item.Id) continue;

                    if (!pack.VisibleAttributes.ContainsKey(pt)) continue;

                    // for indicating the difference of visible property between models
                    if (!DiffVisible.ContainsKey(key)) DiffVisible.Add(key, false);

                    if (cEp.VisibleAttributes[pt] != pack.VisibleAttributes[pt]) DiffVisible[key] = true;
                }

                // if there are difference of checkbox status with multiselection, the visible property is on
                if (DiffVisible.ContainsKey(key))
                {
                    // A key that was added but never marked different yields the first entity's
                    // value. When no other entity carried the entry, the key was never added and 1
                    // is returned.
                    if (DiffVisible[key]) return 1;
                    else return cEp.VisibleAttributes[pt];
                }
                else return 1;
            }
            else
            {
                // For one entity, the stored value is used only when an Init entry exists and is
                // not 1. An Init of 1 gives 1, and no Init entry gives 0, whatever the property's
                // own flag is.
                if (cEp.VisibleAttributes.ContainsKey("Init"))
                {
                    if (!DiffVisible.ContainsKey(key)) DiffVisible.Add(key, false);

                    if (cEp.VisibleAttributes["Init"] == 1) return 1;

                    if (cEp.VisibleAttributes.ContainsKey(pt)) return cEp.VisibleAttributes[pt];
                }

                return 0;
            }
        }

        /// <summary>
        /// Determines whether to visible display the <see cref="EntityViewManager"/> in DevExpress grid control.
        /// </summary>
        /// <param name="pt">The property name.</param>
        /// <returns>0 if should be set as visible "off", otherwise "on".</returns>
        private int SetConnPropertyVisible(string pt)
        {
            // Reads visible flags from the schematic connections rather than the entities, and
            // returns -1 when there are none, which NewRow shows unchecked. With several
            // connections, any disagreement among those having the entry gives 0; otherwise it is
            // the first connection's value, or 0 when it lacks the entry. Flags 1 and 1 give 1; 1
            // and 0 give 0.
            if (Schms == null) return -1;
            if (Schms.Count == 0) return -1;

            int value = 0;

            SchmConn schm = Schms[0];

            // to set default value
            if (Schms.Count > 1)
            {
                bool different = false;

                foreach (SchmConn item in Schms)
                {
                    if (!item.VisibleAttributes.ContainsKey(pt) ||
                       !schm.VisibleAttributes.ContainsKey(pt)) continue;

                    if (item.VisibleAttributes[pt] != schm.VisibleAttributes[pt]) different = true;
                }

                // if there are difference of checkbox status with multiselection, the visible property is off
                if (different) value = 0;
                else
                {
                    if (schm.VisibleAttributes.ContainsKey(pt)) value = schm.VisibleAttributes[pt];
                }
            }
            else
            {
                if (schm.VisibleAttributes.ContainsKey(pt)) value = schm.VisibleAttributes[pt];
            }

            return value;
        }

        /// <summary>
        /// Checks whether the information of the model is equal to each other with multiselection.
        /// </summary>
        /// <param name="canView">If all selected models are the same class, return true, otherwise false.</param>
        /// <param name="attr">The attribute of the model.</param>
        private void CheckWireView(ref bool canView, string attr, int type)
        {
            // Compares each other WireEntity with the first on the Dummy field behind the
            // attribute: index 0 harness code, 1 CSA, 2 color, 3 option, 4 description and
            // material. Any mismatch sets canView false. Attributes outside this list compare two
            // empty strings and stay viewable, and items that are not wires are skipped.
            string str1 = string.Empty;

            string str2 = string.Empty;

            char separator = '/';

            EntityPack tve = Entities[0];

            if (type == (int)EntityType.WIRE)
            {
                canView = true;

                WireEntity we = tve as WireEntity;
                if (we == null) return;

                foreach (EntityPack item in Entities)
                {
                    if (item == null) continue;

                    // for the first object
                    if (tve.Id == item.Id) continue;

                    str1 = string.Empty;
                    str2 = string.Empty;

                    WireEntity we2 = item as WireEntity;

                    if (we2 == null)
                    {
                        continue;
                    }

                    // Option is compared twice: once on OptionExpression here and once on Dummy
                    // index 3 below. Either mismatch hides it.
                    if (attr == Prop.Value(MenuStrings.Option))
                    {
                        if (we.OptionExpression != we2.OptionExpression) canView = false;
                    }

                    // Both Dummy strings are split for every item, and missing indexes count as
                    // empty. For example, H/1 and H/1/R agree on CSA but differ on color, because
                    // an empty string is compared with R.
                    string[] dummy1 = we.Dummy.Split(new char[] { separator });
                    string[] dummy2 = we2.Dummy.Split(new char[] { separator });

                    if (attr == Prop.Value(MenuStrings.HarnessCode))
                    {
                        if (dummy1.IsValidIndex(0)) str1 = dummy1[0];
                        if (dummy2.IsValidIndex(0)) str2 = dummy2[0];
                    }
                    else if (attr == Prop.Value(MenuStrings.CSA))
                    {
                        if (dummy1.IsValidIndex(1)) str1 = dummy1[1];
                        if (dummy2.IsValidIndex(1)) str2 = dummy2[1];
                    }
                    else if (attr == Prop.Value(MenuStrings.Description) ||
                              attr == Prop.Value(MenuStrings.Material))
                    {
                        if (dummy1.IsValidIndex(4)) str1 = dummy1[4];
                        if (dummy2.IsValidIndex(4)) str2 = dummy2[4];
                    }
                    else if (attr == Prop.Value(MenuStrings.Color))
                    {
                        if (dummy1.IsValidIndex(2)) str1 = dummy1[2];
                        if (dummy2.IsValidIndex(2)) str2 = dummy2[2];
                    }
                    else if (attr == Prop.Value(MenuStrings.Option))
                    {
                        if (dummy1.IsValidIndex(3)) str1 = dummy1[3];
                        if (dummy2.IsValidIndex(3)) str2 = dummy2[3];
                    }

                    if (str1 != str2) canView = false;
                }
            }
        }

        /// <summary>
        /// Checks whether the information of the pin is equal to each other with multiselection.
        /// </summary>
        /// <param name="canView">If all selected models are the same class, return true, otherwise false.</param>
        /// <param name="attr">The attribute of the model.</param>
        private void CheckPinView(ref bool canView, string attr)
        {
            // Compares the pin number and plate code of the other PinEntity items with the first.
            // Other attributes stay viewable, and non-pin items are skipped.
            canView = true;

            EntityPack ep = Entities[0];

            PinEntity tve = ep as PinEntity;
            if (tve == null) return;

            foreach (EntityPack item in Entities)
            {
                if (tve.Id == item.Id) continue;

                if (!(item is PinEntity)) continue;

                PinEntity pe2 = item as PinEntity;

                if (attr == Prop.Value(MenuStrings.PinNumber))
                {
                    if (tve.Number != pe2.Number) canView = false;
                }
                else if (attr == Prop.Value(MenuStrings.PlateCode))
                {
                    if (tve.PlateCode != pe2.PlateCode) canView = false;
                }
            }
        }

        private void CheckView(ref bool canView, string attr)
        {
            // GetLibStr calls this with MenuStrings names as keys rather than localized labels.
            // Part, sub and serial rows are viewable only when every entity shares the first one's
            // library id; the first entity is also compared with itself.
            canView = true;

            EntityPack ep = Entities[0];

            foreach (EntityPack item in Entities)
            {
                if (item == null) continue;

                if (attr == MenuStrings.PartNo.ToString() || attr == MenuStrings.FrmPropSubC.ToString() || attr == MenuStrings.SerialNo.ToString())
                {
                    if (ep.LibraryId != item.LibraryId) canView = false;
                }
            }
        }

        private void CheckOthersView(ref bool canView, string attr)
        {
            // For types without their own check, option expression and harness code must match the
            // first entity's. Any other attribute stays viewable.
            canView = true;

            EntityPack ep = Entities[0];
            EntityPack tve = ep;

            if (tve == null) return;

            foreach (EntityPack item in Entities)
            {
                EntityPack pack = item;

                if (pack == null) continue;

                // for the first object
                if (ep.Id == item.Id) continue;

                if (attr == Prop.Value(MenuStrings.Option))
                {
                    if (tve.OptionExpression != pack.OptionExpression) canView = false;
                }

                if (attr == Prop.Value(MenuStrings.HarnessCode))
                {
                    if (tve.HarnessCode != pack.HarnessCode) canView = false;
                }
            }
        }

        /// <summary>
        /// Checks whether the information of copnnector is the same each other with multiselection.
        /// </summary>
        /// <param name="canView">If all selected models are the same class, return true, otherwise false.</param>
        /// <param name="attr">The attribute of the model.</param>
        private void CheckConnectorView(ref bool canView, string attr)
        {
            // The description agrees when library ids match, and harness code and option agree
            // when equal. Non-connector items are skipped, and the first entity is compared with
            // itself, which never disagrees.
            canView = true;

            EntityPack ep = Entities[0];

            EntityPack tve = ep;
            if (tve == null) return;

            foreach (EntityPack item in Entities)
            {
                if (item == null) continue;

                if (!(item is ConnectorEntity)) continue;

                EntityPack pack = item;

                if (pack == null) continue;

                if (attr == Prop.Value(MenuStrings.Description))
                {
                    if (tve.LibraryId != pack.LibraryId) canView = false;
                }
                else if (attr == Prop.Value(MenuStrings.HarnessCode))
                {
                    if (tve.HarnessCode != pack.HarnessCode) canView = false;
                }
                else if (attr == Prop.Value(MenuStrings.Option))
                {
                    if (tve.OptionExpression != pack.OptionExpression) canView = false;
                }
            }
        }

        /// <summary>
        /// Checks whether the revision number of the placeds between the model and the library is same.
        /// </summary>
        /// <param name="ep">The model whose used revision number is compared with the library.</param>
        private void CheckRevision(EntityPack ep)
        {
            // Nothing is checked for entities without a library id, or whose used revision is
            // below 1.
            if (ep == null) return;

            if (_pd == null) return;

            if (string.IsNullOrEmpty(ep.LibraryId)) return;

            int revNumber = ep.UsedRevisionNumber;

            if (revNumber < 1) return;

            string revision = string.Empty;

            // Connectors and plug assemblies read the Rev column of their plug table row, wires
            // read the wire table, and other types read the base data. The stored revision text is
            // compared with the used number as a string: used 3 against Rev 3 matches, against 4
            // it raises DiffRevision, and when no table row exists the revision stays empty and
            // also raises it.
            if (ep.Type == (int)EntityType.CONNECTOR || ep.Type == (int)EntityType.PLUGASSEMBLY)
            {
                if (_pd.PlugTbl == null) return;

                EnumerableRowCollection<DataRow> views = _pd.PlugTbl.AsEnumerable().Where(p => p.Field<string>("Id") == ep.LibraryId);

                int viewCount = views.Count();

                if (viewCount != 0)revision = views.First().Field<string>(_pd.PlugTbl.Columns.IndexOf(LibCol.Rev));
            }
            else if (ep.Type == (int)EntityType.WIRE)
            {
                if (_pd.WireTbl == null) return;

                EnumerableRowCollection<DataRow> views = _pd.WireTbl.AsEnumerable().Where(p => p.Field<string>("Id") == ep.LibraryId);

                int viewCount = views.Count();

                if (viewCount != 0)revision = views.First().Field<string>(_pd.WireTbl.Columns.IndexOf(LibCol.Rev));
            }
            else
            {
                LibraryBasis lb = DBCommand.FindBaseData(ep.LibraryId);

                if (lb == null) return;

                revision = lb.Rev;
            }

            if (revNumber.ToString() != revision) DiffRevision = true;
        }

        private Dictionary<string, string> GetLibMap(EntityPack ce)
        {
            // Keys are MenuStrings names, so GetLibStr can look values up by the same keys it
            // receives. Only non-empty columns are added, and types other than connector and plug
            // assembly give an empty map.
            Dictionary<string, string> map = new Dictionary<string, string>();

            if (_pd == null) return map;

            // connector name, subconnector, harnessCode, etc..
            if (ce.Type == (int)EntityType.PLUGASSEMBLY || ce.Type == (int)EntityType.CONNECTOR)
            {
                EnumerableRowCollection<DataRow> views = _pd.PlugTbl.AsEnumerable().Where(p => p.Field<string>("Id") == ce.LibraryId);

                int viewCount = views.Count();

                if (viewCount != 0)
                {
                    string rev = views.First().Field<string>(_pd.PlugTbl.Columns.IndexOf(LibCol.Rev));

                    string plugName = views.First().Field<string>(_pd.PlugTbl.Columns.IndexOf(LibCol.PartNo));
                    if (!string.IsNullOrEmpty(plugName)) map.Add(MenuStrings.PartNo.ToString(), plugName);

                    string plugComment = views.First().Field<string>(_pd.PlugTbl.Columns.IndexOf(LibCol.CustomerNo));
                    if (!string.IsNullOrEmpty(plugComment)) map.Add(MenuStrings.FrmPropSubC.ToString(), plugComment);

                    string plugCode = views.First().Field<string>(_pd.PlugTbl.Columns.IndexOf(LibCol.SerialNo));
                    if (!string.IsNullOrEmpty(plugCode)) map.Add(MenuStrings.SerialNo.ToString(), plugCode);
                }
            }

            return map;
        }

        private string GetLibStr(Dictionary<string, string> libMap, string key, EntityPack ce)
        {
            // Starts from the WireFindFail caption when the library was not found, and from empty
            // otherwise.
            string value = (!CanFindLib) ? _lcz.GetCaption(MenuStrings.WireFindFail) : string.Empty;

            // checks whether the revision number of the placeds between the model and the library is same
            if (DiffRevision)
            {
                // With a revision mismatch, values come from the history of the used revision. A
                // null history, or a history for the library that lacks the used revision, gives
                // WireFindFail; for example, used revision 2 against a history holding 1 and 3. A
                // library absent from the history keeps the starting value.
                Dictionary<string, Dictionary<string, LibraryInfo>> history = DBFindHelper.GetLibraryInfoFromRevsionDB(new List<string>() { ce.LibraryId});

                if (history == null)
                {
                    value = _lcz.GetCaption(MenuStrings.WireFindFail);

                    return value;
                }

                // enrol data
                if (history.ContainsKey(ce.LibraryId))
                {
                    string revision = ce.UsedRevisionNumber.ToString();

                    if (history[ce.LibraryId].ContainsKey(revision))
                    {
                        if (key == MenuStrings.PartNo.ToString()) value = history[ce.LibraryId][revision].LibBase.PARTNo;
                        if (key == MenuStrings.SerialNo.ToString()) value = history[ce.LibraryId][revision].LibBase.SerialNo;
                        if (key == MenuStrings.FrmPropSubC.ToString()) value = history[ce.LibraryId][revision].LibBase.CustomerNo;
                    }
                    else
                    {
                        value = _lcz.GetCaption(MenuStrings.WireFindFail);
                    }
                }
            }
            else
            {
                // checks whether equal each field in same models
                if (IdentyIdx != -1)
                {
                    // For a multiselection, MultiSelected is shown when library ids differ, and
                    // the library map value otherwise. A key missing from the map keeps the
                    // starting value.
                    bool canView = false;

                    this.CheckView(ref canView, key);

                    if (!canView)
                    {
                        value = _lcz.GetCaption(MenuStrings.MultiSelected);
                    }
                    else
                    {
                        if (libMap.ContainsKey(key)) value = libMap[key];
                    }
                }
                else
                {
                    if (libMap.ContainsKey(key)) value = libMap[key];
                }
            }

            return value;
        }

        private string GetLibStr(EntityPack ce)
        {
            // Connectors show the plug row's part number, falling back to serial number and then
            // manufacturer when it is empty. Wires show the material column. Other types, and ids
            // without a row, give empty, and columns absent from the table (IndexOf -1) are
            // skipped.
            string value = string.Empty;

            if (_pd == null) return value;

            int colIndex = 0;

            if (ce.Type == (int)EntityType.CONNECTOR)
            {
                if (_pd.PlugTbl != null)
                {
                    EnumerableRowCollection<DataRow> views = _pd.PlugTbl.AsEnumerable().Where(p => p.Field<string>("Id") == ce.LibraryId);

                    int viewCount = views.Count();

                    if (viewCount == 0) return string.Empty;

                    if (views.Count() != 0)
                    {
                        colIndex = _pd.PlugTbl.Columns.IndexOf(LibCol.PartNo);
                        if (colIndex != -1) value = views.First().Field<string>(colIndex);
                    }

                    if (string.IsNullOrEmpty(value))
                    {
                        colIndex = _pd.PlugTbl.Columns.IndexOf(LibCol.SerialNo);
                        if (colIndex != -1) value = views.First().Field<string>(colIndex);
                    }

                    if (string.IsNullOrEmpty(value))
                    {
                        colIndex = _pd.PlugTbl.Columns.IndexOf(LibCol.Manufacturer);
                        if (colIndex != -1) value = views.First().Field<string>(colIndex);
                    }
                }
            }
            else if (ce.Type == (int)EntityType.WIRE)
            {
                if (_pd.WireTbl != null)
                {
                    EnumerableRowCollection<DataRow> views = _pd.WireTbl.AsEnumerable().Where(w => w.Field<string>("Id") == ce.LibraryId);

                    if (views.Count() != 0)
                    {
                        colIndex = _pd.WireTbl.Columns.IndexOf(LibCol.Material);
                        if (colIndex != -1) value = views.First().Field<string>(colIndex);
                    }
                }
            }

            return value;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Sets attribute of the GridView.
        /// </summary>
        /// <param name="gv">A <see cref="GridView"/> object.</param>
        private void SetAttributeGrid(GridView gv)
        {
            // Column names are the EntityViewManager property names bound through the data source,
            // and PrimaryKey, LabelName, Value and Visible must all exist. Returns early when the
            // bound list has no rows.
            if (gv.RowCount < 1) return;

            // hide column of primary key
            gv.Columns["PrimaryKey"].Visible = false;

            // grid view attributes
            gv.Columns["Visible"].Visible = true;

            // The Visible column is hidden in TOPOLOGY, so its styling block below is skipped
            // there.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.TOPOLOGY.ToString()) gv.Columns["Visible"].Visible = false;


            gv.Columns["LabelName"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            gv.Columns["Value"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            gv.Columns["Visible"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;

            // key
            gv.Columns["LabelName"].Caption = _lcz.GetCaption(MenuStrings.FrmPropKey);
            gv.Columns["LabelName"].AppearanceHeader.Options.UseTextOptions = true;
            gv.Columns["LabelName"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gv.Columns["LabelName"].Width = 100;
            // The label column is read-only, so only Value and, outside TOPOLOGY, Visible can be
            // edited.
            gv.Columns["LabelName"].OptionsColumn.AllowEdit = false;
            gv.Columns["LabelName"].OptionsColumn.ReadOnly = true;
            gv.Columns["LabelName"].AppearanceCell.Options.UseTextOptions = true;
            gv.Columns["LabelName"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

            // value
            gv.Columns["Value"].Caption = _lcz.GetCaption(MenuStrings.Value);
            gv.Columns["Value"].AppearanceHeader.Options.UseTextOptions = true;
            gv.Columns["Value"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gv.Columns["Value"].Width = 200;
            gv.Columns["Value"].OptionsColumn.ReadOnly = false;
            gv.Columns["Value"].AppearanceCell.Options.UseTextOptions = true;
            gv.Columns["Value"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

            // visible
            if (gv.Columns["Visible"].Visible)
            {
                gv.Columns["Visible"].Caption = _lcz.GetCaption(MenuStrings.FrmPropView);
                gv.Columns["Visible"].AppearanceHeader.Options.UseTextOptions = true;
                gv.Columns["Visible"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gv.Columns["Visible"].Width = 50;
                gv.Columns["Visible"].OptionsColumn.ReadOnly = false;
                gv.Columns["Visible"].AppearanceCell.Options.UseTextOptions = true;
                gv.Columns["Visible"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            }
        }

        private string GetLibId()
        {
            // Null when nothing is selected, when the first entity has no library id, or when a
            // multiselection mixes library ids; otherwise the first entity's id. LibraryException
            // skips its check when this is null.
            if (Entities == null) return null;
            if (Entities.Count == 0) return null;

            EntityPack ep = Entities[0];
            if (string.IsNullOrEmpty(ep.LibraryId)) return null;

            if (IdentyIdx == -1)
            {
                return ep.LibraryId;
            }
            else
            {
                bool same = true;

                foreach (EntityPack item in Entities)
                {
                    EntityPack tep = item;

                    // to check if there are any other library ids
                    if (ep.LibraryId != tep.LibraryId)
                    {
                        same = false;

                        break;
                    }
                }

                if (same) return ep.LibraryId;
                else return null;
            }
        }
        #endregion

        #region UpdateModel with Property Data


        /// <summary>
        /// Updates the graphical information or model information of figures. 
        /// </summary>
        /// <param name="gc">A <see cref="GridControl"/> object.</param>
        /// <param name="actions">The <see cref="AbstractAction"/> objects.</param>
        /// <returns></returns>
        public bool UpdateModelGraphic(GridControl gc, List<AbstractAction> actions)
        {
            // Any open form named FrmReportResult blocks the update: a message is written and
            // false is returned before anything is changed.
            int i = 0;

            for (; i < Application.OpenForms.Count; i++)
            {
                Form fm = Application.OpenForms[i];

                // to prevent program errors that occur if the report form do not close after errors occured on the report form
                if (fm.Name == "FrmReportResult")
                {
                    Design.App.AppendOutputTxt(MenuStrings.ReportErrMsg);

                    return false;
                }
            }

            // update graphical information
            bool grp = PropertyUpdator.UpdateGraphic(actions, Figures, this);

            // mod stays false when the grid has no data source. The graphics update above runs
            // regardless, with this processor passed to PropertyUpdator.
            bool mod = false;

            // update model information
            if (gc.DataSource != null)
            {
                // to manage the changed upto now in the model information,
                Dictionary<string, object> data = (gc.DataSource as BindingList<EntityViewManager>).ToDictionary(d => d.PrimaryKey, d => d.Value);

                // Edited values and visible flags are keyed by PrimaryKey, and checked rows become
                // 1, unchecked 0. ToDictionary throws on a repeated key, which the one-row-per-key
                // layout of SetModelInGrid does not produce.
                Dictionary<string, int> vis = (gc.DataSource as BindingList<EntityViewManager>).ToDictionary(d => d.PrimaryKey, d => Convert.ToInt32(d.Visible));

                // Validation stops the update before the model is touched. Each failing check has
                // already written its own message into the grid.
                if (Exceptions(data)) return false;

                //변경된 핀번호맵을 적용 후, 적용된 핀 매핑 정보로 수정한다.
                SetPinMappingInfos();

                // PinPairMap must be set before this call, since PropertyUpdator receives this
                // processor and the form's _guiProc.
                mod = PropertyUpdator.UpdateModel(data, vis, actions, this, _fp._guiProc);
            }
            else
            {
                // With no data source there is no resolved type, so the lists are replaced and
                // later updates find nothing to change.
                Type = -1;

                Schms = new List<SchmConn>();
                Cvties = new List<EntityConn>();
                Entities = new List<EntityPack>();
                NewEntities = new List<EntityPack>();
            }

            // False only when neither the graphics nor the model changed.
            if (!grp && !mod) return false;

            // after changing property, update model
            if (NewEntities != null && NewEntities.Count != 0)
            {
                // The entities produced by the model update replace the selection, so the next
                // edit works on them, and NewEntities starts empty again for that update.
                Entities = NewEntities;
                NewEntities = new List<EntityPack>();
            }

            return true;
        }

        /// <summary>
        /// 핀매핑정보들을 모델에 반영
        /// </summary>
        private void SetPinMappingInfos()
        {
            // PinPairMap takes the pin mapping form's pairs. When the form's processor or mapping
            // form is missing, PinPairMap keeps its previous value.
            if (_fp._guiProc == null) return;
            if (_fp._guiProc._fpm == null) return;

            FrmPinMapping fpm = _fp._guiProc._fpm;

            if (fpm != null) PinPairMap = fpm._PinPairs;
            else PinPairMap = new List<Pair<EntityPack, EntityPack>>();

            return;
        }

        /// <summary>
        /// It is checked that library information has been modifieds when the library need to be re-downloaded.
        /// </summary>
        /// <typeparam name="T">The type of entity.</typeparam>
        /// <param name="catg">The catergory of library.</param>
        /// <returns>True if it needs to be updated, false otherwise.</returns>
        private bool CheckLibraryForExcuting<T>(out RefreshCatg catg) where T : class
        {
            NetDataPkg.Tables table = NetDataPkg.Tables.PLUG;
            T libInLocal;
            libInLocal = default(T);

            T libInRemote;
            libInRemote = default(T);

            // The type name of T selects the plug or wire logging by matching the
            // NetDataPkg.Tables names. Any other T still compares the cache but logs no details.
            System.Type tmp = typeof(T);
            if (tmp.Name == NetDataPkg.Tables.PLUG.ToString())
                table = NetDataPkg.Tables.PLUG;
            else if (tmp.Name == NetDataPkg.Tables.WIRE.ToString())
                table = NetDataPkg.Tables.WIRE;

            // The local cache (LocalCacheDB) keeps each library's revisions: the copy of the revision
            // the design uses is compared with the latest copy the cache holds.
            libInLocal = LocalCacheDB.FindEntityOne<T>(LibraryId, RevisionNumber);
            libInRemote = LocalCacheDB.FindEntityOneByRecently<T>(LibraryId);
            // None when either copy is missing, Same when the cache's latest revision equals
            // RevisionNumber, and Different otherwise; for example, RevisionNumber 2 with a latest
            // revision of 3. Only Different returns false.
            catg = libInLocal == null || libInRemote == null ? RefreshCatg.None
                 : LocalCacheDB.GetLastEntityRevisionNumber(LibraryId) == RevisionNumber ? RefreshCatg.Same : RefreshCatg.Different;

            // 만일 라이브러리가 로컬과 원격에서 서로 다르다면 사용자에게 알림
            if (catg == RefreshCatg.Different)
            {
                Design.App.AppendOutputTxt(MenuStrings.LibInfoChg);

                if (tmp.Name == NetDataPkg.Tables.PLUG.ToString())
                {
                    // On Different, both copies are written to the output as SConnector or SWire
                    // fields and then shown side by side in PnlHistoryLib.
                    SConnector scpOS = libInLocal as SConnector;
                    SConnector scpFS = libInRemote as SConnector;

                    string source = Design.App.Localizer.GetCaption(MenuStrings.LibSave);
                    string target = Design.App.Localizer.GetCaption(MenuStrings.LibFrom);

                    Design.App.AppendOutputTxt(source + ": " + scpOS.Id + " " + scpOS.Name + " " + scpOS.Series + " " + scpOS.BaseNumber + " " + scpOS.SupplierNumber);
                    Design.App.AppendOutputTxt(target + ": " + scpFS.Id + " " + scpFS.Name + " " + scpFS.Series + " " + scpFS.BaseNumber + " " + scpFS.SupplierNumber);

                }
                else if (tmp.Name == NetDataPkg.Tables.WIRE.ToString())
                {
                    SWire swOS = libInLocal as SWire;
                    SWire swFS = libInRemote as SWire;

                    string source = Design.App.Localizer.GetCaption(MenuStrings.LibWireSaveAtClient);
                    string target = Design.App.Localizer.GetCaption(MenuStrings.LibWireSaveAtMechanical);

                    Design.App.AppendOutputTxt(source + ": " + swOS.Id + " " + swOS.Material + " " + swOS.CrossSectionArea + " " + swOS.Color);
                    Design.App.AppendOutputTxt(target + ": " + swFS.Id + " " + swFS.Material + " " + swFS.CrossSectionArea + " " + swFS.Color);
                }

                CircuitDesignPresentor.Gui.Property.Panel.PnlHistoryLib hp = new CircuitDesignPresentor.Gui.Property.Panel.PnlHistoryLib(libInLocal as SPart, libInRemote as SPart);
                hp.Show();

                return false;
            }
            else return true;
        }

        /// <summary>
        /// Handles exceptional conditions.
        /// </summary>
        /// <param name="data">The view data for grid control.</param>
        /// <returns>True if there is an exception, false otherwise.</returns>
        private bool Exceptions(Dictionary<string,object> data)
        {
            // Checks run in the order name, library, color, harness code and stop at the first
            // failure through ||, so one update shows at most one grid error. ColorException
            // always returns false.
            bool ex = false;

            if (NameException(data) ||
               LibraryException(data) ||
               ColorException(data) ||
               HarnessCodeException(data)) 
            {
                ex = true;
            }

            return ex;
        }

        private bool ColorException(Dictionary<string, object> data)
        {
            return false;
        }

        private bool NameException(Dictionary<string, object> data)
        {
            // Without a Name row, nothing is checked.
            if (data == null) return false;
            if (!data.ContainsKey(MenuStrings.Name.ToString())) return false;

            string name = data[MenuStrings.Name.ToString()].ToString();

            // For a single pin whose parent is a connector with a library, the name must parse as
            // an Int32: 12 passes, while A or an empty name shows PinNameNotNumber. A numeric name
            // returns false at once, skipping the empty-name check below. A missing parent
            // connectivity or entity only logs a debug message and accepts the name.
            if (Type == (int)EntityType.PIN)
            {
                if (Entities.Count == 1)
                {
                    EntityConn pCvty = Cvties[0];

                    PinEntity pin = Entities[0] as PinEntity;

                    // A single pin entry that is not a PinEntity is rejected without any grid
                    // message.
                    if (pin == null) return true;

                    EntityConn pp = FindQueries.Cvty(Design, pCvty.ParentId);

                    if (pp == null)
                    {
                        Design.App.AppendDbgTxt("[에러] 부모/자식 연결관계를 확인해주세요.");

                        return false;
                    }

                    EntityPack peped = FindQueries.EntityByCvty<EntityPack>(Design, pp);

                    if (peped == null)
                    {
                        Design.App.AppendDbgTxt("[에러] 모델을 확인해주세요.");

                        return false;
                    }

                    if (peped.Type == (int)EntityType.CONNECTOR && !string.IsNullOrEmpty(peped.LibraryId))
                    {
                        try
                        { int value = Convert.ToInt32(name); }
                        catch (Exception ex)
                        {
                            Design.App.AppendDbgTxt(ex.Message);

                            _fp._guiProc.SetErrorMsgInGridView(MenuStrings.Name.ToString(), _lcz.GetCaption(MenuStrings.PinNameNotNumber));

                            return true;
                        }

                        return false;
                    }
                }
            }

            // is name is empty or name item has multiple value when multiselection
            if (string.IsNullOrEmpty(name) && Figures.Count == 1)
            {
                // An empty name is rejected only when one figure is selected.
                _fp._guiProc.SetErrorMsgInGridView(MenuStrings.Name.ToString(), _lcz.GetCaption(MenuStrings.FrmPropNameEmpty));

                return true;
            }
            else return false;
        }

        private bool LibraryException(Dictionary<string, object> data)
        {
            // Runs only when GetLibId found a single library id. A non-empty Description cell then
            // requires that id to exist in the base data, so the check is made by id, not by the
            // typed text.
            bool ex = false;
            if (string.IsNullOrEmpty(LibraryId)) return false;

            // check whether the connector as a library id exists
            if (data.ContainsKey(MenuStrings.Description.ToString()))
            {
                if (data[MenuStrings.Description.ToString()] != null)
                {
                    if (data[MenuStrings.Description.ToString()].ToString() != string.Empty)
                    {
                        LibraryBasis lItem = DBCommand.GetBaseData(LibraryId);

                        if (lItem == null) ex = true;
                    }
                }

                if (ex) _fp._guiProc.SetErrorMsgInGridView(MenuStrings.Description.ToString(), _lcz.GetCaption(MenuStrings.NoExistModelNo));
            }

            return ex;
        }

        private bool ExistLibObj<T>(string id, int revNumber) where T : class
        {
            // True when the local cache holds the given library id at the given revision.
            T libInLocal = LocalCacheDB.FindEntityOne<T>(id, revNumber);

            return !(libInLocal == null);
        }

        private bool HarnessCodeException(Dictionary<string, object> data)
        {
            // An absent or empty harness code cell passes; otherwise every code in it must be
            // known.
            bool ex = false;
            if (data.ContainsKey(MenuStrings.HarnessCode.ToString()))
            {
                if (data[MenuStrings.HarnessCode.ToString()] != null)
                {
                    if (data[MenuStrings.HarnessCode.ToString()].ToString() != string.Empty)
                    {
                        string harnessCode = data[MenuStrings.HarnessCode.ToString()].ToString();

                        ex = !ValidHnc(harnessCode);
                    }
                }

                if (ex) _fp._guiProc.SetErrorMsgInGridView(MenuStrings.HarnessCode.ToString(), _lcz.GetCaption(MenuStrings.PropertyDialogHarnessCodeException));
            }

            return ex;
        }

        private bool ValidHnc(string hanessCode)
        {
            // Codes are split on commas and spaces, and the empty tokens that an input like H1, H2
            // produces are skipped. Each remaining token must be in HncMgr, so H1, X9 fails when
            // X9 is unknown. When _pd or HncMgr is null, every token passes.
            char[] delimiters = new char[] { ',', ' ' };

            string[] hncs = hanessCode.Split(delimiters);

            foreach (string h in hncs)
            {
                if (string.IsNullOrEmpty(h)) continue;

                if (_pd == null) continue;
                if (_pd.HncMgr == null) continue;

                string id = h.Trim();

                if (_pd.HncMgr.Contains(id)) continue;

                return false;
            }

            return true;
        }
        #endregion
    }
}
