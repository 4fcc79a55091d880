/*
 * Lets the user place a part figure on a topology item and commit it as a PartAdditionOnTopolgy
 * action. One constructor attaches the figure to a center-point mover that follows the mouse and
 * commits on a left click. The other pins the figure at a fix point through FixPointFigureMover,
 * so mouse motion does not move it and Enter also commits. Space cycles rotations of 0, 90, 180
 * and 270 degrees from a cache of copies built from the starting figure. Plus and minus scale the
 * current figure and every cached copy alike. After a commit the click counter is reset and the
 * view returns to selection mode.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Model;
using WiringSystem.Presentor.CompositeAction;
using System.Drawing;
using WiringSystem.Model.Topology;
using System.Diagnostics;

namespace WiringSystem.Presentor.CreationTool
{
    public class AddPartOnTopologyTool<T> : CreateHarnessTool, IController where T : TopologyItem
    {
        private readonly PartAdditionInfo m_additionInfo;
        private readonly IFigureMover m_figureMover;
        private readonly SolidBrush m_brush;
        private readonly PointD m_fixPoint;
        private readonly IDictionary<int, double> m_angleMap;
        private readonly IDictionary<int, IFigure> m_rotateFigureMap;
        private readonly IFigure m_initFigure;
        private int m_rotationAngleCounter = 0;
        

        public AddPartOnTopologyTool(IHarnessDesign design, PartAdditionInfo additionInfo)
            : base(design)
        {
            // Debug-only checks; release builds skip them.
            Debug.Assert(additionInfo.OwnerId != null);
            Debug.Assert(additionInfo.AssignmentItem != null);
            Debug.Assert(additionInfo.AssignmentFigure != null);

            m_additionInfo = additionInfo;
            m_figureMover = new CenterPointFigureMover(design.Presentor.View, m_additionInfo.AssignmentFigure);

            // Kept as the unrotated key 0 of the rotation cache; every rotated copy is derived
            // from it.
            m_initFigure = m_figureMover.Figure;
            m_fixPoint = PointD.Empty;
            m_brush = GraphicsFactory.GetSolidBrush("AddPartOnTopologyTool");
            m_angleMap = GetAngleMap();
            m_rotateFigureMap = new Dictionary<int, IFigure> 
            {
                { 0, m_initFigure },
            };
        }

        public AddPartOnTopologyTool(IHarnessDesign design, PartAdditionInfo additionInfo, PointD fixPoint)
            : base(design)
        {
            Debug.Assert(additionInfo.OwnerId != null);
            Debug.Assert(additionInfo.AssignmentItem != null);
            Debug.Assert(additionInfo.AssignmentFigure != null);

            m_additionInfo = additionInfo;
            m_fixPoint = fixPoint;
            // Built from the figure's fit-box center and the fix point. With a non-empty fix point
            // OnMouseMove never calls Move, so the placement stays where this mover puts it.
            m_figureMover = new FixPointFigureMover(
                m_additionInfo.AssignmentFigure,
                new PointD(m_additionInfo.AssignmentFigure.FitBox.CenterX, m_additionInfo.AssignmentFigure.FitBox.CenterY),
                m_fixPoint);
            m_initFigure = m_figureMover.Figure;
            m_brush = GraphicsFactory.GetSolidBrush("AddPartOnTopologyTool");
            m_angleMap = GetAngleMap();
            m_rotateFigureMap = new Dictionary<int, IFigure> 
            {
                { 0, m_initFigure },
            };
        }

        /// <summary>
        /// Returns the base class's m_startPoint, which starts as PointD.Empty and is not assigned
        /// in this class.
        /// </summary>
        public PointD startPoint()
        {
            return m_startPoint;
        }
        
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // The counter goes from -1 to 0 on the first left click, the only value CanCreate
            // accepts.
            IncreaseClickCounter();

            // When the counter is not 0, selection mode is restored early, yet the addition still
            // executes below.
            if (!CanCreate)
                Design.Presentor.View.RestoreSelectionMode();
            
            PartAdditionOnTopolgy<T> action = new PartAdditionOnTopolgy<T>(Design, m_additionInfo);
            action.Execute();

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
                PointD fixPoint = m_fixPoint;
                // Only the first constructor leaves the fix point empty, so only that tool's
                // figure follows the cursor. With a fix point the view is still refreshed.
                if (fixPoint.IsEmpty)
                {
                    m_figureMover.Move(e.Location);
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
                IncreaseRotationCounter();
                SetRotationFigure(m_rotationAngleCounter);
                Design.Presentor.View.UpdateDynamicView();
            }
            else if (e.KeyCode == Keys.Return)
            {
                PointD fixPoint = m_fixPoint;
                // Enter commits only for a tool built with a fix point; a tool from the first
                // constructor ignores it.
                if (!fixPoint.IsEmpty)
                {
                    PartAdditionOnTopolgy<T> action = new PartAdditionOnTopolgy<T>(Design, m_additionInfo);
                    action.Execute();

                    InitClickCounter();
                    Design.Presentor.View.RenderAll(false);
                    Design.Presentor.View.RestoreSelectionMode();
                }
            }
            else if (e.KeyCode == Keys.Add)
            {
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
                m_additionInfo.AssignmentFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, m_brush);
            }
        }
        public override bool CanDraw
        {
            // The counter starts at -1 and is reset to -1 after each commit, so the highlight is
            // drawn in every state this class sets.
            get { return m_clickCounter >= -1; }
        }

        private bool CanCreate
        {
            get { return m_clickCounter == 0; }
        }

        private IDictionary<int, double> GetAngleMap()
        {
            var map = new Dictionary<int, double>
            {
                { 1, 90 },
                { 2, 180 },
                { 3, 270 },
            };

            return map;
        }

        /// <summary>
        /// Wraps after 3, so from the start the counters run 1, 2, 3, 0.
        /// </summary>
        private void IncreaseRotationCounter()
        {
            if (m_rotationAngleCounter >= 3)
            {
                m_rotationAngleCounter = 0;
            }
            else
            {
                m_rotationAngleCounter++;
            }
        }

        private void SetRotationFigure(int rotationCounter)
        {
            IFigure figure;
            if (m_rotateFigureMap.ContainsKey(rotationCounter) == false)
            {
                IFigure initFigure = m_rotateFigureMap[0];
                // Keyed by the field, which equals the argument on every call, since OnKeyDown
                // passes the field itself.
                m_rotateFigureMap.Add(m_rotationAngleCounter, 
                                       initFigure.RotateAt(m_angleMap[rotationCounter],
                                                           m_figureMover.MovePoint));
            }
            figure = m_rotateFigureMap[rotationCounter];
			m_additionInfo.AssignmentFigure = figure;
            m_figureMover.Figure = figure;
        }

        private void SetScaleFigure(float scaleFactor)
        {
            // For example, factor 0.9 on a figure 200 wide centered at (0, 0) gives one 180 wide,
            // still centered at (0, 0).
            double centerX = m_additionInfo.AssignmentFigure.FitBox.CenterX;
            double centerY = m_additionInfo.AssignmentFigure.FitBox.CenterY;
            
            IFigure Figure = m_additionInfo.AssignmentFigure.ScaleAt(scaleFactor,new PointD(centerX,centerY));
            // The keys are copied first, because assigning through the indexer while enumerating
            // the dictionary's own key collection would invalidate the enumeration.
            var keys = new List<int>(m_rotateFigureMap.Keys);
            foreach (int key in keys)
            {
                IFigure cached = m_rotateFigureMap[key];
                // The current angle's entry takes the figure just scaled, and every other cached
                // copy is scaled about its own center, so rotating afterwards keeps the new size.
                m_rotateFigureMap[key] = key == m_rotationAngleCounter
                    ? Figure
                    : cached.ScaleAt(scaleFactor, new PointD(cached.FitBox.CenterX, cached.FitBox.CenterY));
            }
            m_additionInfo.AssignmentFigure = Figure;
            m_figureMover.Figure = Figure;
        }
    }
}
