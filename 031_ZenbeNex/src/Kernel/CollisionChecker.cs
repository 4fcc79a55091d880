/*
 * Finds the first figure of type T whose own HitTest reports a hit, fed the selection service's
 * hit-test info and the view's handler, and records it in Success, CollisionFigure and
 * CollisionLocation. Execute clears these through Initialize first, so the results describe only
 * the latest call.
 */
using System.Collections.Generic;

using Lemonade.Mathmatics;

using ZenbeNex;
using ZenbeNex.View;
using ZenbeNex.Controller;


namespace ZenbeNex.Kernel
{
	public class CollisionChecker<T> : ICollisionChecker
	{
		private readonly IView m_view;
		private readonly ISelectionService m_selSvc;
		private readonly ILayer m_layer;
		private PointD m_collisionLocation;
		private IList<IFigure> m_collCheckFigures;

		public CollisionChecker(IView view, ISelectionService selSvc, ILayer layer, IList<IFigure> collCheckFigures)
		{
			this.m_view = view;
			this.m_selSvc = selSvc;
			this.m_layer = layer;
			this.m_collisionLocation = PointD.Empty;
			this.m_collCheckFigures = collCheckFigures;
			this.Success = false;
		}

		/// <summary>
		/// The given list wins over the layer whenever it is non-null, even if empty; with both
		/// null nothing is searched and Success stays false. checkLocation plays no part in the hit
		/// test and is only copied into CollisionLocation.
		/// </summary>
		public void Execute(PointD checkLocation)
		{
			this.Initialize();

			if (m_collCheckFigures != null)
			{
				foreach (IFigure figure in m_collCheckFigures)
				{
					// Figures of other types are skipped without calling HitTest.
					if (figure is T)
					{
						bool isHit = figure.HitTest(m_selSvc.HitTestInfo, m_view.ViewHandler);

						if (isHit == true)
						{
							this.SetProperties(checkLocation, figure);
							break;
						}
					}
				}
			}
			else if (m_layer != null)
			{
				foreach (IFigure figure in m_layer.Figures)
				{
					if (figure is T)
					{
						bool isHit = figure.HitTest(m_selSvc.HitTestInfo, m_view.ViewHandler);

						if (isHit == true)
						{
							this.SetProperties(checkLocation, figure);
							break;
						}
					}
				}
			}
		}

		public bool Success { get; set; }

		public PointD CollisionLocation
		{
			get { return m_collisionLocation; }
			set { this.m_collisionLocation = value; }
		}

		public double CollisionLocationX
		{
			get { return m_collisionLocation.X; }
			set { this.m_collisionLocation.X = value; }
		}

		public double CollisionLocationY
		{
			get { return m_collisionLocation.Y; }
			set { this.m_collisionLocation.Y = value; }
		}

		public IFigure CollisionFigure
		{
			get; set;
		}

		/// <summary>
		/// Resets the location to 0,0 rather than PointD.Empty, the value the constructor sets.
		/// </summary>
		public void Initialize()
		{
			this.Success = false;
			this.CollisionFigure = null;
			this.m_collisionLocation.X = 0.0000;
			this.m_collisionLocation.Y = 0.0000;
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
