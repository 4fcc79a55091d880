/*
 * Makes a layer of figures that can be created with or without a view and can be deep-copied. Copy
 * builds a new, view-less layer with the same Name, CanEditFigure and CanVisible values and fills
 * its FigureList with a copy of each figure in m_figures.
 */
using System.Collections.Generic;
using ZenbeNex.View;
using Newtonsoft.Json;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
// using ZenbeNex.Serialization; (no file declares this namespace)
using System.Xml.Serialization;

namespace ZenbeNex
{
    [JsonObject(MemberSerialization.OptIn)]
    public class DefaultLayer : Layer
    {
        public DefaultLayer(IView view, string name, bool canEdit)
            : base(view, name, canEdit)
        {
        }

        public DefaultLayer(IView view)
            : base (view, "", true)
        {
        }

        public DefaultLayer()
            : base(null, "", true)
        {
        }

        public DefaultLayer Copy()
        {
            DefaultLayer copyLayer = new DefaultLayer() { Name = Name, CanEditFigure = CanEditFigure, CanVisible = CanVisible };
            List<IFigure> copyList = copyLayer.FigureList;

            foreach (IFigure figure in m_figures)
            {
                // A figure's own Copy need not carry UniqueName, Category or Tag. TextFigure.Copy,
                // for one, skips UniqueName and keeps Tag only when it is a string. So all three
                // are copied here by hand.
                IFigure newFigure = figure.Copy();
                newFigure.UniqueName = figure.UniqueName;
                newFigure.Category = figure.Category;
                newFigure.Tag = figure.Tag;
                
                copyList.Add(newFigure);
            }

            System.GC.Collect();
            return copyLayer;
        }
    }
}
