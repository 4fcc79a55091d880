/*
 * Builds a CircuitDesign for a SymbolDocument shown in a given CadControl. Create first sets up
 * the symbol layers and the CAD selection service: grid move offsets, the figure controller
 * factory and the ghost grip drawer map. It then adds the template frame and the guide line
 * figures, and for most categories runs two actions that create a DeviceEntity and a SchmConn
 * keyed by the document Id. The constructor only stores its arguments, so nothing happens to the
 * CAD control until Create is called. Create returns null when the CAD control or the document is
 * missing.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Color;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)
using ProjectSystem.UI;
using ProjectSystem.Util;
using Localization;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using NetDataPkg;
using AccessConfigService;
using CommPackage;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraTreeList;
using CircuitDesignPresentor.Update;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage.Update;
using CircuitDesignPresentor.Controller;

namespace ProjectSystem.Action
{
    /// <summary>
    /// 建立原理圖元件內容
    /// </summary>
    public class SymbolDiagramCreator
    {
        private readonly IApp _app;
        private readonly SymbolDocument _symDoc;
        private CadControl _cad;
        /// <summary>
        /// Used twice: it decides whether a template frame is drawn and whether the device and
        /// connection entities are created.
        /// </summary>
        private int _category;

        /// <summary>
        /// 建構式
        /// </summary>
        /// <param name="app">應用程式</param>
        /// <param name="symbolDocument">符號文檔</param>
        /// <param name="cad">Cad控制項</param>
        /// <param name="category">建立類型</param>
        public SymbolDiagramCreator(IApp app, SymbolDocument symbolDocument, CadControl cad, int category)
        {
            _app = app;
            _symDoc = symbolDocument;
            _cad = cad;
            _category = category;
        }

        /// <summary>
        /// 執行
        /// </summary>
        /// <returns></returns>
        public ICircuitDesign Create()
        {
            // Returns before touching anything, so a missing control or document leaves the CAD
            // state unchanged.
            if (_cad == null || _symDoc == null) return null;
            // Layer setup comes before any figure is added by the steps below, including the
            // lookup of the Guidelines layer in AddGuideLine.
            LayerUtil.InitSymbolLayers(_app, _symDoc, _cad);

            // The design has no parent here and is tied to this CAD control; it gets its symbol
            // document on the next line.
            CircuitDesign sc = new CircuitDesign(_app, null, _cad);
            sc.SymDocument = _symDoc;


            //為了讓Cad元件移動時不能落在Grid格線上，所以將Grid格線(GridX,GridY)傳給FigureMoveOffset。
            IFigureMoveOffset fmo = _cad.SelectionService.FigureMoveOffset;
            fmo.GridX = _symDoc.Sheet.GridStepX;
            fmo.GridY = _symDoc.Sheet.GridStepY;

            // Controllers made by this factory are bound to the new design, so figures selected in
            // this CAD act on sc.
            _cad.SelectionService.FigureControllerFactory = new CircuitControllerFactory(sc);
            IDictionary<int, int> dict = new CircuitFigureToGhostGripDrawerMapCreator(0).Create();
            IDictionary<int, int> dictInAct = _cad.SelectionService.FigureCategoryToGhostGripDrawerMap;
            // The property is only read, so the map instance the service already holds is filled
            // from the newly created one rather than replaced.
            DictionaryUtil.Copy<int, int>(dict, dictInAct);

            //要在初始以後加
            AddTemplateFrame();
            AddGuideLine();

            // Categories SymbolType.模板 and 200 get frames and guide lines only, with no entities.
            if (!SkipSymbolDiagramType(_category))
            {
                List<AbstractAction> actions = new List<AbstractAction>();
                // The device entity and the connection both take the document Id, which ties the
                // records to this symbol document.
                DeviceEntity de = new DeviceEntity();
                de.Id = _symDoc.Id;
                de.Name = _symDoc.Name;
                actions.Add(new CreateEntityAction(_symDoc.EntityMgr, de));

                SchmConn sconn = new SchmConn();
                sconn.Id = _symDoc.Id;
                actions.Add(new CreateEntityAction(_symDoc.SchematicConnMgr, sconn));

                // The actions run directly in the order they were added: the device entity first,
                // then the connection.
                foreach (AbstractAction act in actions)
                {
                    act.Execute();
                }
            }
            return sc;
        }

        /// <summary>
        /// True only for SymbolType.模板 and for category 200; every other category gets entities.
        /// </summary>
        private bool SkipSymbolDiagramType(int category)
        {
            if (category == SymbolType.模板) return true;
            if (category == 200) return true;
            return false;
        }

        void AddTemplateFrame()
        {
            // Only the template category draws a sheet frame; its figures are built from the
            // document's sheet and added to the container one by one.
            if (_category != SymbolType.模板) return;
            SheetFrameCreator sfc = new SheetFrameCreator(_cad, _symDoc.Sheet);
            List<IFigure> figs = sfc.Create();
            // A null list from the creator means no frame is added and Create carries on.
            if (figs == null) return;
            foreach (IFigure fig in figs)
            {
                _cad.FigureContainer.AddFigure(fig);
            }
        }

        void AddGuideLine()
        {
            // The guide line figure is sized from the document's ViewSize in millimetres and goes
            // into the Guidelines layer; if the creator returns null, no guide line is added.
            ILayer layer = _cad.FigureContainer.GetLayer(SymbolLayerCategory.Guidelines.ToString());
            GuideLineCreator glc = new GuideLineCreator(
                _cad, _symDoc.ViewSize.Width, _symDoc.ViewSize.Height, "mm");
            var cpdFig = glc.Create();
            if (cpdFig == null) return;
            layer.AddFigure(cpdFig);
        }
    }
}
