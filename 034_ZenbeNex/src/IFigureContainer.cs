/*
 * Contract for the document model. Figures are organised in named layers and can be looked up by
 * id or by color hash. It also holds named dash patterns, a set of hidden figure ids, pen styles
 * keyed by string, and an undo ActionManager from GuiLabs.Undo. It reports the document's extent
 * and whether that extent is in the view area.
 */
using System.Collections.Generic;
using ZenbeNex.Kernel;
using GuiLabs.Undo;


namespace ZenbeNex
{
    public interface IFigureContainer
    {

        void AddFigure(IFigure figure);

        void DeleteFigure(IFigure figure);

        IFigure FindFigure(string id);

        /// <summary>
        /// Looks a figure up by an int color hash, the kind of value that
        /// ColorHashGenerator.Generate returns.
        /// </summary>
        IFigure FindFigure(int colorHash);

        IDisplayOrder FindDisplayOrderContainer(IFigure f);

        IEnumerable<IFigure> AllFigures { get; }

        IEnumerable<IFigure> DefaultFigures { get; }

        IEnumerable<IFigure> HitTestableFigures { get; }




        bool AddDashPattern(string patternName, float[] pattern);

		float[] GetDashPattern(string patternName);




        IMinMaxBox DocumentArea { get; }

        void SetDocumentInViewAreaFlag();

        bool IsDocumentInViewArea { get; }


        IList<ILayer> Layers { get; set; }

        bool AddLayer(ILayer layer);

        bool DeleteLayer(string layerName);

        ILayer GetLayer(string layerName);





        Dictionary<string, float[]> DashPatterns { get; set; }


        Dictionary<string, string> UnvisibleFigureIds { get; set; }

        ActionManager ActionManager { get; set; }







        void Clear();


        /// <summary>
        /// Hidden figures are tracked by unique name, held in UnvisibleFigureIds.
        /// </summary>
        void AddUnvisibleFigure(string figureUniqueName);

        void DeleteUnvisibleFigure(string figureUniqueName);

        bool ContainsUnvisibleFigure(string figureUniqueName);







        void SetPenStyles(Dictionary<string, PenStyle> styles);

        bool DeletePenStyle(string figureId);

        Dictionary<string, PenStyle> CurrentPenStyles { get; }

        bool ContainsDefaultLayer(string figureUniqueName);

        void ClearPenStyles();


        void RebuildColorHashs();

        int TotalFigures { get; }
    }
}
