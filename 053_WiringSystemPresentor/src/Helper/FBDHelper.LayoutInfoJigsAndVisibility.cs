/*
 * Reads segment layout data and trimming-jig symbols out of a harness drawing, and toggles figure
 * visibility and snapping on the CAD presenter. GetLayoutInfo follows the design's one-to-one
 * relation map from a segment to its child figures on the Others, Annotation and ExteriorMaterial
 * layers. From them it gathers the tape method, colour, up to three exterior materials with
 * options and diameters, and a virtual length into one Layoutinfo, calling GetAnnoOptionTxt for
 * option text. The two jig lookups query the part database and follow a jig's FBD symbol id
 * through the symbol manager to a stored symbol whose JSON content is deserialized into figures.
 * The three ShowAndHide methods collect figures by tag, by category or by category range, then
 * either remove them from the presenter's unvisible set or refill the caller's list and add them
 * to that set, refreshing the dynamic view afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Lemonade;
using ZenbeNex;
// using ZenbeNex.CadCommand; (no file declares this namespace)
using Lemonade.Core;
using Lemonade.Mathmatics;
using WiringSystem.Model;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using Newtonsoft.Json;
using WiringSystem.Presentor.Management;
using ZenbeNex.Helper;
using System.Drawing.Drawing2D;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor.Helper
{
    public partial class FBDHelper
    {
        /// <summary>
        ///  [2014.03.5 추가]
        ///  전선도에서 외장재와 주석을 가져온다. (혁신활동 외장재 길이자동계산을 위해)
        /// </summary>
        /// <param name="design"></param>
        /// <param name="figureUniqname"></param>
        /// <returns></returns>
        public static Layoutinfo GetLayoutInfo(IHarnessDesign design, string figureUniqname)
        {
            // Layoutinfo is filled piecemeal, so any property not reached by the branches below
            // keeps the value Layoutinfo starts with.
            Layoutinfo layoutinfo = new Layoutinfo();
            // Keys of every relation whose parent is the resolved segment, that is, the figures
            // hung directly under it.
            List<string> oneToOne_keys = new List<string>();
            // Annotation-layer children are only collected in the first loop and read after all
            // material slots are filled, so the second pass can override values the first pass
            // set.
            List<IFigure> fd_annotations = new List<IFigure>();
            Dictionary<string, string> materialGenrationNumberList = new Dictionary<string, string>();
            string relatedSegmentUniqueName = "";
            // A name that is a child in the relation map is climbed one level to its parent, so
            // the method accepts either the segment's own name or one of its child figures.
            if (design.RelationContainer.OneToOneRelations.ContainsKey(figureUniqname))
            {
                relatedSegmentUniqueName = design.RelationContainer.OneToOneRelations[figureUniqname].ParentRelationId;
            }
            else
            {
                // A name with no relation entry is taken to be the segment itself.
                relatedSegmentUniqueName = figureUniqname;
            }

            IDictionary<string, IOneToOneRelation> lo_target_end1 = design.RelationContainer.OneToOneRelations;
            IFigure segmentFigure = AppHelper.GetLayer(design, HarnessLayerType.Segment).FindFigure(relatedSegmentUniqueName);
            // When no Segment model exists, layoutinfo.Segment stays unset and the base-tape step
            // at the end is skipped.
            Segment segment = design.Document.Topologies.FindItem<Segment>(relatedSegmentUniqueName);

            if (segment != null)
            {
                layoutinfo.Segment = segment;
            }

            // Linear scan of the whole relation map, so the cost grows with the relations in the
            // design, not with this segment's children.
            foreach (KeyValuePair<string, IOneToOneRelation> pair in lo_target_end1)
            {
                if (pair.Value.ParentRelationId == relatedSegmentUniqueName)
                {
                    oneToOne_keys.Add(pair.Key);
                }
            }

            // Each child key is looked up on three layers, but only one branch handles it, in the
            // order annotation, then Others, then exterior material.
            foreach (string key in oneToOne_keys)
            {
                IFigure ol_fig = AppHelper.GetLayer(design, HarnessLayerType.Others).FindFigure(key);
                IFigure fd_an = AppHelper.GetLayer(design, HarnessLayerType.Annotation).FindFigure(key);
                IFigure mf = AppHelper.GetLayer(design, HarnessLayerType.ExteriorMaterial).FindFigure(key);

                if (fd_an != null)
                {
                    // Stored as-is; the tag decides later whether it is a virtual length or a
                    // material name.
                    fd_annotations.Add(fd_an);
                }
                else if (ol_fig != null)
                {
                    CompoundFigure cd = ol_fig as CompoundFigure;
                    // Category 1022 compounds on the Others layer carry the taping layout, whose
                    // inner text figure gives the method and colour.
                    if (cd.Category == 1022)
                    {
                        // With a single child, the text sits first inside cd.Figures[0]; an empty
                        // inner compound gives white with no method.
                        if (cd.Figures.Count == 1)
                        {
                            var tappingCtrl = cd.Figures[0] as CompoundFigure;
                            //테이핑레이아웃 - 색상
                            if (tappingCtrl.Figures.Count < 1)
                            {
                                layoutinfo.Color = Color.White;
                            }
                            else
                            {
                                if (tappingCtrl.Figures[0] is TextFigure)
                                {
                                    layoutinfo.TappingMethod = ((TextFigure)tappingCtrl.Figures[0]).Text;
                                    layoutinfo.Color = ((TextFigure)tappingCtrl.Figures[0]).FillColor;
                                }
                            }
                        }
                        else if (cd.Figures.Count > 1)
                        {
                            // With two or more children, the text is read from the second child
                            // (index 1); a non-text first figure there gives white.
                            CompoundFigure ff = cd.Figures[1] as CompoundFigure;
                            //테이핑레이아웃 - 색상
                            if (ff.Figures[0] is TextFigure)
                            {
                                layoutinfo.TappingMethod = ((TextFigure)ff.Figures[0]).Text;
                                layoutinfo.Color = ((TextFigure)ff.Figures[0]).FillColor;
                            }
                            else
                            {
                                layoutinfo.Color = Color.White;
                            }
                        }
                    }
                }
                else if (mf != null)
                {
                    // Category -9973 marks the exterior-material compound; its own annotations are
                    // found by a second relation scan keyed on its unique name.
                    if (mf.Category == -9973)
                    {
                        CompoundFigure compoundFigure = mf as CompoundFigure;
                        var comp_figs = compoundFigure;
                        // Each usable annotation fills the first empty slot among Tapping1,
                        // Tapping2 and Tapping3Material, so relation-map order decides which slot
                        // a material lands in. Once all three are set, further annotations fall
                        // through every branch. Each continue here moves on to the next relation
                        // pair.
                        foreach (KeyValuePair<string, IOneToOneRelation> pair in lo_target_end1)
                        {
                            if (pair.Value.ParentRelationId == comp_figs.UniqueName)
                            {
                                IFigure figure = AppHelper.GetLayer(design, HarnessLayerType.Annotation).FindFigure(pair.Key) as IFigure;
                                if (figure != null)
                                {
                                    //[2014.05.13 에러 수정] 외장재 옵션만 나타나도록 수정
                                    if (figure.Tag != null)
                                    {
                                        // Option annotations are skipped here because
                                        // GetAnnoOptionTxt reads them separately for each
                                        // assignment.
                                        if (figure.Tag.Equals(HarnessTags.TappingMaterialOption))
                                        {
                                            continue;
                                        }

                                        // The cast assumes a tagged annotation is a TextFigure.
                                        var text = ((TextFigure)figure).Text;
                                        if (String.IsNullOrEmpty(text))
                                            continue;
                                        // Example: "TUBE(Φ10)" splits into "TUBE" and "Φ10)".
                                        string[] part_split = text.Split(new[] { '(' });

                                        // Slot 1 reads PartProperties[1], and slots 2 and 3 read
                                        // indices 2 and 3; index 0 is used only for the base tape
                                        // at the end.
                                        if (String.IsNullOrEmpty(layoutinfo.Tapping1Material))
                                        {
                                            // The slot's annotation id is resolved through the
                                            // relation map to its parent part figure name, which
                                            // is then looked up as a TubeAssignment. A missing id
                                            // or parent skips this annotation without filling the
                                            // slot.
                                            string tappingPUnqname_first = layoutinfo.Segment.PartProperties[1].TappingMaterial.AnnotationId;
                                            if (String.IsNullOrEmpty(tappingPUnqname_first))
                                                continue;
                                            string partUniqname_first = null;
                                            if (lo_target_end1.ContainsKey(tappingPUnqname_first))
                                            {
                                                partUniqname_first = lo_target_end1[tappingPUnqname_first].ParentRelationId;

                                                if (String.IsNullOrEmpty(partUniqname_first))
                                                    continue;
                                            }
                                            else
                                            {
                                                continue;
                                            }

                                            TubeAssignment tubeAssignment = design.Document.PartAssignments.FindItem<TubeAssignment>(partUniqname_first);

                                            if (tubeAssignment != null)
                                            {
                                                // When an assignment exists, its Name wins over the
                                                // annotation text, but the diameter still comes from
                                                // that text.
                                                layoutinfo.Tapping1Material = tubeAssignment.Name;
                                                string annotationOption;
                                                // Option1 is overwritten only by a non-empty option
                                                // text.
                                                annotationOption = GetAnnoOptionTxt(design, lo_target_end1, tubeAssignment.Id);
                                                if (!string.IsNullOrEmpty(annotationOption))
                                                    layoutinfo.Option1 = annotationOption;
                                                if (part_split.Length > 1)
                                                {
                                                    //외장재 직경을 가져오기 위한 코드
                                                    string[] strDia = part_split[1].Split(new[] { 'Φ', ')' });
                                                    if (strDia.Length == 3)
                                                        layoutinfo.Diameter1 = Convert.ToDouble(strDia[1]);
                                                }
                                            }
                                            else
                                            {
                                                // Fallback name is the raw text before '(', with no
                                                // trimming, so "TUBE (Φ10)" gives "TUBE ".
                                                layoutinfo.Tapping1Material = part_split[0];
                                                if (part_split.Length > 1)
                                                {
                                                    string[] strDia = part_split[1].Split(new[] { 'Φ', ')' });
                                                    if (strDia.Length == 3)
                                                        layoutinfo.Diameter1 = Convert.ToDouble(strDia[1]);
                                                }
                                            }
                                        }
                                        else if (String.IsNullOrEmpty(layoutinfo.Tapping2Material))
                                        {
                                            // Mirrors slot 1 but reads PartProperties[2] and
                                            // writes Tapping2Material, Option2 and Diameter2.
                                            string tappingPUnqname_first = layoutinfo.Segment.PartProperties[2].TappingMaterial.AnnotationId;
                                            if (String.IsNullOrEmpty(tappingPUnqname_first))
                                                continue;
                                            string partUniqname_first = null;
                                            if (lo_target_end1.ContainsKey(tappingPUnqname_first))
                                            {
                                                partUniqname_first = lo_target_end1[tappingPUnqname_first].ParentRelationId;

                                                if (String.IsNullOrEmpty(partUniqname_first))
                                                    continue;
                                            }
                                            else
                                            {
                                                continue;
                                            }

                                            TubeAssignment tubeAssignment = design.Document.PartAssignments.FindItem<TubeAssignment>(partUniqname_first);

                                            if (tubeAssignment != null)
                                            {
                                                layoutinfo.Tapping2Material = tubeAssignment.Name;

                                                string annotationOption;
                                                annotationOption = GetAnnoOptionTxt(design, lo_target_end1, tubeAssignment.Id);
                                                if (!string.IsNullOrEmpty(annotationOption))
                                                    layoutinfo.Option2 = annotationOption;

                                                if (part_split.Length > 1)
                                                {
                                                    //외장재 직경을 가져오기 위한 코드
                                                    string[] strDia = part_split[1].Split(new[] { 'Φ', ')' });
                                                    if (strDia.Length == 3)
                                                        layoutinfo.Diameter2 = Convert.ToDouble(strDia[1]);
                                                }
                                            }
                                            else
                                            {
                                                // Same fallback as slot 1: the untrimmed text before
                                                // '('.
                                                layoutinfo.Tapping2Material = part_split[0];

                                                if (part_split.Length > 1)
                                                {
                                                    //외장재 직경을 가져오기 위한 코드
                                                    string[] strDia = part_split[1].Split(new[] { 'Φ', ')' });
                                                    if (strDia.Length == 3)
                                                        layoutinfo.Diameter2 = Convert.ToDouble(strDia[1]);
                                                }
                                            }
                                        }
                                        else if (String.IsNullOrEmpty(layoutinfo.Tapping3Material))
                                        {
                                            // Third and last slot, reading PartProperties[3].
                                            string tappingPUnqname_first = layoutinfo.Segment.PartProperties[3].TappingMaterial.AnnotationId;
                                            if (String.IsNullOrEmpty(tappingPUnqname_first))
                                                continue;
                                            string partUniqname_first = null;
                                            if (lo_target_end1.ContainsKey(tappingPUnqname_first))
                                            {
                                                partUniqname_first = lo_target_end1[tappingPUnqname_first].ParentRelationId;

                                                if (String.IsNullOrEmpty(partUniqname_first))
                                                    continue;
                                            }
                                            else
                                            {
                                                continue;
                                            }

                                            TubeAssignment tubeAssignment = design.Document.PartAssignments.FindItem<TubeAssignment>(partUniqname_first);

                                            if (tubeAssignment != null)
                                            {
                                                layoutinfo.Tapping3Material = tubeAssignment.Name;

                                                string annotationOption;
                                                annotationOption = GetAnnoOptionTxt(design, lo_target_end1, tubeAssignment.Id);
                                                if (!string.IsNullOrEmpty(annotationOption))
                                                    layoutinfo.Option3 = annotationOption;

                                                if (part_split.Length > 1)
                                                {
                                                    //외장재 직경을 가져오기 위한 코드
                                                    string[] strDia = part_split[1].Split(new[] { 'Φ', ')' });
                                                    if (strDia.Length == 3)
                                                        layoutinfo.Diameter3 = Convert.ToDouble(strDia[1]);
                                                }
                                            }
                                            else
                                            {
                                                layoutinfo.Tapping3Material = part_split[0];
                                                if (part_split.Length > 1)
                                                {
                                                    //외장재 직경을 가져오기 위한 코드
                                                    string[] strDia = part_split[1].Split(new[] { 'Φ', ')' });
                                                    if (strDia.Length == 3)
                                                        layoutinfo.Diameter3 = Convert.ToDouble(strDia[1]);
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
            // Second pass over the annotations gathered above. It runs after the material pass, so
            // its values take precedence.
            foreach (IFigure fa in fd_annotations)
            {
                // Annotations without a tag are skipped before their tags are compared.
                if (fa.Tag == null)
                    continue;
                if (fa.Tag.Equals(HarnessTags.VirtualLength))      //가상길이이면
                {
                    //가상길이옵션을 가져온다.
                    foreach (KeyValuePair<string, IOneToOneRelation> pair in lo_target_end1)
                    {
                        // Only the first relation whose parent is this annotation is examined. The
                        // loop breaks even when that child is absent from the annotation layer,
                        // leaving Option unchanged.
                        if (pair.Value.ParentRelationId == fa.UniqueName)
                        {
                            IFigure figure = AppHelper.GetLayer(design, HarnessLayerType.Annotation).FindFigure(pair.Key) as IFigure;
                            if (figure != null)
                            {
                                layoutinfo.Option = ((TextFigure)figure).Text;
                            }
                            break;
                        }
                    }
                    string temp = ((TextFigure)fa).Text;
                    // Example: "350-2" gives "350" and "2", and "350" gives one piece, so
                    // LayoutLength becomes 350 either way. Text with two or more hyphens sets
                    // neither length nor colour. Convert.ToInt32 throws FormatException on a
                    // non-numeric first piece.
                    string[] sp = temp.Split(new[] { '-' });
                    if (sp.Length == 1)
                    {
                        layoutinfo.LayoutLength = Convert.ToInt32(sp[0]);
                        // This colour replaces any colour taken from the taping layout in the
                        // first pass.
                        layoutinfo.Color = ((TextFigure)fa).FillColor;
                    }
                    if (sp.Length == 2)
                    {
                        layoutinfo.LayoutLength = Convert.ToInt32(sp[0]);
                        layoutinfo.Color = ((TextFigure)fa).FillColor;
                    }
                }
                else if (fa.Tag.Equals(HarnessTags.TappingMaterialAnnotation))
                {
                    // Replaces whatever name the material pass put into slot 1.
                    layoutinfo.Tapping1Material = ((TextFigure)fa).Text;
                }
            }
            // The base tape is the material name alone when it equals the method name, otherwise
            // the two names joined, e.g. "A" and "B" give "AB". PartProperties[0] is read only
            // when a segment was found.
            if (layoutinfo.Segment != null && !string.IsNullOrEmpty(layoutinfo.Segment.PartProperties[0].TappingMaterial.Name))
            {
                if (layoutinfo.Segment.PartProperties[0].TappingMaterial.Name == layoutinfo.Segment.PartProperties[0].TappingMethod.Name)
                {
                    layoutinfo.LayoutBaseTape = layoutinfo.Segment.PartProperties[0].TappingMaterial.Name;
                }
                else
                {
                    layoutinfo.LayoutBaseTape = layoutinfo.Segment.PartProperties[0].TappingMaterial.Name + layoutinfo.Segment.PartProperties[0].TappingMethod.Name;
                }
            }
            return layoutinfo;
        }

        /// <summary>
        /// Scans every relation whose parent id equals id and returns the text of the first
        /// annotation-layer TextFigure tagged TappingMaterialOption. Relation-map order decides
        /// which option wins when several exist. Returns an empty string when none is found, which
        /// GetLayoutInfo treats as leaving the option unset.
        /// </summary>
        public static string GetAnnoOptionTxt(IHarnessDesign design, IDictionary<string, IOneToOneRelation> oors, string id)
        {
            foreach (KeyValuePair<string, IOneToOneRelation> pair in oors)
            {
                if (pair.Value.ParentRelationId.Equals(id))
                {
                    IFigure figure = AppHelper.GetLayer(design, HarnessLayerType.Annotation).FindFigure(pair.Key) as IFigure;
                    if (figure != null)
                    {
                        TextFigure t_figure = figure as TextFigure;
                        if (t_figure != null && t_figure.Tag != null)
                        {
                            if (t_figure.Tag.Equals(HarnessTags.TappingMaterialOption))
                                return t_figure.Text;
                        }
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Jig Figure
        /// </summary>
        /// <param name="design"></param>
        /// <param name="jigName"></param>
        /// <param name="manual"></param>
        /// <returns></returns>
        public static Pair<Jig, CompoundFigure> GetJigFigureByJigName(IHarnessDesign design, string jigName, bool manual = false)
        {
            // Stays null unless the whole symbol lookup chain succeeds.
            CompoundFigure result = null;
            Pair<Jig, CompoundFigure> pair = new Pair<Jig, CompoundFigure>();
            List<IFigure> figures = new List<IFigure>();
            // Exact-name match against the part database. One match builds the figure, zero shows
            // a message and returns null, and more than one returns a pair with neither item set.
            IList<Jig> jigList = HarnessAppSettings.PartDB.Parts<Jig>(j => j.Name.Equals(jigName));
            
            // 기존에는 Jig 모델 등록시 가위 기호가 심볼히스토리 / 심볼 / 전선도심볼매니저에 등록되어 어렵게 심볼을 조회했으나, 
            // 이제는 신규 가위심볼 등록시 가위에 FBD 심볼ID가 등록되기 때문에 Jig 모델에 있는 FBDSymbolId를 가지고 가위 심볼을 조회한다.
            ///3.5.9. 트리밍 지그 DBMS 가위 기호 매칭
            ///사유 : 가위의 심볼 정보는 DB가 아닌 소프트웨어 설치 폴더 하위에 저장되는 방식으로 매칭이 불편함 (전선도에서 가위 DBMS 에 매칭되도록 수정)
            if (jigList.Count == 1)
            {
                pair.FirstItem = jigList[0];
                // Lookup chain: jig FBDSymbolid, then symbol manager entry, then its SymbolId,
                // then HarnessSymbol. If either lookup fails, the pair carries the jig but no
                // figure.
                HarnessDesignSymbolManager hdm = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(jigList[0].FBDSymbolid);
                if (hdm != null)
                {
                    HarnessSymbol cutter_symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(hdm.SymbolId);
                    if (cutter_symbol != null)
                    {
                        // Object type names in the JSON let Json.NET rebuild concrete figure
                        // classes behind the IFigureContainer interface, which it could not create
                        // from the interface alone.
                        JsonSerializerSettings settings = new JsonSerializerSettings
                        {
                            TypeNameHandling = TypeNameHandling.Objects
                        };

                        var container = JsonConvert.DeserializeObject<IFigureContainer>(cutter_symbol.Content, settings);
                        // Figures are initialised against the presenter's CadControl before they
                        // are grouped.
                        FigureLoaderHelper.InitFigure(design.Presentor as CadControl, container.AllFigures);
                        // This compound is used only to measure the combined fit box; its centre
                        // anchors the placement marker.
                        CompoundFigure cutter = new CompoundFigure(container.AllFigures);

                        double dx = cutter.FitBox.CenterX;
                        double dy = cutter.FitBox.CenterY;

                        // 수동 배치시 중심점을 표시하기
                        // 지그의 XY가 아닌 FitBox 의 XY를 나타내 준다.
                        figures.AddRange(container.AllFigures);
                        // The marker shows the fit-box centre rather than the jig's own
                        // coordinates, and is added only for manual placement.
                        if (manual)
                        {
                            // Dotted yellow circle of radius 6 and stroke 6 at (dx, dy).
                            CircleFigure circle = new CircleFigure(dx, dy, 6);
                            circle.StrokeColor = Color.Yellow;
                            circle.StrokeDashStyle = DashStyle.Dot;
                            circle.StrokeThickness = 6;
                            figures.Add(circle);
                        }

                        // Groups the symbol figures plus the optional marker; SetBoundBoxes then
                        // recomputes bounds, so they include the marker when present.
                        result = new CompoundFigure(figures);

                        // The jig name is kept as the Tag.
                        result.Tag = jigName;

                        result.SetBoundBoxes();
                        pair.SecondItem = result;
                    }
                }
            }
            else
            {
                // Also reached with two or more matches; no message is shown then, and the empty
                // pair below is returned.
                if (jigList == null || jigList.Count == 0)
                {
                    XtraMessageBox.Show("선택하신 지그는 DB에 존재하지 않습니다.");
                    return null;
                }
            }
            return pair;
        }

        /// <summary>
        /// 선경의 자동트리밍을 위한 함수  
        /// </summary>
        /// <param name="design"></param>
        /// <param name="bundleSize"></param>
        /// <param name="nodeType"></param>
        public static Pair<Jig, IFigure> GetJigFigureByBundelSize(IHarnessDesign design, double bundleSize, string nodeType)
        {
            // Returned with both items unset when nodeType is neither "Branch" nor "End", no jig
            // fits, or the symbol chain fails.
            Pair<Jig, IFigure> result = new Pair<Jig, IFigure>();
            IList<Jig> _jigList = null;

            // Diameters in the upper half of each 5-wide band are raised by 3 before the range
            // lookup, e.g. 3.0 becomes 6.0 and 8.2 becomes 11.2, while 4.9 becomes 7.9 and is not
            // raised again by the next band check at 7.5 because the bands are chained with else;
            // 7.4 stays 7.4. Values at or above 40 and below 2.5 are left unchanged.
            if (2.5 <= bundleSize && bundleSize < 5)
            {
                bundleSize += 3;
            }

            // This check is chained to the previous band, so a value lifted from 4.9 to 7.9 is not
            // raised again. Only the first matching band applies, so each input is raised at most
            // once.
            else if (7.5 <= bundleSize && bundleSize < 10)
            {
                bundleSize += 3;
            }

            else if (12.5 <= bundleSize && bundleSize < 15)
            {
                bundleSize += 3;
            }

            else if (17.5 <= bundleSize && bundleSize < 20)
            {
                bundleSize += 3;
            }

            else if (22.5 <= bundleSize && bundleSize < 25)
            {
                bundleSize += 3;
            }

            else if (27.5 <= bundleSize && bundleSize < 30)
            {
                bundleSize += 3;
            }

            else if (32.5 <= bundleSize && bundleSize < 35)
            {
                bundleSize += 3;
            }

            else if (37.5 <= bundleSize && bundleSize < 40)
            {
                bundleSize += 3;
            }

            // Branch nodes choose from one fixed series by bundle range; End nodes choose from
            // another fixed series by size.
            if (nodeType == "Branch")
            {
                _jigList = HarnessAppSettings.PartDB.Parts<Jig>(j => j.Series.Equals("조립 U자"));
                if (_jigList == null)
                {
                    return null;
                }

                foreach (var item in _jigList)
                {
                    // Only the first BundleRange entry is tested, with an inclusive minimum and an
                    // exclusive maximum; for example, 6.0 fits a 5 to 10 range but 10.0 does not.
                    // The first fitting jig in list order is used.
                    if (item.BundleRangeList[0].Minimum <= bundleSize && bundleSize < item.BundleRangeList[0].Maximum)
                    {
                        // 기존에는 Jig 모델 등록시 가위 기호가 심볼히스토리 / 심볼 / 전선도심볼매니저에 등록되어 어렵게 심볼을 조회했으나, 
                        // 이제는 신규 가위심볼 등록시 가위에 FBD 심볼ID가 등록되기 때문에 Jig 모델에 있는 FBDSymbolId를 가지고 가위 심볼을 조회한다.
                        ///3.5.9. 트리밍 지그 DBMS 가위 기호 매칭
                        ///사유 : 가위의 심볼 정보는 DB가 아닌 소프트웨어 설치 폴더 하위에 저장되는 방식으로 매칭이 불편함 (전선도에서 가위 DBMS 에 매칭되도록 수정)
                        HarnessDesignSymbolManager hdm = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(item.FBDSymbolid);
                        if (hdm != null)
                        {
                            // Same lookup chain as GetJigFigureByJigName, but no placement marker
                            // is added and bound boxes are not recomputed.
                            HarnessSymbol cutter_symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(hdm.SymbolId);
                            if (cutter_symbol != null)
                            {
                                JsonSerializerSettings settings = new JsonSerializerSettings
                                {
                                    TypeNameHandling = TypeNameHandling.Objects
                                };

                                var container = JsonConvert.DeserializeObject<IFigureContainer>(cutter_symbol.Content, settings);
                                FigureLoaderHelper.InitFigure(design.Presentor as CadControl, container.AllFigures);
                                CompoundFigure cutter = new CompoundFigure(container.AllFigures);

                                if (cutter == null || item == null)
                                    return null;

                                result.FirstItem = item;
                                result.SecondItem = cutter;
                            }
                        }

                        // The loop stops at the first fitting jig even when its symbol could not
                        // be loaded, so later jigs are never tried.
                        break;
                    }
                }
            }
            else if (nodeType == "End")
            {
                // Returns null only if the query itself yields null; an empty list falls through
                // to an empty result.
                _jigList = HarnessAppSettings.PartDB.Parts<Jig>(j => j.Series.Equals("포선 U자"));
                if (_jigList == null)
                {
                    return null;
                }

                foreach (var item in _jigList)
                {
                    if (bundleSize < Convert.ToDouble(item.Size))
                    {
                        // 기존에는 Jig 모델 등록시 가위 기호가 심볼히스토리 / 심볼 / 전선도심볼매니저에 등록되어 어렵게 심볼을 조회했으나, 
                        // 이제는 신규 가위심볼 등록시 가위에 FBD 심볼ID가 등록되기 때문에 Jig 모델에 있는 FBDSymbolId를 가지고 가위 심볼을 조회한다.
                        ///3.5.9. 트리밍 지그 DBMS 가위 기호 매칭
                        ///사유 : 가위의 심볼 정보는 DB가 아닌 소프트웨어 설치 폴더 하위에 저장되는 방식으로 매칭이 불편함 (전선도에서 가위 DBMS 에 매칭되도록 수정)
                        HarnessDesignSymbolManager hdm = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(item.FBDSymbolid);
                        if (hdm != null)
                        {
                            HarnessSymbol cutter_symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(hdm.SymbolId);
                            if (cutter_symbol != null)
                            {
                                JsonSerializerSettings settings = new JsonSerializerSettings
                                {
                                    TypeNameHandling = TypeNameHandling.Objects
                                };

                                var container = JsonConvert.DeserializeObject<IFigureContainer>(cutter_symbol.Content, settings);
                                FigureLoaderHelper.InitFigure(design.Presentor as CadControl, container.AllFigures);
                                CompoundFigure cutter = new CompoundFigure(container.AllFigures);

                                if (cutter == null || item == null)
                                    return null;

                                result.FirstItem = item;
                                result.SecondItem = cutter;
                            }
                        }

                        // As in the Branch path, the first size match ends the search whether or
                        // not a figure was produced.
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gathers figures whose Tag equals tag from the default figures and from the
        /// exterior-material, annotation and others layers. A figure present in more than one
        /// source is added once per source.
        /// </summary>
        public static void ShowAndHideFiguresByHarnessTags(IHarnessDesign design, List<IFigure> unvisibleFigures, string tag, bool show)
        {
            List<IFigure> tagFigures = new List<IFigure>();
            ILayer materialLayer = AppHelper.GetLayer(design, HarnessLayerType.ExteriorMaterial);
            ILayer annotationLayer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            ILayer othersLayer = AppHelper.GetLayer(design, HarnessLayerType.Others);

            foreach (var item in design.Presentor.FigureContainer.DefaultFigures)
            {
                if (item.Tag == null)
                    continue;

                if (item.Tag.Equals(tag))
                    tagFigures.Add(item);
            }

            foreach (var item in materialLayer.Figures)
            {
                if (item.Tag == null)
                    continue;

                if (item.Tag.Equals(tag))
                    tagFigures.Add(item);

            }

            foreach (var item in annotationLayer.Figures)
            {
                if (item.Tag == null)
                    continue;

                if (item.Tag.Equals(tag))
                    tagFigures.Add(item);
            }

            foreach (var item in othersLayer.Figures)
            {

                if (item.Tag == null)
                    continue;

                if (item.Tag.Equals(tag))
                    tagFigures.Add(item);
            }

            // Showing only removes names from the presenter's unvisible set and leaves
            // unvisibleFigures untouched.
            if (show)
            {
                foreach (var item in tagFigures)
                {
                    design.Presentor.FigureContainer.DeleteUnvisibleFigure(item.UniqueName);
                }
            }
            else
            {
                // Hiding with no matches returns before the view refresh and keeps the caller's
                // previous list.
                if (tagFigures.Count < 1)
                    return;
                // The caller's list is replaced rather than appended, so it holds only the figures
                // hidden by this call.
                unvisibleFigures.Clear();

                foreach (var item in tagFigures)
                {
                    unvisibleFigures.Add(item);
                    design.Presentor.FigureContainer.AddUnvisibleFigure(item.UniqueName);
                    // Removes any selection controller attached to the hidden figure.
                    design.Presentor.SelectionService.DeleteFigureController(item);
                }
            }

            // Redraws the dynamic view so the visibility change takes effect.
            design.Presentor.View.UpdateDynamicView();
        }

        public static void ShowAndHideFiguresByHarnessCategory(IHarnessDesign design, List<IFigure> unvisibleFigures, int category, bool show)
        {
            // Keyed by unique name, so a figure found in several layers and again in AllFigures is
            // kept once.
            Dictionary<string, IFigure> tagFigures = new Dictionary<string, IFigure>();
            ILayer materialLayer = AppHelper.GetLayer(design, HarnessLayerType.ExteriorMaterial);
            ILayer annotationLayer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            ILayer othersLayer = AppHelper.GetLayer(design, HarnessLayerType.Others);

            foreach (var item in annotationLayer.Figures)
            {
                if (item.Category == category)
                {
                    if (!tagFigures.ContainsKey(item.UniqueName))
                        tagFigures.Add(item.UniqueName, item);
                }

            }

            foreach (var item in materialLayer.Figures)
            {
                if (item.Category == category)
                {
                    if (!tagFigures.ContainsKey(item.UniqueName))
                        tagFigures.Add(item.UniqueName, item);
                }

            }

            foreach (var item in othersLayer.Figures)
            {
                if (item.Category == category)
                {
                    if (!tagFigures.ContainsKey(item.UniqueName))
                        tagFigures.Add(item.UniqueName, item);
                }

            }


            // Besides adding matches, this scan also pulls in related figures for two specific
            // categories.
            foreach (var item in design.Presentor.FigureContainer.AllFigures)
            {
                if (item.Category == category)
                {
                    if( !tagFigures.ContainsKey(item.UniqueName) )
                        tagFigures.Add(item.UniqueName, item);
                    // For category 1047, each matching figure also pulls in the first figure whose
                    // Tag text contains its unique name. The test is a substring match, and the
                    // break stops after one addition per matching figure.
                    if (category == 1047)
                    {
                        foreach (var inItem in design.Presentor.FigureContainer.AllFigures)
                        {
                            if (inItem.Tag == null) continue;
                            //2013.12.20.주석과 연결된 포선 주석기호도 표시해주도록 파트리스트 따로 리스트업.
                            if (inItem.Tag.ToString().Contains(item.UniqueName))
                            {
                                if (!tagFigures.ContainsKey(inItem.UniqueName))
                                {
                                    tagFigures.Add(inItem.UniqueName, inItem);
                                    break;
                                }
                            }
                        }
                    }
                    // For category -9979 or -9985, every figure carrying one of the listed tag
                    // strings is added, whichever figure matched. The scan repeats for each match,
                    // but the dictionary keeps entries unique. Each spelling written in the
                    // condition is matched exactly.
                    if (category == -9979 || category == -9985)	//2013.12.21.마무리부품도 포선처럼 출력할 수 있도록 코드 추가
                    {
                        foreach (var inItem in design.Presentor.FigureContainer.AllFigures)
                        {
                            if (inItem.Tag == null) continue;
                            if (inItem.Tag.ToString() == "GrommetProtector" || inItem.Tag.ToString() == "GrommetPartNumber" || inItem.Tag.ToString() == "ProtectorPartNumber" || inItem.Tag.ToString() == "ProtectorDescription" || inItem.Tag.ToString() == "ProtectorDescrption" || inItem.Tag.ToString() == "GrommetDescription" || inItem.Tag.ToString() == "GrommetDescrption")
                            {
                                if (!tagFigures.ContainsKey(inItem.UniqueName))
                                {
                                    tagFigures.Add(inItem.UniqueName, inItem);
                                }
                            }
                        }
                    }
                }
            }



            if (show)
            {


                // Showing clears these names from the unvisible set and leaves the caller's list
                // alone.
                foreach (var item in tagFigures)
                {
                    design.Presentor.FigureContainer.DeleteUnvisibleFigure(item.Value.UniqueName);

                }

            }
            else
            {

                // Hiding with nothing found returns without a view refresh.
                if (tagFigures.Count < 1)
                    return;

                // Replaced rather than appended, as in the tag-based method.
                unvisibleFigures.Clear();

                foreach (var item in tagFigures)
                {
                    unvisibleFigures.Add(item.Value);
                    design.Presentor.FigureContainer.AddUnvisibleFigure(item.Value.UniqueName);

                    design.Presentor.SelectionService.DeleteFigureController(item.Value);
                }
            }
            design.Presentor.View.UpdateDynamicView();





        }

        /// <summary>
        /// Selects default figures whose Category lies strictly between -102 and -76, that is, -101
        /// through -77, and whose Tag is null or empty; tagged figures in that range are left
        /// alone. Showing and hiding then follow the same rules as the tag-based method.
        /// </summary>
        public static void ShowAndHideFiguresByFigureCategory(IHarnessDesign design, List<IFigure> unvisibleFigures, bool show)
        {
            Dictionary<string, IFigure> tagFigures = new Dictionary<string, IFigure>();

            foreach (var item in design.Presentor.FigureContainer.DefaultFigures)
            {
                if (item.Category > -102 && item.Category < -76)
                {
                    if (item.Tag == null || string.IsNullOrEmpty(item.Tag.ToString()))
                    {
                        if (!tagFigures.ContainsKey(item.UniqueName))
                            tagFigures.Add(item.UniqueName, item);
                    }
                }
            }

            if (show)
            {
                foreach (var item in tagFigures)
                {
                    design.Presentor.FigureContainer.DeleteUnvisibleFigure(item.Value.UniqueName);
                }
            }
            else
            {
                // No matches means no change to the caller's list and no view refresh.
                if (tagFigures.Count < 1)
                    return;
                unvisibleFigures.Clear();
                foreach (var item in tagFigures)
                {
                    unvisibleFigures.Add(item.Value);
                    design.Presentor.FigureContainer.AddUnvisibleFigure(item.Value.UniqueName);
                    design.Presentor.SelectionService.DeleteFigureController(item.Value);
                }
            }

            design.Presentor.View.UpdateDynamicView();
        }
        /// <summary>
        /// Turns one snap category on or off on the CadControl's snap controller. When the
        /// presenter is not a CadControl, it returns without refreshing the view.
        /// </summary>
        public static void AddAndRemoveSnapByCategory(IHarnessDesign design, SnapPointCategory spc, bool add)
        {
            CadControl control = design.Presentor as CadControl;
            if (control == null)
                return;

            if (add)
                control.SnapController.AddSnap(spc);
            else
                control.SnapController.RmvSnap(spc);


            design.Presentor.View.UpdateDynamicView();
        }

        /// <summary>
        /// Returns the fit-box centre of the first direct child that is a CircleFigure or
        /// FillCircleFigure, checked in child order. A non-compound figure, or a compound with no
        /// such child, gives its own fit-box centre. Nested compounds are not searched.
        /// </summary>
        public static PointD GetClipCenterPoint(IFigure clipFigure)
        {
            CompoundFigure compoundFigure = clipFigure as CompoundFigure;

            if (compoundFigure == null)
                return new PointD(clipFigure.FitBox.CenterX, clipFigure.FitBox.CenterY);

            foreach (IFigure item in compoundFigure.Figures)
            {
                CircleFigure circleFigure = item as CircleFigure;
                FillCircleFigure fillCircleFigure = item as FillCircleFigure;

                if (circleFigure != null)
                    return new PointD(item.FitBox.CenterX, item.FitBox.CenterY);
                if (fillCircleFigure != null)
                    return new PointD(item.FitBox.CenterX, item.FitBox.CenterY);
            }

            // Fallback when no circle child was found.
            return new PointD(clipFigure.FitBox.CenterX, clipFigure.FitBox.CenterY);
        }
    }
}
