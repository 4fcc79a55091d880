/*
 * Moves the selected figures by a length and angle typed into a dialog, taking a clicked pivot as
 * the start of the measurement. The constructor copies the current selection into _sfs once. If
 * exactly one segment figure is selected and its parent node joins two segments with the same
 * truncated angle, that angle is stored as a preset for the dialog. On a left click while
 * m_clickCounter is -1, the dialog opens with the preset angle, or else the one GetAngle finds.
 * The entered values become one displacement vector. Every selected figure and its child figures,
 * counted once each, get a MoveAction, and all of these are recorded inside one undo transaction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
// using WiringSystem.Model.FbdBundle; (no file declares this namespace)
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    public class MoveByLengthAngleTool : CreateHarnessTool , IController
    {
        /// <summary>
        /// Category value that marks a figure as a harness segment; both angle lookups skip figures
        /// of any other category.
        /// </summary>
        private const int HarnessSegmentCategory = -9964;

        /// <summary>
        /// Preset angle offered to the dialog; it stays 0 unless SegmentParrelCheck finds two
        /// parallel segments.
        /// </summary>
        private double _jigAngle = 0;

        private PointD m_movePoint;
        private PointD m_pivotPoint;

        /// <summary>
        /// When true, OnMouseDown uses _jigAngle and ignores the result of GetAngle.
        /// </summary>
        private bool _jigChk = false;
        /// <summary>
        /// Distinct selected figures captured in the constructor; selection changes after the tool
        /// is created are not seen.
        /// </summary>
        List<IFigure> _sfs;

        public MoveByLengthAngleTool(IHarnessDesign design)
            : base(design)
        {
            m_movePoint = new PointD(0, 0);
            m_pivotPoint = new PointD(0, 0);
            // Runs once, so _sfs and the angle preset reflect the selection at the moment the tool
            // is built; its return value is discarded here.
            SegmentParrelCheck();
        }

        private double SegmentParrelCheck()
        {
            _sfs = new List<IFigure>();
            var sl = Design.Presentor.SelectionService.SelectionFigures;
            foreach (KeyValuePair<string, IFigure> pairs in sl)
            {
                // The Contains check keeps a figure listed under several selection keys from being
                // added twice.
                if (!_sfs.Contains(pairs.Value)) _sfs.Add(pairs.Value);
            }

            // The preset is looked for only when exactly one figure is selected and that figure is
            // a segment.
            if (_sfs.Count == 1)
                if (_sfs[0].Category == HarnessSegmentCategory)
                {
                    string nuid = Design.RelationContainer.OneToOneRelations[_sfs[0].UniqueName].ParentRelationId;
                    if (string.IsNullOrEmpty(nuid)) return _jigAngle;
                    Node nn = Design.Document.Topologies.FindItem<Node>(nuid);
                    if (nn == null) return _jigAngle;
                    // Only a node that joins exactly two segments can give a preset; any other
                    // count leaves _jigAngle unchanged.
                    if (nn.ConnectedSegments.Count != 2) return _jigAngle;
                    
                    string sf0 = nn.ConnectedSegments[0].SegmentId;
                    string sf1 = nn.ConnectedSegments[1].SegmentId;

                    var s0 = Design.Presentor.FigureContainer.FindFigure(sf0) as ILineSegment;
                    var s1 = Design.Presentor.FigureContainer.FindFigure(sf1) as ILineSegment;
                    if (s0 == null || s1 == null) return _jigAngle;
                    // Truncation compares whole-number parts only: 45.2 and 45.9 both become 45
                    // and count as parallel, while 44.9 and 45.1 become 44 and 45 and do not.
                    double ss0 = Math.Truncate(GeometryUtil.GetAngle(new PointD(s0.X1, s0.Y1), new PointD(s0.X2, s0.Y2)));
                    double ss1 = Math.Truncate(GeometryUtil.GetAngle(new PointD(s1.X1, s1.Y1), new PointD(s1.X2, s1.Y2)));
                    if (ss0 == ss1)
                    {
                        _jigAngle = ss0;
                        _jigChk = true;
                    }
                }
            return _jigAngle;
        }

        #region InputsMouse

        public void OnMouseDown(MouseEventArgs e)
        {
            // Keyed by unique name, so a figure that is both selected and the child of another
            // selected figure is moved once, not twice.
            Dictionary<string, IFigure> ss = new Dictionary<string, IFigure>();
            List<IAction> acts = new List<IAction>();

            double angle = 0;

            if (e.Button == MouseButtons.Left)
            {
                SetPoint(e.Location, ref m_pivotPoint);

                if (m_clickCounter == -1)
                {
                    angle = GetAngle();
                    // A parallel-segment preset found at construction takes priority over the
                    // angle from GetAngle.
                    if (_jigChk) angle = _jigAngle;
                    MoveByLengthAngleForm jigForm = new MoveByLengthAngleForm();
                    jigForm.SetJigAngle(angle);
                    if (jigForm.ShowDialog() == DialogResult.OK)
                    {
                        Pair<double, double> jigs = jigForm.GetJigInfo();
                        double jigLength = jigs.FirstItem;
                        double jigAngle = jigs.SecondItem;

                        // The pivot only anchors the calculation: vect is the offset from the
                        // pivot to the rotated point, and every figure moves by this same vector.
                        PointD rotPt = GeometryUtil.GetRotatePoint(new PointD(m_pivotPoint.X,m_pivotPoint.Y), jigLength,
                                                                 MathUtil.DegreeToRadian(jigAngle));
                        Vector2D vect = new Vector2D(rotPt.X - m_pivotPoint.X, rotPt.Y - m_pivotPoint.Y);

                        foreach (IFigure sf in _sfs)
                        {
                            if (!ss.ContainsKey(sf.UniqueName)) ss.Add(sf.UniqueName, sf);
                            var relSfs = FindHelper.GetChildFigureListByParentId(Design, sf.UniqueName);
                            if (relSfs == null) continue;
                            foreach (IFigure rsf in relSfs)
                            {
                                if (ss.ContainsKey(rsf.UniqueName)) continue;
                                ss.Add(rsf.UniqueName,rsf);
                            }
                        }
                        foreach (KeyValuePair<string, IFigure> kp in ss)
                        {
                            // Each collected figure is cast to IMovable, so every selected figure
                            // and child must implement it.
                            MoveAction action = new MoveAction((IMovable)kp.Value, vect);
                            acts.Add(action);
                        }
                        // With nothing to move, the method returns before recording anything and
                        // also skips the re-render and the return to selection mode below.
                        if (acts.Count == 0) return;
                        var ac = Design.ActionManager;
                        // Recording inside one transaction lets a single undo reverse the moves of
                        // all figures together.
                        using (Transaction.Create(ac))
                        {
                            foreach (IAction action in acts)
                            {
                                ac.RecordAction(action);
                            }
                        }
                    }
                    // Reached whether the dialog was accepted or cancelled, so the tool always
                    // hands control back to selection mode after one pivot click.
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
            m_toolHoverDetector.SetMouseMovePosition(e.X, e.Y);
            SetPoint(e.Location, ref m_movePoint);
            Design.Presentor.View.UpdateDynamicView();
            m_toolSnapController.Init(e.X, e.Y);
        }
        public void OnMouseUp(MouseEventArgs e)
        {

        }
        public void OnKeyDown(KeyEventArgs e)
        {

        }
        public void Update()
        {

        }
        public void Redraw(Graphics graphics)
        {
            graphics.ScaleTransform(15, 15);
            graphics.DrawString("[Move Mode]", GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 0);
            if (m_clickCounter == -1)
                graphics.DrawString("Please select Pivot Point.", GraphicsFactory.GetFont("Arial"), Brushes.Yellow, 0, 1.2f);
            graphics.DrawString("Cancel : ESC", GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 2.4f);
            graphics.ResetTransform();
        }
        #endregion

        protected override void Initialize()
        { }

        #region Properties

        private bool CanSetOneClick
        {
            get { return m_clickCounter == 0; }
        }

        /// <summary>
        /// Returns 0 unless every selected segment figure has the same non-empty parent node id;
        /// non-segment figures are ignored. It then measures the direction from that parent node to
        /// the far end of the node's first connected segment.
        /// </summary>
        private double GetAngle()
        {
            ILayer hLayer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);
            ILayer nLayer = AppHelper.GetLayer(Design, HarnessLayerType.Node);
            double angle = 0.0;
            string ssid = string.Empty;

            //chk selfigures
            foreach (IFigure fg in _sfs)
            {
                if (fg.Category == HarnessSegmentCategory)
                {
                    string nuid = Design.RelationContainer.OneToOneRelations[fg.UniqueName].ParentRelationId;
                    if (string.IsNullOrEmpty(nuid)) return angle;
                    // The first parent id found is remembered; any later segment with a different
                    // parent makes the method return 0.
                    if (String.IsNullOrEmpty(ssid)) ssid = nuid;
                    else
                    {
                        if (ssid != nuid) return angle;
                    }
                }
            }
            // Only the first segment figure in _sfs is used, because the loop returns on it.
            foreach (var fg in _sfs)
            {
                if (fg.Category == HarnessSegmentCategory)
                {
                    string nuid = Design.RelationContainer.OneToOneRelations[fg.UniqueName].ParentRelationId;
                    if (string.IsNullOrEmpty(nuid)) return angle;
                    Node nn = Design.Document.Topologies.FindItem<Node>(nuid);
                    if (nn == null) return angle;

                    IFigure cn = nLayer.FindFigure(nn.Id);
                    if (cn == null) return angle;
                    SegmentAttachInfo seg = nn.ConnectedSegments[0];
                    IFigure cs = hLayer.FindFigure(seg.SegmentId);
                    if (cs == null) return angle;
                    Segment sf = Design.Document.Topologies.FindItem<Segment>(cs.UniqueName);
                    IFigure srcCn = nLayer.FindFigure(sf.StartNodeId);
                    IFigure destCn = nLayer.FindFigure(sf.EndNodeId);
                    // After the swap srcCn is always the parent node, so the angle points away
                    // from it toward the segment's other end.
                    if (cn.UniqueName.Equals(destCn.UniqueName)) Lemonade.UsefulUtil.Swap(ref srcCn, ref destCn);
                    angle = GeometryUtil.GetAngle(srcCn.FitBox.CenterX, srcCn.FitBox.CenterY,
                                                                destCn.FitBox.CenterX, destCn.FitBox.CenterY);
                    return angle;
                }
            }
            return angle;
        }
        #endregion
    }
}
