/*
 * Builds lists of undoable actions that carry a resized figure's connected parts along with it.
 * The constructor captures the design, the figure being resized, that figure's SchmConn record, an
 * original pin placement bound, and grid and tolerance values. Move helpers walk from an owner
 * through child symbols and pins, also moving each one's follow texts and off-page symbols. For
 * circle pins, the glued wire segments get rewritten endpoints and repositioned names, and ghost
 * segments are queued in the design's batch pool. Judge helpers read _schm and _orgBndBox without
 * null checks, so CanDo reports whether those were set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPresentor.Factory;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Update.Selection;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Preferences.Selection;
using CircuitDesignPresentor.Preferences.Symbol;
using CircuitDesignPresentor.Util;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Symbol;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Connectivity;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Symbol;
using ZenbeNex.Areas;
using ZenbeNex.Query;
using ZenbeNex.Util;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Printer;
using ZenbeNex.Presentor;
using ZenbeNex.Relator;
using ZenbeNex.App;
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)
using GuiLabs.Undo;
// using Lemonade.Utility; (no file declares this namespace)

namespace CircuitDesignPresentor.Update.SizeChange
{
    public class PinOwnerResizingUpdator 
    {
        protected ICircuitDesign _design;
        protected IFigure _figure;
        protected SchmConn _schm;
        /// <summary>
        /// Set once in the constructor. It is the pin placement bound if GeometryHelper finds one,
        /// otherwise the figure's fit box, and is never updated afterwards.
        /// </summary>
        protected RectangleFigure _orgBndBox;
        /// <summary>
        /// Comes from the sheet's GridStepX when the design has a sheet, otherwise from
        /// CircuitAppSettings.Grid.
        /// </summary>
        protected double _grid;
        /// <summary>
        /// One tenth of the grid, so a grid of 10 gives a tolerance of 1. IsMinBndBox uses it to
        /// widen or narrow the grid limit.
        /// </summary>
        protected double _tor;
        protected double _minGrid;
        /// <summary>
        /// One tenth of MinGrid. It is the threshold below which deltas and move vectors count as
        /// zero.
        /// </summary>
        protected double _minTor;

        public PinOwnerResizingUpdator(ICircuitDesign design, IFigure figure)
        {
            _design = design;
            _figure = figure;
            // A null figure leaves _schm and _orgBndBox null, and CanDo then returns false.
            if (_figure != null)
            {
                _schm = FindQueries.Schm(_design, _figure.UniqueName);
                if (_schm != null)
                    _orgBndBox = GetOrgBndBox(_figure, _schm.Type);
            }
            _grid = CircuitAppSettings.Grid;
            // A sheet's own grid step takes precedence over the application setting.
            if(_design.Sheet != null)
                _grid = _design.Sheet.GridStepX;
            _minGrid = CircuitAppSettings.MinGrid;
            // Tolerances are derived after _grid is final, so they follow the sheet's step when a
            // sheet is present.
            _tor = _grid * 0.1;
            _minTor = _minGrid * 0.1;
        }

        /// <summary>
        /// Returns the owner's own move first, then its follow texts and off-page symbols, then
        /// recurses into child symbols and adds pin moves. The result is an action list and is not
        /// executed here.
        /// </summary>
        protected List<AbstractAction> GetPinOwnerMoveActions(IFigure orgFig, Vector2D moveVector)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            // Returns an empty list when the figure is null or the vector is within _minTor of
            // zero on both axes.
            if (orgFig == null || IsInvalid(moveVector)) return actions;
            SchmConn schm = FindQueries.Schm(_design, orgFig.UniqueName);
            if(schm == null) return actions;
            actions.Add(new MoveAction(orgFig, moveVector));
            actions.AddRange(GetFollowTextMoveActions(schm, moveVector));
            actions.AddRange(GetFollowSchmMoveActions(schm, moveVector));

            ILayer symbolLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.SymbolLayer);
            ILayer pinLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.PinLayer);
            // Each child id is looked up on both the symbol layer and the pin layer, so an id
            // found on both gets both sets of actions.
            foreach (KeyValuePair<string, string> pair in schm.ChildIds)
            {
                string id = pair.Key;
                // The figure being resized is never moved as a child.
                if (IsResizingControlFigure(id)) continue;
                //symbol
                IFigure childFig = symbolLayer.FindFigure(id);
                if (childFig != null)
                    actions.AddRange(GetPinOwnerMoveActions(childFig, moveVector));
                //pin
                IFigure pinFig = pinLayer.FindFigure(id);
                if (pinFig != null)
                    actions.AddRange(GetPinMoveActions(pinFig, moveVector));
            }
            return actions;
        }

        /// <summary>
        /// Same pattern as the owner move but without recursion. Only pins that are circles also
        /// update the wires attached to them.
        /// </summary>
        protected List<AbstractAction> GetPinMoveActions(IFigure orgFig, Vector2D moveVector)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (orgFig == null || IsInvalid(moveVector)) return actions;
            SchmConn schm = FindQueries.Schm(_design, orgFig.UniqueName);
            if (schm == null) return actions;
            actions.Add(new MoveAction(orgFig, moveVector));
            actions.AddRange(GetFollowTextMoveActions(schm, moveVector));
            actions.AddRange(GetFollowSchmMoveActions(schm, moveVector));

            ICircle pinFig = orgFig as ICircle;
            if (pinFig == null) return actions;
            // The center is read before the queued MoveAction runs, so the vector is added by
            // hand. A center at (20,30) moved by (5,0) gives (25,30).
            PointD newCenter = new PointD(pinFig.CenterX + moveVector.X, pinFig.CenterY + moveVector.Y);
            actions.AddRange(GetSegmentEndPointUpdateActions(schm, newCenter));
            return actions;
        }

        /// <summary>
        /// Rewrites the start or end of every wire segment glued to the SchmConn so it lands on
        /// newPoint. It then repositions each affected parent wire's name text and queues ghost
        /// regeneration.
        /// </summary>
        protected List<AbstractAction> GetSegmentEndPointUpdateActions(SchmConn schm, PointD newPoint)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if(schm == null) return actions;
            ILayer wireLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.WireLayer);
            Dictionary<string, IFigure> modifiedSegments = new Dictionary<string, IFigure>();
            foreach (GluePoint gpoint in schm.GluePoints)
            {
                foreach (GlueElement gele in gpoint.Glueiers)
                {
                    string segId = gele.SchemSegmentId;
                    PointType ptType = gele.GluePointType;

                    IFigure segFig = wireLayer.FindFigure(segId);
                    if (segFig == null) continue;
                    // The copy keeps the original's name, category and tag, so
                    // ChangeGeometryAction swaps the geometry under the same identity.
                    SegmentFigure copySegFig = segFig.Copy() as SegmentFigure;
                    copySegFig.UniqueName = segFig.UniqueName;
                    copySegFig.Category = segFig.Category;
                    copySegFig.Tag = segFig.Tag;
                    if (ptType == PointType.Start)
                    {
                        copySegFig.X1 = newPoint.X;
                        copySegFig.Y1 = newPoint.Y;
                    }
                    if (ptType == PointType.End) 
                    {
                        copySegFig.X2 = newPoint.X;
                        copySegFig.Y2 = newPoint.Y;
                    }
                    // Bound boxes are recomputed after the endpoint edit so that selection and hit
                    // tests match the new coordinates.
                    copySegFig.SetBoundBoxes();
                    actions.Add(new ChangeGeometryAction(segFig, copySegFig));

                    SchmConn segSchm = FindQueries.Schm(_design, segFig);
                    if (segSchm == null) continue;
                    // Keyed by the segment's parent wire, so only the first modified copy per
                    // parent is kept for the pass below.
                    if(! modifiedSegments.ContainsKey(segSchm.ParentId)) 
                        modifiedSegments.Add(segSchm.ParentId, copySegFig);
                    
                }
            }

            // For each parent wire, its child segments are gathered with the stored copy put in
            // place of the matching original. Other segments are taken from the wire layer as they
            // are.
            foreach (KeyValuePair<string, IFigure> pair in modifiedSegments)
           {
                string segId = pair.Key;
                IFigure ghostFig = pair.Value;
                SchmConn modSchm = FindQueries.Schm(_design, segId);
                if(modSchm == null) continue;
                List<IFigure> segFigs = new List<IFigure>();
                foreach (KeyValuePair<string, string>  p in modSchm.ChildIds)
                {
                    IFigure figure = wireLayer.FindFigure(p.Key);
                    if (figure == null) continue;
                    if (ghostFig.UniqueName.Equals(figure.UniqueName))
                        segFigs.Add(ghostFig);
                    else segFigs.Add(figure);
                }
                WireTextCreator creator = new WireTextCreator(_design, modSchm, segFigs, null);
                // WireTextCreator computes where the parent wire's "Name" text should move, given
                // the segment list that includes the edited copy.
                actions.AddRange(creator.UpdateRepositionActions("Name"));

                string parentId = modSchm.ParentId;
                // Ghost regeneration is queued only when the parent wire itself has a non-empty
                // ParentId.
                if (!String.IsNullOrEmpty(parentId))
                    _design.BatchActionPool.AddIndicatorReGenGhostSegment(parentId, ghostFig.UniqueName, ghostFig);
            }
            return actions;
        }

        /// <summary>
        /// Rebuilds the off-page symbol recorded under the "OffPage" follow key from the ghost
        /// figure, facing dir and scaled by _grid. Returns an empty list when there is no such key
        /// or no matching figure on the off-page layer.
        /// </summary>
        protected List<AbstractAction> GetSharedSymbolUpdateActions(SchmConn schm, IFigure ghostFig, Direction dir)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (schm == null || ghostFig == null)
                return actions;

            ILayer offPageLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.OffPageSymbolLayer);
            if(! schm.FollowSchms.ContainsKey("OffPage")) return actions;
            IFigure offPageFig = offPageLayer.FindFigure(schm.FollowSchms["OffPage"]);
            if (offPageFig == null) return actions;

            OffPageSymbolCreator ss11Creator = new OffPageSymbolCreator(_design);
            IFigure newss11Fig = ss11Creator.CreateSharedSymbol(ghostFig, dir, _grid);
            // The rebuilt symbol takes over the existing symbol's identity so the change replaces
            // geometry in place.
            newss11Fig.UniqueName = offPageFig.UniqueName;
            newss11Fig.Category = offPageFig.Category;
            newss11Fig.Tag = offPageFig.Tag;
            actions.Add(new ChangeGeometryAction(offPageFig, newss11Fig));
            return actions;
        }

        protected List<AbstractAction> GetFollowTextMoveActions(SchmConn schm, Vector2D moveVector)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if(schm == null || IsInvalid(moveVector)) return actions;
            ILayer textLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.TextLayer);
            // FollowTexts values are ids on the text layer. Ids with no figure there are skipped.
            foreach (KeyValuePair<string, string> pair in schm.FollowTexts)
            {
                IFigure textFig = textLayer.FindFigure(pair.Value);
                if(textFig == null) continue;
                actions.Add(new MoveAction(textFig, moveVector));
            }
            return actions;
        }

        protected List<AbstractAction> GetFollowSchmMoveActions(SchmConn schm, Vector2D moveVector)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (schm == null || IsInvalid(moveVector)) return actions;
            ILayer symbolLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.OffPageSymbolLayer);
            // Every FollowSchms value, including the "OffPage" entry, is looked up on the off-page
            // symbol layer.
            foreach (KeyValuePair<string, string> pair in schm.FollowSchms)
            {
                IFigure symFig = symbolLayer.FindFigure(pair.Value);
                if(symFig == null) continue;
                actions.Add(new MoveAction(symFig, moveVector));
            }
            return actions;
        }

        /// <summary>
        /// Gives each edge's displacement from the original fit box to the ghost fit box. Right and
        /// Left are horizontal vectors, Top and Bottom are vertical. For example, original Right
        /// 100 and ghost Right 120 give Right (20,0).
        /// </summary>
        protected Dictionary<Direction, Vector2D> GetMoveVectors(IFigure orgFig, IFigure ghostFig)
        {
            Dictionary<Direction, Vector2D> vectors = new Dictionary<Direction,Vector2D>();
            if(orgFig == null || ghostFig == null) return vectors;
            double deltaRight = ghostFig.FitBox.Right - orgFig.FitBox.Right;
            double deltaLeft = ghostFig.FitBox.Left - orgFig.FitBox.Left;
            double deltaTop = ghostFig.FitBox.Top - orgFig.FitBox.Top;
            double deltaBottom = ghostFig.FitBox.Bottom - orgFig.FitBox.Bottom;
            // Deltas within _minTor snap to exactly zero, so IsInvalid later treats those edges as
            // unmoved.
            if(GeometryUtil.AreEqual(deltaRight, 0.0, _minTor)) deltaRight = 0.0;
            if (GeometryUtil.AreEqual(deltaLeft, 0.0, _minTor)) deltaLeft = 0.0;
            if (GeometryUtil.AreEqual(deltaTop, 0.0, _minTor)) deltaTop = 0.0;
            if (GeometryUtil.AreEqual(deltaBottom, 0.0, _minTor)) deltaBottom = 0.0;
            vectors.Add(Direction.Right, new Vector2D(deltaRight, 0.0));
            vectors.Add(Direction.Left, new Vector2D(deltaLeft, 0.0));
            vectors.Add(Direction.Top, new Vector2D(0.0, deltaTop));
            vectors.Add(Direction.Bottom, new Vector2D(0.0, deltaBottom));
            return vectors;
        }

        /// <summary>
        /// Returns two points holding the smallest and largest coordinate on the axis, or an empty
        /// list for no input. A single point is returned twice.
        /// </summary>
        protected List<PointD> GetMinMaxPoints(List<PointD> points, Coordinate axis)
        {
            List<PointD> minMaxPoints = new List<PointD>();
            if(points.Count == 0) return minMaxPoints;
            PointD minPoint = points.First();
            PointD maxPoint = points.Last();
            foreach (PointD p in points)
            {
                PointD comparePoint = new PointD(p);
                // Swap puts the displaced old minimum into comparePoint, which is then tested
                // against the maximum. For X values [5,2,9], 2 replaces 5 as minimum, 5 is then
                // checked against 9 and kept out, and the result is [2,9].
                if(axis == Coordinate.X)
                {
                    if (comparePoint.X < minPoint.X) GeometryUtil.Swap<PointD>(ref comparePoint, ref minPoint);
                    if (comparePoint.X > maxPoint.X) GeometryUtil.Swap<PointD>(ref comparePoint, ref maxPoint);
                }
                if(axis == Coordinate.Y)
                {
                    if (comparePoint.Y < minPoint.Y) GeometryUtil.Swap<PointD>(ref comparePoint, ref minPoint);
                    if (comparePoint.Y > maxPoint.Y) GeometryUtil.Swap<PointD>(ref comparePoint, ref maxPoint);
                }
            }
            minMaxPoints.Add(minPoint);
            minMaxPoints.Add(maxPoint);
            return minMaxPoints;
        }

        /// <summary>
        /// Prefers the pin placement bound for the SchmConn type and falls back to the fit box when
        /// none is returned.
        /// </summary>
        protected RectangleFigure GetOrgBndBox(IFigure orgFig, int schmType)
        {
            if(orgFig == null) return null;
            RectangleFigure orgBndBox = new RectangleFigure(orgFig.FitBox);
            Rectangle2D bound = GeometryHelper.ExtractPinPlacementBound(orgFig, schmType);
            if (bound != null)
                orgBndBox = new RectangleFigure(bound);
            return orgBndBox;
        }

        /// <summary>
        /// The ghost comes from the selection service's controller for this figure. It is null when
        /// no controller is registered under its name.
        /// </summary>
        protected IFigure GetGhostFigure(IFigure orgFig)
        {
            if(orgFig == null) return null;
            ISelectionService selSvc = _design.Presentor.SelectionService;
            if (selSvc.FigureControllers.ContainsKey(orgFig.UniqueName))
                return selSvc.FigureControllers[orgFig.UniqueName].GhostFigure;
            else return null;
        }
        #region Judge
        /// <summary>
        /// True only when id equals the resizing figure's unique name.
        /// </summary>
        protected bool IsResizingControlFigure(string id)
        {
            if (_figure == null) return false;
            if (_figure.UniqueName.Equals(id))
                return true;
            return false;
        }

        /// <summary>
        /// True when the ghost box lies entirely at or beyond the original's opposite edge on
        /// either axis. With an original X1=0 and X2=50, a ghost with X1=50 counts as mirrored.
        /// </summary>
        protected bool IsMirroredBndBox(RectangleFigure ghostBndBox)
        {
            if (ghostBndBox.X1 >= _orgBndBox.X2 || ghostBndBox.X2 <= _orgBndBox.X1
                || ghostBndBox.Y1 >= _orgBndBox.Y2 || ghostBndBox.Y2 <= _orgBndBox.Y1)
                return true;
            return false;
        }

        /// <summary>
        /// With a grid of 10, minLength is 11 and minWidth is 9. A box is not minimal when its long
        /// side exceeds 11 and its short side exceeds 9 in the orientation its direction requires.
        /// </summary>
        protected bool IsMinBndBox(RectangleFigure ghostBndBox)
        {
            double minLength = _grid + _tor;
            double minWidth = _grid - _tor;
            // (Direction)(-1) marks that no direction applies. For SchmConn types other than 3002
            // and 3003, either orientation is accepted.
            Direction figDir = (Direction)(-1);
            if (_schm.Type == 3002) figDir = DirectionUtil.GetPlugDirection(_figure);
            if (_schm.Type == 3003) figDir = DirectionUtil.GetJackDirection(_design, _figure, true);
            
            if (figDir == (Direction)(-1))
            {
                if (ghostBndBox.Height > minLength && ghostBndBox.Width > minWidth) 
                    return false;
                if(ghostBndBox.Width > minLength && ghostBndBox.Height > minWidth) 
                    return false;
            }
            // A Right or Left figure must be longer vertically, so a ghost 12 high and 10 wide
            // passes, while 10 high and 12 wide is minimal.
            if(figDir == Direction.Right || figDir == Direction.Left)
            {
                if(ghostBndBox.Height > minLength && ghostBndBox.Width > minWidth)
                    return false;
            }
            if(figDir == Direction.Top || figDir == Direction.Bottom)
                if(ghostBndBox.Width > minLength && ghostBndBox.Height > minWidth)
                    return false;
            return true;
        }

        /// <summary>
        /// A vector counts as invalid when both components are within _minTor of zero. With MinGrid
        /// 1, (0.05,-0.02) is invalid and produces no actions.
        /// </summary>
        protected bool IsInvalid(Vector2D moveVector)
        {
            if(GeometryUtil.AreEqual(moveVector.X, 0.0, _minTor)
                && GeometryUtil.AreEqual(moveVector.Y, 0.0, _minTor))
                return true;
            return false;
        }

        /// <summary>
        /// False when the design, the figure or its SchmConn is missing.
        /// </summary>
        protected bool CanDo()
        {
            if (_design == null || _figure == null || _schm == null) return false;
            return true;
        }
        #endregion
    }
}
