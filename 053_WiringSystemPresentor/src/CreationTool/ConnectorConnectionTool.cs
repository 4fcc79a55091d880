/*
 * Lets the user drag a preview copy of the selected connector figures across the drawing and link
 * it to the nearest end node, meaning a node with exactly one connected segment. InitData keeps
 * the connector-assignment figures, copies them, and gathers end-node figures from the node layer.
 * OnMouseMove recentres the copies on the cursor and picks the closest end node. Redraw paints the
 * copies, that node and an arrowed link between their centres. A left click passes the originals,
 * the copies and the chosen node to ConnectorConnectionCreation and returns the view to selection
 * mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using WiringSystem.Model;
using Lemonade.Core;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Topology;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using System.Windows.Forms;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Helper;
using DevExpress.XtraEditors;
using ZenbeNex.Util;

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// Seg way Node naver to Connector Node
    /// </summary>
    public class ConnectorConnectionTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// The figures passed in; only those in the ConnectorAssignment category are used, and the
        /// rest are ignored.
        /// </summary>
        List<IFigure> _selfs;

        /// <summary>
        /// Rebuilt on every mouse move from the copies and null until the first move, so until then
        /// Redraw shows only the mode text.
        /// </summary>
        CompoundFigure _copyConnCompF;

        /// <summary>
        /// Candidate targets: node-layer figures whose model node has exactly one connected
        /// segment.
        /// </summary>
        List<IFigure> _endNodeFs;
        List<IFigure> _connFigures;
        List<IFigure> _copyConnFigures;
        Vector2D _mv;

        /// <summary>
        /// Nearest end node to the preview's centre, handed to the creation action on click; null
        /// until a move finds one.
        /// </summary>
        IFigure m_closestNodeF = null;
        /// <summary>
        /// A copy of that node, drawn highlighted so the layer's own figure is left untouched.
        /// </summary>
        IFigure m_copyClosestNodeF = null;

        PointD m_movePoint;

        Pen m_highlightCirclePen;
        Pen m_highlightConnectorPen;
        Pen m_linkPen;

        public ConnectorConnectionTool(IHarnessDesign design, List<IFigure> selfs)
            : base(design)
        {
            _selfs = selfs;

            InitData();
        }

        private void InitData()
        {
            _endNodeFs = new List<IFigure>();
            _connFigures = new List<IFigure>();
            _copyConnFigures = new List<IFigure>();
            _mv = new Vector2D();

            // The end-node scan sits inside this loop, so it runs once for each connector figure
            // found.
            foreach (IFigure iconnFig in _selfs)
            {
                if (iconnFig.Category != (int)ItemCategory.ConnectorAssignment)
                {
                    continue;
                }
                else
                {
                    if (!_connFigures.Contains(iconnFig))
                        _connFigures.Add(iconnFig);

                    IFigure copyConnFig = iconnFig.Copy();
                    copyConnFig.SetBoundBoxes();

                    if (!_copyConnFigures.Contains(copyConnFig))
                        _copyConnFigures.Add(copyConnFig);

                    IList<Node> nodeLst = this.Design.Document.Topologies.GetItems<Node>();

                    foreach (Node node in nodeLst)
                    {
                        // Nodes joined to zero or several segments are skipped, so only nodes at
                        // the end of a single segment become candidates.
                        if (node.ConnectedSegments.Count != 1)
                        {
                            continue;
                        }
                        else
                        {
                            ILayer nodeLyr = AppHelper.GetLayer(this.Design, HarnessLayerType.Node);
                            IFigure endNodeFig = nodeLyr.FindFigure(node.Id);

                            // A node with no figure on the node layer can't be drawn or picked, so
                            // it is left out.
                            if (endNodeFig == null)
                            {
                                continue;
                            }

                            _endNodeFs.Add(endNodeFig);
                        }
                    }
                }
            }

            //to close
            if (_connFigures.Count == 0)
            {
                // With no connector selected the tool tells the user and restores selection mode,
                // but the constructor still runs to the end.
                XtraMessageBox.Show("Select a Connector.");
                this.Design.Presentor.View.RenderAll(true);
                this.Design.Presentor.View.RestoreSelectionMode();
            }

            m_highlightCirclePen = PenSettingHelper.HilightPen_255Red5Round();
            m_highlightConnectorPen = PenSettingHelper.HilightPen_200Red5Round();

            // Thin red line with arrow caps at both ends, used for the link between the node and
            // the connector.
            m_linkPen = GraphicsFactory.GetPen("ConnectorConnectionTool");
            m_linkPen.Width = 1.0f;
            m_linkPen.Color = Color.Red;
            m_linkPen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
            m_linkPen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;

            if (_connFigures.Count == 0 || _copyConnFigures.Count == 0)
            {
                this.Design.Presentor.View.RenderAll(true);
                this.Design.Presentor.View.RestoreSelectionMode();
            }
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // m_closestNodeF is null here if no end node exists or the mouse has not moved
                // yet.
                ConnectorConnectionCreation conncreation = new ConnectorConnectionCreation(Design, _connFigures,_copyConnFigures, m_closestNodeF);

                conncreation.Execute();

                this.Design.Presentor.View.RenderAll(true);
                this.Design.Presentor.View.RestoreSelectionMode();
            }

        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {
            SetPoint(e.Location, ref m_movePoint);

            _copyConnCompF = new CompoundFigure(_copyConnFigures);
            _copyConnCompF.SetBoundBoxes();

            // Offset that puts the compound's box centre on the cursor. With the cursor at (100,
            // 50) and the centre at (80, 40), the move is (20, 10).
            _mv = new Vector2D(m_movePoint.X - _copyConnCompF.FitBox.CenterX, m_movePoint.Y - _copyConnCompF.FitBox.CenterY);

            _copyConnCompF.Move(_mv);

            // Picks the end node whose box centre is nearest the preview's centre after the move.
            IFigure node = ClosestNodeCheck(_endNodeFs);
            m_closestNodeF = node;

            if (node != null)
            {
                m_copyClosestNodeF = node.Copy();
                m_copyClosestNodeF.SetBoundBoxes();
            }

            Design.Presentor.View.RenderAll(true);
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {

        }

        public void Redraw(System.Drawing.Graphics graphics)
        {
            // The connector preview and the link appear only after the first mouse move has built
            // the compound.
            if (_copyConnCompF != null)
            {
                _copyConnCompF.HighlightDraw(graphics, this.Design.Presentor.View.ViewHandler, m_highlightConnectorPen, null);


                if (m_copyClosestNodeF != null)
                {
                    m_copyClosestNodeF.HighlightDraw(graphics, this.Design.Presentor.View.ViewHandler, m_highlightCirclePen, null);

                    PointD startPoint = new PointD(m_copyClosestNodeF.FitBox.CenterX, m_copyClosestNodeF.FitBox.CenterY);
                    PointD endPoint = new PointD(_copyConnCompF.FitBox.CenterX, _copyConnCompF.FitBox.CenterY);
                    
                    SegmentFigure linkF = new SegmentFigure(startPoint, endPoint);

                    linkF.HighlightDraw(graphics, this.Design.Presentor.View.ViewHandler, m_linkPen, null);
                }
            }

            string modeMsg = "[ConnectorLink Connection Mode]";
            string cancleMsg = "Cancle : ESC";

            Font font = GraphicsFactory.GetFont("Arial");

            graphics.ScaleTransform(15.0f, 15.0f);
            graphics.DrawString(modeMsg, font, Brushes.White, 0.0f, 0.0f);
            graphics.DrawString(cancleMsg, font, Brushes.White, 0.0f, 1.2f);
            graphics.ResetTransform();
        }

        public void Update()
        {

        }

        private bool CanSetStartPoint { get { return m_clickCounter == 0; } }

        private bool CanSetEndPoint { get { return m_clickCounter > 0; } }

        /// <summary>
        /// Uses the inherited click counter; drawing is allowed while it is zero or more.
        /// </summary>
        public override bool CanDraw { get { return m_clickCounter >= 0; } }

        /// <summary>
        /// Linear scan for the nearest figure; returns null for an empty list.
        /// </summary>
        private IFigure ClosestNodeCheck(List<IFigure> endNodeFs)
        {
            double dis = 0;
            IFigure closestFig = null;
            // Builds a fresh compound from the copies to get their shared centre, measured after
            // OnMouseMove has moved them.
            CompoundFigure compF = new CompoundFigure(_copyConnFigures);
            compF.SetBoundBoxes();

            for (int i = 0; i < endNodeFs.Count; i++)
            {
                double ndis = GeometryUtil.GetDistance(new PointD(endNodeFs[i].FitBox.CenterX, endNodeFs[i].FitBox.CenterY),
                new PointD(compF.FitBox.CenterX, compF.FitBox.CenterY));

                // The first entry seeds the best distance.
                if (i == 0)
                {
                    dis = ndis;
                    closestFig = endNodeFs[i];

                    continue;
                }

                if (i > 0)
                {
                    // The strict comparison keeps the earlier figure on ties: distances 5, 3, 3
                    // pick index 1.
                    if (dis > ndis)
                    {
                        dis = ndis;
                        closestFig = endNodeFs[i];
                    }
                }
            }

            return closestFig;
        }
    }
}
