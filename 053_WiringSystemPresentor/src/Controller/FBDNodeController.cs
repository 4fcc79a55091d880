/*
 * Lets the user drag a node figure and, on release, reconnect that node and the path hanging off
 * it, optionally onto another node. On press, FBDHelper supplies the segment and node ids
 * reachable from the topology node. FindMultiPathFigure turns them into original figures plus
 * matching copies. Every node-layer figure not on that path becomes a snap target. Mouse moves
 * shift only the copies and pick a target within 3 units of the pointer. Release applies the last
 * offset to the copies, runs FBDNodeConnectionCreation with the originals, copies, target and
 * dragged figure, then resets the lists for the next press.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using WiringSystem.Model.Builder; (no file declares this namespace)
// using WiringSystem.Model.Figure; (no file declares this namespace)
// using WiringSystem.Model.Figure.Kernel; (no file declares this namespace)
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.CompositeAction;
// using WiringSystem.Presentor.Figure; (no file declares this namespace)
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Controller
{
    public class FBDNodeController : BaseHarnessController
    {
        /// <summary>
        /// The dragged figure viewed as a circle; Redraw uses its center and the constructor uses
        /// its radius.
        /// </summary>
        private readonly ICircle m_orgNodeCircle;
        /// <summary>
        /// Selection ring at 1.2 times the node radius, e.g. radius 5 gives a ring of radius 6
        /// drawn around the node.
        /// </summary>
        private readonly CircleFigure m_selectNodeFigure;
        /// <summary>
        /// Unique names of the nodes on the dragged path; OnMouseDown removes these from the snap
        /// targets.
        /// </summary>
        private List<string> m_otoNodeFigureIdList;
        /// <summary>
        /// m_oriFigureList and m_oriCopyFigureList are filled in step: every original is added
        /// together with its copy, so index i in one matches index i in the other.
        /// </summary>
        private List<IFigure> m_oriFigureList;
        private List<IFigure> m_oriCopyFigureList;
        private List<IFigure> m_targetNodeFigures;
        /// <summary>
        /// The snap target found by the last mouse move, or null when the pointer is near none.
        /// </summary>
        private IFigure m_targetNodeF = null;
        private readonly Pen m_selectPen;
        /// <summary>
        /// Set by the first mouse move of a body move; it gates the release work and the drawing of
        /// copies.
        /// </summary>
        private Boolean m_moveCheck = false;
        private PointD m_movePoint;
        private PointD m_upPoint;
        private PointD m_downPoint;
        /// <summary>
        /// Reference point for incremental deltas: the figure center at press, then the last
        /// pointer position.
        /// </summary>
        private PointD m_startPoint;
        private Pen m_selNodePen;
        private Pen m_tarketNodePen;

        public FBDNodeController(IHarnessDesign design, IFigure figure) : base(design, figure)
        {
            m_orgNodeCircle = figure as ICircle;
            System.Diagnostics.Debug.Assert(m_orgNodeCircle != null);

            m_movePoint = new PointD(0,0);
            m_upPoint = new PointD(0, 0);
            m_downPoint = new PointD(0, 0);

            m_selectNodeFigure = new CircleFigure(0.0, 0.0, m_orgNodeCircle.Radius * 1.2);
            m_selectPen = ZenbeNex.View.GraphicsFactory.GetPen("Node");
            m_selectPen.Color = Color.Red;
            m_selectPen.Width = 2.0f;
            m_selNodePen = PenSettingHelper.HilightPen_255GreenYellow1Round();
            m_tarketNodePen = PenSettingHelper.HilightPen_255Red7Round();

            m_otoNodeFigureIdList = new List<string>();
            m_oriFigureList = null;
            m_oriCopyFigureList = null;
            m_targetNodeFigures = null;
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();
            // A single selection forces free movement; only a release that really moved clears it
            // again.
            if (m_design.Presentor.SelectionService.SelectionFigures.Count == 1)
                m_selService.FigureMoveOffset.EnforceFreeMove = true;
            
            if (IsNotSizeControlling)
            {
                if (Figure.HitTest(hitInfo, View.ViewHandler))
                {
                    // The press position is kept so that OnMouseUp can tell a real drag from a
                    // click.
                    SetPoint(e.Location, ref m_downPoint);
                    CanBodyMove = true;
                    // Starting from the figure center makes the first move's delta carry the
                    // pointer-to-center gap. For example, center (10,10) and first pointer (12,11)
                    // shift the copies by (2,1), which puts the copied node under the pointer.
                    m_startPoint = new PointD(Figure.FitBox.CenterX, Figure.FitBox.CenterY);

                    // 연결된 노드-세그먼트 / 세그먼트-노드 얻기
                    Node node = m_design.Document.Topologies.FindItem<Node>(Figure.UniqueName);
                    if (node != null)
                    {
                        Pair<List<string>, List<string>> multiPath = FBDHelper.FindMultiPath(m_design, node);
                        // m_otoNodeFigureIdList is only rebuilt here when a topology node is
                        // found; otherwise it keeps the empty list left by the last OnMouseUp, or
                        // the empty list set by the constructor on the first press.
                        FindMultiPathFigure(multiPath);
                    }
                    
                    //화살표 가능하도록 타겟 노드만 가져오기
                    List<IFigure> nodeChildFigures = new List<IFigure>();
                    // Targets are rebuilt on every press from the current node layer.
                    m_targetNodeFigures = new List<IFigure>();
                    var nodeLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
                    foreach (var f in nodeLayer.Figures)
                    {
                        nodeChildFigures.Add(f);
                    }

                    // For each path id, only the first node with that name is removed, then the
                    // inner loop stops. For example, layer [A,B,C] and path [B] leave targets
                    // [A,C].
                    for (int i = 0; i < m_otoNodeFigureIdList.Count; i++)
                    {
                        for (int j = 0; j < nodeChildFigures.Count; j++)
                        {
                            if (m_otoNodeFigureIdList[i] == nodeChildFigures[j].UniqueName)
                            {
                                nodeChildFigures.RemoveAt(j);
                                break;
                            }
                        }
                    }
                    m_targetNodeFigures.AddRange(nodeChildFigures);
                }

            }
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered)
            {
                return;
            }
            if (CanBodyMove)
            {
                // Clearing first means a target survives only while the pointer stays near it.
                m_targetNodeF = null;
                m_moveCheck = true;
                SetPoint(e.Location, ref m_movePoint);
                // The delta is taken from the previous position, and the reference is then moved
                // to the pointer. For example, start (10,10) and pointer (13,10) give offset
                // (3,0), and the next move measures from (13,10).
                Vector2D offset = new Vector2D(m_movePoint.X - m_startPoint.X, m_movePoint.Y - m_startPoint.Y);
                m_startPoint.X = m_movePoint.X;
                m_startPoint.Y = m_movePoint.Y;

                //복제된 도형들에 대해 움직이기
                if (m_oriCopyFigureList != null)
                {
                    foreach (var f in m_oriCopyFigureList)
                    {
                        f.Move(offset);
                    }
                }

                //붙일때 하이라이트 표시
                if (m_targetNodeFigures != null)
                {
                    foreach (var f in m_targetNodeFigures)
                    {
                        // A target needs both axis gaps under 3. When several nodes qualify, the
                        // last one in the list wins.
                        double centerXG = Math.Abs(f.FitBox.CenterX - m_movePoint.X);
                        double centerYG = Math.Abs(f.FitBox.CenterY - m_movePoint.Y);
                        if (centerXG < 3 && centerYG < 3)
                        {
                            m_targetNodeF = f;
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Delegates to AppHelper.SetPoint, which fills the given point in place from the mouse
        /// location for this design.
        /// </summary>
        public void SetPoint(Point mouseLocation, ref PointD point)
        {
            AppHelper.SetPoint(m_design, mouseLocation, ref point);
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            if (m_moveCheck)
            {
                SetPoint(e.Location, ref m_upPoint);

                // Rounding makes tiny jitter count as a click. For example, down (10.2,5.4) and up
                // (9.8,5.1) both become (10,5), so nothing is moved or created.
                m_downPoint.X = Math.Round(m_downPoint.X);
                m_downPoint.Y = Math.Round(m_downPoint.Y);
                m_upPoint.X = Math.Round(m_upPoint.X);
                m_upPoint.Y = Math.Round(m_upPoint.Y);

                if (m_downPoint != m_upPoint)
                {
                    m_selService.FigureMoveOffset.EnforceFreeMove = false;
                    Vector2D offset = new Vector2D();
                    // After the moves, the copied node sits at m_startPoint, the last pointer
                    // position. This offset lands it on the target center: for example, pointer
                    // (48,21) and target (50,20) give (2,-1).
                    if (m_targetNodeF != null)
                    {
                        offset = new Vector2D(m_targetNodeF.FitBox.CenterX - m_startPoint.X, m_targetNodeF.FitBox.CenterY - m_startPoint.Y);
                    }
                    else if (m_targetNodeF == null)
                    {
                        // m_startPoint was set equal to m_movePoint in the last OnMouseMove, so
                        // this offset is zero and the copies stay where the last move put them.
                        offset = new Vector2D(m_movePoint.X - m_startPoint.X, m_movePoint.Y - m_startPoint.Y);
                    }
                    
                    //연결 노드-세그먼트 움직이기
                    if (m_oriCopyFigureList != null)
                    {
                        foreach (var f in m_oriCopyFigureList)
                        {
                            f.Move(offset);
                        }
                    }                    

                    // Both lists are non-null once FindMultiPathFigure or a previous release has
                    // run. The action receives the originals and the moved copies, along with the
                    // target, which may be null.
                    if (m_oriFigureList != null && m_oriCopyFigureList != null)
                    {
                        FBDNodeConnectionCreation action = new FBDNodeConnectionCreation(m_design, m_oriFigureList, m_oriCopyFigureList, m_targetNodeF, Figure);
                        action.Execute();
                    }
                    
                    m_targetNodeF = null;
                    // The view is re-rendered and its selection mode restored after the connection
                    // change.
                    m_design.Presentor.View.RenderAll(true);
                    m_design.Presentor.View.RestoreSelectionMode();
                }
            }
            // The reset runs on every release, moved or not. The lists become empty rather than
            // null, so the null checks elsewhere then pass with nothing to process.
            m_moveCheck = false;
            m_otoNodeFigureIdList = new List<string>();
            m_oriFigureList = new List<IFigure>();
            m_oriCopyFigureList = new List<IFigure>();
        }

        public override void Redraw(Graphics graphics)
        {
            // The ring is recentered on every redraw so that it follows the node's current
            // position.
            m_selectNodeFigure.CenterX = m_orgNodeCircle.CenterX;
            m_selectNodeFigure.CenterY = m_orgNodeCircle.CenterY;
            m_selectNodeFigure.HighlightDraw(graphics, View.ViewHandler, m_selectPen, null);
            
            //이동시
            if(m_moveCheck)
            {
                //연결될 노드-세그먼트 표시하기
                if (m_oriCopyFigureList != null)
                {
                    foreach (var f in m_oriCopyFigureList)
                    {
                        f.HighlightDraw(graphics, View.ViewHandler, m_selNodePen, null);
                    }
                }                
            }

            //연결될 타겟 표시하기
            if (m_targetNodeF != null)
            {
                m_targetNodeF.HighlightDraw(graphics, View.ViewHandler, m_tarketNodePen, null);
            }
        }

        /// <summary>
        /// FirstItem holds the ids looked up in the segment layer and SecondItem the ids looked up
        /// in the node layer. Ids not found in their layer are skipped. Each call discards the
        /// previous lists.
        /// </summary>
        public void FindMultiPathFigure(Pair<List<string>, List<string>> multiPath)
        {
            m_otoNodeFigureIdList = new List<string>();
            m_oriFigureList = new List<IFigure>();
            m_oriCopyFigureList = new List<IFigure>();
            var nodeLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
            var segmentLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
            var allFigures = m_design.Presentor.FigureContainer.DefaultFigures;
            //여러가닥을 찾음으로써 또 다른 가닥은 없는지 체크하기
            //segment이면 자기 자식 찾아서 담기
            foreach (var segpath in multiPath.FirstItem)
            {
                var sf = segmentLayer.FindFigure(segpath.ToString());
                if (sf == null)
                    continue;

                // Each segment contributes itself, its child figures and its dimension figures,
                // each paired with a copy that keeps the original's Category.
                List<IFigure> segChildFigures = FindHelper.GetChildFigureListByParentId(m_design, sf.UniqueName);
                m_oriFigureList.Add(sf);
                var oriCopySfCopy = sf.Copy();
                oriCopySfCopy.Category = sf.Category;
                m_oriCopyFigureList.Add(oriCopySfCopy);

                //객체 다 걸러내
                foreach (var c in segChildFigures)
                {
                    m_oriFigureList.Add(c);
                    var oriCopyChildCopy = c.Copy();
                    oriCopyChildCopy.Category = c.Category;
                    m_oriCopyFigureList.Add(oriCopyChildCopy);
                }

                //치수 다 걸러내
                if (allFigures != null)
                {
                    foreach (var a in allFigures)
                    {
                        if (a.Tag == null)
                            continue;

                        // Only tags of exactly two '/'-separated parts are considered: the first
                        // part must contain "DimAligned" and the second must equal the owner's
                        // unique name.
                        string[] atKey = a.Tag.ToString().Split('/');
                        if (atKey.Length == 2 && atKey[0].Contains("DimAligned"))
                        {
                            if (atKey[1] == sf.UniqueName)
                            {
                                m_oriFigureList.Add(a);
                                var oriCopyDimCopy = a.Copy();
                                oriCopyDimCopy.Category = a.Category;
                                oriCopyDimCopy.Tag = a.Tag;
                                m_oriCopyFigureList.Add(oriCopyDimCopy);

                                //각도 객체 다 걸러내
                                foreach (var a1 in allFigures)
                                {
                                    if (a1.Tag == null)
                                        continue;

                                    string[] atKey1 = a1.Tag.ToString().Split('/');
                                    if (atKey1.Length == 2 && atKey1[0].Contains("DimAligned"))
                                    {
                                        if (atKey1[1] == a.UniqueName)
                                        {
                                            m_oriFigureList.Add(a1);
                                            var oriCopyAngleCopy = a1.Copy();
                                            oriCopyAngleCopy.Category = a1.Category;
                                            oriCopyAngleCopy.Tag = a1.Tag;
                                            m_oriCopyFigureList.Add(oriCopyAngleCopy);
                                            break;
                                        }
                                    }
                                }

                                break;
                            }
                        }
                    }
                }
            }
            //노드면 SEG갖고 와
            foreach (var nodepath in multiPath.SecondItem)
            {
                var nf = nodeLayer.FindFigure(nodepath.ToString());
                if (nf == null)
                    continue;

                List<IFigure> nodeChildFigures = FindHelper.GetChildFigureListByParentId(m_design, nf.UniqueName);
                m_oriFigureList.Add(nf);
                //화살표로 붙일 대상
                m_otoNodeFigureIdList.Add(nf.UniqueName);   
                var oriCopyNfCopy = nf.Copy();
                oriCopyNfCopy.Category = nf.Category;
                m_oriCopyFigureList.Add(oriCopyNfCopy);
                if (nodeChildFigures.Count != 0)
                {
                    foreach (var c in nodeChildFigures)
                    {
                        // Node children are copied with the same Category and added in the same
                        // order to both lists, which keeps the pairing intact.
                        var oriCopychildCopy = c.Copy();
                        oriCopychildCopy.Category = c.Category;
                        m_oriFigureList.Add(c);
                        m_oriCopyFigureList.Add(oriCopychildCopy);
                    }
                }
            }
        }
        
    }



   
}
