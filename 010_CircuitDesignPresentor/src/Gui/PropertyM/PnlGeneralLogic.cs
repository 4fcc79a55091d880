/*
 * Edits the shared properties of the circuit figures selected in a design through a four-column
 * grid (Key, Name, Value, Visible). Do reduces the selection to figures of one kind, resolves each
 * figure to its schematic connection, cavity and entity in _circuitFiguresInfo, fills the grid,
 * keeps a copy in _cacheInfoDt, and shows either a CAD symbol preview or a pin table below the
 * grid. Grid events choose an editor per row, lock and gray fixed rows, and rewrite the
 * library-derived rows when a library, colour or CSA is picked. Save compares the live grid with
 * the cached copy, writes the new values onto update copies held by PropertyUpdateFactory, queues
 * name and visibility actions, and then refreshes the cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Manager;
using ZenbeNex;
using ZenbeNex.View;
using Localization;
using ZenbeNex.Controller;
using ZenbeNex.Helper;
using CircuitDesignPackage.Connectivity;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Setting;
using ZenbeNex.Kernel;
using CircuitDesignPackage.Action;
using CircuitDesignPresentor.Create;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using AccessConfigService;
using CommPackage;
using GuiLabs.Undo;
using CircuitDesignPackage.Connectivity.Multicore;
using Lemonade;
using LocalizationPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Action;
using System.Drawing.Imaging;
using DevExpress.XtraEditors;
using DevExpress.Printing.Core;
using DevExpress.XtraEditors.Repository;
using NetDataPkg;
using DevExpress.XtraGrid.Views.Base;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Pdm.Packet; (no file declares this namespace)
using CircuitDesignPackage.Document.Mate;
using NetDataPkg.LibBaseData;
using DevExpress.XtraEditors.DXErrorProvider;
using CommPackage.Group;
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPackage.Document.Reserve;
using WW.Cad.Geom;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Repository;
using CircuitDesignPackage.Main;
using CircuitDesignPackage.Document.Update;
using WW.Cad.Model.Tables;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Controller;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPackage.Document.Preferences;
using CircuitDesignPackage.Presentor;
using ItemInfoPkg;
using DevExpress.XtraEditors.Popup;
using CircuitDesignPackage.Communication;
using CircuitDesignPackage.Change;
using MongoDB.Bson;
using ZenbeNex.Common;
using Localization.LocalizationTables;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    public partial class PnlGeneralLogic : XtraUserControl, IPropertyPnl
    {
        #region fields & ctors & init

        /// <summary>
        /// Design being edited. Do sets it and Clear sets it back to null; most grid builders and
        /// handlers read it without a null check, so they rely on Do having succeeded first.
        /// </summary>
        ICircuitDesign _design;
        /// <summary>
        /// Current selection keyed by figure id. Besides feeding GetCircuitFiguresInfo, it is used
        /// as a membership test: a schematic id found here counts as selected when visibility flags
        /// and mated connectors are updated.
        /// </summary>
        Dictionary<string, IFigure> _figures;
        /// <summary>
        /// Tab that hosts this panel, found in Do by walking up the Parent chain. Edit handlers
        /// call its IsChanged after each change, so it must be set before any editor fires.
        /// </summary>
        PnlPropertyMainTab _parent;
        /// <summary>
        /// Project cache built from the design's project in Do; GetPinCountOnPlug reads its entity
        /// manager when the selected connector's cavity is private.
        /// </summary>
        CacheProjectManager _cpm;
        /// <summary>
        /// Menu localizer for captions and for the Unknown caption, which marks a row whose value
        /// differs across the selected entities and is skipped when saving.
        /// </summary>
        MenuLocalizer _lcz;

        /// <summary>
        /// Holds one entry per distinct entity. Every grid builder and most handlers read the first
        /// entry, so after a successful Do it is never empty.
        /// </summary>
        Dictionary<string, PropertyCircuitFigure> _circuitFiguresInfo; // entity id, PropertyFigureInfo

        /// <summary>
        /// Selection dialog reused for every harness-code pick; its DataStr holds the chosen text
        /// after OK.
        /// </summary>
        FrmPropertyDataSelector _dataSelector;

        /// <summary>
        /// Pin table shown for Device selections in the same panel as cc_cad; SetPnlDetailedInfo
        /// makes at most one of the two visible.
        /// </summary>
        PnlLogicPinTable _pnlPinTable;

        /// <summary>
        /// Part number to library id for the DevLibrary combo. AddGridDevLibrary fills it and
        /// SetUpdateEntityActions turns the chosen combo text back into a library id through it.
        /// </summary>
        Dictionary<string, string> _cbDevLibraryMap;
        /// <summary>
        /// Colour to wire-library row Id, rebuilt on every colour popup and read when the colour
        /// changes; null until the first popup, in which case the change handler returns early.
        /// </summary>
        SortedDictionary<string, string> _cbColorMap;
        /// <summary>
        /// CSA to wire-library row Id, rebuilt on every CSA popup; like the colour map it stays
        /// null until first opened.
        /// </summary>
        SortedDictionary<string, string> _cbCsaMap;

        /// <summary>
        /// Snapshot of the grid table taken after the grid is filled and after each Save; IsChanged
        /// compares the live table against it row by row.
        /// </summary>
        DataTable _cacheInfoDt;

        /// <summary>
        /// Each popup container gets exactly one panel, because the popup handlers later fetch it
        /// as Controls[0] and cast it back to its panel type.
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

            // The option popup has no fixed size here; puc_optionCode_QueryPopup sizes it from the
            // panel's optimal width each time it opens.
            var pnlPopup = new PnlOptionSelector();
            var puc_popup = new PopupContainerControl();
            puc_popup.Controls.Add(pnlPopup);          
            puc_optionCode.PopupControl = puc_popup;

            var pnlPopupLibrary = new PnlLibrarySelector();
            var puc_popupLibrary = new PopupContainerControl();
            puc_popupLibrary.Controls.Add(pnlPopupLibrary);
            puc_library.PopupControl = puc_popupLibrary;
            // The library popup is fixed at 900 by 490, with the same value as its minimum so it
            // cannot be shrunk below that.
            puc_library.PopupFormSize = new System.Drawing.Size(900, 490);
            puc_library.PopupFormMinSize = new System.Drawing.Size(900, 490);

            // Docked to fill pnl_detailedInfo alongside cc_cad; visibility, not removal, decides
            // which of the two is seen.
            _pnlPinTable = new PnlLogicPinTable();
            _pnlPinTable.Dock = DockStyle.Fill;
            pnl_detailedInfo.Controls.Add(_pnlPinTable);
        }

        /// <summary>
        /// Fills the fixed combo lists. The plate combo offers the two symbols "*" and "@"; the
        /// pin-type combo starts with an entry cast from -1, and GetPinSubType yields -1 for any
        /// text it does not list, so that entry is saved as -1.
        /// </summary>
        void InitialzeUIs()
        {
            cb_plate.Items.Add("*");
            cb_plate.Items.Add("@");

            cb_pinType.Items.Add((CircuitDesignPackage.EntityType)(-1));
            cb_pinType.Items.Add(CircuitDesignPackage.EntityType.Pin);
            cb_pinType.Items.Add(CircuitDesignPackage.EntityType.Clip);
            cb_pinType.Items.Add(CircuitDesignPackage.EntityType.Lug);
            cb_pinType.Items.Add(CircuitDesignPackage.EntityType.Pillar);
            cb_pinType.Items.Add(CircuitDesignPackage.EntityType.ScrewIn);
            cb_pinType.Items.Add(CircuitDesignPackage.EntityType.FerruleCrimp);
            cb_pinType.Items.Add(CircuitDesignPackage.EntityType.IdcCrimp);
            cb_pinType.Items.Add(CircuitDesignPackage.EntityType.RingTongueCrimp);
        }

        #endregion
        
        #region IPropertyPnl 구현

        /// <summary>
        /// Entry point from the property tab: returns false and leaves the grid empty when the
        /// panel has no hosting tab, the design or its project is missing, or no selected figure
        /// resolves to an entity; otherwise fills the grid and detail panel and returns true.
        /// </summary>
        public bool Do(ICircuitDesign design, Dictionary<string, IFigure> figures)
        {
            // Checked before any field is written, so a panel that is not inside a
            // PnlPropertyMainTab keeps its previous state.
            _parent = FindParent(this);
            if (_parent == null) return false;

            if ( design == null || design.Project == null ) return false;

            _design = design;
            _figures = figures;
            _cpm = CacheProjectManager.FromMemory(_design.Project);

            // The old table is unbound before the rebuild so that an early return below leaves an
            // empty grid instead of stale rows from the previous selection.
            gc_info.DataSource = null;
            _circuitFiguresInfo = GetCircuitFiguresInfo();
            // A mixed selection (see GetCircuitFiguresInfo) or one whose figures have no schematic
            // connection, cavity or entity ends here with false.
            if (_circuitFiguresInfo == null || _circuitFiguresInfo.Count == 0) return false;

            // Both the grid and the detail panel take the entity kind from the first entry of
            // _circuitFiguresInfo, which the check above guarantees exists.
            SetGridsData();
            SetPnlDetailedInfo();

            // Applied last so it acts on the view that SetGridsData has just configured.
            SetReadOnlyMode(gc_info, _design.ReadOnly);

            return true;
        }

        /// <summary>
        /// Resets to the empty state: unbinds the grid, clears the CAD preview and empties both
        /// collections. _cacheInfoDt keeps its rows, but IsChanged returns false while the grid has
        /// no data source.
        /// </summary>
        public void Clear()
        {
            gc_info.DataSource = null;
            gv_info.RefreshData();
            ClearCAD();
            _design = null;
            _figures.Clear();
            _circuitFiguresInfo.Clear();
        }

        /// <summary>
        /// Only grid controls are handled; every GridView in the grid's view collection gets
        /// Editable set to the opposite of readOnly. Other control types pass through unchanged.
        /// </summary>
        void SetReadOnlyMode(Control c, bool readOnly)
        {
            if (c is GridControl)
            {
                GridControl gc = (GridControl)c;
                foreach (var view in gc.ViewCollection)
                {
                    if (view is GridView)
                        (view as GridView).OptionsBehavior.Editable = !readOnly;
                }
            }
        }

        /// <summary>
        /// Both detail views are hidden first, then at most one is shown from the first entity's
        /// type: an inline connector or type -8000 gets the CAD symbol preview, a Device gets the
        /// pin table, and any other type leaves the area blank.
        /// </summary>
        private void SetPnlDetailedInfo()
        {
            cc_cad.Visible = false;
            _pnlPinTable.Visible = false;

            var type = _circuitFiguresInfo.Values.First().Enty.Type;
            if (type == (int)CircuitDesignPackage.EntityType.InlineConnector || type == -8000)
            {
                SetCadControl();
                cc_cad.Visible = true;
            }
            if (type == (int)CircuitDesignPackage.EntityType.Device)
            {
                // The pin table receives every selected entity, not just the first.
                var entities = _circuitFiguresInfo.Select(i => i.Value.Enty).ToList();
                _pnlPinTable.Do(_design, entities);
                _pnlPinTable.Visible = true;
            }
        }

        /// <summary>
        /// Shows the main 2D symbol of one library in cc_cad. With libId null it uses the library
        /// shared by all selected entities, e.g. ids "A","A" give "A" while "A","B" clear the
        /// preview; a caller can pass an id directly, as puc_library_Closed does after a pick.
        /// Every missing step (empty id, no figure container map, empty map, null container) clears
        /// the preview and returns.
        /// </summary>
        private void SetCadControl(string libId = null)
        {
            var entities = new List<EntityPack>();
            foreach (var figInfo in _circuitFiguresInfo.Values)
            {
                entities.Add(figInfo.Enty);
            }

            if (libId == null)
            {
                libId = entities.First().LibraryId;
                if (entities.All(e => e.LibraryId == entities.First().LibraryId) == false)
                {
                    ClearCAD();
                    return;
                }
            }

            // Covers both an entity with no library and an empty id passed in explicitly.
            if (string.IsNullOrEmpty(libId))
            {
                ClearCAD();
                return;
            }

            // The symbol manager is read from the Configurator application's table keyed by
            // library id; it may be null and is passed on as it is to the loader and the viewer.
            var symMgr = NetObjGetter.FindOneDocument<SymbolManager>(Tables.SymbolManager, libId, Apps.Configurator.ToString());
            var fcMap = DBCommand.GetMainSymbolFcMapByLibraryId(libId, SymbolViewType.TwoD, symMgr, cc_cad);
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

            // Only the first figure container of the map is shown.
            var fc = fcMap.First().Value;
            if (fc == null)
            {
                ClearCAD();  
                return;
            }

            // Tagged texts are filled and realigned before the viewer draws the symbol.
            UpdateTaggedTexts(libId, fc, entities);
            try
            {
                var figInfo = _circuitFiguresInfo.Values.First();
                // The viewer is sized to cc_cad's parent and fed the first entry's entity, cavity
                // and first schematic connection, so a multi-selection previews one
                // representative.
                var myWC = new WireColorViewer(_design, cc_cad.Parent.Size);
                myWC.ViewWireSymbol(_design.Id, fc, symMgr, cc_cad, figInfo.Enty, figInfo.Cvty, figInfo.Schms.Values.First(), libId);
            }
            catch (Exception e) 
            {
                // The message is only read into a local; the exception does not leave this method
                // and the finally block still shows the container.
                var s = e.Message;
            }
            finally
            {
                // Runs whether or not the viewer threw, so the preview always ends up showing fc
                // once the container was found.
                InitCAD(fc);
            }
        }

        /// <summary>
        /// Hides the wire-colour layer and the two tag-text layers when present, installs fc in
        /// cc_cad with an EmptyControllerFactory, initialises its layers and zooms to the document
        /// area. Returns without change if either cc_cad or fc is null.
        /// </summary>
        private void InitCAD(BasicFigureContainer fc )
        {
            if (cc_cad == null || fc == null) return;

            // invisible color & tag text
            ILayer colorLayer = fc.GetLayer(CircuitDesignPackage.CircuitLayerCategory.WireColor.ToString());
            if (colorLayer != null) colorLayer.CanVisible = false;

            ILayer tagText1 = fc.GetLayer(CircuitDesignPackage.SymbolLayerCategory.TagText1.ToString());
            if (tagText1 != null) tagText1.CanVisible = false;

            ILayer tagText2 = fc.GetLayer(CircuitDesignPackage.SymbolLayerCategory.TagText2.ToString());
            if (tagText2 != null) tagText2.CanVisible = false;

            // The container must be installed before InitLayers, which reads it back from
            // cc_cad.FigureContainer.
            cc_cad.FigureContainer = fc;
            cc_cad.FigureControllerFactory = new Controller.EmptyControllerFactory(cc_cad);

            FigureLoaderHelper.InitLayers(cc_cad, cc_cad.FigureContainer as BasicFigureContainer);

            // Zooming last makes the view fit the figures after layer visibility has been set.
            cc_cad.ZoomDocumentArea();
        }

        /// <summary>
        /// Works from the first entity only and the cached part-library row for libId and that
        /// entity's type; when no cached row exists no text is touched.
        /// </summary>
        private void UpdateTaggedTexts(string libId, IFigureContainer fc, List<EntityPack> entites)
        {
            // 라이브러리에 저장된 masterSymbol 에서 텍스트만 가져와서 알맞는 값으로 바꿈
            var entity = entites.First();
            var slrOut = MemCachedPartLib.LstDtDr(libId, entity.Type);
            if (MemCachedPartLib.Exists(slrOut) == false) return;
            var dt = slrOut.FirstItem;
            var dr = slrOut.SecondItem;

            // Only tagged AlignBoxTextFigure items among the default figures are processed; other
            // figures and untagged texts are skipped.
            foreach (var f in fc.DefaultFigures)
            {
                var a = f as AlignBoxTextFigure;
                if (a == null)
                    continue;

                if (a.Tag == null)
                    continue;

                // The tag is compared with the names of four system variables: the entity name
                // comes from the entity, the part, customer and serial numbers from the cached
                // library row. Other tags keep their stored text.
                var tag = a.Tag.ToString();
                if (tag == SystemVariables.EntityName.ToString())
                    a.Text = entity.Name;
                else if (tag == SystemVariables.PartNumber.ToString())
                    a.Text = MemCachedPartLib.CellValue<string>(dt, dr, CommonCol.PartNo);
                else if (tag == SystemVariables.CustomerNumber.ToString())
                    a.Text = MemCachedPartLib.CellValue<string>(dt, dr, CommonCol.CustomerNo);
                else if (tag == SystemVariables.SerialNumber.ToString())
                    a.Text = MemCachedPartLib.CellValue<string>(dt, dr, CommonCol.SerialNo);

                // The colour change and realignment apply to every tagged text, including those
                // whose tag matched none of the variables.
                a.StrokeColor = Color.White;
                a.FillColor = Color.White;

                // Realigned after the text is replaced, because the text bound box depends on the
                // new text and the current view handler.
                SetAlign(a, cc_cad.View.ViewHandler);
            }
           
        }

        /// <summary>
        /// Recomputes the text's bound box for the given view handler and stores it on the figure,
        /// then reads the align-box corners, rotation angle and align category from the figure and
        /// moves only that figure by the offset GetAlignBoxTextMoveVector returns. A null figure
        /// returns at once.
        /// </summary>
        private void SetAlign(AlignBoxTextFigure ctf, IViewHandler vh)
        {
            if (ctf == null)
                return;

            Rectangle2D rect = FigureItemUtil.GetTextBoundBox(ctf, vh);
            ctf.SetBoundBoxes(rect);

            double x1 = ctf.AlignBoxX1;
            double y1 = ctf.AlignBoxY1;
            double x2 = ctf.AlignBoxX2;
            double y2 = ctf.AlignBoxY2;
            double angle = ctf.RotationAngle;
            int alignCategory = ctf.AlignCategory;

            Vector2D offset = FigureItemUtil.GetAlignBoxTextMoveVector(ctf, vh, x1, y1, x2, y2, angle, alignCategory);
            ctf.MoveSelfOnly(offset);
        }

        /// <summary>
        /// Called from every failure path of SetCadControl and from Clear; it assumes cc_cad
        /// already has a figure container.
        /// </summary>
        private void ClearCAD()
        {
            // This is a static WinForms switch, so it turns the cross-thread check off for the
            // whole application, not just this control.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Clearing the container and rendering everything leaves an empty preview rather than
            // the previous symbol.
            cc_cad.FigureContainer.Clear();
            cc_cad.View.RenderAll(true);
        }
        
        /// <summary>
        /// Reports whether any grid row differs from _cacheInfoDt in Value or Visible. For each
        /// cached row it scans all live rows; rows with the same Key but a different Value or
        /// Visible are copied into orgDt, and true is returned as soon as orgDt holds a row after a
        /// cached row is scanned. Example: cached Name "W1" and live Name "W2" returns true on the
        /// first pass.
        /// </summary>
        public bool IsChanged()
        {
            // Without a bound table there is nothing to compare, which is also the state after
            // Clear or a failed Do.
            if (gc_info.DataSource == null) return false;

            // Clone copies the columns but no rows, giving an empty table of the same shape to
            // collect differing rows.
            DataTable orgDt = _cacheInfoDt.Clone();
            DataTable destDt = _cacheInfoDt;
            DataTable changedDt = gc_info.DataSource as DataTable;
            foreach (DataRow destRow in destDt.Rows)
            {
                foreach (DataRow changeRow in changedDt.Rows)
                {
                    // A live Name row with an empty value makes the whole check return false, so
                    // Save does nothing while the name is blank.
                    if (changeRow["Key"].ToString().Equals("Name"))
                    {
                        if (string.IsNullOrEmpty(changeRow["Value"].ToString())) return false;
                    }
                    
                    if (destRow["Key"].Equals(changeRow["Key"]))
                    {
                        // Equals on the boxed cell values compares the strings of Value and the
                        // booleans of Visible.
                        if ( ! destRow["Value"].Equals(changeRow["Value"]) ||
                             ! destRow["Visible"].Equals(changeRow["Visible"]))
                            orgDt.Rows.Add(changeRow.ItemArray);    
                    }
                }

                if (orgDt.Rows.Count > 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same scan as IsChanged, but only the named column is compared, e.g. "Value" ignores
        /// visibility changes; target must be one of the table's columns. An empty Name still
        /// returns false.
        /// </summary>
        public bool IsChanged(string target)
        {
            if (gc_info.DataSource == null) return false;

            DataTable orgDt = _cacheInfoDt.Clone();
            DataTable destDt = _cacheInfoDt;
            DataTable changedDt = gc_info.DataSource as DataTable;
            foreach (DataRow destRow in destDt.Rows)
            {
                foreach (DataRow changeRow in changedDt.Rows)
                {
                    if (changeRow["Key"].ToString().Equals("Name"))
                    {
                        if (string.IsNullOrEmpty(changeRow["Value"].ToString())) return false;
                    }

                    if (destRow["Key"].Equals(changeRow["Key"]))
                    { 
                        if (!destRow[target].Equals(changeRow[target]))
                            orgDt.Rows.Add(changeRow.ItemArray);
                    }
                }

                if (orgDt.Rows.Count > 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Saves only when IsChanged finds a difference. UpdateProperty writes the grid onto the
        /// update copies and queues actions in PropertyUpdateFactory; the lists gathered from the
        /// factory here are only counted to decide whether to print the no-change message.
        /// </summary>
        public void Save()
        {
            if (IsChanged() == false) return;

            UpdateProperty();

            var actions = new List<AbstractAction>();
            actions.AddRange(PropertyUpdateFactory.UptSchmActions());
            actions.AddRange(PropertyUpdateFactory.UptEntyActions());

            // The message appears when the grid differs from the cache but the factory produced no
            // schematic or entity actions.
            if (IsChanged() && actions.Count == 0)
                _design.App.AppendOutputTxt(MenuStrings.NoPropertyChangedMessage);

            // The live table becomes the new baseline, so the next IsChanged compares against what
            // was just saved.
            _cacheInfoDt = (gc_info.DataSource as DataTable).Copy();
        }

        #endregion

        #region construct data

        /// <summary>
        /// Turns the grid into two maps keyed by row Key, then updates constant properties for each
        /// distinct selected entity and visibility for every entity the factory now holds.
        /// ToDictionary needs unique keys, which holds because the rows come from a dictionary in
        /// SetGridsData.
        /// </summary>
        private void UpdateProperty()
        {
            if (gc_info.DataSource == null)
                return;

            DataTable dt = gc_info.DataSource as DataTable;
            // Value is read as string and Visible as bool; AddGridRow always writes both, so
            // neither column holds DBNull.
            var valueMap = dt.AsEnumerable().ToDictionary(row => row.Field<string>("Key"), row => row.Field<string>("Value"));
            var visibleMap = dt.AsEnumerable().ToDictionary(row => row.Field<string>("Key"), row => row.Field<bool>("Visible"));

            // Several figures can share an entity, so entities are deduplicated by id before
            // updates are made.
            var orgEntMap = new Dictionary<string, EntityPack>();
            foreach (var info in _circuitFiguresInfo.Values)
            {
                if (orgEntMap.ContainsKey(info.Enty.Id)) continue;
                orgEntMap.Add(info.Enty.Id, info.Enty);
            }

            // Update constant property of entities
            foreach (var orgEnt in orgEntMap.Values)
            {
                // UptEnty returns the factory's update copy of the entity, and
                // SetUpdateEntityActions writes the grid values onto that copy.
                var uptEnty = PropertyUpdateFactory.UptEnty(_design, orgEnt);
                SetUpdateEntityActions(uptEnty, valueMap);
            }

            // Symbol link managers are loaded only when the Symbol row exists and is ticked
            // visible; otherwise null is passed on to the follow-symbol actions.
            CacheSymbolLinkManagers slm = null;
            if (visibleMap.ContainsKey("Symbol"))
            {
                if (visibleMap["Symbol"])
                    slm = GetSymbolLinkManager();
            }

            // Update visible property of entities and attributes
            foreach (var uptEnty in PropertyUpdateFactory.UptEntities.Values)
            {
                var actions = GetVisibleUpdateActions(uptEnty, visibleMap, valueMap, slm);
                PropertyUpdateFactory.AddEtcActions(actions);
            }
        }

        /// <summary>
        /// Collects the distinct non-empty library ids of inline-connector entities among the
        /// factory's update entities and loads their 2D symbol link managers; the dictionary is
        /// used as a set and its values are ignored.
        /// </summary>
        private CacheSymbolLinkManagers GetSymbolLinkManager()
        {
            var ents = PropertyUpdateFactory.UptEntities.Values;

            var map = new Dictionary<string, int>();
            foreach (var e in ents)
            {
                if (e.Type != (int)CircuitDesignPackage.EntityType.InlineConnector) continue;
                if (string.IsNullOrEmpty(e.LibraryId)) continue;                
                if (map.ContainsKey(e.LibraryId)) continue;

                map.Add(e.LibraryId, 0);
            }

            var sMap = DBCommand.GetCacheSymbolLinkManager(map.Keys, SymbolViewType.TwoD);
            return sMap;
        }

        /// <summary>
        /// Builds visibility actions for one entity. Outside the Logic module nothing is produced.
        /// Wires keep their visibility on the entity itself and return no actions. Other entities
        /// are visited in every live design that uses them, schematic by schematic, with different
        /// handling for multicore, node reference, node and all other types.
        /// </summary>
        private List<AbstractAction> GetVisibleUpdateActions(EntityPack uptEnty, Dictionary<string, bool> visibleMap, Dictionary<string, string> valueMap, CacheSymbolLinkManagers slm)
        {
            var actions = new List<AbstractAction>();
            if (AccessConfiguration.ActiveModule != Apps.Logic.ToString()) return actions;

            // Wire visibility is written straight onto the entity's attributes; no follow-text
            // actions are created for wires.
            if (uptEnty.Type == (int)CircuitDesignPackage.EntityType.Wire)
            {
                SetEntyVisibleAttributes(uptEnty, visibleMap);
                return actions;
            }

            // Every live design that uses the entity is visited, not only the current one, so
            // shared entities get matching actions in each design.
            var designs = FindQueries.UsedLiveDesigns(_design, uptEnty.Id);
            foreach (var kvp in designs)
            {
                var d = kvp.Value;
                var usage = FindQueries.Usage(d, uptEnty);
                if (usage == null) continue;                
                foreach (var schmId in usage.SchmIds)
                {                    
                    var orgS = FindQueries.Schm(d, schmId);
                    if (orgS == null) continue;

                    // For a multicore connection only its matched handles that are part of the
                    // current selection are updated; handles missing from the design are skipped.
                    if (BoolQueries.IsMulticore((CircuitDesignPackage.EntityType)orgS.Type))
                    {
                        foreach (var handleId in orgS.MatchIds.Keys)
                        {
                            if (_figures.ContainsKey(handleId))
                            {
                                var execOrgS = FindQueries.Schm(d, handleId);
                                if (execOrgS == null)
                                    continue;

                                var execUptS = PropertyUpdateFactory.UptSchm(d, execOrgS);
                                SetSchmVisibleAttributes(execUptS, visibleMap);

                                AttributesUtil.AddFollowTextVisibleActions(actions, d, execUptS, "Name");
                            }
                        }
                    }
                    else if (orgS.Type == (int)CircuitDesignPackage.EntityType.NodeReference)
                    {
                        // Node references get no visibility update or actions.
                        continue;
                    }
                    else if (orgS.Type == (int)CircuitDesignPackage.EntityType.Node)
                    {
                        // A node without a figure on the design's Node layer is skipped entirely,
                        // including its plate actions.
                        var layer = d.GetLayer(CircuitDesignPackage.CircuitLayerCategory.Node);
                        var fig = CircuitFindHelper.FindFigure(d, orgS.Id, layer);
                        if (fig == null) continue;

                        var uptS = PropertyUpdateFactory.UptSchm(d, orgS);
                        // Flags are written only for connections in the current selection, but the
                        // follow-text action is still added for each one, so displayed texts
                        // follow whatever flags the connection holds.
                        if (_figures.ContainsKey(uptS.Id))                            
                            SetSchmVisibleAttributes(uptS, visibleMap);

                        AttributesUtil.AddFollowTextVisibleActions(actions, d, uptS, "Name");

                        // The plate creator adds actions that reflect the updated pin entity on
                        // this node, e.g. a changed plate code.
                        var plateCreator = new PlateTypeCreator(d);
                        actions.AddRange(plateCreator.UpdateActions(uptS, uptEnty));
                    }
                    else
                    {
                        var uptS = PropertyUpdateFactory.UptSchm(d, orgS);
                        if (_figures.ContainsKey(uptS.Id))
                        {
                            SetSchmVisibleAttributes(uptS, visibleMap);
                        }

                        AttributesUtil.AddFollowTextVisibleActions(actions, d, uptS, "Name");

                        // Besides the name text, pin-owner follow texts and follow symbols are
                        // refreshed; slm is null unless the Symbol row was ticked visible.
                        AttributesUtil.UpdatePinOwnerFollowTextActions(actions, d, uptS, uptEnty);

                        AttributesUtil.UpdateFollowSchmActions(actions, d, uptS, uptEnty, slm);
                    }
                }
            }

            return actions;
        }

        /// <summary>
        /// Copies grid visibility flags onto a connection's attributes, translating grid keys to
        /// attribute names: PartName goes to PartNo, PartNumber to SerialNo, CustomerNumber to
        /// CustomerNo, OptionCode to Option, Symbol to ObjSymbol. Keys missing from the map leave
        /// their attribute untouched.
        /// </summary>
        private void SetSchmVisibleAttributes(SchmConn uptSchm, Dictionary<string, bool> visibleMap)
        {
            if (uptSchm == null)
                return;

            if (visibleMap.ContainsKey("Name"))
                uptSchm.UpdateVisibleAttributes("Name", visibleMap["Name"]);

            // Library and code attributes apply only to connector types, and Number and Plate only
            // to nodes; other types receive just the name flag.
            if (BoolQueries.IsConnector((CircuitDesignPackage.EntityType)uptSchm.Type))
            {
                if (visibleMap.ContainsKey("PartName"))
                    uptSchm.UpdateVisibleAttributes("PartNo", visibleMap["PartName"]);

                if (visibleMap.ContainsKey("PartNumber"))
                    uptSchm.UpdateVisibleAttributes("SerialNo", visibleMap["PartNumber"]);

                if (visibleMap.ContainsKey("CustomerNumber"))
                    uptSchm.UpdateVisibleAttributes("CustomerNo", visibleMap["CustomerNumber"]);

                if (visibleMap.ContainsKey("HarnessCode"))
                    uptSchm.UpdateVisibleAttributes("HarnessCode", visibleMap["HarnessCode"]);

                if (visibleMap.ContainsKey("OptionCode"))
                    uptSchm.UpdateVisibleAttributes("Option", visibleMap["OptionCode"]);

                if (visibleMap.ContainsKey("Symbol"))
                    uptSchm.UpdateVisibleAttributes("ObjSymbol", visibleMap["Symbol"]);
            }
            if (uptSchm.Type == (int)CircuitDesignPackage.EntityType.Node)
            {
                if (visibleMap.ContainsKey("PinNumber"))
                    uptSchm.UpdateVisibleAttributes("Number", visibleMap["PinNumber"]);

                if (visibleMap.ContainsKey("Plate"))
                    uptSchm.UpdateVisibleAttributes("Plate", visibleMap["Plate"]);
            }
        }

        /// <summary>
        /// Wire visibility lives on the entity: harness code, CSA, colour, option and material
        /// flags are copied when their row exists.
        /// </summary>
        private static void SetEntyVisibleAttributes(EntityPack uptEnty, Dictionary<string, bool> visibleMap)
        {
            if (visibleMap.ContainsKey("HarnessCode"))
                uptEnty.UpdateVisibleAttributes("HarnessCode", visibleMap["HarnessCode"]);

            if (visibleMap.ContainsKey("CSA"))
                uptEnty.UpdateVisibleAttributes("CSA", visibleMap["CSA"]);

            if (visibleMap.ContainsKey("Color"))
                uptEnty.UpdateVisibleAttributes("Color", visibleMap["Color"]);

            if (visibleMap.ContainsKey("OptionCode"))
                uptEnty.UpdateVisibleAttributes("Option", visibleMap["OptionCode"]);

            if (visibleMap.ContainsKey("Material"))
                uptEnty.UpdateVisibleAttributes("Material", visibleMap["Material"]);
        }

        /// <summary>
        /// Grid key to attribute-name table with the same pairs that SetSchmVisibleAttributes and
        /// AddGridLibraryData spell out inline.
        /// </summary>
        private Dictionary<string, string> GetAttributeNameMap()
        {
            return new Dictionary<string, string>
            {
                { "HarnessCode", "HarnessCode" },
                { "OptionCode", "Option" },
                { "PinNumber", "Number" },
                { "Plate", "Plate" },
                { "PartName", "PartNo" },
                { "PartNumber", "SerialNo" },
                { "CustomerNumber", "CustomerNo" }
            };
        }

        /// <summary>
        /// Writes grid values onto an update entity. The name goes first, then type-specific
        /// fields. Any value equal to the Unknown caption is skipped, so a multi-selection keeps
        /// each entity's own value for rows the user left mixed; e.g. two wires coloured RD and BK
        /// show Unknown and both keep their colour.
        /// </summary>
        private void SetUpdateEntityActions(EntityPack uptEnty, Dictionary<string, string> valueMap)
        {
            string unknown = _lcz.GetCaption(MenuStrings.Unknown);
            // A wire always gets a name action; other entities only when IsAllowName accepts the
            // new name, which may ask the user.
            if (IsAllowName(uptEnty, valueMap["Name"]) || uptEnty is WireEntity)
            {
                // Unknown means several entities were selected with different names, so the names
                // are kept; the name action is still queued.
                if (!valueMap["Name"].Equals(unknown))uptEnty.Name = valueMap["Name"];
                // The name action pairs the factory's original entity with the update copy, so the
                // factory must already hold an original under this id.
                var optionMap = new List<Pair<EntityPack, EntityPack>>();
                var orgEntMap = PropertyUpdateFactory.OrgEntities;
                var orgEnt = orgEntMap[uptEnty.Id];
                optionMap.Add(new Pair<EntityPack, EntityPack>(orgEnt, uptEnty));

                EditNameAction optAction = new EditNameAction(_design, optionMap);
                PropertyUpdateFactory.AddEtcAction(optAction);
            }

            // Only entities whose type is Device use the combo map; text not found in
            // _cbDevLibraryMap, such as Unknown or an empty value, leaves LibraryId unchanged.
            if (uptEnty is DeviceEntity)
            {
                if (uptEnty.Type == (int)CircuitDesignPackage.EntityType.Device)
                {
                    string cbKey = valueMap["DevLibrary"];
                    if (_cbDevLibraryMap.ContainsKey(cbKey))
                    {
                        uptEnty.LibraryId = _cbDevLibraryMap[cbKey];
                    }
                }
            }
            else if (uptEnty is ConnectorEntity)
            {
                // The LibraryId, HarnessCode and OptionCode rows must exist, as the indexer throws
                // otherwise; the inline-connector grid provides all three.
                if (valueMap["LibraryId"] != unknown)
                    uptEnty.LibraryId = valueMap["LibraryId"];

                if (valueMap["HarnessCode"] != unknown)
                    uptEnty.HarnessCode = valueMap["HarnessCode"];

                if (valueMap["OptionCode"] != unknown)
                    uptEnty.OptionExpression = valueMap["OptionCode"];
            }
            else if (uptEnty is PinEntity)
            {
                // The PinType row exists only when every selected pin sits on a device connection,
                // hence the ContainsKey check; Plate is always present for pins.
                if (valueMap["Plate"] != unknown)
                    (uptEnty as PinEntity).PlateCode = valueMap["Plate"];

                if (valueMap.ContainsKey("PinType"))
                {
                    var pinType = valueMap["PinType"];
                    if (!pinType.Equals(unknown))
                        (uptEnty as PinEntity).SubType = GetPinSubType(pinType);
                }
            }
            else if (uptEnty is WireEntity)
            {
                if (valueMap["LibraryId"] != unknown)
                    uptEnty.LibraryId = valueMap["LibraryId"];

                if (valueMap["HarnessCode"] != unknown)
                    uptEnty.HarnessCode = valueMap["HarnessCode"];

                if (valueMap["OptionCode"] != unknown)
                    uptEnty.OptionExpression = valueMap["OptionCode"];

                if (valueMap["Color"] != unknown)
                    (uptEnty as WireEntity).Color = valueMap["Color"];

                if (valueMap["Length"] != unknown)
                {
                    string strLength = valueMap["Length"];
                    if (string.IsNullOrEmpty(strLength))
                        (uptEnty as WireEntity).Length = 0;
                    else
                        (uptEnty as WireEntity).Length = Convert.ToDouble(valueMap["Length"]);
                }

                if (valueMap["Temperature"] != unknown)
                {
                    string strTemp = valueMap["Temperature"];
                    if (string.IsNullOrEmpty(strTemp))
                        (uptEnty as WireEntity).Temperature = 0;
                    else
                        (uptEnty as WireEntity).Temperature = Convert.ToDouble(valueMap["Temperature"]);
                }

                // Dummy is a slash-separated list with five slots: harness code, CSA, colour,
                // option and material. Example: "H1/0.5/RD" is split into three parts, resized to
                // five with nulls, CSA set to "0.75", and joined as "H1/0.75/RD//", since Join
                // writes nulls as empty.
                char c = '/';
                string[] arrDummy = null;
                if (string.IsNullOrEmpty(uptEnty.Dummy))
                    arrDummy = new string[5];
                else
                    arrDummy = uptEnty.Dummy.Split(new char[] { c });
                // Resizing keeps existing parts and pads with nulls; a Dummy with more than five
                // parts keeps the extra parts after the join.
                if (arrDummy.Length < 5)
                    Array.Resize(ref arrDummy, 5);

                if (valueMap["HarnessCode"] != unknown)
                    arrDummy[0] = valueMap["HarnessCode"];

                if (valueMap["CSA"] != unknown)
                    arrDummy[1] = valueMap["CSA"];

                if (valueMap["Color"] != unknown)
                    arrDummy[2] = valueMap["Color"];

                if (valueMap["OptionCode"] != unknown)
                    arrDummy[3] = valueMap["OptionCode"];

                if (valueMap["Material"] != unknown)
                    arrDummy[4] = valueMap["Material"];


                uptEnty.Dummy = string.Join("/", arrDummy);
            }
            else if (uptEnty is NetEntity)
            {
                // Nets and multicores receive only the name handling above.
                return;
            }
            else if (uptEnty is MulticoreEntity)
            {
                return;
            }
        }

        /// <summary>
        /// Decides whether a new name may be used. Empty, Unknown and unchanged names are refused
        /// without asking. A duplicate found in input or cache asks the user, and so does the
        /// NameRule case; answering No refuses, any other path accepts.
        /// </summary>
        private bool IsAllowName(EntityPack uptEnty, string newName)
        {
            string unknown = _lcz.GetCaption(MenuStrings.Unknown);
            if (string.IsNullOrEmpty(newName) || newName.Equals(unknown)) return false;
            if (uptEnty.Name.Equals(newName)) return false;

            var lcz = _design.App.Localizer;
            var type = CircuitDesignPackage.Entity.EntityPack.GetRealType(uptEnty);
            // ExistSameName checks the design for another entity of the same real type with this
            // name, excluding the entity's own id.
            var dupType = _design.ExistSameName(uptEnty.Id, type, newName, null);

            // The name-rule check runs only when no duplicate was found; a true result from
            // AllowNameRules marks the name as NameRule and leads to the caution prompt below.
            if (dupType == DupType.None)
            {
                if (_design.AllowNameRules(type, newName))
                    dupType = DupType.NameRule;
            }

            if (dupType == DupType.InputValue || dupType == DupType.InCache)
            {
                if (XtraMessageBox.Show
                    (lcz.GetCaption(MenuStrings.AlreadyUsedName), lcz.GetCaption(MenuStrings.Warnning), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return false;
            }
            if (dupType == DupType.NameRule && !uptEnty.Name.Equals(newName))
            {
                if (XtraMessageBox.Show
                    (lcz.GetCaption(MenuStrings.IncorrectNameCaution), lcz.GetCaption(MenuStrings.Warnning), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Filters the selection to figures with one of eight fixed category codes and requires
        /// them to share a category. Mixed selections are retried without figures of the Node
        /// category; if the rest share a category they are used, otherwise an empty map is
        /// returned. Example: several figures of one category plus one Node figure keeps the
        /// others; two other categories give an empty map.
        /// </summary>
        private Dictionary<string, PropertyCircuitFigure> GetCircuitFiguresInfo()
        {
            var figInfoMap = new Dictionary<string, PropertyCircuitFigure>();

            var cFigs = new List<IFigure>();
            foreach (var f in _figures.Values)
            {
                if (f.Category == 3000 || f.Category == 2000 || f.Category == 2001 || f.Category == 5003 || f.Category == 5001 || f.Category == 1000 || f.Category == 6005 || f.Category == 4000)
                {
                    cFigs.Add(f);
                }
            }
            if (cFigs.Count == 0) return figInfoMap;

            // circuit figure가 다 다를 경우 처리안함.
            var bSameGroup = cFigs.All(f => f.Category == cFigs.First().Category);
            // Dropping Node figures from a mixed set still leaves at least one figure, because a
            // mixed set has at least two categories.
            if (bSameGroup == false)
            {
                // 노드레퍼런스 포함되었는지
                var figs = new List<IFigure>();
                foreach (var f in cFigs)
                {
                    if (f.Category == (int)CircuitDesignPackage.EntityType.Node) continue;
                    figs.Add(f);
                }
                var bCheckNodeRef = figs.All(f => f.Category == figs.First().Category);
                if (bCheckNodeRef == false)
                    return figInfoMap;
                else
                    cFigs = figs;
            }

            // Every figure passed on shares the category of the first, which GetFiguresInfo
            // branches on.
            return GetFiguresInfo(cFigs);
        }

        /// <summary>
        /// Resolves figures to connection, cavity and entity, keyed by entity id and branching on
        /// the first figure's category. Inline connectors gather all their connections under one
        /// entry; wires and node references go through the parent connection; multicores through
        /// their first matched connection; every other category keeps the first figure per entity.
        /// Figures whose lookups fail are skipped. The list must be non-empty.
        /// </summary>
        private Dictionary<string, PropertyCircuitFigure> GetFiguresInfo(List<IFigure> figures)
        {
            var figInfoMap = new Dictionary<string, PropertyCircuitFigure>();
            if (figures.First().Category == (int)CircuitDesignPackage.EntityType.InlineConnector)
            {
                foreach (var f in figures)
                {
                    var oSchm = FindQueries.Schm(_design, f);
                    if (oSchm == null)
                        continue;

                    var oCvty = FindQueries.Cvty(_design, oSchm);
                    if (oCvty == null)
                        continue;

                    var oEty = FindQueries.EntityBySchmId<EntityPack>(_design, oSchm.Id, (EntityType)oSchm.Type);
                    if (oEty == null)
                        continue;

                    // Several figures of one connector share an entity, so later connections are
                    // added to that entity's Schms instead of creating a new entry.
                    if (figInfoMap.ContainsKey(oEty.Id) == false)
                        figInfoMap.Add(oEty.Id, new PropertyCircuitFigure(f, oSchm, oCvty, oEty));
                    else
                    {
                        if (figInfoMap[oEty.Id].Schms.ContainsKey(oSchm.Id) == false)
                            figInfoMap[oEty.Id].Schms.Add(oSchm.Id, oSchm);
                    }
                }
            }
            else if (figures.First().Category == (int)CircuitDesignPackage.EntityType.Wire || figures.First().Category == (int)CircuitDesignPackage.EntityType.NodeReference)
            {
                // A wire or node-reference figure maps to a child connection; its parent
                // connection supplies the cavity and the entity, and only the first figure per
                // entity is kept.
                foreach (var f in figures)
                {
                    var realSchm = FindQueries.Schm(_design, f);
                    if (realSchm == null)
                        continue;

                    var oSchm = FindQueries.Schm(_design, realSchm.ParentId);
                    if (oSchm == null)
                        continue;

                    var oCvty = FindQueries.Cvty(_design, oSchm);
                    if (oCvty == null)
                        continue;

                    var realOweEnty = FindQueries.EntityBySchmId<EntityPack>(_design, realSchm.ParentId, (EntityType)realSchm.Type);
                    if (realOweEnty == null)
                        continue;

                    if (figInfoMap.ContainsKey(realOweEnty.Id))
                        continue;

                    figInfoMap.Add(realOweEnty.Id, new PropertyCircuitFigure(f, oSchm, oCvty, realOweEnty));
                }
            }
            else if (figures.First().Category == (int)CircuitDesignPackage.EntityType.Multicore)
            {
                // A multicore connection is resolved through the first key of its MatchIds, which
                // supplies cavity and entity; further multicore connections of the same entity
                // join its Schms.
                foreach (var f in figures)
                {
                    var oSchm = FindQueries.Schm(_design, f);
                    if (oSchm == null)
                        continue;

                    var potinSchmId = oSchm.MatchIds.Keys.First();
                    var potinSchm = FindQueries.Schm(_design, potinSchmId);
                    if (potinSchm == null)
                        continue;

                    var oCvty = FindQueries.Cvty(_design, potinSchm);
                    if (oCvty == null)
                        continue;

                    var oEty = FindQueries.EntityBySchmId<EntityPack>(_design, potinSchm.Id, (EntityType)potinSchm.Type);
                    if (oEty == null)
                        continue;

                    if (figInfoMap.ContainsKey(oEty.Id))
                        figInfoMap[oEty.Id].Schms.Add(oSchm.Id, oSchm);
                    else
                        figInfoMap.Add(oEty.Id, new PropertyCircuitFigure(f, oSchm, oCvty, oEty));
                }
            }
            else if (figures.First().Category == (int)CircuitDesignPackage.EntityType.Node)
            {
                // Nodes, devices and the remaining categories use the same lookup: connection from
                // the figure, then cavity, then entity by connection id, first figure per entity.
                foreach (var f in figures)
                {
                    var oSchm = FindQueries.Schm(_design, f);
                    if (oSchm == null)
                        continue;

                    var oCvty = FindQueries.Cvty(_design, oSchm);
                    if (oCvty == null)
                        continue;

                    var oEty = FindQueries.EntityBySchmId<EntityPack>(_design, oSchm.Id, (EntityType)oSchm.Type);
                    if (oEty == null)
                        continue;

                    if (figInfoMap.ContainsKey(oEty.Id))
                        continue;

                    figInfoMap.Add(oEty.Id, new PropertyCircuitFigure(f, oSchm, oCvty, oEty));
                }
            }
            else if (figures.First().Category == (int)CircuitDesignPackage.EntityType.Device)
            {
                foreach (var f in figures)
                {
                    var oSchm = FindQueries.Schm(_design, f);
                    if (oSchm == null)
                        continue;

                    var oCvty = FindQueries.Cvty(_design, oSchm);
                    if (oCvty == null)
                        continue;

                    var oEty = FindQueries.EntityBySchmId<EntityPack>(_design, oSchm.Id, (EntityType)oSchm.Type);
                    if (oEty == null)
                        continue;

                    if (figInfoMap.ContainsKey(oEty.Id))
                        continue;

                    figInfoMap.Add(oEty.Id, new PropertyCircuitFigure(f, oSchm, oCvty, oEty));
                }
            }
            else
            {
                foreach (var f in figures)
                {
                    var oSchm = FindQueries.Schm(_design, f);
                    if (oSchm == null)
                        continue;

                    var oCvty = FindQueries.Cvty(_design, oSchm);
                    if (oCvty == null)
                        continue;

                    var oEty = FindQueries.EntityBySchmId<EntityPack>(_design, oSchm.Id, (EntityType)oSchm.Type);
                    if (oEty == null)
                        continue;

                    if (figInfoMap.ContainsKey(oEty.Id))
                        continue;

                    figInfoMap.Add(oEty.Id, new PropertyCircuitFigure(f, oSchm, oCvty, oEty));
                }
            }

            return figInfoMap;
        }

        #endregion

        #region construct grid view

        /// <summary>
        /// Creates the four-column table and binds it, then configures the columns the view created
        /// for it. Key is hidden but every handler reads it to identify a row; sorting is off so
        /// the order set by AddGridRow stays; the Name column is read-only.
        /// </summary>
        private DataTable SetGridInfoColumns()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Key", typeof(string));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Value", typeof(string));
            dt.Columns.Add("Visible", typeof(bool));

            // The table is bound before the column settings because gv_info.Columns only holds
            // these four columns after binding.
            gc_info.DataSource = dt;

            gv_info.Columns["Key"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            gv_info.Columns["Name"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            gv_info.Columns["Value"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            gv_info.Columns["Visible"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;

            gv_info.Columns["Key"].Visible = false;

            gv_info.Columns["Name"].Caption = _lcz.GetCaption(MenuStrings.DataName);
            gv_info.Columns["Name"].AppearanceHeader.Options.UseTextOptions = true;
            gv_info.Columns["Name"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gv_info.Columns["Name"].Width = 100;
            // Only Value and Visible can be edited; which rows allow it is decided per cell in
            // gv_info_ShowingEditor.
            gv_info.Columns["Name"].OptionsColumn.AllowEdit = false;
            gv_info.Columns["Name"].OptionsColumn.ReadOnly = true;
            gv_info.Columns["Name"].AppearanceCell.Options.UseTextOptions = true;
            gv_info.Columns["Name"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

            gv_info.Columns["Value"].Caption = _lcz.GetCaption(MenuStrings.Value);
            gv_info.Columns["Value"].AppearanceHeader.Options.UseTextOptions = true;
            gv_info.Columns["Value"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gv_info.Columns["Value"].Width = 200;
            gv_info.Columns["Value"].OptionsColumn.ReadOnly = false;
            gv_info.Columns["Value"].AppearanceCell.Options.UseTextOptions = true;
            gv_info.Columns["Value"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

            gv_info.Columns["Visible"].Caption = _lcz.GetCaption(MenuStrings.Visible);
            gv_info.Columns["Visible"].AppearanceHeader.Options.UseTextOptions = true;
            gv_info.Columns["Visible"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gv_info.Columns["Visible"].Width = 50;
            gv_info.Columns["Visible"].OptionsColumn.ReadOnly = false;
            gv_info.Columns["Visible"].AppearanceCell.Options.UseTextOptions = true;
            gv_info.Columns["Visible"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            return dt;
        }

        /// <summary>
        /// Flattens _circuitFiguresInfo into figure, connection and entity lists, lets the first
        /// figure's category choose which row builders run, writes the rows in a fixed order and
        /// snapshots the result.
        /// </summary>
        private void SetGridsData()
        {
            DataTable dt = SetGridInfoColumns();

            List<IFigure> figs = new List<IFigure>();
            List<SchmConn> schms = new List<SchmConn>();
            List<EntityPack> entities = new List<EntityPack>();
            // Schms of all entries are merged, so visibility builders see every selected
            // connection, including the extra ones grouped under one connector entity.
            foreach (var val in _circuitFiguresInfo.Values)
            {
                figs.Add(val.Figure);
                schms.AddRange(val.Schms.Values);
                entities.Add(val.Enty);
            }

            // The first figure stands for all, since GetCircuitFiguresInfo leaves only one
            // category.
            var fig = figs[0];
            var gridMap = new Dictionary<string, PropertyGridItem>();
            if (fig.Category == (int)CircuitDesignPackage.EntityType.InlineConnector)
            {
                AddGridName(gridMap, schms, entities);
                AddGridLibrary(gridMap, schms, entities);
                AddGridHarnessCode(gridMap, schms, entities);
                AddGridOptionCode(gridMap, schms, entities);
                AddGridLibraryData(gridMap, schms, entities, CircuitDesignPackage.EntityType.InlineConnector);
            }
            else if (fig.Category == (int)CircuitDesignPackage.EntityType.Wire)
            {
                AddGridName(gridMap, schms, entities);
                AddGridLibrary(gridMap, schms, entities);
                AddGridHarnessCode(gridMap, schms, entities);
                AddGridOptionCode(gridMap, schms, entities);
                AddGridWireData(gridMap, entities);
                AddGridLibraryData(gridMap, schms, entities, CircuitDesignPackage.EntityType.Wire);
            }
            else if (fig.Category == (int)CircuitDesignPackage.EntityType.NodeReference)
            {
                AddGridName(gridMap, schms, entities);
            }
            else if (fig.Category == (int)CircuitDesignPackage.EntityType.Multicore)
            {
                AddGridName(gridMap, schms, entities);
            }
            else if (fig.Category == (int)CircuitDesignPackage.EntityType.Node)
            {
                AddGridName(gridMap, schms, entities);
                AddGridPinData(gridMap, schms, entities);
            }
            else if (fig.Category == (int)CircuitDesignPackage.EntityType.Device)
            {
                AddGridName(gridMap, schms, entities);
                AddGridDevLibrary(gridMap, schms, entities);
            }
            else
            {
                AddGridName(gridMap, schms, entities);
            }

            // The map may be filled in any order; AddGridRow decides the display order.
            AddGridRow(dt, gridMap);
            // Copy takes schema and rows, so later edits to the bound table do not reach the
            // snapshot.
            _cacheInfoDt = dt.Copy();
        }

        /// <summary>
        /// Name row: the entity's name for a single entity, Unknown for several, which locks and
        /// grays the cell. Visible is ticked when any selected connection's Name follow text is
        /// visible.
        /// </summary>
        private void AddGridName(Dictionary<string, PropertyGridItem> map, List<SchmConn> schms, List<EntityPack> entities)
        {
            string caption = _lcz.GetCaption(MenuStrings.EntityName);
            string value = _lcz.GetCaption(MenuStrings.Unknown);
            
            if (entities.Count == 1)
                value = entities.First().Name;
            
            var bVisible = false;
            foreach (var schm in schms)
            {
                var visible = GetFollowTextVisible(schm, "Name");
                if (visible)
                    bVisible = true;
            }
            var item = new PropertyGridItem("Name", caption, value, bVisible);
            map.Add("Name", item);
        }
        
        /// <summary>
        /// Library row shows O when every entity has the same library id, X when all ids are empty,
        /// and Unknown when they differ. All-empty also passes the same-id test, so the X
        /// assignment runs second to override O.
        /// </summary>
        private void AddGridLibrary(Dictionary<string, PropertyGridItem> map, List<SchmConn> schms, List<EntityPack> entities)
        {
            string caption = _lcz.GetCaption(MenuStrings.Library);
            string value = _lcz.GetCaption(MenuStrings.Unknown);
            
            var bLibId = entities.All(e => e.LibraryId == entities.First().LibraryId);
            if (bLibId)
                value = "O";

            var bAllEmpty = entities.All(e => string.IsNullOrEmpty(e.LibraryId));
            if(bAllEmpty)
                value = "X";

            var item = new PropertyGridItem("Library", caption, value, false);
            map.Add("Library", item);
        }

        /// <summary>
        /// Value is the shared harness code, or Unknown when they differ. For wires the flag comes
        /// from entity attributes, where a missing attribute or the value 1 counts as visible and
        /// any visible wire ticks the row; other types use the connections' follow texts.
        /// </summary>
        private void AddGridHarnessCode(Dictionary<string, PropertyGridItem> map, List<SchmConn> schms, List<EntityPack> entities)
        {
            string caption = _lcz.GetCaption(MenuStrings.HarnessCode);
            string value = _lcz.GetCaption(MenuStrings.Unknown);
            bool bVisible = false;

            var allSame = entities.All(e => e.HarnessCode == entities.First().HarnessCode);
            if (allSame) value = entities.First().HarnessCode;
            
            if (entities.First().Type == (int)EntityType.Wire)
            {
                foreach (var en in entities)
                {
                    if (en.VisibleAttributes.ContainsKey("HarnessCode"))
                    {
                        if (en.VisibleAttributes["HarnessCode"] == 1)
                            bVisible = true;
                    }
                    else bVisible = true;
                }
            }
            else
            {
                foreach (var schm in schms)
                {
                    var visible = GetFollowTextVisible(schm, "HarnessCode");
                    if (visible)
                        bVisible = true;
                }
            }

            var item = new PropertyGridItem("HarnessCode", caption, value, bVisible);
            map.Add("HarnessCode", item);
        }

        /// <summary>
        /// Same rules as the harness-code row, using OptionExpression for the value and the Option
        /// attribute and follow text for visibility.
        /// </summary>
        private void AddGridOptionCode(Dictionary<string, PropertyGridItem> map, List<SchmConn> schms, List<EntityPack> entities)
        {
            string caption = _lcz.GetCaption(MenuStrings.OptionCode);
            string value = _lcz.GetCaption(MenuStrings.Unknown);
            bool bVisible = false;

            var allSame = entities.All(e => e.OptionExpression == entities.First().OptionExpression);
            if (allSame) value = entities.First().OptionExpression;
            
            if (entities.First().Type == (int)EntityType.Wire)
            {
                foreach (var en in entities)
                {
                    if (en.VisibleAttributes.ContainsKey("Option"))
                    {
                        if (en.VisibleAttributes["Option"] == 1)
                            bVisible = true;
                    }
                    else bVisible = true;
                }
            }
            else
            {
                foreach (var schm in schms)
                {
                    var visible = GetFollowTextVisible(schm, "Option");
                    if (visible)
                        bVisible = true;
                }
            }
            var item = new PropertyGridItem("OptionCode", caption, value, bVisible);
            map.Add("OptionCode", item);
        }

        /// <summary>
        /// Adds Length, Temperature, CSA and Color rows for wires; every entity is cast to
        /// WireEntity, so the list must contain only wires.
        /// </summary>
        private void AddGridWireData(Dictionary<string, PropertyGridItem> map, List<EntityPack> entities)
        {
            var wireEntities = entities.Select(i => i as WireEntity).ToList();

            #region length

            string caption = _lcz.GetCaption(MenuStrings.Length);
            string value = _lcz.GetCaption(MenuStrings.Unknown);

            // Numbers are shown with ToString, e.g. a shared length of 12.5 appears as "12.5";
            // differing values show Unknown.
            var allSame = wireEntities.All(e => e.Length == wireEntities.First().Length);
            if (allSame) value = wireEntities.First().Length.ToString();

            var item = new PropertyGridItem("Length", caption, value, false);
            map.Add("Length", item);
            #endregion

            #region temperature

            caption = _lcz.GetCaption(MenuStrings.Temperature);
            value = _lcz.GetCaption(MenuStrings.Unknown);

            allSame = wireEntities.All(e => e.Temperature == wireEntities.First().Temperature);
            if (allSame) value = wireEntities.First().Temperature.ToString();

            item = new PropertyGridItem("Temperature", caption, value, false);
            map.Add("Temperature", item);

            #endregion
            
            #region csa

            // CSA comes from the second slot of Dummy. It is shown only when every wire has that
            // slot and all agree; no wire with a slot shows an empty value. Example: three wires
            // with two dummies holding "0.5" and one empty dummy give 2 of 3 slots, so Unknown.
            char c = '/';
            var csaMap = new List<string>();
            foreach (var e in wireEntities)
            {
                string dummy = e.Dummy;
                if (string.IsNullOrEmpty(dummy)) continue;
                string[] arrDummy = dummy.Split(new char[] { c });
                if (arrDummy.IsValidIndex(1))
                    csaMap.Add(dummy.Split(new char[] { c })[1]);
            }

            string csaCaption = _lcz.GetCaption(MenuStrings.CSA);
            string csaValue = _lcz.GetCaption(MenuStrings.Unknown);
            if (csaMap.Count > 0)
            {
                if (csaMap.All(csa => csa == csaMap.First()) &&
                    wireEntities.Count == csaMap.Count)
                    csaValue = csaMap.First();
            }
            else
                csaValue = string.Empty;

            #endregion


            #region color

            caption = _lcz.GetCaption(MenuStrings.Color);
            value = _lcz.GetCaption(MenuStrings.Unknown);

            allSame = wireEntities.All(e => e.Color == wireEntities.First().Color);
            if (allSame) value = wireEntities.First().Color;

            bool bcsaVisble = false, bColorVisble = false;

            // Each pass overwrites both flags, so the last entity in the list decides CSA and
            // Color visibility; a missing attribute counts as visible.
            foreach (var ent in entities)
            {
                if (ent.VisibleAttributes.ContainsKey("CSA"))
                {
                    if (ent.VisibleAttributes["CSA"] == 1) bcsaVisble = true;
                    else bcsaVisble = false;
                }
                else bcsaVisble = true;

                if (ent.VisibleAttributes.ContainsKey("Color"))
                {
                    if (ent.VisibleAttributes["Color"] == 1) bColorVisble = true;
                    else bColorVisble = false;
                }
                else bColorVisble = true;
            }

            // CSA is added before Color here, but the display order comes from AddGridRow.
            item = new PropertyGridItem("CSA", csaCaption, csaValue, bcsaVisble);
            map.Add("CSA", item);

            item = new PropertyGridItem("Color", caption, value, bColorVisble);
            map.Add("Color", item);

            #endregion

        }

        /// <summary>
        /// Adds PinNumber, Plate and, when every pin sits on a device connection, PinType. Every
        /// entity is cast to PinEntity and the first one is the reference for the same-value tests.
        /// </summary>
        private void AddGridPinData(Dictionary<string, PropertyGridItem> map, List<SchmConn> schms, List<EntityPack> entities)
        {
            var pinEntities = entities.Select(i => i as PinEntity).ToList();
            var stdPinEntity = pinEntities[0];

            #region pin number

            string caption = _lcz.GetCaption(MenuStrings.PinNumber);
            string value = _lcz.GetCaption(MenuStrings.Unknown);

            // A shared number is shown as text, else Unknown; a lone pin numbered -1 shows empty,
            // per the existing note.
            var allSame = pinEntities.All(e => e.Number == stdPinEntity.Number);
            if (allSame) value = stdPinEntity.Number.ToString();
            if (pinEntities.Count == 1 && stdPinEntity.Number == -1) // 와이어 플레이트에 의해 부모 핀엔티티에 해당하는 파츠라 값이 없을 경우
                value = string.Empty;

            var item = new PropertyGridItem("PinNumber", caption, value, true);
            map.Add("PinNumber", item);

            #endregion

            #region plate

            caption = _lcz.GetCaption(MenuStrings.Plate);
            value = _lcz.GetCaption(MenuStrings.Unknown);

            // Plate codes are compared as strings; a shared code is shown as it is, else Unknown.
            allSame = pinEntities.All(e => e.PlateCode == stdPinEntity.PlateCode);
            if (allSame) value = stdPinEntity.PlateCode;

            item = new PropertyGridItem("Plate", caption, value, true);
            map.Add("Plate", item);

            #endregion

            #region pin type

            // The PinType row is added only when every selected connection's parent connection is
            // a Device; a single non-device parent drops the row.
            var schmPlugEntities = new List<SchmConn>();
            foreach (var schm in schms)
            {
                var os = FindQueries.Schm(_design, schm.ParentId);
                if (os == null) continue;

                if (os.Type == (int)CircuitDesignPackage.EntityType.Device)
                    schmPlugEntities.Add(os);
            }

            if (schms.Count != schmPlugEntities.Count) return;

            caption = _lcz.GetCaption(MenuStrings.PinType);
            value = _lcz.GetCaption(MenuStrings.Unknown);

            // The shared subtype is shown as its enum name, the same text GetPinSubType maps back
            // when saving.
            allSame = pinEntities.All(e => e.SubType == stdPinEntity.SubType);
            if (allSame) value = Convert.ToString((CircuitDesignPackage.EntityType)stdPinEntity.SubType);

            item = new PropertyGridItem("PinType", caption, value, false);
            map.Add("PinType", item);

            #endregion
        }

        /// <summary>
        /// DevLibrary row and combo. The value is empty when no entity has a symbol document; with
        /// one shared non-empty library it shows the cached serial number, falling back to part
        /// number and then customer number; otherwise Unknown. The combo lists part numbers of the
        /// libraries in the shared symbol document.
        /// </summary>
        private void AddGridDevLibrary(Dictionary<string, PropertyGridItem> map, List<SchmConn> schms, List<EntityPack> entities)
        {
            var cachedDt = MemCachedPartLib.LstDt((int)EntityType.Device);

            string caption = _lcz.GetCaption(MenuStrings.Library);
            string value = _lcz.GetCaption(MenuStrings.Unknown);

            var devEntities = entities.Select(i => i as DeviceEntity).ToList();

            // Empty here can be overwritten below when the entities still share a library id.
            var isEmptySymDocId = devEntities.All(e => string.IsNullOrEmpty(e.SymbolDocumentId));
            if (isEmptySymDocId)
                value = string.Empty;
            
            var isAllSame = devEntities.All(e => e.LibraryId == devEntities.First().LibraryId);
            if (!string.IsNullOrEmpty(devEntities.First().LibraryId) && isAllSame)
            {
                // Rows.Find looks up the cached table's primary key, so that table's primary key
                // values are library ids; a missing row shows an empty value.
                var dr = cachedDt.Rows.Find(devEntities.First().LibraryId);
                if (dr == null)
                {
                    value = string.Empty;
                }
                else
                {
                    string serialNo = MemCachedPartLib.CellValue<string>(cachedDt, dr, CommonCol.SerialNo);
                    string partNo = MemCachedPartLib.CellValue<string>(cachedDt, dr, CommonCol.PartNo);
                    string customerNo = MemCachedPartLib.CellValue<string>(cachedDt, dr, CommonCol.CustomerNo);

                    value = serialNo;
                    if (string.IsNullOrEmpty(value))
                        value = partNo;
                    if (string.IsNullOrEmpty(value))
                        value = customerNo;
                }
            }            

            // Combo items are cleared every time, but _cbDevLibraryMap is only rebuilt when the
            // shared symbol document is found; otherwise it keeps its earlier entries.
            cb_eDevLibrary.Items.Clear();
            
            string symDocId = devEntities.First().SymbolDocumentId;
            bool isAllSameSymDocId = devEntities.All(e => e.SymbolDocumentId == symDocId);
            if (!string.IsNullOrEmpty(symDocId) && isAllSameSymDocId)
            {
                var doc = NetObjGetter.FindOneDocument<SymbolDocument>(Tables.SymbolDocument, symDocId, Apps.Configurator.ToString());
                if (doc != null)
                {
                    // Only the keys of the document's LibraryIds are used; ids absent from the
                    // cached device table are skipped.
                    var map2 = doc.LibraryIds;
                    _cbDevLibraryMap.Clear();
                    foreach (var libId in map2.Keys)
                    {
                        var dr = cachedDt.Rows.Find(libId);
                        if (dr == null) continue;

                        var columnValue = MemCachedPartLib.CellValue<string>(cachedDt, dr, CommonCol.PartNo);
                        // A null part number, or one already in the map, is skipped.
                        if (columnValue == null || _cbDevLibraryMap.ContainsKey(columnValue)) continue;
                        _cbDevLibraryMap.Add(columnValue, libId);
                    }

                    // Items are the part numbers; SetUpdateEntityActions maps the chosen text back
                    // through _cbDevLibraryMap.
                    cb_eDevLibrary.Items.AddRange(_cbDevLibraryMap.Keys);
                }
            }

            var item = new PropertyGridItem("DevLibrary", caption, value, false);
            map.Add("DevLibrary", item);
        }

        /// <summary>
        /// Adds library-derived rows. Each key maps to an attribute name used for visibility and a
        /// display value defaulting to Unknown. Values are filled only when all entities share one
        /// library id. Inline connectors get every key but Material, wires and node references only
        /// LibraryId and Material, devices every key; other types get none.
        /// </summary>
        private void AddGridLibraryData(Dictionary<string, PropertyGridItem> map, List<SchmConn> schms, List<EntityPack> entities, CircuitDesignPackage.EntityType entityType = (CircuitDesignPackage.EntityType)(-1))
        {
            string unknowm = _lcz.GetCaption(MenuStrings.Unknown);
            // Keys with an empty attribute name have no follow text of their own.
            var visiableMap = new Dictionary<string, Pair<string, string>>
            {
                { "LibraryId", new Pair<string, string>("LibraryId", unknowm) },
                { "Material", new Pair<string, string>("Material" , unknowm) },
                { "PartNumber", new Pair<string, string>("SerialNo", unknowm) },
                { "PartName", new Pair<string, string>("PartNo", unknowm) },
                { "CustomerNumber", new Pair<string, string>("CustomerNo", unknowm) },
                { "Manufacturer", new Pair<string, string>("Manufacturer", unknowm) },
                { "Description", new Pair<string, string>("Description", unknowm) },
                { "Symbol", new Pair<string, string>("ObjSymbol", unknowm) },
                { "CavityCount", new Pair<string, string>(string.Empty, unknowm) },
                { "SubType", new Pair<string, string>(string.Empty, unknowm) },
                { "Revision", new Pair<string, string>(string.Empty, unknowm) },
            };
            
            // The first entity's id is the reference; with differing ids every value stays
            // Unknown, including LibraryId.
            var libId = entities.First().LibraryId;
            var allSame = entities.All(e => e.LibraryId == libId);
            if (allSame)
            {
                visiableMap["LibraryId"].SecondItem = libId;

                // The cached table is chosen by the caller's type; the lookup below expects one of
                // the three listed types.
                DataTable dt = null;
                if (entityType == CircuitDesignPackage.EntityType.InlineConnector)
                {
                    dt = MemCachedPartLib.LstDt((int)EntityType.InlineConnector);
                }
                else if (entityType == CircuitDesignPackage.EntityType.Wire || entityType == CircuitDesignPackage.EntityType.NodeReference)
                {
                    dt = MemCachedPartLib.LstDt((int)EntityType.Wire);
                }
                else if (entityType == CircuitDesignPackage.EntityType.Device)
                {
                    dt = MemCachedPartLib.LstDt((int)EntityType.Device);
                }

                // With the shared id missing from the cache, dr is null and GetCellValue returns
                // empty strings for every column.
                var dr = dt.Rows.Find(libId);
                
                visiableMap["PartName"].SecondItem = GetCellValue(dt, dr, CommonCol.PartNo);
                visiableMap["PartNumber"].SecondItem = GetCellValue(dt, dr, CommonCol.SerialNo);
                visiableMap["CustomerNumber"].SecondItem = GetCellValue(dt, dr, CommonCol.CustomerNo);
                visiableMap["Manufacturer"].SecondItem = GetCellValue(dt, dr, CommonCol.Manufacturer);
                visiableMap["Material"].SecondItem = GetCellValue(dt, dr, CommonCol.Material);
                visiableMap["Description"].SecondItem = GetCellValue(dt, dr, CommonCol.Description);
                visiableMap["CavityCount"].SecondItem = GetCellValue(dt, dr, CommonCol.CavityCount);
                visiableMap["SubType"].SecondItem = GetCellValue(dt, dr, CommonCol.SubType);
                visiableMap["Revision"].SecondItem = GetCellValue(dt, dr, CommonCol.Rev);

                // Symbol shows O when the library's symbol manager has a main 2D symbol, X when it
                // has none or no manager exists, and empty when the library row was not found.
                if (dr != null)
                {
                    var symMgr = NetObjGetter.FindOneDocument<SymbolManager>(Tables.SymbolManager, libId, Apps.Configurator.ToString());
                    if (symMgr == null)
                        visiableMap["Symbol"].SecondItem = "X";
                    else
                    {
                        if (!symMgr.IsEmptyMainSymbolId(SymbolViewType.TwoD))
                            visiableMap["Symbol"].SecondItem = "O";
                        else
                            visiableMap["Symbol"].SecondItem = "X";
                    }
                }
                else
                    visiableMap["Symbol"].SecondItem = string.Empty;

            }

            if (entityType == CircuitDesignPackage.EntityType.InlineConnector)
            {
                foreach (string key in visiableMap.Keys)
                {
                    var bVisible = false;
                    // Symbol visibility follows the connection's ObjSymbol follow symbol instead
                    // of a follow text.
                    if (key == "Symbol")
                    {
                        foreach (SchmConn schm in schms)
                        {
                            if (GetFollowSchmVisible(schm, visiableMap[key].FirstItem))
                                bVisible = true;
                        }
                    }
                    else if (key == "Material")
                    {
                        // Material gets no row for inline connectors.
                        continue;
                    }
                    else
                    {
                        foreach (SchmConn schm in schms)
                        {
                            var visible = GetFollowTextVisible(schm, visiableMap[key].FirstItem);
                            if (visible)
                                bVisible = true;

                            // These three rows also count as visible when a connection has no
                            // follow text for them and no library id is shared.
                            if (key == "PartName" || key == "PartNumber" || key == "CustomerNumber")
                            {
                                if (!schm.FollowTexts.ContainsKey(visiableMap[key].FirstItem) &&
                                    string.IsNullOrEmpty(visiableMap["LibraryId"].SecondItem))
                                    bVisible = true;
                            }
                        }
                    }

                    string caption = GetCaption(key);
                    var item = new PropertyGridItem(key, caption, visiableMap[key].SecondItem, bVisible);
                    map.Add(key, item);
                }
            }
            else if (entityType == CircuitDesignPackage.EntityType.Wire || entityType == CircuitDesignPackage.EntityType.NodeReference)
            {
                // Material visibility comes from the wire attributes, a missing attribute counting
                // as visible, and the last wire decides; LibraryId is never ticked; other keys are
                // skipped.
                foreach (string key in visiableMap.Keys)
                {
                    var bVisible = false;
                    if (key == "Material")
                    {
                        foreach (var en in entities)
                        {
                            if (en.VisibleAttributes.ContainsKey("Material"))
                            {
                                if (en.VisibleAttributes["Material"] == 1)
                                    bVisible = true;
                                else
                                    bVisible = false;
                            }
                            else bVisible = true;
                        }
                    }
                    else if(key == "LibraryId")
                    {
                        bVisible = false;
                    }
                    else
                    {
                        continue;
                    }
                    
                    string caption = GetCaption(key);
                    var item = new PropertyGridItem(key, caption, visiableMap[key].SecondItem, bVisible);
                    map.Add(key, item);
                }
            }
            else if (entityType == CircuitDesignPackage.EntityType.Device)
            {
                // Devices get every key, ticked when any connection shows the matching follow
                // text.
                foreach (string key in visiableMap.Keys)
                {
                    var bVisible = false;
                    foreach (SchmConn schm in schms)
                    {
                        var visible = GetFollowTextVisible(schm, visiableMap[key].FirstItem);
                        if (visible)
                            bVisible = true;
                    }

                    string caption = GetCaption(key);
                    var item = new PropertyGridItem(key, caption, visiableMap[key].SecondItem, bVisible);
                    map.Add(key, item);
                }
            }
            else if(entityType == CircuitDesignPackage.EntityType.Multicore)
            {
                return;
            }
        }

        /// <summary>
        /// Reads one column of a library row as display text; a null row gives an empty string.
        /// CavityCount is read as an int and converted, e.g. 12 gives "12"; other columns are read
        /// as strings with null turned into empty.
        /// </summary>
        private string GetCellValue(DataTable libDt, DataRow dr, string s)
        {
            string value = string.Empty;
            if (dr == null) return value;

            if (s.Equals(CommonCol.CavityCount))
            {
                MemCachedPartLib.CellValue<int>(libDt, dr, s);
                value = MemCachedPartLib.CellValue<int>(libDt, dr, s).ToString();
            }
            else
                value = MemCachedPartLib.CellValue<string>(libDt, dr, s) != null ? MemCachedPartLib.CellValue<string>(libDt, dr, s) : string.Empty;

            return value;
        }
        
        /// <summary>
        /// Collects the non-empty library ids of wire and inline-connector figures. Wires resolve
        /// their connection by UniqueName and their entity through its parent; connectors by figure
        /// and connection id.
        /// </summary>
        private List<string> GetLibraryIds(List<IFigure> figs)
        {
            var ids = new List<string>();
            foreach (IFigure f in figs)
            {
                if (f.Category == (int)CircuitDesignPackage.EntityType.Wire)
                {
                    var s = FindQueries.Schm(_design, f.UniqueName);
                    if (s == null) continue;
                    
                    var w = FindQueries.EntityBySchmId<WireEntity>(_design, s.ParentId, (EntityType)s.Type);
                    if (w == null) continue;

                    if (string.IsNullOrEmpty(w.LibraryId)) continue;  // 커넥터 파츠 에러 경우  

                    ids.Add(w.LibraryId);
                }
                else if (f.Category == (int)CircuitDesignPackage.EntityType.InlineConnector)
                {
                    var s = FindQueries.Schm(_design, f);
                    if (s == null) continue;

                    var c = FindQueries.EntityBySchmId<ConnectorEntity>(_design, s.Id, (EntityType)s.Type);
                    if (c == null) continue;

                    if (string.IsNullOrEmpty(c.LibraryId)) continue;

                    ids.Add(c.LibraryId); 
                }
            }

            return ids;
        }

        /// <summary>
        /// A follow text counts as visible when the connection has a text id for the attribute, the
        /// design has a TagText layer, and the id is not in the presentor's invisible-figure set.
        /// </summary>
        private bool GetFollowTextVisible(SchmConn schm, string attr)
        {
            string id = schm.GetFollowTextId(attr);
            if (string.IsNullOrEmpty(id)) return false;

            var lyr = _design.GetLayer(CircuitDesignPackage.CircuitLayerCategory.TagText);
            if (lyr == null) return false;

            // An id missing from the invisible set means the text is shown.
            var unVisibles = _design.Presentor.FigureContainer.UnvisibleFigureIds;
            if (!unVisibles.ContainsKey(id)) return true;

            return false;
        }

        /// <summary>
        /// Same check for follow symbols: the connection must have one for the attribute and the
        /// design a FollowSchm layer; a null invisible set counts as visible.
        /// </summary>
        private bool GetFollowSchmVisible(SchmConn schm, string attr)
        {
            string rSchmId = string.Empty;
            if (schm.FollowSchms.ContainsKey(attr))
                rSchmId = schm.FollowSchms[attr];

            if (string.IsNullOrEmpty(rSchmId)) return false;

            var lyr = _design.GetLayer(CircuitDesignPackage.CircuitLayerCategory.FollowSchm);
            if (lyr == null) return false;
            
            var unVisibles = _design.Presentor.FigureContainer.UnvisibleFigureIds;
            if (unVisibles == null) return true;
            else if ( ! unVisibles.ContainsKey(rSchmId)) return true;

            return false;
        }

        /// <summary>
        /// Captions for the library-derived keys; any other key gets an empty caption.
        /// </summary>
        private string GetCaption(string key)
        {
            string caption = string.Empty;

            if (key == "LibraryId") caption = _lcz.GetCaption(MenuStrings.LibraryId);
            else if (key == "PartName") caption = _lcz.GetCaption(MenuStrings.PartName);
            else if (key == "PartNumber") caption = _lcz.GetCaption(MenuStrings.PartNumber);
            else if (key == "CustomerNumber") caption = _lcz.GetCaption(MenuStrings.CustomerNumber);
            else if (key == "Manufacturer") caption = _lcz.GetCaption(MenuStrings.Manufacturer);
            else if (key == "Description") caption = _lcz.GetCaption(MenuStrings.Description);
            else if (key == "Symbol") caption = _lcz.GetCaption(MenuStrings.Symbol);
            else if (key == "Material") caption = _lcz.GetCaption(MenuStrings.Material);
            else if (key == "CavityCount") caption = _lcz.GetCaption(MenuStrings.CavityCount);
            else if (key == "SubType") caption = _lcz.GetCaption(MenuStrings.SubType);
            else if (key == "Revision") caption = _lcz.GetCaption(MenuStrings.Revision);
            
            return caption;
        }

        /// <summary>
        /// Rows are written in this fixed order regardless of map order, e.g. LibraryId, Name and
        /// Library lead. A key not listed here is never shown, so new grid keys must be added here
        /// as well.
        /// </summary>
        private void AddGridRow(DataTable dtInfo, Dictionary<string, PropertyGridItem> gridMap)
        {
            if (gridMap.ContainsKey("LibraryId")) AddGridRow(dtInfo, gridMap["LibraryId"]);
            if (gridMap.ContainsKey("Name")) AddGridRow(dtInfo, gridMap["Name"]);
            if (gridMap.ContainsKey("Library")) AddGridRow(dtInfo, gridMap["Library"]);
            if (gridMap.ContainsKey("Material")) AddGridRow(dtInfo, gridMap["Material"]);
            if (gridMap.ContainsKey("CSA")) AddGridRow(dtInfo, gridMap["CSA"]);
            if (gridMap.ContainsKey("Color")) AddGridRow(dtInfo, gridMap["Color"]);
            if (gridMap.ContainsKey("PartNumber")) AddGridRow(dtInfo, gridMap["PartNumber"]);
            if (gridMap.ContainsKey("PartName")) AddGridRow(dtInfo, gridMap["PartName"]);
            if (gridMap.ContainsKey("CustomerNumber")) AddGridRow(dtInfo, gridMap["CustomerNumber"]);
            if (gridMap.ContainsKey("Manufacturer")) AddGridRow(dtInfo, gridMap["Manufacturer"]);
            if (gridMap.ContainsKey("CavityCount")) AddGridRow(dtInfo, gridMap["CavityCount"]);
            if (gridMap.ContainsKey("SubType")) AddGridRow(dtInfo, gridMap["SubType"]);
            if (gridMap.ContainsKey("Description")) AddGridRow(dtInfo, gridMap["Description"]);
            if (gridMap.ContainsKey("Revision")) AddGridRow(dtInfo, gridMap["Revision"]);
            if (gridMap.ContainsKey("PinNumber")) AddGridRow(dtInfo, gridMap["PinNumber"]);
            if (gridMap.ContainsKey("Plate")) AddGridRow(dtInfo, gridMap["Plate"]);
            if (gridMap.ContainsKey("PinType")) AddGridRow(dtInfo, gridMap["PinType"]);
            if (gridMap.ContainsKey("DevLibrary")) AddGridRow(dtInfo, gridMap["DevLibrary"]);
            if (gridMap.ContainsKey("HarnessCode")) AddGridRow(dtInfo, gridMap["HarnessCode"]);
            if (gridMap.ContainsKey("OptionCode")) AddGridRow(dtInfo, gridMap["OptionCode"]);
            if (gridMap.ContainsKey("Symbol")) AddGridRow(dtInfo, gridMap["Symbol"]);
            if (gridMap.ContainsKey("Length")) AddGridRow(dtInfo, gridMap["Length"]);
            if (gridMap.ContainsKey("Temperature")) AddGridRow(dtInfo, gridMap["Temperature"]);
        }

        /// <summary>
        /// One table row per item, with all four columns set.
        /// </summary>
        private void AddGridRow(DataTable dt, PropertyGridItem pgi)
        {
            DataRow rowName = dt.NewRow();
            rowName["Key"] = pgi.Key;
            rowName["Name"] = pgi.Caption;
            rowName["Value"] = pgi.Value;
            rowName["Visible"] = pgi.Visible;
            dt.Rows.Add(rowName);
        }

        /// <summary>
        /// Maps the enum name shown in the PinType combo back to its value, e.g. "Clip" gives
        /// (int)EntityType.Clip. Ring is also accepted though the combo does not list it.
        /// </summary>
        private int GetPinSubType(string subType)
        {
            if (subType == CircuitDesignPackage.EntityType.Ring.ToString()) return (int)CircuitDesignPackage.EntityType.Ring;
            if (subType == CircuitDesignPackage.EntityType.Pin.ToString()) return (int)CircuitDesignPackage.EntityType.Pin;
            if (subType == CircuitDesignPackage.EntityType.Clip.ToString()) return (int)CircuitDesignPackage.EntityType.Clip;
            if (subType == CircuitDesignPackage.EntityType.Lug.ToString()) return (int)CircuitDesignPackage.EntityType.Lug;
            if (subType == CircuitDesignPackage.EntityType.Pillar.ToString()) return (int)CircuitDesignPackage.EntityType.Pillar;
            if (subType == CircuitDesignPackage.EntityType.ScrewIn.ToString()) return (int)CircuitDesignPackage.EntityType.ScrewIn;
            if (subType == CircuitDesignPackage.EntityType.FerruleCrimp.ToString()) return (int)CircuitDesignPackage.EntityType.FerruleCrimp;
            if (subType == CircuitDesignPackage.EntityType.IdcCrimp.ToString()) return (int)CircuitDesignPackage.EntityType.IdcCrimp;
            if (subType == CircuitDesignPackage.EntityType.RingTongueCrimp.ToString()) return (int)CircuitDesignPackage.EntityType.RingTongueCrimp;

            // Unrecognised text, such as the combo's -1 entry, is stored as -1.
            return -1;
        }

        #endregion

        #region pop up control box

        /// <summary>
        /// Largest pin demand among the selected inline connectors, used to filter the library
        /// list. It returns -1 after writing a message when an entity manager, entity, connector or
        /// cavity is missing, 0 when a connection has no cavity id or the type is not an inline
        /// connector, and otherwise the largest of every connection's highest pin number and pin
        /// count.
        /// </summary>
        private int GetPinCountOnPlug()
        {
            var figs = new List<IFigure>();
            var schms = new List<SchmConn>();
            var cvtys = new List<EntityConn>();
            var entities = new List<EntityPack>();
            foreach (var val in _circuitFiguresInfo.Values)
            {
                figs.Add(val.Figure);
                schms.AddRange(val.Schms.Values);
                cvtys.Add(val.Cvty);
                entities.Add(val.Enty);
            }

            int cnt = 0;
            // cnt is only raised inside the connector branch, so any other entity type yields 0.
            if (schms.Count == 0 || cvtys.Count == 0 || entities.Count == 0) return -1;
            
            var type = _circuitFiguresInfo.First().Value.Enty.Type;
            if (type == (int)EntityType.InlineConnector)
            {
                // A private cavity's entity is checked in the cache project's entity manager;
                // otherwise the selected entity itself must be a connector.
                if (cvtys[0].EntityChar == EntityCharacter.Private)
                {
                    var orgEntId = entities[0].Id;
                    if (_cpm.EntityMgr == null)
                    {
                        _design.App.AppendOutputTxt(MenuStrings.NotFoundEntityManager);
                        return -1;
                    }
                    if (!_cpm.EntityMgr.Entities.ContainsKey(orgEntId))
                    {
                        _design.App.AppendOutputTxt(MenuStrings.NotFoundEntity);
                        return -1;
                    }
                    if (!(_cpm.EntityMgr.Entities[orgEntId] is ConnectorEntity))
                    {
                        _design.App.AppendOutputTxt(MenuStrings.NotFoundConnector);
                        return -1;
                    }
                }
                else
                {
                    if (!(entities[0] is ConnectorEntity))
                    {
                        _design.App.AppendOutputTxt(MenuStrings.NotFoundConnector);
                        return -1;
                    }
                }

                // Any connection without a cavity id makes the demand 0, which leaves no pin-count
                // filter.
                if (schms.Any(s => string.IsNullOrEmpty(s.EntityConnId)))
                    return 0;

                foreach (var schm in schms)
                {
                    var oCvty = FindQueries.Cvty(_design, schm.EntityConnId);
                    if (oCvty == null)
                    {
                        _design.App.AppendOutputTxt(MenuStrings.NotFoundEntityCv);
                        return -1;
                    }

                    var pinEntities = FindQueries.AllDesignChildPinEntities<EntityPack>(_design, _cpm.EntityMgr, oCvty);
                    var pinEntities2 = pinEntities.Select(x => x as PinEntity).ToList();
                    
                    // A child list holding any non-pin entity, or no entities, is skipped for this
                    // connection.
                    if (pinEntities2.Any(p => p == null))
                    {
                        continue;
                    }
                    if (pinEntities2.Count == 0)
                    {
                        continue;
                    }

                    // Numbering can have gaps, so the result takes the larger of highest number
                    // and count; pins numbered 1, 2 and 5 give max 5 and count 3, so 5.
                    int num = pinEntities2.Max(p => p.Number);
                    if (cnt < num)
                        cnt = num;

                    if (cnt < pinEntities2.Count)
                        cnt = pinEntities2.Count;
                }
            }

            return cnt;
        }

        /// <summary>
        /// Library rows offered for a connector pick. In the Configurator module these are the
        /// inline-connector rows of the symbol document's libraries, unfiltered, or null when none
        /// exist. Elsewhere they are the cached connectors with at least pinCnt cavities, sorted by
        /// cavity count ascending.
        /// </summary>
        private DataTable GetConnectorDataTableToPinCount(int pinCnt)
        {
            if (AccessConfiguration.ActiveModule == Apps.Configurator.ToString())
            {
                var libIds = new List<string>(_design.SymDocument.LibraryIds.Values);
                var list = new List<DataRow>();
                foreach (var libId in libIds)
                {
                    var slr = MemCachedPartLib.LstDtDr(libId, (int)EntityType.InlineConnector);
                    if (slr == null) continue;
                    var dr = slr.SecondItem;
                    if (dr == null) continue;

                    list.Add(dr);
                }

                // CopyToDataTable throws on an empty sequence, hence the null return first.
                if (list.Count == 0) return null;
                return list.CopyToDataTable();
            }
            else
            {
                var dt = MemCachedPartLib.LstDt((int)EntityType.InlineConnector);
                if (dt == null) return null;

                var list = new List<DataRow>();

                string libObsoleteColumnName = CircuitDesignPackage.Data.CommonCol.Obsolete;
                var cavityColumnName = CircuitDesignPackage.Data.CommonCol.CavityCount;
                foreach (var dr in dt.AsEnumerable())
                {
                    int cavityCnt = dr.Field<int>(cavityColumnName);

                    // Pin Cnt 가 0인 설계안된 데이터만 존재하는 파츠는 리턴한다.
                    if (cavityCnt == 0)
                        continue;

                    // Example: pinCnt 5 with cavity counts 0, 4, 6 and 8 keeps 6 and 8; the 0 row
                    // is skipped per the note above.
                    if (cavityCnt >= pinCnt)
                        list.Add(dr);
                }

                // When no connector is large enough the full, unsorted table is offered instead of
                // an empty list.
                if (list.Count == 0)
                {
                    return dt;
                }



                return list.OrderBy(r => r.Field<int>(cavityColumnName)).CopyToDataTable();
            }
        }

        /// <summary>
        /// After a connector library pick, assigns a related library to mated inline connectors
        /// that are not themselves selected. Related ids come from DBCommand.FindRelationData; with
        /// several, the user picks one in FrmLibrarySelector, else the first is used.
        /// </summary>
        private void SelectInlineConnector(string selectedLibId)
        {
            if (_circuitFiguresInfo.Count == 0) return;
            if (string.IsNullOrEmpty(selectedLibId)) return;

            var fInfo = _circuitFiguresInfo.Values.First(); 
            // Only inline connectors take part; any other first entity type returns.
            if (fInfo.Enty.Type != (int)EntityType.InlineConnector) return;

            var relData = DBCommand.FindRelationData(selectedLibId);
            if (relData == null || relData.MatchIds.Count == 0) return;

            var orgMap = new Dictionary<string, EntityPack>();
            foreach (var info in _circuitFiguresInfo.Values)
            {
                if (info.Cvty == null || info.Enty == null)
                    continue;

                // Match Type Inline Connector
                if (!info.Cvty.ExistMatchs)
                    continue;

                // The mate is found through the first matched cavity id; mates without cavity or
                // entity are skipped.
                var revCvty = FindQueries.Cvty(_design, info.Cvty.MatchIds.First().Key);
                var revEnty = revCvty == null ? null : FindQueries.EntityById<EntityPack>(_design, revCvty.EntityId);
                if (revCvty == null || revEnty == null)
                    continue;

                var schms = FindQueries.Schms(_design, revEnty.Id);
                var hasChild = false;
                foreach (var schm in schms)
                {
                    if (_figures.ContainsKey(schm.Id))
                    {
                        hasChild = true;
                        break;
                    }
                }

                // A mate with a connection in the current selection is left alone, since it
                // receives its own library from the grid.
                if (!hasChild && !orgMap.ContainsKey(revCvty.EntityId))
                    orgMap.Add(revCvty.EntityId, revEnty);
            }

            // The ids form an identity map so the selector dialog can take them as a dictionary.
            var candidates = relData.MatchIds.ToDictionary(i => i, i => i);
            var selectedId = candidates.First().Key;
            if (candidates.Count > 1)
            {
                // 매칭 인라인 커넥터
                var selector = new FrmLibrarySelector(_design, candidates);
                // The dialog opens only if CanShow allows it; if nothing is picked the first
                // related id stays selected.
                if (selector.CanShow("matched Inline connector", EntityType.InlineConnector))
                    selector.ShowDialog();

                if (!string.IsNullOrEmpty(selector.SelectedLibraryId))
                    selectedId = selector.SelectedLibraryId;
            }

            if (string.IsNullOrEmpty(selectedId)) return;

            // The new id is written onto the factory's update copy of each mate, so it is saved
            // with the rest of the update actions.
            foreach (var kvp in orgMap)
            {
                var uptRevC = PropertyUpdateFactory.UptEnty(_design, kvp.Value);
                uptRevC.LibraryId = selectedId;
            }
        }

        /// <summary>
        /// Rewrites library-derived rows of the bound table from one cached library row. Inline
        /// connectors and ExtCvty use the connector table, wires and WireCvty the wire table. An
        /// empty id or an id not in the table changes nothing. _cacheInfoDt is not touched, so
        /// IsChanged sees the new values.
        /// </summary>
        private void ChangeGridDataToLibraryId(string libId, CircuitDesignPackage.EntityType type)
        {
            if (string.IsNullOrEmpty(libId)) return;

            DataTable libDt = null;
            if (type == CircuitDesignPackage.EntityType.InlineConnector || type == CircuitDesignPackage.EntityType.ExtCvty)
            {
                libDt = MemCachedPartLib.LstDt((int)EntityType.InlineConnector);
            }
            else if (type == CircuitDesignPackage.EntityType.Wire || type == CircuitDesignPackage.EntityType.WireCvty)
            {
                libDt = MemCachedPartLib.LstDt((int)EntityType.Wire);
            }
            // libDt stays null for any other type, so callers pass only the four listed types.
            var dr = libDt.Rows.Find(libId);
            if (dr == null) return;

            string exist = string.Empty;
            // Symbol becomes O when the library has a main 2D symbol, otherwise X, using the same
            // rule as AddGridLibraryData.
            var symMgr = NetObjGetter.FindOneDocument<SymbolManager>(Tables.SymbolManager, libId, Apps.Configurator.ToString());
            if (symMgr == null) exist = "X";
            else
            {
                if (!symMgr.IsEmptyMainSymbolId(SymbolViewType.TwoD))
                    exist = "O";
                else
                    exist = "X";
            }

            // Rows whose key is not listed, such as Name or Length, keep their values; Library is
            // set to O because one library now applies to all.
            DataTable dt = gc_info.DataSource as DataTable;
            foreach (DataRow row in dt.Rows)
            {
                if (row["Key"].ToString() == "LibraryId") row["Value"] = libId;
                else if (row["Key"].ToString() == "PartName") row["Value"] = GetCellValue(libDt, dr, CommonCol.PartNo);
                else if (row["Key"].ToString() == "PartNumber") row["Value"] = GetCellValue(libDt, dr, CommonCol.SerialNo);
                else if (row["Key"].ToString() == "CustomerNumber") row["Value"] = GetCellValue(libDt, dr, CommonCol.CustomerNo);
                else if (row["Key"].ToString() == "Manufacturer") row["Value"] = GetCellValue(libDt, dr, CommonCol.Manufacturer);
                else if (row["Key"].ToString() == "Description") row["Value"] = GetCellValue(libDt, dr, CommonCol.Description);
                else if (row["Key"].ToString() == "Material") row["Value"] = GetCellValue(libDt, dr, CommonCol.Material);
                else if (row["Key"].ToString() == "Symbol") row["Value"] = exist;
                else if (row["Key"].ToString() == "Library") row["Value"] = "O";
                else if (row["Key"].ToString() == "CSA") row["Value"] = GetCellValue(libDt, dr, CommonCol.CSA);
                else if (row["Key"].ToString() == "Color") row["Value"] = GetCellValue(libDt, dr, CommonCol.Color);
            }
        }

        #endregion

        #region event handling

        /// <summary>
        /// Chooses the Value editor from the row's Key; Key, Name and Visible cells keep their
        /// default editors. Keys not listed, including the read-only library rows, use the grid's
        /// default editor, and gv_info_ShowingEditor stops those from opening.
        /// </summary>
        private void gv_info_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var gv = sender as GridView;
            if (e.Column.FieldName == "Key" ||
                e.Column.FieldName == "Name" ||
                e.Column.FieldName == "Visible") return;
                
            // The Key is read from the hidden Key column of this row.
            var row = gv.GetRowCellValue(e.RowHandle, gv.Columns["Key"]).ToString();

            if (row == null) return;

            if (row == "Name") e.RepositoryItem = txt_name;
            else if (row == "Library") e.RepositoryItem = puc_library;
            else if (row == "CSA") e.RepositoryItem = cb_wireCSA;
            else if (row == "Color") e.RepositoryItem = cb_wireColor;
            else if (row == "HarnessCode") e.RepositoryItem = btn_harnessCode;
            else if (row == "OptionCode") e.RepositoryItem = puc_optionCode;
            else if (row == "Plate") e.RepositoryItem = cb_plate;
            else if (row == "PinType") e.RepositoryItem = cb_pinType;
            else if (row == "Length") e.RepositoryItem = txt_wireLength;
            else if (row == "Temperature") e.RepositoryItem = txt_wireTemperture;
            else if (row == "DevLibrary") e.RepositoryItem = cb_eDevLibrary;

        }

        /// <summary>
        /// Hides the LibraryId row from view; it stays in the table so Save still reads its value.
        /// </summary>
        private void gv_info_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            var gv = sender as GridView;
            var dv = gv.DataSource as DataView;
            if (dv == null) return;

            // e.ListSourceRow indexes the underlying DataView, not the visible row order.
            if (dv[e.ListSourceRow]["Key"].ToString() == "LibraryId")
            {
                e.Visible = false;
                e.Handled = true;
            }
            
        }

        /// <summary>
        /// Blocks editing of locked cells. Visible is locked for rows with no displayable text and,
        /// per entity type, for some library rows; Value is locked for library-derived rows and for
        /// a Name showing Unknown. These lists match gv_info_RowCellStyle, so changing one needs
        /// the other.
        /// </summary>
        private void gv_info_ShowingEditor(object sender, CancelEventArgs e)
        {
            var gv = sender as GridView;
            var col = gv.FocusedColumn;
            if (col == null) return;
            if (col.FieldName.Equals("Visible"))
            {
                var key = gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Key"]).ToString();
                if (key == "Library") e.Cancel = true;
                if (key == "Length") e.Cancel = true;
                if (key == "Temperature") e.Cancel = true;
                if (key == "DevLibrary") e.Cancel = true;
                if (key == "PinNumber") e.Cancel = true;
                if (key == "Plate") e.Cancel = true;
                if (key == "PinType") e.Cancel = true;
                // The type of the first selected entity chooses which additional Visible cells are
                // locked.
                int type = _circuitFiguresInfo.First().Value.Enty.Type;
                if (type == (int)EntityType.InlineConnector)
                {
                    if (key == "LibraryId") e.Cancel = true;
                    if (key == "Manufacturer") e.Cancel = true;
                    if (key == "Description") e.Cancel = true;
                    if (key == "Revision") e.Cancel = true;
                    if (key == "SubType") e.Cancel = true;
                    if (key == "CavityCount") e.Cancel = true;
                }
                else if (type == (int)EntityType.Wire)
                {
                    if (key == "LibraryId") e.Cancel = true;
                    if (key == "PartName") e.Cancel = true;
                    if (key == "PartNumber") e.Cancel = true;
                    if (key == "CustomerNumber") e.Cancel = true;
                    if (key == "Manufacturer") e.Cancel = true;
                    if (key == "Description") e.Cancel = true;
                }
            }
            else if (col.FieldName.Equals("Value"))
            {
                // Key and Value are taken as cell objects and checked against each locked key in
                // turn.
                var key = gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Key"]);
                var value = gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Value"]);
                if (key == (object)"PinNumber") e.Cancel = true;
                if (key == (object)"LibraryId") e.Cancel = true;
                if (key == (object)"PartName") e.Cancel = true;
                if (key == (object)"PartNumber") e.Cancel = true;
                if (key == (object)"CustomerNumber") e.Cancel = true;
                if (key == (object)"Manufacturer") e.Cancel = true;
                if (key == (object)"Symbol") e.Cancel = true;
                if (key == (object)"Description") e.Cancel = true;
                if (key == (object)"Revision") e.Cancel = true;
                if (key == (object)"SubType") e.Cancel = true;
                if (key == (object)"CavityCount") e.Cancel = true;

                // A multi-selection with differing names shows Unknown, and the Name cell is kept
                // read-only then.
                if (key == (object)"Name" && value == (object)_lcz.GetCaption(MenuStrings.Unknown)) e.Cancel = true;
            }
        }

        /// <summary>
        /// Paints the cells that gv_info_ShowingEditor locks in Gainsboro, using the same key lists
        /// per column and entity type.
        /// </summary>
        private void gv_info_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var gv = sender as GridView;
            if (gv.DataSource == null) return;

            var key = gv.GetRowCellValue(e.RowHandle, gv.Columns["Key"]).ToString();
            var value = gv.GetRowCellValue(e.RowHandle, gv.Columns["Value"]).ToString();

            bool gray = false;
            if (e.Column.FieldName.Equals("Visible"))
            {
                if (key == "Library") gray = true;
                if (key == "Length") gray = true;
                if (key == "Temperature") gray = true;
                if (key == "DevLibrary") gray = true;
                if (key == "PinNumber") gray = true;
                if (key == "Plate") gray = true;
                if (key == "PinType") gray = true;

                int type = _circuitFiguresInfo.First().Value.Enty.Type;
                if (type == (int)EntityType.InlineConnector)
                {
                    if (key == "LibraryId") gray = true;
                    if (key == "Manufacturer") gray = true;
                    if (key == "Description") gray = true;
                    if (key == "Revision") gray = true;
                    if (key == "SubType") gray = true;
                    if (key == "CavityCount") gray = true;
                }
                else if (type == (int)EntityType.Wire)
                {
                    if (key == "LibraryId") gray = true;
                    if (key == "PartName") gray = true;
                    if (key == "PartNumber") gray = true;
                    if (key == "CustomerNumber") gray = true;
                    if (key == "Manufacturer") gray = true;
                    if (key == "Description") gray = true;
                }
            }
            else if (e.Column.FieldName.Equals("Value"))
            {
                if (key == "PinNumber") gray = true;
                if (key == "LibraryId") gray = true;
                if (key == "PartName") gray = true;
                if (key == "PartNumber") gray = true;
                if (key == "CustomerNumber") gray = true;
                if (key == "Manufacturer") gray = true;
                if (key == "Symbol") gray = true;
                if (key == "Description") gray = true;
                if (key == "Revision") gray = true;
                if (key == "SubType") gray = true;
                if (key == "CavityCount") gray = true;

                if (key == "Name" && value == _lcz.GetCaption(MenuStrings.Unknown)) gray = true;
            }

            // Only locked cells are recoloured; others keep the grid's default appearance.
            if (gray)
            {
                e.Appearance.Options.UseBackColor = true;
                e.Appearance.BackColor = Color.Gainsboro;
                e.Appearance.BackColor2 = Color.Gainsboro;
            }
        }

        /// <summary>
        /// Handles the two harness-code buttons, told apart by Tag text. Add lists the project's
        /// harness codes, preselects the current value (Unknown counts as empty) and writes the
        /// dialog's DataStr on OK; Clear writes an empty value. The parent tab is told to recheck
        /// changes either way.
        /// </summary>
        private void btn_harnessCode_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (_design == null || _design.Project == null)  return;

            var editor = (ButtonEdit)sender;
            var button = e.Button;
            if (button == null) return;

            // A null Tag throws here, so every button of this editor is expected to carry a Tag.
            var tag = button.Tag.ToString();
            if (string.IsNullOrEmpty(tag)) return;

            var grid = gc_info;
            var gv = grid.MainView as GridView;
            if (tag == "Add")
            {
                var lstHarness = new List<string>();
                var htMgr = _design.Project.HarnessCodeMgrFromDB;
                if (htMgr != null) lstHarness.AddRange(htMgr.Entities.Keys);
                
                var harness = gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Value"]) as string;
                if (harness == _lcz.GetCaption(MenuStrings.Unknown)) harness = string.Empty;
                _dataSelector.Do(lstHarness, harness, _lcz.GetCaption(MenuStrings.HarnessCode));
                // Only OK writes a value; cancelling leaves the cell as it was.
                if (_dataSelector.ShowDialog() == DialogResult.OK)
                {
                    gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns["Value"], _dataSelector.DataStr);
                }
            }
            else if (tag == "Clear")
            {
                // Writes an empty string, which SetUpdateEntityActions saves as an empty harness
                // code because it is not Unknown.
                gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns["Value"], string.Empty);
            }
            // The parent is told after each click, even when the dialog was cancelled.
            _parent.IsChanged();
        }
        
        /// <summary>
        /// Sizes the option popup and loads it before opening. Width is at least 215 and height is
        /// 0.725 of width, at least 215; e.g. width 300 gives height 217, while width 200 becomes
        /// 215 with height 155 raised to 215. Obsolete options are left out, and the current value
        /// is passed, Unknown as empty.
        /// </summary>
        private void puc_optionCode_QueryPopup(object sender, CancelEventArgs e)
        {
            if (_design == null || _design.Project == null) return;

            var pnlPopup = puc_optionCode.PopupControl.Controls[0] as PnlOptionSelector;
            var width = pnlPopup.OptimalWidth;
            if (width < 215) width = 215;

            var height = (int)(width * 0.725);
            if (height < 215) height = 215;

            puc_optionCode.PopupFormSize = new Size(width, height);
            puc_optionCode.PopupFormMinSize = new Size(width, height);

            var list = new List<string>();
            var oMgr = _design.Project.OptionMgrFromDB;
            if (oMgr != null)
            {
                // Each entity of the option manager is cast to Option to read its obsolete flag.
                foreach (var key in oMgr.Entities.Keys)
                {
                    var oo = oMgr.Entities[key] as Option;
                    if (oo.Obsolute)
                        continue;

                    list.Add(key);
                }
            }

            var grid = gc_info;
            var gv = grid.MainView as GridView;
            string value = string.Empty;
            var resObject = gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Value"]).ToString();
            if (resObject != null)
            {
                value = resObject;
                if (value == _lcz.GetCaption(MenuStrings.Unknown)) value = string.Empty;
            }

            // The panel gets the grid view so it can write the chosen expression into the focused
            // row itself.
            pnlPopup.Do(gv, list, value, string.Empty);
        }

        /// <summary>
        /// Moves focus to the first row, then lets the parent tab recheck for changes after the
        /// option popup closes.
        /// </summary>
        private void puc_optionCode_Closed(object sender, ClosedEventArgs e)
        {
            gv_info.FocusedRowHandle = 0;
            _parent.IsChanged();
        }

        /// <summary>
        /// Prepares the library popup. It refuses to open, with an error box, when the design's CAD
        /// control hosts a user control whose name contains POPUP, or when the entity type has no
        /// cached library list. Connector-like types get a list filtered by pin demand; other types
        /// get the whole cached list.
        /// </summary>
        private void puc_library_QueryPopup(object sender, CancelEventArgs e)
        {
            var cc = _design.Presentor as CadControl;
            if (cc == null)
                return;

            var isPopupOpen = false;
            // Any hosted user control named with POPUP, in any letter case, counts as another
            // operation in progress.
            foreach (var a in cc.Controls)
            {
                var uc = a as UserControl;
                if (uc == null)
                    continue;

                var name = uc.Name.ToUpper();
                if (name.Contains("POPUP"))
                    isPopupOpen = true;
            }

            string warnMsg = "";
            if (isPopupOpen)
                warnMsg = _lcz.GetCaption(MenuStrings.OperationRestrictedByOtherOperation);

            var type = _circuitFiguresInfo.First().Value.Enty.Type;
            // Checked after the popup test, so its message replaces the other when both apply.
            if (!MemCachedPartLib.ExistLst(type))
                warnMsg = _lcz.GetCaption(MenuStrings.TheTypeHasNoLibputList);

            if ( ! string.IsNullOrEmpty(warnMsg))
            {
                XtraMessageBox.Show(warnMsg,
                _lcz.GetCaption(MenuStrings.Warn), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }

            DataTable dt = null;
            if (type == (int)CircuitDesignPackage.EntityType.InlineConnector || 
                type == (int)CircuitDesignPackage.EntityType.ExtCvty ||
                type == (int)CircuitDesignPackage.EntityType.ExtPinReference)
            {
                int pinCnt = 0;
                pinCnt = GetPinCountOnPlug();
                // When the pin count is -1 or no table is found, the method returns without
                // cancelling, so the popup opens with whatever the panel already holds.
                if (pinCnt == -1) return;

                dt = GetConnectorDataTableToPinCount(pinCnt);
                if (dt == null) return;
            }
            else if (type == (int)CircuitDesignPackage.EntityType.Wire)
            {
                dt = MemCachedPartLib.LstDt(type);
                if (dt == null) return;
            }
            else
            {
                dt = MemCachedPartLib.LstDt(type);
                if (dt == null) return;
            }

            // The panel placed in the constructor is the only control of the popup container.
            var pnlPopupLibrary = puc_library.PopupControl.Controls[0] as PnlLibrarySelector;
            if (pnlPopupLibrary == null) return;

            pnlPopupLibrary.Do(_design, dt, (CircuitDesignPackage.EntityType)type);
        }

        /// <summary>
        /// After a library pick: rewrites the grid from the chosen library, moves focus to row 0,
        /// gives mated connectors a related library, previews the chosen library's symbol and lets
        /// the parent recheck. No selected id means the popup was closed without a choice, and
        /// nothing changes.
        /// </summary>
        private void puc_library_Closed(object sender, ClosedEventArgs e)
        {
            var pnlPopupLibrary = puc_library.PopupControl.Controls[0] as PnlLibrarySelector;
            if (pnlPopupLibrary == null) return;

            if ( string.IsNullOrEmpty(pnlPopupLibrary.SelectLibraryId) ) return;

            var type = (CircuitDesignPackage.EntityType)_circuitFiguresInfo.First().Value.Enty.Type;

            // The type of the first selected entity decides which cached library table supplies
            // the row values.
            ChangeGridDataToLibraryId(pnlPopupLibrary.SelectLibraryId, type);

            gv_info.FocusedRowHandle = 0;

            SelectInlineConnector(pnlPopupLibrary.SelectLibraryId);

            // The id is passed explicitly so the preview shows the new library, not the one the
            // entities still hold.
            SetCadControl(pnlPopupLibrary.SelectLibraryId);

            _parent.IsChanged();
        }

        /// <summary>
        /// Lists wire colours from library rows whose CSA and Material equal the grid's current CSA
        /// and Material values, so a colour pick keeps the other two. Each colour keeps the Id of
        /// its first row, sorted by colour text. The wire grid provides both rows.
        /// </summary>
        private void cb_wireColor_QueryPopup(object sender, CancelEventArgs e)
        {
            var row2 = gv_info.LocateByValue("Key", "CSA");
            string csaOriginalValue = gv_info.GetRowCellValue(row2, gv_info.Columns["Value"]).ToString();

            var row3 = gv_info.LocateByValue("Key", "Material");
            string materialOriginalValue = gv_info.GetRowCellValue(row3, gv_info.Columns["Value"]).ToString();

            DataTable dtWire = MemCachedPartLib.LstDt((int)EntityType.Wire);
            if (dtWire == null) return;

            _cbColorMap = new SortedDictionary<string, string>();
            foreach (var dr in dtWire.AsEnumerable())
            {
                var material = dr.Field<string>(CommonCol.Material);
                var csaValue = dr.Field<string>(CommonCol.CSA);
                var color = dr.Field<string>(CommonCol.Color);
                var localId = dr.Field<string>("Id");

                // Rows with empty colours are skipped; only exact matches on CSA and Material
                // count.
                if (csaValue == csaOriginalValue && material == materialOriginalValue && !string.IsNullOrEmpty(color))
                {
                    if (!_cbColorMap.ContainsKey(color))
                        _cbColorMap.Add(color, localId);
                }
            }

            var cb = (ComboBoxEdit)sender;
            cb.Properties.Items.Clear();
            cb.Properties.Items.AddRange(_cbColorMap.Keys);

        }

        /// <summary>
        /// Turns the chosen colour into a wire library id through _cbColorMap and rewrites the grid
        /// from it; an unmatched colour gives an empty id, which ChangeGridDataToLibraryId ignores.
        /// </summary>
        private void cb_wireColor_EditValueChanged(object sender, EventArgs e)
        {
            ComboBoxEdit cb = (ComboBoxEdit)sender;
            string color = Convert.ToString(cb.EditValue);
            string libId = string.Empty;

            if (_cbColorMap == null) return;
            if (_cbColorMap.ContainsKey(color))
                libId = _cbColorMap[color];

            ChangeGridDataToLibraryId(libId, CircuitDesignPackage.EntityType.Wire);
        }

        /// <summary>
        /// Lists CSA values from wire library rows matching the grid's current colour and material,
        /// each keyed to its first row's Id and sorted by CSA text.
        /// </summary>
        private void cb_wireCSA_QueryPopup(object sender, CancelEventArgs e)
        {
            var row1 = gv_info.LocateByValue("Key", "Color");
            string colorOriginalValue = gv_info.GetRowCellValue(row1, gv_info.Columns["Value"]).ToString();

            var row3 = gv_info.LocateByValue("Key", "Material");
            string materialOriginalValue = gv_info.GetRowCellValue(row3, gv_info.Columns["Value"]).ToString();

            DataTable dtWire = MemCachedPartLib.LstDt((int)EntityType.Wire);
            if (dtWire == null) return;

            _cbCsaMap = new SortedDictionary<string, string>();
            foreach (var dr in dtWire.AsEnumerable())
            {

                var material = dr.Field<string>(CommonCol.Material);
                var csaValue = dr.Field<string>(CommonCol.CSA);
                var color = dr.Field<string>(CommonCol.Color);
                var localId = dr.Field<string>("Id");

                if (color == colorOriginalValue && material == materialOriginalValue && !string.IsNullOrEmpty(csaValue))
                {
                    if (!_cbCsaMap.ContainsKey(csaValue))
                        _cbCsaMap.Add(csaValue, localId);
                }
            }

            var cb = (ComboBoxEdit)sender;
            cb.Properties.Items.Clear();
            cb.Properties.Items.AddRange(_cbCsaMap.Keys);
            
        }

        /// <summary>
        /// Turns the chosen CSA into a library id through _cbCsaMap and rewrites the grid; an
        /// unmatched CSA changes nothing.
        /// </summary>
        private void cb_wireCSA_EditValueChanged(object sender, EventArgs e)
        {
            ComboBoxEdit cb = (ComboBoxEdit)sender;
            string csa = Convert.ToString(cb.EditValue);
            string libId = string.Empty;

            if (_cbCsaMap == null) return;
            if (_cbCsaMap.ContainsKey(csa))
                libId = _cbCsaMap[csa];

            ChangeGridDataToLibraryId(libId, CircuitDesignPackage.EntityType.Wire);
        }

        /// <summary>
        /// Copies the value being typed into the bound table row with the same Key while the editor
        /// is still open, so the parent's IsChanged check sees it before the edit is committed.
        /// </summary>
        private void gv_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            GridView gv = sender as GridView;
            if (gv == null) return;

            var grid = gv.GridControl;
            if (grid == null) return;

            int rowIndex = e.RowHandle;
            string colName = e.Column.FieldName;
            object value = e.Value;
            // The Key of the edited row is read from the view and used to find the same row in the
            // table.
            object rowKey = gv.GetRowCellValue(e.RowHandle, gv.Columns["Key"]);

            DataTable dtInfo = grid.DataSource as DataTable;
            foreach (DataRow r in dtInfo.Rows)
            {
                if (rowKey != r["Key"]) continue;
                r[colName] = value;
            }

            // Runs after every keystroke-level change, so the tab's change state follows the
            // typing.
            _parent.IsChanged();
        }

        /// <summary>
        /// Temperature accepts only digits and backspace, so only non-negative whole numbers can be
        /// typed.
        /// </summary>
        private void txt_wireTemperture_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextInputLimiter("Number", sender, e);
        }

        /// <summary>
        /// Length uses the same digits-only filter as temperature.
        /// </summary>
        private void txt_wireLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextInputLimiter("Number", sender, e);
        }

        /// <summary>
        /// Walks up the Parent chain and returns the first PnlPropertyMainTab, or null at the top
        /// of the chain.
        /// </summary>
        private PnlPropertyMainTab FindParent(Control childCtrl)
        {
            if (childCtrl == null)
                return null;

            var parent = childCtrl as PnlPropertyMainTab;
            if (parent != null)
            {
                return parent as PnlPropertyMainTab;
            }
            else
            {
                if (childCtrl.Parent == null) return null;
                var uc = FindParent(childCtrl.Parent);
                if (uc != null) return uc as PnlPropertyMainTab;
            }

            return null;
        }

        /// <summary>
        /// Filters typed characters by mode; setting Handled drops the key. Free and None allow
        /// digits, uppercase letters and backspace, letters only while the text is at most one
        /// character, and digits only when no uppercase letter is present. Alphabet allows
        /// uppercase letters and backspace. Number allows digits and backspace.
        /// </summary>
        private void TextInputLimiter(string allowText, object sender, KeyPressEventArgs e)
        {
            var name = allowText;
            var tedit = sender as TextEdit;
            if (name == "Free" || name == "None")
            {
                // 숫자, 대문자 입력 가능
                if ( ! BoolQueries.IsUpperEnglish(e.KeyChar) && ! Char.IsDigit(e.KeyChar) && (e.KeyChar != Convert.ToChar(Keys.Back)))
                {
                    e.Handled = true;
                }

                // 대문자만 처리
                if ( BoolQueries.IsUpperEnglish(e.KeyChar))
                {
                    if (Char.IsLower(e.KeyChar))
                        e.Handled = true;

                    if (tedit.Text.Length > 1)
                        e.Handled = true;
                }

                // 숫자 입력시 대문자 이미 입력되있는지
                if (Char.IsDigit(e.KeyChar))
                {
                    var a = tedit.Text.ToCharArray();
                    foreach (var c in a)
                    {
                        if (BoolQueries.IsUpperEnglish(c))
                            e.Handled = true;
                    }
                }
            }
            else if (name == "Alphabet")
            {
                // 대문자만 처리, 백스페이스 허용
                if (! BoolQueries.IsUpperEnglish(e.KeyChar) && e.KeyChar != 8)
                    e.Handled = true;

                // In Alphabet mode, once the text holds two characters every key is dropped,
                // backspace included.
                if (Char.IsLower(e.KeyChar))
                    e.Handled = true;

                if (tedit.Text.Length > 1)
                    e.Handled = true;
            }
            else if (name == "Number")
            {
                // 숫자만 처리, 백스페이스 허용
                if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
                    e.Handled = true;

                // 숫자 입력시 대문자 이미 입력되있는지
                var a = tedit.Text.ToCharArray();
                // In Number mode any key is dropped while the text already contains an uppercase
                // letter.
                foreach (var c in a)
                {
                    if (BoolQueries.IsUpperEnglish(c))
                        e.Handled = true;
                }
            }
        }
        #endregion
    }
}
