/*
 * Shows assembly connections by highlighting child figures, their parent figures and an arrow from
 * each child to its parent. Each constructor resolves ids on the Others layer, stores children and
 * parents in maps keyed by id, and puts a segment plus a rotated arrowhead into a third map. The
 * first constructor takes a dictionary from child id to AssyConnection. The second takes one
 * child–parent pair and a flag that decides whether the arrow is built. All input handlers are
 * empty, so Redraw alone gives the tool its effect.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.CreationTool;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.Rb_Panel; (no file declares this namespace)

namespace WiringSystem.Presentor.Management
{
	public class ViewAssyConnectionTool : CreateHarnessTool, IController
	{
		private readonly IHarnessDesign m_design;
		/// <summary>
		/// Child figures by id. Together with pFigureMap (parents by id) and aFigureMap (segments
		/// and arrowheads by UniqueName), these maps hold everything Redraw paints.
		/// </summary>
		private readonly Dictionary<string, IFigure> cFigureMap;
		private readonly Dictionary<string, IFigure> pFigureMap;
		private readonly Dictionary<string, IFigure> aFigureMap;
		private readonly Pen m_parentPen, m_childPen, m_segPen;
		private IFigure m_ChildFigure;
		private IFigure parentFig;

		public ViewAssyConnectionTool(IHarnessDesign design, Dictionary<string, AssyConnection> assyDic)
			: base(design)
		{
			m_design = design;
			cFigureMap = new Dictionary<string, IFigure>();
			pFigureMap = new Dictionary<string, IFigure>();
			aFigureMap = new Dictionary<string, IFigure>();
			m_parentPen = PenSettingHelper.HilightPen_255Orange5Round();
			m_childPen = PenSettingHelper.HilightPen_255Green5Round();
			m_segPen = PenSettingHelper.HilightPen_255Green5Round();
			
			ILayer figureLayer = AppHelper.GetLayer(design, HarnessLayerType.Others);

			// Each key is a child id, and its value's ParentID names the parent. A pair is skipped
			// entirely when either figure is missing, so no lone highlight or arrow is drawn.
			foreach (KeyValuePair<string, AssyConnection> f in assyDic)
			{
				string cID = f.Key;
				IFigure cFigure = figureLayer.FindFigure(cID);
				if (cFigure == null) continue;

				string pID = f.Value.ParentID;
				IFigure pFigure = figureLayer.FindFigure(pID);
				if (pFigure == null) continue;

				if (!cFigureMap.ContainsKey(cID))
					cFigureMap.Add(cID, cFigure);

				// Several children may share one parent. The key checks keep that parent once
				// while each child still gets its own arrow.
				if (!pFigureMap.ContainsKey(pID))
					pFigureMap.Add(pID, pFigure);

				// Runs from the child's fit-box centre to the parent's, so X2/Y2 is the parent end
				// where the arrowhead's tip sits.
				SegmentFigure segf = new SegmentFigure(new PointD(cFigure.FitBox.CenterX, cFigure.FitBox.CenterY), new PointD(pFigure.FitBox.CenterX, pFigure.FitBox.CenterY));
				double angle = GeometryUtil.GetAngle(segf.X1, segf.Y1, segf.X2, segf.Y2);
				List<PointD> a_pts = new List<PointD>();
				a_pts.Add(new PointD(segf.X2, segf.Y2));
				// The triangle is built pointing along +X, with its tip at the parent centre and
				// its base 8 units back and 4 units wide. RotateAt by the segment's angle about
				// the tip lines it up with the segment.
				a_pts.Add(new PointD(segf.X2 - 8, segf.Y2 + 2));
				a_pts.Add(new PointD(segf.X2 - 8, segf.Y2 - 2));
				FillPolylineFigure afp = new FillPolylineFigure(a_pts.ToArray(), Color.White);
				afp.StrokeColor = Color.White;
				afp.FillColor = Color.White;
				afp.IsClosed = true;
				
				FillPolylineFigure newFpl = afp;
				
				newFpl = newFpl.RotateAt(angle, new PointD(segf.X2, segf.Y2)) as FillPolylineFigure;
				newFpl.SetBoundBoxes();
				// The segment and the arrowhead are both keyed by their own UniqueName and drawn
				// with the same pen.
				aFigureMap.Add(segf.UniqueName, segf);
				aFigureMap.Add(newFpl.UniqueName, newFpl);
			}
		}

		public ViewAssyConnectionTool(IHarnessDesign design, string cID, string pID, bool ArrowView)
			: base(design)
		{
			m_design = design;
			cFigureMap = new Dictionary<string, IFigure>();
			pFigureMap = new Dictionary<string, IFigure>();
			aFigureMap = new Dictionary<string, IFigure>();
			m_parentPen = PenSettingHelper.HilightPen_255Orange5Round();
			m_childPen = PenSettingHelper.HilightPen_255Green5Round();
			m_segPen = PenSettingHelper.HilightPen_255Green5Round();
			
			ILayer figureLayer = AppHelper.GetLayer(design, HarnessLayerType.Others);

			IFigure cFigure = figureLayer.FindFigure(cID);
			// If either id has no figure, the constructor returns with empty maps and Redraw shows
			// only the cancel hint.
			if (cFigure == null) return;

			IFigure pFigure = figureLayer.FindFigure(pID);
			if (pFigure == null) return;

			if (!cFigureMap.ContainsKey(cID))
				cFigureMap.Add(cID, cFigure);

			if (!pFigureMap.ContainsKey(pID))
				pFigureMap.Add(pID, pFigure);

			// With ArrowView false, only the child and parent figures are highlighted.
			if (ArrowView)
			{
				SegmentFigure segf =
				new SegmentFigure(new PointD(cFigure.FitBox.CenterX, cFigure.FitBox.CenterY), new PointD(pFigure.FitBox.CenterX, pFigure.FitBox.CenterY));
				double angle = GeometryUtil.GetAngle(segf.X1, segf.Y1, segf.X2, segf.Y2);

					List<PointD> a_pts = new List<PointD>();
				a_pts.Add(new PointD(segf.X2, segf.Y2));
				a_pts.Add(new PointD(segf.X2 - 8, segf.Y2 + 2));
				a_pts.Add(new PointD(segf.X2 - 8, segf.Y2 - 2));
				FillPolylineFigure afp = new FillPolylineFigure(a_pts.ToArray(), Color.White);
				afp.StrokeColor = Color.White;
				afp.FillColor = Color.White;
				afp.IsClosed = true;
				FillPolylineFigure newFpl = afp;
				newFpl = newFpl.RotateAt(angle, new PointD(segf.X2, segf.Y2)) as FillPolylineFigure;
				newFpl.SetBoundBoxes();
				aFigureMap.Add(segf.UniqueName, segf);
				aFigureMap.Add(newFpl.UniqueName, newFpl);
			}			
		}

		#region IController

		public void OnMouseDown(MouseEventArgs e)
		{

		}

		public void OnMouseDoubleDown(MouseEventArgs e)
		{

		}

		public void OnMouseMove(MouseEventArgs e)
		{

		}

		public void OnMouseUp(MouseEventArgs e)
		{

		}

		public void OnKeyDown(KeyEventArgs e)
		{

		}

		public void Update()
		{
		}

		public void Redraw(Graphics graphics)
		{
			// Children and arrows share m_segPen while parents use m_parentPen, so parents stand
			// out from their children.
			foreach (IFigure f in cFigureMap.Values)
			{
				f.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_segPen, null);
			}
			foreach (IFigure f in pFigureMap.Values)
			{
				f.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_parentPen, null);
			}
			foreach (IFigure f in aFigureMap.Values)
			{
				f.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_segPen, null);
			}
			
			Font tipFont = GraphicsFactory.GetFont("Arial");
			graphics.ScaleTransform(15.0f, 15.0f);
			// The x offset 1.0 places the hint 15 units in at this scale.
			graphics.DrawString("Cancel : ESC", tipFont, Brushes.White, 1.0f, 0.0f);
			graphics.ResetTransform();
		}

		public override bool CanDraw
		{
			get { return (m_clickCounter >= -1); }
		}

		private bool CanCreate
		{
			get { return m_clickCounter == 0; }
		}

		#endregion
	}
}
