/*
 * Trims figures in two phases driven by left clicks and the Enter key. Each mouse move hit-tests a
 * small rectangle around the cursor and keeps the hits in m_hfs for highlighting. Before the first
 * Enter, left clicks collect the first hovered figure as a base figure. The first Enter closes
 * that phase, and later clicks pick the hovered figure as the target. The next Enter passes the
 * base figures, the target and the latest hit info to FBDHelper.test, then Initialize resets the
 * tool and restores selection mode.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using WiringSystem.Model.Topology;
// using WiringSystem.Native; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
// using Lemonade.Collections; (no file declares this namespace)
// using ZenbeNex.Dimensioning; (no file declares this namespace)
using WiringSystem.Presentor.CompositeAction;
// using WiringSystem.Presentor.DataImporter; (no file declares this namespace)

namespace WiringSystem.Presentor.CreationTool
{
    public class FBDTrimTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Base figures gathered by left clicks before the first Enter; clicking the same figure
        /// twice adds it twice.
        /// </summary>
        List<IFigure> m_baseFigures;
        IFigure m_tarketFigure = null;
        /// <summary>
        /// Set by the first Enter; it separates the base phase from the target phase.
        /// </summary>
        bool m_baseChk = false;
        bool m_tarketChk = false;
        string m_note = "";

        /// <summary>
        /// Reused on every mouse move, so the trim receives the hit data of the latest move, not of
        /// the click.
        /// </summary>
        readonly HitTestInfo m_hitInfo;
        readonly IRectangle2D m_rect;
        List<IFigure> m_hfs;
        Pen m_collPen;
        PointD m_clickPoint;

        List<IFigure> m_createSegFigures;

        public FBDTrimTool(IHarnessDesign design)
            : base(design)
        {
            m_rect = new Rectangle2D(0, 0, 0, 0);
            m_hitInfo = new HitTestInfo(new Point(0, 0), new PointD(0, 0), new Rectangle2D(0, 0, 0, 0));
            m_collPen = PenSettingHelper.HilightPen_200Red10Round();
            m_clickPoint = new PointD(0, 0);
            m_baseFigures = new List<IFigure>();
            m_createSegFigures = new List<IFigure>();
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IncreaseClickCounter();

                // Exactly one of these two branches runs per click, depending on whether the base
                // phase is over.
                if (m_hfs.Count > 0 && !m_baseChk)
                {
                    m_baseFigures.Add(m_hfs[0]);
                } 

                if (m_hfs.Count > 0 && m_baseChk)
                {
                    SetPoint(e.Location, ref m_clickPoint);
                    // A later click replaces the target; only the first hit is taken.
                    m_tarketFigure = m_hfs[0];
                    m_tarketChk = true;
                }

                Design.Presentor.View.RenderAll(true);
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            Check(e.Location);
            Design.Presentor.View.UpdateDynamicView();
        }

        public void Check(Point mouseLocation)
        {
            // Rebuilt on every move, so it holds only the hits under the current cursor position.
            m_hfs = new List<IFigure>();
            // Builds a collision rectangle 5 pixels around the cursor in m_rect.
            FigureItemUtil.GetPointCollisionRect(mouseLocation, 5, Design.Presentor.View.ViewHandler, m_rect);
            m_hitInfo.CollisionRectangle = m_rect;
            m_hitInfo.ScreenPoint = mouseLocation;
            m_hitInfo.WorldPointX = Design.Presentor.View.ViewHandler.XPixelToPosition(mouseLocation.X);
            m_hitInfo.WorldPointY = Design.Presentor.View.ViewHandler.YPixelToPosition(mouseLocation.Y);

            var cad = Design.Presentor as CadControl;

            // If the presenter is not a CadControl or cannot hit-test, m_hfs stays empty and
            // nothing can be picked.
            if (cad == null) return;
            if (!cad.HitTester.CanHitTest) return;

            List<IFigure> hitList = cad.HitTester.Hits(m_hitInfo);
            if (hitList.Count > 0)
            {
                m_hfs.AddRange(hitList);
            }
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The first Enter only ends the base phase. m_tarketChk can be true only after a
                // click in the target phase, so that same Enter never trims.
                if (!m_baseChk)
                {
                    m_baseChk = true;
                    m_note = "TarketFigure Select";
                }

                if (m_tarketChk)
                {
                    // Trimming needs at least one base figure as well as a target.
                    if (m_baseFigures.Count > 0)
                    {
                        WiringSystem.Presentor.Helper.FBDHelper.test(Design, m_baseFigures, m_tarketFigure, m_hitInfo);
                        Initialize();
                    }
                }
            }
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            // Base figures are highlighted only during the base phase.
            if (m_baseFigures != null && !m_baseChk)
            {
                foreach (IFigure item in m_baseFigures)
                {
                    item.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_collPen);
                }
            }

            if (m_tarketFigure != null)
            {
                m_tarketFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_collPen);
            }

            if (m_hfs != null && m_hfs.Count > 0)
            {
                foreach (IFigure item in m_hfs)
                {
                    item.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_collPen);
                }
            }

            string formTitle = "[Trim Mode]";
            // m_note is empty until the first Enter, so only "&Enter" appears at first, then
            // "TarketFigure Select&Enter".
            string cancelMessage = m_note + "&Enter";
            Font font = GraphicsFactory.GetFont("Arial");

            graphics.ScaleTransform(15, 15);
            graphics.DrawString(formTitle, font, Brushes.White, 0, 0);
            graphics.DrawString(cancelMessage, font, Brushes.White, 0, 1.2F);
            graphics.ResetTransform();
        }

        protected override void Initialize()
        {
            // Sets the counter back to -1 and clears the target and base list. Redraw checks
            // m_baseFigures for null, so the cleared list is not drawn.
            m_clickCounter = -1;
            m_tarketFigure = null;
            m_baseFigures = null;

            Design.Presentor.View.RestoreSelectionMode();
            Design.Presentor.View.RenderAll(true);
        }
    }
}
