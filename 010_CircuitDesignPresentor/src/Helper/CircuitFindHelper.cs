/*
 * Looks up figures and schematic connection records of a circuit design, and builds connector
 * symbol figures for display. Figure lookups go from a schematic id to a layer, found by category
 * name through AppHelper, and then to the figure on that layer. Wire queries walk a wire's child
 * segments and their glue points, treating glue point 0 as the start end and glue point 1 as the
 * end end. Connector symbols are built from copies of a library symbol's default figures,
 * recolored against the view surface color, with tagged text filled from library data by
 * GetConnectorTemplateTextTagMap and UpdateConnectorTemplateText. Within this class, only
 * FindMinDistWireSegmentSchmId keeps results between calls, in a per-wire cache held on the
 * design.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Setting;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using System.Diagnostics;
using CircuitDesignPackage.Connectivity;
using ZenbeNex.Util;

namespace CircuitDesignPresentor.Helper
{
    public static class CircuitFindHelper
    {
        /// <summary>
        /// Returns the container's default figures first, then the figures of each layer in layer
        /// order, leaving out the symbol default and symbol pin layers. A null container gives an
        /// empty list, and null layers are skipped.
        /// </summary>
        public static List<IFigure> SortFigures(IFigureContainer fc)
        {
            List<IFigure> ff = new List<IFigure>();

            if (fc == null)
                return ff;

            ff.AddRange(fc.DefaultFigures);
            foreach (var lyr in fc.Layers)
            {
                if (lyr == null)
                    continue;

                // Layers are matched by exact, case-sensitive name against the enum member names.
                if (lyr.Name == SymbolLayerCategory.SymbolDefault.ToString())
                    continue;

                if (lyr.Name == SymbolLayerCategory.SymbolPin.ToString())
                    continue;

                ff.AddRange(lyr.Figures);
            }
            return ff;
        }


        /// <summary>
        /// Finds the layer from its category name and searches only that layer. A null or empty id,
        /// or a category with no layer, gives null.
        /// </summary>
        public static IFigure FindFigure(ICircuitDesign design, string schemId, string lyrCtg)
        {
            if (!string.IsNullOrEmpty(schemId))
            {
                var layer = AppHelper.GetLayer(design, lyrCtg);
                if (layer == null)
                    return null;

                return FindFigure(design, schemId, layer);
            }

            return null;
        }


        /// <summary>
        /// The enum overloads pass the member name as the category string, so PowerLine is looked
        /// up as "PowerLine".
        /// </summary>
        public static IFigure FindFigure(ICircuitDesign design, string schmId, CircuitLayerCategory clc)
        {
            var lyrCtg = clc.ToString();
            return FindFigure(design, schmId, lyrCtg);
        }


        public static IFigure FindFigure(ICircuitDesign design, string schmId, MfgLayerCategory mlc)
        {
            var lyrCtg = mlc.ToString();
            return FindFigure(design, schmId, lyrCtg);
        }


        /// <summary>
        /// The design argument is not used here; the search is handed to the layer.
        /// </summary>
        public static IFigure FindFigure(ICircuitDesign design, string schemId, ILayer lyr)
        {
            if (lyr != null)
                return lyr.FindFigure(schemId);

            return null;
        }


        /// <summary>
        /// Searches the presentor's whole figure container rather than a single layer.
        /// </summary>
        public static IFigure FindFigure(ICircuitDesign design, string schemId)
        {
            if (!string.IsNullOrEmpty(schemId))
            {
                return design.Presentor.FigureContainer.FindFigure(schemId);
            }

            return null;
        }


        /// <summary>
        /// Goes from the annotation figure to its schematic, then to the parent schematic, and
        /// returns the parent's figure on the layer that matches the parent's type. A missing link
        /// at any step returns null.
        /// </summary>
        public static IFigure FindParentFigure(ICircuitDesign design, IFigure annoFig)
        {
            IFigure parFig = null;
            var schm = FindQueries.Schm(design, annoFig.UniqueName);
            if (schm == null) return null;
            if (string.IsNullOrEmpty(schm.ParentId))
                return null;

            var ppSchm = FindQueries.Schm(design, schm.ParentId);
            if (ppSchm == null) return null;
            // An empty category means the parent's type has no layer to search.
            var lyrSchemType = AppHelper.GetLayerCategory(ppSchm.Type);
            if (lyrSchemType.Equals("")) return null;

            var lyr = AppHelper.GetLayer(design, lyrSchemType);
            if (lyr == null) return null;

            // For a power line parent, the figure looked up is the one for the parent's first
            // child id, not the parent id. A parent with no children gives null.
            if (lyrSchemType.Equals(CircuitLayerCategory.PowerLine.ToString()))
            {
                if (ppSchm.ExistChilds)
                    parFig = lyr.FindFigure(ppSchm.ChildIds.Keys.First());
            }
            else
                parFig = lyr.FindFigure(ppSchm.Id);

            return parFig;
        }


        /// <summary>
        /// Glue points and their glueiers are scanned in order. The first glued segment id that has
        /// a figure on the power line layer is returned.
        /// </summary>
        public static IFigure FindSegmentFigureByOffPage(ICircuitDesign design, IFigure offPageFig)
        {
            if (offPageFig == null)
                return null;

            var schm = FindQueries.Schm(design, offPageFig.UniqueName);
            if (schm == null)
                return null;

            if (schm.GluePoints.Count == 0)
                return null;

            foreach (var gp in schm.GluePoints)
            {
                foreach (var ges in gp.Glueiers)
                {
                    var cshmid = ges.SchemSegmentId;
                    var fig = CircuitFindHelper.FindFigure(design, cshmid, CircuitLayerCategory.PowerLine);
                    if (fig != null) return fig;
                }
            }
            return null;
        }


        /// <summary>
        /// Adds the given schematic to the list, then follows one end recursively, so the list
        /// grows in walking order. PointType.NONE or an unknown id adds nothing.
        /// </summary>
        public static void FindOneDirectionSegmentSchems(ICircuitDesign design, List<SchmConn> refSchemSegCvties, string chieldSchemId, PointType pointType = PointType.NONE)
        {
            var cschm = FindQueries.Schm(design, chieldSchemId);
            if (cschm == null) return;

            // START walks through glue point 0 and END through glue point 1 at every step. For
            // example, with END the walk goes from A to the segment glued at A's point 1, then to
            // the segment glued at that segment's point 1.
            int index = -1;
            if (pointType == PointType.START)
                index = 0;
            else if (pointType == PointType.END)
                index = 1;
            else
                return;

            refSchemSegCvties.Add(cschm);

            // The walk stops at a segment that lacks the glue point or has nothing glued there.
            // That segment is already in the list.
            if (!cschm.GluePoints.IsValidIndex(index)) return;
            if (cschm.GluePoints[index].Glueiers.Count == 0) return;
            // Only the first glued segment is followed, so other segments glued at the same point
            // are not visited.
            var cchieldSchemId = cschm.GluePoints[index].Glueiers.First().SchemSegmentId;

            FindOneDirectionSegmentSchems(design, refSchemSegCvties, cchieldSchemId, pointType);
        }


        /// <summary>
        /// Returns the id of the wire's child segment whose center is nearest to the text figure's
        /// center, and caches the result on the design by wire id.
        /// </summary>
        public static string FindMinDistWireSegmentSchmId(ICircuitDesign design, IFigure txtF, SchmConn wireSchm)
        {
            // A cached id is returned without looking at txtF, so later calls for the same wire
            // get the first answer even if the text has moved.
            if (design.MinDistSegmentIdPerWireSchm.ContainsKey(wireSchm.Id)) return design.MinDistSegmentIdPerWireSchm[wireSchm.Id];

            ILayer powerLayer = AppHelper.GetLayer(design, CircuitLayerCategory.PowerLine);
            double minDist = double.MaxValue;
            double cx = txtF.FitBox.CenterX;
            double cy = txtF.FitBox.CenterY;

            string segId = "";
            // A single child needs no geometry and is cached directly. With no children, the loop
            // below does not run and an empty id is cached.
            if (wireSchm.ChildIds.Count == 1)
            {
                segId = (new List<string>(wireSchm.ChildIds.Keys))[0];
                design.MinDistSegmentIdPerWireSchm.Add(wireSchm.Id, segId);
                return segId;
            }

            //複数のSegmentがwireに属している場合
            foreach (string ckey in wireSchm.ChildIds.Keys)
            {
                var cfig = powerLayer.FindFigure(ckey);
                Debug.Assert(cfig != null);
                var fig_cx = cfig.FitBox.CenterX;
                var fig_cy = cfig.FitBox.CenterY;

                // Example: with the text center at (0,0) and segment centers at (3,4) and (6,8),
                // the distances are 5 and 10, so the first segment wins. The strict comparison
                // keeps the earlier segment on a tie.
                double dist = GeometryUtil.GetDistance(cx, cy, fig_cx, fig_cy);
                if (dist < minDist) 
                {
                    minDist = dist;
                    segId = ckey;
                }
            }
            design.MinDistSegmentIdPerWireSchm.Add(wireSchm.Id, segId);
            return segId;
        }


        /// <summary>
        /// Segmentの端点を表すschems
        /// </summary>
        public static List<SchmConn> EndSegmentSchms(ICircuitDesign design, SchmConn wireSchm)
        {
            // Collects child segments with at least one free end, meaning glue point 0 or glue
            // point 1 has nothing glued. Each child is expected to have both glue points.
            List<SchmConn> tschms = new List<SchmConn>();

            foreach (string cid in wireSchm.ChildIds.Keys)
            {
                var cschm = FindQueries.Schm(design, cid);
                if (cschm.GluePoints[0].Glueiers.Count == 0 || cschm.GluePoints[1].Glueiers.Count == 0)
                    tschms.Add(cschm);
            }

            return tschms;
        }


        /// <summary>
        /// elementが親なしで子の方向性を持つようなSegment
        /// </summary>
        public static List<SchmConn> AlinedSegmentSchms(ICircuitDesign design, SchmConn wireSchm)
        {
            // The result is the pivot segment followed by the path that FindQueries.Path builds
            // from the pivot over the child map filled by FindPivotSegmentSchm. No pivot gives an
            // empty list.
            var schms = new List<SchmConn>();
            var segId_schm = new Dictionary<string, SchmConn>();
            var pivot = FindPivotSegmentSchm(design, wireSchm, segId_schm, null);
            if (pivot == null) return schms;

            var path = FindQueries.Path(segId_schm, pivot);
            var pathCnt = path.Count;
            schms.Add(pivot);

            for (int pi = 0; pi < pathCnt; pi++)
            {
                var cschm = path[pi];
                schms.Add(cschm);
            }

            return schms;
        }


        /// <summary>
        /// elementが親なしで子の方向性を持つようなSegment
        /// </summary>
        public static Pair<List<SchmConn>, List<IFigure>> AlinedSegments(ICircuitDesign design, SchmConn wireSchm)
        {
            // The schematics and their figures are kept in two index-aligned lists, so entry i in
            // each list describes the same segment.
            var schm_fig = new Pair<List<SchmConn>, List<IFigure>>(new List<SchmConn>(), new List<IFigure>());
            var sid_fig = new Dictionary<string, IFigure>();
            var sid_schm = new Dictionary<string, SchmConn>();
            var pivot = FindPivotSegmentSchm(design, wireSchm, sid_schm, sid_fig);
            if (pivot == null) return schm_fig;

            var path = FindQueries.Path(sid_schm, pivot);
            var pathCnt = path.Count;
            var fig = sid_fig[pivot.Id];
            schm_fig.FirstItem.Add(pivot);
            schm_fig.SecondItem.Add(fig);

            for (int pi = 0; pi < pathCnt; pi++)
            {
                var cschm = path[pi];
                // Path entries that are null or have no recorded figure are left out of both lists
                // together, which keeps the lists aligned.
                if (cschm == null) continue;
                
                if (!sid_fig.ContainsKey(cschm.Id)) continue;
                var cfig = sid_fig[cschm.Id];
                
                schm_fig.FirstItem.Add(cschm);
                schm_fig.SecondItem.Add(cfig);
            }

            return schm_fig;
        }


        /// <summary>
        /// Fills the optional id maps with every child schematic and its power line figure while
        /// choosing the pivot. Maps passed as null are skipped. Non-null maps must not already hold
        /// these ids, because Dictionary.Add rejects duplicate keys.
        /// </summary>
        public static SchmConn FindPivotSegmentSchm(ICircuitDesign design, SchmConn wireSchm, Dictionary<string, SchmConn> segSchmMap, Dictionary<string, IFigure> segFigMap)
        {
            if (wireSchm == null)
                return null;

            SchmConn pivot = null;
            foreach (var cchId in wireSchm.ChildIds.Keys)
            {
                var csche = FindQueries.Schm(design, cchId);
                var cfig = CircuitFindHelper.FindFigure(design, cchId, CircuitLayerCategory.PowerLine);
                if (segFigMap != null)
                    segFigMap.Add(cchId, cfig);
                if (segSchmMap != null)
                    segSchmMap.Add(cchId, csche);

                // Together, the two tests pick the first child whose glue point 0 has nothing
                // glued, whatever glue point 1 holds. For example, children A (point 0 glued) and
                // B (point 0 free, point 1 glued) give B. Children after the pivot are still added
                // to the maps.
                if (pivot == null)
                {
                    if (csche.GluePoints[0].Glueiers.Count == 0 && csche.GluePoints[1].Glueiers.Count > 0)
                        pivot = csche;
                    if (csche.GluePoints[0].Glueiers.Count == 0 && csche.GluePoints[1].Glueiers.Count == 0)
                        pivot = csche;
                }
            }
            return pivot;
        }

        /// <summary>
        /// コネクタ外形線のFigureをセットで返す
        /// </summary>
        public static IFigure GetConnectorSymbol(ICircuitDesign design, string name, string libraryId, CacheSymbolLinkManagers slm)
        {
            if (String.IsNullOrEmpty(libraryId))
                return null;
            // When no manager is passed, one is loaded for this library alone, using the default
            // symbol view.
            if (slm == null)
                slm = Helper.Library.DBCommand.GetCacheSymbolLinkManager(new List<string> { libraryId }, SymbolViewType.Default);

            if (!slm.LibToSymbolIds.ContainsKey(libraryId))
                return null;

            var symbol_ids = slm.LibToSymbolIds[libraryId];
            if (symbol_ids.Count == 0)
                return null;

            // Only the first symbol id linked to the library is used.
            var symbol_id = symbol_ids.First();

            if (!slm.SymbolMap.ContainsKey(symbol_id))
            {
                return null;
            }

            var tagKeyMap = GetConnectorTemplateTextTagMap(name, libraryId, slm);
            var bfc = slm.SymbolMap[symbol_id];
            var bgColor = design.Presentor.View.SurfaceColor;
            var viewHandler = design.Presentor.View.ViewHandler;

            //DefaultFiguresが対象
            var figs = new List<IFigure>();
            foreach (var defFig in bfc.DefaultFigures)
            {
                if (defFig == null)
                    continue;

                // Each default figure is copied, and its stroke color is passed through
                // ApplyComplementaryColor with the view's surface color as the background.
                var cp = defFig.Copy();
                cp.StrokeColor = GraphicsConfig.CircuitDrawingColors.ApplyComplementaryColor(bgColor, cp.StrokeColor);

                var t = cp as IText;
                if (t != null)
                {
                    t.FillColor = GraphicsConfig.CircuitDrawingColors.ApplyComplementaryColor(bgColor, t.FillColor);
                    // Text bound boxes are set from the view handler before the tag text is
                    // replaced below.
                    FigureItemUtil.SetTextBoundBoxes(cp, viewHandler);
                }

                var fillFig = cp as IFillFigure;
                if (fillFig != null)
                {
                    fillFig.FillColor = GraphicsConfig.CircuitDrawingColors.ApplyComplementaryColor(bgColor, fillFig.FillColor);
                }
                // The update flag is thrown away after the call; every copy is added whether or
                // not its text changed.
                bool tmpIsUpdated = false;
                UpdateConnectorTemplateText(cp, tagKeyMap, viewHandler, true, ref tmpIsUpdated);
                figs.Add(cp);
            }
            // All the copies are grouped into one compound figure marked with the connector symbol
            // category.
            return new CompoundFigure(figs) { Category = (int)EntityType.CONNECTOR_SYMBOL };
        }

        /// <summary>
        /// Maps tag names, which are enum member names, to values. The connector name is always
        /// included; part number, customer number and serial number are added only when the library
        /// is in the manager and is not null.
        /// </summary>
        public static Dictionary<string, string> GetConnectorTemplateTextTagMap(string name, string libraryId, CacheSymbolLinkManagers slm)
        {
            var tagKeyMap = new Dictionary<string, string>();
            tagKeyMap.Add(SystemVariables.CONNECTOR_NAME.ToString(), name);
            if (slm.LibraryMap.ContainsKey(libraryId))
            {
                var lb = slm.LibraryMap[libraryId];
                if (lb != null)
                {
                    tagKeyMap.Add(SystemVariables.CONNECTOR_PARTNUMBER.ToString(), lb.PARTNo);
                    tagKeyMap.Add(SystemVariables.CONNECTOR_NUMBER.ToString(), lb.CustomerNo);
                    tagKeyMap.Add(SystemVariables.CONNECTOR_SERIAL_NUMBER.ToString(), lb.SerialNo);
                }
            }
            return tagKeyMap;
        }

        /// <summary>
        /// コネクタ用テキストテンプレートの内容反映
        /// </summary>
        public static void UpdateConnectorTemplateText(IFigure f, Dictionary<string, string> tagKeyMap, IViewHandler vh, bool markEmptyString, ref bool updated)
        {
            // Compound figures are walked recursively. A leaf changes only if it is an
            // AlignBoxTextFigure whose tag is a key in the map.
            var cf = f as CompoundFigure;
            if (cf == null)
            {
                var align_txt_f = f as AlignBoxTextFigure;
                if (align_txt_f == null) return;
                
                if (align_txt_f.Tag == null) return;
                var tag = align_txt_f.Tag.ToString();
                if (tagKeyMap.ContainsKey(tag))
                {
                    string newTxt = tagKeyMap[tag];
                    // With markEmptyString set, a null or empty value is shown as "-". For
                    // example, a library with no serial number turns the serial tag into "-".
                    if (String.IsNullOrEmpty(newTxt) && markEmptyString) newTxt = "-";
                    // Text that has not changed returns early, so updated is set only on a real
                    // change. It is never reset to false, so the caller must start it as false.
                    if (align_txt_f.Text.Equals(newTxt)) return;
                    
                    updated = true;
                    align_txt_f.Text = newTxt;
                    UpdateAlignTextFigure(align_txt_f, vh);
                }
                else return;
            }
            else 
            {
                foreach (IFigure ccf in cf.Figures)
                {   
                    // Nested figures are always processed with markEmptyString set to true, so the
                    // caller's value matters only for a non-compound figure.
                    UpdateConnectorTemplateText(ccf, tagKeyMap, vh, true, ref updated);
                }
            }
        }

        /// <summary>
        /// AlignBoxTextFigure のText 更新確認のために
        /// </summary>
        public static void UpdateAlignTextFigure(IFigure f, IViewHandler vh)
        {
            // Stores bounds measured for the current text first. Then it moves only this figure by
            // the vector GetAlignBoxTextMoveVector derives from the align box corners, the
            // rotation angle and the align category.
            var atf = f as AlignBoxTextFigure;
            if (atf == null || vh == null)
                return;

            var bb = FigureItemUtil.GetTextBoundBox(atf, vh);
            atf.SetBoundBoxes(bb);

            double x1 = atf.AlignBoxX1;
            double y1 = atf.AlignBoxY1;
            double x2 = atf.AlignBoxX2;
            double y2 = atf.AlignBoxY2;
            double angDeg = atf.RotationAngle;
            int alignCtg = atf.AlignCategory;

            var mv = FigureItemUtil.GetAlignBoxTextMoveVector(atf, vh, x1, y1, x2, y2, angDeg, alignCtg);

            atf.MoveSelfOnly(mv);
        }

        /// <summary>
        /// Keeps only figures whose category is a key in enableTypes. An annotation is replaced by
        /// its parent figure, and that parent is also selected in the object tree and added to
        /// selFigures once per unique name.
        /// </summary>
        public static List<IFigure> OrganizeFigures(ICircuitDesign design, Dictionary<EntityType, int> enableTypes, Dictionary<string, IFigure> selFigures, IEnumerable<IFigure> figures)
        {
            var viFigs = new List<IFigure>();
            

            foreach (IFigure f in figures)
            {
                var ctg = (EntityType)f.Category;
                if (!enableTypes.ContainsKey(ctg)) continue;

                if (ctg == EntityType.ANNOTATION)
                {
                    var pf = Helper.CircuitFindHelper.FindParentFigure(design, f);
                    // An annotation with no parent figure is dropped. Several annotations of the
                    // same parent add that parent to the result once per annotation.
                    if (pf == null) continue;
                    string tmp = "";
                    design.ObjectTree.SelectNodeBySchemId(pf.UniqueName, false, out tmp);
                    viFigs.Add(pf);
                    if (!selFigures.ContainsKey(pf.UniqueName))
                        selFigures.Add(pf.UniqueName, pf);
                }
                else
                {
                    viFigs.Add(f);
                }
            }
            return viFigs;
        }
    }
}
