/*
 * Lets the user pick any number of jig figures by hovering and clicking, then raises EnableCreate
 * on a right click or Enter. The constructor gathers the figure of each jig assignment found on
 * the Others layer and gives that list to a collision checker. OnMouseMove runs the checker at the
 * cursor's CAD position, OnMouseDown stores the current hit keyed by UniqueName, and Redraw
 * highlights picks and hover. A left click never raises EnableCreate; the caller reads
 * SelectedJigs afterwards.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.Rb_Panel; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Presentor.CreationTool
{
	public class SelectMultiJigTool : CreateHarnessTool, IController
	{
		public delegate void CreateEnableHandler();
        public event CreateEnableHandler EnableCreate;

        
		private IHarnessDesign m_design;
		private PointD m_movePoint;
		private Pen m_collPen;
        private Pen m_selectPen;

		private List<IFigure> m_allJigs;
		/// <summary>
		/// Keyed by UniqueName, so clicking a jig that is already picked is ignored.
		/// </summary>
		private Dictionary<string, IFigure> m_selectedJigFigureMap;
		private readonly ICollisionChecker m_collCheck;

		public SelectMultiJigTool(IHarnessDesign design)
			: base(design)
		{
			m_design = design;

			m_movePoint = new PointD(0, 0);
			m_collPen = PenSettingHelper.HilightPen_200Red10Round();
            m_selectPen = PenSettingHelper.HilightPen_200YellowGreen10Round();
			m_allJigs = new List<IFigure>();
			m_selectedJigFigureMap = new Dictionary<string, IFigure>();

			IList<JigAssignment> jigs = m_design.Document.PartAssignments.GetItems<JigAssignment>();
			
			ILayer jigLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
			IView view = m_design.Presentor.View;
			ISelectionService selService = m_design.Presentor.SelectionService;

			foreach (JigAssignment jig in jigs)
			{
				// A jig assignment with no figure on the Others layer is skipped and cannot be
				// picked.
				IFigure jigFig = jigLayer.FindFigure(jig.Id);
				if (jigFig != null) m_allJigs.Add(jigFig);
			}

			m_collCheck = new CollisionChecker<IFigure>(view, selService, jigLayer, m_allJigs);
		}


		#region IController Implementation

		//----------------
		// IController 実装
		//----------------

		public void OnMouseDown(MouseEventArgs e)
		{
            // With nothing picked, a right click restores selection mode; otherwise it raises
            // EnableCreate. The left-button check below then returns.
            if (e.Button == MouseButtons.Right)
            {
                if (m_selectedJigFigureMap.Count == 0)
                    m_design.Presentor.View.RestoreSelectionMode();
                else
                    EnableCreate();
            }

            if (e.Button != MouseButtons.Left) return;

			// Uses the hit found by the last Execute in OnMouseMove, not the click position.
			if (m_collCheck.Success)
			{
				if (!m_selectedJigFigureMap.ContainsKey(m_collCheck.CollisionFigure.UniqueName))
					m_selectedJigFigureMap.Add(m_collCheck.CollisionFigure.UniqueName, m_collCheck.CollisionFigure);
			}

			m_design.Presentor.View.RenderAll(true);
		}

		public void OnMouseDoubleDown(MouseEventArgs e)
		{

		}

		public void OnMouseMove(MouseEventArgs e)
		{
			ViewUtil.ConvertToCadCoord(m_design.Presentor.View, e.Location, ref m_movePoint);

			this.m_design.Presentor.SelectionService.SetupHitTestInfo(e.Location);

			m_collCheck.Execute(m_movePoint);
			// Refreshes the dynamic view only while the base click counter is at least -1.
			if (CanDraw) m_design.Presentor.View.UpdateDynamicView();
		}

		public void OnMouseUp(MouseEventArgs e)
		{

		}

		public void OnKeyDown(KeyEventArgs e)
		{
			// Only Return is handled, and it acts like a right click.
			if (e.KeyCode != Keys.Return) return;

            if (m_selectedJigFigureMap.Count == 0)
                m_design.Presentor.View.RestoreSelectionMode();
            else
                EnableCreate();
		}

		public IEnumerable<IFigure> SelectedJigs
		{
			// A live view of the dictionary's values, not a snapshot.
			get { return m_selectedJigFigureMap.Values; }
		}

		public void Redraw(Graphics graphics)
		{
            foreach (IFigure fig in m_selectedJigFigureMap.Values)
            {
                fig.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_selectPen, null);
            }

			if (m_collCheck.Success)
			{
				// The red hover pen is skipped for a jig that is already picked, so its select
				// highlight stays visible.
				if (!m_selectedJigFigureMap.ContainsKey(m_collCheck.CollisionFigure.UniqueName))
					m_collCheck.CollisionFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_collPen, null);
			}

			graphics.ScaleTransform(15.0f, 15.0f);
			graphics.DrawString("[Mulity Jig Select Mode]", GraphicsFactory.GetFont("Arial"), Brushes.White, 0.0f, 0.0f);
			graphics.DrawString("Select Jigs, and then press the Enter key.", GraphicsFactory.GetFont("Arial"), Brushes.White, 0.0f, 1.2f);
			graphics.DrawString("Cancel : ESC", GraphicsFactory.GetFont("Arial"), Brushes.White, 0.0f, 2.4f);
			graphics.ResetTransform();
		}

		public override bool CanDraw
		{
			get { return (m_clickCounter >= -1); }
		}

		public void Update()
		{
		}

		#endregion
	}
}
