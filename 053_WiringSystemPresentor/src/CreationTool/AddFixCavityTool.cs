/*
 * Commits a set of cavity parts next to a connector as soon as the tool is constructed. The
 * constructor copies the cavity infos and keeps the connector info and reference points. It hooks
 * a hover detector whose stop event runs a snap check and refreshes the dynamic view, then calls
 * DrawCavity. DrawCavity shifts text cavity figures by the distance the connector has moved from
 * its block point, then executes one CavityAddition per cavity in list order. The mouse, key and
 * draw handlers do nothing, so the tool has no interactive step after construction.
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
// using WiringSystem.Presentor.FigureControl; (no file declares this namespace)

namespace WiringSystem.Presentor.CreationTool
{
    public class AddFixCavityTool : CreateHarnessTool, IController, IDisposable
    {
        private readonly SolidBrush m_brush;
        private readonly List<PartAdditionInfo> m_cavityAdditionInfos;
        private PartAdditionInfo m_connectAdditionInfo;
        protected ISnapController m_snapController;
        protected MouseHoverDetector m_mouseHoverDetector;
        protected bool m_isDisposed;
        PointD m_connBlockPoint;
        PointD[] m_cavityBlockPoint;

        public AddFixCavityTool(IHarnessDesign design, IEnumerable<PartAdditionInfo> cavityAdditionInfos, PartAdditionInfo ConnectAdditonInfo, PointD ConnBlockPoint, PointD[] CavityBlockPoint)
            : base(design)
        {
            // Copied into a new list, so later changes to the caller's sequence do not change
            // which cavities are added.
            m_cavityAdditionInfos = new List<PartAdditionInfo>(cavityAdditionInfos);
            m_connectAdditionInfo = ConnectAdditonInfo;
            m_brush = GraphicsFactory.GetSolidBrush("AddCavityTool");
            m_snapController = design.Presentor.SnapController;
            // The as cast yields null when the view is not a Control.
            m_mouseHoverDetector = new MouseHoverDetector(design.Presentor.View as Control);
            m_mouseHoverDetector.MouseStoped += m_mouseHoverDetector_MouseStoped;

            m_connBlockPoint = ConnBlockPoint;
            m_cavityBlockPoint = CavityBlockPoint;

            // Runs inside the constructor, so the cavity additions are already executed when the
            // caller receives the tool.
            DrawCavity();

        }

        /// <summary>
        /// Finalizer path: releases the hover detector even when Dispose was never called.
        /// </summary>
        ~AddFixCavityTool()
        {
            Dispose(false);
        }


        public void Dispose()
        {
            Dispose(true);
        }
        private void m_mouseHoverDetector_MouseStoped(int x, int y)
        {
            m_snapController.Check(new Point(x, y));
            Design.Presentor.View.UpdateDynamicView();
        }

        private void DrawCavity()
        {
            IFigure connectAssigmentFigure = m_connectAdditionInfo.AssignmentFigure;
            //커넥터 중심
            var connectCenterPoint = new PointD(connectAssigmentFigure.FitBox.CenterX, connectAssigmentFigure.FitBox.CenterY);
            var tempConnectPoint = new PointD(m_connBlockPoint.X, m_connBlockPoint.Y);
            // Offset from the stored connector block point to the connector's current fit-box
            // center. For example, block point (10, 20) and center (40, 50) give a move of (30,
            // 30).
            Vector2D move = new Vector2D(connectCenterPoint.X - tempConnectPoint.X, connectCenterPoint.Y - tempConnectPoint.Y);

            for (int i = 0; i < m_cavityAdditionInfos.Count; i++)
            {
                IFigure assigmentFigure = m_cavityAdditionInfos[i].AssignmentFigure;
                var assigTextFigure = assigmentFigure as TextFigure;
                // Only text figures are shifted; any other cavity figure is added at the position
                // it already has.
                if (assigTextFigure != null)
                {
                    ///측정크기 Figure의 경우 Text만 움직이고 Line은 원래위치에 그린다
                    //충전피스 Cavitiy Set을 움직인다
                    m_cavityAdditionInfos[i].AssignmentFigure.Move(move);

                    //측정크기 Figure Text영역은 새로생성해줘야함
                    var testFigure = m_cavityAdditionInfos[i].AssignmentFigure as TextFigure;
                    var tempboundbox = ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(testFigure, Design.Presentor.View.ViewHandler);
                    testFigure.SetBoundBoxes(tempboundbox);
                }
                
                // Every cavity, text or not, gets its own CavityAddition, executed right away in
                // each loop pass.
                var action = new CavityAddition(Design, m_cavityAdditionInfos[i]);
                action.Execute();
            }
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
        }

        public void Update()
        {

        }

        public void Redraw(Graphics graphics)
        {

        }
        public override bool CanDraw
        {
            // m_clickCounter is not changed anywhere in this class, so it stays at the base value
            // of -1, which passes this test.
            get { return m_clickCounter >= -1; }
        }


        private bool CanCreate
        {
            get { return m_clickCounter < m_cavityAdditionInfos.Count; }
        }

        private bool IsLastCavityCreation
        {
            get { return m_clickCounter == m_cavityAdditionInfos.Count - 1; }
        }
        /// <summary>
        /// The m_isDisposed guard turns a second call from Dispose or the finalizer into a no-op.
        /// The handler is removed before the detector is disposed, so no further MouseStoped event
        /// reaches this tool.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_isDisposed)
                return;

            if (disposing)
            {
                
            }

            m_mouseHoverDetector.MouseStoped -= m_mouseHoverDetector_MouseStoped;
            m_mouseHoverDetector.Dispose();
            m_isDisposed = true;
        }
    }
}
