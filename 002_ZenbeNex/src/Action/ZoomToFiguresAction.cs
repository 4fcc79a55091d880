using System;
using System.Collections.Generic;
using ZenbeNex.Kernel;

namespace ZenbeNex.Action
{
    /// <summary>
    /// Computes a zoom to the ranges of figures.
    /// </summary>
    public class ZoomToFiguresAction : BaseZoomAreaAction
    {
        #region Private Data members

        private readonly List<IFigure> m_figureList;
        private double m_zoomScale;

        #endregion

        #region Constructor Ds And Finalizer

        /// <summary>
        /// Initializes a new instance of the ZoomToFiguresAction class
        /// </summary>
        /// <param name="view">Figure container</param>
        /// <param name="figures">Extract range object list</param>
        /// <param name="zoomScale">Magnification scale</param>
        public ZoomToFiguresAction(View.IView view, List<IFigure> figures, double zoomScale)
            :base(view, view.SurfaceWidth, view.SurfaceHeight)
        {
            // 전체 뷰를 보여 줄 Figure Objects
            m_figureList = figures;
            // Zoom 스케일
            m_zoomScale = zoomScale;
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Returns null for an empty list, which makes Run return false.
        /// </summary>
        public override IMinMaxBox GetZoomArea()
        {
            if (m_figureList.Count == 0)
                return null;

            // Bounds are seeded from the first figure. Top is treated as the maximum Y and Bottom
            // as the minimum Y.
            double maxX = m_figureList[0].VisibleBox.Right;
            double maxY = m_figureList[0].VisibleBox.Top;
            double minX = m_figureList[0].VisibleBox.Left;
            double minY = m_figureList[0].VisibleBox.Bottom;

            foreach (IFigure figure in m_figureList)
            {
                if (figure.VisibleBox.Left < minX)
                    minX = figure.VisibleBox.Left;
                if (figure.VisibleBox.Right > maxX)
                    maxX = figure.VisibleBox.Right;
                if (figure.VisibleBox.Top > maxY)
                    maxY = figure.VisibleBox.Top;
                if (figure.VisibleBox.Bottom < minY)
                    minY = figure.VisibleBox.Bottom;
            }

            // 모든 Figure를 포함한 영역 계산
            double width = maxX - minX;
            double height = maxY - minY;

            // Center 포인트 계산
            double middleX = (maxX + minX) / 2;
            double middleY = (maxY + minY) / 2;

            // With a zoomScale of 1 the box matches the combined bounds. For example, a width of
            // 10 with a scale of 1.2 gives an extension of 6, so the box is 12 wide around the
            // centre.
            double extensionX = width * (m_zoomScale / 2);
            double extensionY = height * (m_zoomScale / 2);

            return new MinMaxBox(middleX - extensionX, middleX + extensionX,
                middleY - extensionY, middleY + extensionY);
        }

        #endregion
    }
}
