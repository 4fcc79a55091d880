using System.Collections.Generic;

using Lemonade.Mathmatics;

using ZenbeNex.Kernel;
using ZenbeNex.View;

namespace ZenbeNex
{
#if DUPLICATE_COPY // RectDrawer builds from 031_ZenbeNex/src/DrawingConverter.cs
	public class RectDrawer
	{
		public RectDrawer(float x, float y, float width, float height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public float X { get; set; }
		public float Y { get; set; }
		public float Width { get; set; }
		public float Height { get; set; }
		
		/// <summary>
		/// Both sides must reach MinimumDrawDimension. A width below the minimum blocks drawing
		/// even when the height is large.
		/// </summary>
		public bool CanDraw
		{	get
			{ 
				if (    Width < DrawingConverter.MinimumDrawDimension 
					||	Height < DrawingConverter.MinimumDrawDimension )
					return false;
				else
					return true;
			}
			
		}
	}
#endif

	public class EllipseDrawer
	{
		public EllipseDrawer(float x, float y, float width, float height) 
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public float X { get; set; }
		public float Y { get; set; }
		public float Width { get; set; }
		public float Height { get; set; }
		/// <summary>
		/// The constructor does not set the half sizes; callers assign them.
		/// </summary>
		public float HalfWidth { get; set; }
		public float HalfHeight { get; set; }
	}

	/// <summary>
	/// Orders pairs by the Y of their point, ascending. Equal Y compares as 0, so the order among
	/// those depends on the sort used.
	/// </summary>
#if DUPLICATE_COPY // VerticalFigureComparer builds from 031_ZenbeNex/src/FigureComparer.cs
	public class VerticalFigureComparer : IComparer<Pair<PointD, IFigure>>
	{
		public int Compare(Pair<PointD, IFigure> x, Pair<PointD, IFigure> y)
		{
			if (x.FirstItem.Y < y.FirstItem.Y)
				return -1;
			else
				return x.FirstItem.Y > y.FirstItem.Y ? 1 : 0;
		}
	}
#endif
}
