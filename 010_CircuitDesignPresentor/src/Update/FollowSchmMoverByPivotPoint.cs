/*
 * Builds undo-able move actions that keep a figure's follower schematic figures in the same place
 * relative to the figure after it is reshaped into a ghost figure. The followers are either passed
 * to the constructor or looked up from the figure's schematic connectivity. The first follower's
 * center picks the nearest of nine pivot points on the original fit box. The shift of that same
 * pivot on the ghost's fit box becomes the move vector applied to every follower.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Command;
using GuiLabs.Undo;
using CircuitDesignPresentor.Util;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using System.Linq;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Update
{
	public class FollowSchmMoverByPivotPoint
	{
		readonly ICircuitDesign _design;
		readonly IFigure _f;
		readonly IFigure _ghostF;
		List<IFigure> _schmFs;

		public FollowSchmMoverByPivotPoint(ICircuitDesign design, IFigure f, IFigure ghostF, List<IFigure> schmFs = null)
		{
			_design = design;
			_f = f;
			_ghostF = ghostF;
			_schmFs = schmFs;
		}

		/// <summary>
		/// Returns an empty list when there are no followers or no original figure; otherwise it
		/// returns one MoveAction per follower, all with the same vector.
		/// </summary>
		public List<AbstractAction> Do()
		{
			var actions = new List<AbstractAction>();
			if (!SetSchmFigures())
				return actions;

			// Only the first follower decides the pivot, so the others move by the same offset
			// even if a different pivot would be nearer to them.
			var schmF = _schmFs.First();
			PointD schmPt = new PointD(schmF.FitBox.CenterX, schmF.FitBox.CenterY);
			var pivotPts = PivotPoints(_f);
			if (pivotPts.Count == 0)
				return actions;

			var ghostPivotPts = PivotPoints(_ghostF);
			int pIndex = NearPointIndex(pivotPts, schmPt);
			// Example: if the nearest pivot is the original's right-middle point (10,5) and the
			// ghost's right-middle point is (14,5), every follower moves by (4,0).
			Vector2D vector = VectorFromTwoPoints(ghostPivotPts[pIndex], pivotPts[pIndex]);
			foreach (var schmItem in _schmFs)
			{
				var action = new MoveAction(schmItem, new Vector2D(vector));
				actions.Add(action);
			}
			return actions;
		}

		/// <summary>
		/// Returns pt2 minus pt1, so passing the ghost point first gives the displacement from
		/// original to ghost.
		/// </summary>
		private Vector2D VectorFromTwoPoints(PointD pt2, PointD pt1)
		{
			Vector2D vector = new Vector2D(0, 0);
			double x = pt2.X - pt1.X;
			double y = pt2.Y - pt1.Y;
			vector = new Vector2D(x, y);
			return vector;
		}

		/// <summary>
		/// Linear scan with a strict comparison, so on equal distances the earliest index is kept;
		/// an empty list returns -1.
		/// </summary>
		private int NearPointIndex(List<PointD> pivotPts, PointD pt)
		{
			int index = -1;
			double distance = 0;
			int count = 0;

			foreach (var item in pivotPts)
			{
				double currDistance = Math.Sqrt(Math.Pow(item.X - pt.X, 2) + Math.Pow(item.Y - pt.Y, 2));

				if (count == 0)
				{
					distance = currDistance;
					index = count;
				}

				if (distance > currDistance)
				{
					distance = currDistance;
					index = count;
				}
				count++;
			}
			return index;
		}

		/// <summary>
		/// The nine points run row by row, top to bottom and left to right, so one index names the
		/// same anchor on any two boxes.
		/// </summary>
		private List<PointD> PivotPoints(IFigure f)
		{
			var pivotPts = new List<PointD>();
			if (f == null)
				return pivotPts;

			IRectangle2D fitBox = f.FitBox;
			pivotPts.Add(new PointD(fitBox.Left, fitBox.Top));
			pivotPts.Add(new PointD(fitBox.CenterX, fitBox.Top));
			pivotPts.Add(new PointD(fitBox.Right, fitBox.Top));
			pivotPts.Add(new PointD(fitBox.Left, fitBox.CenterY));
			pivotPts.Add(new PointD(fitBox.CenterX, fitBox.CenterY));
			pivotPts.Add(new PointD(fitBox.Right, fitBox.CenterY));
			pivotPts.Add(new PointD(fitBox.Left, fitBox.Bottom));
			pivotPts.Add(new PointD(fitBox.CenterX, fitBox.Bottom));
			pivotPts.Add(new PointD(fitBox.Right, fitBox.Bottom));
			return pivotPts;
		}

		private bool SetSchmFigures()
		{
			// A non-empty list given to the constructor is used as is, without any layer lookup.
			if (_schmFs != null && _schmFs.Count > 0)
				return true;

			_schmFs = new List<IFigure>();
			ILayer schmLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Symbol.ToString());

			SchmConn schm = FindQueries.Schm(_design, _f.UniqueName);
			foreach (var schmId in schm.FollowSchms.Values)
			{
				// Only followers for which NotSelected returns true are collected.
				if (!AppHelper.NotSelected(_design, schmId))
					continue;

				// Followers are looked up on the Symbol layer; ids with no figure there are
				// dropped.
				IFigure f = schmLayer.FindFigure(schmId);
				if (f == null)
					continue;

				_schmFs.Add(f);
			}
			if (_schmFs.Count == 0)
				return false;

			return true;
		}
	}
}
