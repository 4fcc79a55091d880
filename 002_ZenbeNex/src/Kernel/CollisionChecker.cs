/*
 * Looks for the first figure of type T that passes a hit test and records it together with a given
 * location. Execute clears the previous result, then scans either the explicit figure list or,
 * when that list is null, the layer's figures. The hit test reads the selection service's current
 * HitTestInfo, and checkLocation is only copied into CollisionLocation when a figure is hit.
 */
using System.Collections.Generic;

using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using Lemonade.Utility.Logger; (no file declares this namespace)

namespace ZenbeNex.Kernel
{
    public class CollisionChecker<T> : ICollisionChecker
    {
        private readonly IView m_view;
        private readonly ISelectionService m_selSvc;
        private readonly ILayer m_layer;

        // Holder Variables
        private PointD m_collisionLocation;

        // Variables given by setup methods
        private IList<IFigure> m_collCheckFigures;

        // Constructors
        public CollisionChecker(IView view, ISelectionService selSvc, ILayer layer,
            IList<IFigure> collCheckFigures)
        {
            m_view = view;
            m_selSvc = selSvc;
            m_layer = layer;
            this.m_collisionLocation = PointD.Empty;
            // This list is checked instead of the layer whenever it is not null, even when it is
            // empty, so an empty list yields no hit.
            this.m_collCheckFigures = collCheckFigures;
            this.Success = false;
        }

        public void Execute(PointD checkLocation)
        {
            // Clearing first keeps a failed check from reporting the result of an earlier one.
            this.Initialize();

            if (this.m_collCheckFigures != null)
            {
                foreach (IFigure fig in this.m_collCheckFigures)
                {
                    // Figures of other types are skipped without being hit-tested.
                    if (fig is T)
                    {
                        if (fig.HitTest(this.m_selSvc.HitTestInfo, this.m_view.ViewHandler))
                        {
                            this.SetProperties(checkLocation, fig);
                            // Stops at the first hit, so list order decides which figure is
                            // reported.
                            break;
                        }
                    }
                }
            }
            else if (m_layer != null)
            {
                // Reached only when the explicit list is null; if there is no layer either,
                // nothing is checked and Success stays false.
                foreach (IFigure fig in m_layer.Figures)
                {
                    if (fig is T)
                    {
                        if (fig.HitTest(this.m_selSvc.HitTestInfo, this.m_view.ViewHandler))
                        {
                            this.SetProperties(checkLocation, fig);
                            break;
                        }
                    }
                }
            }
        }
        // ICollisionChecker interface
        public bool Success { get; set; }
        public PointD CollisionLocation
        {
            get { return this.m_collisionLocation; }
            set
            {
                this.m_collisionLocation = value;
            }
        }

        public double CollisionLocationX
        {
            get { return this.m_collisionLocation.X; }
            set { this.m_collisionLocation.X = value; }
        }
        public double CollisionLocationY
        {
            get { return this.m_collisionLocation.Y; }
            set { this.m_collisionLocation.Y = value; }
        }

        public IFigure CollisionFigure { get; set; }

        /// <summary>
        /// Also called by Execute; resets the success flag, the figure and the location to 0, 0.
        /// </summary>
        public void Initialize()
        {
            this.Success = false;
            this.CollisionFigure = null;
            this.m_collisionLocation.X = 0;
            this.m_collisionLocation.Y = 0;
        }
        private void SetProperties(PointD checkLocation, IFigure figure)
        {
            this.Success = true;
            this.CollisionFigure = figure;
            this.m_collisionLocation.X = checkLocation.X;
            this.m_collisionLocation.Y = checkLocation.Y;
        }
    }
}
