/*
 * Sorts selected figures into five separate groups (circuit, offpage, manufacturing, symbol and
 * general), and within each group buckets them by their integer Category. The caller chooses the
 * group by choosing which Add method to call. The matching Contains property then reports whether
 * that group received anything. Result begins as HasNoSelection and is left for the caller to set.
 */
using ZenbeNex;
using System.Collections.Generic;

namespace ProjectSystem.Util
{
    class SelectionFilterInfo
    {              
        /// <summary>
        /// Every map starts empty so that each Contains property is false until something is added,
        /// and each Add method finds a map to write into.
        /// </summary>
        public SelectionFilterInfo()
        {            
           CircuitFigureMap=new Dictionary<int, List<IFigure>>();
           MfgFigureMap = new Dictionary<int, List<IFigure>>();

           SymbolFigureMap = new Dictionary<int, List<IFigure>>();

           GeneralFigureMap = new Dictionary<int, List<IFigure>>();

           OffpageFigureMap = new Dictionary<int, List<IFigure>>();

           Result = FilterResult.HasNoSelection;
        }       
        public void AddCircuitF(IFigure figure) 
        {
            // Figures are bucketed by Category in the order they arrive: adding a and b with
            // Category 3, then c with Category 5, gives 3→[a,b] and 5→[c]. Adding the same figure
            // twice lists it twice.
            int partNum = figure.Category;
            if (!CircuitFigureMap.ContainsKey(partNum))
                CircuitFigureMap.Add(partNum, new List<IFigure>() { figure });
            else
                CircuitFigureMap[partNum].Add(figure);
        }
        public void AddOffpageF(IFigure figure)
        {
            int partNum = figure.Category;
            if (!OffpageFigureMap.ContainsKey(partNum))
                OffpageFigureMap.Add(partNum, new List<IFigure>() { figure });
            else
                OffpageFigureMap[partNum].Add(figure);
        }
        public void AddMfgF(IFigure figure) 
        {
            int partNum = figure.Category;
            if (!MfgFigureMap.ContainsKey(partNum))
                MfgFigureMap.Add(partNum, new List<IFigure>() { figure });
            else
                MfgFigureMap[partNum].Add(figure);
        }
        public void AddSymbolF(IFigure figure) 
        {
            int partNum = figure.Category;
            if (!SymbolFigureMap.ContainsKey(partNum))
                SymbolFigureMap.Add(partNum, new List<IFigure>() { figure });
            else
                SymbolFigureMap[partNum].Add(figure);
        }
        public void AddGeneralF(IFigure figure)
        {
            int partNum = figure.Category;
            if (!GeneralFigureMap.ContainsKey(partNum))
                GeneralFigureMap.Add(partNum, new List<IFigure>() { figure });
            else
                GeneralFigureMap[partNum].Add(figure);
        }
        public bool ContainsCircuitF 
        {
            get 
            {
                // Only a key count is checked, because the Add methods create a key together with
                // a one-item list, so any key present means at least one figure was added through
                // them.
                if (CircuitFigureMap.Count == 0) return false;
                return true;
            }
        }
        public bool ContainsOffpageF
        {
            get
            {
                if (OffpageFigureMap.Count == 0) return false;
                return true;
            }
        }
        public bool ContainsMfgF
        {
            get
            {
                if (MfgFigureMap.Count == 0) return false;
                return true;
            }
        }
        public bool ContainsSymbolF
        {
            get
            {
                if (SymbolFigureMap.Count == 0) return false;
                return true;
            }
        }
        public bool ContainsGeneralF
        {
            get
            {
                if (GeneralFigureMap.Count == 0) return false;
                return true;
            }
        }

        /// <summary>
        /// These maps have public setters, so a caller can replace a whole map, and the Add methods
        /// and Contains checks then work on the replacement.
        /// </summary>
        public Dictionary<int, List<IFigure>> CircuitFigureMap
        {
            get;
            set;
        }

        public Dictionary<int, List<IFigure>> MfgFigureMap
        {
            get;
            set;
        }

        public Dictionary<int, List<IFigure>> SymbolFigureMap
        {
            get;
            set;
        }

        public Dictionary<int, List<IFigure>> GeneralFigureMap
        {
            get;
            set;
        }

        public Dictionary<int, List<IFigure>> OffpageFigureMap
        {
            get;
            set;
        }
        /// <summary>
        /// No method in this class changes Result after the constructor sets it.
        /// </summary>
        public FilterResult Result { get; set; }
    }
}
