/*
 * Collects hit-test figures keyed by UniqueName. A figure whose name is already stored replaces
 * the earlier entry instead of being added twice. GetFirstValue gives the first stored figure, or
 * null when there is none.
 */
using ZenbeNex;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Collision
{
    public class HitedInfo
    {
        public Dictionary<string, IFigure> Figures;
        
        public HitedInfo()
        {
            Figures = new Dictionary<string, IFigure>();
        }
        public void Set(IFigure f)
        {
            if (f is null) return;
            if (Figures == null) Figures = new Dictionary<string, IFigure>();
            if (!Figures.ContainsKey(f.UniqueName))
            {
                Figures.Add(f.UniqueName, f);
            }
            else
            {
                Figures[f.UniqueName] = f;
            }
        }
        public IFigure GetFirstValue()
        {
            if (Figures == null) return null;
            if (Figures.Count == 0) return null;
            return Figures.First().Value;
        }
    }
}
