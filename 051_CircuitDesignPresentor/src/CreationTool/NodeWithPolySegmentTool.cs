/*
 * Lets the user draw a wire as a polyline between circuit nodes and creates it as a
 * node-with-segment entity. Left clicks are snapped, and a click that lands within the node radius
 * of an existing node is moved onto that node's center. The first click's node becomes the from
 * node, and a node hit by a later click becomes the to node. Each added point goes once into
 * m_addPoints for the final shape and twice into m_drawPoints, whose last entry follows the mouse
 * to draw a rubber-band ghost. A wire is created automatically on a click that completes a valid
 * node pair, or by right click or Enter once at least two points exist; afterwards the click
 * counter and all point, node and ghost state are cleared.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Drawing.Drawing2D;
using LocalizationPackage;

using ZenbeNex.Controller;
using ZenbeNex.Kernel;

using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)

using ZenbeNex;
using ZenbeNex.Util;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Supplier;

using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;

using CircuitDesignPresentor.Create.Base;
using CircuitDesignPresentor.Create.MFG;

using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Edit;

using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.ExtMethods;
using CircuitDesignPresentor.Routing.CrossSectionArea;

namespace CircuitDesignPresentor.CreationTool {
    /// <summary>
    /// Implements IController, so the view forwards mouse, key and paint events here, and state
    /// carries across events until creation or Initialize.
    /// </summary>
    public class NodeWithPolySegmentTool : CreateHarnessTool, IController {
        /// <summary>
        /// Note graphics are built once in the constructor and drawn on every Redraw, whether or
        /// not a ghost exists.
        /// </summary>
        private List<NoteGraphics> _ngs;
        //////////////////////////////////////////////////////
        // HUD point is a paints when mouse moved
        // from (blue point)
        private Lemonade.Mathmatics.PointD m_fromNodePoint = new PointD(0, 0);

        // to (red point)
        private Lemonade.Mathmatics.PointD m_toNodePoint = new PointD(0, 0);
        //////////////////////////////////////////////////////
        // from node figure
        private IFigure m_fromNodeFigure;
        // to node figure
        private IFigure m_toNodeFigure;

        // Polyline when mouse moved
        // from blue node to red node
        private ZenbeNex.PolylineFigure m_ghostPoly;


        // check node radius for colliding process
        private readonly double m_checkNodeRadius;

        // 추가 폴리선 포인트들
        private List<PointD> m_addPoints;

        // This is [2 * m_addPoints] 개의 포인트 - 고스틀 폴리선 포인트
        private List<PointD> m_drawPoints;
        /// <summary>
        /// Reused buffer that SetSnapPoint writes the snapped mouse position into; it is copied
        /// before going into m_drawPoints, so the list never holds this instance.
        /// </summary>
        private PointD m_movePoint = new PointD(0, 0);        
        public NodeWithPolySegmentTool(ICircuitDesign design) : base(design) {
            // Radius within which a click counts as hitting a node, taken from the design.
            m_checkNodeRadius = AppHelper.GetNodeRadius(design);
            m_addPoints = new List<PointD>();
            m_drawPoints = new List<PointD>();

            _ngs = NoteCreator.Create(_design.Project.Setting, MenuStrings.노드와_폴리선_생성, false);
        }

        public void OnMouseDown(MouseEventArgs e) {
            // Right click finishes the wire like Enter: nodes that no longer sit at the polyline
            // ends are dropped first, then the ghost is rebuilt from the clicked points before
            // creation.
            if(e.Button == MouseButtons.Right) {
                if(CanCreateByEnter) {
                    ResetConnectionNodes();
                    RefreshGhostPolyline();
                    // generate wire
                    CreateNodePolySegment();
                }
            }

            // A right click stops here, so it never adds a point.
            if(e.Button != MouseButtons.Left) return;
            // The counter starts at -1 and is increased before SetNodeFigure runs, so the first
            // click finds CanSetStartPoint true and a node clicked there is the from node.
            IncreaseClickCounter();

            // Example: a click within the node radius of a node centered at (10, 20) replaces the
            // snapped point with (10, 20), so the polyline end sits exactly on the node.
            PointD mp = GetSnapPoint(e.Location);
            var nfp = GetCollideNodeInfo(mp);
            if(nfp != null) {
                mp = nfp.SecondItem;
                SetNodeFigure(nfp.FirstItem);
            }
            

            // The point is added even when SetNodeFigure rejected the node, such as the from node
            // clicked again, but AddPoint drops it if it equals the last point.
            AddPoint(mp);
            // The check runs after the point is added, so when a node was hit its center is
            // already the last vertex.
            if(CanCreateByMouseClick) CreateNodePolySegment();            
        }

        public void OnMouseDoubleDown(MouseEventArgs e) {
            
        }
        public void OnMouseMove(MouseEventArgs e) {
            // Redraws only the dynamic layer, and only once a first point exists.
            if(MakeMovePolylLine(e.Location)) _design.Presentor.View.UpdateDynamicView();            
        }
        public void OnMouseUp(MouseEventArgs e) {
            
        }

        public void OnKeyDown(KeyEventArgs e) {
            // Enter takes the same finishing path as right click.
            if(e.KeyCode == Keys.Return) {
                if(CanCreateByEnter) {
                    ResetConnectionNodes();
                    RefreshGhostPolyline();
                    CreateNodePolySegment();                    
                }
            }
        }

        public void Update() {
            
        }

        public void Redraw(Graphics graphics) {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            // The ghost exists only after a mouse move that follows a click, or after
            // RefreshGhostPolyline.
            if(CanDraw) {
                m_ghostPoly.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
            }
        }

        public override bool CanDraw { get { return m_ghostPoly != null; } }

        /// <summary>
        /// Node points and the click counter are not touched here; the counter is reset separately
        /// by InitClickCounter.
        /// </summary>
        protected override void Initialize() {
            m_fromNodeFigure = null;
            m_toNodeFigure = null;
            m_ghostPoly = null;
            m_addPoints.Clear();
            m_drawPoints.Clear();
        }

        private IOperation Operator() {
            // make from node input
            Pair<PointD, IFigure> fromNodeInput;
            // Copies of the end points go in, and the node figure is null when that end was not
            // placed on a node.
            fromNodeInput = new Pair<PointD, IFigure>(new PointD(m_addPoints[0]), m_fromNodeFigure);

            // make to node input
            Pair<PointD, IFigure> toNodeInput;
            toNodeInput = new Pair<PointD, IFigure>(new PointD(m_addPoints[m_addPoints.Count - 1]), m_toNodeFigure);

            // make poly figure
            var polyFigure = new PolylineFigure(m_addPoints.ToArray());

            var creator = new NodeWithSegmentCreator(_design, polyFigure, fromNodeInput, toNodeInput, true, false, true, 0, false, "", "", false);

            return creator;
        }

        private void CreateNodePolySegment() {
            // 0. 오페레이터
            IOperation creator = Operator();                       

            // 1. generate
            EntityOperationInfo cieInfo = creator.Operate();

            // 오퍼레이터에서 오류가 나는 경우에는 아래 코드의 처리가 필요
            if (cieInfo == null) {
                // On failure the tool's points and nodes are kept; only the view's selection mode
                // and rendering are restored.
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll(true);
                return;
            }

            // 2. execute
            var ccci = new CircuitComponentCreation(_design, cieInfo);
            // The creation result is applied through a CircuitComponentCreation object rather than
            // directly.
            ccci.Execute();

            // 3. clear tool
            InitClickCounter();
            // Resets the click counter and clears points, nodes and ghost before the next wire
            // starts.
            Initialize();

            // 4. refresh screen
            _design.Presentor.View.RenderAll(false);
        }

        private bool MakeMovePolylLine(Point mousePoint) {
            // Needs at least one clicked point, which gives two draw points.
            if(m_drawPoints.Count < 2) return false;

            // 1. 스냅 포짐 얻기
            SetSnapPoint(mousePoint, ref m_movePoint);

            // 2. move point replace to recent position
            int n = m_drawPoints.Count - 1;
            // Example: after clicks at A and B the list is [A, A, B, B]; moving the mouse to M
            // makes it [A, A, B, M], so the ghost runs from A to B to M.
            PointD mp = new PointD(m_movePoint);
            m_drawPoints[n] = mp;

            // 3. new polyline
            m_ghostPoly = new PolylineFigure(m_drawPoints.ToArray());
            return true;
        }

        private Pair<IFigure, PointD> GetCollideNodeInfo(PointD p) {
            var ncc = new NodeCollisionChecker(_design, m_checkNodeRadius);
            ncc.Execute(p);

            // With no hit this returns null, so the caller keeps the plain snap point.
            if(!ncc.Success) return null;

            ICircle c = ncc.CollisionFigure as ICircle;

            // The node location is taken as the circle center of the hit figure.
            Pair<IFigure, PointD> pair1 = new Pair<IFigure, PointD>(ncc.CollisionFigure, new PointD(c.CenterX, c.CenterY));
            return pair1;
        }

        private bool SetNodeFigure(IFigure nf) {
            if(nf == null) return false;

            // A counter of 0 means the first click, so the node becomes the from node; any later
            // node click overwrites the to node.
            if(CanSetStartPoint) {
                m_fromNodeFigure = nf;
                m_fromNodePoint = GetNodePoint(nf);                
                return true;
            } else if(CanSetEndPoint) {
                if(m_fromNodeFigure != null) {
                    // Refuses the from node as the to node, compared by UniqueName.
                    if(nf.UniqueName.Equals(m_fromNodeFigure.UniqueName)) return false;
                }

                m_toNodeFigure = nf;
                m_toNodePoint = GetNodePoint(nf);                
                return true;
            }

            return false;
        }

        private void ResetConnectionNodes() {
            // Each end keeps its node only if the node center equals that end point within 0.0001;
            // for example, a to node clicked before further free points no longer matches the last
            // point and is dropped, so that end is created without a node.
            if(UnableNodeConnection(m_fromNodeFigure, m_fromNodePoint, m_addPoints[0])) m_fromNodeFigure = null;
            if(UnableNodeConnection(m_toNodeFigure, m_toNodePoint, m_addPoints[m_addPoints.Count - 1])) m_toNodeFigure = null;
        }

        private bool UnableNodeConnection(IFigure node, PointD nodeLocation, PointD checkPoint) {
            if(node != null) {
                // A null node also reports true, which only leaves the field null.
                if(GeometryUtil.AreEqual(nodeLocation, checkPoint, 0.0001)) return false;
                return true;
            }

            return true;
        }

        private void RefreshGhostPolyline() {
            m_ghostPoly = new PolylineFigure(m_addPoints.ToArray());
            _design.Presentor.View.UpdateDynamicView();
        }

        private PointD GetNodePoint(IFigure nf) {
            ICircle c = nf as ICircle;
            // Figures that are not circles give PointD.Empty.
            if(c == null) return PointD.Empty;

            return new PointD(c.CenterX, c.CenterY);
        }

        // 처리 4 : 포인트 추가 처리
        private void AddPoint(PointD p) {
            // Skips repeated clicks on one spot, so no zero-length segments are added.
            if(IsAddedPointSameAtLastPoint(p)) return;

            m_addPoints.Add(new PointD(p));

            // Two copies: the first is a fixed vertex, and the second is the slot
            // MakeMovePolylLine overwrites with the mouse position.
            m_drawPoints.Add(new PointD(p));
            m_drawPoints.Add(new PointD(p));
        }

        // 이전 것과 현재 것이 동일한가?
        private bool IsAddedPointSameAtLastPoint(PointD ap) {
            // With an empty list, any first point is accepted.
            if(m_addPoints.Count == 0) return false;

            PointD lp = m_addPoints[m_addPoints.Count - 1];

            double e = _design.Sheet.GridStepX * 0.1;

            // X and Y are compared separately with a fixed tolerance of 0.0001.
            if(GeometryUtil.AreEqual(ap.X, lp.X, 0.0001) && GeometryUtil.AreEqual(ap.Y, lp.Y, 0.0001)) return true;

            return false;
        }

        private bool CanSetStartPoint { get { return _clickCounter == 0; } }
        private bool CanSetEndPoint { get { return _clickCounter > 0; } }
        /// <summary>
        /// Creation on click happens when both nodes are set and differ, or when only the to node
        /// is set; a from node with no to node waits for right click or Enter.
        /// </summary>
        private bool CanCreateByMouseClick {
            get {
                // 포인트가 두 개 미만이면 생성하지 않음
                if(m_addPoints.Count < 2) return false;

                // 두 노드가 모두 있는 경우
                if(m_fromNodeFigure != null && m_toNodeFigure != null) {
                    //  두 노드가 같은 것인가?
                    if(m_fromNodeFigure.UniqueName.Equals(m_toNodeFigure.UniqueName)) {
                        System.Diagnostics.Debug.WriteLine("픽킹된 두 노드가 같음");
                        return false;
                    }

                    // 이미 세그멘트가 있으면 생성하지 않음
                    if(ExistDuplicatedSegment(m_fromNodeFigure.UniqueName, m_toNodeFigure.UniqueName)) return false;

                    return true;
                } else if(m_fromNodeFigure == null && m_toNodeFigure != null) {
                    return true;
                }


                return false;
            }
        }
        /// <summary>
        /// Finishing by hand is more permissive: if either node is missing it always allows
        /// creation, and only two identical nodes are refused.
        /// </summary>
        private bool CanCreateByEnter {
            get {
                // 포인트가 두 개 미만이면 생성하지 않음
                if(m_addPoints.Count < 2) return false;

                // 노드가 없을 경우에는 생성
                if(m_fromNodeFigure == null || m_toNodeFigure == null) return true;

                // 두 노드가 모두 있는 경우
                if(m_fromNodeFigure != null && m_toNodeFigure != null) {
                    //  두 노드가 같은 것인가?
                    if(m_fromNodeFigure.UniqueName.Equals(m_toNodeFigure.UniqueName)) {
                        System.Diagnostics.Debug.WriteLine("픽킹된 두 노드가 같음");
                        return false;
                    }

                    // 이미 세그멘트가 있으면 생성하지 않음
                    if(ExistDuplicatedSegment(m_fromNodeFigure.UniqueName, m_toNodeFigure.UniqueName)) return false;
                }

                return true;
            }
        }

        // 중복된 세그멘트인 경우 처리
        private bool ExistDuplicatedSegment(string fromNodeId, string toNodeId) {
            return false;
        }
    }
}
