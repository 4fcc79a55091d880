/*
 * Lets the user edit an aligned linear dimension, which is a compound figure of a dimension line,
 * two extension lines and two arrows, either by dragging the whole figure or by dragging one of
 * three grips. Update places the grips on the figure's current segments and caches the dimension's
 * text figure, which is stored separately and found through the figure's Tag. A grip drag turns
 * the snapped mouse position into the three points _sp, _ep and _bp, asks EditHelper to rebuild
 * the children from them, and copies the rebuilt children into the ghost together with a preview
 * text. Mouse up records the dimension's own action and then a move or change-geometry action for
 * that separate text figure.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
// using ZenbeNex.Dimension; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Controller.MFG
{
    public class LinearAlignDimensionController : BaseFigureController
    {
        /// <summary>
        /// The grips are held in GripIdx order, and each grip's TagIndex equals its position, so
        /// SizeCatagory set from a hit grip can be compared with the GripIdx constants and the
        /// literals in SetPoints.
        /// </summary>
        private List<IGripPoint> _grips;

        /// <summary>
        /// SetPoints tests the literals 0 and 1 for these grips, so these values must stay 0, 1 and
        /// 2.
        /// </summary>
        private const int GripIdxExtLineL = 0;
        private const int GripIdxExtLineR = 1;
        private const int GripIdxDimLineCenter = 2;

        /// <summary>
        /// Child order expected inside the compound figure. Update and SetPoints read children 0, 1
        /// and 2 by literal, and only FigIdxLine is used by name.
        /// </summary>
        private const int FigIdxLine = 0;
        private const int FigIdxExtLineL = 1;
        private const int FigIdxExtLineR = 2;
        private const int FigIdxLArrow = 3;
        private const int FigIdxRArrow = 4;

        /// <summary>
        /// _sp and _ep are the first endpoints of the left and right extension lines, and _bp is
        /// the second endpoint of the dimension line. SetPoints refills them on each drag step, and
        /// they are passed to EditHelper in the order _bp, _sp, _ep.
        /// </summary>
        private PointD _sp = new PointD(0, 0);
        private PointD _ep = new PointD(0, 0);
        private PointD _bp = new PointD(0, 0);
        /// <summary>
        /// _orgDimT is the text of the committed dimension, refreshed by Update. _gstDimT is the
        /// preview text built during a grip drag and cleared on each mouse down.
        /// </summary>
        private TextFigure _orgDimT;
        private TextFigure _gstDimT;

        public LinearAlignDimensionController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
            : base(view, ctner, selSvc, figure)
        {
            _grips = new List<IGripPoint>(){
                new RectGripPoint(12, GripIdxExtLineL),
                new RectGripPoint(12, GripIdxExtLineR),
                new RectGripPoint(12, GripIdxDimLineCenter),
            };
        }

        public LinearAlignDimensionController(ICadPresentor cp, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {
        }

        public LinearAlignDimensionController(IFigure figure)
            : this(null, null, null, figure)
        {
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Grips are moved onto the figure's current geometry before the hit test, and the old
            // preview text is dropped so Redraw does not show the previous drag's text.
            Initialize();
            Update();
            _gstDimT = null;

            IViewHandler vh = m_view.ViewHandler;
            // The first grip that contains the cursor wins, so where grips overlap the order is
            // left, right, then center.
            for (int i = 0; i < _grips.Count; ++i)
            {
                if (_grips[i].Contains(vh, e.X, e.Y))
                {
                    SizeCatagory = _grips[i].TagIndex;
                    break;
                }
            }

            // If no grip was hit, a body move starts only when the figure itself is under the
            // cursor. Otherwise the grip drag is started.
            if (IsNotSizeControlling)
            {
                if (m_figure.HitTest(hitInfo, m_view.ViewHandler))
                {
                    CanBodyMove = true;
                }
            }
            else
            {
                OnSizeControlTriggered();
            }
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            UpdateGeometry(e);
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // The final geometry pass runs with endAction set, and that flag goes to SetSnapPoint.
            UpdateGeometry(e, true);

            AddAction();
            if (!CanAddAction)
                return;

            // The dimension text is a separate figure, so it needs its own undo action. A body
            // move adds a move action, while a grip drag swaps the original text for the preview
            // _gstDimT.
            TextFigure dimTOrg = DimText();
            if (dimTOrg != null)
            {
                if (CanBodyMove)
                {
                    CircuitDesignPresentor.Edit.EditHelper.AddMoveAction(m_selSvc, dimTOrg);
                }
                else
                {
                    var act = CircuitDesignPresentor.Edit.EditHelper.GetChangeGeomAction(m_selSvc, m_figureContainer, null, dimTOrg, _gstDimT);
                    if (act != null)
                        m_selSvc.AfterMouseUpActions.Add(act as GuiLabs.Undo.AbstractAction);
                }

            }

            // Clears the highlight that UpdateGeometry added for the original figure.
            if (m_view.HilightableFigures != null)
                m_view.HilightableFigures.Clear();
        }

        public override void Update()
        {
            // Children 0, 1 and 2 are read as line segments. The center grip goes on the dimension
            // line's midpoint, and the side grips go on the first endpoint of each extension line.
            CompoundFigure dimF = m_figure as CompoundFigure;
            if (dimF == null)
                return;

            ILineSegment l0 = dimF.Figures[0] as ILineSegment;
            _grips[GripIdxDimLineCenter].CenterPointX = l0.CenterX;
            _grips[GripIdxDimLineCenter].CenterPointY = l0.CenterY;

            ILineSegment l1 = dimF.Figures[1] as ILineSegment;
            _grips[GripIdxExtLineL].CenterPointX = l1.X1;
            _grips[GripIdxExtLineL].CenterPointY = l1.Y1;

            ILineSegment l2 = dimF.Figures[2] as ILineSegment;
            _grips[GripIdxExtLineR].CenterPointX = l2.X1;
            _grips[GripIdxExtLineR].CenterPointY = l2.Y1;

            _orgDimT = DimText();
        }

        public override void Redraw(Graphics graphics)
        {
            IViewHandler vh = m_view.ViewHandler;

            // Grips are drawn at all times. The ghost appears only while a drag is active, and the
            // preview text only during a grip drag (SizeCatagory >= 0).
            foreach (IGripPoint gp in _grips)
            {
                gp.Draw(graphics, vh);
            }

            if (IsControllingTriggered)
            {
                m_ghostFigure.HighlightDraw(graphics, vh, m_defaultPen, null);

                if (_gstDimT != null && SizeCatagory >= 0)
                    _gstDimT.HighlightDraw(graphics, vh, m_defaultPen, Brushes.Magenta);
            }
        }

        private void UpdateGeometry(MouseEventArgs e, bool endAction = false)
        {
            // A body move only shifts the ghost. A grip drag snaps the mouse point, recomputes the
            // three points and regenerates every ghost child.
            if(IsNotControllingTriggered) return;

            if (CanBodyMove)
            {
                MoveGhost();
                return;
            }

            SetSnapPoint(e.Location, endAction);

            CompoundFigure dimF = m_figure as CompoundFigure;
            CompoundFigure dimFghost = m_ghostFigure as CompoundFigure;
            if (dimFghost == null) return;

            dimF.ScaleFactor = (m_figure as CompoundFigure).ScaleFactor;

            // Highlights the original figure under the ghost while it is being edited.
            m_view.AddHilightableFigures(new List<IFigure>() { dimF, });
            SetPoints(SizeCatagory, m_snapMovePoint);

            // EditHelper returns the regenerated figures in the ghost's child order. Each one is
            // saved into the ghost child at the same index, so the list must hold at least as many
            // figures as the ghost has children.
            List<IFigure> figs = CircuitDesignPresentor.Edit.EditHelper.UpdateLinearAlignDimensionFigures(m_view, _bp, _sp, _ep);

            int n = dimFghost.Figures.Count;
            for (int j = 0; j < n; ++j)
            {
                dimFghost.Figures[j].Save(figs[j]);
            }

            // Fetches the text lazily when Update did not find it.
            if(_orgDimT == null)
                _orgDimT = DimText();

            double textHeight = DimTextHeight(_orgDimT);
            // The preview text is laid out along the ghost's dimension line at the original
            // height. Its "0.00" content is overwritten by CopyOrgFont whenever an original text
            // exists.
            _gstDimT = CircuitDesignPresentor.Edit.EditHelper.MakeDimensionText(
                m_view,
                 dimFghost.Figures[FigIdxLine] as ILineSegment,
                textHeight,
                "0.00");

            CopyOrgFont();
        }

        /// <summary>
        /// Copies the style, font family, fill color and text content of the original onto the
        /// preview. Height is left alone because it was already passed to MakeDimensionText.
        /// </summary>
        public void CopyOrgFont()
        {
            if (_gstDimT == null || _orgDimT == null)
                return;

            _gstDimT.FontStyle = _orgDimT.FontStyle;
            _gstDimT.FontFamilyName = _orgDimT.FontFamilyName;
            _gstDimT.FillColor = _orgDimT.FillColor;
            _gstDimT.Text = _orgDimT.Text;
        }

        /// <summary>
        /// The dragged grip decides which point follows the mouse, and the other two are read from
        /// the figure. For example, dragging the center grip to (10,5) with extension lines
        /// starting at (0,0) and (20,0) gives _sp=(0,0), _ep=(20,0) and _bp=(10,5).
        /// </summary>
        private void SetPoints(int grip, PointD mp)
        {
            CompoundFigure dimF = m_figure as CompoundFigure;
            if (dimF == null) return;

            ILineSegment l0 = dimF.Figures[0] as ILineSegment;
            ILineSegment l1 = dimF.Figures[1] as ILineSegment;
            ILineSegment l2 = dimF.Figures[2] as ILineSegment;

            if (grip == 0)
            {
                _sp.X = mp.X;
                _sp.Y = mp.Y;
                _ep.X = l2.X1;
                _ep.Y = l2.Y1;
                _bp.X = l0.X2;
                _bp.Y = l0.Y2;
            }
            else if (grip == 1)
            {
                _sp.X = l1.X1;
                _sp.Y = l1.Y1;
                _ep.X = mp.X;
                _ep.Y = mp.Y;
                _bp.X = l0.X2;
                _bp.Y = l0.Y2;
            }
            else
            {
                _sp.X = l1.X1;
                _sp.Y = l1.Y1;
                _ep.X = l2.X1;
                _ep.Y = l2.Y1;
                _bp.X = mp.X;
                _bp.Y = mp.Y;
            }

            // Only plain Shift counts, so Shift combined with Ctrl does not. It applies only to
            // the side grips: MakeOrthogonal adjusts the line _sp→_ep, isExLineR tells it which
            // end was dragged, and both adjusted ends are copied back.
            if ((Control.ModifierKeys == Keys.Shift) && (grip == GripIdxExtLineL || grip == GripIdxExtLineR))
            {
                bool isExLineR = (grip == GripIdxExtLineR);

                LineSegment orgLine = new LineSegment(_sp, _ep);
                CircuitDesignPresentor.Edit.EditHelper.MakeOrthogonal(orgLine, isExLineR);
                _sp.X = orgLine.X1;
                _sp.Y = orgLine.Y1;
                _ep.X = orgLine.X2;
                _ep.Y = orgLine.Y2;
            }
        }

        /// <summary>
        /// The text id is the second part of a Tag of the form "a;b". A null Tag, a Tag without a
        /// ';', a Tag with more than one ';' or an empty second part all give null. For example,
        /// "abc;def" looks up "def" in the container.
        /// </summary>
        private TextFigure DimText()
        {
            string tag = "";
            if (m_figure.Tag != null)
                tag = m_figure.Tag.ToString();

            string[] tags = tag.Split(';');
            string dupId = "";
            if (tags.Length == 2)
                dupId = tags[1];

            TextFigure t = null;
            if (!string.IsNullOrEmpty(dupId))
                t = m_figureContainer.FindFigure(dupId) as TextFigure;
            return t;
        }

        /// <summary>
        /// Falls back to a height of 2.5 when there is no text figure.
        /// </summary>
        private double DimTextHeight(TextFigure dimT)
        {
            if (dimT != null)
                return dimT.Height;
            else
                return 2.5;
        }
    }
}
