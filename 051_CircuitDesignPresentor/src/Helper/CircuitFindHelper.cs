/*
 * Maps schematic connection records (SchmConn, fetched by id through design.Schm) to the figures
 * drawn for them on named layers, walks wire segment chains through their glue points, and builds
 * connector symbol figures whose template texts are filled from a part library table. The
 * FindFigure overloads turn a layer category enum into its name, the name into a layer, and then
 * look the id up on that layer. FindPivotSegmentSchm picks a start segment and fills id maps,
 * which AlinedSegmentSchms and AlinedSegments hand to FindQueries.Path. GetConnectorSymbol
 * recolors copied symbol figures against the view surface, then UpdateConnectorTemplateText
 * replaces tagged texts and UpdateAlignTextFigure re-aligns them.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.GraphicsConfig;
using DevExpress.Data.Extensions;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace CircuitDesignPresentor.Helper
{
    public static class CircuitFindHelper
    {
        /// <summary>
        /// 특정 컨테이너의 피겨처 리스트를 가져온다.
        /// 특정 레이어는 생략한다.
        /// </summary>
        /// <param name="fc"></param>
        /// <returns></returns>
        public static List<IFigure> SortFigures(IFigureContainer fc)
        {
            // A null container gives an empty list, never null.
            var figs = new List<IFigure>();
            if (fc == null)
                return figs;

            // Default figures come first, then the figures of each kept layer in layer order.
            figs.AddRange(fc.DefaultFigures);
            foreach (var layer in fc.Layers)
            {
                if (layer == null)
                    continue;

                // Layers are skipped by exact, case-sensitive comparison of their name with the
                // category enum's name; a layer whose name matches neither category is kept.
                if (layer.Name == SymbolLayerCategory.SchematicCategory.ToString())
                    continue;

                if (layer.Name == SymbolLayerCategory.MfgCategory.ToString())
                    continue;

                figs.AddRange(layer.Figures);
            }
            return figs;
        }

        public static IFigure FindFigure(
            ICircuitDesign design, string schemId,
            string lyrCtg)
        {
            // A null or empty id gives null before any layer lookup.
            if (!String.IsNullOrEmpty(schemId))
            {
                var lyr = design.GetLayer(lyrCtg);
                if (lyr == null)
                    return null;

                // A string category is resolved to a layer here, and the id lookup is left to the
                // ILayer overload.
                return FindFigure(design, schemId, lyr);
            }
            return null;
        }
        public static IFigure FindFigure(
            ICircuitDesign design,
            string schmId, CircuitLayerCategory clc)
        {
            // The enum name is used as the layer name, so CircuitLayerCategory.Wire looks up the
            // layer named "Wire".
            string catStr = clc.ToString();
            return FindFigure(design, schmId, catStr);
        }
        public static IFigure FindFigure(
            ICircuitDesign design,
            string schmId, MfgLayerCategory mlc)
        {
            string catStr = mlc.ToString();
            return FindFigure(design, schmId, catStr);
        }
        public static IFigure FindFigure(
            ICircuitDesign design, string schemId,
            ILayer lyr)
        {
            // A null layer gives null; otherwise the layer's own FindFigure does the search.
            if (lyr != null)
                return lyr.FindFigure(schemId);
            return null;
        }
        public static IFigure FindFigure(
            ICircuitDesign design, string schemId)
        {
            if (!String.IsNullOrEmpty(schemId))
            {
                 // Unlike the layer overloads, this searches the presentor's whole figure
                 // container.
                 return design.Presentor.FigureContainer.FindFigure(schemId);
            }
            return null;
        }
        /// <summary>
        /// 메모나 Routing Text의 부모 Figure를 찾는다.
        /// 
        /// </summary>
        /// <param name="design"></param>
        /// <param name="annoFig"></param>
        /// <returns></returns>
        public static IFigure FindParentFigure(
            ICircuitDesign design,
            IFigure annoFig)
        {
            IFigure parent = null;
            // The annotation's record is found through the figure's UniqueName, and its ParentId
            // then leads to the parent's record.
            var annoSchm = design.Schm(annoFig.UniqueName);
            if (annoSchm == null)
                return null;
            if (String.IsNullOrEmpty(annoSchm.ParentId))
                return null;

            var parentSchm = design.Schm(annoSchm.ParentId);
            if (parentSchm == null)
                return null;
            // The parent's type is mapped to a layer category name; an empty name means the type
            // has no layer, so no parent figure is returned.
            var typeStr = AppHelper.GetLayerCategory(parentSchm.Type);
            if (typeStr.Equals(""))
                return null;
            var lyr = design.GetLayer(typeStr);
            if (lyr == null)
                return null;
            // A wire parent has no figure of its own on the Wire layer, so the figure of its first
            // child segment stands for it; a wire with no children gives null.
            if (typeStr.Equals(CircuitLayerCategory.Wire.ToString()))
            {
                if (parentSchm.ExistChilds)
                    parent = lyr.FindFigure(parentSchm.ChildIds.Keys.First());
            }
            else
                parent = lyr.FindFigure(parentSchm.Id);

            return parent;
        }
        /// <summary>
        /// Offpage가 붙어있는 WireSegment의 Figure를 찾는다.
        /// </summary>
        /// <param name="design"></param>
        /// <param name="offPageFig"></param>
        /// <returns></returns>
        public static IFigure FindSegmentFigureByOffPage(
            ICircuitDesign design,
            IFigure offPageFig)
        {
            if (offPageFig == null)
                return null;

            // The off-page record is looked up by the figure's UniqueName.
            var offPageSchm = design.Schm(offPageFig.UniqueName);
            if (offPageSchm == null)
                return null;

            if (offPageSchm.GluePoints.Count == 0)
                return null;

            // Glue points are checked in order and, within each, the glued elements in order; the
            // first segment id that resolves to a figure on the Wire layer is returned.
            foreach (var gp in offPageSchm.GluePoints)
            {
                foreach (var ge in gp.Glueiers)
                {
                    var connSchmId = ge.SchemSegmentId;
                    var connFig = FindFigure(
                        design, connSchmId, CircuitLayerCategory.Wire);
                    if (connFig != null)
                        return connFig;
                }
            }
            return null;
        }
        /// <summary>
        /// [재귀=>체인따라가기]
        /// SchemSegment의 PointType에 해당하는 방향의 SchemSegment들을 가져온다.
        /// </summary>
        /// <param name="refSchemSegCvties"></param>
        /// <param name="chieldSchemId"></param>
        public static void FindOneDirectionSegmentSchems(
            ICircuitDesign design,
            List<SchmConn> refSchemSegCvties,
            string chieldSchemId,
            PointType pointType = PointType.None)
        {
            // Walks a chain one way: StartPoint follows glue point 0 and EndPoint follows glue
            // point 1, and every segment reached is followed by the same index. For example, with
            // EndPoint on A, A is added, then the first segment glued at A's end, say B, is
            // visited the same way. The walk stops at a missing record, an out-of-range index or
            // an empty glue point.
            var chieldSc = design.Schm(chieldSchemId);
            if (chieldSc == null)
                return;
            int glueIdx = -1;
            if (pointType == PointType.StartPoint)
                glueIdx = 0;
            else if (pointType == PointType.EndPoint)
                glueIdx = 1;
            else
                return;

            // The segment is added before its glue points are checked, so the last segment of the
            // chain is still in the list.
            refSchemSegCvties.Add(chieldSc);
            if (!chieldSc.GluePoints.IsValidIndex(glueIdx))
                return;
            if (chieldSc.GluePoints[glueIdx].Glueiers.Count == 0)
                return;
            // Only the first glued element is followed; other branches at the same glue point are
            // not walked.
            var nextSchemSegId = chieldSc.GluePoints[glueIdx].Glueiers.First().SchemSegmentId;
            FindOneDirectionSegmentSchems(
                design, refSchemSegCvties, nextSchemSegId, pointType);
        }
        /// <summary>
        /// Text와 가장 가까운 Wire Segment의 Schm Id를 가져온다.
        /// </summary>
        /// <param name="design"></param>
        /// <param name="txtF"></param>
        /// <returns></returns>
        public static string FindMinDistWireSegmentSchmId(
            ICircuitDesign design,
            IFigure txtF, SchmConn wireSchm)
        {
            // The answer is cached per wire id, so later calls for the same wire return the first
            // result whatever text figure is passed.
            if (design.MinDistSegmentIdPerWireSchm.ContainsKey(wireSchm.Id))
                return design.MinDistSegmentIdPerWireSchm[wireSchm.Id];
            var wireLyr = design.GetLayer(CircuitLayerCategory.Wire);
            // Starting from Double.MaxValue lets the first segment measured always become the
            // current minimum.
            var minDist = Double.MaxValue;
            var pivotX = txtF.FitBox.CenterX;
            var pivotY = txtF.FitBox.CenterY;
            // A wire with no children keeps this empty string, which is cached and returned.
            var minSegSchmId = "";
            // A single-segment wire is answered without measuring any distance.
            if (wireSchm.ChildIds.Count == 1)
            {
                minSegSchmId = new List<String>(wireSchm.ChildIds.Keys)[0];
                design.MinDistSegmentIdPerWireSchm.Add(
                    wireSchm.Id, minSegSchmId);
                return minSegSchmId;
            }
            foreach (var segSchmId in wireSchm.ChildIds.Keys)
            {
                var segFig = wireLyr.FindFigure(segSchmId);
                Debug.Assert(segFig != null);
                var cenX = segFig.FitBox.CenterX;
                var cenY = segFig.FitBox.CenterY;
                // Distance is between the text's fit-box center and the segment's fit-box center.
                // With the text at (0,0) and segments centered at (3,4) and (6,8), the distances 5
                // and 10 pick the first; the strict comparison keeps the earlier key on a tie.
                var dist = GeometryUtil.GetDistance(pivotX, pivotY, cenX, cenY);
                if (dist < minDist)
                {
                    minDist = dist;
                    minSegSchmId = segSchmId;
                }
            }
            design.MinDistSegmentIdPerWireSchm.Add(
                        wireSchm.Id, minSegSchmId);
            return minSegSchmId;
        }
        /// <summary>    ---- 하나의 와이어에서 GluePoint가 엔드인 Segment,
        /// WireSchm에 속한 SegmentSchems의 맨엔드를 구한다.    
        ///  즉 SegmentSchm의 Start 또는 End에 연결된 GlueElement 개수가 0인 
        /// SegmentSchm을 구한다.
        /// </summary>
        /// <param name="design"></param>
        /// <param name="wireSchm"></param>
        /// <returns></returns>
        public static List<SchmConn> EndSegmentSchms(
            ICircuitDesign design,
            SchmConn wireSchm)
        {
            // A segment counts as an end when either glue point 0 or glue point 1 has no glued
            // elements, so a lone segment free at both ends is included; each child is expected to
            // have both glue points.
            var endSchms = new List<SchmConn>();
            foreach (var cId in wireSchm.ChildIds.Keys)
            {
                var sc = design.Schm(cId);
                if (sc.GluePoints[0].Glueiers.Count == 0 ||
                    sc.GluePoints[1].Glueiers.Count == 0)
                    endSchms.Add(sc);
            }
            return endSchms;
        }
        /// <summary>
        /// 실질적으로 하나의 배선으로 보이기 위해 일렬로 연결된 모든 SegmentSchm을 가져온다.
        /// </summary>
        /// <remarks>
        /// 
        /// 1. 재귀로 확인해야하긴 하지만 routing라인으로 봤을 때 연결이 한쪽으로 일렬로 되어있다면.
        ///    시작 SegmentSchm의 시작 또는 끝의 GruePoint와 연결이 되어있고 또 다른 한쪽의 끝의 GruePoint와 연결이 되어 있지 않고
        /// </remarks>
        /// <param name="design"></param>
        /// <param name="wireSchm"></param>
        /// <returns></returns>
        public static List<SchmConn> AlinedSegmentSchms(
            ICircuitDesign design, SchmConn wireSchm)
        {
            var refSchmSegCvties = new List<SchmConn>();
            var segSchmMap = new Dictionary<string, SchmConn>();
            // No figure map is passed because only the schematic chain is needed. A wire with no
            // pivot segment gives an empty list.
            var pivotSchm = FindPivotSegmentSchm(design, wireSchm, segSchmMap, null);
            if (pivotSchm == null)
                return refSchmSegCvties;
            // The pivot is put first and the path that Path returns from it follows in its order.
            var arr = FindQueries.Path(segSchmMap, pivotSchm, false);
            var cnt = arr.Count;
            refSchmSegCvties.Add(pivotSchm);
            for (int i = 0; i < cnt; i++)
            {
                var sc = arr[i];
                refSchmSegCvties.Add(sc);
            }
            return refSchmSegCvties;
        }
        /// <summary>
        /// 실질적으로 하나의 배선으로 보이기 위해 일렬로 연결된 모든 SegmentSchm을 가져온다.
        /// </summary>
        /// <remarks>
        /// 
        /// 1. 재귀로 확인해야하긴 하지만 routing라인으로 봤을 때 연결이 한쪽으로 일렬로 되어있다면.
        ///    시작 SegmentSchm의 시작 또는 끝의 GruePoint와 연결이 되어있고 또 다른 한쪽의 끝의 GruePoint와 연결이 되어 있지 않고
        /// </remarks>
        /// <param name="design"></param>
        /// <param name="wireSchm"></param>
        /// <returns></returns>
        public static Pair<List<SchmConn>,List<IFigure>> AlinedSegments(
            ICircuitDesign design, SchmConn wireSchm)
        {
            // The two lists stay parallel: the record at index i in the first belongs to the
            // figure at index i in the second.
            var retPair = new Pair<List<SchmConn>, List<IFigure>>(new List<SchmConn>(), new List<IFigure>());

            var figMap = new Dictionary<string, IFigure>();
            var segSchmMap = new Dictionary<string, SchmConn>();
            var pivotSchm = FindPivotSegmentSchm(design, wireSchm, segSchmMap, figMap);
            if (pivotSchm == null)
                return retPair;
            var arr = FindQueries.Path(segSchmMap, pivotSchm, false);
            var cnt = arr.Count;

            // FindPivotSegmentSchm stores an entry for every child even when no figure was found,
            // so the pivot's figure may be null.
            var pivotSchmFig = figMap[pivotSchm.Id];
            retPair.FirstItem.Add(pivotSchm);
            retPair.SecondItem.Add(pivotSchmFig);
            for (int i = 0; i < cnt; i++)
            {
                var sc = arr[i];
                // Null records and records without a figure entry are left out of both lists
                // together, which keeps the indexes aligned.
                if (sc == null)
                    continue;
                if (!figMap.ContainsKey(sc.Id))
                    continue;
                var fig = figMap[sc.Id];
                retPair.FirstItem.Add(sc);
                retPair.SecondItem.Add(fig);
            }
            return retPair;
        }
        /// <summary>
        /// Path의 출발 SchmSegment를 찾는다.
        /// </summary>
        /// <remarks>
        /// 어떤 SegmentSchm을 기준으로 가느냐에 따라 Path가 달라진다.
        ///
        /// 1. 하나의 SegmentSchm을 기준으로 Path를 한번 돌릴 때 모든 SegmentSchm이 다 더해지지 않을 수 있다.
        /// 2. Path를 기준으로 모든 SegmentSchm을 추가하려면 Start 와 End의 GluePoint에 연결된 GlueElement의 개수가 하나도 없는 SegmentSchm으로
        ///     Path를 계산해야 한다.
        ///     -이러한 조건의 Path의 배선전체의 SehegmentSchm이 더해진다.
        ///     - 이런 조건의 SegmentSchm은 최소 2개-
        ///     1) 0~1개를 제외하고는 둘다 0개의 GlueEllement와 연결되어 있는
        ///     2) 하나의 SegmentSchm으로 만의 한 WireSchm
        /// </remarks>
        /// <param name="design"></param>
        /// <param name="wireSchm"></param>
        /// <param name="segSchmMap"></param>
        /// <returns></returns>
        public static SchmConn FindPivotSegmentSchm(
            ICircuitDesign design, 
            SchmConn wireSchm,
            Dictionary<string, SchmConn> segSchmMap,
            Dictionary<string, IFigure> segFigMap)
        {
            if(wireSchm== null)
                return null;
            SchmConn pivotSchm = null;
            // Every child is added to the maps even after a pivot is found, so callers get the
            // whole wire; Dictionary.Add throws if a map passed in already holds one of the ids.
            foreach (var cId in wireSchm.ChildIds.Keys)
            {
                var sc = design.Schm(cId);
                var fig = FindFigure(design, cId, CircuitLayerCategory.Wire);

                if (segFigMap != null)
                    segFigMap.Add(cId, fig);

                if (segSchmMap != null)
                    segSchmMap.Add(cId, sc);

                // The two tests together choose the first child, in key order, whose start glue
                // point is free, whatever its end glue point holds. If every free end of a wire is
                // an end glue point, no pivot is found and null is returned.
                if (pivotSchm == null)
                {
                    if (sc.GluePoints[0].Glueiers.Count == 0
                        && sc.GluePoints[1].Glueiers.Count > 0)
                        pivotSchm = sc;
                    if (sc.GluePoints[0].Glueiers.Count == 0
                        && sc.GluePoints[1].Glueiers.Count == 0)
                        pivotSchm = sc;
                }
            }
            return pivotSchm;
        }
        /// <summary>
        /// Symbol을 가져온다.
        /// Connector 의 Symbol이여야 하지만 범용으로 사용가능하다.
        /// </summary>
        /// <param name="design"></param>
        /// <param name="name"></param>
        /// <param name="libraryId"></param>
        /// <returns></returns>
        public static IFigure GetConnectorSymbol(
            ICircuitDesign design,
            string name, string libraryId,
            CacheSymbolLinkManagers slm)
        {
            // An empty library id gives null before any manager is fetched.
            if (String.IsNullOrEmpty(libraryId))
                return null;
            // When no manager is passed, one is fetched for this single library with all symbol
            // view types.
            if (slm == null)
                slm = Network.NetObjGetter.GetCacheSymbolLinkManager(new List<string>() { libraryId },SymbolViewType.All); 
                
            if (!slm.LibToSymbolIds.ContainsKey(libraryId))
                return null;
            var symIds = slm.LibToSymbolIds[libraryId];
            if (symIds.Count == 0)
                return null;
            // Only the first symbol id listed for the library is used.
            String symlinkId = symIds.First();
            if (!slm.SymbolMap.ContainsKey(symlinkId))
                return null;

            // The tag map is built once and applied to every copied figure.
            var tagKeyMap = GetConnectorTemplateTextTagMap(name, libraryId, slm);


            var figStore = slm.SymbolMap[symlinkId];
            
            var surfaceColr = design.Presentor.View.SurfaceColor;

            var svh = design.Presentor.View.ViewHandler;
            var retFigs = new List<IFigure>();
            foreach (var f in figStore.DefaultFigures)
            {
                if (f == null)
                    continue;
                
                // Colors and texts are changed on the result of Copy; the stored figure is not
                // assigned to here.
                var nf = f.Copy();

                // Stroke, text fill and figure fill colors are each adjusted against the view's
                // surface color.
                nf.StrokeColor = CircuitDrawingColors.ApplyComplementaryColor(
                    surfaceColr, nf.StrokeColor);
                var tt = nf as IText;
                if (tt != null)
                {
                    tt.FillColor = CircuitDrawingColors.ApplyComplementaryColor(
                        surfaceColr, tt.FillColor);
                    // Text bound boxes are set with the view handler before template text replaces
                    // any content.
                    FigureItemUtil.SetTextBoundBoxes(nf, svh);
                }
                var ff = nf as IFillFigure;
                if (ff != null)
                {
                    ff.FillColor = CircuitDrawingColors.ApplyComplementaryColor(
                        surfaceColr, ff.FillColor);
                }
                var updated = false;
                // Passing true for markEmptyString makes an empty library value show as "-".
                UpdateConnectorTemplateText(nf, tagKeyMap, svh,true, ref updated);
                retFigs.Add(nf);
            }

            var symbolFig = new CompoundFigure(retFigs);
            // The compound is tagged with the ReferenceId entity type through its integer
            // Category.
            symbolFig.Category = (int)EntityType.ReferenceId;
            return symbolFig;
        }
        public static Dictionary<string, string> GetConnectorTemplateTextTagMap(
            string name, string libraryId, CacheSymbolLinkManagers slm)
        {
            var tagKeyMap = new Dictionary<string, string>();
            // The connector name entry is always present, so a missing table or row still gives a
            // map with one entry.
            tagKeyMap.Add(SystemVariables.SYM_CON_NAME.ToString(), name);

            var dt = MemCachedPartLib.LstDt(3000);
            if (dt == null)
                return tagKeyMap;
            // Rows.Find searches the table's primary key, which is matched against the library id.
            var row = dt.Rows.Find(libraryId);
            if (row == null)
                return tagKeyMap;
            var pn = row[CommonCol.PartNumber].ToString();
            var cn = row[CommonCol.CustomerNumber].ToString();
            var s = row[CommonCol.Series].ToString(); 
         
            tagKeyMap.Add(SystemVariables.SYM_PART_NUMBER.ToString(), pn);
            tagKeyMap.Add(SystemVariables.SYM_CUSTOMER_NUMBER.ToString(), cn);
            tagKeyMap.Add(SystemVariables.SYM_SERIES.ToString(), s);
            return tagKeyMap;
        }
        public static void UpdateConnectorTemplateText(
            IFigure f, Dictionary<string, string> tagKeyMap, 
            IViewHandler vh,
            bool markEmptyString, 
            ref bool updated)
        {
            // Compound figures are walked recursively; among the rest, only an AlignBoxTextFigure
            // whose tag string is a key in the map is changed.
            var cf = f as CompoundFigure;
            if (cf == null)
            {
                var td = f as AlignBoxTextFigure;
                if (td == null)
                    return;
                if (td.Tag == null)
                    return;
                var tagStr = td.Tag.ToString();
                if (tagKeyMap.ContainsKey(tagStr))
                {
                    var newVal = tagKeyMap[tagStr];
                    // Both operands are evaluated with the non-short-circuit &, which gives the
                    // same result as &&; an empty value with markEmptyString true becomes "-".
                    if (String.IsNullOrEmpty(newVal)& markEmptyString)
                        newVal = "-";
                    // Unchanged text leaves updated as it was and skips re-alignment.
                    if (td.Text.Equals(newVal))
                        return;
                    updated = true;
                    td.Text = newVal;
                    UpdateAlignTextFigure(td, vh);
                }
                else
                {
                    return;
                }
            }
            else
            {
                foreach (var c in cf.Figures)
                {
                    // Children always get markEmptyString true, whatever value this call received.
                    UpdateConnectorTemplateText(
                        c, tagKeyMap, vh, true,ref updated);
                }
            }
        }
        public static void UpdateAlignTextFigure(IFigure f, IViewHandler vh)
        {
            var atf = f as AlignBoxTextFigure;
            if (atf == null || vh == null)
                return;
            // The bound box is recomputed for the new text first, because the move vector is
            // worked out from the align box corners, rotation angle and align category against
            // that box.
            var oldBoBox = FigureItemUtil.GetTextBoundBox(
                atf, vh);
            atf.SetBoundBoxes(oldBoBox);



            var x1 = atf.AlignBoxX1;
            var y1 = atf.AlignBoxY1;
            var x2 = atf.AlignBoxX2;
            var y2 = atf.AlignBoxY2;
            var angle = atf.RotationAngle;
            var category = atf.AlignCategory;
            Vector2D moveVec = FigureItemUtil.GetAlignBoxTextMoveVector(
                atf, vh, x1, y1, x2, y2, angle, category);
            atf.MoveSelfOnly(moveVec);
        }
        /// <summary>
        /// 소속파트,소속심볼,유저시스템에 Enable 되는 Entity별 정렬을 수행,
        /// </summary>
        /// <param name="design"></param>
        /// <param name="enableTypes"></param>
        /// <param name="selFigures"></param>
        /// <param name="figures"></param>
        public static List<IFigure> OrganizeFigures(
            ICircuitDesign design,
            Dictionary<EntityType, int> enableTypes,
            Dictionary<string, IFigure> selFigures,
            IEnumerable<IFigure> figures)
        {
            var retFigs = new List<IFigure>();
            foreach (var f in figures)
            {
                // Category is read as an EntityType, and figures whose type is not a key in
                // enableTypes are dropped.
                var ft = (EntityType)f.Category;
                if (!enableTypes.ContainsKey(ft))
                    continue;
                else if (ft == EntityType.Anno) //Anno => Memo ,RouteText
                {
                    // An annotation is replaced by its parent figure; an annotation whose parent
                    // cannot be resolved is dropped.
                    var argAnnoFig = FindParentFigure(
                        design, f);
                    if (argAnnoFig == null)
                    {
                        continue;
                    }
                    var treeViewId = "";
                    // Selects the parent's node in the object tree; the tree view id it returns is
                    // not used.
                    design.ObjectTree.SelectNodeBySchemId(
                        argAnnoFig.UniqueName, false, out treeViewId);
                    // Several annotations sharing a parent add that parent once each, while
                    // selFigures, which this method modifies, gets it only once.
                    retFigs.Add(argAnnoFig);
                    if (!selFigures.ContainsKey(argAnnoFig.UniqueName))
                        selFigures.Add(argAnnoFig.UniqueName, argAnnoFig);
                }
                else
                {
                    retFigs.Add(f);
                }
            }
            return retFigs;
        }
    }
}
