/*
 * Turns a stored diagram record into a CircuitDesign by unpacking its packed binary geometry into
 * a figure container on a CadControl. Load serves the editor. It can skip geometry; otherwise it
 * sets layer flags and grid steps, then gives the selection service a read-only or editable
 * controller factory and a jack ghost drawer. LoadForPdf draws into a CadControl the caller
 * supplies and stops once the figures and layers are in place. Both methods return null when the
 * diagram record cannot be fetched.
 */
using CircuitDesignPresentor.CAD;
using CircuitDesignPresentor.Controller;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.ExtendLayer;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using ZenbeNex.Helper;
using ZenbeNex;
using System.Windows.Forms;
using CommPackage;
using NetDataPkg;
using System.Collections.Generic;
using ZenbeNex.Controller;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Manager;
using Lemonade;

namespace ProjectSystem {
    /// <summary>
    /// 載入 Diagram() 能支援 MessagePack 格式方式存 geometry 的版本
    /// </summary>
    internal class DiagramMsgPackLoader : DiagramLoader {
        /// <summary>
        /// The base class keeps app and dgnDB, which are read here as _app and _dgnDB; the fourth
        /// base argument is always an empty string.
        /// </summary>
        public DiagramMsgPackLoader(IApp app, DesignDB dgnDB, Dictionary<string, Design> cacheDesigns)
            : base(app, dgnDB, cacheDesigns, "") { }

        public ICircuitDesign LoadForPdf(CadControl cad) {
            Design design = null;
            // The record is fetched without update and with geometry, because this path only
            // reads; design is filled through the out argument and passed to the new
            // CircuitDesign.
            var diaMem = NetObjGetter.GetDiagramMem(_dgnDB, false, true, out design);
            if (diaMem == null) return null;

            var srcFc = NetObjGetter.GetFcFromBinary(_app, diaMem.PackedGeometry);

            // 我們只要依照原圖的大小，將目前整張圖畫進去即可。
            var fc = CreateFigureContainer(cad, srcFc);

            var cvsLayer = srcFc.GetLayer(CircuitLayerCategory.Canvas.ToString());
            if (cvsLayer != null) cvsLayer.CanEditFigure = false;

            // Layers are initialised on the container before it is assigned to cad, the same order
            // Load uses.
            FigureLoaderHelper.InitLayers(cad, fc);

            cad.FigureContainer = fc;

            // Unlike Load, no controller factory, snap grid or ghost drawer is set up here.
            CircuitDesign cd = new CircuitDesign(_app, design, cad) { Name = _dgnDB.Name };

            return cd;
        }

        public override ICircuitDesign Load(bool readOnly, bool loadGeometry = true) {
            Design design = null;
            bool update = !readOnly;

            // update is the inverse of readOnly. With loadGeometry false, the record is fetched
            // without geometry, cad stays null and the early return below is taken.
            var diaMem = NetObjGetter.GetDiagramMem(_dgnDB, update, loadGeometry, out design);
            if (diaMem == null) return null;


            CadControl cad = null;
            if (loadGeometry) {
                cad = new CadControl();

                var srcFc = NetObjGetter.GetFcFromBinary(_app, diaMem.PackedGeometry);

                // The unpacked container is passed through CreateFigureContainer with the new cad,
                // and the layer flags below are set on the resulting fc, not on srcFc.
                var fc = CreateFigureContainer(cad, srcFc);

                #region 為兼容舊版檔案的處理
                // 將比較舊的圖的 Canvas 作處理，不允許被編輯。
                // 主要是處理 issue「小方紙」保留問題。
                var cvsLayer = fc.GetLayer(CircuitLayerCategory.Canvas.ToString());
                if (cvsLayer != null) {
                    cvsLayer.CanEditFigure = false;
                }

                var smc = fc.GetLayer(CircuitLayerCategory.Symbol.ToString());
                if (smc != null) {
                    smc.CanMove = true;
                }

                var routingLayer = fc.GetLayer(CircuitLayerCategory.Routing.ToString());
                if (routingLayer != null) {
                    routingLayer.CanMove = false;
                }

                // The grid layer is looked up by this name and its steps are copied from the
                // stored sheet; the cast expects any layer with this name to be a
                // CircuitGridLayer.
                var grid = fc.GetLayer("CircuitGridLayer");
                if (grid != null) {
                    var gg = grid as CircuitGridLayer;
                    gg.GridStepX = diaMem.Sheet.GridStepX;
                    gg.GridStepY = diaMem.Sheet.GridStepY;
                }
                #endregion
                FigureLoaderHelper.InitLayers(cad, fc);

                cad.FigureContainer = fc;

                // This runs after the container is assigned, so the hit-layer reordering works on
                // the final layers.
                CADUtil.ChangeHitLayerOrders(cad);
            }


            CircuitDesign doc = new CircuitDesign(_app, design, cad) { Name = _dgnDB.Name };


            if (cad == null) return doc;    // <-- 早點傳回，省得做無謂降解度檢查。


            // * 以下是解決解析度變低程式
            var fmc = cad.SelectionService.FigureMoveOffset;
            // Snap steps for moving figures follow the design's sheet grid.
            fmc.GridX = design.Sheet.GridStepX;
            fmc.GridY = design.Sheet.GridStepY;

            // Both factories take doc, which is why doc is created before this step.
            if (readOnly) {
                cad.SelectionService.FigureControllerFactory = new ReadOnlyControllerFactory(doc);
            } else {
                cad.SelectionService.FigureControllerFactory = new CircuitControllerFactory(doc);
            }

            var ctrlMgr = cad.SelectionService as SelectionController;
            // ghostIdx is read before Add, so it is the position of the new JackGhostDrawer: with
            // two drawers already present it is 2. It stays 0 if SelectionService is not a
            // SelectionController.
            int ghostIdx = 0;
            if (ctrlMgr != null) {
                ghostIdx = ctrlMgr.GhostGripDrawers.Count;
                ctrlMgr.GhostGripDrawers.Add(new JackGhostDrawer());
            }


            #region 設定快取
            // The figure-category map is filled only when the active module is CircuitDiagram; its
            // creator is given ghostIdx, the jack drawer's position in the list.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.CircuitDiagram.ToString()) {

                var doucmentGripMap = new CircuitFigureToGhostGripDrawerMapCreator(ghostIdx).Create();
                var ctrlGripMap = cad.SelectionService.FigureCategoryToGhostGripDrawerMap;
                DictionaryUtil.Copy(doucmentGripMap, ctrlGripMap);
            }
            #endregion

            return doc;
        }
    }
}
