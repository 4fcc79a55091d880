/*
 * Handles mouse-up work for a jack pin owner on behalf of a calling controller. The caller
 * supplies the design, the figure, its ghost and the resize rectangle. MouseUpOperate picks
 * between resizing, through JackResizingUpdator, and moving, which adds pin and wire link actions
 * to the design's batch action pool. ExcuteAction then tells the caller whether this mouse up
 * produced work.
 */
using System.Collections.Generic;
using System.Windows.Forms;


using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)

using CommPackage;
using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Circuit;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Update;
using CircuitDesignPresentor.Update.SizeChange;

using Connectivity = CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Controller
{
    public class JackControl : IControllerOperation
    {
        private ICircuitDesign _design = null;
        private IFigure _figure = null;
        private IFigure _ghostFigure = null;
        private RectangleFigure _refBndF = null;

        private bool _excuteAction = false;

        public JackControl(ICircuitDesign design, IFigure fig, IFigure ghostFig, IFigure bndFigure)
        {
            _design = design;
            _figure = fig;
            _ghostFigure = ghostFig;
            // A bound figure that is not a RectangleFigure leaves _refBndF null.
            _refBndF = bndFigure as RectangleFigure;

            _excuteAction = false;
        }

        public void KeyDownOperate() { }

        public void MouseUpOperate(int sizeCatg, bool disconnMode)
        {
            //restore
            _excuteAction = false;

            // A size category of -1 means no grip was grabbed, so the figure was moved rather than
            // resized.
            if (sizeCatg != -1)
            {
                // resizing
                List<AbstractAction> resizingAction = new List<AbstractAction>();
                JackResizingUpdator updator = new JackResizingUpdator(_design, _figure, _refBndF);

                if (updator.Do(resizingAction))
                {
                    // Set only when the updator accepts the resize. On rejection the flag stays
                    // false and an error line is written.
                    _excuteAction = true;

                    UpdateActionInfo info = new UpdateActionInfo();
                    // The resize actions are queued for the mouse-up event rather than run here.
                    info.AddActionsOnMouseUpEvent(_design, resizingAction);
                }
                else
                {
                    _design.App.AppendOutputTxt(MenuStrings.LABEL_ERROR_STR);
                    return;
                }
            }
            else
            {
                // move
                _excuteAction = true;
                // The move branch reports an action even when the collision check inside LinkData
                // fails and adds nothing.
                LinkData();
            }
        }

        /// <summary>
        /// Link처리
        /// </summary>
        private void LinkData()
        {
            PinOwnerCollisionChecker deviceCollisionChecker = new PinOwnerCollisionChecker(_design,false);
            // Pin positions are checked as the EEPinOwnerJack entity type.
            deviceCollisionChecker.Execute(_figure, EntityType.EEPinOwnerJack);
            if (!deviceCollisionChecker.Success) return;

            Connectivity.SchmConn symConn = FindQueries.Schm(_design, _figure.UniqueName);
            // 라이브러리에 연결된 pin이면 SegmentEndPoints를 비운다.
            bool pinconnectedLibrary = LibraryCheckHelper.IsConnectedLibrary(_design, symConn);
            // The empty map replaces whatever Execute collected, before the checker is passed to
            // the linker helper.
            if (pinconnectedLibrary)
                deviceCollisionChecker.SegmentEndPoints = new Dictionary<string, Pair<EdgePoint, EdgePoint>>();

            Dictionary<string, SegmentPointLinkerInfo> segPointLinkInfoMap = _design.BatchActionPool.SegmentPointLinkerInfoMap;

            CircuitLinkHelper.AddPinAndWireLinkerActions(_design, segPointLinkInfoMap, deviceCollisionChecker, _figure);
        }

        /// <summary>
        /// Reflects only the most recent MouseUpOperate call, because the flag is reset at its
        /// start.
        /// </summary>
        public bool ExcuteAction
        {
            get
            {
                return _excuteAction;
            }
        }
    }
}
