/*
 * Resizes a jack connector from a ghost bounding box and produces the undo actions that bring its
 * linked figures along. Do first widens the ghost box so it still encloses the jack's pins with
 * one grid step of margin. It then rebuilds the jack geometry from that box and adds actions that
 * move its texts, follower schematic figures, shared symbols, its own pin circles, and the matched
 * connector (rebuilt as a plug figure) together with that connector's pins. The base class
 * supplies the schematic record, the original box, the tolerance and grid values, and the helpers
 * that turn two boxes into per-side move vectors. All actions are appended to the caller's list.
 */
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Update.SizeChange
{
	public class JackResizingUpdator : PinOwnerResizingUpdator
	{
		private const int JackSchematicType = 3003;

		private RectangleFigure _ghostBndBox;

		public JackResizingUpdator(ICircuitDesign design, IFigure figure, RectangleFigure ghostBndBox)
			: base(design, figure)
		{
			// Bound boxes are refreshed as soon as the box is received, before Do tests it for
			// mirroring or minimum size.
			_ghostBndBox = ghostBndBox;
			if (_ghostBndBox != null)
				_ghostBndBox.SetBoundBoxes();
		}

		public bool Do(List<AbstractAction> actions)
		{
			// Only the schematic type held in JackSchematicType is handled; any other type returns
			// false and adds no actions.
			if (_schm.Type != JackSchematicType)
				return false;

			if (!CanDo() || _ghostBndBox == null)
				return false;

			// A mirrored box or one at minimum size is rejected before the box is altered.
			if (IsMirroredBndBox(_ghostBndBox) || IsMinBndBox(_ghostBndBox))
				return false;

			// Must run before the actions are built, because it rewrites _ghostBndBox, which every
			// later step reads.
			SetMinMaxBndArea();
			AddLinkedCircuitMoveActions(actions);
			return true;
		}

		private void AddLinkedCircuitMoveActions(List<AbstractAction> actions)
		{
			var entity = FindQueries.Cvty(_design, _schm);
			if (entity == null)
				return;

			var ghostFigure = GetGhostFigure(_figure);
			if (ghostFigure == null)
				return;

			// The jack's direction comes from the original figure and is used both to shape the
			// converted connector and for the shared symbol update.
			Direction jackDir = DirectionUtil.GetJackDirection(_design, _figure, true);
			IFigure convertedFigure = GeometryHelper.ConvertJackConnectorFigureByInnerBnd(_design, _ghostBndBox, jackDir, false);
			// The ghost figure takes the rebuilt geometry, so the text and follower movers below
			// measure their shifts against the final shape rather than the raw box.
			ghostFigure.Save(convertedFigure);
			ghostFigure.SetBoundBoxes();

			var followTextMover = new FollowTextMoverByPivotPoint(_design, _figure, ghostFigure);
			actions.AddRange(followTextMover.Do());

			var followSchmMover = new FollowSchmMoverByPivotPoint(_design, _figure, ghostFigure);
			actions.AddRange(followSchmMover.Do());

			// Only shared entities get a symbol update; child pins and the matched connector are
			// handled for every entity.
			if (entity.EntityChar == EntityCharacter.Shared)
				actions.AddRange(GetSharedSymbolUpdateActions(_schm, ghostFigure, jackDir));
			actions.AddRange(GetChildCircuitMoveActions());
			actions.AddRange(GetMatchedCircuitMoveActions());
		}

		private List<AbstractAction> GetChildCircuitMoveActions()
		{
			ILayer circuitLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Circuit);
			var actions = new List<AbstractAction>();

			if (!_schm.ExistChilds)
				return actions;

			// Vectors are keyed by side; when no side yields a vector there is nothing to move.
			Dictionary<Direction, Vector2D> moveVectors = GetMoveVectors(_orgBndBox, _ghostBndBox);
			if (moveVectors.Count == 0)
				return actions;

			PointD[] orgBoundPoints = _orgBndBox.Get4Points();
			PointD pt1 = PointD.Empty, pt2 = PointD.Empty;

			foreach (var childId in _schm.ChildIds)
			{
				var id = childId.Key;
				var child = circuitLayer.FindFigure(id);
				if (child == null)
					continue;

				var circle = child as ICircle;
				if (circle == null)
					continue;

				var pivotPt = new PointD(circle.CenterX, circle.CenterY);

				// Each pin circle is assigned the side of the original box whose edge passes
				// within _minTor of its center. The checks run in a fixed order and a later hit
				// overwrites an earlier one, so a pin near two edges takes the later side, with Up
				// winning over all. A pin near no edge keeps -1, which is not a key in
				// moveVectors, so it is skipped.
				Direction dir = (Direction)(-1);
				if (IntersectionAlgorithm.SegmentCircleIntersection(orgBoundPoints[2], orgBoundPoints[3], pivotPt, _minTor, ref pt1, ref pt2))
					dir = Direction.Down;
				if (IntersectionAlgorithm.SegmentCircleIntersection(orgBoundPoints[0], orgBoundPoints[1], pivotPt, _minTor, ref pt1, ref pt2))
					dir = Direction.Right;
				if (IntersectionAlgorithm.SegmentCircleIntersection(orgBoundPoints[1], orgBoundPoints[2], pivotPt, _minTor, ref pt1, ref pt2))
					dir = Direction.Left;
				if (IntersectionAlgorithm.SegmentCircleIntersection(orgBoundPoints[3], orgBoundPoints[0], pivotPt, _minTor, ref pt1, ref pt2))
					dir = Direction.Up;

				if (!moveVectors.ContainsKey(dir))
					continue;

				Vector2D moveVector = moveVectors[dir];
				actions.AddRange(GetPinMoveActions(child, moveVector));
			}

			return actions;
		}

		private List<AbstractAction> GetMatchedCircuitMoveActions()
		{
			ILayer layer = AppHelper.GetLayer(_design, CircuitLayerCategory.MatchedCircuit);
			var actions = new List<AbstractAction>();

			if (!_schm.ExistMatchs)
				return actions;

			// Only the first matched id is used.
			string id = _schm.MatchIds.Keys.First();
			IFigure f = layer.FindFigure(id);
			SchmConn schm = FindQueries.Schm(_design, id);
			EntityConn entity = FindQueries.Cvty(_design, schm);

			if (f == null || schm == null || entity == null)
				return actions;

			Direction dir = DirectionUtil.GetJackDirection(_design, _figure, true);
			// The matched figure keeps its original width or height along the jack's direction;
			// only its placement follows the jack.
			RectangleFigure orgBnd = GetOrgBndBox(f, schm.Type);
			double width = orgBnd.X2 - orgBnd.X1;
			double height = orgBnd.Y2 - orgBnd.Y1;
			RectangleFigure ghostOrgBnd = null;
			// The new box is placed flush against the side of the jack's ghost box given by dir
			// and shares that box's extent on the other axis. Example: with dir Down, ghost X1 100
			// and width 20, the matched box spans X 80 to 100 and the ghost's Y1 to Y2.
			if (dir == Direction.Down) ghostOrgBnd = new RectangleFigure(_ghostBndBox.X1 - width, _ghostBndBox.Y1, _ghostBndBox.X1, _ghostBndBox.Y2);
			if (dir == Direction.Right) ghostOrgBnd = new RectangleFigure(_ghostBndBox.X2, _ghostBndBox.Y1, _ghostBndBox.X2 + width, _ghostBndBox.Y2);
			if (dir == Direction.Left) ghostOrgBnd = new RectangleFigure(_ghostBndBox.X1, _ghostBndBox.Y1 - height, _ghostBndBox.X2, _ghostBndBox.Y1);
			if (dir == Direction.Up) ghostOrgBnd = new RectangleFigure(_ghostBndBox.X1, _ghostBndBox.Y2, _ghostBndBox.X2, _ghostBndBox.Y2 + height);

			// The matched connector faces the opposite way from the jack.
			Direction matchDir = DirectionUtil.ReverseDirection(dir);
			ExtendFigure.PlugFigure convertedFigure = GeometryHelper.ConvertPlugConnectorFigure(_design, ghostOrgBnd, matchDir, false);
			if (convertedFigure == null)
				return actions;

			actions.Add(new ChangeGeometryAction(f, convertedFigure));
			var followTextMover = new FollowTextMoverByPivotPoint(_design, f, convertedFigure);
			actions.AddRange(followTextMover.Do());
			var followSchmMover = new FollowSchmMoverByPivotPoint(_design, f, convertedFigure);
			actions.AddRange(followSchmMover.Do());

			if (entity.EntityChar == EntityCharacter.Shared)
				actions.AddRange(GetSharedSymbolUpdateActions(schm, convertedFigure, matchDir));

			ILayer circuitLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Circuit);
			// Every child of the matched schematic moves by the single vector for matchDir; unlike
			// the jack's own pins, they are not sorted by side or limited to circles.
			Dictionary<Direction, Vector2D> moveVectors = GetMoveVectors(orgBnd, ghostOrgBnd);
			if (!moveVectors.ContainsKey(matchDir))
				return actions;
			Vector2D moveVector = moveVectors[matchDir];

			foreach (var childId in schm.ChildIds)
			{
				string childId2 = childId.Key;
				IFigure child = circuitLayer.FindFigure(childId2);
				if (child == null)
					continue;

				actions.AddRange(GetPinMoveActions(child, moveVector));
			}

			return actions;
		}

		/// <summary>
		/// Grows the ghost box so it spans at least one grid step beyond the outermost pins on the
		/// original box's edges, then writes it back with minimums in X1, Y1 and maximums in X2,
		/// Y2.
		/// </summary>
		private void SetMinMaxBndArea()
		{
			ILayer circuitLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Circuit);
			var vFigureCenters = new List<PointD>();
			var hFigureCenters = new List<PointD>();

			PointD[] orgBoundPoints = _orgBndBox.Get4Points();
			PointD pt1 = PointD.Empty, pt2 = PointD.Empty;

			foreach (var childId in _schm.ChildIds)
			{
				var id = childId.Key;
				var child = circuitLayer.FindFigure(id);
				if (child == null)
					continue;

				var circle = child as ICircle;
				if (circle == null)
					continue;

				var pivotPt = new PointD(circle.CenterX, circle.CenterY);

				// Pins near the edges between points 1 and 2 or 3 and 0 bound the X range, and
				// pins near the edges between points 2 and 3 or 0 and 1 bound the Y range; a pin
				// near a corner can count for both.
				if (IntersectionAlgorithm.SegmentCircleIntersection(orgBoundPoints[1], orgBoundPoints[2], pivotPt, _minTor, ref pt1, ref pt2) ||
				   IntersectionAlgorithm.SegmentCircleIntersection(orgBoundPoints[3], orgBoundPoints[0], pivotPt, _minTor, ref pt1, ref pt2))
				{
					vFigureCenters.Add(pivotPt);
				}

				if (IntersectionAlgorithm.SegmentCircleIntersection(orgBoundPoints[2], orgBoundPoints[3], pivotPt, _minTor, ref pt1, ref pt2) ||
				   IntersectionAlgorithm.SegmentCircleIntersection(orgBoundPoints[0], orgBoundPoints[1], pivotPt, _minTor, ref pt1, ref pt2))
				{
					hFigureCenters.Add(pivotPt);
				}
			}

			//x축 최소최대 찾기
			var vGhostPoints = new List<PointD>();
			vGhostPoints.Add(new PointD(_ghostBndBox.X1, _ghostBndBox.Y1));
			vGhostPoints.Add(new PointD(_ghostBndBox.X2, _ghostBndBox.Y2));
			// Example with a grid of 5 and values already on the grid: ghost X 0 to 50 and pins at
			// X 10 and 60 give candidates 0, 50, 5 and 65, so the box spans X 0 to 65; the pin at
			// 60 forces growth while the one at 10 does not.
			var vTempMinMaxPts = GetMinMaxPoints(vFigureCenters, Coordinate.X);
			if (vTempMinMaxPts.Count != 0)
			{
				var minPt = vTempMinMaxPts.First();
				var maxPt = vTempMinMaxPts.Last();
				vGhostPoints.Add(AppHelper.GetSnapPoint(new PointD(minPt.X - _grid, minPt.Y), _grid));
				vGhostPoints.Add(AppHelper.GetSnapPoint(new PointD(maxPt.X + _grid, maxPt.Y), _grid));
			}

			// Only the X of the first and last points is read, as the lowest and highest
			// candidate.
			var vMinMaxPoints = GetMinMaxPoints(vGhostPoints, Coordinate.X);
			double vMinX = vMinMaxPoints.First().X;
			double vMaxX = vMinMaxPoints.Last().X;

			//y축 최소최대 찾기
			var hGhostPoints = new List<PointD>();
			hGhostPoints.Add(new PointD(_ghostBndBox.X1, _ghostBndBox.Y1));
			hGhostPoints.Add(new PointD(_ghostBndBox.X2, _ghostBndBox.Y2));
			var hTempMinMaxPts = GetMinMaxPoints(hFigureCenters, Coordinate.Y);
			if (hTempMinMaxPts.Count != 0)
			{
				var minPt = hTempMinMaxPts.First();
				var maxPt = hTempMinMaxPts.Last();
				hGhostPoints.Add(AppHelper.GetSnapPoint(new PointD(minPt.X, minPt.Y - _grid), _grid));
				hGhostPoints.Add(AppHelper.GetSnapPoint(new PointD(maxPt.X, maxPt.Y + _grid), _grid));
			}

			var hMinMaxPoints = GetMinMaxPoints(hGhostPoints, Coordinate.Y);
			double hMinY = hMinMaxPoints.First().Y;
			double hMaxY = hMinMaxPoints.Last().Y;

			// Assigning the minimums to X1, Y1 and the maximums to X2, Y2 orders the corners even
			// if the ghost's were reversed, and SetBoundBoxes refreshes the derived bounds that
			// later steps read.
			_ghostBndBox.X1 = vMinX;
			_ghostBndBox.Y1 = hMinY;
			_ghostBndBox.X2 = vMaxX;
			_ghostBndBox.Y2 = hMaxY;
			_ghostBndBox.SetBoundBoxes();
		}
	}
}
