/*
 * Shows the general properties of the selected circuit figures in a key/value grid, with a detail
 * area beneath it that holds either a symbol preview or a pin table. Do builds per-figure info
 * from the design and selection, fills the grid, picks the detail view from the first figure's
 * entity type, and applies the design's read-only flag. Change detection compares the grid's
 * current DataTable against the _cacheInfoDt snapshot row by row, matching on the Key column. Save
 * and CallUpdateProperty write changes through UpdateProperty, gather update actions from
 * PropertyUpdateFactory and then take a fresh snapshot. Clear drops the grid data, the CAD preview
 * and the cached selection.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using LocalizationPackage;
using Localization;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
// using CircuitDesignPackage.Command; (no file declares this namespace)
using CircuitDesignPackage.Manager;
using ZenbeNex;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex.Helper;
using DevExpress.XtraGrid.Columns;
using DevExpress.Mvvm.UI;
using GuiLabs.Undo;
using CircuitDesignPackage.Setting;
using ZenbeNex.Controller;
// using CircuitDesignPackage.View; (no file declares this namespace)
// using LibraryMaint.Service; (no file declares this namespace)
// using LibraryMaint.Manager.DataKeeper; (no file declares this namespace)
// using LibraryMaint.Document; (no file declares this namespace)
using CircuitDesignPresentor.Controller;
// using CircuitDesignPresentor.Constant; (no file declares this namespace)
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.IO;
// using CircuitDesignPresentor.Gui.DialogM; (no file declares this namespace)
using CircuitDesignPresentor.Command;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    public partial class PnlGeneralLogic : DevExpress.XtraEditors.XtraUserControl, IPropertyPnl
    {
        #region << Definitions >>

        /// <summary>
        /// Design handed to Do or CallUpdateProperty; Clear sets it back to null.
        /// </summary>
        private ICircuitDesign _design;
        /// <summary>
        /// Selected figures keyed by string. The field holds the caller's own dictionary instance,
        /// not a copy.
        /// </summary>
        private Dictionary<string, IFigure> _figures;
        private PnlPropertyMainTab _parent;
        private CacheProjectManager _cpm;
        private MenuLocalizer _lcz;
        /// <summary>
        /// Per-figure info built from the selection. Each value carries the entity (Enty), Cvty and
        /// the Schms map that the detail views read.
        /// </summary>
        private Dictionary<string, PropertyCircuitFigure> _circuitFiguresInfo;
        private FrmPropertyDataSelector _dataSelector;
        private PnlLogicPinTable _pnlPinTable;
        private Dictionary<string, string> _cbDevLibraryMap;
        private SortedDictionary<string, string> _cbColorMap;
        private SortedDictionary<string, string> _cbCsaMap;
        /// <summary>
        /// Snapshot of the grid's DataTable as of the last save. IsChanged compares it with the
        /// live grid table, so it must be set whenever gc_info has a DataSource.
        /// </summary>
        private DataTable _cacheInfoDt;
        private PanelControl pnl_info;
        private GridControl gc_info;
        private GridView gv_info;
        /// <summary>
        /// Symbol preview canvas. It is shown only for MCU and Sensor entities, and ClearCAD
        /// empties it when no preview can be built.
        /// </summary>
        private CadControl cc_cad;
        private RepositoryItemComboBox cb_plate;
        private RepositoryItemComboBox cb_pinType;
        private RepositoryItemButtonEdit btn_harnessCode;
        private RepositoryItemTextEdit txt_wireTemperture;
        private RepositoryItemTextEdit txt_wireLength;
        private RepositoryItemComboBox cb_eDevLibrary;
        private RepositoryItemTextEdit txt_name;
        private RepositoryItemPopupContainerEdit puc_optionCode;
        private RepositoryItemPopupContainerEdit puc_library;
        private RepositoryItemComboBox cb_wireCSA;
        private RepositoryItemComboBox cb_wireColor;
        private SplitContainerControl splitContainerControl1;
        private PanelControl pnl_detailedInfo;
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Builds the designer controls first, then wires the two popup editors and the pin table
        /// into them. The per-selection fields start out empty until Do is called.
        /// </summary>
        public PnlGeneralLogic()
        {
            InitializeComponent();
            InitialzeUIs();
            _figures = new Dictionary<string, IFigure>();
            _cpm = null;
            _lcz = LocalizerUtil.GetMenuLocalizer();
            _cbDevLibraryMap = new Dictionary<string, string>();
            _circuitFiguresInfo = new Dictionary<string, PropertyCircuitFigure>();
            _dataSelector = new FrmPropertyDataSelector();
            var optionSel = new PnlOptionSelector();
            var optionSelContainer = new PopupContainerControl();
            optionSelContainer.Controls.Add(optionSel);
            puc_optionCode.PopupControl = optionSelContainer;
            var libSel = new PnlLibrarySelector();
            var libSelContainer = new PopupContainerControl();
            libSelContainer.Controls.Add(libSel);
            puc_library.PopupControl = libSelContainer;
            // Size and minimum size are set to the same value, so the library popup opens at
            // 900×490 and cannot be shrunk below that.
            puc_library.PopupFormSize = new System.Drawing.Size(900, 490);
            puc_library.PopupFormMinSize = new System.Drawing.Size(900, 490);
            // Key presses in the library editor are passed to DeleteKeyDownEvent.
            puc_library.KeyDown += Puc_library_KeyDown;
            // The pin table is created once and docked to fill the detail panel.
            // SetPnlDetailedInfo only toggles its visibility and reloads it.
            _pnlPinTable = new PnlLogicPinTable();
            _pnlPinTable.Dock = DockStyle.Fill;
            pnl_detailedInfo.Controls.Add(_pnlPinTable);
        }

        private void Puc_library_KeyDown(object sender, KeyEventArgs e)
        {
            DeleteKeyDownEvent(e);
        }

        #region <<Initial DisAlign Setting UIs>>


        /// <summary>
        /// Initialize UIs
        /// </summary>
        private void InitialzeUIs()
        {
            // The plate combo offers exactly these two symbols.
            cb_plate.Items.Add("*");
            cb_plate.Items.Add("@");
            //Enum に依存しているのでなるべく そのままの順番で登録している
            cb_pinType.Items.Add((EntityType)(-1));
            cb_pinType.Items.Add(EntityType.MaleContact);
            cb_pinType.Items.Add(EntityType.FemaleContact);
            cb_pinType.Items.Add(EntityType.Plug);
            cb_pinType.Items.Add(EntityType.Receptacle);
            cb_pinType.Items.Add(EntityType.PowerSocket);
            cb_pinType.Items.Add(EntityType.JunctionHousing);
            cb_pinType.Items.Add(EntityType.ExtensionHousing);
            cb_pinType.Items.Add(EntityType.ProtectSleeve);
        }
        #endregion

        #region << IPropertyPnl Members >>

        /// <summary>
        /// Do property operation with design
        /// </summary>
        /// <param name="design">Design</param>
        /// <param name="figures">Selected figures</param>
        public bool Do(ICircuitDesign design, Dictionary<string, IFigure> figures)
        {
            // If no parent tab is found, or the design has no project, Do returns false and leaves
            // every field untouched.
            _parent = FindParent(this);
            if (_parent == null || design == null || design.Project == null)
                return false;
            _design = design;
            _figures = figures;
            _cpm = CacheProjectManager.FromMemory(_design.Project);
            // The old grid data is cleared before the new info is built. If the selection yields
            // no info, the grid stays empty instead of showing the previous selection, and
            // IsChanged then reports false.
            gc_info.DataSource = null;
            _circuitFiguresInfo = GetCircuitFiguresInfo();
            if (_circuitFiguresInfo == null || _circuitFiguresInfo.Count == 0)
                return false;
            // The grid is filled first, then the detail area, and the read-only flag is applied
            // last so it covers the views that were just populated.
            SetGridsData();
            SetPnlDetailedInfo();
            SetReadOnlyMode(gc_info, _design.ReadOnly);

            return true;
        }
        /// <summary>
        /// step2.3
        /// 點選裝置後詳細資訊pnl的panel出現資訊
        /// </summary>
        private void SetPnlDetailedInfo()
        {
            cc_cad.Visible = false;
            _pnlPinTable.Visible = false;
            // Only the first entry's type is checked, so a mixed selection gets the detail view
            // that fits its first figure. Both views start hidden, and for other types neither is
            // shown.
            int type = _circuitFiguresInfo.Values.First().Enty.Type;
            if (type == (int)EntityType.MCU
                || type == (int)EntityType.Sensor)
            {
                SetCadControl();
                cc_cad.Visible = true;
            }
            // The pin table is a device's (DeviceEntity's pin tables); a connector entity has none.
            if (type == (int)EntityType.Connector && _circuitFiguresInfo.Values.First().Enty is DeviceEntity)
            {

                // Every selected entity goes to the pin table, not just the first one.
                var entitys = _circuitFiguresInfo.Select(i => i.Value.Enty).ToList();
                _pnlPinTable.Do(_design, entitys);
                _pnlPinTable.Visible = true;
            }

        }
        /// <summary>
        /// Clear all contents that due to previous selected information
        /// </summary>
        public void Clear()
        {
            // Once the data source is null, IsChanged returns false, so a Save after Clear does
            // nothing.
            gc_info.DataSource = null;
            gv_info.RefreshData();
            ClearCAD();
            _design = null;
            // Because _figures is the dictionary passed to Do or CallUpdateProperty, this also
            // empties the caller's dictionary.
            _figures.Clear();
            _circuitFiguresInfo.Clear();
        }
       
        #endregion

        /// <summary>
        /// 將特定control或containner的writable 關掉
        /// </summary>
        /// <param name="c"></param>
        /// <param name="readOnly"></param>
        private void SetReadOnlyMode(System.Windows.Forms.Control c, bool readOnly)
        {
            // Only GridControl is handled; any other control type passes through unchanged. Every
            // GridView in the grid's view collection gets Editable = !readOnly.
            if (c is GridControl)
            {
                var gc = (GridControl)c;
                foreach (var v in gc.ViewCollection)
                {
                    if (v is GridView)
                        (v as GridView).OptionsBehavior.Editable = !readOnly;
                }
            }
        }
        #region <<CAD>>
        /// <summary>
        /// 根據libraryid去 sym db找,atauch controller
        /// </summary>
        /// <param name="libId"></param>
        private void SetCadControl(string libId = null)
        {
            // Takes the library id from the selection unless one is passed in. It loads the main
            // schematic symbol for that id, fills tagged texts, draws wire colours, and installs
            // the result in cc_cad. Whenever a step finds nothing to show, it clears the canvas
            // and stops. The selection is assumed non-empty here, because Do returns earlier when
            // no info is built.
            List<EntityPack> entities = new List<EntityPack>();
            foreach (PropertyCircuitFigure pcf in _circuitFiguresInfo.Values)
            {
                entities.Add(pcf.Enty);
            }
            if (libId == null)
            {
                libId = entities.First().LibraryId;
                // A preview is only drawn when every entity shares one library. For example, ids
                // "A", "A", "B" give false and the canvas is cleared.
                var isAllSameLib = entities.All(e => e.LibraryId == entities.First().LibraryId);
                if (!isAllSameLib)
                {
                    ClearCAD();
                    return;
                }
            }
            // The previous check passes when all entities have no id, so a null or empty shared id
            // is caught here.
            if (string.IsNullOrEmpty(libId))
            {
                ClearCAD();
                return;
            }

            // The database name is derived from the configured domain and the Symbol app name. The
            // SymbolManager is then looked up by library id in the symbol document collection.
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Symbol.ToString());
            SymbolManager m = NetObjGetter.FindDocument<SymbolManager>(dbName, NetDataPkg.CollectionNames.SymbolDocument, libId);
            var fcMap = NetObjGetter.GetMainSymbolFcMapByLibraryId(libId, SymbolViewType.Schematic, m, cc_cad);
            if (fcMap == null)
            {
                ClearCAD();
                return;
            }
            if (fcMap.Count == 0)
            {
                ClearCAD();
                return;
            }
            // Only the first figure container in the map is previewed.
            var bfc = fcMap.First().Value;
            if (bfc == null)
            {
                ClearCAD();
                return;
            }
            // Tagged texts are filled before the wire viewer runs and before the container is
            // attached to cc_cad.
            UpdateTaggedTexts(libId, bfc, entities);

            // Any exception from the wire-colour viewer is caught, and the finally block still
            // attaches the symbol. The preview can therefore appear without wire colours.
            try
            {
                var pcf = _circuitFiguresInfo.Values.First();
                var viewer = new WireColorViewer(_design, cc_cad.Parent.Size);
                viewer.ViewWireSymbol(_design.Id, bfc, m, cc_cad, pcf.Enty, pcf.Cvty, pcf.Schms.Values.First(), libId);
            }
            catch (Exception ex)
            {
                var str = ex.Message;
            }
            finally
            {
                InitCAD(bfc);
            }
        }
        /// <summary>
        /// 為cc_cad cad增加figure
        /// </summary>
        /// <param name="fc"></param>
        private void InitCAD(BasicFigureContainer fc)
        {
            // Does nothing if either the canvas or the container is missing.
            if (cc_cad == null || fc == null)
                return;
            // The wire-view, pin-name and pin-number layers are turned off when present. A layer
            // that is missing is simply skipped.
            ILayer layer = fc.GetLayer(CircuitLayerCategory.WireView.ToString());
            if (layer != null) layer.CanVisible = false;
            ILayer layer1 = fc.GetLayer(SymbolLayerCategory.PinName.ToString());
            if (layer1 != null) layer1.CanVisible = false;
            ILayer layer2 = fc.GetLayer(SymbolLayerCategory.PinNumber.ToString());
            if (layer2 != null) layer2.CanVisible = false;
            // The container must be assigned before InitLayers and SetImagesForSymbol, because
            // both read it back from cc_cad. Zooming to the document area comes last so it fits
            // the final content.
            cc_cad.FigureContainer = fc;
            cc_cad.FigureControllerFactory = new EmptyControllerFactory(cc_cad);
            FigureLoaderHelper.InitLayers(cc_cad, cc_cad.FigureContainer as BasicFigureContainer);
            IOHelper.SetImagesForSymbol(cc_cad);
            cc_cad.ZoomDocumentArea();
        }
        /// <summary>
        /// 假如顯示的symbol為標籤,替換標籤為device實際值
        /// </summary>
        /// <param name="libId"></param>
        /// <param name="fc"></param>
        /// <param name="entites"></param>
        private void UpdateTaggedTexts(string libId, IFigureContainer fc, List<EntityPack> entites)
        {

            // All tag values come from the first entity and its part-library row, looked up by
            // library id and that entity's type.
            var ent = entites.First();
            var dslib = MemCachedPartLib.LstDtDr(libId, ent.Type);
            // When the part library has no entry, the symbol keeps its tag texts unchanged.
            if (!MemCachedPartLib.Exists(dslib))
                return;
            var dt = dslib.FirstItem;
            var dr = dslib.SecondItem;
            foreach (IFigure fig in fc.DefaultFigures)
            {
                var ctf = fig as AlignBoxTextFigure;
                if (ctf == null)
                    continue;

                if (ctf.Tag == null)
                    continue;

                var ts = ctf.Tag.ToString();

                // Each tag is compared with the string form of a SystemVariables value. A matching
                // tag takes the entity name or the series, customer number or part number cell
                // from the library row.
                if (ts == SystemVariables.SYM_CON_NAME.ToString())
                    ctf.Text = ent.Name;

                else if (ts == SystemVariables.SYM_SERIES.ToString())
                    ctf.Text = MemCachedPartLib.CellValue<string>(dt, dr, CommonCol.Series);

                else if (ts == SystemVariables.SYM_CUSTOMER_NUMBER.ToString())
                    ctf.Text = MemCachedPartLib.CellValue<string>(dt, dr, CommonCol.CustomerNumber);

                else if (ts == SystemVariables.SYM_PART_NUMBER.ToString())
                    ctf.Text = MemCachedPartLib.CellValue<string>(dt, dr, CommonCol.PartNumber);

                // Every text figure that has a tag gets white stroke and fill and is re-aligned,
                // even when its tag matched none of the four above.
                ctf.StrokeColor = System.Drawing.Color.White;
                ctf.FillColor = System.Drawing.Color.White;
                SetAlign(ctf, cc_cad.View.ViewHandler);
            }
        }
        /// <summary>
        /// 標籤box文字排列置中
        /// </summary>
        /// <param name="ctf"></param>
        /// <param name="vh"></param>
        private void SetAlign(AlignBoxTextFigure ctf, IViewHandler vh)
        {
            if (ctf == null)
                return;
            // The text's bounds are measured through the view handler and stored as its bound
            // boxes. This happens before the move vector is computed, because a new text can
            // change the measured size.
            Rectangle2D bound = FigureItemUtil.GetTextBoundBox(ctf, vh);
            ctf.SetBoundBoxes(bound);
            var destX1 = ctf.AlignBoxX1;
            var destY1 = ctf.AlignBoxY1;
            var destX2 = ctf.AlignBoxX2;
            var destY2 = ctf.AlignBoxY2;
            var ang = ctf.RotationAngle;
            var mod = ctf.AlignCategory;
            // The move vector brings the text back into its align box, taking rotation and align
            // category into account. MoveSelfOnly then shifts this figure alone.
            var vec = FigureItemUtil.GetAlignBoxTextMoveVector(ctf, vh, destX1, destY1, destX2, destY2, ang, mod);
            ctf.MoveSelfOnly(vec);
        }
        /// <summary>
        /// clear cad content
        /// </summary>
        private void ClearCAD()
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            // Empties the canvas's figure container and forces a full redraw, leaving the canvas
            // blank.
            cc_cad.FigureContainer.Clear();
            cc_cad.View.RenderAll(true);
        }
        #endregion

        #region << Events >>

        /// <summary>
        /// Judge is or not property changed
        /// </summary>
        /// <returns>True or false</returns>
        public bool IsChanged()
        {
            // Reports true as soon as any row shares a Key with a snapshot row but differs in
            // Value or Visible. An empty Name value makes it return false, which also blocks Save.
            if (gc_info.DataSource == null)
                return false;

            DataTable tableSample = _cacheInfoDt.Clone();
            DataTable tableOld = _cacheInfoDt;
            DataTable tableNew = gc_info.DataSource as DataTable;
            foreach (DataRow rowOld in tableOld.Rows)
            {
                foreach (DataRow rowNew in tableNew.Rows)
                {
                    // The Name check runs inside the inner loop, so a blank Name returns false
                    // during the first pass over the new rows. This happens before any difference
                    // in that pass is counted.
                    if (rowNew["Key"].ToString().Equals("Name"))
                    {
                        if (string.IsNullOrEmpty(rowNew["Value"].ToString()))
                            return false;
                    }
                    // Rows are paired by Key regardless of position. Values are compared with
                    // object.Equals, so a boxed value must match in both type and content.
                    if (rowOld["Key"].Equals(rowNew["Key"]))
                    {
                        if (!rowOld["Value"].Equals(rowNew["Value"]) ||
                             !rowOld["Visible"].Equals(rowNew["Visible"]))
                            tableSample.Rows.Add(rowNew.ItemArray);
                    }
                }
                // Example: a snapshot row Key=Color, Value=Red paired with a grid row Key=Color,
                // Value=Blue adds one row to tableSample, and the method returns true after that
                // outer pass.
                if (tableSample.Rows.Count > 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Is changed with target
        /// </summary>
        /// <param name="target">Target</param>
        /// <returns>True or false</returns>
        public bool IsChanged(string target)
        {
            // Works like IsChanged(), but compares only the column named by target and ignores
            // Visible. A target that names no column makes the DataRow indexer throw
            // ArgumentException.
            if (gc_info.DataSource == null)
                return false;

            DataTable tableSample = _cacheInfoDt.Clone();
            DataTable tableOld = _cacheInfoDt;
            DataTable tableNew = gc_info.DataSource as DataTable;
            foreach (DataRow rowOld in tableOld.Rows)
            {
                foreach (DataRow rowNew in tableNew.Rows)
                {
                    if (rowNew["Key"].ToString().Equals("Name"))
                    {
                        if (string.IsNullOrEmpty(rowNew["Value"].ToString()))
                            return false;
                    }
                    if (rowOld["Key"].Equals(rowNew["Key"]))
                    {
                        if (!rowOld[target].Equals(rowNew[target]))
                            tableSample.Rows.Add(rowNew.ItemArray);
                    }
                }
                if (tableSample.Rows.Count > 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Save event handler
        /// </summary>
        public void Save()
        {
            // Does nothing when there is no change or when Name is blank.
            if (!IsChanged())
                return;
            // IsChanged is checked again after UpdateProperty. The cmd_07 message is written only
            // if differences remain and PropertyUpdateFactory supplied no update actions.
            UpdateProperty();
            List<AbstractAction> updateActions = new List<AbstractAction>();
            updateActions.AddRange(PropertyUpdateFactory.UptSchmActions());
            updateActions.AddRange(PropertyUpdateFactory.UptEntyActions());
            if (IsChanged() && updateActions.Count == 0)
                _design.App.AppendOutputTxt(MenuStrings.cmd_07);
            // A full copy, data included, becomes the new snapshot, so the next IsChanged compares
            // against what was just saved.
            _cacheInfoDt = (gc_info.DataSource as DataTable).Copy();
        }
        /// <summary>
        /// Set new data to data source and call update property
        /// Usage : for batch property operation
        /// </summary>
        /// <param name="figures">Figures</param>
        /// <param name="design">Design</param>
        /// <param name="tab">Main tab</param>
        public void CallUpdateProperty(Dictionary<string, IFigure> figures, ICircuitDesign design, PnlPropertyMainTab tab)
        {
            // Batch entry point. It loads the given figures and design, rebuilds the grid, enables
            // the main tab, and runs UpdateProperty without the IsChanged check that Save does
            // first. Unlike Do, it performs no null checks on design or parent.
            _figures = figures;
            _design = design;
            GetCircuitFiguresInfo();
            SetGridsData();
            tab.MainTabControlEnable(_design);
            UpdateProperty();
            List<AbstractAction> updateActions = new List<AbstractAction>();
            updateActions.AddRange(PropertyUpdateFactory.UptSchmActions());
            updateActions.AddRange(PropertyUpdateFactory.UptEntyActions());
            if (IsChanged() && updateActions.Count == 0)
                _design.App.AppendOutputTxt(MenuStrings.cmd_07);
            // The snapshot is refreshed the same way as in Save, so later change checks start from
            // the batch result.
            _cacheInfoDt = (gc_info.DataSource as DataTable).Copy();
        }
        #endregion
    }
}
