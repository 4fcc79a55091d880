/*
 * Finds the first figure that reports a hit and records it as the collision result. Execute first
 * clears the previous result through Initialize, then searches an explicit figure list if one was
 * supplied, otherwise the layer's figures. Each figure is tested with the selection service's
 * hit-test info and the view handler, so checkLocation plays no part in the test and is only
 * stored as the collision location. Callers read Success, CollisionFigure and CollisionLocation
 * after Execute returns.
 */
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Controller;
// using ZenbeNex.Figure; (no file declares this namespace)
// using ZenbeNex.Style; (no file declares this namespace)
using ZenbeNex.View;
// using ZenbeNex.Geometry.Support; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    public class CollisionChecker2:ICollisionChecker
    {
        
        private readonly IView m_view;
        private readonly ISelectionService m_selSvc;
        private readonly ILayer m_layer;

        private PointD m_collisionLocation;

        /// <summary>
        /// When this list is non-null it replaces the layer entirely, so an empty list means no
        /// figure is tested and Success stays false.
        /// </summary>
        private IList<IFigure> m_collCheckFigures;
        public CollisionChecker2(IView view, ISelectionService selSvc, ILayer layer,IList<IFigure> collCheckFigures)
		{
            m_view = view;
            m_selSvc = selSvc;
            m_layer = layer;
            m_collisionLocation = PointD.Empty;
            m_collCheckFigures = collCheckFigures;
            Success = false;
		
		}

        
        /// <summary>
        /// Only the first hit in enumeration order is kept, because the loop breaks there. If both
        /// the list and the layer are null, the cleared result from Initialize is left as it is.
        /// </summary>
        public void Execute( PointD checkLocation)
        {
            Initialize();
            if (m_collCheckFigures != null)
            {
                foreach (IFigure figure in m_collCheckFigures)
                {

                    if (figure.HitTest(m_selSvc.HitTestInfo, m_view.ViewHandler))
                    {
                        SetProperties(checkLocation, figure);
                        break;
                    }
                }
            }
            else if (m_layer!=null)
            {

                foreach (IFigure figure in m_layer.Figures)
                {
                    if (figure.HitTest(m_selSvc.HitTestInfo, m_view.ViewHandler))
                    {
                        SetProperties(checkLocation, figure);
                        break;
                    }
                }
            
            }
            
            
        }
        #region ICollisionChecker2 member
        private bool m_success;
        public bool Success
        {
            get { return m_success; }
            set { m_success = value; }
        }
        public PointD CollisionLocation
        {
            get
            {
                return m_collisionLocation;
            }
            set
            {
                m_collisionLocation = value;
            }
        }


        public double CollisionLocationX
        {
            get { return m_collisionLocation.X; }
            set{m_collisionLocation.X = value;}
        }
        public double CollisionLocationY
        {
            get { return m_collisionLocation.Y; }
            set{m_collisionLocation.Y = value;}
        }

        private IFigure m_collisionFigure;
        public IFigure CollisionFigure
        {
            get
            {
                return m_collisionFigure;
            }
            set
            {
                m_collisionFigure = value;
            }
        }

        /// <summary>
        /// This resets the location to coordinates (0, 0) through the X and Y setters, while the
        /// constructor sets it to PointD.Empty.
        /// </summary>
        public void Initialize()
        {
            Success = false;
            CollisionFigure = null;
            CollisionLocationX = 0;
            CollisionLocationY = 0;

        }

        

        /// <summary>
        /// Copies the checked coordinates one at a time through the X and Y setters, for example
        /// (12.5, 3) becomes CollisionLocation (12.5, 3).
        /// </summary>
        void SetProperties(PointD checkLocation, IFigure figure)
        {
            Success = true;

            CollisionFigure = figure;
            CollisionLocationX = checkLocation.X;
            CollisionLocationY = checkLocation.Y;
        }
        #endregion

        
    }
}
