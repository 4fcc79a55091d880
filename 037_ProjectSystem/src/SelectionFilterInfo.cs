/*
 * Holds the selected figures sorted into five groups: circuit, off-page, Mfg, symbol and general.
 * Each group is a map from a figure's Category to the figures of that category, in the order they
 * were added. ContextMenuHelper fills the maps through the Add methods and sets Result from their
 * sizes. The context-menu controller choice later reads the first group of a map. The Contains
 * properties report whether a map holds any category at all.
 */
using ZenbeNex;
using System.Collections.Generic;

using ProjectSystem.Util;
namespace ProjectSystem
{
    class SelectionFilterInfo
    {
        #region Constructor

        /// <summary>
        /// All maps start empty and Result starts as HasNoSelection, so an instance that nobody
        /// fills reads as no selection.
        /// </summary>
        public SelectionFilterInfo()
        {
            CircuitFigureMap = new Dictionary<int, List<IFigure>>();
            MfgFigureMap = new Dictionary<int, List<IFigure>>();
            SymbolFigureMap = new Dictionary<int, List<IFigure>>();
            GeneralFigureMap = new Dictionary<int, List<IFigure>>();
            OffpageFigureMap = new Dictionary<int, List<IFigure>>();
            Result = FilterResult.HasNoSelection;
        }

        #endregion

        #region public functions

        /// <summary>
        /// The first figure of a category creates that category's list, and later ones are
        /// appended. Nothing checks for duplicates, so adding the same figure twice lists it twice.
        /// The other four Add methods follow the same pattern on their own maps.
        /// </summary>
        public void AddCircuitF(IFigure figure)
        {
            int key = figure.Category;

            if (!CircuitFigureMap.ContainsKey(key))
                CircuitFigureMap.Add(key, new List<IFigure>() { figure });
            else
                CircuitFigureMap[key].Add(figure);
        }
        public void AddOffpageF(IFigure figure)
        {
            int key = figure.Category;

            if (!OffpageFigureMap.ContainsKey(key))
                OffpageFigureMap.Add(key, new List<IFigure>() { figure });
            else
                OffpageFigureMap[key].Add(figure);
        }
        public void AddMfgF(IFigure figure)
        {
            int key = figure.Category;

            if (!MfgFigureMap.ContainsKey(key))
                MfgFigureMap.Add(key, new List<IFigure>() { figure });
            else
                MfgFigureMap[key].Add(figure);
        }
        public void AddSymbolF(IFigure figure)
        {
            int key = figure.Category;

            if (!SymbolFigureMap.ContainsKey(key))
                SymbolFigureMap.Add(key, new List<IFigure>() { figure });
            else
                SymbolFigureMap[key].Add(figure);
        }
        public void AddGeneralF(IFigure figure)
        {
            int key = figure.Category;

            if (!GeneralFigureMap.ContainsKey(key))
                GeneralFigureMap.Add(key, new List<IFigure>() { figure });
            else
                GeneralFigureMap[key].Add(figure);
        }

        /// <summary>
        /// These count categories, not figures: a map holding one category with many figures still
        /// has Count 1.
        /// </summary>
        public bool ContainsCircuitF { get { if (CircuitFigureMap.Count != 0) return true; else return false; } }
        public bool ContainsOffpageF { get { if (OffpageFigureMap.Count != 0) return true; else return false; } }
        public bool ContainsMfgF { get { if (MfgFigureMap.Count != 0) return true; else return false; } }
        public bool ContainsSymbolF { get { if (SymbolFigureMap.Count != 0) return true; else return false; } }
        public bool ContainsGeneralF { get { if (GeneralFigureMap.Count != 0) return true; else return false; } }

        #endregion

        #region public properties

        public Dictionary<int, List<IFigure>> CircuitFigureMap { get; set; }
        public Dictionary<int, List<IFigure>> MfgFigureMap { get; set; }
        public Dictionary<int, List<IFigure>> SymbolFigureMap { get; set; }
        public Dictionary<int, List<IFigure>> GeneralFigureMap { get; set; }
        public Dictionary<int, List<IFigure>> OffpageFigureMap { get; set; }

        /// <summary>
        /// Set from outside; this class never changes it after the constructor.
        /// </summary>
        public FilterResult Result { get; set; }

        #endregion
    }
}
