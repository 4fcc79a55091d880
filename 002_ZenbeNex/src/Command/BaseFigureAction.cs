/*
 * Adds a figure to a container, or deletes it and clears the selection service's records of it.
 * AddFigure first tries an indexed insert when an index was given. DeleteFigure removes, in order,
 * the controller and selection entries, the cached controller and the collision mark. It then
 * restores the figure's dash style and finally removes the figure from the container.
 */
using System;
using GuiLabs.Undo;
using ZenbeNex.Controller;

namespace ZenbeNex.Command
{
    public class BaseFigureAction
	{
		private readonly IFigure m_figure;
		private readonly IFigureContainer m_ctner;
		private readonly ISelectionService m_selSvc;
		private readonly int m_indexAt;
		/// <summary>
		/// When false, deletion keeps the figure's controller entry, selection entry and cached
		/// controller.
		/// </summary>
		private bool _delController = true;

		/// <summary>
		/// The default index of -1 means no indexed insert, so AddFigure appends.
		/// </summary>
		public BaseFigureAction(IFigure figure, IFigureContainer ctner, ISelectionService selSvc, int indexAt = -1)
		{
			m_figure = figure;
			m_ctner = ctner;
			m_selSvc = selSvc;
			m_indexAt = indexAt;
		}

		/// <summary>
		/// This constructor leaves the index at -1, so AddFigure always appends.
		/// </summary>
		public BaseFigureAction(IFigure figure, IFigureContainer ctner, ISelectionService selSvc, bool delController){
			this._delController = delController;	
			m_figure = figure;
			m_ctner = ctner;
			m_selSvc = selSvc;
			this.m_indexAt = -1;
		}
		public void AddFigure()
		{
			bool b = false;
			if (m_indexAt >= 0)
			{
				var idorder = m_ctner as IDisplayOrder;
				if (idorder != null)
				{
					b = idorder.InsertAt(m_indexAt, m_figure);
				}
			}

			// Appends when no index was given, when the container is not an IDisplayOrder, or when
			// InsertAt returned false.
			if(!b)
				m_ctner.AddFigure(m_figure);
		}

        public void DeleteFigure()
        {
            DeleteFigureController();
            InitCollisionStatus();
            m_selSvc.BackToOriginDashStyle(m_figure);
            m_ctner.DeleteFigure(m_figure);
        }

		public IFigure Figure
		{
			get { return m_figure; }
		}

        protected void DeleteFigureController()
        {
			if(!_delController) return;	
            string uniqueName = m_figure.UniqueName;
            // Both maps are keyed by the figure's UniqueName, and a missing key is left alone.
            if (m_selSvc.FigureControllers.ContainsKey(uniqueName))
            {
                m_selSvc.FigureControllers.Remove(uniqueName);
            }
            if (m_selSvc.SelectionFigures.ContainsKey(uniqueName))
            {
                m_selSvc.SelectionFigures.Remove(uniqueName);
            }
            
            m_selSvc.FigureControllerFactory.RemoveControllerInCache(uniqueName);
        }

        protected void InitCollisionStatus()
        {
            string uniqueName = m_figure.UniqueName;
            // Clears the collision mark only when it names this same figure by UniqueName.
            if (m_selSvc.CollisionFigure != null)
            {
                if (m_selSvc.CollisionFigure.UniqueName.Equals(uniqueName))
                {
                    m_selSvc.CollisionFigure = null;
                }
            }
        }
	}
}
