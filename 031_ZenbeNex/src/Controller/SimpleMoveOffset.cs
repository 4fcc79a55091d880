/*
 * Keeps a current and an old location and exposes their difference as the move vector. The getter
 * recomputes and returns the same Vector2D instance on every read. A vector held by a caller
 * therefore changes the next time the property is read.
 */
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
	/// <summary>
	/// XY축 방향의 움직임 정보를 가지고 있다.
	/// </summary>
	public class SimpleMoveOffset
	{
		public SimpleMoveOffset()
		{
			this.m_currentLocation = new PointD(0, 0);
			this.m_oldLocation = new PointD(0, 0);
			this.m_vecMove = new Vector2D(0, 0);
		}

		public void SaveCurrentLocation(double x, double y)
		{
			this.m_currentLocation.X = x;
			this.m_currentLocation.Y = y;
		}

		public void SaveOldLocation(double x, double y)
		{
			this.m_oldLocation.X = x;
			this.m_oldLocation.Y = y;
		}

		public Vector2D GetMoveOffsetVector
		{
			get
			{
				// The offset is current minus old, so old (2, 3) and current (5, 1) give (3, -2).
				this.m_vecMove.X = this.m_currentLocation.X - this.m_oldLocation.X;
				this.m_vecMove.Y = this.m_currentLocation.Y - this.m_oldLocation.Y;
				return this.m_vecMove;
			}
		}

		private PointD m_currentLocation;
		private PointD m_oldLocation;
		private readonly Vector2D m_vecMove;
	}
}
