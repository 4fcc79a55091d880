/*
 * Interactive tool that mirrors the selected figures about one of the four edges of their document
 * region. The constructor computes that region once, builds a Mirrorer per edge and runs it to get
 * preview geometry, then lays out a thin hit band around each edge in screen pixels. Mouse moves
 * re-project the bands and pick the hovered edge, and Redraw draws the dashed axes and a preview
 * of the hovered result. A left click runs a fresh Mirrorer for that edge and records its actions
 * as one undoable transaction. In every list and switch, indices 0 to 3 mean left, right, top and
 * bottom.
 */
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Operation; (no file declares this namespace)
using CircuitDesignPackage.Setting;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using GuiLabs.Undo;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// 회로 문서 대칭 축 지정
    /// </summary>
    public class CircuitMirrorAxisTool : BaseDrawTool, IController
    {
        private readonly ICircuitDesign _diagram;

        private Color _orgColor;

        /// <summary>
        /// Built once in the constructor, in left, right, top, bottom order.
        /// </summary>
        private List<Mirrorer> _mirrorers = new List<Mirrorer>();
        private List<RectangleF> _axisBounds = new List<RectangleF>();
        /// <summary>
        /// Index of the hovered axis band, or -1 when the cursor is on none. It indexes both
        /// _axisBounds and _mirroreds.
        /// </summary>
        private int _axisCategory = -1;

        /// <summary>
        /// Region in document coordinates, assigned only in the constructor, so later selection
        /// changes do not update it.
        /// </summary>
        private IRectangle2D _docRegion;

        /// <summary>
        /// Preview results of each Mirrorer, in the same order as _mirrorers.
        /// </summary>
        private List<List<IFigure>> _mirroreds = new List<List<IFigure>>();

        private List<NoteGraphics> _ngs;

        private Brush _axisCollideBrush;

        // Left, Right : Vertical
        // Top, Bottom : Horizontal

        public CircuitMirrorAxisTool(ICircuitDesign diagram)
            : base(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, diagram.Presentor.View)
        {
            _diagram = diagram;
            _orgColor = m_defaultPen.Color;

            // The region comes from the current selection, using the sheet's X grid step, or 0
            // when there is no sheet.
            SelectionType selType = EditHelper.GetSelectionType(diagram.Presentor.SelectionService.SelectionFigures.Values);

            // 선택되지 않을 경우, document region 얻기 ....
            ICollection<IFigure> figures = diagram.Presentor.SelectionService.SelectionFigures.Values;
            double gridStepX = 0;

            if (null != _diagram.Sheet)
                gridStepX = _diagram.Sheet.GridStepX;

            _docRegion = EditHelper.GetDocumentRegion(figures, selType, gridStepX);

            // Without a project, default settings supply the note graphics.
            if (null != _diagram.Project)
                _ngs = NoteCreator.Mirror(_diagram.Project.Setting);
            else
            {
                ProjectSetting ps = new ProjectSetting();
                _ngs = NoteCreator.Mirror(ps);
            }

            // Translucent red fill (alpha 153 of 255) that marks the hovered band.
            _axisCollideBrush = GraphicsFactory.GetSolidBrush("MirrorAxis");
            (_axisCollideBrush as SolidBrush).Color = Color.FromArgb(153, Color.Red);

            // Both steps need _docRegion, so they must follow its computation.
            CreateMirrorers();
            UpdateAxisBounds();
        }

        public void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;

            // mirror !!
            this.Mirror();
        }

        public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // region update
            this.UpdateAxisBounds();

            _axisCategory = -1;

            // The first band containing the cursor wins. Where a vertical and a horizontal band
            // cross, the vertical one (lower index) is chosen.
            for (int i = 0; i < _axisBounds.Count; i++)
            {
                if (_axisBounds[i].Contains(new PointF(e.X, e.Y)))
                {
                    _axisCategory = i;
                    break;
                }
            }

            // render
            m_view.UpdateDynamicView();
        }

        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
        }

        public void Update()
        {
            this.UpdateAxisBounds();
        }

        public void Redraw(Graphics graphics)
        {
            // 대칭 축 실시간 표시
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            // draw axes
            this.DrawAxes(graphics);

            // draw preview
            this.DrawPreview(graphics);
        }

        private void DrawAxes(Graphics graphics)
        {
            int size = _axisBounds.Count;

            // dash style
            DashStyle dashStyle = m_defaultPen.DashStyle;

            // The pen is shared with other drawing, so its dash style is saved and then restored.
            m_defaultPen.DashStyle = DashStyle.Dash;

            for (int i = 0; i < size; i++)
            {
                RectangleF bound = _axisBounds[i];

                float x = 0, y = 0;
                float x2 = 0, y2 = 0;

                // Bands 0 and 1 are vertical, so the line runs down their centre from the band's
                // top to its bottom. Bands 2 and 3 are horizontal.
                if (i == 0 || i == 1)
                {
                    x = bound.Left + bound.Width * 0.5f;
                    x2 = x;
                    y = bound.Top;
                    y2 = bound.Bottom;
                }
                else
                {
                    y = bound.Top + bound.Height * 0.5f;
                    y2 = y;
                    x = bound.Left;
                    x2 = bound.Right;
                }

                graphics.DrawLine(m_defaultPen, x, y, x2, y2);
            }

            // restore
            m_defaultPen.DashStyle = dashStyle;
        }

        private void DrawPreview(Graphics graphics)
        {
            if (_axisCategory < 0)
                return;

            // 축 색을 배제한다 ...
            m_defaultPen.Color = _orgColor;

            // The preview is the result precomputed in the constructor; it is not recomputed on
            // mouse move.
            List<IFigure> figs = _mirroreds[_axisCategory];

            foreach (IFigure fig in figs)
            {
                fig.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, Brushes.IndianRed);
            }

            // collide axis preview
            RectangleF bound = _axisBounds[_axisCategory];

            graphics.FillRectangle(_axisCollideBrush, bound.X, bound.Y, bound.Width, bound.Height);
        }

        private void UpdateAxisBounds()
        {
            int width = _diagram.Presentor.View.SurfaceWidth;
            int height = _diagram.Presentor.View.SurfaceHeight;

            _axisBounds = new List<RectangleF>();

            IViewHandler v = _diagram.Presentor.View.ViewHandler;

            // Edges are converted to pixels on each call because the band rectangles are in screen
            // space.
            float left = (float)v.XPositionToPixel(_docRegion.Left);
            float right = (float)v.XPositionToPixel(_docRegion.Right);
            float top = (float)v.YPositionToPixel(_docRegion.Top);
            float bottom = (float)v.YPositionToPixel(_docRegion.Bottom);

            // mirror 축 선택 가능 영역
            _axisBounds.Add(new RectangleF(left - 2, 0, 4, height)); // 0 : left
            _axisBounds.Add(new RectangleF(right - 2, 0, 4, height)); // 1 : right
            _axisBounds.Add(new RectangleF(0, top - 2, width, 4)); // 2 : top
            _axisBounds.Add(new RectangleF(0, bottom - 2, width, 4)); // 3 : bottom
        }

        private void CreateMirrorers()
        {
            _mirrorers = new List<Mirrorer>();

            // documentregion 으로 mirrorer 생성하기 ...
            // 대칭 축
            _mirrorers.Add(new Mirrorer(_diagram, Axis.Y, _docRegion.Left));
            _mirrorers.Add(new Mirrorer(_diagram, Axis.Y, _docRegion.Right));
            _mirrorers.Add(new Mirrorer(_diagram, Axis.X, _docRegion.Top));
            _mirrorers.Add(new Mirrorer(_diagram, Axis.X, _docRegion.Bottom));
            
            // Do is run here only to fill ResultGeoms, and its returned actions are discarded.
            // Mirror builds a new Mirrorer to get the actions it records.
            foreach (Mirrorer mirrorer in _mirrorers)
            {
                mirrorer.Do();
                _mirroreds.Add(mirrorer.ResultGeoms);
            }
        }

        private void Mirror()
        {
            if (_axisCategory < 0)
                return;

            // Indices 0 and 1 (left, right) mirror about Axis.Y at an X value; indices 2 and 3
            // mirror about Axis.X at a Y value.
            Axis mirrorAxis = (_axisCategory <= 1) ? Axis.Y : Axis.X;
            double anchorValue = 0;

            switch (_axisCategory)
            {
                case 0:
                    anchorValue = _docRegion.Left;
                    break;
                case 1:
                    anchorValue = _docRegion.Right;
                    break;
                case 2:
                    anchorValue = _docRegion.Top;
                    break;
                case 3:
                    anchorValue = _docRegion.Bottom;
                    break;
            }

            Mirrorer mirror = new Mirrorer(_diagram, mirrorAxis, anchorValue);
            List<IAction> actions = mirror.Do();

            // action 갯수가 0이면 리턴
            if (actions.Count == 0)
                return;

            ActionManager am = _diagram.ActionManager;

            // All actions are recorded inside one transaction, so a single undo reverts the whole
            // mirror.
            using (Transaction.Create(am))
            {
                foreach (IAction action in actions)
                {
                    am.RecordAction(action);
                }
            }

            // restore settings ...
            m_defaultPen.Color = _orgColor;

            // A full re-render shows the mirrored figures, then the view goes back to selection
            // mode.
            _diagram.Presentor.View.RenderAll(true);
            _diagram.Presentor.View.RestoreSelectionMode();
        }
    }
}
