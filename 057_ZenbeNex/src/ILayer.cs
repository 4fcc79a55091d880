/*
 * A named layer of figures with edit, move and visibility switches and a settable view. It draws
 * its figures, adds, finds and deletes them by figure, id or color hash, rebuilds its name map and
 * color hashes, and counts its figures.
 */
using System;
using System.Collections.Generic;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using Newtonsoft.Json;

namespace ZenbeNex
{
    /// <summary>
    /// Under MemberSerialization.OptIn, Json.NET writes only members marked JsonProperty. Here
    /// those are Name, CanEditFigure and CanVisible, while CanMove, View and Figures carry no mark.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public interface ILayer : IDisposable
    {
        [JsonProperty]
        string Name
        {
            get;
            set;
        }

        [JsonProperty]
        bool CanEditFigure
        {
            get;
            set;
        }

        bool CanMove { get; set; } // whether the layer's figures may be moved (073 ProjectSystem DiagramMsgPackLoader sets it)

        [JsonProperty]
        bool CanVisible
        {
            get;
            set;
        }

        IView View
        {
            get;
            set;
        }

        IEnumerable<IFigure> Figures
        {
            get;
        }

        void Draw(ViewInfo gfxInfo, IViewHandler vh);

        bool Contains(IFigure figure);
        
        bool Contains(string figureId);

        void AddFigure(IFigure figure);

        void DeleteFigure(IFigure figure);

        void DeleteFigure(string id);

        IFigure FindFigure(string id);

        IFigure FindFigure(int colorHash);

        void RestoreUniqueNameToFigureMap();

        void RebuildColorHashs();

        int TotalFigures
        {
            get;
        }
    }
}
