/*
 * Turns a pair of existing inline figures into a connected plug/jack connector pair and returns
 * every change in one EntityOperationInfo instead of applying it. The constructor stores the plug
 * and jack figures, a placement area derived from both, and the plug direction. Operate checks
 * that both figures exist, then builds the connector entities, entity and schematic
 * connectivities, usages and name-text actions. It finishes by appending the linking actions built
 * in ExcuteLInkActions. Each plug object gets a jack counterpart whose match ids point back at it,
 * and the jack faces the reverse of the plug direction.
 */
using System;
using System.Collections.Generic;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
// using ZenbeNex.Database; (no file declares this namespace)
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.DrawModule; (no file declares this namespace)
// using CircuitDesignPackage.Figure; (no file declares this namespace)
using CircuitDesignPresentor.Command;
using System.Windows.Forms;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Util;

namespace CircuitDesignPresentor.Create
{
    // using InlinePinCreator = CircuitDesignPresentor.Create.Text.ObjectNameCreator; (no file declares this class; the alias is not used)
    using PinOwnerTextCreator = CircuitDesignPresentor.Create.Text.PinOwnerTextCreator;
    using CircuitDesignPresentor.Connection;
// using CircuitDesignPresentor.SchematicSync.PinNetModify; (no file declares this namespace)

    public class InlineConnectorCreator : IOperation
    {
        /// <summary>
        /// Schematic Node Manager 객체
        /// </summary>
        protected ICircuitDesign _design;
        protected CacheProjectManager _cpm;

        /// <summary>
        /// 생성될 Inline Pin
        /// </summary>
        protected IFigure _plugConnFig;
        protected IFigure _jackConnFig;
        protected Rectangle2D _rectArea;
        /// <summary>
        /// plug의 방향
        /// </summary>
        protected Direction _direct;

        /// <summary>
        /// With a null pair both figures stay null and the placement area is never assigned, so a
        /// later Operate call returns null through CanCreate.
        /// </summary>
        public InlineConnectorCreator(ICircuitDesign design, Pair<IFigure, IFigure> inline, Direction figDirect)
        {
            _design = design;
            // The cache manager comes from the design's project and is later handed to the Linker
            // in ExcuteLInkActions.
            _cpm = CacheProjectManager.FromMemory(design.Project);
            if (inline != null)
            {
                _plugConnFig = inline.FirstItem;
                _jackConnFig = inline.SecondItem;
                // This area bounds both the edge collision search and the wire trimming in
                // ExcuteLInkActions.
                _rectArea = GeometryHelper.ExtractPinPlacementBoundFromInline(_plugConnFig, _jackConnFig);
            }
            _direct = figDirect;
        }

        public EntityOperationInfo Operate()
        {
            EntityOperationInfo eoi = new EntityOperationInfo();
            // Returns null, not an empty info, when either figure is missing, so callers must
            // handle null.
            if (!CanCreate())
                return null;

            // Both figures are retagged with the connector category before they are queued, so
            // CreateFigures carries the retagged objects.
            SetConnectorFigureInfo();
            
            // Both figures go to the RectSymbol layer, the same layer AddDelInline in the delete
            // code searches when it looks for inline partners.
            eoi.CreateFigures.Add(new Pair<IFigure, string>(_plugConnFig, CircuitLayerCategory.RectSymbol.ToString()));
            eoi.CreateFigures.Add(new Pair<IFigure, string>(_jackConnFig, CircuitLayerCategory.RectSymbol.ToString()));

            /// Connectivity Pin Entity 생산
            ConnectorEntity plugPin = new ConnectorEntity { SubType = (int)EntityType.PlugConnector };
            ConnectorEntity jackPin = new ConnectorEntity { SubType = (int)EntityType.JackConnector };
            // Names come from the project's creation count for the connector type, and plug and
            // jack are counted under their own subtypes.
            plugPin.Name = _design.Project.NameByCreationCount((int)EntityType.ConnectorType, (int)EntityType.PlugConnector, "");
            jackPin.Name = _design.Project.NameByCreationCount((int)EntityType.ConnectorType, (int)EntityType.JackConnector, "");

            /// make ICircuitEntity
            eoi.CreateModels.Add(plugPin);
            eoi.CreateModels.Add(jackPin);

            /// connectivity 생산
            EntityConn plugEntity_Conn = new EntityConn(plugPin.Id);
            // Each entity connectivity lists the other as its match, with the partner id as both
            // key and value, so either side can find its partner.
            EntityConn jackEntity_Conn = new EntityConn(jackPin.Id);
            plugEntity_Conn.MatchIds.Add(jackEntity_Conn.Id, jackEntity_Conn.Id);
            jackEntity_Conn.MatchIds.Add(plugEntity_Conn.Id, plugEntity_Conn.Id);
            
            eoi.CreateCvties.Add(plugEntity_Conn);
            eoi.CreateCvties.Add(jackEntity_Conn);

            /// connectivity 생산
            SchmConn plugSchConn = new SchmConn(_plugConnFig.UniqueName, plugEntity_Conn.Id, plugPin);
            // Schematic connectivities are keyed to the figures' UniqueName values and carry the
            // new entity connectivity id and entity; the next two lines pair them the same way as
            // the entity connectivities.
            SchmConn jackSchConn = new SchmConn(_jackConnFig.UniqueName, jackEntity_Conn.Id, jackPin);

            /// Schematic Connectivity 
            plugSchConn.MatchIds.Add(jackSchConn.Id, jackSchConn.Id);
            jackSchConn.MatchIds.Add(plugSchConn.Id, plugSchConn.Id);

            
            eoi.CreateSchemCvties.Add(plugSchConn);
            eoi.CreateSchemCvties.Add(jackSchConn);

            // Each usage ties one entity to its entity connectivity and its schematic
            // connectivity, one usage per side.
            eoi.CreateUsages.Add(new Usage(plugPin.Id, plugEntity_Conn.Id, new SchemUsageItem(
                        plugSchConn.Id)));
            eoi.CreateUsages.Add(new Usage(jackPin.Id, jackEntity_Conn.Id, new SchemUsageItem(
                        jackSchConn.Id)));

            // Name labels are placed from each figure's FitBox, and both sides use the plug
            // direction; the returned actions are appended, not run.
            PinOwnerTextCreator plugPinNameCreator = new PinOwnerTextCreator(_design, plugSchConn, _plugConnFig.FitBox, _direct);
            eoi.EtcActions.AddRange(plugPinNameCreator.CreateActions((plugPin).Name, "Name", null));
            PinOwnerTextCreator jackPinNameCreator = new PinOwnerTextCreator(_design, jackSchConn, _jackConnFig.FitBox, _direct);
            eoi.EtcActions.AddRange(jackPinNameCreator.CreateActions((jackPin).Name, "Name", null));

            // The jack faces opposite to the plug, and this reversed direction is used only for
            // the match info added to pcInfo.
            Direction jackDirect = _direct.ReverseDirection();
            /// Inline Pin의 Link UndoRedo정보 생산
            PinOwnerCreationInfo pcInfo = new PinOwnerCreationInfo(plugPin, plugEntity_Conn, 
                plugSchConn, _plugConnFig, _direct, Control.ModifierKeys == Keys.Control);
            // The constructor's last argument is true only when Ctrl alone is held while Operate
            // runs, because ModifierKeys must equal Keys.Control exactly, so Ctrl+Shift gives
            // false; the jack side is then attached as match info.
            pcInfo.AddMatchInfoFromInline(jackPin, jackEntity_Conn, jackSchConn, _jackConnFig, jackDirect);

            // Linking runs last: it consumes pcInfo and appends its actions to EtcActions after
            // the name-text actions.
            ExcuteLInkActions(eoi, pcInfo);

            return eoi;
        }

        /// <summary>
        /// Checks the inline's edges for wire collisions inside the placement area, then appends
        /// the Linker's actions to eoi.
        /// </summary>
        protected void ExcuteLInkActions(EntityOperationInfo eoi, PinOwnerCreationInfo poci)
        {
            ///---------------------------------------------------------
            /// 생성될 Pin은 기존의 Inline이기 때문에, 이미 Wire Link는 되어 있을 것.
            /// 따라서 링크할 필요가 없지만, 엄밀하게 추출하자..
            ///-------------------------------------------------------------
            /// Inline의 Collision 정보 추출
            EdgeCollisionChecker checker = new EdgeCollisionChecker(_design, false);
            // Edges are built from both figures and the plug direction, and Excute then evaluates
            // them within the same area, which sets Success and CrossingWires.
            List<EdgeInfo> edges = checker.InlineEdges(_plugConnFig, _jackConnFig, _direct, _rectArea);

            checker.Excute(edges, _rectArea);

            /// Pin Association : SegmentPoint Am
            Dictionary<string, SegmentPointLinkerInfo> pinLinkInfoes = new Dictionary<string, SegmentPointLinkerInfo>();
            WireTrimThenSplitterInfo wfi = null;

            // Pin and wire linking and wire trimming happen only when the check succeeded and the
            // info is not marked as library; otherwise the Linker still runs, with an empty link
            // map and a null trim info.
            if (checker.Success && !poci.IsLibrary)
            {
                // Keyed by UniqueName, so Add would throw if both figures shared one name.
                Dictionary<string, IFigure> ableFigures = new Dictionary<string, IFigure>();
                ableFigures.Add(_plugConnFig.UniqueName, _plugConnFig);
                ableFigures.Add(_jackConnFig.UniqueName, _jackConnFig);
                CircuitLinkHelper.AddPinAndWireLinkerActions(
                    _design, pinLinkInfoes, checker, ableFigures);
                wfi = new WireTrimThenSplitterInfo(ableFigures, edges, _rectArea, checker.CrossingWires);
            }

            /// Connection Manager Action 추가
            Linker linker = new Linker(_design, _cpm, pinLinkInfoes, wfi, poci);
            // Linker.Do returns the connection-manager actions, and they join the other deferred
            // actions.
            eoi.EtcActions.AddRange(linker.Do());
        }

        #region Assitant Functions
        protected void SetConnectorFigureInfo()
        {
            _plugConnFig.Category = (int)EntityType.ConnectorType;
            _jackConnFig.Category = (int)EntityType.ConnectorType;
        }

        protected bool CanCreate()
        {
            if (_plugConnFig == null || _jackConnFig == null)
                return false;
            return true;
        }
        #endregion
    }
}
