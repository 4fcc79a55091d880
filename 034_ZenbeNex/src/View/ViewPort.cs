/*
 * Value type holding a rectangular logical range, with widths along X and Y worked out from its
 * bounds.
 */
using System;
using System.Diagnostics;

namespace ZenbeNex.View
{
    public struct ViewPort
    {
			/// <summary>
			/// The minimum must be strictly below the maximum on each axis. For example, (0, 0, 1,
			/// 2) throws, while (0, 1, 0, 2) gives RangeX 1 and RangeY 2.
			/// </summary>
			public ViewPort(double minX, double maxX, double minY, double maxY)
			{
				if (minX >= maxX) {
					throw new System.ArgumentException ("minX must be < to maxX");
				}
				if (minY >= maxY) {
					throw new System.ArgumentException ("minY must be < to maxY");
				}

				m_minX = minX;
				m_maxX = maxX;

				m_minY = minY;
				m_maxY = maxY;
			}

			public double MinX
			{
				get
				{
					return m_minX;
				}
				// Setters store the value as given; the ordering check runs only in the
				// constructor.
				set
				{
					m_minX = value;
				}
			}

			public double MaxX
			{
				get
				{
					return m_maxX;
				}
				set
				{
					m_maxX = value;
				}
			}

			public double MinY
			{
				get
				{
					return m_minY;
				}
				set
				{
					m_minY = value;
				}
			}

			public double MaxY
			{
				get
				{
					return m_maxY;
				}
				set
				{
					m_maxY = value;
				}
			}

			/// <summary>
			/// A plain difference of the stored bounds: MinX 2 and MaxX 10 give 8.
			/// </summary>
			public double RangeX {
				get {
					return m_maxX - m_minX;
				}
			}

			public double RangeY {
				get {
					return m_maxY - m_minY;
				}
			}

			/// <summary>
			/// Writes the bounds and ranges through Debug.WriteLine, whose calls are compiled only
			/// in DEBUG builds.
			/// </summary>
			public void DebugPrint()
			{
				Debug.WriteLine("MinX : " + m_minX);
				Debug.WriteLine("MaxX : " + m_maxX);
				Debug.WriteLine("MinY : " + m_minY);
				Debug.WriteLine("MaxY : " + m_maxY);
				Debug.WriteLine("RangeX : " + RangeX);
				Debug.WriteLine("RangeY : " + RangeY);
			}

			double m_minX;
			double m_maxX;
			double m_minY;
			double m_maxY;
    }
}
