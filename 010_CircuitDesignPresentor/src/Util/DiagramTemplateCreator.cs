/*
 * Builds and refreshes the title-block figures of a circuit sheet from a stored template symbol.
 * Create loads the template's default figures and fills a tag map with the drawing name, drawing
 * number, sheet size letter and sheet size text. It then replaces each leaf figure whose Tag
 * matches a key with the figure returned by TextUpdator.ChangeName. TagUpdate applies the same
 * replacement to the figures already on the Template layer, deleting and re-adding the affected
 * ones. RecursiveTagUpdator does the per-figure work for both, splitting leaves into replaced and
 * untouched lists.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Helper;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using Lemonade;
using ZenbeNex.View;
using MongoRepository;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper.Library;

namespace CircuitDesignPresentor.Util
{
    /// <summary>
    /// Create circuit diagram sheet template
    /// </summary>
    public class DiagramTemplateCreator
    {
        private readonly CadControl _cad;
        private readonly TextUpdator _tu;
        private readonly IViewHandler _vh;
        private readonly ILayer _lyr;

        /// <summary>
        /// A null CadControl leaves _vh and _lyr null. Create then returns an empty list and
        /// TagUpdate does nothing.
        /// </summary>
        public DiagramTemplateCreator(CadControl cad)
        {
            _cad = cad;
            _tu = new TextUpdator(null, null);

            if (_cad != null)
            {
                _vh = _cad.View.ViewHandler;
                _lyr = _cad.FigureContainer.GetLayer(CircuitLayerCategory.Template.ToString());
            }
        }

        public List<IFigure> Create(CircuitSheet sheet, string title, string number)
        {
            var templates = new List<IFigure>();

            if (_cad == null || sheet == null)
                return templates;

            if (string.IsNullOrEmpty(sheet.TemplateId))
                return templates;

            var tmpltFc = DBCommand.GetSymbolFcBySymbolId(sheet.TemplateId);
            if (tmpltFc == null)
                return templates;

            // The template's figures are initialised against the control before their tags are
            // read and renamed.
            FigureLoaderHelper.InitFigure(_cad, tmpltFc.DefaultFigures);

            var sheetSizeChar = sheet.SizeChar;
            var sheetSize = GetSheetSize(sheet);

            // Fill tag map
            var tagKeyMap = new Dictionary<string, string>();
            tagKeyMap.Add(SystemVariables.DRAWING_NAME.ToString(), title);
            tagKeyMap.Add(SystemVariables.DRAWING_NUMBER.ToString(), number);
            tagKeyMap.Add(SystemVariables.SHEET_SIZE_CHAR.ToString(), sheetSizeChar);
            tagKeyMap.Add(SystemVariables.SHEET_SIZE.ToString(), sheetSize);

            // A template figure with no matching tag is added as it is. A compound with matches is
            // rebuilt as a new CompoundFigure from all its leaves, untouched ones first and
            // replaced ones after, and it keeps the old UniqueName, Category and Tag. Because the
            // recursion collects only leaves, nested groups inside the compound end up flattened.
            // A single leaf with a match is replaced by its one renamed figure.
            foreach (var fig in tmpltFc.DefaultFigures)
            {
                var tagFigures = new List<IFigure>();
                var restFigures = new List<IFigure>();

                RecursiveTagUpdator(fig, tagKeyMap, tagFigures, restFigures);

                // Immediatly Add to temp list
                if (tagFigures.Count == 0)
                {
                    templates.Add(fig);
                }
                else if (fig is CompoundFigure)
                {
                    // Refresh grouped figure
                    restFigures.AddRange(tagFigures);
                    var cptmpFig = new CompoundFigure(restFigures);

                    // First see BuildFigure.GroupingLabelFigure().
                    cptmpFig.UniqueName = fig.UniqueName;
                    cptmpFig.Category = fig.Category;
                    cptmpFig.Tag = fig.Tag;

                    templates.Add(cptmpFig as IFigure);
                }
                else
                {
                    // Merge upper group.
                    templates.AddRange(tagFigures);
                }
            }

            return templates;
        }

        /// <summary>
        /// Wraps one key and one replacement value into a map for the overload below.
        /// </summary>
        public void TagUpdate(string tagKey, string reName)
        {
            var tagKeyMap = new Dictionary<string, string>();
            tagKeyMap.Add(tagKey, reName);
            TagUpdate(tagKeyMap);
        }

        /// <summary>
        /// Matching happens in a first pass, and the layer is changed only after the loop, so
        /// _lyr.Figures is not altered while it is being enumerated. Every affected figure is
        /// deleted before any rebuilt one is added.
        /// </summary>
        public void TagUpdate(Dictionary<string, string> tagKeyMap)
        {
            if (_cad == null || _lyr == null)
                return;

            var delTagTmps     = new List<IFigure>();
            var addTagTmps     = new List<IFigure>();

            foreach (var fig in _lyr.Figures)
            {
                var tmp = fig;

                var tagFigures = new List<IFigure>();
                var restFigures = new List<IFigure>();

                RecursiveTagUpdator(tmp, tagKeyMap, tagFigures, restFigures);

                if (tagFigures.Count == 0)
                    continue;
                
                delTagTmps.Add(tmp);

                if (tmp is CompoundFigure)
                {
                    // Refresh grouped figure
                    restFigures.AddRange(tagFigures);
                    var cptmpFig = new CompoundFigure(restFigures);

                    // First see BuildFigure.GroupingLabelFigure().
                    cptmpFig.UniqueName = tmp.UniqueName;
                    cptmpFig.Category = tmp.Category;
                    cptmpFig.Tag = tmp.Tag;

                    addTagTmps.Add(cptmpFig as IFigure);
                }
                else
                {
                    // Merge upper group.
                    addTagTmps.AddRange(tagFigures);
                }
            }

            foreach (var tmp in delTagTmps)
            {
                var fig = tmp;
                _lyr.DeleteFigure(fig);
            }

            foreach (var tmp in addTagTmps)
            {
                var fig = tmp;
                _lyr.AddFigure(fig);
            }
        }

        /// <summary>
        /// Only leaves are collected: a compound contributes its children recursively, never
        /// itself. A leaf goes to tagFigs only when the string form of its Tag is a key in tm and
        /// ChangeName returns a figure. A null Tag, an unknown key or a null result puts the
        /// original leaf in reFigs.
        /// </summary>
        private void RecursiveTagUpdator(IFigure f, Dictionary<string, string> tm, 
            List<IFigure> tagFigs, List<IFigure> reFigs)
        {
            if (f == null)
                return;
            
            var cptmf = f as ICompoundFigure;
            if (cptmf == null)
            {
                // Tag Type
                if (f.Tag == null)
                {
                    // Rest Type
                    reFigs.Add(f);
                }
                else
                {
                    var tag = f.Tag.ToString();
                    if (!tm.ContainsKey(tag))
                    {
                        // Rest Type
                        reFigs.Add(f);
                    }
                    else
                    {
                        var tfigTmp = _tu.ChangeName(_vh, f, tm[tag], false);
                        if (tfigTmp == null)
                        {
                            // Rest Type
                            reFigs.Add(f);
                        }
                        else
                            tagFigs.Add(tfigTmp);
                    }
                }
            }
            else
            {
                foreach (var ctmp in cptmf.Figures)
                {
                    RecursiveTagUpdator(ctmp, tm, tagFigs, reFigs);
                }
            }
        }

        /// <summary>
        /// Orders the sides by HorizontalLong: true puts the longer side first and false the
        /// shorter. For example, Width 210 and Height 297 give "297 X 210 mm" when HorizontalLong
        /// is true and "210 X 297 mm" when it is false. A null sheet gives null.
        /// </summary>
        public string GetSheetSize(CircuitSheet sheet)
        {
            if (sheet == null)
                return null;

            var w = sheet.Width;
            var h = sheet.Height;

            if(sheet.HorizontalLong)
            {
                if (w < h)
                    UsefulUtil.Swap<double>(ref w, ref h);
            }
            else
            {
                if (w > h)
                    UsefulUtil.Swap<double>(ref w, ref h);
            }

            var ret = w + " X " + h + ' ' + "mm";
            return ret;
        }
    }
}
