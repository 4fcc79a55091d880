/*
 * Rotates a branch of the harness diagram around one pivot node and records the result as undoable
 * geometry changes. On creation the tool finds the segments and nodes that hang off the pivot,
 * makes preview copies of them, and looks up the angles of the segments meeting at the pivot. Each
 * mouse move snaps the cursor, takes the angle change since the previous move and turns the
 * preview copies by that change; Redraw paints the angle arc, the preview and a guide line. A left
 * click takes the current angle less the branch's start angle, builds rotated copies of the real
 * figures, and records them in one transaction. m_angle is written both by OnMouseMove and by
 * AngleHighlightDraw during Redraw, so its value at click time comes from whichever ran last.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex.Kernel;
using ZenbeNex;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using ZenbeNex.Controller;
using System.Collections.Generic;
using System.Collections;
using WiringSystem.Presentor.CreationTool;
using WiringSystem.Presentor.Helper;
using ZenbeNex.Util;
using WiringSystem.Model;
using WiringSystem.Model.Topology;
using ZenbeNex.Command;
using System.Linq;

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// Mouse and key callbacks satisfy IController; Design, m_startPoint, m_clickCounter,
    /// IncreaseClickCounter and SetPoint come from the base tool.
    /// </summary>
    public class FBDRotateControlTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Model node the branch turns around; its Id is compared with path node ids so the pivot
        /// itself is not moved.
        /// </summary>
        private Node m_nodeM = null;
        /// <summary>
        /// First segment passed in, used to find the neighbouring node that fixes the start angle.
        /// </summary>
        private Segment m_segmentM = null;

        /// <summary>
        /// Figure of the pivot node; the center of its FitBox is the rotation center for every
        /// figure.
        /// </summary>
        private IFigure m_nodeF = null;
        private IFigure m_segmentF = null;

        /// <summary>
        /// Path search result: index 0 lists segment names and index 1 node ids; entries are turned
        /// into strings with ToString before lookup.
        /// </summary>
        private IList<IList> m_pf;
        /// <summary>
        /// Original figures to rotate, paired by index with the rotated copies in the next list;
        /// MoveBranch records only when both lists have the same count.
        /// </summary>
        private List<IFigure> m_oriFigureRotateList;
        private List<IFigure> m_oriCopyFigureRotateList;

        /// <summary>
        /// Node child figures that are moved by translation rather than rotated, paired by index
        /// with m_changeConnFigureList.
        /// </summary>
        private List<IFigure> m_oriConnFigureList;
        /// <summary>
        /// Preview copies only; they are turned a little on every mouse move and never written back
        /// to the design. Null means Redraw draws nothing.
        /// </summary>
        private List<IFigure> _redrawFigureList;

        private List<IFigure> m_changeConnFigureList;

        /// <summary>
        /// One set per moved node that has child figures, holding the copies that move together by
        /// one shared offset.
        /// </summary>
        private List<ConnectorSet> m_connSets;

        private List<Segment> _sfs = new List<Segment>();

        /// <summary>
        /// Pivot center in CAD coordinates, filled by CreateCircle and used as the center of every
        /// RotateAt call.
        /// </summary>
        private double m_nodePtX;
        private double m_nodePtY;
        private double m_segmentPtX;
        private double m_segmentPtY;
        private double m_distance;

        /// <summary>
        /// Angle from the pivot to the other end of m_segmentM; it is subtracted from m_angle on
        /// click to get the rotation to apply.
        /// </summary>
        private double _startAngle = 0;

        private ICircle m_ghostCircle;
        private PointD m_movePoint;
        /// <summary>
        /// Last snapped position; the angle between it and the new snapped position gives the step
        /// used to turn the preview.
        /// </summary>
        private PointD m_oldMovePoint;

        private Pen m_highlightCirclePen;
        /// <summary>
        /// Shift toggle state: 0 snaps to the pivot's segment angles, 1 snaps to 90-degree steps.
        /// </summary>
        private int m_shiftCount = 0;

        private double m_angle;
        /// <summary>
        /// Set on click so the next mouse move skips SetPoint; cleared again at the end of that
        /// move.
        /// </summary>
        private bool m_lockMovePoint = false;

        /// <summary>
        /// Angles of the segments meeting at the pivot node; null makes the tool leave right away.
        /// </summary>
        private List<double> _nodeRelationSegAngles;

        /// <summary>
        /// Reused guide line whose end points SetParallelLine overwrites in place; drawn dashed
        /// only while the flag below is true.
        /// </summary>
        private readonly SegmentFigure m_parallelLine;
        private bool m_existParallelIntersectPoint = false;

        /// <summary>
        /// Fields are stored before InitData because InitData reads all three.
        /// </summary>
        public FBDRotateControlTool(IHarnessDesign design, IFigure nodeF, Node nodeM, List<Segment> sfs)
            : base(design)
        {
            m_parallelLine = new SegmentFigure(new PointD(0, 0), new PointD(0, 0));

            m_nodeM = nodeM;
            m_nodeF = nodeF;
            _sfs = sfs;

            InitData();
        }


        /// <summary>
        /// Order matters: the pivot center comes first, then the path search, then the preview
        /// copies, which need both m_pf and m_segmentM. Each early return leaves _redrawFigureList
        /// null, so Redraw draws nothing.
        /// </summary>
        private void InitData()
        {
            // One pen is shared by every drawing step, and its color, dash style and caps are
            // changed while drawing.
            m_highlightCirclePen = PenSettingHelper.HilightPen_255Red5Round();
            // Stays at the origin unless DrawFigureList finds the neighbouring node of m_segmentM.
            this.m_oldMovePoint = new PointD(0, 0);

            if (m_nodeM == null || m_nodeF == null)
                return;

            // Start and move points both begin at the pivot center; the start point stays fixed as
            // the vertex of every angle measured.
            m_startPoint.X = m_nodeF.FitBox.CenterX;
            m_startPoint.Y = m_nodeF.FitBox.CenterY;
            m_movePoint.X = m_nodeF.FitBox.CenterX;
            m_movePoint.Y = m_nodeF.FitBox.CenterY;

            // With no segments m_segmentM and m_pf stay unset, and nothing can be previewed.
            if (_sfs.Count == 0)
            {
                return;
            }
            m_segmentM = _sfs[0];

            m_pf = PathFinder.FindPathAll(m_nodeM, _sfs, Design);
            // Besides any circle, this stores the pivot center in m_nodePtX/m_nodePtY, which all
            // later rotations use.
            CreateCircle(m_nodeF, m_segmentF);
            DrawFigureList();

            _nodeRelationSegAngles = FBDHelper.GetSegmentAngleListByNodeM(Design, m_nodeF.UniqueName);
            // Without segment angles no snapping is possible, so the view is redrawn and selection
            // mode restored at once; OnMouseMove repeats this on each move.
            if (_nodeRelationSegAngles == null) 
            {
                Design.Presentor.View.RenderAll(true);                
                Design.Presentor.View.RestoreSelectionMode();        
            }
        }

        #region Mouse Events
        /// <summary>
        /// Only the left button acts. Once CanDraw holds, the rotation is m_angle less _startAngle;
        /// for example m_angle 120 and _startAngle 30 turn the branch by 90 about the pivot.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                double tmpAngle = 0.0;

                IncreaseClickCounter();
                if (CanDraw)
                {
                    // Shift mode and the move lock are reset before the zero check, so they change
                    // even when nothing is rotated.
                    m_shiftCount = 0;
                    m_lockMovePoint = true;
                    tmpAngle = m_angle - _startAngle;
                    // An exact zero difference records nothing and keeps the tool running.
                    if (tmpAngle == 0)
                    {
                        return;
                    }

                    // Builds the paired original and rotated lists that MoveBranch records; it
                    // must run first.
                    CopyNodesAndSegments(tmpAngle);
                    
                    MoveBranch();

                    // Redrawing and restoring selection mode after recording ends the tool's
                    // session.
                    Design.Presentor.View.RenderAll(true);                
                    Design.Presentor.View.RestoreSelectionMode();            

                }
            }
        }
        
        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Same exit as in InitData, repeated on every move while no segment angles are known.
            if (_nodeRelationSegAngles == null) 
            {
                Design.Presentor.View.RenderAll(true);                
                Design.Presentor.View.RestoreSelectionMode();        
                return;
            }

            // Converts the pixel location to CAD coordinates; SetPoint then adjusts it unless the
            // move is locked by a click.
            ViewUtil.ConvertToCadCoord(Design.Presentor.View, e.Location, ref m_movePoint);

            if (!m_lockMovePoint)
                SetPoint(e.Location, ref m_movePoint);

            RotateParameter tmpParam = new RotateParameter();

            if (m_shiftCount == 0)
            {
                // Snaps the cursor against the pivot's segment angles; the returned location
                // replaces the cursor point.
                tmpParam = GeometryUtil.GetUnitRotateAngleByAppointParam(m_startPoint.X, m_startPoint.Y, m_movePoint.X, m_movePoint.Y, _nodeRelationSegAngles);
                m_movePoint.X = tmpParam.LocationX;
                m_movePoint.Y = tmpParam.LocationY;

                //각도 측정(현재다음포인트각도)
                double fAngle = GeometryUtil.GetAngle(m_startPoint.X, m_startPoint.Y, m_movePoint.X, m_movePoint.Y);
                //각도 측정(현재이전포인트각도)
                double sAngle = GeometryUtil.GetAngle(m_startPoint.X, m_startPoint.Y, m_oldMovePoint.X, m_oldMovePoint.Y);
                // Only the change since the last move is applied, because the preview copies
                // already carry the earlier turns. For example, 30 before and 75 now gives a 45
                // step.
                m_angle = fAngle - sAngle;
                m_oldMovePoint.X = m_movePoint.X;
                m_oldMovePoint.Y = m_movePoint.Y;
                
                // The guide shows only when the snapped angle exactly equals a segment angle. A
                // non-match clears the flag and a match sets it and stops, so it ends true only on
                // a match; an empty list leaves it unchanged.
                foreach (double nodeSegAngle in _nodeRelationSegAngles)
                {
                    if (nodeSegAngle == fAngle) 
                    {
                        // The guide line runs from the pivot through the snapped point;
                        // SetParallelLine stretches it across the view.
                        SegmentFigure tmpLine = new SegmentFigure(new PointD(m_nodePtX,m_nodePtY), new PointD(m_movePoint.X, m_movePoint.Y));
                        SetParallelLine(tmpLine);
                        m_existParallelIntersectPoint = true;
                        break;
                    }
                    m_existParallelIntersectPoint = false;
                }

                // RotateAt's result is stored back into the list, so each entry builds up the
                // total turn.
                for (int i = 0; i < _redrawFigureList.Count; i++)
                {
                    _redrawFigureList[i] = _redrawFigureList[i].RotateAt(m_angle, new PointD(m_nodePtX, m_nodePtY));
                }
            }

            //shift키 눌렸을경우
            if (m_shiftCount == 1)
            {
                //cad 좌표상의 90도 단위의 각도를 가져옴
                tmpParam = GeometryUtil.GetUnitRotateAngleBy90GapParam(m_startPoint.X, m_startPoint.Y, m_movePoint.X, m_movePoint.Y);
                
                // In 90-degree mode the guide flag is not updated, so the guide keeps whatever
                // state the last normal-mode move left.
                m_movePoint.X = tmpParam.LocationX;
                m_movePoint.Y = tmpParam.LocationY;

                //각도 측정(현재다음포인트각도)
                double fAngle = GeometryUtil.GetAngle(m_startPoint.X, m_startPoint.Y, m_movePoint.X, m_movePoint.Y);
                //각도 측정(현재이전포인트각도)
                double sAngle = GeometryUtil.GetAngle(m_startPoint.X, m_startPoint.Y, m_oldMovePoint.X, m_oldMovePoint.Y);
                m_angle = fAngle - sAngle;
                m_oldMovePoint.X = m_movePoint.X;
                m_oldMovePoint.Y = m_movePoint.Y;
                
                for (int i = 0; i < _redrawFigureList.Count; i++)
                {
                    _redrawFigureList[i] = _redrawFigureList[i].RotateAt(m_angle, new PointD(m_nodePtX, m_nodePtY));
                }
            }


            // The lock lasts for just one move, so only the first move after a click skips
            // SetPoint.
            m_lockMovePoint = false;
            Design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            

        }
        #endregion Mouse Events

        #region Key Events
        /// <summary>
        /// Each Shift KeyDown flips the mode between 0 and 1. Windows key auto-repeat sends more
        /// KeyDown events while Shift is held, and each one flips it again.
        /// </summary>
        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
            {
                m_shiftCount++;
                if (m_shiftCount == 2)
                    m_shiftCount = 0;
            }
        }
        #endregion Key Events

        public void Update()
        {

        }
        /// <summary>
        /// Redraw highlights the preview only when the counter is -1, a value for which this is
        /// false.
        /// </summary>
        public override bool CanDraw
        {
            get
            {
                return m_clickCounter >= 0;
            }
        }


        #region Redraw

        /// <summary>
        /// AngleHighlightDraw runs first and sets the shared pen to red, so the preview highlight
        /// below is also drawn in red.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            if (_redrawFigureList == null)
                return;

            AngleHighlightDraw(graphics, Design.Presentor.View.ViewHandler);

            //회전시킬 도형들
            if (m_clickCounter == -1)
            {
                foreach (var figure in _redrawFigureList)
                {
                    figure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightCirclePen);
                }
            }

            if (m_existParallelIntersectPoint) 
            {
                // The guide uses the color that GraphicsHelper gives for the view and a dash
                // style. The dash style is put back afterwards, but the color is not; the next
                // AngleHighlightDraw resets it to red.
                Color tmpComColor = GraphicsHelper.GetComplementaryColor(Design.Presentor.View as ICadPresentor);
                DashStyle tmpDashstyle = m_highlightCirclePen.DashStyle;
                m_highlightCirclePen.Color = tmpComColor;                
                m_highlightCirclePen.DashStyle = DashStyle.Dash;
                m_parallelLine.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightCirclePen);
                m_highlightCirclePen.DashStyle = tmpDashstyle;
            }

            string text = "Cancel : ESC";
            Font font = GraphicsFactory.GetFont("Arial");
            // The hint is drawn at the top-left of the surface under a 15x scale; ResetTransform
            // removes the scale before anything else is drawn.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString(text, font, Brushes.White, 0, 0);
            graphics.ResetTransform();
        }

        /// <summary>
        /// The pivot center is stored before the cast, so it is set even when segmentF is not a
        /// line segment and the method returns early.
        /// </summary>
        private void CreateCircle(IFigure nodeF, IFigure segmentF)
        {
            m_nodePtX = nodeF.FitBox.CenterX;
            m_nodePtY = nodeF.FitBox.CenterY;

            ILineSegment ms = segmentF as ILineSegment;
            if (ms == null)
                return;

            // Endpoints are matched after rounding to one decimal; for example 10.04 and 9.96 both
            // give 10.0, so X1/Y1 counts as the pivot end and X2/Y2 is taken as the far end.
            if (Math.Round(ms.X1, 1) == Math.Round(m_nodePtX, 1) && Math.Round(ms.Y1, 1) == Math.Round(m_nodePtY, 1))
            {
                m_segmentPtX = ms.X2;
                m_segmentPtY = ms.Y2;
            }
            else
            {
                m_segmentPtX = ms.X1;
                m_segmentPtY = ms.Y1;
            }

            m_distance = GeometryUtil.GetDistance(new PointD(m_nodePtX, m_nodePtY), new PointD(m_segmentPtX, m_segmentPtY));
            // The circle radius is the distance from the pivot to the far end of the segment.
            m_ghostCircle = new CircleFigure(m_nodePtX, m_nodePtY, m_distance);
        }

        /// <summary>
        /// Fills _redrawFigureList with copies of every path segment and then every path node. It
        /// also sets _startAngle and the first m_oldMovePoint from the node at the other end of
        /// m_segmentM.
        /// </summary>
        private void DrawFigureList()
        {
            ILayer tmpNodeLayer = AppHelper.GetLayer(Design, HarnessLayerType.Node);

            ILayer tmpSegLayer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);

            _redrawFigureList = new List<IFigure>();

            foreach (var tmpSegName in m_pf[0])
            {
                var tmpSegF = tmpSegLayer.FindFigure(tmpSegName.ToString());
                if (tmpSegF == null)
                    continue;

                // This does not depend on the loop variable, so every pass gets the same neighbour
                // and start angle.
                string antoherPointerId = string.Empty;
                if (m_segmentM.StartNodeId == m_nodeF.UniqueName)
                    antoherPointerId = m_segmentM.EndNodeId;
                else
                    antoherPointerId = m_segmentM.StartNodeId;

                // An empty neighbour id leaves the method with only the segment copies made so far
                // and with m_oldMovePoint still at the origin.
                if (string.IsNullOrEmpty(antoherPointerId))
                    return;

                IFigure antoherNode = Design.Presentor.FigureContainer.FindFigure(antoherPointerId);
                if (antoherNode != null)
                    _startAngle = GeometryUtil.GetAngle(m_nodeF.FitBox.CenterX, m_nodeF.FitBox.CenterY, antoherNode.FitBox.CenterX, antoherNode.FitBox.CenterY);
                // Only negative results and exactly 360 are folded to 0; for example -90 becomes
                // 0, not 270.
                if (_startAngle < 0 || _startAngle == 360)
                    _startAngle = 0;

                // Copies keep the Category of their source, which Copy alone may not carry over.
                IFigure tmpCp = tmpSegF.Copy();
                tmpCp.Category = tmpSegF.Category;
                _redrawFigureList.Add(tmpCp);
            }

            //탐색된 노드도형들을 그림
            foreach (var tmpNodeName in m_pf[1])
            {
                var tmpNodeF = tmpNodeLayer.FindFigure(tmpNodeName.ToString());
                if (tmpNodeF == null)
                    continue;

                IFigure tmpCp = tmpNodeF.Copy();
                tmpCp.Category = tmpNodeF.Category;
                _redrawFigureList.Add(tmpCp);
            }

            // Starting the previous point at the neighbouring node makes the first move's angle
            // step measure from the segment's current direction. If neither end matches the pivot
            // Id, the point stays at the origin.
            if (m_segmentM.StartNodeId == m_nodeM.Id)
            {
                IFigure tmpNode = tmpNodeLayer.FindFigure(m_segmentM.EndNodeId);
                m_oldMovePoint.X = tmpNode.FitBox.CenterX;
                m_oldMovePoint.Y = tmpNode.FitBox.CenterY;
            }
            else if (m_segmentM.EndNodeId == m_nodeM.Id)
            {
                IFigure tmpNode = tmpNodeLayer.FindFigure(m_segmentM.StartNodeId);
                m_oldMovePoint.X = tmpNode.FitBox.CenterX;
                m_oldMovePoint.Y = tmpNode.FitBox.CenterY;
            }
            return;
        }

        /// <summary>
        /// Builds, for a rotation of angle degrees about the pivot, the lists MoveBranch records.
        /// Segments, their child figures, linked aligned dimensions and some node children are
        /// rotated as shapes. The remaining node children are only moved by the displacement of
        /// their set's center, so they keep their orientation.
        /// </summary>
        private void CopyNodesAndSegments(double angle)
        {
            ILayer tmpNodeLayer = AppHelper.GetLayer(Design, HarnessLayerType.Node);
            ILayer tmpSegLayer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);

            // Default figures are searched for dimension figures linked to a segment by their Tag
            // rather than by parent id.
            var circuitNumberLayer = Design.Presentor.FigureContainer.DefaultFigures;

            m_oriFigureRotateList = new List<IFigure>();
            m_oriCopyFigureRotateList = new List<IFigure>();

            m_oriConnFigureList = new List<IFigure>();
            m_connSets = new List<ConnectorSet>();
            
            foreach (var tmpSegName in m_pf[0])
            {
                var tmpSegF = tmpSegLayer.FindFigure(tmpSegName.ToString());
                if (tmpSegF == null)
                    continue;

                List<IFigure> tmpFs = FindHelper.GetChildFigureListByParentId(Design, tmpSegF.UniqueName);

                m_oriFigureRotateList.Add(tmpSegF);
                IFigure tmpCp = tmpSegF.Copy();
                tmpCp.Category = tmpSegF.Category;
                m_oriCopyFigureRotateList.Add(tmpCp);

                //d:Dimension을 비롯한 각종 Seg에 포함된 하위 도면 객체
                foreach (var dim in tmpFs)
                {
                    m_oriFigureRotateList.Add(dim);
                    IFigure cp = dim.Copy();
                    cp.Category = dim.Category;
                    cp.Tag = dim.Tag;
                    m_oriCopyFigureRotateList.Add(cp);
                }

                if (circuitNumberLayer != null)
                {
                    foreach (var sc in circuitNumberLayer)
                    {
                        IFigure sccp;
                        if (sc.Tag == null) continue;
                        // A linked tag has exactly two parts split by '/': the first part contains
                        // "DimAligned" and the second is the owner's unique name.
                        string[] tmp = sc.Tag.ToString().Split('/');
                        if (tmp.Length == 2)
                        {
                            if (tmp[0].Contains("DimAligned"))
                            {
                                if (tmp[1] == tmpSegF.UniqueName)
                                {
                                    m_oriFigureRotateList.Add(sc);
                                    sccp = sc.Copy();
                                    sccp.Category = sc.Category;
                                    sccp.Tag = sc.Tag;
                                    m_oriCopyFigureRotateList.Add(sccp);

                                    // For a matching dimension, at most one more figure whose tag
                                    // names that dimension is added; the outer break then stops
                                    // after the first dimension found for this segment.
                                    foreach (var reletedsc in circuitNumberLayer)
                                    {
                                        if (reletedsc.Tag == null) continue;
                                        string[] circuitNumberTexttmp = reletedsc.Tag.ToString().Split('/');
                                        if (circuitNumberTexttmp.Length == 2)
                                        {
                                            if (circuitNumberTexttmp[0].Contains("DimAligned"))
                                            {
                                                if (circuitNumberTexttmp[1] == sc.UniqueName)
                                                {
                                                    m_oriFigureRotateList.Add(reletedsc);
                                                    sccp = reletedsc.Copy();
                                                    sccp.Category = reletedsc.Category;
                                                    sccp.Tag = reletedsc.Tag;
                                                    m_oriCopyFigureRotateList.Add(sccp);
                                                    break;
                                                }

                                            }
                                        }
                                    }
                                    break;

                                }


                            }
                        }
                    }
                }
            }

            foreach (var nodeId in m_pf[1])
            {
                //시작Node는 복사되지않도록 함
                if (nodeId.Equals(m_nodeM.Id))
                    continue;

                ConnectorSet tmpCSet = new ConnectorSet();

                var tmpNodeF = tmpNodeLayer.FindFigure(nodeId.ToString());
                if (tmpNodeF == null)
                    continue;
                // The set center starts at the node's center and is replaced by the center of each
                // child in the first group below, so the last such child wins.
                tmpCSet.ConnCenterPoint = new PointD(tmpNodeF.FitBox.CenterX, tmpNodeF.FitBox.CenterY);

                List<IFigure> tmpFs = FindHelper.GetChildFigureListByParentId(Design, tmpNodeF.UniqueName);

                m_oriFigureRotateList.Add(tmpNodeF);

                IFigure tmpCp = tmpNodeF.Copy();
                tmpCp.Category = tmpNodeF.Category;
                m_oriCopyFigureRotateList.Add(tmpCp);

                if (tmpFs.Count != 0)
                {
                    //d:Dimension을 비롯한 각종 Node에 포함된 하위 도면 객체
                    foreach (var conn in tmpFs)
                    {
                        IFigure connCp = conn.Copy();
                        connCp.Category = conn.Category;

                        string tagStr = "";
                        string temp = conn.Tag as string;
                        if (temp != null) tagStr = temp;

                        //회전 그룹에 있는 회로번호를 포함한 커넥터
                        if (conn.Category == -9998 || tagStr.Equals(HarnessTags.CircuitNumberTextF))
                        {
                            tmpCSet.ConnCenterPoint = new PointD(connCp.FitBox.CenterX, connCp.FitBox.CenterY);

                            if (!tmpCSet.ConnectorList.Contains(connCp))
                                tmpCSet.ConnectorList.Add(connCp);
                            if (!m_oriConnFigureList.Contains(conn))
                                m_oriConnFigureList.Add(conn);
                        }
                        else
                        {
                            // Children with these listed category codes or tags, or part numbers
                            // whose parent passes FindParentFigureCheck, are rotated with the
                            // branch like segments.
                            if (conn.Category == -9964
                                || conn.Category == -9978
                                || conn.Category == -9997
                                || conn.Category == -9985
                                || conn.Category == -9979
                                || conn.Category == -9962
                                || conn.Category == -9983
                                || (conn.Category == -89 && conn.Tag == null)
                                || tagStr.Equals(HarnessTags.ClipAnnotation)
                                || tagStr.Equals(HarnessTags.ClipCode)
                                || tagStr.Equals(HarnessTags.ClipPerforationLocation)
                                || tagStr.Equals(HarnessTags.ClipSectionA)
                                || tagStr.Equals(HarnessTags.ClipSectionB)
                                || tagStr.Contains(HarnessTags.ClipImage)
                                || tagStr.Equals(HarnessTags.ConnectorCircuitCheckJig)
                                || tagStr.Contains(HarnessTags.ClipCheckJig_horizontal)
                                || tagStr.Equals(HarnessTags.ClipCheckJig_vertical)
                                || tagStr.Contains(HarnessTags.EarthCheckJig)
                                || tagStr.Equals(HarnessTags.GrommetProtector)
                                || (tagStr.Equals(HarnessTags.PartNumber) && FindParentFigureCheck(conn.UniqueName)))
                            {
                                if (!m_oriConnFigureList.Contains(conn))
                                    m_oriFigureRotateList.Add(conn);
                                if (!tmpCSet.ConnectorList.Contains(connCp))
                                    m_oriCopyFigureRotateList.Add(connCp);
                            }
                            else
                            {
                                // All other children join the node's set and are translated with
                                // it.
                                if (!m_oriConnFigureList.Contains(conn))
                                    m_oriConnFigureList.Add(conn);
                                if (!tmpCSet.ConnectorList.Contains(connCp))
                                    tmpCSet.ConnectorList.Add(connCp);
                            }
                        }
                    }
                    // Only nodes with at least one child add a set.
                    m_connSets.Add(tmpCSet);
                }
            }

            #region 회전
            Vector2D diffPoint = new Vector2D();

            //회전시킬 도형들
            m_changeConnFigureList = new List<IFigure>();

            for (int i = 0; i < m_oriCopyFigureRotateList.Count; i++)
            {
                // Every rotate copy turns by angle about the pivot, and the rotated result
                // replaces the list entry.
                m_oriCopyFigureRotateList[i] = m_oriCopyFigureRotateList[i].RotateAt(angle, new PointD(m_nodePtX, m_nodePtY));
            }

            //회전시킬 커넥터
            foreach (var connSet in m_connSets)
            {
                // A connector moves by how far its set center moves under the rotation. For
                // example, with the pivot at (0,0), a center at (10,0) and 180 degrees, the center
                // goes to (-10,0), so each connector shifts by (-20,0).
                PointD connCenterPoint = new PointD(connSet.ConnCenterPoint.X, connSet.ConnCenterPoint.Y);

                foreach (IFigure tmp in connSet.ConnectorList)
                {
                    PointD rotateConn = GeometryUtil.GetRotatePointByAngle(m_nodePtX, m_nodePtY, connCenterPoint.X, connCenterPoint.Y, angle);
                    diffPoint.X = rotateConn.X - connCenterPoint.X;
                    diffPoint.Y = rotateConn.Y - connCenterPoint.Y;

                    tmp.Move(diffPoint);
                    m_changeConnFigureList.Add(tmp);
                }
            }

            // Set centers are updated only after every connector has moved, so all connectors in a
            // set used the same pre-rotation center.
            foreach (var connSet in m_connSets)
            {
                connSet.ConnCenterPoint = GeometryUtil.GetRotatePointByAngle(m_nodePtX, m_nodePtY, connSet.ConnCenterPoint.X, connSet.ConnCenterPoint.Y, m_angle);
            }
            #endregion
        }

        /// <summary>
        /// True only when the id has a one-to-one relation whose non-empty parent id resolves to a
        /// figure with one of two category codes; missing relation, empty parent id or unknown
        /// parent give false.
        /// </summary>
        private bool FindParentFigureCheck(string id)
        {
            var relation = Design.RelationContainer.OneToOneRelations;
            if (relation.ContainsKey(id))
            {
                var r = relation[id];
                if (string.IsNullOrEmpty(r.ParentRelationId))
                    return false;

                var parent = Design.Presentor.FigureContainer.FindFigure(r.ParentRelationId);
                if (parent == null)
                    return false;

                if (parent.Category == -9985 || parent.Category == -9979)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pairs each original with its changed copy as a geometry change. A group whose two lists
        /// differ in count is skipped whole, not recorded in part.
        /// </summary>
        private void MoveBranch()
        {
            var cmd = new List<AbstractAction>();

            if (m_oriFigureRotateList.Count == m_oriCopyFigureRotateList.Count)
            {
                for (int i = 0; i < m_oriFigureRotateList.Count; i++)
                {
                    cmd.Add(new ChangeGeometryAction(m_oriFigureRotateList[i], m_oriCopyFigureRotateList[i]));
                }
            }

            if (m_oriConnFigureList.Count == m_changeConnFigureList.Count)
            {
                for (int i = 0; i < m_oriConnFigureList.Count; i++)
                {
                    cmd.Add(new ChangeGeometryAction(m_oriConnFigureList[i], m_changeConnFigureList[i]));
                }
            }

            if (cmd != null)
            {
                // All actions are recorded inside one transaction, grouping the whole rotation
                // into a single undoable unit.
                using (Transaction.Create(Design.ActionManager))
                {
                    foreach (var action in cmd)
                    {
                        Design.ActionManager.RecordAction(action);
                    }
                }
            }
        }
        /// <summary>
        /// Draw the angle in red, from the horizontal line 
        /// passing through the starting control point of the figure
        /// till the segment from the starting control point
        /// to the mouse position.
        /// </summary>
        /// <param name="gfx">The drawing context.</param>
        /// <param name="vh">The view handler.</param>
        public void AngleHighlightDraw(Graphics gfx, IViewHandler vh)
        {
            // Absolute angle of the cursor ray from the fixed start point, used both for the arc
            // and for the label.
            double sweepAngle = GeometryUtil.GetAngle(m_startPoint.X, m_startPoint.Y, m_movePoint.X, m_movePoint.Y);

            // Arc radius is 1.5 grid steps and it starts at angle 0, so it sweeps from the
            // horizontal to the cursor ray.
            ArcFigure tempArc = new ArcFigure(m_startPoint.X, m_startPoint.Y, Design.SheetInformation.GridStepX * 1.5, 0, sweepAngle);
            ArcDrawer arc1 = DrawingConverter.GetArcDrawer(tempArc, vh);

            // The shared pen is changed here; its red color and caps carry on into the later
            // drawing in Redraw.
            Pen p = m_highlightCirclePen;
            p.Color = Color.Red;

            p.CustomStartCap = GraphicsFactory.CustomArrowCap;
            p.CustomEndCap = GraphicsFactory.CustomArrowCap;

            float centerXPixel = (float)vh.XPositionToPixel(tempArc.CenterX);
            float centerYPixel = (float)vh.YPositionToPixel(tempArc.CenterY);

            PointD startPoint = tempArc.StartPoint;
            float startXPixel = (float)vh.XPositionToPixel(startPoint.X);
            float startYPixel = (float)vh.YPositionToPixel(startPoint.Y);

            PointD endPoint = tempArc.EndPoint;
            float endXPixel = (float)vh.XPositionToPixel(endPoint.X);
            float endYPixel = (float)vh.YPositionToPixel(endPoint.Y);

            // The horizontal ray is drawn a fixed 100 pixels to the right of the center, replacing
            // the arc start point computed above.
            startXPixel = centerXPixel + 100;
            startYPixel = centerYPixel;

            // Converting that pixel point back to CAD coordinates gives the ray length in CAD
            // units for the rotation below.
            float x = (float)vh.XPixelToPosition(startXPixel);
            float y = (float)vh.YPixelToPosition(startYPixel);

            // The end ray is the horizontal ray turned by the sweep angle around the start point.
            PointD endradian = GeometryUtil.GetRotatePoint(m_startPoint, x - m_startPoint.X, MathUtil.DegreeToRadian(sweepAngle));

            endXPixel = (float)vh.XPositionToPixel(endradian.X);
            endYPixel = (float)vh.YPositionToPixel(endradian.Y);


            // A fixed 70-pixel radius keeps the drawn arc the same size on screen at any zoom.
            float radius = 70;
            float arcDiameter = radius * 2;

            if (arcDiameter > 8)
                gfx.DrawArc(p, centerXPixel - radius, centerYPixel - radius, arcDiameter, arcDiameter,
                    arc1.StartAngle, arc1.SweepAngle);

            // The arrow caps apply to the arc; the caps are then switched before the two rays are
            // drawn.
            p.StartCap = LineCap.NoAnchor;
            p.EndCap = LineCap.NoAnchor;

            gfx.DrawLine(p, centerXPixel, centerYPixel, startXPixel, startYPixel);
            gfx.DrawLine(p, centerXPixel, centerYPixel, endXPixel, endYPixel);

            float textX = centerXPixel + 6;
            float textY = centerYPixel + 33;

            Font font = GraphicsFactory.GetFont("Arial");
            gfx.TranslateTransform(textX, textY);
            gfx.ScaleTransform(30, 30);
            // Sweep angle label with one decimal between literal angle and degree signs; 45 shows
            // as ∠45.0˚.
            gfx.DrawString(tempArc.SweepAngle.ToString("∠0.0˚"), font, Brushes.Beige, 0, 0);
            gfx.ResetTransform();

            // Every Redraw overwrites m_angle with this absolute sweep, and OnMouseDown subtracts
            // _startAngle from it.
            m_angle = tempArc.SweepAngle;
        }
        
        /// <summary>
        /// Stretches a line through the middle of ls along its direction, reaching the length of
        /// the visible surface's diagonal each way. For example, ls from (0,0) to (10,0) with a
        /// diagonal of 500 gives (-495,0) to (505,0).
        /// </summary>
        protected void SetParallelLine(ILineSegment ls)
        {
            int width = Design.Presentor.View.SurfaceWidth;
            int height = Design.Presentor.View.SurfaceHeight;

            double cadStartX = Design.Presentor.View.ViewHandler.XPixelToPosition(0);
            double cadStartY = Design.Presentor.View.ViewHandler.YPixelToPosition(0);
            double cadEndX = Design.Presentor.View.ViewHandler.XPixelToPosition(width);
            double cadEndY = Design.Presentor.View.ViewHandler.YPixelToPosition(height);

            // Measured as the CAD distance between the pixel corners (0,0) and (width,height), so
            // the guide spans the view at any zoom.
            double ratio = GeometryUtil.GetDistance(cadStartX, cadStartY, cadEndX, cadEndY); // 평행하게 길이는 임의의 길이로 구한다.

            double centerX = ls.CenterX;
            double centerY = ls.CenterY;

            Vector2D vec1 = new Vector2D(ls.X2 - ls.X1, ls.Y2 - ls.Y1);
            Vector2D vec2 = new Vector2D(ls.X1 - ls.X2, ls.Y1 - ls.Y2);
            vec1.ToNormalize();
            vec2.ToNormalize();

            double x1 = centerX + ratio * vec2.X;
            double y1 = centerY + ratio * vec2.Y;
            
            double x2 = centerX + ratio * vec1.X;
            double y2 = centerY + ratio * vec1.Y;

            m_parallelLine.X1 = x1;
            m_parallelLine.Y1 = y1;
            m_parallelLine.X2 = x2;
            m_parallelLine.Y2 = y2;
        }
        #endregion Redraw
    }
    /// <summary>
    /// Groups the connector copies of one node with the center whose rotation gives their shared
    /// offset.
    /// </summary>
    public class ConnectorSet
    {
        public ConnectorSet()
        {
            ConnCenterPoint = new PointD();
            jigCenterPoint = new PointD();
            ConnectorList = new List<IFigure>();
        }
        public PointD ConnCenterPoint { get; set; }
        public PointD jigCenterPoint { get; set; }
        public List<IFigure> ConnectorList { get; set; }
    }
    

}
