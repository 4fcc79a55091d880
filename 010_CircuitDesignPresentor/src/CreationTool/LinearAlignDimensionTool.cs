/*
 * Builds a linear aligned dimension from three left clicks: the first sets the start point, the
 * second the end point, and the third the offset at which the dimension is placed. The base class
 * click counter selects the stage in every handler. Mouse moves rebuild the preview figures (base
 * segment, two guide segments, two arrows and the measurement text), and Redraw paints them as
 * ghosts. Execute turns the current figures into a compound figure plus a text figure and records
 * both as one undoable transaction. Points snap to the snap controller's point when one exists.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using Lemonade.Symbol.LinearAlignLocal; (no file declares this namespace)
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using ZenbeNex.Command;
using CircuitDesignPresentor.Edit;
using CircuitDesignPackage.Connectivity;
using DevExpress.XtraEditors;
using CircuitDesignPackage.Setting;
using System.Windows;
namespace CircuitDesignPresentor.CreationTool
{
    public class LinearAlignDimensionTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// _p1 and _p2 hold the measured start and end points; _movePoint is overwritten on every
        /// mouse move and reused for the preview.
        /// </summary>
        private PointD _p1, _p2, _movePoint;

        //가이드라인
        private SegmentFigure _ls,
                             _lls,
                             _rls;

        //화살표
        private FillPolylineFigure _af1,
                                  _af2;

        //텍스트
        private TextFigure _dt;

        /// <summary>
        /// The note graphics are built once here and drawn on every Redraw, whatever the click
        /// stage.
        /// </summary>
        private List<NoteGraphics> _ngs;
        public LinearAlignDimensionTool(ICircuitDesign design)
            : base(design)
        {
            _movePoint = new PointD(0, 0);
            _p1 = new PointD(0, 0);
            _p2 = new PointD(0, 0);

            _ls = new SegmentFigure(0, 0, 0, 0);
            _lls = new SegmentFigure(0, 0, 0, 0);
            _rls = new SegmentFigure(0, 0, 0, 0);

            // A default ProjectSetting stands in when the design has no project or the project has
            // no setting.
            ProjectSetting setting = new ProjectSetting();
            if (_design.Project != null && _design.Project.Setting != null)
            {
                setting = _design.Project.Setting;
            }

            _ngs = NoteCreator.Create(setting, LocalizationPackage.MenuStrings.Command_LinearDimension, false);
        }

        #region IController 멤버

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // The counter moves before the stage checks, so each click runs only the branch that
            // matches the new count.
            IncreaseClickCounter();

            if (IsOneClick)
            {
                //첫번째 클릭
                SetPoint(e.Location, ref _p1);
                if (this._snapController.ExistSnapPoint)
                {
                    _p1.X = _snapController.SnapPointX;
                    _p1.Y = _snapController.SnapPointY;
                }

                _ls = new SegmentFigure(_p1, _p1);
            }

            if (IsTwoClick)
            {
                //두번째 클릭
                SetPoint(e.Location, ref _p2);


                // With Shift held, the segment is forced orthogonal and its adjusted end becomes
                // _p2, so a snap point is ignored.
                if (Control.ModifierKeys == Keys.Shift)
                {
                    _ls = new SegmentFigure(_p1, _p2);
                    EditHelper.MakeOrthogonal(_ls, true);
                    _p2.X = _ls.X2;
                    _p2.Y = _ls.Y2;
                }
                else
                {
                    // Without Shift or a snap, _p2 keeps the raw position and _ls stays as the
                    // last move preview built it; UpdateDimensionFigures rebuilds _ls before it is
                    // drawn again.
                    if (this._snapController.ExistSnapPoint)
                    {
                        _p2.X = _snapController.SnapPointX;
                        _p2.Y = _snapController.SnapPointY;
                        _ls = new SegmentFigure(_p1, _p2);
                    }
                }
            }

            if (IsThreeClick)
            {
                //세번째 이후 클릭
                PointD mp = new PointD(0, 0);
                SetPoint(e.Location, ref mp);
                if (this._snapController.ExistSnapPoint)
                {
                    mp.X = _snapController.SnapPointX;
                    mp.Y = _snapController.SnapPointY;
                }

                // The text is measured from the _ls that UpdateDimensionFigures has just rebuilt,
                // so it matches the committed geometry.
                UpdateDimensionFigures(mp);
                _dt = EditHelper.MakeDimensionText(_design.Presentor.View, _ls, 2.5, "0.00");

                Execute();
            }

        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {
            _mouseHoverDetector.SetMouseMovePosition(e.X, e.Y);

            SetPoint(e.Location, ref _movePoint);

            if (IsOneClick)
            {
                if (Control.ModifierKeys == Keys.Shift)
                {
                    _ls = new SegmentFigure(_p1, _movePoint);
                    EditHelper.MakeOrthogonal(_ls,true);
                }
                else
                {
                    if (this._snapController.ExistSnapPoint)
                    {
                        _movePoint.X = _snapController.SnapPointX;
                        _movePoint.Y = _snapController.SnapPointY;
                    }
                    _ls = new SegmentFigure(_p1, _movePoint);
                }

                _dt = EditHelper.MakeDimensionText(_design.Presentor.View, _ls, 2.5, "0.00");
            }

            if (IsTwoClick)
            {
                if (this._snapController.ExistSnapPoint)
                {
                    _movePoint.X = _snapController.SnapPointX;
                    _movePoint.Y = _snapController.SnapPointY;
                }

                // After the second click, moving the cursor chooses the offset side and distance;
                // the guides and arrows are rebuilt from the fixed _p1 and _p2.
                UpdateDimensionFigures(_movePoint);
                _dt = EditHelper.MakeDimensionText(_design.Presentor.View, _ls, 2.5, "0.00");
            }

            // The snap controller is re-initialised only after the redraw, so the ExistSnapPoint
            // checks above read the state left by the previous move.
            _design.Presentor.View.UpdateDynamicView();
            _snapController.Init(e.X, e.Y);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter commits the preview from the last mouse move. If the cursor has not moved
                // since the second click, the arrows are still null and Execute records nothing.
                if (IsTwoClick)
                {
                    Execute();
                }
            }
        }

        #endregion

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            // The shared pen is switched to the colour complementary to the surface for the ghosts
            // and restored at the end, so other users of _defaultPen keep their colour.
            Color complementColor = GraphicsHelper.GetComplementaryColor(_design.Presentor.View.SurfaceColor);
            Color penColor = _defaultPen.Color;
            _defaultPen.Color = complementColor;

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

            _defaultPen.Color = penColor;
        }

        private void Execute()
        {
            // The compound figure is queued before the text, and both actions go into one
            // transaction, so a single undo removes the whole dimension.
            List<AbstractAction> actions = new List<AbstractAction>();

            IFigureContainer figCtnr = _design.Presentor.FigureContainer;
            ISelectionService selService = _design.Presentor.SelectionService;

            CompoundFigure cf = MakeLinearAlignDimFigure();

            if (cf == null) return;
            actions.Add(new CreateFigureAction(cf, figCtnr, selService));
            actions.Add(new CreateFigureAction(_dt, figCtnr, selService));

            using (Transaction.Create(_design.ActionManager))
            {
                foreach (var a in actions)
                {
                    _design.ActionManager.RecordAction(a);
                }
            }

            // After recording, the whole view is re-rendered and the tool hands control back to
            // selection mode.
            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();
        }

        private CompoundFigure MakeLinearAlignDimFigure()
        {
            // Null arrows mean no offset has been previewed yet; returning null makes Execute stop
            // without recording anything.
            if (_af1 == null | _af2 == null) return null;
            List<IFigure> fs = new List<IFigure> { _ls,_lls,_rls,_af1,_af2 };

            Color complementColor = GraphicsHelper.GetComplementaryColor(_design.Presentor.View.SurfaceColor);
            _af1.FillColor = complementColor;
            _af2.FillColor = complementColor;
            // The tag joins "LinearAlign;" with the text figure's unique name, which ties the
            // compound to the separately created text figure.
            CompoundFigure cf = new CompoundFigure(fs)
            {
                Tag = "LinearAlign;" + _dt.UniqueName
            };

            return cf;
        }

        private bool IsOneClick { get { return _clickCounter == 0; } }//첫번째 클릭 이후 상태
        private bool IsTwoClick { get { return _clickCounter == 1; } }//두번째 클릭 이후 상태
        private bool IsThreeClick { get { return _clickCounter == 2; } }//세번째 클릭 이후 상태

        private void UpdateDimensionFigures(PointD mp)
        {
            // The helper's list is read by position: base segment, left guide, right guide, then
            // the two arrows. An element of another type becomes null through the as cast.
            List<IFigure> figs = EditHelper.UpdateLinearAlignDimensionFigures(_design.Presentor.View, mp, _p1, _p2);
            _ls = figs[0] as SegmentFigure;
            _lls = figs[1] as SegmentFigure;
            _rls = figs[2] as SegmentFigure;

            _af1 = figs[3] as FillPolylineFigure;
            _af2 = figs[4] as FillPolylineFigure;
        }
    }
}
