/*
 * A named, disposable layer of figures with switches for editing and visibility. It draws through
 * a view and finds figures by id or by color hash.
 */
using System;
using System.Collections.Generic;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Newtonsoft.Json;



namespace ZenbeNex
{
	/// <summary>
	/// With opt-in member serialization, only members marked JsonProperty are chosen for Json.NET:
	/// here Name, CanEditFigure and CanVisible.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
    public interface ILayer : IDisposable
    {
		[JsonProperty]
        string Name { get; set; }

		[JsonProperty]
        bool CanEditFigure { get; set; }

		[JsonProperty]
        bool CanVisible { get; set; }

        IView View { get; set; }

        IEnumerable<IFigure> Figures { get; }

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

		int TotalFigures { get; }
    }
}
