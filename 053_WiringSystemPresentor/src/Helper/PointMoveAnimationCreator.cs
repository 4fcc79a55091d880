/*
 * Plays a moving-marker animation over a CadControl. Run turns a polyline into evenly spaced
 * sample points and starts a WinForms timer. Each tick paints the control's off-screen bitmap plus
 * one red circle at the next sample. Run fills the static fields the tick handler reads, so Run
 * must come before any tick. When the samples run out, the timer is torn down and the view is
 * fully re-rendered.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// Animates a red marker along a polyline on the drawing view, using static state shared by
    /// every call. Starting a second Run stops and disposes the earlier timer before creating a
    /// new one.
    /// </summary>
    public class PointMoveAnimationCreator
    {
        public static Timer m_timer { get; set; }
        /// <summary>
        /// m_sec is the index of the next sample to draw. Run resets it to 0 and each drawing tick
        /// advances it by one.
        /// </summary>
        public static int m_sec { get; set; }
        public static IHarnessDesign m_design;
        public static CadControl m_cadControl;

        public static List<PointD> m_newPtList { get; set; }
        public static Graphics m_g;

        public static Pen m_ptPen;
        public static Pen m_linePen;

        public static void Run(IHarnessDesign design, List<PointD> ptList, double lenPerSec, bool totalPath)
        {

            m_design = design;
            // Presentor must be a CadControl; otherwise the cast yields null and CreateGraphics
            // throws.
            m_cadControl = design.Presentor as CadControl;
            m_g = m_cadControl.CreateGraphics();

            m_sec = 0;

            m_ptPen = new Pen(Color.Red);
            m_ptPen.Width = 2f;

            m_linePen = new Pen(Color.YellowGreen);
            m_linePen.Width = 2f;

            m_newPtList = new List<PointD>();

            // Each segment contributes its start vertex plus a point every lenPerSec along it, and
            // the final vertex of ptList is never added. For a 25-unit segment with lenPerSec 10,
            // samples sit at 0, 10 and 20. lenPerSec must be positive, or the inner loop never
            // ends.
            for (int i = 0; i < ptList.Count; i++)
            {
                if (i < ptList.Count - 1)
                {
                    m_newPtList.Add(ptList[i]);

                    double len = GeometryUtil.GetDistance(ptList[i], ptList[i + 1]);
                    double ang = GeometryUtil.GetAngle(ptList[i].X, ptList[i].Y, ptList[i + 1].X, ptList[i + 1].Y);

                    double tlen = lenPerSec;
                    while (tlen < len)
                    {
                        // The point is offset tlen along +X from the segment start and then
                        // rotated about that start by the segment angle, which places it on the
                        // segment.
                        PointD newPt = GeometryUtil.GetRotatePointByAngle(ptList[i],
                            new PointD(ptList[i].X + tlen, ptList[i].Y), ang);

                        tlen += lenPerSec;
                        m_newPtList.Add(newPt);
                    }
                }
            }

            if (m_timer != null)
            {
                m_timer.Stop();
                m_timer.Dispose();
            }
            m_timer = new Timer();
            // Ticks every 10 ms on the UI thread and draws one sample per tick.
            m_timer.Interval = 10;
            m_timer.Tick += new EventHandler(_timer_Tick);
            m_timer.Start();
        }

        private static void _timer_Tick(object sender, EventArgs e)
        {
            // After the last sample, the timer is stopped, disposed and nulled, and RenderAll
            // redraws the view so the marker disappears.
            if (m_sec > m_newPtList.Count - 1)
            {
                if (m_timer != null)
                {
                    m_timer.Stop();
                    m_timer.Dispose();
                    m_timer = null;
                }
                m_design.Presentor.View.RenderAll(true);
            }
            else
            {
                int width = m_cadControl.View.ViewInformation.ControlWidth;
                int height = m_cadControl.View.ViewInformation.ControlHeight;

                using (BufferedGraphics bg = BufferedGraphicsManager.Current.Allocate(m_g,
                    new Rectangle(0, 0, width, height)))
                {
                    bg.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                    bg.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    // Each frame starts from the off-screen bitmap, so the previous marker is
                    // painted over instead of being erased separately.
                    Bitmap bitmap = m_cadControl.OffScreenBitmap;
                    bg.Graphics.DrawImage(bitmap, new Point(0, 0));

                    // A 20 by 20 square centred on the sample is mapped to screen coordinates
                    // through the view handler, and the circle is then drawn and filled inside it.
                    RectDrawer rectDrawer = DrawingConverter.GetRectangleDrawer(new Rectangle2D(
                        m_newPtList[m_sec].X - 10, m_newPtList[m_sec].Y - 10, 20, 20), m_design.Presentor.View.ViewHandler);

                    bg.Graphics.DrawEllipse(m_ptPen, rectDrawer.X, rectDrawer.Y, rectDrawer.Width, rectDrawer.Height);
                    bg.Graphics.FillEllipse(new SolidBrush(Color.Red), rectDrawer.X, rectDrawer.Y, rectDrawer.Width, rectDrawer.Height);

                    bg.Render(m_g);
                }
                m_sec++;
            }
        }
    }
}
