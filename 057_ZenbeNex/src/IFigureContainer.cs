/*
 * Holds a document's figures split into layers. Figures are found by string id or by int color
 * hash, and FindDisplayOrderContainer gives the display order a figure sits in. The container also
 * keeps named dash patterns, a set of hidden figure names, pen styles per figure id, and an
 * ActionManager from GuiLabs.Undo. Clear, ClearPenStyles and RebuildColorHashs reset or rebuild
 * those stores.
 */
using System.Collections.Generic;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using GuiLabs.Undo;

namespace ZenbeNex
{
    public interface IFigureContainer
    {
        void AddFigure(IFigure figure);

        void DeleteFigure(IFigure figure);

        IFigure FindFigure(string id);

        IFigure FindFigure(int colorHash);

        IDisplayOrder FindDisplayOrderContainer(IFigure f);

        IEnumerable<IFigure> AllFigures { get; }

        IEnumerable<IFigure> DefaultFigures { get; }

        IEnumerable<IFigure> HitTestableFigures { get; }

        bool AddDashPattern(string patternName, float[] pattern);

        float[] GetDashPattern(string patternName);

        IMinMaxBox DocumentArea { get; }

        void SetDocumentInViewAreaFlag();

        /// <summary>
        /// This flag has no setter; SetDocumentInViewAreaFlag is the only member here named for
        /// updating it.
        /// </summary>
        bool IsDocumentInViewArea
        {
            get;
        }

        IList<ILayer> Layers
        {
            get;
            set;
        }

        bool AddLayer(ILayer layer);

        bool DeleteLayer(string layerName);

        ILayer GetLayer(string layerName);

        Dictionary<string, float[]> DashPatterns
        {
            get;
            set;
        }

        /// <summary>
        /// A string-to-string dictionary that can be replaced whole, besides the Add, Delete and
        /// Contains calls below keyed by figure unique name.
        /// </summary>
        Dictionary<string, string> UnvisibleFigureIds
        {
            get;
            set;
        }

        ActionManager ActionManager
        {
            get;
            set;
        }

        void Clear();

        void AddUnvisibleFigure(string figureUniqueName);

        void DeleteUnvisibleFigure(string figureUniqueName);

        bool ContainsUnvisibleFigure(string figureUniqueName);

        void SetPenStyles(Dictionary<string, PenStyle> styles);

        bool DeletePenStyle(string figureId);

        Dictionary<string, PenStyle> CurrentPenStyles { get; }

        bool ContainsDefaultLayer(string figureUniqueName);

        void ClearPenStyles();

        void RebuildColorHashs();

        int TotalFigures
        {
            get;
        }
    }
}
