/*
 * Carrier for a set of figures keyed by string, together with a layer index.
 */
using System.Collections.Generic;


namespace ZenbeNex
{
	public class FigureOperationInfo
	{
		public FigureOperationInfo()
		{
			// A new instance starts with an empty map and layer 0.
			FigureModels = new Dictionary<string, IFigure>();
			FigureLayer = 0;
		}

		public IDictionary<string, IFigure> FigureModels { get; set; }

		public int FigureLayer { get; set; }
	}
}
