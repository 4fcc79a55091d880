/*
 * Base for hit tests against a harness design. The subclass shown calls Initialize at the start of
 * each Execute and calls SetProperties on a hit, so Success, CollisionFigure and the coordinate
 * properties describe only the latest check.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using System.Collections.Generic;
using Mathmatics = Lemonade.Mathmatics;
namespace WiringSystem.Presentor.Collision
{

	public abstract class HarnessCollisionChecker : ICollisionChecker
	{
		protected IHarnessDesign m_design;
		protected Mathmatics.PointD m_collisionLocation;
		public abstract void Execute(Mathmatics.PointD checkLocation);
        public abstract void Execute2(Mathmatics.PointD checkLocation, List<IFigure> NodeFigure);
        

		protected HarnessCollisionChecker(IHarnessDesign design)
		{
			m_collisionLocation = Mathmatics.PointD.Empty;
			m_design = design;
			Success = false;
		}

		public bool Success { get; set; }
		/// <summary>
		/// CollisionLocation is a separate auto-property. Initialize and SetProperties update
		/// m_collisionLocation, which only CollisionLocationX and CollisionLocationY read.
		/// </summary>
		public Mathmatics.PointD CollisionLocation { get; set; }

		public IHarnessDesign Design
		{
			get { return m_design; }
			set { m_design = value; }
		}

		public double CollisionLocationX
		{
			get { return m_collisionLocation.X; }
			set { m_collisionLocation.X = value; }
		}

		public double CollisionLocationY
		{
			get { return m_collisionLocation.Y; }
			set { m_collisionLocation.Y = value; }
		}

		public IFigure CollisionFigure { get; set; }

		public void Initialize()
		{
			Success = false;
			CollisionFigure = null;
			m_collisionLocation.X = 0.0;
			m_collisionLocation.Y = 0.0;
		}

		/// <summary>
		/// Marks a hit and stores the check point as the collision location, not the figure's own
		/// position.
		/// </summary>
		protected void SetProperties(Mathmatics.PointD checkLocation, IFigure figure)
		{
			Success = true;
			CollisionFigure = figure;
			m_collisionLocation.X = checkLocation.X;
			m_collisionLocation.Y = checkLocation.Y;
		}
	}

}
