/*
 * Builds and refreshes the title-block figures of a circuit sheet's template symbol by replacing
 * tagged text with sheet values. Create loads the template's figures from the library by the
 * sheet's TemplateId. It returns the renamed tagged figures plus one compound holding everything
 * else. TagUpdate does the same in place on the CAD control's Template layer, flattening each
 * top-level figure and swapping it for a rebuilt one. Both match a figure's Tag text against keys
 * that ConvertTagMap makes from SystemVariables names in braces, and both rename through the
 * shared TextUpdator.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Helper;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Util
{
    public class TemplateSymbolCreator
    {
        private readonly CadControl _cad;
        private readonly Create.Text.TextUpdator _tu;
        private readonly IViewHandler _vh;
        private readonly ILayer _lyr;

        /// <summary>
        /// With a null control the view handler and layer stay null; Create then returns an empty
        /// list and TagUpdate does nothing.
        /// </summary>
        public TemplateSymbolCreator(CadControl cad)
        {
            _cad = cad;
            _tu = new Create.Text.TextUpdator(null, null);

            if (_cad != null)
            {
                _vh = _cad.View.ViewHandler;
                _lyr = _cad.FigureContainer.GetLayer(CircuitLayerCategory.Template.ToString());
            }
        }

        #region Create
        public List<IFigure> Create(CircuitSheet sheet, string title, string number)
        {
            List<IFigure> figs = new List<IFigure>();

            if (_cad == null || sheet == null) return figs;
            if (string.IsNullOrEmpty(sheet.TemplateId)) return figs;

            BasicFigureContainer bfc = Helper.Library.DBCommand.GetSymbolFcBySymbolId(sheet.TemplateId);
            if (bfc == null) return figs;

            FigureLoaderHelper.InitFigure(_cad, bfc.DefaultFigures);

            string sheetSizeChar = sheet.SizeChar;
            string sheetSize = GetSheetSize(sheet);

            Dictionary<SystemVariables, string> tagMap = new Dictionary<SystemVariables, string>();
            tagMap.Add(SystemVariables.Title, title);
            tagMap.Add(SystemVariables.PageNumber, number);
            tagMap.Add(SystemVariables.SheetSize, sheetSizeChar);
            tagMap.Add(SystemVariables.SheetLength, sheetSize);

            // Example: SystemVariables.Title with a title text becomes key "{Title}", so a figure
            // whose Tag reads "{Title}" is renamed to that text.
            Dictionary<string, string> convTagMap = ConvertTagMap(tagMap);

            List<IFigure> tagFigs = new List<IFigure>();
            List<IFigure> reFigs = new List<IFigure>();

            // A figure with no tag, a tag not in the map, or one for which ReName returns null is
            // kept as it is and grouped later.
            foreach (IFigure fig in bfc.DefaultFigures)
            {
                if (fig.Tag == null)
                {
                    reFigs.Add(fig);
                    continue;
                }

                string tag = fig.Tag.ToString();
                IFigure reFig = null;

                if (convTagMap.ContainsKey(tag))
                {
                    reFig = _tu.ReName(_vh, fig, convTagMap[tag]);
                }

                if (reFig == null)
                {
                    reFigs.Add(fig);
                    continue;
                }

                tagFigs.Add(reFig);
            }

            // Renamed figures come first; the rest go into a single CompoundFigure, added only
            // when any remain.
            figs.AddRange(tagFigs);
            if (reFigs.Count != 0)
            {
                figs.Add(new CompoundFigure(reFigs));
            }

            return figs;
        }
        #endregion

        #region TagUpdate
        /// <summary>
        /// Convenience overload for one tag.
        /// </summary>
        public void TagUpdate(SystemVariables tagKey, string reName)
        {
            Dictionary<SystemVariables, string> tagMap = new Dictionary<SystemVariables, string>();
            tagMap.Add(tagKey, reName);
            TagUpdate(tagMap);
        }
        public void TagUpdate(Dictionary<SystemVariables, string> tagKeyMap)
        {
            if (_cad == null || _lyr == null) return;

            Dictionary<string, string> tagMap = ConvertTagMap(tagKeyMap);

            List<IFigure> oldCompFcs = new List<IFigure>(); 
            List<IFigure> newCompFcs = new List<IFigure>();

            // Each top-level figure of the layer is handled as a unit; one that yields no renamed
            // figure is left untouched.
            foreach (IFigure fig in _lyr.Figures)
            {
                IFigure rootFig = fig;

                List<IFigure> tagFigs = new List<IFigure>();
                List<IFigure> reFigs = new List<IFigure>();

                // Flattens nested compounds: e.g. a root of {A tagged "{Title}", {B, C}} gives
                // tagFigs [A'] and reFigs [B, C].
                Recursive(rootFig, tagMap, tagFigs, reFigs);

                if (tagFigs.Count == 0) continue;

                oldCompFcs.Add(rootFig);

                int count = tagFigs.Count + reFigs.Count;
                // More than one piece becomes one flat compound, unchanged ones first and renamed
                // ones after, e.g. [B, C, A'], and it copies the root's UniqueName, Category and
                // Tag. A lone renamed leaf replaces the root directly and gets none of these.
                if (count > 1)
                {
                    reFigs.AddRange(tagFigs);
                    CompoundFigure newCompFc = new CompoundFigure(reFigs);
                    newCompFc.UniqueName = rootFig.UniqueName;
                    newCompFc.Category = rootFig.Category;
                    newCompFc.Tag = rootFig.Tag;
                    newCompFcs.Add(newCompFc);
                }
                else
                {
                    newCompFcs.AddRange(tagFigs);
                }
            }

            #region old compfigures delete
            // Deleting and adding run after the loop so _lyr.Figures isn't changed while it is
            // being enumerated.
            foreach (IFigure fig in oldCompFcs)
            {
                IFigure rootFig = fig;
                _lyr.DeleteFigure(rootFig);
            }
            #endregion

            #region new compfigures add
            foreach(IFigure fig in newCompFcs)
            {
                IFigure rootFig = fig;
                _lyr.AddFigure(rootFig);
            }
            #endregion
        }

        /// <summary>
        /// Walks compounds depth-first, sending each leaf either renamed into tagFigs or unchanged
        /// into reFigs; compound wrappers themselves go into neither list.
        /// </summary>
        private void Recursive(IFigure f, Dictionary<string, string> tm, List<IFigure> tagFigs, List<IFigure> reFigs)
        {
            if (f == null) return;

            ICompoundFigure cf = f as ICompoundFigure;

            if (cf == null)
            {
                if (f.Tag == null)
                {
                    reFigs.Add(f);
                    return;
                }

                string tag = f.Tag.ToString();
                if (!tm.ContainsKey(tag))
                {
                    reFigs.Add(f);
                    return;
                }

                IFigure newFig = _tu.ReName(_vh, f, tm[tag]);
                if (newFig == null)
                {
                    reFigs.Add(f);
                }
                else tagFigs.Add(newFig);
            }
            else
            {
                foreach (IFigure fig in cf.Figures)
                {
                    Recursive(fig, tm, tagFigs, reFigs);
                }
            }
        }

        /// <summary>
        /// Wraps each enum name in braces; if two keys give the same text, the first value wins.
        /// </summary>
        private Dictionary<string, string> ConvertTagMap(Dictionary<SystemVariables, string> tagKeyMap)
        {
            Dictionary<string, string> tagMap = new Dictionary<string, string>();
            foreach (KeyValuePair<SystemVariables, string> pair in tagKeyMap)
            {
                string key = '{' + pair.Key.ToString() + '}';
                if (tagMap.ContainsKey(key)) continue;
                tagMap.Add(key, pair.Value);
            }

            return tagMap;
        }
        #endregion

        /// <summary>
        /// Orders the sides by HorizontalLong: e.g. width 297 and height 420 with HorizontalLong
        /// set swap to "420 X 297 mm", while unset keeps width as the shorter side. The numbers use
        /// default double text, and a null sheet returns null.
        /// </summary>
        public string GetSheetSize(CircuitSheet sheet)
        {
            if (sheet == null) return null;

            double width = sheet.Width;
            double height = sheet.Height;

            #region Swap
            if (sheet.HorizontalLong)
            {
                if (width < height) UsefulUtil.Swap(ref width, ref height);
            }
            else
            {
                if (width > height) UsefulUtil.Swap(ref width, ref height);
            }
            #endregion

            string sheetSize = width + " X " + height + ' ' + "mm";

            return sheetSize;
        }
    }
}
