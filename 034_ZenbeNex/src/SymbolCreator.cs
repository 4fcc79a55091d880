using System.Collections.Generic;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;


namespace ZenbeNex
{
	/// <summary>
	/// Builds a symbol figure from its creation settings.
	/// </summary>
	public interface ISymbolCreator
	{
		IFigure Create();

		/// <summary>
		/// Rectangles used as pivot regions for the created symbol.
		/// </summary>
		IList<IRectangle2D> PivotBoundaries { get; }

		SymbolCreationInfo CreationInfo { get; set; }
	}

	/// <summary>
	/// Origin, grid step and direction used when a symbol is created.
	/// </summary>
#if DUPLICATE_COPY // SymbolCreationInfo builds from 057_ZenbeNex/src/SymbolCreationInfo.cs
	public class SymbolCreationInfo
	{
		public SymbolCreationInfo(PointD origin, PointD grid, Direction dir)
		{
			Origin = origin;
			Grid = grid;
			Direction = dir;
		}

		public PointD Origin { get; set; }

		public PointD Grid { get; set; }

		public Direction Direction { get; set; }
	}
#endif
}
