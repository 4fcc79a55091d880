/*
 * Lets the user pick a jig from the library entries of type "JIG" and adds it to the design. The
 * entries fill a read-only grid, and focusing a row renders that jig's front symbol off screen as
 * a preview image. Double-clicking a row records the jig. If no figures were given, it then hands
 * control to a multi-select tool, and that tool's completion builds a JigCreator. If figures were
 * given, it replaces each one with a centered copy of the jig symbol and executes all model,
 * connectivity and figure changes together in one MfgComponentCreation.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
// using CircuitDesignPackage.Utility; (no file declares this namespace)
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Network;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
using NetDataPkg.NewLibData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WiringSystem.Presentor;
using WiringSystem.Presentor.CreationTool;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public partial class FrmAddJig : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Collects the figure actions and the old/new entity pairs built on double-click. Only the
        /// constructor that takes a figure list creates it.
        /// </summary>
        EntityOperationInfo _eoi;
        protected ICircuitDesign _design;
        protected IApp _app;
        /// <summary>
        /// Figures to turn into jigs. When null, double-click starts an interactive selection
        /// instead.
        /// </summary>
        protected List<IFigure> _seFs;

        /// <summary>
        /// Jig from the last double-clicked row. mt_Completed reads it again after the selection
        /// tool finishes.
        /// </summary>
        CreateJigInfo _jigInfo;
        /// <summary>
        /// Filled by simpleButton_ok_Click from the focused row, for callers to read.
        /// </summary>
        public CreateJigInfo _cji;

        List<AbstractAction> _ats;
        public FrmAddJig(IApp app, ICircuitDesign design)
        {
            _cji = new CreateJigInfo();
            _design = design;
            _app = app;
            InitializeComponent();

            SetGridControl();
        }

        public FrmAddJig(IApp app, ICircuitDesign design, List<IFigure> seFs)
        {
            _cji = new CreateJigInfo();
            InitializeComponent();

            _eoi = new EntityOperationInfo();
            _ats = new List<AbstractAction>();

            _design = design;
            _app = app;
            _seFs = seFs;


            SetGridControl();
        }

        void SetGridControl()
        {
            // Each library entry is copied into a CreateJigInfo so the grid binds to one plain
            // list. The column loop below relies on the grid having created columns for that bound
            // type.
            var jigs = MFGHelper.GetLibByType(MFGMemCachedLib.LibEtc, "JIG");
            BindingList<CreateJigInfo> jiginfos = new BindingList<CreateJigInfo>();
            foreach (ETC l in jigs.Values)
            {
                CreateJigInfo ji = new CreateJigInfo();
                ji.PartNumber = l.PartNumber;
                ji.Description = l.Description;
                ji.Manufacturer = l.Manufacturer;
                ji.Type = l.Type;
                ji.Id = l.Id;
                jiginfos.Add(ji);
            }
            gc_jigList.DataSource = jiginfos;


            for (int i = 0; i < gv_jigList.Columns.Count; i++)
            {
                gv_jigList.Columns[i].OptionsColumn.AllowEdit = false;
            }
            // The first two generated columns are hidden. Which properties they show follows the
            // property order of CreateJigInfo.
            gv_jigList.Columns[0].Visible = false;
            gv_jigList.Columns[1].Visible = false;
        }

        private void simpleButton_ok_Click(object sender, EventArgs e)
        {
            BindingList<CreateJigInfo> jis = gv_jigList.DataSource as BindingList<CreateJigInfo>;
            // The focused row handle is used directly as the list index. The copy happens only
            // when that entry has a part number; otherwise _cji keeps its earlier values.
            int index = gv_jigList.FocusedRowHandle;

            CreateJigInfo ji = jis[index];
            if (!string.IsNullOrEmpty(ji.PartNumber))
            {
                _cji.Id = ji.Id;
                _cji.PartNumber = ji.PartNumber;
                _cji.Manufacturer = ji.Manufacturer;
                _cji.Size = ji.Size;
                _cji.Type = ji.Type;
                _cji.Description = ji.Description;
            }
        }

        private void gv_jigList_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            IFigure fg = null;
            Image image = null;
            // A negative handle means no data row is focused, so the preview stays as it was.
            if (e.FocusedRowHandle < 0) return;
            CreateJigInfo jig = gv_jigList.GetRow(e.FocusedRowHandle) as CreateJigInfo;
            if (jig == null) return;

            BasicFigureContainer bc = NetObjGetter.GetMainSymbolFcByLibraryId(jig.Id, SymbolViewType.Front);
            if (bc != null)
            {
                fg = new CompoundFigure(bc.DefaultFigures);
                fg.SetBoundBoxes();
            }
            else
            {
                // Entries without a front symbol are previewed as a small circle figure.
                fg = new CircleFigure(0, 0, 3);
            }

            // The figure is drawn once into a 150 by 200 off-screen control and zoomed to fit. The
            // bitmap is then cloned so the viewer holds its own image.
            CadControl cc = new CadControl();
            cc.Width = 150;
            cc.Height = 200;
            cc.FigureContainer.AddFigure(fg);
            cc.ZoomDocumentArea();
            cc.View.RenderAll(true);

            ImageViewer iv = new ImageViewer();
            iv.Dock = DockStyle.Fill;
            Bitmap bitmap = cc.OffScreenBitmap;
            if (bitmap != null)
            {
                image = bitmap.Clone() as Image;
                iv.LoadImage(image, jig.Id, 150, 200);
                iv.Tag = jig.PartNumber;
                iv.Cursor = Cursors.Hand;
            }

            // The panel keeps only the newest viewer. When no bitmap was produced, the viewer is
            // added empty.
            pnl_cc.Controls.Clear();
            pnl_cc.Controls.Add(iv);
        }

        private void gv_jigList_DoubleClick(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            DXMouseEventArgs ea = e as DXMouseEventArgs;
            GridHitInfo info = view.CalcHitInfo(ea.Location);
            ILayer layer = AppHelper.GetLayer(_design, MfgLayerCategory.Whpa);

            CreateJigInfo jig = info.View.GetFocusedRow() as CreateJigInfo;
            if (jig == null) return;
            _jigInfo = jig;

            BasicFigureContainer jigBc = NetObjGetter.GetMainSymbolFcByLibraryId(_jigInfo.Id, SymbolViewType.Front);
            if (jigBc == null) return;

            CompoundFigure cf = new CompoundFigure(jigBc.DefaultFigures);

            // Without preset figures the form only installs the selection tool; the jig is created
            // later in mt_Completed.
            if (_seFs == null)
            {
                MultiSelectTool mt = new MultiSelectTool(_design, MfgLayerCategory.Wire.ToString(), true);
                _design.Presentor.Controller = mt;
                mt.Completed += mt_Completed;
            }
            else
            {

                foreach (IFigure f in _seFs)
                {
                    // A figure is skipped when it has no schematic connectivity record, no figure
                    // in the presentor, or no figure on the Whpa layer for that record.
                    SchmConn con = FindQueries.Schm(_design, f.UniqueName);
                    if (con == null) continue;

                    IFigure fg = _design.Presentor.FigureContainer.FindFigure(f.UniqueName);
                    if (fg == null) continue;

                    Whpa f1 = FindQueries.EntityById<Whpa>(_design, fg.UniqueName);

                    // The copy keeps the original Id and takes the jig part number as its name, so
                    // each update pairs the old and new versions of the same entity.
                    Whpa f2 = f1.Copy() as Whpa;

                    f2.Id = f1.Id;
                    f2.Name = _jigInfo.PartNumber;

                    SchmConn con2 = new SchmConn()
                    {
                        Id = f2.Id,
                        Type = MfgFigureCategory.Jig
                    };
                    con2.ParentId = con.ParentId;

                    // The jig symbol copy takes over the old figure's unique name and is shifted
                    // so the fit-box centers match. For example, an old center of (10, 20) and a
                    // jig center of (2, 3) give a move of (8, 17).
                    IFigure f22 = cf.Copy();
                    f22.UniqueName = fg.UniqueName;
                    f22.Category = MfgFigureCategory.Jig;
                    f22.SetBoundBoxes();
                    Vector2D move = new Vector2D(fg.FitBox.CenterX - f22.FitBox.CenterX, fg.FitBox.CenterY - f22.FitBox.CenterY);
                    f22.Move(move);

                    IFigure cv = layer.FindFigure(con.Id);
                    if (cv == null) continue;

                    _eoi.UpdateFigureActions.Add(new CircuitDesignPresentor.Action.ChangeFigureAction(cv, f22, layer, _design.Presentor.SelectionService));
                    _eoi.UpdateModels.Add(new Pair<ICircuitEntity, ICircuitEntity>(f1, f2));
                    _eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(con, con2));
                }

                // All collected updates run as one creation after the loop. Then the view is
                // redrawn and the form closes.
                MfgComponentCreation mfgCom = new MfgComponentCreation(_design, _eoi);
                mfgCom.Execute();

                _design.Presentor.View.RenderAll(true);
                _design.Presentor.View.RestoreSelectionMode();
                Close();
            }
        }

        void mt_Completed()
        {
            // Reads the selection from the active controller. If another controller has replaced
            // the multi-select tool, nothing happens.
            MultiSelectTool ms = _design.Presentor.Controller as MultiSelectTool;
            if (ms == null) return;

            List<IFigure> fs = new List<IFigure>(ms.SelFigures.Values);
            JigCreator jc = new JigCreator(_app, fs, _jigInfo);
        }

        private void FrmAddJig_Load(object sender, EventArgs e)
        {

        }

        private void FrmAddJig_Shown(object sender, EventArgs e)
        {
            // Places the form at the top-left corner of the screen that contains the mouse cursor.
            Screen scr = Screen.FromPoint(Cursor.Position);
            (sender as Form).Location = scr.Bounds.Location;
        }
    }
}
