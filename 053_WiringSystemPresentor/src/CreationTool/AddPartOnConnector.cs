/*
 * Lets the user place a part figure on a connector, with its slot, cavity and sub-figure data, by
 * moving it with the mouse and committing it with a left click. The constructor records the
 * connector figure's center as the block point and the top-left corner of each cavity figure. It
 * then attaches the figure to a center-point mover that follows the mouse. Space cycles the figure
 * through 0, 90, 180 and 270 degrees using a cache of rotated copies, and the plus and minus keys
 * scale it about its center. A left click executes PartAdditionOnConnector, shows a message when a
 * cover or lever sub-material is present and returns the view to selection mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Model;
// using WiringSystem.Model.ConnectingPart; (no file declares this namespace)
using WiringSystem.Model.Foundation;
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Model.TerminalTypes; (no file declares this namespace)
// using WiringSystem.Model.TerminalTypes.Transitions; (no file declares this namespace)
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.CompositeAction;
using System.Drawing;
using DevExpress.XtraEditors;
using System.Diagnostics;
// using WiringSystem.Presentor.FigureControl; (no file declares this namespace)

namespace WiringSystem.Presentor.CreationTool
{
    public class AddPartOnConnector<T> : CreateHarnessTool, IController where T : TopologyItem
    {
        private readonly PartAdditionInfo _mAdditionInfo;
        private readonly IFigureMover _mFigureMover;
        private readonly SolidBrush _mBrush;
        private readonly PointD _mFixPoint;
        private readonly IDictionary<int, double> _mAngleMap;
        private readonly IDictionary<int, IFigure> _mRotateFigureMap;
        private readonly IFigure _mInitFigure;
        List<SubMaterialInfo> m_submaterials;
        private int _mRotationAngleCounter = 0;
        private readonly PartAssignment _mParentAssignment;

        private readonly List<IFigure> _mSubFigures;
        private readonly List<PartAdditionInfo> _mSlotInfos;
        private readonly List<PartAdditionInfo> _mCavityInfos;
        PointD _mConnBlockPoint;
        PointD[] _mCavityBlockPoint;

        public AddPartOnConnector(IHarnessDesign design, PartAdditionInfo additionInfo, List<SubMaterialInfo> submaterials, 
            List<IFigure> subFigures, List<PartAdditionInfo> slotInfos, List<PartAdditionInfo> cavityPartInfos, PartAssignment parentAssignment)
            : base(design)
        {
            // Checked only in debug builds; release builds skip these checks.
            Debug.Assert(additionInfo.OwnerId != null);
            Debug.Assert(additionInfo.AssignmentItem != null);
            Debug.Assert(additionInfo.AssignmentFigure != null);

            _mAdditionInfo = additionInfo;

            // Taken before any mouse movement, so it marks where the connector figure sat when the
            // tool opened. This point, not the figure's later position, is passed to the addition
            // action.
            _mConnBlockPoint = new PointD(_mAdditionInfo.AssignmentFigure.FitBox.CenterX, _mAdditionInfo.AssignmentFigure.FitBox.CenterY);
            _mCavityBlockPoint = new PointD[cavityPartInfos.Count];
            for (int i = 0; i < cavityPartInfos.Count; i++)
            {
                // Cavity points use the fit box's top-left corner, unlike the connector point,
                // which uses the center.
                _mCavityBlockPoint[i] = new PointD(cavityPartInfos[i].AssignmentFigure.FitBox.Left, cavityPartInfos[i].AssignmentFigure.FitBox.Top);     
            }
            _mFigureMover = new CenterPointFigureMover(design.Presentor.View, _mAdditionInfo.AssignmentFigure);

            // Stored as key 0 of the rotation cache, and every rotated copy is computed from it.
            _mInitFigure = _mFigureMover.Figure;
            _mFixPoint = PointD.Empty;
            _mBrush = GraphicsFactory.GetSolidBrush("AddPartOnConnector");
            _mAngleMap = GetAngleMap();
            _mRotateFigureMap = new Dictionary<int, IFigure> 
            {
                { 0, _mInitFigure },
            };

            m_submaterials = submaterials; 
            _mParentAssignment = parentAssignment;

            _mSubFigures = subFigures;
            _mCavityInfos = cavityPartInfos;
            _mSlotInfos = slotInfos;
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            // Right and middle clicks are ignored and leave the counter untouched.
            if (e.Button != MouseButtons.Left)
                return;


            // From the idle value -1, a click makes the counter 0, the only value CanCreate
            // accepts.
            IncreaseClickCounter();

            // Selection mode is restored here when the counter is not 0, but the action below
            // still executes.
            if (!CanCreate)
                Design.Presentor.View.RestoreSelectionMode();

            PartAdditionOnConnector<T> action = new PartAdditionOnConnector<T>(Design, _mAdditionInfo,
                _mSlotInfos, _mCavityInfos, _mConnBlockPoint, _mSubFigures, m_submaterials, _mParentAssignment);
            action.Execute();

            bool isCoverOrLever = false;
            // The flag is set when any sub-material has either type. A null list would throw here,
            // after the action has already run.
            foreach (var sub in m_submaterials)
            {
                if (sub.Type == "SUB_COVER" || sub.Type == "SUB_LEVER")
                    isCoverOrLever = true;
            }

            if (isCoverOrLever)
                XtraMessageBox.Show("성형 보정길이 확인하세요.", "커버/레버 적용");

            // Reset to -1 so the next click starts again from idle.
            InitClickCounter();
            Design.Presentor.View.RenderAll(false);
            Design.Presentor.View.RestoreSelectionMode();
          
        }
        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }
        public void OnMouseMove(MouseEventArgs e)
        {
            if (CanDraw)
            {
                PointD fixPoint = _mFixPoint;
                // The fix point is only ever assigned PointD.Empty in this class, so following the
                // mouse depends on that value reporting IsEmpty.
                if (fixPoint.IsEmpty)
                {
                    _mFigureMover.Move(e.Location);
                }
                Design.Presentor.View.UpdateDynamicView();
            }
        }
        public void OnMouseUp(MouseEventArgs e)
        {
        }
        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                // The counter goes 1, 2, 3 and then back to 0, so four presses return the figure
                // to its unrotated shape.
                IncreaseRotationCounter();
                SetRotationFigure(_mRotationAngleCounter);
                Design.Presentor.View.UpdateDynamicView();
            }
            else if (e.KeyCode == Keys.Return)
            {
                PointD fixPoint = _mFixPoint;
                // With the fix point held at PointD.Empty, this branch commits only if that value
                // reports not empty. When it does commit, it runs PartAdditionOnTopolgy rather
                // than the connector action.
                if (!fixPoint.IsEmpty)
                {
                    PartAdditionOnTopolgy<T> action = new PartAdditionOnTopolgy<T>(Design, _mAdditionInfo);
                    action.Execute();

                    InitClickCounter();
                    Design.Presentor.View.RenderAll(false);
                    Design.Presentor.View.RestoreSelectionMode();
                }
            }
            else if (e.KeyCode == Keys.Add)
            {
                // Each press multiplies the size by 1.1 and the minus key by 0.9, so one press of
                // each leaves 0.99 of the starting size.
                SetScaleFigure(1.1f);
                Design.Presentor.View.UpdateDynamicView();
            }
            else if (e.KeyCode == Keys.Subtract)
            {
                SetScaleFigure(0.9f);
                Design.Presentor.View.UpdateDynamicView();
            }
        }

        public void Update()
        {

        }

        public void Redraw(Graphics graphics)
        {
            if (CanDraw)
            {
                // Draws whichever figure the addition info currently holds, which rotation and
                // scaling replace.
                _mAdditionInfo.AssignmentFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, _mBrush);
            }
        }

        public override bool CanDraw
        {
            // The counter starts at -1 and is reset to -1 after each addition, so this test passes
            // in every state the class sets.
            get { return m_clickCounter >= -1; }
        }

        private bool CanCreate
        {
            get { return m_clickCounter == 0; }
        }

        /// <summary>
        /// There is no entry for 0, because counter 0 is served by the unrotated figure already in
        /// the rotation cache.
        /// </summary>
        private static IDictionary<int, double> GetAngleMap()
        {
            var map = new Dictionary<int, double>
            {
                { 1, 90 },
                { 2, 180 },
                { 3, 270 },
            };

            return map;
        }

        private void IncreaseRotationCounter()
        {
            if (_mRotationAngleCounter >= 3)
            {
                _mRotationAngleCounter = 0;
            }
            else
            {
                _mRotationAngleCounter++;
            }
        }

        private void SetRotationFigure(int rotationCounter)
        {
            IFigure figure;
            // Rotated copies are built lazily, once per angle, about the mover's MovePoint at the
            // moment that angle is first requested. Later requests reuse the cached copy even if
            // the figure has moved since.
            if (_mRotateFigureMap.ContainsKey(rotationCounter) == false)
            {
                IFigure initFigure = _mRotateFigureMap[0];
                _mRotateFigureMap.Add(_mRotationAngleCounter,
                                       initFigure.RotateAt(_mAngleMap[rotationCounter],
                                                           _mFigureMover.MovePoint));
            }
            figure = _mRotateFigureMap[rotationCounter];
            // The new figure replaces the one in both the addition info and the mover, so drawing,
            // moving and committing all use it.
            _mAdditionInfo.AssignmentFigure = figure;
            _mFigureMover.Figure = figure;
        }

        private void SetScaleFigure(float scaleFactor)
        {
            // Scales about the current fit-box center, so a box 100 wide centered at (50, 50)
            // becomes 110 wide and keeps its center.
            double centerX = _mAdditionInfo.AssignmentFigure.FitBox.CenterX;
            double centerY = _mAdditionInfo.AssignmentFigure.FitBox.CenterY;

            IFigure Figure = _mAdditionInfo.AssignmentFigure.ScaleAt(scaleFactor, new PointD(centerX, centerY));
            _mAdditionInfo.AssignmentFigure = Figure;
            _mFigureMover.Figure = Figure;
        }
    }
}
