/*
 * Builds the undo actions that keep a segment's off-page symbols and cross-reference texts in step
 * with the segment's ghost while one endpoint is being edited. The ghost is the preview figure
 * held by the segment's selection controller. Do first checks that the real and ghost figures are
 * both line segments. It then decides whether the ghost's orientation differs from the real
 * segment's and works out the offset of the dragged endpoint. Symbols glued to this segment are
 * either rebuilt from the ghost or moved by that offset, and the matching cross-reference texts
 * are moved afterwards. Nothing is applied here; the caller receives the action list.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Helper;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

using GuiLabs.Undo;

namespace CircuitDesignPresentor.Update
{
    using System.Collections.Generic;

    public class OffpageUpdator
    {
        private readonly SchmConn _segSchm;
        private readonly IFigure _segment;
        private readonly IFigure _ghostSegment;
        private readonly PointType _pt = PointType.None;
        private readonly ICircuitDesign _design;
        /// <summary>
        /// Tolerance for deciding whether a segment is horizontal or vertical: a tenth of the
        /// horizontal grid step, so a grid step of 10 gives 1.
        /// </summary>
        private readonly double _tor;

        private readonly ILayer _symLyr;
        private readonly ILayer _txtLyr;

        public OffpageUpdator(ICircuitDesign design, SchmConn segSchm, IFigure segment, PointType pt)
        {
            _design = design;
            _segSchm = segSchm;
            _segment = segment;
            // This must follow the assignment of _design, because GetGhostFig reaches the
            // selection service through it. A segment with no figure controller leaves the ghost
            // null, which makes Updatable false and Do return an empty list.
            _ghostSegment = GetGhostFig(segment);
            _pt = pt;
            _tor = design.Sheet.GridStepX * 0.1;
            _symLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.OffPageSymbol.ToString());
            _txtLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.CrossRefText.ToString());
        }

        public List<AbstractAction> Do()
        {
            var actions = new List<AbstractAction>();
            if (!Updatable) return actions;
            
            var selectionService = _design.Presentor.SelectionService;
            var offPageSymbolCreator = new OffPageSymbolCreator(_design);

            var repositioning = RePositioning();
            var moveOffset = MoveOffset();
            // Collects the FollowSchms keys of symbols glued at the dragged endpoint, so their
            // cross-reference texts are moved once all symbols have been handled.
            var movingOffV = new List<string>();
            
            foreach (var followSchm in _segSchm.FollowSchms)
            {
                var followingSchm = FindQueries.Schm(_design, followSchm.Value);
                if (followingSchm == null) continue;
                var oldSymbol = CircuitFindHelper.FindFigure(_design, followingSchm.Id, _symLyr);
                if (oldSymbol == null) continue;
             
                foreach (var point in followingSchm.GluePoints)
                {
                    foreach (var item in point.Glueiers)
                    {
                        if (!item.SchemSegmentId.Equals(_segSchm.Id)) continue;
                        
                        // When the orientation changes, the old symbol is replaced by one built
                        // from the ghost for this glue point, with its direction recomputed,
                        // stored in the tag, and styles copied from the real segment.
                        if (repositioning)
                        {
                            // Symbol trans
                            var symFigurePair = offPageSymbolCreator.CreateOffPageSymbol(_ghostSegment, item.GluePointType);
                            var compFigure = symFigurePair.SecondItem;
                            var innerDirection = FindQueries.ReDirection(symFigurePair.FirstItem.SecondItem, item.GluePointType);
                            symFigurePair.FirstItem.SecondItem = innerDirection;
                            compFigure.Tag = innerDirection;
                            compFigure.Category = -3000;
                            GraphicsUtil.SetStyles(_segment, compFigure);

                            actions.Add(new ChangeFigureAction(oldSymbol, compFigure, _symLyr, selectionService, null));
                        }
                        // Text trans
                        if (item.GluePointType == _pt)
                        {
                            movingOffV.Add(followSchm.Key);
                            
                            // At the dragged endpoint the text is queued even when the symbol was
                            // rebuilt, but the symbol itself is moved only when no rebuild
                            // happened. Glue points at the other endpoint get neither action.
                            if (repositioning) continue;
                            actions.Add(new MoveAction(oldSymbol, moveOffset));
                        }
                    }
                }
            }

            foreach (var attrId in movingOffV)
            {
                MoveOffsetCrossRefTxt(actions, attrId, moveOffset);
            }

            return actions;
        }

        private void MoveOffsetCrossRefTxt(List<AbstractAction> actions, string attrId, Vector2D offset)
        {
            // Follow keys with no cross-reference text are ignored, and a text that is currently
            // selected gets no move action.
            if (!_segSchm.FollowTexts.ContainsKey(attrId)) return;
            var txtId = _segSchm.FollowTexts[attrId];

            if (AppHelper.NotSelected(_design, txtId))
            {
                var movingTxtFig = CircuitFindHelper.FindFigure(_design, txtId, CircuitLayerCategory.CrossRefText);
                actions.Add(new MoveAction(movingTxtFig, offset));
            }
           
        }

        /// <summary>
        /// True when the ghost is horizontal or vertical and differs from the real segment's
        /// orientation. A diagonal or degenerate ghost never triggers a rebuild, while a diagonal
        /// real segment whose ghost lies on an axis does.
        /// </summary>
        private bool RePositioning()
        {
            var realSl = _segment as ILineSegment;
            var ghostSl = _ghostSegment as ILineSegment;
            if (realSl == null || ghostSl == null) return false;

            var realType = LineType(realSl);
            var ghostType = LineType(ghostSl);

            if (ghostType == -1) return false;
            return ghostType != realType;
        }

        /// <summary>
        /// Returns 0 for horizontal, 1 for vertical and -1 otherwise. With tolerance 1,
        /// (0,0)-(50,0.5) gives yD 0.5 and xD 50, so 0, while (0,0)-(0.5,0.5) gives -1 because
        /// neither span exceeds the tolerance.
        /// </summary>
        private int LineType(ILineSegment ls)
        {
            if (ls == null) return -1;

            var xD = System.Math.Abs(ls.X2 - ls.X1);
            var yD = System.Math.Abs(ls.Y2 - ls.Y1);

            if (yD < _tor && xD > _tor) return 0; // hor
            else if (yD > _tor && xD < _tor) return 1; //ver
            else return -1;
        }

        /// <summary>
        /// Offset from the real to the ghost position of the dragged endpoint: a real start of
        /// (10,20) and a ghost start of (30,25) give (20,5). The casts assume both figures are line
        /// segments, which Do ensures through Updatable; PointType.None yields a zero offset.
        /// </summary>
        private Vector2D MoveOffset()
        {
            var realSl = _segment as ILineSegment;
            var ghostSl = _ghostSegment as ILineSegment;
            
            if (_pt == PointType.Start) return new Vector2D(ghostSl.X1 - realSl.X1, ghostSl.Y1 - realSl.Y1);
            else if (_pt == PointType.End) return new Vector2D(ghostSl.X2 - realSl.X2, ghostSl.Y2 - realSl.Y2);
            return new Vector2D(0, 0);
        }

        private bool Updatable
        {
            get
            {
                if (_segSchm == null || _segment == null || _ghostSegment == null || _pt == PointType.None) return false;
                var realSl = _segment as ILineSegment;
                var ghostSl = _ghostSegment as ILineSegment;
                if (realSl == null || ghostSl == null) return false;
                return true;
            }
        }

        private IFigure GetGhostFig(IFigure fig)
        {
            if (fig == null) return null;
            var selectionService = _design.Presentor.SelectionService;
            var ghost = selectionService.FigureControllers.ContainsKey(fig.UniqueName)
                ? selectionService.FigureControllers[fig.UniqueName].GhostFigure
                : null;
            
            return ghost;
        }
    }
}
