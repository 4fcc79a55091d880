/*
 * Draws a rectangle, a filled rectangle or a sized image with two left clicks, or by typing a size
 * after the first click. The first click snaps the start corner and, when no image is set, shows a
 * width/height box that follows the pointer. Moves rebuild the normalized preview and refresh that
 * box. The second click, or Enter in the box, adds the figure and closes the box, while Escape
 * closes it without adding anything. With an image set, the rectangle's height is forced to the
 * image's aspect ratio.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenbeNex.Controller
{
	public class RectDrawTool : BaseDrawTool, IController
	{
		#region Fields

		/// <summary>
		/// Last size typed into the box, kept only when both parts are positive.
		/// </summary>
		private double m_width = 0;
		private double m_height = 0;
		private RectangleFigure m_rectFig;
		private Font m_font;
		private Color fillColor;
		private RectDrawType drawType;
		private Image imgSrc;
		private string imgFilePath;
		/// <summary>
		/// Lives from the first click until the drawing ends, and only when no image is set.
		/// </summary>
		private WidthHeightParamTextBox m_whParamTextBox;

		#endregion

		public RectDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view, Color strokeColor)
			: base(selSvc, ctner, view, strokeColor)
		{
			m_rectFig = new RectangleFigure(0, 0, 0, 0);
			m_font = new Font("Arial", 15, FontStyle.Regular);
			FillColor = Color.SkyBlue;

			this.DrawType = RectDrawType.None;
			SetCursor("RectangleTool", Resource.RectangleTool);
		}

		/// <summary>
		/// Without an explicit stroke colour, DrawUtil.ReverseColor of the view is used.
		/// </summary>
		public RectDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view)
			: this(selSvc, ctner, view, DrawUtil.ReverseColor(view)) { }

		public RectDrawTool(ICadPresentor cp, Color strokeColor)
			: this(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor) { }

		public RectDrawTool(ICadPresentor cp)
			: this(cp.SelectionService, cp.FigureContainer, cp.View, DrawUtil.ReverseColor(cp.View)) { }

		#region Properties

		public Color FillColor
		{
			get { return fillColor; }
			set { fillColor = value; }
		}

		public RectDrawType DrawType
		{
			get { return this.drawType; }
			set { this.drawType = value; }
		}
		#endregion

		#region IController 멤버

		public void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) return;
			IncreaseClickCounter();

			// After the increment, 0 marks the first click and 1 the second.
			if (m_clickCounter == 0)
			{
				SnapUtil.SetPoint(m_view, e.Location, ref m_startPoint, true);
				m_endPoint.X = m_startPoint.X;
				m_endPoint.Y = m_startPoint.Y;

				if(ImgSrc==null)
				{
					m_whParamTextBox = new WidthHeightParamTextBox();
					m_whParamTextBox.Size = new Size(120, 30);

					m_whParamTextBox.KeyDown += m_textBox_KeyDown;
				}

				// The box is attached only when the base class has an active CadControl.
				if(m_activeCadcontrol!=null) m_activeCadcontrol.Controls.Add(m_whParamTextBox);
			}

			if (m_clickCounter == 1)
			{
				InitClickCounter();
				MakeFigure(e.Location, true);
				IFigure fig = m_rectFig.Copy();
				
				if(ImgSrc!=null)
				{
					CreateImageFigure();
				}
				else
				{
					// Only RectDrawType.Fill wraps the rectangle in a FillRectFigure; any other
					// type keeps the plain copy.
					if (DrawType == RectDrawType.Fill)
						fig = new FillRectFigure(m_rectFig, FillColor);
					CreateFigureAction(fig);
				}

				DestroyText();
				m_view.RestoreSelectionMode();
			}
		}

		public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e)
		{
		}

		public void OnMouseMove(MouseEventArgs e)
		{
			ProcessMove(e.Location);
		}

		/// <summary>
		/// Keeps the size box 20 pixels right of the pointer and focused, so typed digits and Enter
		/// or Escape reach its KeyDown handler.
		/// </summary>
		protected override void UpdateFollowingText(Point p)
		{
			if (CanDraw)
			{
				UpdateTextParameters();

				if(ImgSrc==null)
				{
					m_whParamTextBox.Location = new Point(p.X + 20, p.Y);
					m_whParamTextBox.Focus();
					m_whParamTextBox.Refresh();
				}
			}
		}

		public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
		}

		public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			// Escape here cancels when the canvas has key focus; m_textBox_KeyDown handles the
			// same key while the box has focus.
			if (e.KeyCode == Keys.Escape)
			{
				DestroyText();
				m_view.RestoreSelectionMode();
			}
		}

		public void Update()
		{
		}

		public void Redraw(Graphics graphics)
		{
			if (m_rectFig != null)
				m_rectFig.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);
		}

		/// <summary>
		/// 이미지 src
		/// </summary>
		public Image ImgSrc
		{
			get { return imgSrc; }
			set { imgSrc = value; }
		}

		///<summary>
		/// 이미지 경로
		/// </summary>
		public string ImageFilePath
		{
			get { return imgFilePath; }
			set { imgFilePath = value; }
		}
		#endregion

		#region BaseDrawTool 멤버

		protected override void MakeFigure(Point mouseLocation, bool decision = false)
		{
			SnapUtil.SetPoint(m_view, mouseLocation, ref m_endPoint, decision);

			m_rectFig.X1 = m_startPoint.X;
			m_rectFig.Y1 = m_startPoint.Y;
			m_rectFig.X2 = m_endPoint.X;
			m_rectFig.Y2 = m_endPoint.Y;

			// reverseY records a drag toward lower world Y, which tells SetImgRect that Y2 is the
			// fixed start edge.
			bool reverseY = false;

			if (m_startPoint.X > m_endPoint.X)
			{
				m_rectFig.X1 = m_endPoint.X;
				m_rectFig.X2 = m_startPoint.X;
			}
			if (m_startPoint.Y > m_endPoint.Y)
			{
				m_rectFig.Y1 = m_endPoint.Y;
				m_rectFig.Y2 = m_startPoint.Y;
				reverseY = true;
			}

			SetImgRect(reverseY);
		}

		protected override void Initialize()
		{
			m_rectFig.X1 = 0;
			m_rectFig.Y1 = 0;
			m_rectFig.X2 = 0;
			m_rectFig.Y2 = 0;
		}

		public override bool CanDraw
		{
			get { return m_clickCounter >= 0; }
		}
		#endregion

		#region Method

		/// <summary>
		/// Replaces the dragged height with the width times the image's height/width ratio, keeping
		/// the start edge fixed; e.g. a 200x100 image and width 40 give height 20, so Y1 = Y2 - 20
		/// when reverseY, otherwise Y2 = Y1 + 20.
		/// </summary>
		private void SetImgRect(bool reverseY)
		{
			if (ImgSrc != null)
			{
				double srcWidth = ImgSrc.Width;
				double srcHeight = ImgSrc.Height;

				double rate = srcHeight / srcWidth;

				double width = m_rectFig.Width;
				double height = width * rate;

				if (reverseY)
				{
					m_rectFig.Y1 = m_rectFig.Y2 - height;
				}
				else
				{
					m_rectFig.Y2 = m_rectFig.Y1 + height;
				}
			}
		}

		private void m_textBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				CreateFigureByParameters();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				DestroyText();
				m_view.RestoreSelectionMode();
			}
		}

		/// <summary>
		/// Enter in the box: the typed size is applied from the first clicked corner, so the
		/// rectangle always extends toward +X and +Y regardless of mouse position.
		/// </summary>
		private void CreateFigureByParameters()
		{
			// Non-positive or missing sizes return before DestroyText, leaving the box open so the
			// input can be corrected.
			if (!SetParameters()) return;

			IFigure fig = null;

			double x = m_startPoint.X;
			double y = m_startPoint.Y;

			m_rectFig.X1 = x;
			m_rectFig.Y1 = y;
			m_rectFig.X2 = x + m_width;
			m_rectFig.Y2 = y + m_height;

			// On this path any DrawType other than None produces a FillRectFigure.
			if (DrawType == RectDrawType.None)
			{
				fig = m_rectFig.Copy();
			}
			else
			{
				fig = new FillRectFigure(m_rectFig, FillColor);
			}

			CreateFigureAction(fig);
			DestroyText();
			m_view.RestoreSelectionMode();
		}

		private void DestroyText()
		{
			// The null check makes repeated calls return harmlessly once the box is gone.
			if (m_whParamTextBox == null) return;
			var cadControl = m_view as CadControl;
			if(cadControl!=null)
			{
				if(cadControl.Controls.Contains(m_whParamTextBox))
				{
					cadControl.Controls.Remove(m_whParamTextBox);
				}
			}

			// The box is detached from the canvas before disposal, and the field is nulled so
			// later code sees no box.
			m_whParamTextBox.Text = "";
			m_whParamTextBox.Dispose();
			m_whParamTextBox = null;
		}

		private void UpdateTextParameters()
		{
			if (m_whParamTextBox == null) return;

			// Shows the preview's current width and height in the box while the pointer moves.
			m_whParamTextBox.RefreshParameters(m_rectFig.Width, m_rectFig.Height);
		}

		private bool SetParameters()
		{
			// Both fields are reset first, so a rejected entry leaves a size of zero rather than
			// an earlier value.
			m_width = 0;
			m_height = 0;
			double width = 0;
			double height = 0;

			m_whParamTextBox.GetParameters(out width, out height);

			if (width > 0 && height > 0)
			{
				m_width = width;
				m_height = height;
				return true;
			}

			return false;
		}

		private void CreateImageFigure()
		{
			double width = ImgSrc.Width;
			double height = ImgSrc.Height;

			// Passes the image's pixel size together with the world rectangle, using X1,Y1 as
			// origin and absolute width and height as extent.
			var imgFig = new ImageFigure(ImgSrc, ImageFilePath, width, height, m_rectFig.X1, m_rectFig.Y1, Math.Abs(m_rectFig.Width), Math.Abs(m_rectFig.Height));

			CreateFigureAction(imgFig);
			m_view.RestoreSelectionMode();
		}
		#endregion
	}
}
