/*
 * Lets a hot key open a library selector for wires or connectors and apply the chosen library in
 * one of two ways. Do marks the shared DrawHelper as open, builds a LibraryDrawTool for the active
 * design and a property tab, and subscribes to double clicks in the selector's grid. A double
 * click with nothing selected starts drawing a new wire or connector and passes the library id to
 * DrawHelper. With exactly one figure selected, it sets that entity's LibraryId and reloads its
 * properties instead.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Gui.PropertyM;
using DevExpress.XtraGrid.Views.Grid;
using ZenbeNex;
using System;
using System.Linq;

namespace ProjectSystem.CommandManager
{
    public class LibraryHotKeyCmdMgr
    {
        private IApp _app;
        private AppGuis _appGuis;
        private ICircuitDesign _design;
        PnlLibrarySelector pls;
        string libraryId;
        CircuitDesignPackage.EntityType type;
        DevExpress.XtraGrid.GridControl gc_info;
        PnlPropertyMainTab _mainTab;
        LibraryDrawTool ldt;

        /// <summary>
        /// _mainTab is unassigned at construction, so the first branch runs and a standalone,
        /// undocked PnlPropertyMainTab is built.
        /// </summary>
        public LibraryHotKeyCmdMgr(IApp app)
        {
            _app = app;
            _appGuis = (app as AboveApp).Guis;
            _design = _app.ActiveDesign;
            if (_mainTab == null)
                _mainTab = new PnlPropertyMainTab(null) { Dock = System.Windows.Forms.DockStyle.None };
            else
                _mainTab = _appGuis.MainPropertyFrm;
        }

        /// <summary>
        /// Returns false whether or not it opens the tool; the Open flag on DrawHelper stops a
        /// second call from opening another selector while one is already open.
        /// </summary>
        public bool Do()
        {
            _design = _app.ActiveDesign;

            if ((DrawHelper.Instance != null) && DrawHelper.Instance.Open == true)
                return false;

            DrawHelper.Instance.Open = true;

            var logicalfinder = _design.Presentor.SelectionService.SelectionFigures;
            CircuitDesignPackage.EntityType type = CircuitDesignPackage.EntityType.Wire;
            // The figure type is taken from the last selected figure's Category, or is Wire when
            // nothing is selected, and is passed to ldt.Do.
            if (logicalfinder.Count != 0) type = (CircuitDesignPackage.EntityType)(logicalfinder.Values.Last()).Category;

            ldt = new LibraryDrawTool(_app, _design, _mainTab);
            ldt.Do(type);
            pls = ldt.GetLibrarySelector();
            DrawHelper.Instance.Initialize(_app, _design, _mainTab, ldt);
            // Each run attaches the handler to the grid of the newly created selector.
            pls.Gv.DoubleClick += Gv_DoubleClick;
            return false;
        }

        /// <summary>
        /// Reads the selector's current library id; an empty id does nothing, and a selection of
        /// two or more figures is ignored.
        /// </summary>
        private void Gv_DoubleClick(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            libraryId = pls.SelectLibraryId;

            if (string.IsNullOrEmpty(libraryId))
                return;

            var finder = _design.Presentor.SelectionService.SelectionFigures;
            if (finder.Count == 0)
            {
                // Starts the add command for the selector's figure type, then gives DrawHelper the
                // library id for the figure about to be drawn.
                if (pls.GetFigureType() == CircuitDesignPackage.EntityType.Wire)
                    (_app as AboveApp).DrawingCmds.AddWire();
                else
                    (_app as AboveApp).DrawingCmds.AddConnector();

                DrawHelper.Instance.SetLibraryId(libraryId);

            }
            else
            {
                if (finder.Count > 1)
                    return;

                var values = finder.Values;

                // The single selected figure's UniqueName is used as the schematic id to find its
                // entity; if no entity is found, nothing changes.
                string id = values.First().UniqueName;

                if (pls.GetFigureType() == CircuitDesignPackage.EntityType.Wire)
                {
                    WireEntity currect = CircuitDesignPackage.FindQueries.WireEntityBySchmId<WireEntity>(_design, null, id);
                    if (currect == null)
                        return;

                    // After LibraryId is set, LoadProperty gets the same selection so the shown
                    // properties are refreshed.
                    currect.LibraryId = libraryId;
                    ldt.LoadProperty(finder);
                }
                else
                {
                    ConnectorEntity currect = CircuitDesignPackage.FindQueries.EntityBySchmId<ConnectorEntity>(_design, id);
                    if (currect == null)
                        return;

                    currect.LibraryId = libraryId;
                    ldt.LoadProperty(finder);
                }
            }
        }
    }
}
