/*
 * Highlights every text figure that matches a search string and lets the user step through the
 * matches with the arrow keys. The constructor collects matches through FindHelper, copies each
 * one into a map keyed by the copy's UniqueName, lists the copies in map order and zooms to all of
 * them. Left and Right move an index over that list, where -1 means the overview of all matches.
 * Redraw boxes each copy in red and prints a count that follows the index.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Controller;
using ZenbeNex.View;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// Tool driven only by the arrow keys; its mouse handlers do nothing.
    /// </summary>
    public class FindTextTool : CreateHarnessTool, IController
    {
        private readonly IHarnessDesign m_design;
        private string m_textString;
        private Dictionary<string, IFigure> m_textFigureMap;
        /// <summary>
        /// Boxes and zooms use these copies rather than the figures that were found.
        /// </summary>
        private Dictionary<string, IFigure> m_copyTextFigureMap;
        private List<IFigure> m_copyTextFigureList;
        /// <summary>
        /// Index into m_copyTextFigureList: -1 means all matches are framed, and 0 to Count-1 means
        /// a single match is framed.
        /// </summary>
        private int m_currentZoomNum = -1;

        public FindTextTool(IHarnessDesign design, string textString, bool isCompleteMatch)
            : base(design)
        {
            m_design = design;
            m_textString = textString;

            m_copyTextFigureMap = new Dictionary<string, IFigure>();
            m_copyTextFigureList = new List<IFigure>();

            m_textFigureMap = FindHelper.GetTextFigureMapByTextString(m_design, m_textString, isCompleteMatch);
            m_copyTextFigureMap = CopyTextFigures(m_textFigureMap);

            foreach (IFigure textFigure in m_copyTextFigureMap.Values)
            {
                m_copyTextFigureList.Add(textFigure);
            }
            // Zoom factor 1 frames all matches together; single matches below use 10.
            ZoomToFiguresAction zoomCommand = new ZoomToFiguresAction(m_design.Presentor.View, m_copyTextFigureList, 1);
            zoomCommand.Run();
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
            if (e.KeyCode == Keys.Left)
            {
                // Left stops at -1: with three matches the index goes 2, 1, 0, -1 and then stays
                // at -1, which shows all matches again.
                m_currentZoomNum--;
                if (m_currentZoomNum < -1) m_currentZoomNum = -1;

                if (m_currentZoomNum == -1)
                {
                    ZoomToFiguresAction zoomCommand = new ZoomToFiguresAction(m_design.Presentor.View, m_copyTextFigureList, 1);
                    zoomCommand.Run();
                }
                else
                {
                    List<IFigure> figureList = new List<IFigure>();
                    figureList.Add(m_copyTextFigureList[m_currentZoomNum]);
                    ZoomToFiguresAction zoomCommand2 = new ZoomToFiguresAction(m_design.Presentor.View, figureList, 10);
                    zoomCommand2.Run();
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                // With no matches there is nothing to step to, so Right is ignored.
                if (m_copyTextFigureList.Count == 0) return;

                // Right stops at the last match: with three matches the index goes -1, 0, 1, 2 and
                // then stays at 2.
                m_currentZoomNum++;
                if (m_currentZoomNum > m_copyTextFigureList.Count - 1)
                {
                    m_currentZoomNum = m_copyTextFigureList.Count - 1;
                }

                List<IFigure> figureList = new List<IFigure>();
                figureList.Add(m_copyTextFigureList[m_currentZoomNum]);
                ZoomToFiguresAction zoomCommand = new ZoomToFiguresAction(m_design.Presentor.View, figureList, 10);
                zoomCommand.Run();

                if (m_currentZoomNum == m_copyTextFigureList.Count - 1)
                {
                }
            }
            else
            {
            }
        }
        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            foreach (IFigure textFigure in m_copyTextFigureMap.Values)
            {
                Pen pen2 = PenSettingHelper.HilightPen_255Red10Round();
                // Padding is the smaller side of the text box; a 20-by-5 box gets 5 on each side,
                // which gives a 30-by-15 outline.
                double boxSize = textFigure.VisibleBox.Height;
                if (textFigure.VisibleBox.Width < textFigure.VisibleBox.Height)
                {
                    boxSize = textFigure.VisibleBox.Width;
                }
                // The origin is moved to Left and Bottom minus the padding, so the outline grows
                // equally in every direction.
                ZenbeNex.Kernel.Rectangle2D rect = new ZenbeNex.Kernel.Rectangle2D(textFigure.VisibleBox.Left - boxSize, textFigure.VisibleBox.Bottom - boxSize, textFigure.VisibleBox.Width + boxSize + boxSize, textFigure.VisibleBox.Height + boxSize + boxSize);
                DrawUtil.DrawBox(graphics, pen2, m_design.Presentor.View.ViewHandler, rect);
            }

            string cancelString = "Cancel : ESC";
            string moveFindTextFigureString = "Move : ← or →";
            string currentCount = "";

            // Before any arrow key the line shows the total; after that it shows the position,
            // e.g. index 1 of 3 prints "2 / 3".
            if (m_currentZoomNum == -1)
            {
                currentCount = "Total Count : " + m_copyTextFigureMap.Count.ToString();
            }
            else
            {
                int totalNum = m_currentZoomNum + 1;
                int allCount = m_copyTextFigureMap.Count;
                currentCount = totalNum.ToString() + " / " + allCount.ToString();
            }

            Font font = GraphicsFactory.GetFont("Arial");
            // Scaling by 15 turns the 0, 1.2 and 2.4 offsets into rows 0, 18 and 36;
            // ResetTransform removes the scale for later drawing.
            graphics.ScaleTransform(15f, 15f);
            graphics.DrawString(cancelString, font, Brushes.White, 0f, 0f);
            graphics.DrawString(moveFindTextFigureString, font, Brushes.White, 0f, 1.2f);
            graphics.DrawString(currentCount, font, Brushes.White, 0f, 2.4f);
            graphics.ResetTransform();
        }
        public override bool CanDraw
        {
            // Drawing is allowed for any click counter of -1 or more; CanCreate needs exactly 0.
            get { return m_clickCounter >= -1; }
        }
        private bool CanCreate
        {
            get { return m_clickCounter == 0; }
        }
        private Dictionary<string, IFigure> CopyTextFigures(Dictionary<string, IFigure> textFigureMap)
        {
            Dictionary<string, IFigure> copyMap = new Dictionary<string, IFigure>();
            foreach (IFigure textFigure in textFigureMap.Values)
            {
                // Keys come from the copies, so the map holds one entry per copied figure.
                IFigure figure = textFigure.Copy();
                copyMap.Add(figure.UniqueName, figure);
            }

            return copyMap;
        }
    }
}
