/*
 * Abstract base for checks that look for figures of a circuit design at one point or at a list of
 * points. A subclass implements both Execute overloads and, on a hit, calls one of the
 * SetProperties overloads, which set Success and store the hit figures and location. The location
 * is held twice: in m_collisionLocation, read through CollisionLocationX and CollisionLocationY,
 * and in the separate CollisionLocation property. Initialize clears the results between runs.
 */
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Collision
{
    public abstract class HarnessCollisionChecker : ICollisionChecker
    {
        #region Fields

        protected CircuitDesignPackage.Document.ICircuitDesign m_design;
        /// <summary>
        /// Backing store for CollisionLocationX and CollisionLocationY, kept apart from the
        /// CollisionLocation property.
        /// </summary>
        protected PointD m_collisionLocation;

        #endregion

        #region Properties         

        /// <summary>
        /// 연산 성공 여부
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 충돌 지점
        /// </summary>
        public PointD CollisionLocation { get; set; }   // CollisionLocationX + CollisionLocationY 로 연산 수행하면 충돌지점 동기화 오류 ( X, Y 좌표가 다른 충돌지점에서 가져오는 문제 )

        /// <summary>
        /// 디자인
        /// </summary>
        public CircuitDesignPackage.Document.ICircuitDesign Design { get { return m_design; } set { m_design = value; } }

        /// <summary>
        /// 충돌 지점 X좌표
        /// </summary>
        public double CollisionLocationX { get { return m_collisionLocation.X; } set { m_collisionLocation.X = value; } }

        /// <summary>
        /// 충돌 지점 Y좌표
        /// </summary>
        public double CollisionLocationY { get { return m_collisionLocation.Y; } set { m_collisionLocation.Y = value; } }

        /// <summary>
        /// 충돌한 도형
        /// </summary>
        public IFigure CollisionFigure { get; set; }

        /// <summary>
        /// 충돌한 도형들
        /// </summary>
        public List<IFigure> CollisionFigures { get; set; }

        /// <summary>
        /// 충돌한 도형Id-충돌지점
        /// </summary>
        public Dictionary<string, List<PointD>> CollisionFiguresLocationMap { get; set; }

        #endregion

        #region Public Methods

        protected HarnessCollisionChecker(CircuitDesignPackage.Document.ICircuitDesign design)
        {
            m_collisionLocation = PointD.Empty;
            m_design = design;
            Success = false;
        }

        /// <summary>
        /// Resets the results to their no-hit state before a new check. CollisionLocation is not
        /// touched here, so it keeps its last value until a SetProperties overload that takes a
        /// point replaces it.
        /// </summary>
        public void Initialize()
        {
            Success = false;
            CollisionFigure = null;
            CollisionFigures = null;
            CollisionFiguresLocationMap = null;
            m_collisionLocation.X = 0;
            m_collisionLocation.Y = 0;
        }

        /// <summary>
        /// Each override is expected to call a SetProperties overload when it finds a collision.
        /// </summary>
        public abstract void Execute(PointD checkLocation);

        public abstract void Execute(List<PointD> checkLocations);

        #endregion

        #region Protected Methods
        /// <summary>
        /// Stores per-figure hit points keyed by figure Id. The single location and CollisionFigure
        /// are left unchanged.
        /// </summary>
        protected void SetProperties(Dictionary<string, List<PointD>> collFigsLocationMap, List<IFigure> figures)
        {
            Success = true;
            CollisionFigures = figures;
            CollisionFiguresLocationMap = collFigsLocationMap;
        }

        /// <summary>
        /// Writes the point into both the backing field and CollisionLocation, so the X/Y
        /// properties and CollisionLocation report the same point.
        /// </summary>
        protected void SetProperties(PointD checkLocation, List<IFigure> figures)
        {
            Success = true;
            CollisionFigures = figures;
            m_collisionLocation.X = checkLocation.X;
            m_collisionLocation.Y = checkLocation.Y;
            CollisionLocation = checkLocation;
        }

        /// <summary>
        /// Sets only the single-figure result and leaves CollisionFigures unchanged.
        /// </summary>
        protected void SetProperties(PointD checkLocation, IFigure figure)
        {
            Success = true;
            CollisionFigure = figure;
            m_collisionLocation.X = checkLocation.X;
            m_collisionLocation.Y = checkLocation.Y;
            CollisionLocation = checkLocation;
        }

        #endregion
    }
}
