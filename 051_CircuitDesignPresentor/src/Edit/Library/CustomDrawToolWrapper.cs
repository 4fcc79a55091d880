/*
 * Wraps another drawing controller: every mouse, key and update call is forwarded to it, and the
 * wrapper adds an on-screen note, a dotted crosshair and optional Ctrl grid snapping. The
 * constructor picks the note text from the wrapped tool's runtime type name. OnMouseMove runs the
 * snap check and stores the cursor as a CAD point in _point. While Ctrl is held that point is
 * grid-snapped and _ctrlSnap is set. Redraw then reads _point and _ctrlSnap to paint the marker
 * and crosshair before the wrapped tool draws its own graphics.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.GraphicsConfig;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LocalizationPackage;
// using Lemonade.DataBind; (no file declares this namespace)
using CircuitDesignPresentor.Gui;

namespace CircuitDesignPresentor.Edit.Library
{
	public class CustomDrawToolWrapper<T> : IController where T : IController
	{
		private T _drawTool;
		private ICircuitDesign _diagram;

        /// <summary>
        /// Note graphics drawn first in every Redraw; left null when the wrapped tool's type name
        /// matches no case in setNote.
        /// </summary>
        List<NoteGraphics> _ngs;

		/// <summary>
		/// Set by GetPoint on each mouse move and true only when Ctrl was held; Redraw paints the
		/// snap square only while it is true.
		/// </summary>
		private bool _ctrlSnap;
		/// <summary>
		/// Starts as PointD.Empty, so DrawCrossHair draws nothing until the first mouse move
		/// assigns a real point.
		/// </summary>
		private PointD _point = PointD.Empty;
		ISnapController _snapController;
		CadControl _cadCon;

		public CustomDrawToolWrapper(T drawTool, ICircuitDesign diagram)
		{
			_cadCon = diagram.Presentor as CadControl;
			_snapController = diagram.Presentor.SnapController;
			_drawTool = drawTool;
			_diagram = diagram;

            this.setNote();
		}

        public void setNote()
        {
            // A design without a project setting falls back to a new default ProjectSetting, so
            // note creation still receives a setting object.
            var setting = _diagram.Project?.Setting ?? new CircuitDesignPackage.Setting.ProjectSetting();

            // Matching is by simple class name, so a derived or differently named tool type gets
            // no note.
            switch (_drawTool.GetType().Name)
            {
                case "SegmentDrawTool":
                    _ngs = NoteCreator.CreateSymbolDrawTool(setting,  MenuStrings.LibSymbolEditorForm_Line_Button ,MenuStrings.StatusBar_Draw_Line);
                    break;
                case "PolylineDrawTool":
                    _ngs = NoteCreator.CreateSymbolDrawTool(setting, MenuStrings.LibSymbolEditorForm_PolyLine_Button, MenuStrings.StatusBar_Draw_PolyLine);
                    break;
                case "CenterArcDrawTool":
                    _ngs = NoteCreator.CreateSymbolDrawTool(setting, MenuStrings.LibSymbolEditorForm_Arc_Button, MenuStrings.StatusBar_Draw_CenterArc);
                    break;
                case "Point3ArcDrawTool":
                    _ngs = NoteCreator.CreateSymbolDrawTool(setting, MenuStrings.LibSymbolEditorForm_ArcWPoints_Button, MenuStrings.StatusBar_Draw_3PointArc);
                    break;
                case "CircleDrawTool":
                    _ngs = NoteCreator.CreateSymbolDrawTool(setting, MenuStrings.LibSymbolEditorForm_Circle_Button, MenuStrings.StatusBar_Draw_Circle);
                    break;
                case "EllipseDrawTool":
                    _ngs = NoteCreator.CreateSymbolDrawTool(setting, MenuStrings.LibSymbolEditorForm_Ellipse_Button, MenuStrings.StatusBar_Draw_Ellipse);
                    break;
                case "RectDrawTool":
                    _ngs = NoteCreator.CreateSymbolDrawTool(setting, MenuStrings.LibSymbolEditorForm_Rectangle_Button, MenuStrings.StatusBar_Draw_Rectangle);
                    break;
                case "PolygonDrawTool":
                    _ngs = NoteCreator.CreateSymbolDrawTool(setting, MenuStrings.LibSymbolEditorForm_Polygon_Button, MenuStrings.StatusBar_Draw_Polygon);
                    break;
                case "BezierSplineDrawTool":
                    _ngs = NoteCreator.CreateSymbolDrawTool(setting, MenuStrings.LibSymbolEditorForm_Freehand_Button, MenuStrings.StatusBar_Draw_Beziercurve);
                    break;
            }
        }

        public void Redraw(Graphics graphics)
		{
            EditHelper.DrawNoteGraphics(graphics, _ngs);

			if (_ctrlSnap)
			{
                var setting = _diagram.Project?.Setting ?? new CircuitDesignPackage.Setting.ProjectSetting();
                Pen pen = GraphicsConfigHelper.GetPen(setting, "CircuitDrawPenID");

				// _point is in CAD coordinates and is converted back to pixels; the square is 8
				// pixels wide with its corner 4 pixels up and left, so centre (100, 50) gives a
				// box from (96, 46) to (104, 54).
				float X = (float)CadView.XPositionToPixel(_point.X);
				float Y = (float)CadView.YPositionToPixel(_point.Y);
				float width = 8;
				float hwidth = 4;
				graphics.DrawRectangle(pen, X - hwidth, Y - hwidth, width, width);
			}
			DrawCrossHair(graphics, _point);
			// The wrapped tool draws last, so its graphics lie over the note, the marker and the
			// crosshair.
			_drawTool.Redraw(graphics);
		}

		public void OnMouseDown(MouseEventArgs e) => _drawTool.OnMouseDown(e);

        public void OnMouseDoubleDown(MouseEventArgs e) => _drawTool.OnMouseDoubleDown(e);

        public void OnMouseMove(MouseEventArgs e)
		{
			// The snap check runs on the raw pixel location, then the point is recomputed and a
			// view refresh is requested before the wrapped tool handles the same event.
			_snapController.Check(e.Location);
			_point = GetPoint(e.Location);
            _cadCon.View.UpdateDynamicView();
			_drawTool.OnMouseMove(e);
		}

		public void OnMouseUp(MouseEventArgs e) => _drawTool.OnMouseUp(e);

		public void OnKeyDown(KeyEventArgs e) => _drawTool.OnKeyDown(e);

		public void Update() => _drawTool.Update();

		public bool CanDraw => _drawTool.CanDraw;

		private PointD GetPoint(Point mouseLocation)
		{
			double X = CadView.XPixelToPosition(mouseLocation.X);
			double Y = CadView.YPixelToPosition(mouseLocation.Y);
			// Control.ModifierKeys reads the live keyboard state, because MouseEventArgs carries
			// no modifier keys.
			bool ctrl = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
			if (ctrl)
			{
                // The X grid step is reused for Y, so both axes snap to the same step.
                double snapX = Grid;
                double snapY = Grid;
                X = GeometryUtil.SnapToGrid(X, snapX);
				Y = GeometryUtil.SnapToGrid(Y, snapY);
				_ctrlSnap = true;
			}
			else
			{
				_ctrlSnap = false;
			}

			return new PointD(X, Y);
		}

		protected void DrawCrossHair(Graphics graphics, PointD point)
		{
			if (point.IsEmpty)
				return;

			// The lines span the whole control, from 0 to its width and from 0 to its height, in
			// pixel coordinates.
			CadControl cad = _diagram.Presentor as CadControl;
			int width = cad.Width;
			int height = cad.Height;
            float X = (float)(CadView.XPositionToPixel(point.X));
            float Y = (float)(CadView.YPositionToPixel(point.Y));
            var surfaceColor = _diagram.Presentor.View.SurfaceColor;
			Color color = Color.LimeGreen;
			// Lime green is passed with the view's surface colour to ApplyComplementaryColor, so
			// the crosshair colour depends on the current background.
			color = CircuitDrawingColors.ApplyComplementaryColor(surfaceColor, color);
			Pen pen = new Pen(color, 1.0f);
			pen.DashStyle = DashStyle.Dot;

			graphics.DrawLine(pen, 0, Y, width, Y);
			graphics.DrawLine(pen, X, 0, X, height);
		}

		/// <summary>
		/// Step used by Ctrl snapping: the sheet's GridStepX when a sheet exists, otherwise the
		/// application-wide MinGrid.
		/// </summary>
		protected double Grid
		{
			get
			{
				if (_diagram.Sheet != null) return _diagram.Sheet.GridStepX;
				return CircuitDesignPackage.CircuitAppSettings.MinGrid;
			}
		}

		/// <summary>
		/// Fetched on every access rather than cached, so each conversion uses whichever view
		/// handler the presenter holds at that moment.
		/// </summary>
		protected IViewHandler CadView
		{
			get
			{
				return _diagram.Presentor.View.ViewHandler;
			}
		}
	}
}
