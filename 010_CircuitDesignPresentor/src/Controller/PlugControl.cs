/*
 * Completes a plug figure edit on mouse up. When a size category is given, a PlugResizingUpdator
 * collects resize actions and registers them for the mouse-up event, or writes an output message
 * if it fails. Otherwise the plug is first detached from its current device in disconnect mode and
 * then re-linked. Re-linking runs a collision check for hit devices and segment end points and
 * adds pin-and-wire linker actions. Unless the plug is inline, it also adds device-and-plug linker
 * actions. All linker actions go into the design's BatchActionPool maps. ExcuteAction reports
 * whether a resize succeeded or a link pass ran.
 */
using CircuitDesignPackage;
// using CircuitDesignPackage.Cad; (no file declares this namespace)
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Helper;
// using CircuitDesignPresentor.Update.Link; (no file declares this namespace)
using CircuitDesignPresentor.Update.SizeChange;
using GuiLabs.Undo;
using LocalizationPackage;
using ZenbeNex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Controller {
    public class PlugControl : IControllerOperation {
        private CircuitDesignPackage.Document.ICircuitDesign _design;
        private ZenbeNex.IFigure _figure;
        private ZenbeNex.IFigure _ghostFigure;
        private ZenbeNex.RectangleFigure _refBndF;
        /// <summary>
        /// Reset at the start of each mouse up and set only when actions were produced or linking
        /// was attempted.
        /// </summary>
        private bool _excuteAction;
        public PlugControl(CircuitDesignPackage.Document.ICircuitDesign design, ZenbeNex.IFigure figure, ZenbeNex.IFigure ghostFigure,ZenbeNex.IFigure bndFigure) {
            _design = design;
            _figure = figure;
            _ghostFigure = ghostFigure;
            // Becomes null when the bounding figure is not a RectangleFigure, because of the as
            // cast.
            _refBndF = bndFigure as RectangleFigure;
            _excuteAction = false;
        }
        public void KeyDownOperate() {
            
        }

        public void MouseUpOperate(int sizeCatg,bool disconnMode) {
            _excuteAction = false;
            // A size category of -1 means the plug was moved rather than resized.
            if (sizeCatg != -1) {
                var actions = new List<AbstractAction>();
                var rb = new PlugResizingUpdator(_design, _figure, _refBndF);
                if (rb.Do(actions)) {
                    _excuteAction = true;
                    var helper = new UpdateActionInfo();
                    helper.AddActionsOnMouseUpEvent(_design, actions);
                } else {
                    _design.App.AppendOutputTxt(LocalizationPackage.MenuStrings.OutputNo_1236);
                }
            } else {
                // Set before linking, so it stays true even if the collision check later fails.
                _excuteAction = true;
                UnLinkData(disconnMode);//linkerAction執行前，先拔掉原本的link
                LinkData(disconnMode);//將每一路的PinFigure算出來 
            }
        }
        /// <summary>
        /// Runs only in disconnect mode, and only for a plug that has a parent and is not inline.
        /// </summary>
        private void UnLinkData(bool disconnMode) {
            if (!disconnMode) return;

            var schm = FindQueries.Schm(_design, _figure.UniqueName);
            if (!schm.ExistParent || schm.Inline) return;
            //1.先detect自己有沒有裝過
            var wrapper = CircuitFindHelper.FindFigure(_design, schm.ParentId);
            if (wrapper == null) return;
            //2.如果有裝過的話，把此插頭從DeviceFigure移除
            var schms = _design.BatchActionPool.PinOwnerLinkerInfoMap;
            // The same helper is called with true in LinkData, where it attaches the plug to the
            // hit device.
            CircuitLinkHelper.AddDeviceAndPlugLinkerActions(_design, schms, wrapper, new List<ZenbeNex.IFigure>(){_figure}, false);//因為DisConnectMode為True，其實舊對象會自動被刪掉，所以不需要另外做Dissolute的動作了
        }

        private void LinkData(bool disconnMode) {
            var plugCollectionChecker = new PinOwnerCollisionChecker(_design, disconnMode);
            plugCollectionChecker.Execute(_figure, EntityType.PlugFigure);
            // A failed collision check stops all linking for this plug.
            if (!plugCollectionChecker.Success) return;

            //2.如果是飛線，不需要再算編碼的問題，因為他用設定的
            var schm = FindQueries.Schm(_design, _figure.UniqueName);
            var lib = CircuitDesignPresentor.Helper.Circuit.LibraryCheckHelper.IsConnectedLibrary(_design, schm);
            // For a connected library, the detected segment end points are replaced by an empty
            // map before being passed to AddPinAndWireLinkerActions.
            if (lib)
                plugCollectionChecker.SegmentEndPoints = new System.Collections.Generic.Dictionary<string, Lemonade.Pair<CircuitDesignPackage.Data.EdgePoint, CircuitDesignPackage.Data.EdgePoint>>();
            var splis = _design.BatchActionPool.SegmentPointLinkerInfoMap;
            CircuitLinkHelper.AddPinAndWireLinkerActions(_design, splis, plugCollectionChecker, _figure);
            // Inline plugs get wire links only and are never attached to a device.
            if (schm.Inline) return;
            //3.若DeviceFigure沒有被取代，則增加插座與插座的連結
            var deviceFigures = plugCollectionChecker.HitDevices.Values.ToList();
            if (deviceFigures.Count() == 0) return;//若找不到，不往下執行
            // Only the first hit device is used when the plug overlaps several.
            var device = deviceFigures.First();
            var schms = _design.BatchActionPool.PinOwnerLinkerInfoMap;
            var plugs = new List<ZenbeNex.IFigure>(){_figure};
            CircuitLinkHelper.AddDeviceAndPlugLinkerActions(_design, schms, deviceFigures.First(), plugs, true);
        }
        public bool ExcuteAction {
            get { return _excuteAction; }
        }
    }
}
