/*
 * Holds the shared result state for harness collision checks against a circuit design. Subclasses
 * implement both Execute overloads. On a collision they call one of the SetProperties overloads,
 * which sets Success to true and records the hit figure or figures with either a location or a
 * per-key location map. Initialize clears this state before a new check.
 */
using CircuitDesignPackage.Document;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex;
using CircuitDesignPackage;
using ZenbeNex.Kernel.Commands;
using CircuitDesignPackage.Connectivity;
using static CircuitDesignPackage.FindQueries;
namespace CircuitDesignPresentor.Collision
{
    public abstract class HarnessCollisionChecker : ICollisionChecker
    {
        protected ICircuitDesign m_design;
        /// <summary>
        /// Backing store for CollisionLocationX and CollisionLocationY; the CollisionLocation
        /// auto-property is separate, and only the point-based SetProperties overloads update both.
        /// </summary>
        protected PointD m_collisionLocation;

        public abstract void Execute(PointD checkLocation);
        public abstract void Execute(List<PointD> checkLocations);
        

        protected HarnessCollisionChecker(ICircuitDesign design)
        {
            // Starts as PointD.Empty, whereas Initialize later resets it to (0, 0).
            m_collisionLocation = PointD.Empty;
            m_design = design;
            Success = false;
        }

        public bool Success { get; set; }
        public PointD CollisionLocation { get; set; }
        public ICircuitDesign Design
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
        public List<IFigure> CollisionFigures { get; set; }
        public Dictionary<string, List<PointD>> CollisionFiguresLocationMap { get; set; }

        public void Initialize()
        {
            Success = false;
            CollisionFigure = null;
            CollisionFigures = null;
            CollisionFiguresLocationMap = null;
            // Only the X/Y backing field is zeroed here; the CollisionLocation property keeps its
            // last value.
            m_collisionLocation.X = 0;
            m_collisionLocation.Y = 0;
        }
        /// <summary>
        /// Map-based result: leaves both location fields untouched and does not set
        /// CollisionFigure.
        /// </summary>
        protected void SetProperties(Dictionary<string, List<PointD>> collFigsLocationMap, List<IFigure> figures)
        {
            Success = true;
            CollisionFigures = figures;
            CollisionFiguresLocationMap = collFigsLocationMap;
        }
        protected void SetProperties(PointD checkLocation, List<IFigure> figures)
        {
            Success = true;
            CollisionFigures = figures;
            m_collisionLocation.X = checkLocation.X;
            m_collisionLocation.Y = checkLocation.Y;
            CollisionLocation = checkLocation;
        }
        protected void SetProperties(PointD checkLocation, IFigure figure)
        {
            Success = true;
            CollisionFigure = figure;
            m_collisionLocation.X = checkLocation.X;
            m_collisionLocation.Y = checkLocation.Y;
            CollisionLocation = checkLocation;
        }




    }
}
