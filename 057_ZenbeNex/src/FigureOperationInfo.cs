/*
 * Carries a set of figures keyed by string with a layer index; a new instance starts with an empty
 * dictionary and layer 0.
 */
using System.Collections.Generic;

namespace ZenbeNex
{
    public class FigureOperationInfo
    {
        public FigureOperationInfo()
        {
            this.FigureModels         = new Dictionary<string, IFigure>();
            this.FigureLayer = 0;
        }

        public IDictionary<string, IFigure> FigureModels
        {
            get;
            set;
        }

        public int FigureLayer
        {
            get;
            set;
        }
    }
}
