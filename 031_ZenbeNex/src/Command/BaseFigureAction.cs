/*
 * Helpers used by undoable figure commands to add a figure to a target or delete it from one.
 * BaseFigureAction targets a figure container and can insert at a display position;
 * BaseLayerFigureAction targets a layer and appends. Deleting also detaches the figure from the
 * selection service before the target removes it: its controllers, selection entry and cached
 * controller, the collision mark and its temporary dash style. Both classes key that selection
 * state by the figure's UniqueName.
 */
using System;
using System.Collections.Generic;

namespace ZenbeNex.Command
{
    public class BaseFigureAction
    {
        private readonly IFigure m_figure;
        private readonly IFigureContainer m_ctner;
        private readonly Controller.ISelectionService m_selSvc;
        private readonly int m_indexAt;
		/// <summary>
		/// When false, DeleteFigureController returns at once, so the figure's controllers,
		/// selection entry and cached controller are kept; only the second constructor sets it.
		/// </summary>
		private bool _delController = true;

        public BaseFigureAction(IFigure figure, IFigureContainer ctner,
            Controller.ISelectionService selSvc, int indexAt = -1)
        {
            m_figure = figure;
            m_ctner = ctner;
            m_selSvc = selSvc;
            // An index below zero, the default -1, means the figure is appended rather than
            // inserted.
            m_indexAt = indexAt;
        }

		/// <summary>
		/// Chains with indexAt -1, so figures built this way are always appended by AddFigure.
		/// </summary>
		public BaseFigureAction(IFigure figure, IFigureContainer ctner,
			Controller.ISelectionService selSvc, bool delController) : this(figure, ctner, selSvc, -1)
		{
			_delController = delController;
		}

        public void AddFigure()
        {
			bool bDisplayOrderAddFigure = false;
			// Insertion is tried only for a non-negative index on a container that implements
			// IDisplayOrder; if the cast fails or InsertAt returns false, the figure is appended
			// instead. Example: indexAt 2 on a display-order container whose InsertAt returns true
			// places it at position 2; the same index on a plain container appends it.
			if (m_indexAt >= 0)
			{
				var displayOrder = m_ctner as IDisplayOrder;
				if (displayOrder != null)
				{
					bDisplayOrderAddFigure = displayOrder.InsertAt(m_indexAt, m_figure);
				}
			}

			if (!bDisplayOrderAddFigure)
			{
				m_ctner.AddFigure(m_figure);
			}
        }

        public void DeleteFigure()
        {
            // Selection-side state is cleared first, and the container removes the figure last.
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
			if (!_delController) return;

            var key = m_figure.UniqueName;
            // The ContainsKey checks let a figure with no controller or selection entry pass
            // through; the cache removal below runs regardless.
            if (m_selSvc.FigureControllers.ContainsKey(key))
            {
                m_selSvc.FigureControllers.Remove(key);
            }
            if (m_selSvc.SelectionFigures.ContainsKey(key))
            {
                m_selSvc.SelectionFigures.Remove(key);
            }
			m_selSvc.FigureControllerFactory.RemoveControllerInCache(key);
        }

        protected void InitCollisionStatus()
        {
            var key = m_figure.UniqueName;
            if (m_selSvc.CollisionFigure != null)
            {
                // Matched by UniqueName, not by reference, so a different instance with the same
                // name also clears the collision figure.
                if (m_selSvc.CollisionFigure.UniqueName.Equals(key))
                {
                    m_selSvc.CollisionFigure = null;
                }
            }
        }
    }

    /// <summary>
    /// Layer-based counterpart of BaseFigureAction with no insert index and no flag; a null
    /// selection service skips all selection cleanup.
    /// </summary>
    public class BaseLayerFigureAction
    {
        private readonly IFigure m_figure;
        private readonly Controller.ISelectionService m_selSvc;
        private readonly ILayer m_layer;

        public BaseLayerFigureAction(IFigure figure, ILayer layer, Controller.ISelectionService selSvc)
        {
            m_figure = figure;
            m_layer = layer;
            m_selSvc = selSvc;
        }

        public void AddFigure()
        {
            m_layer.AddFigure(m_figure);
        }

        public void DeleteFigure()
        {
            // A null figure makes delete a no-op; AddFigure has no such check.
            if (m_figure == null) return;
            DeleteFigureController();
            InitCollisionStatus();
            if (m_selSvc != null) m_selSvc.BackToOriginDashStyle(m_figure);
            m_layer.DeleteFigure(m_figure);
        }

        public IFigure Figure
        {
            get { return m_figure; }
        }

        protected void DeleteFigureController()
        {
            if (m_selSvc == null) return;
            var key = m_figure.UniqueName;
            if (m_selSvc.FigureControllers.ContainsKey(key))
            {
                m_selSvc.FigureControllers.Remove(key);
            }
			m_selSvc.FigureControllerFactory.RemoveControllerInCache(key);
            if (m_selSvc.SelectionFigures.ContainsKey(key))
            {
                m_selSvc.SelectionFigures.Remove(key);
            }
        }

        protected void InitCollisionStatus()
        {
            if (m_selSvc == null) return;
            var key = m_figure.UniqueName;
            if (m_selSvc.CollisionFigure != null)
            {
                if (m_selSvc.CollisionFigure.UniqueName.Equals(key))
                {
                    m_selSvc.CollisionFigure = null;
                }
            }            
        }
    }
}
