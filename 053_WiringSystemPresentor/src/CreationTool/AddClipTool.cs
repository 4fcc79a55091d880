/*
 * Places one clip figure on its owner node. The constructor moves the clip's centre onto the node
 * point, scales the figure threefold around that point and keeps it fixed there. Pressing Space
 * cycles the figure through rotations of 0, 270, 180 and 90 degrees, caching each rotated copy.
 * Return commits a PartAdditionOnClip<Node> action with the current angle and restores selection
 * mode. Mouse input is ignored, and Redraw only highlights the current figure.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    public class AddClipTool<T> : CreateHarnessTool, IController where T : TopologyItem
    {
        private IHarnessDesign m_design;
        private PartAdditionInfo mPai;
        private readonly IFigureMover m_figureMover;
        /// <summary>
        /// Maps each rotation index from 0 to 3 to its angle in degrees.
        /// </summary>
        private readonly IDictionary<int, double> m_angleMap;
        /// <summary>
        /// Caches one figure per rotation index; index 0 holds the scaled, unrotated figure, and
        /// every other entry is derived from it.
        /// </summary>
        private readonly IDictionary<int, IFigure> m_rotateFigureMap;
        private int m_rotationAngleCounter;
        private readonly PointD m_fixPoint;
        private readonly IFigure m_initFigure;
        /// <summary>
        /// Set as a side effect of GetPlacementPoint in the constructor and passed to the action on
        /// Return.
        /// </summary>
        private IFigure mNodeFigure;
        private double m_angle;

        public AddClipTool(IHarnessDesign design, PartAdditionInfo pai)
            : base(design)
        {
            m_design = design;
            mPai = pai;
            m_fixPoint = PointD.Empty;
            // Order matters, because GetPlacementPoint also sets mNodeFigure. The move vector is
            // node point minus clip centre: clip centre (10, 10) and node (40, 25) give (30, 15).
            var destCocoon = GetClipCenterPoint(mPai.AssignmentFigure);
            var destNode = GetPlacementPoint(design, mPai);
            var moveVector = new Vector2D(destNode.X - destCocoon.X, destNode.Y - destCocoon.Y);
            mPai.AssignmentFigure.Move(moveVector);
            m_fixPoint = new PointD(destNode);
            m_figureMover = new FixPointFigureMover(mPai.AssignmentFigure, destNode, m_fixPoint);
            // ScaleAt scales by 3.0 around the node point; the result replaces the assignment
            // figure and becomes the mover's figure.
            m_initFigure = mPai.AssignmentFigure.ScaleAt(3.0, m_fixPoint);
            m_rotateFigureMap = new Dictionary<int, IFigure>
                                {
                                    { 0, m_initFigure }
                                };
            m_angleMap = GetAngleMap();
            mPai.AssignmentFigure = m_initFigure;
            m_figureMover.Figure = m_initFigure;
        }

        private PointD GetClipCenterPoint(IFigure clipFigure)
        {
            var compoundFigure = clipFigure as CompoundFigure;

            if (compoundFigure == null)
                return new PointD(clipFigure.FitBox.CenterX, clipFigure.FitBox.CenterY);

            // Returns the centre of the first ICircle child; a compound figure without one, or any
            // non-compound figure, uses the FitBox centre.
            foreach (var circle in compoundFigure.Figures.OfType<ICircle>())
            {
                return new PointD(circle.CenterX, circle.CenterY);
            }

            return new PointD(clipFigure.FitBox.CenterX, clipFigure.FitBox.CenterY);
        }

        private PointD GetPlacementPoint(IHarnessDesign design, PartAdditionInfo pai)
        {
            // Looks up the owner by OwnerId in the Node layer; a circular node gives its centre,
            // and anything else gives its FitBox centre.
            var layer = AppHelper.GetLayer(design, HarnessLayerType.Node);
            mNodeFigure = layer.FindFigure(pai.OwnerId);
            var circle = mNodeFigure as ICircle;
            return circle != null ?
                new PointD(circle.CenterX, circle.CenterY) :
                new PointD(mNodeFigure.FitBox.CenterX, mNodeFigure.FitBox.CenterY);
        }

        public void OnMouseDown(MouseEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Space:
                    IncreaseRotationCounter();
                    SetRotationFigure(m_rotationAngleCounter);
                    Design.Presentor.View.UpdateDynamicView();
                    break;
                case Keys.Return:

                    // m_angle stays 0 unless Space has been pressed.
                    var action = new PartAdditionOnClip<Node>(m_design, mPai, mNodeFigure, m_angle, default(PointD));

                    action.Execute();

                    m_design.Presentor.View.RenderAll(true);

                    m_design.Presentor.View.RestoreSelectionMode();

                    break;
            }
        }

        public void Redraw(Graphics graphics)
        {
            mPai.AssignmentFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
        }

        /// <summary>
        /// Cycles the counter through 0, 1, 2 and 3, then back to 0.
        /// </summary>
        private void IncreaseRotationCounter()
        {
            if (m_rotationAngleCounter >= 3)
            {
                m_rotationAngleCounter = 0;
            }
            else
            {
                ++m_rotationAngleCounter;
            }
        }

        public void Update()
        {
        }

        public override bool CanDraw
        {
            get
            {
                return true;
            }
        }

        private IDictionary<int, double> GetAngleMap()
        {
            var angeMap = new Dictionary<int, double>
                          {
                              { 0, 0.0 },
                              { 1, 270.0 },
                              { 2, 180.0 },
                              { 3, 90.0 },
                          };

            return angeMap;
        }

        /// <summary>
        /// Builds each rotated copy on first use by rotating the index-0 figure about the mover's
        /// MovePoint, so rotations never accumulate; later presses reuse the cached figure.
        /// </summary>
        private void SetRotationFigure(int m_rotationCounter)
        {
            if (!m_rotateFigureMap.ContainsKey(m_rotationCounter))
            {
                var figure = m_rotateFigureMap[0];
                m_rotateFigureMap.Add(m_rotationAngleCounter, figure.RotateAt(m_angleMap[m_rotationCounter], m_figureMover.MovePoint));
            }

            m_angle = m_angleMap[m_rotationCounter];
            IFigure fig = m_rotateFigureMap[m_rotationCounter];
            mPai.AssignmentFigure = fig;
            m_figureMover.Figure = fig;
        }
    }
}
