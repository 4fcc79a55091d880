/*
 * Scales the selected figures about the centre of their combined bounds, with a factor chosen in a
 * dialog that is shown a measured reference length. The constructor captures the selection. The
 * first left click sets the start point, and mouse moves then draw a guide line from it to the
 * cursor. The second click sets the end point and opens ScaleConversionForm with the distance
 * rounded to one decimal. On OK, every figure is scaled about the same centre, and the whole
 * change is recorded as one ChangeGeometryAction from the original group to the scaled group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    public class ScaleConversionTool : CreateHarnessTool, IController
    {
        private PointD m_movePoint;
        private Pen m_collPen = null;
        private PointD m_clickPoint = PointD.Empty;
        /// <summary>
        /// Selection captured at construction; these figures are what get scaled.
        /// </summary>
        private List<IFigure> m_selfigures = new List<IFigure>();
        /// <summary>
        /// Guide line from the start point to the cursor, drawn by Redraw once it exists.
        /// </summary>
        private SegmentFigure m_guideSegmentF = null;
        /// <summary>
        /// Click markers shown by Redraw: m_note becomes "1" after the first click and m_note2
        /// becomes "2" after the second.
        /// </summary>
        private String m_note = "";
        private String m_note2 = "";

        public ScaleConversionTool(IHarnessDesign design)
            : base(design)
        {
            m_collPen = PenSettingHelper.HilightPen_200Red10Round();
            m_clickPoint = new PointD(0, 0);
            m_movePoint = new PointD(0, 0);
            var sl = Design.Presentor.SelectionService.SelectionFigures;
            foreach (KeyValuePair<string, IFigure> pairs in sl)
            {
                m_selfigures.Add(pairs.Value);
            }
        }

        #region InputsMouse

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                SetPoint(e.Location, ref m_clickPoint);
                // The counter is raised before the checks, so a value of 0 afterwards means the
                // first click and 1 means the second.
                IncreaseClickCounter();

                if (CanSetStartPoint)
                {
                    m_startPoint = m_clickPoint;
                    m_note = "1";
                }
                if (CanSetEndPoint)
                {
                    m_endPoint = m_clickPoint;
                    m_note2 = "2";
                    // The distance is rounded to one decimal before the form sees it, so 12.345 is
                    // shown as 12.3.
                    double length = Math.Round(GeometryUtil.GetDistance(m_startPoint, m_endPoint),1);
                    ScaleConversionForm sform = new ScaleConversionForm();
                    sform.settingForm(length);
                    if(sform.ShowDialog()== DialogResult.OK)
                    {
                        List<IFigure> chgFigures = new List<IFigure>();
                        double sf = sform.scalefactor;
                        // The centre is taken from the original group's FitBox, so all figures
                        // scale about one common point and keep their layout relative to each
                        // other.
                        CompoundFigure originalCF = new CompoundFigure(m_selfigures);
                        foreach (IFigure f in m_selfigures)
                        {
                            IFigure scaled = f.ScaleAt(sf, new PointD(originalCF.FitBox.CenterX,originalCF.FitBox.CenterY));
                            chgFigures.Add(scaled);
                        }
                        CompoundFigure movedCF = new CompoundFigure(chgFigures);
                        // One action holds the whole group, so the scale is undone as a single
                        // step.
                        Design.ActionManager.RecordAction(
                            new ChangeGeometryAction(originalCF, movedCF));
                        Design.Presentor.View.RenderAll(true);
                        Design.Presentor.View.RestoreSelectionMode();
                    }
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

            // The guide follows the cursor only between the first and second clicks; after the
            // second click it stays at its last position.
            if (CanSetStartPoint)
                m_guideSegmentF = new SegmentFigure(new PointD(m_startPoint.X, m_startPoint.Y)
                                                                                            , new PointD(m_movePoint.X, m_movePoint.Y));

            Design.Presentor.View.UpdateDynamicView();
            m_toolSnapController.Init(e.X, e.Y);
        }
        public void Check(Point mouseLocation)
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
            if (m_guideSegmentF != null)
            {
                m_guideSegmentF.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
            }

            string st = "[" + m_note + "] : ESC";
            string st2 = "[" + m_note2 + "] : ESC";

            Font f = GraphicsFactory.GetFont("Arial");
            graphics.ScaleTransform(15f, 15f);
            graphics.DrawString(st, f, Brushes.White, 0, 0);
            graphics.DrawString(st2, f, Brushes.White, 0, 1.2f);
            graphics.ResetTransform();
        }
        #endregion

        #region Properties

        private bool CanSetStartPoint
        {
            get { return m_clickCounter == 0; }
        }
        private bool CanSetEndPoint
        {
            get { return m_clickCounter == 1; }
        }
        #endregion
    }
}
