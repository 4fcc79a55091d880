/*
 * Creates an aligned linear dimension in three clicks: the first two pick the measured points and
 * the third the offset where the dimension sits. Between clicks, mouse moves rebuild preview
 * figures. First this is a line from the first point to the cursor. After the second click it is
 * the full set of three segments and two arrowheads from
 * EditHelper.UpdateLinearAlignDimensionFigures, plus a text figure for the length. Execute groups
 * segments and arrows into a compound tagged with the text's unique name and records compound and
 * text as two creations in one undoable transaction.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Edit;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Setting;
using LocalizationPackage;
using ZenbeNex.View;

namespace CircuitDesignPresentor.CreationTool
{
    public class LinearAlignDimensionTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// The two measured points; UpdateDimensionFigures derives all dimension geometry from them
        /// and the offset point.
        /// </summary>
        PointD _p1;
        PointD _p2;
        PointD _movePoint;
        /// <summary>
        /// Dimension segments and arrows, in the order EditHelper.UpdateLinearAlignDimensionFigures
        /// returns them: three segments, then two arrows.
        /// </summary>
        SegmentFigure _ls;
        SegmentFigure _lls;
        SegmentFigure _rls;
        FillPolylineFigure _af1;
        FillPolylineFigure _af2;
        /// <summary>
        /// Text showing the measured length, recorded as a separate figure.
        /// </summary>
        TextFigure _dt;
        List<NoteGraphics> _ngs;

        public LinearAlignDimensionTool(ICircuitDesign design) : base(design)
        {
            _movePoint = new PointD(0, 0);
            _p1 = new PointD(0, 0);
            _p2 = new PointD(0, 0);
            // Zero-length segments give the previews something to draw before any click.
            _ls = new SegmentFigure(0, 0, 0, 0);
            _lls = new SegmentFigure(0, 0, 0, 0);
            _rls = new SegmentFigure(0, 0, 0, 0);
            ProjectSetting setting = new ProjectSetting();
            if (_design.Project != null && _design.Project.Setting != null) { setting = _design.Project.Setting; }
            _ngs = NoteCreator.Create(setting, MenuStrings.LinearAlignDimensionCreation);
        }

        #region IController Members

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left) return;

            IncreaseClickCounter();

            // Highlighted figures are cleared before each click is handled.
            if (_design.Presentor.View.HilightableFigures != null) _design.Presentor.View.HilightableFigures.Clear();

            if (IsOneClick)
            {
                SetPoint(e.Location, ref _p1);
                if (_snapController.ExistSnapPoint)
                {
                    _p1.X = _snapController.SnapPointX;
                    _p1.Y = _snapController.SnapPointY;
                }
                // A zero-length line sits at the first point until the mouse moves.
                _ls = new SegmentFigure(_p1, _p1);
            }

            if (IsTwoClick)
            {
                SetPoint(e.Location, ref _p2);

                // With Shift alone, the line is straightened and the second point takes its end.
                // Without Shift, a snap point replaces the second point. Otherwise the line keeps
                // the shape left by the last mouse move.
                if (ModifierKeys == Keys.Shift)
                {
                    _ls = new SegmentFigure(_p1, _p2);
                    EditHelper.MakeOrthogonal(_ls, true);
                    _p2.X = _ls.X2;
                    _p2.Y = _ls.Y2;
                }
                else
                {
                    if (_snapController.ExistSnapPoint)
                    {
                        _p2.X = _snapController.SnapPointX;
                        _p2.Y = _snapController.SnapPointY;
                        _ls = new SegmentFigure(_p1, _p2);
                    }
                }
            }

            if (IsThreeClick)
            {
                PointD p3 = new PointD(0, 0);
                SetPoint(e.Location, ref p3);

                if (_snapController.ExistSnapPoint)
                {
                    p3.X = _snapController.SnapPointX;
                    p3.Y = _snapController.SnapPointY;
                }

                if (_design.Presentor.View.HilightableFigures != null) _design.Presentor.View.HilightableFigures.Clear();

                UpdateDimensionFigures(p3);
                // The text is rebuilt from the final dimension line before recording.
                _dt = EditHelper.MakeDimensionText(_design.Presentor.View, _ls, 2.5, "0.00");
                Execute();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e) { }

        public void OnMouseMove(MouseEventArgs e)
        {
            _mouseHoverDetector.SetMouseMovePosition(e.X, e.Y);
            SetPoint(e.Location, ref _movePoint);
            if (IsOneClick)
            {
                // Before the second click, the line runs from the first point to the cursor. It is
                // straightened under Shift or ends at a snap point otherwise, and its length text
                // is refreshed on each move.
                if (ModifierKeys == Keys.Shift)
                {
                    _ls = new SegmentFigure(_p1, _movePoint);
                    EditHelper.MakeOrthogonal(_ls, true);
                }
                else
                {
                    if (_snapController.ExistSnapPoint)
                    {
                        _movePoint.X = _snapController.SnapPointX;
                        _movePoint.Y = _snapController.SnapPointY;
                    }

                    _ls = new SegmentFigure(_p1, _movePoint);
                }
                _dt = EditHelper.MakeDimensionText(_design.Presentor.View, _ls, 2.5, "0.00");
            }

            // After the second click, the cursor acts as the offset point, so the whole dimension
            // is regenerated on each move.
            if (IsTwoClick)
            {
                if (_snapController.ExistSnapPoint)
                {
                    _movePoint.X = _snapController.SnapPointX;
                    _movePoint.Y = _snapController.SnapPointY;
                }

                UpdateDimensionFigures(_movePoint);
                _dt = EditHelper.MakeDimensionText(_design.Presentor.View, _ls, 2.5, "0.00");
            }

            _design.Presentor.View.UpdateDynamicView();
            // The snap controller is reset for the new cursor position; snap points it finds are
            // read on the next click or move.
            _snapController.Init(e.X, e.Y);
        }

        public void OnMouseUp(MouseEventArgs e) { }
        #endregion

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter after the second click records the dimension at the last move's offset. If
                // no move has produced arrowheads yet, Execute records nothing.
                if (IsTwoClick)
                {
                    Execute();
                }
            }
        }

        public void Update() { }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            Color gColor = GraphicsHelper.GetComplementaryColor(_design.Presentor.View.SurfaceColor);
            Color defaultPenColor = _defaultPen.Color;
            _defaultPen.Color = gColor;

            // Before the second click only the line and its text are previewed; afterwards all
            // five parts and the text are.
            if (IsOneClick)
            {
                DrawGhost(graphics, _ls, _defaultPen);
                DrawGhost(graphics, _dt, _defaultPen, Brushes.Magenta);
            }

            if (IsTwoClick)
            {
                DrawGhost(graphics, _ls, _defaultPen);
                DrawGhost(graphics, _lls, _defaultPen);
                DrawGhost(graphics, _rls, _defaultPen);
                DrawGhost(graphics, _af1, _defaultPen);
                DrawGhost(graphics, _af2, _defaultPen);
                DrawGhost(graphics, _dt, _defaultPen, Brushes.Magenta);
            }

            _defaultPen.Color = defaultPenColor;
        }

        private void Execute()
        {
            List<AbstractAction> actions = new List<AbstractAction>();

            IFigureContainer fc = _design.Presentor.FigureContainer;
            ISelectionService ss = _design.Presentor.SelectionService;

            // Null when the arrowheads are missing, and then nothing is recorded.
            CompoundFigure f = MakeLinearAlignDimFigure();
            if (f == null) return;

            var cfa0 = new CreateFigureAction(f, fc, ss);
            actions.Add(cfa0);
            // The text is created as its own figure rather than inside the compound; the
            // compound's tag holds its unique name to link them.
            var cfa1 = new CreateFigureAction(_dt, fc, ss);
            actions.Add(cfa1);

            // One transaction makes both creations a single undo step.
            using (Transaction.Create(_design.ActionManager))
            {
                foreach (AbstractAction aa in actions)
                {
                    _design.ActionManager.RecordAction(aa);
                }
            }

            _design.Presentor.View.RenderAll();
            _design.Presentor.View.RestoreSelectionMode();
        }

        /// <summary>
        /// Creates Linear Align Dimension Figure.
        /// </summary>
        private CompoundFigure MakeLinearAlignDimFigure()
        {
            if (_af1 == null || _af2 == null) return null;
            List<IFigure> figures = new List<IFigure> { _ls, _lls, _rls, _af1, _af2 };
            // All five parts get the background's complementary colour as stroke, and the arrows
            // also as fill, so they contrast with the current surface.
            Color complementColor = GraphicsHelper.GetComplementaryColor(_design.Presentor.View.SurfaceColor);
            _af1.FillColor = complementColor;
            _af2.FillColor = complementColor;
            foreach (IFigure figure in figures)
            {
                figure.StrokeColor = complementColor;
            }

            var compF = new CompoundFigure(figures);
            // For example, a text whose unique name is T1 gives the tag "LinearAlign;T1".
            compF.Tag = "LinearAlign;" + _dt.UniqueName;

            return compF;
        }

        bool IsOneClick { get { return _clickCounter == 0; } }
        bool IsTwoClick { get { return _clickCounter == 1; } }
        bool IsThreeClick { get { return _clickCounter == 2; } }

        /// <summary>
        /// Update the Dimension Figures with the mouse position.
        /// </summary>
        private void UpdateDimensionFigures(PointD mp)
        {
            // This relies on the helper returning at least five figures in this order. A part of
            // another type becomes null through the as cast, and a null arrow makes
            // MakeLinearAlignDimFigure return null.
            List<IFigure> figures = EditHelper.UpdateLinearAlignDimensionFigures(_design.Presentor.View, mp, _p1, _p2);
            _ls = figures[0] as SegmentFigure;
            _lls = figures[1] as SegmentFigure;
            _rls = figures[2] as SegmentFigure;
            _af1 = figures[3] as FillPolylineFigure;
            _af2 = figures[4] as FillPolylineFigure;
        }
    }
}
