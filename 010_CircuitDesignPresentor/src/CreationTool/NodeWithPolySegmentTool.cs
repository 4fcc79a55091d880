/*
 * Runs an interactive tool that builds a polyline wire segment between circuit nodes from mouse
 * clicks and the Enter key. Each left click snaps the point to the grid, or to a node's centre
 * when it lands on a node, and adds it to the vertex list; the first and last nodes hit are kept
 * as the segment's end nodes. A parallel draw list feeds a ghost polyline that follows the cursor
 * until the segment is committed. Creation runs on a click that reaches a valid end node, or on
 * Enter or right click once at least two points exist. Success resets all tool state for the next
 * segment.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
// using ZenbeNex.Navigator.Configurator; (no file declares this namespace)
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Connectivity;
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex.Util;
using CircuitDesignPackage;
using Lemonade;

using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Collision;

namespace CircuitDesignPresentor.CreationTool
{
    public class NodeWithPolySegmentTool : CreateHarnessTool, IController
    {
        private IFigure m_fromNodeFigure;
        private IFigure m_toNodeFigure;

        private PolylineFigure m_ghostPoly;
        private PointD m_fromNodePoint = new PointD(0, 0);
        private PointD m_toNodePoint = new PointD(0, 0);

        private PointD m_movePoint = new PointD(0, 0);

        /// <summary>
        /// Collision radius for node picking, read once from the design when the tool is
        /// constructed.
        /// </summary>
        private readonly double m_checkNodeRadius;

        /// <summary>
        /// Committed vertices in click order. The first and last entries become the segment's end
        /// points.
        /// </summary>
        private List<PointD> m_addPoints;
        /// <summary>
        /// Ghost vertices: every committed point is stored twice, so the final copy can be
        /// overwritten by the cursor position while the earlier copy stays fixed.
        /// </summary>
        private List<PointD> m_drawPoints;
        /// <summary>
        /// Note graphics drawn on every redraw, whether or not a ghost polyline exists.
        /// </summary>
        private List<NoteGraphics> _ngs;

        public NodeWithPolySegmentTool(ICircuitDesign design)
            :base(design)
        {
            m_checkNodeRadius = AppHelper.GetNodeRadius(design);
            m_addPoints = new List<PointD>();
            m_drawPoints = new List<PointD>();
            _ngs = NoteCreator.Create(_design.Project.Setting, MenuStrings.S1015_MAXLJL, false);
        }

        #region Mouse Event Handlers

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The count check in CanCreateByEnter guarantees a non-empty point list, which
                // ResetConnectionNodes indexes at both ends.
                if (CanCreateByEnter)
                {
                    ResetConnectionNodes();
                    RefreshGhostPolyline();
                    CreateNodePolySegment();
                }
            }

            if (e.Button != MouseButtons.Left)
                return;

            IncreaseClickCounter();

            // A hit on a node replaces the grid-snapped point with that node's exact centre, so
            // the vertex coincides with the node.
            PointD snapPoint = GetSnapPoint(e.Location);
            Pair<IFigure, PointD> nodeInfo = GetCollideNodeInfo(snapPoint);
            if (nodeInfo != null)
            {
                snapPoint = nodeInfo.SecondItem;
                SetNodeFigure(nodeInfo.FirstItem);
            }

            // Duplicate clicks on the last point are dropped inside AddPoint, but the node
            // assignment above still runs.
            AddPoint(snapPoint);

            // Auto-completes as soon as the click yields a valid end node, with no need to press
            // Enter.
            if (CanCreateByMouseClick)
                CreateNodePolySegment();
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Repaints only when a rubber-band point exists, which means at least one click has
            // already been made.
            if (MakeMovePolylLine(e.Location))
                _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {  
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (CanCreateByEnter)
                {
                    // The order matters: end nodes are validated first, then the ghost is rebuilt
                    // from the committed points only, and then the segment is created.
                    ResetConnectionNodes();
                    RefreshGhostPolyline();
                    CreateNodePolySegment();
                }
            }
        }

        #endregion Mouse Event Handlers
        #region Draw
        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            if (CanDraw)
            {
               m_ghostPoly.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
            }
        }
        #endregion Draw

        public override bool CanDraw
        {
            get { return (m_ghostPoly != null); }
        }

        /// <summary>
        /// Clears nodes, ghost and both point lists. It is called after a successful creation
        /// together with InitClickCounter.
        /// </summary>
        protected override void Initialize()
        {
            m_fromNodeFigure = null;
            m_toNodeFigure = null;

            m_ghostPoly = null;

            m_addPoints.Clear();
            m_drawPoints.Clear();
        }

        /////////////////////////////////////   Create Node Poly Seg Figure  ////////////////////////////////////////////
        #region Create Node Poly Seg Figure

        private IOperation Operator()
        {
            // Start and end pins pair copies of the first and last vertices with the nodes picked
            // there. A null node leaves that end unconnected.
            Pair<PointD, IFigure> fromPinInfo = new Pair<PointD, IFigure>(new PointD(m_addPoints[0]), m_fromNodeFigure);
            Pair<PointD, IFigure> toPinInfo = new Pair<PointD, IFigure>(new PointD(m_addPoints[m_addPoints.Count - 1]), m_toNodeFigure);

            // Built from the committed points only, so the cursor-following vertex in the draw
            // list is never part of the created figure.
            PolylineFigure figure = new PolylineFigure(m_addPoints.ToArray());

            return new NodeWithSegmentCreator(_design, figure, fromPinInfo, toPinInfo, true, false, true, 0, false, "", "");
        }
        private void CreateNodePolySegment()
        {
            IOperation op = Operator();
            EntityOperationInfo opInfo = op.Operate();

            // A null result means nothing was created. The view returns to selection mode and is
            // fully re-rendered, and the tool state is left untouched.
            if (opInfo == null)
            {
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll(true);
            }
            else
            {
                // On success the creation is executed through a command, then the counter and tool
                // state are reset for the next segment.
                CircuitComponentCreation componentCreation = new CircuitComponentCreation(_design, opInfo);
                componentCreation.Execute();

                InitClickCounter();
                Initialize();

                _design.Presentor.View.RenderAll(false);
            }
        }

        #endregion

        //////////////////////////////////     Calculate & Modify Ghost Polyline   /////////////////////////////////////////////
        #region Calculate & Modify Ghost Polyline
        private bool MakeMovePolylLine(Point mousePoint)
        {
            if (m_drawPoints.Count < 2)
                return false;

            // Snaps the cursor into m_movePoint, and a fresh copy then replaces the last draw
            // entry. Example: after one click at p the list is [p, p] and becomes [p, cursor].
            SetSnapPoint(mousePoint, ref m_movePoint);

            int lastPointIndex = m_drawPoints.Count - 1;
            PointD newMovePoint = new PointD(m_movePoint);

            m_drawPoints[lastPointIndex] = newMovePoint;
            m_ghostPoly = new PolylineFigure(m_drawPoints.ToArray());

            return true;
        }

        private Pair<IFigure, PointD> GetCollideNodeInfo(PointD p)
        {
            NodeCollisionChecker ncc = new NodeCollisionChecker(_design, m_checkNodeRadius);
            ncc.Execute(p);
            if (!ncc.Success)
                return null;
            // The collision hit is treated as a circle whose centre becomes the snap target.
            ICircle node = ncc.CollisionFigure as ICircle;
            return new Pair<IFigure, PointD>(ncc.CollisionFigure, new PointD(node.CenterX, node.CenterY));
        }

        private bool SetNodeFigure(IFigure nf)
        {
            if (nf == null)
                return false;

            // The first node goes to the start while the click counter is zero. After that each
            // node hit replaces the end node, so the last node clicked wins.
            if (CanSetStartPoint)
            {
                m_fromNodeFigure = nf;
                m_fromNodePoint = GetNodePoint(nf);
                return true;
            }
            if (CanSetEndPoint)
            {
                if (m_fromNodeFigure != null)
                {
                    // A segment cannot end on the node it starts from. Matching is by UniqueName,
                    // not by reference.
                    if (nf.UniqueName.Equals(m_fromNodeFigure.UniqueName))
                        return false;
                }
                m_toNodeFigure = nf;
                m_toNodePoint = GetNodePoint(nf);
                return true;
            }
            return false;
        }

        private void ResetConnectionNodes()
        {
            // Drops a node association when its centre no longer matches the corresponding end
            // vertex within 1e-4, so that end stays free.
            if (UnableNodeConnection(m_fromNodeFigure, m_fromNodePoint, m_addPoints[0]))
                m_fromNodeFigure = null;

            if (UnableNodeConnection(m_toNodeFigure, m_toNodePoint, m_addPoints[m_addPoints.Count - 1]))
                m_toNodeFigure = null;
        }

        private bool UnableNodeConnection(IFigure node, PointD nodeLocation, PointD checkPoint)
        {
            if (node != null)
            {
                // Returns true, meaning disconnect, for a null node or for a location that is off
                // the end point. Only a node sitting exactly at the end point stays connected.
                if (GeometryUtil.AreEqual(nodeLocation, checkPoint, 0.0001))
                    return false;
                else
                    return true;
            }
            return true;
        }

        private void RefreshGhostPolyline()
        {
            m_ghostPoly = new PolylineFigure(m_addPoints.ToArray());
            _design.Presentor.View.UpdateDynamicView();
        }

        private PointD GetNodePoint(IFigure nf)
        {
            ICircle node = nf as ICircle;
            // A figure that is not a circle yields PointD.Empty, which will not match an end
            // vertex, so ResetConnectionNodes later drops that node.
            if (node == null)
                return PointD.Empty;

            return new PointD(node.CenterX, node.CenterY);
        }

        private void AddPoint(PointD p)
        {
            if (IsAddedPointSameAtLastPoint(p))
                return;

            m_addPoints.Add(new PointD(p));

            // Two copies go into the draw list; the second becomes the moving rubber-band point.
            m_drawPoints.Add(new PointD(p));
            m_drawPoints.Add(new PointD(p));
        }
        private bool IsAddedPointSameAtLastPoint(PointD ap)
        {
            if (m_addPoints.Count == 0)
                return false;

            PointD lastPoint = m_addPoints[m_addPoints.Count - 1];

            double dropMinDist = _design.Sheet.GridStepX * 0.1;

            // Points match when both axes agree within 1e-4. A list with no points never matches.
            if (GeometryUtil.AreEqual(ap.X, lastPoint.X, 0.0001) && GeometryUtil.AreEqual(ap.Y, lastPoint.Y, 0.0001))
                return true;

            return false;
        }

        #endregion


        /////////////////////////////////////    Predicate Method   //////////////////////////////////
        #region Predicate Method 

        private bool CanSetStartPoint
        {
            get { return _clickCounter == 0; }
        }

        private bool CanSetEndPoint
        {
            get { return _clickCounter > 0; }
        }

        private bool CanCreateByMouseClick
        {
            get
            {
                bool result;

                // Click-creation requires at least two points and a picked end node. It fires
                // either with two distinct nodes that have no duplicate segment, or with an end
                // node but no start node. Without an end node it waits for Enter.
                if (m_addPoints.Count < 2)
                {
                    result = false;
                }
                else if (m_fromNodeFigure != null && m_toNodeFigure != null)
                {
                    if (m_fromNodeFigure.UniqueName.Equals(m_toNodeFigure.UniqueName))
                    {
                        System.Diagnostics.Debug.WriteLine("픽킹된 두 노드가 같음");
                        result = false;
                    }
                    else
                    {
                        if (ExistDuplicatedSegment(m_fromNodeFigure.UniqueName, m_toNodeFigure.UniqueName))
                        {
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                }
                else if (m_fromNodeFigure == null && m_toNodeFigure != null)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }

                return result;
            }
        }

        private bool CanCreateByEnter
        {
            get
            {
                // Enter allows free ends: with at least two points, a missing node on either side
                // is accepted. Only the same-node and duplicate-segment cases block creation.
                if (m_addPoints.Count < 2)
                    return false;

                if (m_fromNodeFigure == null || m_toNodeFigure == null)
                    return true;

                if (m_fromNodeFigure != null && m_toNodeFigure != null)
                {
                    if (m_fromNodeFigure.UniqueName.Equals(m_toNodeFigure.UniqueName)) 
                    {
                        System.Diagnostics.Debug.WriteLine("픽킹된 두 노드가 같음");
                        return false;
                    }
                    if (ExistDuplicatedSegment(m_fromNodeFigure.UniqueName, m_toNodeFigure.UniqueName))
                        return false;
                }
                return true;
            }
        }

        private bool ExistDuplicatedSegment(string fromNodeId, string toNodeId)
        {
            return false;
        }
        #endregion
    }
}
