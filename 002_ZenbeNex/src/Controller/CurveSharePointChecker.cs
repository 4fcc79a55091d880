namespace ZenbeNex.Controller
{
	/// <summary>
	/// Control points come in groups of four; points shared between neighbouring segments sit at
	/// index 3, 7, 11 (left) and 4, 8, 12 (right).
	/// </summary>
	public class CurveSharePointChecker
	{
		private const int NUM_POINTS_STEP = 4;
		private readonly int m_lastControlPointIdx;

		/// <summary>
		/// The last index is numOfControlPoint - 1; with 0 points it is -1 and IsLastPoint never
		/// matches a valid index.
		/// </summary>
		public CurveSharePointChecker(int numOfControlPoint)
		{
			m_lastControlPointIdx = numOfControlPoint - 1;
		}

		/// <summary>
		/// point idx가 왼쪽에 위치하는지 확인
		/// </summary>
		/// <param name="pointIdx"></param>
		/// <returns></returns>
		public bool IsThroughOnLeftSide(int pointIdx)
		{
			// First and last points are ends of the curve, never shared points.
			if (IsFirstPoint(pointIdx)) return false;
			if (IsLastPoint(pointIdx)) return false;
			if (pointIdx > 0 && ((pointIdx + 1) % NUM_POINTS_STEP) == 0) return true;

			return false;
		}

		/// <summary>
		/// point idx가 우측에 위치하는지 확인
		/// </summary>
		/// <param name="pointIdx"></param>
		/// <returns></returns>
		public bool IsThroughOnRightSide(int pointIdx)
		{
			if (IsFirstPoint(pointIdx)) return false;
			if (IsLastPoint(pointIdx)) return false;
			if (pointIdx > 0 && (pointIdx % NUM_POINTS_STEP) == 0) return true;

			return false;
		}

		// point idx 가 0인경우.
		public bool IsFirstPoint(int pointIdx)
		{
			if (pointIdx == 0) return true;
			return false;
		}

		// point idx가 마지막 인덱스인 경우.
		public bool IsLastPoint(int pointIdx)
		{
			if (pointIdx == m_lastControlPointIdx) return true;
			return false;
		}
	}
}
