/*
 * Places a grid-shaped ultrasonic connector that follows the cursor and is committed on a left
 * click. The constructor opens a modal UltrasonicConnectorForm. On OK it builds one 8.5-unit
 * square per cavity in _connFList and one red cavity-number label per cavity in _cavityFList.
 * OnMouseMove shifts both lists toward the cursor, and Redraw highlights them. OnMouseDown passes
 * the lists and the dialog's _fci to ConnectorCreation, then returns to selection mode.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.Rb_Panel; (no file declares this namespace)
using WiringSystem.Model;
// using WiringSystem.Model.Design; (no file declares this namespace)
// using WiringSystem.Model.DevexComponent; (no file declares this namespace)
// using WiringSystem.Model.DevexComponent.Connectors; (no file declares this namespace)
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;


namespace WiringSystem.Presentor.CreationTool
{
	public class UltrasonicConnectorTool : CreateHarnessTool, IController
	{
		/// <summary>
		/// Replaced by the dialog's info on OK. If the dialog is cancelled, this default instance
		/// and the empty lists are what a left click passes on.
		/// </summary>
		private FBDConnectorUIInfo _fci = new FBDConnectorUIInfo();
		private List<IFigure> _cavityFList = new List<IFigure>();
		private List<IFigure> _slotFList = new List<IFigure>();
		private List<IFigure> _connFList = new List<IFigure>();
		/// <summary>
		/// Holds only the template square that every cavity cell is copied from.
		/// </summary>
		private List<IFigure> _polyLineList = new List<IFigure>();
		private PointD m_movePoint = new PointD(0, 0);

		public UltrasonicConnectorTool(IHarnessDesign design) : base(design)
		{
			MakeConnectorHole();
		}

		public void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				ConnectorCreation cc = new ConnectorCreation(this.Design, this._fci, this._connFList, this._slotFList, this._cavityFList, string.Empty, "UltrasonicConnector");
				cc.Execute();
			}

			Design.Presentor.View.RenderAll(true);
			// Runs for any button, so any click ends the tool; only a left click creates the
			// connector first.
			Design.Presentor.View.RestoreSelectionMode();
		}

		public void OnMouseDoubleDown(MouseEventArgs e)
		{

		}

		public void OnMouseMove(MouseEventArgs e)
		{
			SetPoint(e.Location, ref m_movePoint);

			// Each cell and label is shifted by the cursor point minus the centre of the cells'
			// combined fit box, which brings the grid toward the cursor.
			CompoundFigure compCav = new CompoundFigure(this._connFList);
			foreach (IFigure f in this._connFList)
			{
				f.Move(new Vector2D(m_movePoint.X - compCav.FitBox.CenterX, m_movePoint.Y - compCav.FitBox.CenterY));
				f.SetBoundBoxes();
			}

			foreach (IFigure f2 in this._cavityFList)
			{
				f2.Move(new Vector2D(m_movePoint.X - compCav.FitBox.CenterX, m_movePoint.Y - compCav.FitBox.CenterY));
			}

			Design.Presentor.View.UpdateDynamicView();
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

		#region Rendering

		public void Redraw(Graphics graphics)
		{
			foreach (IFigure fig in _connFList)
			{
				// Cells and labels share the base class highlight pen; the hint text that follows
				// is drawn at a 15× scale.
				fig.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
			}

			foreach (IFigure fig in _cavityFList)
			{
				fig.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
			}
			
			string sMsg1 = "[Connector Input Mode]";
			string sMsg2 = "Cancle : ESC";
			Font tipFont = GraphicsFactory.GetFont("Arial");
			graphics.ScaleTransform(15.0f, 15.0f);
			graphics.DrawString(sMsg1, tipFont, Brushes.White, 0.0f, 0.0f);
			graphics.DrawString(sMsg2, tipFont, Brushes.White, 0.0f, 1.2f);
			graphics.ResetTransform();
		}

		#endregion

		#region Hole
		private void MakeConnectorHole()
		{
			UltrasonicConnectorForm tconnf = new UltrasonicConnectorForm(Design);
			if (tconnf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this._fci = tconnf._fci;

				// Width is used as pins per row and Height as the row count; the int loop indices
				// are compared against these doubles.
				double pinCnt = this._fci.ConnDBInfo.Width;
				double rowCnt = this._fci.ConnDBInfo.Height;
				double PointX = 0;
				double PointY = 0;
				int CavityNum = 0;
				PointD[] pts = new PointD[4];
				pts[0] = new PointD(0, 0);
				pts[1] = new PointD(8.5, 0);
				pts[2] = new PointD(8.5, 8.5);
				pts[3] = new PointD(0, 8.5);
				PolylineFigure plf2 = new PolylineFigure(pts, true);
				plf2.StrokeColor = Color.White;
				plf2.SetBoundBoxes();
				_polyLineList.Add(plf2);
				CompoundFigure cf = new CompoundFigure(_polyLineList);

				// Example with 2 rows of 3 pins: PointX resets each row, so columns sit at x
				// offsets 8.5, 17 and 25.5. Row 0 sits at y offset 0 and row 1 at -8.5. Cavities
				// are numbered 1–3 along the first row and 4–6 along the second.
				for (int i = 0; i < rowCnt; i++)
				{
					if (i > 0)
						PointY -= 8.5;

					for (int j = 0; j < pinCnt; j++)
					{
						if (j == 0)
							PointX = 0;

						PointX += 8.5;

						CavityNum += 1;

						// Each cell is a fresh copy of the template group. It is moved by the
						// template's fit-box corner plus the current row and column offsets.
						IFigure f1 = cf.Copy();
						f1.SetBoundBoxes();
						Vector2D v1 = new Vector2D(f1.FitBox.X + PointX, f1.FitBox.Y + PointY);
						f1.Move(v1);
						_connFList.Add(f1);

						TextFigure tf = AnnoTextCreator.CavityNumber(Design, new PointD(0, 0), CavityNum.ToString(), "Arial", Color.Red);
						// The label is created at the origin and then moved so its right edge
						// meets the cell's right edge and its top lands 0.25 past the cell's top.
						Vector2D v2 = new Vector2D(f1.FitBox.Right - tf.FitBox.Right, (f1.FitBox.Top - tf.FitBox.Top) + 0.25);
						tf.Move(v2);
						tf.SetBoundBoxes();
						this._cavityFList.Add(tf);
					}
				}
			}
		}

		#endregion
	}
}
