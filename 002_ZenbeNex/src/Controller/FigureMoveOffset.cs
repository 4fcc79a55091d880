/*
 * Tracks a drag of a figure or of one of its vertices and turns it into movement amounts. Each
 * position is kept three ways: the press point, the last pivot and the current pointer position.
 * Each is stored in screen pixels and in logical coordinates, with extra logical copies snapped to
 * the grid and to a finer micro grid. SaveInitPositions starts a drag and SaveCurrentPositions
 * records each new pointer position; the two Update methods then subtract, giving one-tick amounts
 * from the pivot last set by SavePivotStartPositions and total amounts from the press point.
 * MoveMode.GridStep makes the plain and micro amounts follow the grid amounts, and EnforceFreeMove
 * turns grid snapping off.
 */
using System.Drawing;
using Lemonade.Mathmatics;
using ZenbeNex.Util;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Figure 이동량 계산
    /// <para> 
    /// Figure 의 초기위치와 현재위치, 이동시작위치 저장<br/>
    /// Screen 좌표와 Logical 좌표 저장<br/>
    /// Logical 좌표의 경우 격자를 고려한 좌표 저장<br/>
    /// Figure 이동 시 이동량 계산<br/>
    /// 정점 이동(Draw Handle 이동) 시에도 이용<br/>
    /// </para>
    /// </summary>
    public class FigureMoveOffset : IFigureMoveOffset
    {
        /// <summary>
        /// Both grid steps start at 0 from the chained constructor, whose body runs first; the
        /// MicroGridScale assignment afterwards divides those 0 steps by 10 again, so both micro
        /// steps are 0 as well.
        /// </summary>
        public FigureMoveOffset()
            : this(0.0, 0.0)
        {
            EnforceFreeMove = false;
			MicroGridMove   = false;

			MicroGridScale = 10;   // default micro grid scale
        }

        #region Save Members

        /// <summary>
        /// Initial points hold the press position and change only in SaveInitPositions or through
        /// their setters; start points are the pivot that one-tick deltas are measured from;
        /// current points hold the latest pointer position.
        /// </summary>
        Point m_initialScreenPoint = Point.Empty;
        Point m_startScreenPoint = Point.Empty;
        Point m_currentScreenPoint = Point.Empty;
        PointD m_initialLogicalPoint = PointD.Empty;
        PointD m_startLogicalPoint = PointD.Empty;
        PointD m_currentLogicalPoint = PointD.Empty;
        /// <summary>
        /// Grid and micro grid copies are snapped to GridX/GridY and MicroGridX/MicroGridY unless
        /// EnforceFreeMove is set, in which case they take the same value as the logical point.
        /// </summary>
        PointD m_initialGridLogicalPoint = PointD.Empty;
        PointD m_startGridLogicalPoint = PointD.Empty;
        PointD m_currentGridLocgicalPoint = PointD.Empty;
		PointD m_initialMicroGridLogicalPoint = PointD.Empty;
		PointD m_startMicroGridLogicalPoint   = PointD.Empty;
		PointD m_currentMicroGridLocgicalPoint = PointD.Empty;

        Point m_oneTickScreenMovement = Point.Empty;
        /// <summary>
        /// These vectors are created once and then overwritten in place by the Update methods;
        /// because their X and Y are assigned through readonly fields, Vector2D must be a reference
        /// type, so a vector obtained from a property keeps changing on later updates.
        /// </summary>
        readonly Vector2D m_oneTickLogicalMovement = new Vector2D( 0, 0);
        readonly Vector2D m_oneTickGridLogicalMovement = new Vector2D( 0, 0);
        readonly Vector2D m_oneTickMicroGridLogicalMovement = new Vector2D( 0, 0);
        readonly Vector2D m_totalLogicalMovement = new Vector2D( 0, 0);
        readonly Vector2D m_totalGridLogicalMovement = new Vector2D( 0, 0);
        readonly Vector2D m_totalMicroGridLogicalMovement = new Vector2D( 0, 0);

        double m_gridX;
        double m_gridY;
        double m_microGridX;
        double m_microGridY;
		/// <summary>
		/// Initialized here so that the GridX and GridY assignments in the constructors divide by
		/// 10; left at 0, both micro steps would come out as infinity or NaN.
		/// </summary>
		int m_microGridScale = 10;
        MoveMode m_moveMode;
        bool m_enforceFreeMove;
        bool m_useMicroGrid;


        public FigureMoveOffset( double gridX, double gridY)
        {
            GridX = gridX;
            GridY = gridY;
            EnforceFreeMove = false;
			MicroGridMove = false;
        }

		public FigureMoveOffset(double gridX, double gridY, int numOfMicroGridDevided )
		{
			GridX = gridX;
			GridY = gridY;
			// The GridX setter has already set MicroGridX to gridX/10, and this line replaces it;
			// e.g. gridX 20 and 4 give 20/10 = 2 and then 20/4 = 5. m_microGridScale stays 10, so
			// a later GridX or GridY assignment recomputes the micro step with 10.
			MicroGridX = gridX/numOfMicroGridDevided;
			MicroGridY = gridY/numOfMicroGridDevided;
			EnforceFreeMove = false;
			// Turns micro snapping on, so initial and pivot logical points are snapped to the
			// micro grid.
			MicroGridMove   = true;
		}

        public MoveMode MoveMode
        {
            get { return m_moveMode; }
            set { m_moveMode = value; }
        }

        public bool EnforceFreeMove
        {
            get { return m_enforceFreeMove; }
            set { m_enforceFreeMove = value; }
        }

		public bool MicroGridMove
        {
			get { return m_useMicroGrid; }
			set { m_useMicroGrid = value; }
        }

        /// <summary>
        /// Starts a drag: the initial, start and current screen points all take the press position,
        /// so one-tick screen movement and IsValidMove both start from zero. The current logical
        /// points aren't touched here and keep their previous value until SaveCurrentPositions.
        /// </summary>
        public void SaveInitPositions(
            int screenX,
            int screenY,
            double logicalX,
            double logicalY)
        {
            // screen 좌표
            m_initialScreenPoint.X = screenX;
            m_initialScreenPoint.Y = screenY;

            m_startScreenPoint.X = screenX;
            m_startScreenPoint.Y = screenY;

            m_currentScreenPoint.X = screenX;
            m_currentScreenPoint.Y = screenY;

            // Logical 좌표
            double x = logicalX;
            double y = logicalY;
			// With MicroGridMove on, the logical point itself is snapped to the micro grid, so the
			// initial and start logical points, and the free-move grid copies below, all use the
			// snapped value.
			if( MicroGridMove )
			{
				x = GeometryUtil.SnapToGrid( x, MicroGridX );
				y = GeometryUtil.SnapToGrid( y, MicroGridY );
			}
            m_initialLogicalPoint.X = x;
            m_initialLogicalPoint.Y = y;

            m_startLogicalPoint.X = x;
            m_startLogicalPoint.Y = y;

            // Free move: the grid and micro copies equal the logical point, so later grid and
            // micro deltas equal the logical delta.
            if (EnforceFreeMove)
            {
                m_initialGridLogicalPoint.X = x;
                m_initialGridLogicalPoint.Y = y;

                m_startGridLogicalPoint.X = x;
                m_startGridLogicalPoint.Y = y;

				m_initialMicroGridLogicalPoint.X = x;
                m_initialMicroGridLogicalPoint.Y = y;

                m_startMicroGridLogicalPoint.X = x;
                m_startMicroGridLogicalPoint.Y = y;
            }
            else
            {
                // 격자 고려한 좌표
                double tempX = GeometryUtil.SnapToGrid(logicalX, GridX);
                double tempY = GeometryUtil.SnapToGrid(logicalY, GridY);
                m_initialGridLogicalPoint.X = tempX;
                m_initialGridLogicalPoint.Y = tempY;

                m_startGridLogicalPoint.X = tempX;
                m_startGridLogicalPoint.Y = tempY;

                // Micro 격자 고려한 좌표
                double microTempX = GeometryUtil.SnapToGrid(logicalX, MicroGridX);
                double microTempY = GeometryUtil.SnapToGrid(logicalY, MicroGridY);
                m_initialMicroGridLogicalPoint.X = microTempX;
                m_initialMicroGridLogicalPoint.Y = microTempY;

                m_startMicroGridLogicalPoint.X = microTempX;
                m_startMicroGridLogicalPoint.Y = microTempY;
            }
        }

        /// <summary>
        /// Moves the pivot for one-tick deltas to the given position and leaves the initial points
        /// alone, so totals still run from the press point. Calling it after each update makes the
        /// next one-tick delta incremental. Snapping follows the same rules as SaveInitPositions.
        /// </summary>
        public void SavePivotStartPositions(
            int screenX,
            int screenY,
            double logicalX,
            double logicalY)
        {
            m_startScreenPoint.X = screenX;
            m_startScreenPoint.Y = screenY;

			double x = logicalX;
			double y = logicalY;
			if( MicroGridMove )
			{
				x = GeometryUtil.SnapToGrid( x, MicroGridX );
				y = GeometryUtil.SnapToGrid( y, MicroGridY );
			}
            m_startLogicalPoint.X = x;
            m_startLogicalPoint.Y = y;

            if (EnforceFreeMove)
            {
                m_startGridLogicalPoint.X = x;
                m_startGridLogicalPoint.Y = y;

                m_startMicroGridLogicalPoint.X = x;
                m_startMicroGridLogicalPoint.Y = y;
            }
            else
            {
                m_startGridLogicalPoint.X = GeometryUtil.SnapToGrid(logicalX, GridX);
                m_startGridLogicalPoint.Y = GeometryUtil.SnapToGrid(logicalY, GridY);

                m_startMicroGridLogicalPoint.X = GeometryUtil.SnapToGrid(logicalX, MicroGridX);
                m_startMicroGridLogicalPoint.Y = GeometryUtil.SnapToGrid(logicalY, MicroGridY);
            }
        }

        /// <summary>
        /// Records the pointer position. The logical point is stored as given, without the
        /// micro-grid snap that initial and pivot positions get, while the grid and micro copies
        /// are snapped unless EnforceFreeMove is set.
        /// </summary>
        public void SaveCurrentPositions(
            int screenX,
            int screenY,
            double logicalX,
            double logicalY)
        {
            m_currentScreenPoint.X = screenX;
            m_currentScreenPoint.Y = screenY;

            double x = logicalX;
            double y = logicalY;
            m_currentLogicalPoint.X = x;
            m_currentLogicalPoint.Y = y;

            if (EnforceFreeMove)
            {
                m_currentGridLocgicalPoint.X = x;
                m_currentGridLocgicalPoint.Y = y;

                m_currentMicroGridLocgicalPoint.X = x;
                m_currentMicroGridLocgicalPoint.Y = y;
            }
            else
            {
                m_currentGridLocgicalPoint.X = GeometryUtil.SnapToGrid(x, GridX);
                m_currentGridLocgicalPoint.Y = GeometryUtil.SnapToGrid(y, GridY);

                m_currentMicroGridLocgicalPoint.X = GeometryUtil.SnapToGrid(x, MicroGridX);
                m_currentMicroGridLocgicalPoint.Y = GeometryUtil.SnapToGrid(y, MicroGridY);
            }
        }

        /// <summary>
        /// Computes current minus start for screen, logical, grid and micro coordinates; e.g. a
        /// start grid X of 20 and a current grid X of 30 give a one-tick grid X of 10.
        /// SaveCurrentPositions must come first for the deltas to reflect the new pointer position.
        /// </summary>
        public void UpdateOneTickMovements()
        {
            m_oneTickScreenMovement.X = m_currentScreenPoint.X - m_startScreenPoint.X;
            m_oneTickScreenMovement.Y = m_currentScreenPoint.Y - m_startScreenPoint.Y;

            m_oneTickLogicalMovement.X = m_currentLogicalPoint.X - m_startLogicalPoint.X;
            m_oneTickLogicalMovement.Y = m_currentLogicalPoint.Y - m_startLogicalPoint.Y;

            m_oneTickGridLogicalMovement.X = m_currentGridLocgicalPoint.X - m_startGridLogicalPoint.X;
            m_oneTickGridLogicalMovement.Y = m_currentGridLocgicalPoint.Y - m_startGridLogicalPoint.Y;

            m_oneTickMicroGridLogicalMovement.X = m_currentMicroGridLocgicalPoint.X - m_startMicroGridLogicalPoint.X;
            m_oneTickMicroGridLogicalMovement.Y = m_currentMicroGridLocgicalPoint.Y - m_startMicroGridLogicalPoint.Y;

            // In GridStep mode the plain and micro one-tick amounts are replaced by the grid
            // amount, so a figure moved by OneTickLogicalMovement moves in whole grid steps; the
            // screen amount is left as computed.
            if (this.MoveMode == MoveMode.GridStep)
            {
                m_oneTickLogicalMovement.X = m_oneTickGridLogicalMovement.X;
                m_oneTickLogicalMovement.Y = m_oneTickGridLogicalMovement.Y;

                m_oneTickMicroGridLogicalMovement.X = m_oneTickGridLogicalMovement.X;
                m_oneTickMicroGridLogicalMovement.Y = m_oneTickGridLogicalMovement.Y;
            }
        }

        /// <summary>
        /// Same subtraction, but against the initial points instead of the pivot, so totals span
        /// the whole drag however many pivots were set.
        /// </summary>
        public void UpdateTotalMovements()
        {
            m_totalLogicalMovement.X = m_currentLogicalPoint.X - m_initialLogicalPoint.X;
            m_totalLogicalMovement.Y = m_currentLogicalPoint.Y - m_initialLogicalPoint.Y;

            m_totalGridLogicalMovement.X = m_currentGridLocgicalPoint.X - m_initialGridLogicalPoint.X;
            m_totalGridLogicalMovement.Y = m_currentGridLocgicalPoint.Y - m_initialGridLogicalPoint.Y;

            m_totalMicroGridLogicalMovement.X = m_currentMicroGridLocgicalPoint.X - m_initialMicroGridLogicalPoint.X;
            m_totalMicroGridLogicalMovement.Y = m_currentMicroGridLocgicalPoint.Y - m_initialMicroGridLogicalPoint.Y;

            if (this.MoveMode == MoveMode.GridStep) //이동의 기준이 GridLock인지.. 
            {
                m_totalLogicalMovement.X = m_totalGridLogicalMovement.X;
                m_totalLogicalMovement.Y = m_totalGridLogicalMovement.Y;

                m_totalMicroGridLogicalMovement.X = m_totalGridLogicalMovement.X;
                m_totalMicroGridLogicalMovement.Y = m_totalGridLogicalMovement.Y;
            }
        }

        /// <summary>
        /// Compares the current point with the initial screen point, not the pivot: a drag from
        /// (100, 50) that returns to (100, 50) is reported as no move, while (100, 50) to (101, 50)
        /// counts as one.
        /// </summary>
        public bool IsValidMove()
        {
            int deltaX = m_currentScreenPoint.X - m_initialScreenPoint.X;
            int deltaY = m_currentScreenPoint.Y - m_initialScreenPoint.Y;
            if (deltaX == 0 && deltaY == 0)
                return false;

            return true;
        }


        #region Property

        /// <summary>
        /// These setters overwrite stored points directly, without snapping; movement amounts
        /// change only at the next Update call.
        /// </summary>
        public int InitialScreenPointX
        {
            get { return m_initialScreenPoint.X; }
            set { m_initialScreenPoint.X = value; }
        }

        public int InitialScreenPointY
        {
            get { return m_initialScreenPoint.Y; }
            set { m_initialScreenPoint.Y = value; }
        }

        public int StartScreenPointX
        {
            get { return m_startScreenPoint.X; }
            set { m_startScreenPoint.X = value; }
        }

        public int StartScreenPointY
        {
            get { return m_startScreenPoint.Y; }
            set { m_startScreenPoint.Y = value; }
        }

        public int CurrentScreenPointX
        {
            get { return m_currentScreenPoint.X; }
            set { m_currentScreenPoint.X = value; }
        }

        public int CurrentScreenPointY
        {
            get { return m_currentScreenPoint.Y; }
            set { m_currentScreenPoint.Y = value; }
        }

        public double InitialLogicalPointX
        {
            get { return m_initialLogicalPoint.X; }
            set { m_initialLogicalPoint.X = value; }
        }

        public double InitialLogicalPointY
        {
            get { return m_initialLogicalPoint.Y; }
            set { m_initialLogicalPoint.Y = value; }
        }

        public double StartLogicalPointX
        {
            get { return m_startLogicalPoint.X; }
            set { m_startLogicalPoint.X = value; }
        }

        public double StartLogicalPointY
        {
            get { return m_startLogicalPoint.Y; }
            set { m_startLogicalPoint.Y = value; }
        }

        public double CurrentLogicalPointX
        {
            get { return m_currentLogicalPoint.X; }
            set { m_currentLogicalPoint.X = value; }
        }

        public double CurrentLogicalPointY
        {
            get { return m_currentLogicalPoint.Y; }
            set { m_currentLogicalPoint.Y = value; }
        }

        public double InitialGridLogicalPointX
        {
            get { return m_initialGridLogicalPoint.X; }
            set { m_initialGridLogicalPoint.X = value; }
        }

        public double InitialGridLogicalPointY
        {
            get { return m_initialGridLogicalPoint.Y; }
            set { m_initialGridLogicalPoint.Y = value; }
        }

        public double StartGridLogicalPointX
        {
            get { return m_startGridLogicalPoint.X; }
            set { m_startGridLogicalPoint.X = value; }
        }

        public double StartGridLogicalPointY
        {
            get { return m_startGridLogicalPoint.Y; }
            set { m_startGridLogicalPoint.Y = value; }
        }

        public double CurrentGridLogicalPointX
        {
            get { return m_currentGridLocgicalPoint.X; }
            set { m_currentGridLocgicalPoint.X = value; }
        }

        public double CurrentGridLogicalPointY
        {
            get { return m_currentGridLocgicalPoint.Y; }
            set { m_currentGridLocgicalPoint.Y = value; }
        }

        /// <summary>
        /// One-tick and total getters return what the last Update call computed;
        /// OneTickLogicalMovementX/Y already carry the GridStep substitution.
        /// </summary>
        public int OneTickScreenMovementX
        {
            get { return m_oneTickScreenMovement.X; }
        }

        public int OneTickScreenMovementY
        {
            get { return m_oneTickScreenMovement.Y; }
        }

        public double OneTickLogicalMovementX
        {
            get { return m_oneTickLogicalMovement.X; }
        }

        public double OneTickLogicalMovementY
        {
            get { return m_oneTickLogicalMovement.Y; }
        }

        public double OneTickGridLogicalMovementX
        {
            get { return m_oneTickGridLogicalMovement.X; }
        }

        public double OneTickGridLogicalMovementY
        {
            get { return m_oneTickGridLogicalMovement.Y; }
        }

        public double GridX
        {
            get { return m_gridX; }
            // Setting the grid step also resets MicroGridX to the new step divided by the current
            // scale, e.g. 50 with scale 10 gives 5. This replaces any micro step set directly or
            // by the three-argument constructor.
            set
            {
                double x = value;

                MicroGridX = x / m_microGridScale;

                m_gridX = x;
            }

        }

        public double GridY
        {
            get { return m_gridY; }

            set
            {
                double y = value;

                MicroGridY = y / m_microGridScale;

                m_gridY = y;
            }
        }

		public double MicroGridX
		{
            get { return m_microGridX; }
			// A micro step set directly isn't checked and lasts only until GridX, GridY or
			// MicroGridScale is set again.
			set{m_microGridX = value;}
		}

        public double MicroGridY
		{
            get { return m_microGridY; }
			set{m_microGridY = value;}
		}

        public int MicroGridScale
        {
            get { return m_microGridScale; }

            set
            {
                int newValue = value;

                // A scale below 1 throws before anything changes; otherwise both micro steps are
                // recomputed from the current grid, e.g. GridX 50 and scale 5 give MicroGridX 10.
                if (newValue < 1) throw new System.Exception("그리드 스케일은 1보다 크거나 같아야 합니다");

                MicroGridX = GridX / newValue;
                MicroGridY = GridY / newValue;

                m_microGridScale = newValue;
            }
        }

        /// <summary>
        /// Point is a struct, so this returns a copy, whereas the Vector2D properties below hand
        /// out the stored objects themselves.
        /// </summary>
        public Point OneTickScreenMovement
        {
            get { return m_oneTickScreenMovement; }
        }

        public Vector2D OneTickLogicalMovement
        {
            get { return m_oneTickLogicalMovement; }
        }

        public Vector2D OneTickGridLogicalMovement
        {
            get { return m_oneTickGridLogicalMovement; }
        }
        public Vector2D OneTickMicroGridLogicalMovement
        {
            get { return m_oneTickMicroGridLogicalMovement; }
        }

        public Vector2D TotalLogicalMovement
        {
            get { return m_totalLogicalMovement; }
        }

        public Vector2D TotalGridLogicalMovement
        {
            get { return m_totalGridLogicalMovement; }
        }

        public Vector2D TotalMicroGridLogicalMovement
        {
            get { return m_totalMicroGridLogicalMovement; }
        }
        #endregion Property
        #endregion Save Members
    }
}
