/*
 * Static helpers for the harness drawing. Symbol figures are built by finding a symbol manager
 * record, loading its symbol from the symbol database and deserializing the symbol's JSON content
 * into figures; GetMarkingTapeFigure also uses GetInsertPoint to set its pivot. The design's
 * one-to-one relation dictionary maps each child id to a relation holding a ParentRelationId, and
 * the segment, circuit and earth-node lookups walk that map upward or downward. A 38-entry integer
 * settings array is turned into show/hide calls for figure groups and into snap category toggles.
 * The remaining methods turn wire or waterproof-connector counts into counts of interface circuit
 * units, and compute an angle for each earth connector's end node.
 */
using Lemonade.Mathmatics;
// using Lemonade.Utility.Final; (no file declares this namespace)
// using Lemonade.Utility.Interface.Cad; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using ZenbeNex;
// using ZenbeNex.CadInterface; (no file declares this namespace)
// using ZenbeNex.CompoundFigures; (no file declares this namespace)
// using ZenbeNex.FigureContainer; (no file declares this namespace)
using ZenbeNex.Helper;
using ZenbeNex.Kernel;
// using ZenbeNex.SheetFigures; (no file declares this namespace)
using ZenbeNex.Util;
using Lemonade.Core;
// using Lemonade.Relation; (no file declares this namespace)
// using Lemonade.Relation.Concretes; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Undo; (no file declares this namespace)
using Newtonsoft.Json;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
// using WiringSystem.Model.Dimensions; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Management;
// using WiringSystem.Model.Locations; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using DevExpress.XtraEditors;
using ErrorMessage;
// using ZenbeNex.Figures; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
using WW.Cad.Drawing;
// using Lemonade.ICAD; (no file declares this namespace)
// using Lemonade.Utility.Cad.HarnessAnalyzer; (no file declares this namespace)
// using WiringSystem.Presentor.Function; (no file declares this namespace)

namespace WiringSystem.Presentor.Helper
{
    public partial class FBDHelper
    {
        /// <summary>
        /// Returns the endpoint with the smallest Y among figures whose Category is -99. It looks
        /// at the compound's direct children and one level inside any child compound, and treats
        /// each match as an ILineSegment. Example: segments (1,5)-(3,2) and then (4,2)-(6,8) give
        /// (3,2), because the later Y of 2 is not strictly smaller. If nothing matches, the PointD
        /// built on the next line is returned unchanged.
        /// </summary>
        public static Lemonade.Mathmatics.PointD GetInsertPoint(ZenbeNex.CompoundFigure compF)
        {
            Lemonade.Mathmatics.PointD pd;
            pd = new PointD();
            // Starting value for the running minimum, so the first matching endpoint below 999999
            // replaces it; endpoints at or above that Y are never chosen.
            double value = 999999.0;
            for (int i = 0; i < compF.Figures.Count; i++)
            {
                // A compound child is searched one level down only, and the child compound itself
                // is not tested for category -99; deeper nesting is not visited.
                var child = compF.Figures[i] as CompoundFigure;

                if (child != null)
                {
                    for (int i2 = 0; i2 < child.Figures.Count; i2++)
                    {
                        if (child.Figures[i2].Category == -99)
                        {
                            var ls = child.Figures[i2] as ILineSegment;
                            // Comparisons are strict, so on equal Y the endpoint found first is
                            // kept, and Y1 is checked before Y2.
                            if (value > ls.Y1)
                            {
                                value = ls.Y1;
                                pd.X = ls.X1;
                                pd.Y = ls.Y1;
                            }
                            if (value > ls.Y2)
                            {
                                value = ls.Y2;
                                pd.X = ls.X2;
                                pd.Y = ls.Y2;
                            }
                        }
                    }
                }
                else
                {
                    // Plain figures at the top level get the same -99 test and the same minimum
                    // update as nested ones.
                    if (compF.Figures[i].Category == -99)
                    {
                        var ls2 = compF.Figures[i] as ILineSegment;
                        if (value > ls2.Y1)
                        {
                            value = ls2.Y1;
                            pd.X = ls2.X1;
                            pd.Y = ls2.Y1;
                        }
                        if (value > ls2.Y2)
                        {
                            value = ls2.Y2;
                            pd.X = ls2.X2;
                            pd.Y = ls2.Y2;
                        }
                    }
                }
            }

            return pd;
        }
        /// <summary>
        /// 십자 테이프 도형을 얻어 냅니다.
        /// </summary>
        /// <param name="design"></param>
        /// <returns></returns>
        public static CompoundFigure GetCrossTapeFigure(IHarnessDesign design)
        {
            //Find.
            HarnessDesignSymbolManager manager = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>("55f11e34992df10aa4cf086f");
            // The manager is found by a fixed id, and its SymbolId leads to the symbol record. A
            // missing manager, symbol or container makes the method return null.
            if (manager != null)
            {
                HarnessSymbol symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(manager.SymbolId);

                if (symbol != null)
                {
                    // TypeNameHandling.Objects lets type names stored in the JSON choose the
                    // concrete classes, which is needed to materialize the IFigureContainer
                    // interface and the figures inside it.
                    IFigureContainer container = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content,
                                                                                                 new JsonSerializerSettings
                                                                                                 {
                                                                                                     TypeNameHandling =TypeNameHandling.Objects
                                                                                                 });
                    if (container != null)
                    {
                        // The loaded figures are initialised against the design's CadControl
                        // before they are grouped, and SetBoundBoxes then makes the compound's
                        // FitBox usable by callers.
                        FigureLoaderHelper.InitFigure(design.Presentor as CadControl, container.AllFigures);
                        CompoundFigure cf = new CompoundFigure(container.AllFigures);
                        cf.SetBoundBoxes();

                        return cf;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Builds a marking tape compound from a named symbol plus a text figure placed above the
        /// tape, with its pivot at the tape's lowest -99 line endpoint. Returns null if the symbol
        /// manager, symbol, container or text figure is missing.
        /// </summary>
        public static CompoundFigure GetMarkingTapeFigure(IHarnessDesign design, string mkName, string dir)
        {
            // The direction suffix is added only for exactly "L" or "R". For example, "MK1" with
            // "L" becomes "MK1_L", while any other direction keeps the bare name.
            if (!string.IsNullOrEmpty(dir))
            {
                if(dir.Equals("L") || dir.Equals("R"))
                    mkName = mkName + "_" + dir;
            }
            //Find.
			var managers = HarnessAppSettings.HarnessSymbolManagerDB.Items<HarnessDesignSymbolManager>(m => m.Name.Equals(mkName));
            // Managers are matched by exact Name. When several share a name, only the first is
            // used, and an empty SymbolId on it ends the search with null.
            if (managers.Count != 0)
            {
                if(!string.IsNullOrEmpty(managers[0].SymbolId))
                {
					HarnessSymbol symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(managers[0].SymbolId);

					if (symbol != null)
					{
						IFigureContainer container = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content,
						                                                                             new JsonSerializerSettings
						                                                                             {
							                                                                             TypeNameHandling =TypeNameHandling.Objects
						                                                                             });
						if (container != null)
						{
							List<IFigure> fgList = new List<IFigure>();
							// The compound gets a new list holding the container's figures. Its
							// bound boxes are set at once because GetInsertPoint and the text
							// placement below read its geometry.
							CompoundFigure cf = new CompoundFigure(new List<IFigure>(container.AllFigures));
							cf.SetBoundBoxes();
	
							// The insert point is taken before the text is added, so only the tape
							// symbol's own -99 lines decide the pivot.
							PointD insertP = GetInsertPoint(cf);
	
							// The text is made from the manager's Name, which includes any "_L" or
							// "_R" suffix, with 2.5 passed to the text factory.
							TextFigure fg = CreateMarkingTapeTextFigure(design, managers[0].Name,2.5);
							if (fg != null)
							{
								// The text is centred horizontally on the tape and its centre is
								// put 2 units past the tape's FitBox.Top. Example: tape CenterX 10
								// and Top 20, text CenterX 3 and CenterY 1, give a move of (7,
								// 21), so the text centre lands at (10, 22).
								Vector2D vec2 = new Vector2D(cf.FitBox.CenterX - fg.FitBox.CenterX,
								                             cf.FitBox.Top - fg.FitBox.CenterY + 2);
								fg.Move(vec2);
								// Bounds are refreshed after the move so the outer compound sees
								// the text at its new place.
								fg.SetBoundBoxes();
								fgList.Add(cf);
								fgList.Add(fg);
		
								var ccf = new CompoundFigure(fgList);
								// The pivot of the outer compound is placed at the tape's insert
								// point, not at the text or box centre.
								ccf.PivotX = insertP.X;
								ccf.PivotY = insertP.Y;
	
								return ccf;
							}
						}
					}
                }
  
            }
            return null;
        }
        /// <summary>
        /// 세그먼트 아이디를 통해 연관된 튜브 어사인먼트을 얻어 냅니다
        /// </summary>
        /// <param name="design"></param>
        /// <param name="segmentId"></param>
        /// <returns></returns>
        public static List<TubeAssignment> GetTubeAssignmentsBySegmentId(IHarnessDesign design, string segmentId)
        {
            // Collects every relation key whose parent is the segment and that names a figure on
            // the exterior material layer. It then looks up each figure's TubeAssignment by
            // UniqueName. Figures without an assignment are skipped, so the list may be empty but
            // is not null.
            ILayer exteriorLayer = AppHelper.GetLayer(design, HarnessLayerType.ExteriorMaterial);
            IDictionary<string, IOneToOneRelation> dic = design.RelationContainer.OneToOneRelations;
            List<TubeAssignment> tubeAssiList = new List<TubeAssignment>();
          
            foreach (KeyValuePair<string, IOneToOneRelation> kvp in dic)
            {
                if (kvp.Value.ParentRelationId == segmentId)
                {
                    IFigure exFig = exteriorLayer.FindFigure(kvp.Key);
                    if (exFig != null)
                    {
                        TubeAssignment tubeAssi = design.Document.PartAssignments.FindItem<TubeAssignment>(exFig.UniqueName);
                        if (tubeAssi != null)
                            tubeAssiList.Add(tubeAssi);
                    }
                    
                }
            }
            return tubeAssiList;
        }
        /// <summary>
        /// 세그먼트 아이디를 통해 연관된 튜브 어노테이션 Id을 얻어 냅니다
        /// </summary>
        /// <param name="design"></param>
        /// <param name="segmentId"></param>
        /// <returns></returns>
        public static List<string>GetTubeAnnoIdsBySegmentId(IHarnessDesign design,string segmentId)
        {
            // Goes two steps through the relation map: segment, then exterior-layer figure, then
            // the first key whose parent is that figure. At most one id is added per exterior
            // figure.
            ILayer exteriorLayer = AppHelper.GetLayer(design,HarnessLayerType.ExteriorMaterial);
            ILayer annoLayer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            IDictionary<string, IOneToOneRelation> dic = design.RelationContainer.OneToOneRelations;
            List<string> tubeIdList = new List<string>();

            foreach (KeyValuePair<string, IOneToOneRelation> kvp in dic)
            {
                if(kvp.Value.ParentRelationId == segmentId)
                {
                    IFigure exFig = exteriorLayer.FindFigure(kvp.Key);
                    if (exFig != null)
                    {
                        // The whole relation map is scanned again for each exterior figure. The
                        // key found here is not checked against any layer, so the first child of
                        // any kind is taken.
                        foreach (KeyValuePair<string, IOneToOneRelation> kvp2 in dic)
                        {
                            if (kvp2.Value.ParentRelationId == exFig.UniqueName)
                            {
                                tubeIdList.Add(kvp2.Key);
                                break;
                            }
                        }
                    }
                }
            }
            return tubeIdList;
        }
        /// <summary>
        /// 세그먼트 아이디를 통해 연관된 '임시 길이'or'실제 길이' 튜브 어노테이션 Id을 얻어 냅니다
        /// </summary>
        /// <param name="design"></param>
        /// <param name="segmentId"></param>
        /// <returns></returns>
        public static String GetVirtualLenBySegmentId(IHarnessDesign design, string segmentId)
        {
            // Returns the UniqueName of the first annotation-layer figure whose relation parent is
            // the segment. Which one is first follows the dictionary's enumeration order. An empty
            // string means no such figure was found.
            ILayer annoLayer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);            
            IDictionary<string, IOneToOneRelation> dic = design.RelationContainer.OneToOneRelations;
            foreach (KeyValuePair<string, IOneToOneRelation> kvp in dic)
            {
                if (kvp.Value.ParentRelationId == segmentId)
                {
                    IFigure exFig = annoLayer.FindFigure(kvp.Key);
                    if (exFig != null)
                        return exFig.UniqueName;
                }
            }
            
            return "";
        }

        /// <summary>
        /// Applies a saved display setting array in which each entry of 1 means show or add and any
        /// other value means hide or remove. The array must hold at least 38 entries (indexes 0 to
        /// 37), or an IndexOutOfRangeException is thrown. The same figList is passed to every
        /// show/hide call.
        /// </summary>
        public static void OpenDesignSettingByFBDSettingData(IHarnessDesign design,int[] oos)
        {
            List<IFigure> figList = new List<IFigure>();
            // Index 0 controls both tapping material figures and their annotations.
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.TappingMaterial, GetBooleanByCompareInt(oos[0]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.TappingMaterialAnnotation, GetBooleanByCompareInt(oos[0]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.VirtualLength, GetBooleanByCompareInt(oos[1]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.BundleInfo, GetBooleanByCompareInt(oos[2]));
            // Groups that have no tag are selected by numeric figure category instead, here and in
            // the other category calls below.
            ShowAndHideFiguresByHarnessCategory(design, figList, -9998, GetBooleanByCompareInt(oos[3]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.InternalNumber, GetBooleanByCompareInt(oos[4]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.Location, GetBooleanByCompareInt(oos[5]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.ManufactureNumber, GetBooleanByCompareInt(oos[6]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.SeriesName, GetBooleanByCompareInt(oos[7]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.ConnectorOption, GetBooleanByCompareInt(oos[8]));
            // Index 9 drives both the sub-material tag and category -9989. Indexes 10, 18, 22, 23
            // and 24 below also control more than one group each.
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.SubMaterial, GetBooleanByCompareInt(oos[9]));
            ShowAndHideFiguresByHarnessCategory(design, figList, -9989, GetBooleanByCompareInt(oos[9]));
            ShowAndHideFiguresByHarnessCategory(design, figList, -9995, GetBooleanByCompareInt(oos[10]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.dtCheckBox, GetBooleanByCompareInt(oos[10]));
            // Category -9981 is also the category SearchCircuitByCavityRelationInfoChk looks for
            // under cavity assignments.
            ShowAndHideFiguresByHarnessCategory(design, figList, -9981, GetBooleanByCompareInt(oos[11]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.TerminalDirection, GetBooleanByCompareInt(oos[12]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.CircuitBlock, GetBooleanByCompareInt(oos[13]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.TerminalColorBlock, GetBooleanByCompareInt(oos[14]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.CircuitOptionText, GetBooleanByCompareInt(oos[15]));
            ShowAndHideFiguresByHarnessCategory(design, figList, -9997, GetBooleanByCompareInt(oos[16]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.ClipAnnotation, GetBooleanByCompareInt(oos[17]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.ClipSectionA, GetBooleanByCompareInt(oos[18]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.ClipSectionB, GetBooleanByCompareInt(oos[18]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.ClipCode, GetBooleanByCompareInt(oos[19]));
            ShowAndHideFiguresByHarnessCategory(design, figList, -9978, GetBooleanByCompareInt(oos[20]));
            ShowAndHideFiguresByHarnessCategory(design, figList, -9964, GetBooleanByCompareInt(oos[21]));
            // Index 22 switches seven tag groups together, from the LED controller through the
            // 160P first interface circuit.
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.LEDController, GetBooleanByCompareInt(oos[22]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.CommonInterface_kimil, GetBooleanByCompareInt(oos[22]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.MultiConnector_kimil_10CH, GetBooleanByCompareInt(oos[22]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.MultiConnector_kimil_20CH, GetBooleanByCompareInt(oos[22]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.SecondInterface_circuit, GetBooleanByCompareInt(oos[22]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.FirstInterface_circuit_80P, GetBooleanByCompareInt(oos[22]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.FirstInterface_circuit_160P, GetBooleanByCompareInt(oos[22]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.ConnectorCircuitCheckJig, GetBooleanByCompareInt(oos[23]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.EarthCheckJig, GetBooleanByCompareInt(oos[23]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.ClipCheckJig_horizontal, GetBooleanByCompareInt(oos[24]));
            ShowAndHideFiguresByHarnessTags(design, figList, HarnessTags.ClipCheckJig_vertical, GetBooleanByCompareInt(oos[24]));
            ShowAndHideFiguresByHarnessCategory(design, figList, 1047, GetBooleanByCompareInt(oos[25]));
            ShowAndHideFiguresByHarnessCategory(design, figList, -9983, GetBooleanByCompareInt(oos[26]));
            ShowAndHideFiguresByHarnessCategory(design, figList, -9985, GetBooleanByCompareInt(oos[27]));
            ShowAndHideFiguresByHarnessCategory(design, figList, -9979, GetBooleanByCompareInt(oos[28]));
            // Index 29 uses the category-based overload that takes no category value.
            ShowAndHideFiguresByFigureCategory(design, figList, GetBooleanByCompareInt(oos[29]));
            // Indexes 30 to 37 do not change figure visibility; they add or remove snap point
            // categories.
            AddAndRemoveSnapByCategory(design, SnapPointCategory.Tube, GetBooleanByCompareInt(oos[30]));
            AddAndRemoveSnapByCategory(design, SnapPointCategory.TubeAnno, GetBooleanByCompareInt(oos[31]));
            AddAndRemoveSnapByCategory(design, SnapPointCategory.Terminal, GetBooleanByCompareInt(oos[32]));
            AddAndRemoveSnapByCategory(design, SnapPointCategory.Number, GetBooleanByCompareInt(oos[33]));
            AddAndRemoveSnapByCategory(design, SnapPointCategory.Reference, GetBooleanByCompareInt(oos[34]));
            AddAndRemoveSnapByCategory(design, SnapPointCategory.Connector, GetBooleanByCompareInt(oos[35]));
            AddAndRemoveSnapByCategory(design, SnapPointCategory.Color, GetBooleanByCompareInt(oos[36]));
            AddAndRemoveSnapByCategory(design, SnapPointCategory.Material, GetBooleanByCompareInt(oos[37]));
        }
        /// <summary>
        /// Only exactly 1 maps to true, so 0, 2 or -1 all give false. GetIntByCompareBoolean maps
        /// back to 1 or 0, so a settings round trip normalises any other value to 0.
        /// </summary>
        public static bool GetBooleanByCompareInt(int val)
        {
            if (val == 1)
                return true;
            else
                return false;
        }
        public static int GetIntByCompareBoolean(bool val)
        {
            if (val == true)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Tube 라이브러리를 './FBD' 넘버링 손쉽게 검색하기 위해 해쉬맵입니다.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, Tube> GetTubeLibraryMap()
        {
            // Builds a map from FBDName to Tube over the part database. Tubes with a null or empty
            // FBDName are left out, and when names repeat the first tube enumerated wins without
            // an exception. Keys use the default case-sensitive string comparison.
            Dictionary<string, Tube> re = new Dictionary<string, Tube>();
            var parts = HarnessAppSettings.PartDB.Parts<Tube>();
            foreach (var pt in parts)
            {
                if (string.IsNullOrEmpty(pt.FBDName))
                {
                    continue;
                }
                else if (!re.ContainsKey(pt.FBDName))
                    re.Add(pt.FBDName, pt);
            }
            return re;
        }
        /// <summary>
        /// 해당 Circuit의 대응하는 커넥터, 지점을 타고 올라가서 커넥터의 Insert 포인트를 찾아낸다.
        /// </summary>
        /// <param name="design"> 하네스 디자인</param>
        /// <param name="circuitName"> 딥스위치가 적용되지 않은 Circuit명</param>
        /// <param name="connIntNumber"> 딥스위치 대상 Circuit의 커넥터 내부 번호</param>
        /// <returns></returns>
        public static Vector2D GetVector2DBySameCircuitName(IHarnessDesign design, string circuitName, string connIntNumber)
        {
            // Looks for a circuit with this name whose connector assignment has the given internal
            // number. It returns the vector from the centre of the circuit's relation-parent
            // figure to the centre of the circuit's own figure. Example: circuit centre (15,8) and
            // parent centre (10,5) give (5,3). If nothing matches, the default Vector2D is
            // returned.
            Vector2D re = new Vector2D();
            var circuitInfos = design.Document.Connectivities.GetItems<CircuitReference>();
            IDictionary<string, IOneToOneRelation> dic = design.RelationContainer.OneToOneRelations;

            foreach (var circuitInfo in circuitInfos)
            {
                if (circuitInfo.CircuitName.Equals(circuitName))
                {
                    // The connector is resolved from the circuit id, and circuits whose connector
                    // is missing or has another internal number are passed over.
                    ConnectorAssignment conA = FindConnectorMByChildid(design, circuitInfo.Id);
                    if (conA != null && conA.InternalNumber == connIntNumber)
                    {
                        IFigure vecFigure = design.Presentor.FigureContainer.FindFigure(circuitInfo.Id);
                        if (vecFigure != null)
                        {
                            // A circuit with no figure, or with no relation entry, lets the loop
                            // go on to the next circuit with the same name.
                            if (dic.ContainsKey(circuitInfo.Id))
                            {
                                IFigure conFigure = design.Presentor.FigureContainer.FindFigure(dic[circuitInfo.Id].ParentRelationId);
                                if (conFigure != null)
                                {
                                    //Figure의 중점으로 벡터 생성
                                    return new Vector2D(vecFigure.FitBox.CenterX - conFigure.FitBox.CenterX, vecFigure.FitBox.CenterY - conFigure.FitBox.CenterY);
                                }
                                // Once a matching circuit has a relation entry, the search stops
                                // here even if its parent figure was not found, and the default
                                // vector is returned.
                                break;
                            }
                        }
                    }
                }
            }
            return re;
        }
        /// <summary>
        /// Finds the first circuit with this name whose connector has the given internal number. It
        /// returns true when none of that connector's direct child figures is tagged CircuitBlock,
        /// and false when one is. Only that first match is checked; with no match the result is
        /// false.
        /// </summary>
        public static bool CircuitCompareNameChk(IHarnessDesign design, string circuitName, string connIntNumber)
        {
            var circuitInfos = design.Document.Connectivities.GetItems<CircuitReference>();
            IDictionary<string, IOneToOneRelation> dic = design.RelationContainer.OneToOneRelations;

            foreach (var circuitInfo in circuitInfos)
            {
                if (circuitInfo.CircuitName.Equals(circuitName))
                {
                    ConnectorAssignment conA = FindConnectorMByChildid(design, circuitInfo.Id);
                    if (conA != null && conA.InternalNumber == connIntNumber)
                    {
                        var tmpList = FindHelper.GetOneLevelChildFigureListByParentId(design, conA.Id);
                        foreach (var fg in tmpList)
                        {
                            // Child figures without a Tag are skipped before Equals is called on
                            // the tag.
                            if (fg.Tag == null)
                            {
                                continue;
                            }
                            else if (fg.Tag.Equals(HarnessTags.CircuitBlock))
                                return false;
                        }
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 공동표시구간정보
        /// </summary>
        /// <param name="design"></param>
        /// <param name="result"></param>
        public static void SearchCircuitByCavityRelationInfoChk(IHarnessDesign design, ref Dictionary<string, string> result)
        {
            // Adds each cavity assignment id, as both key and value, when at least one of its
            // direct child figures has category -9981. Dictionary.Add throws if an id is already
            // present, so the caller's dictionary must not hold these ids yet.
            var cavityAssis = design.Document.Connectivities.GetItems<CavityAssignment>();
            foreach (var cavityA in cavityAssis)
            {
                var tmpList = FindHelper.GetOneLevelChildFigureListByParentId(design, cavityA.Id);
                foreach (var fg in tmpList)
                {
                    // The break stops the scan at the first matching child, so each cavity is
                    // added once at most.
                    if (fg.Category.Equals(-9981))
                    {
                        result.Add(cavityA.Id, cavityA.Id);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 1I/F회로를 사용하기 위한 체크 함수 입니다. [80][160]
        /// 80의 약수, 160의 약수가 모두 일치하는 숫자 중 최소 개수를 출력하는 로직입니다. 
        /// 개수가 80를 넘어가는 숫자중 160으로 나누어 얻은 M이 있다면 1개를 더 추가한 M+1을 반환 합니다. 
        /// </summary>
        /// <param name="numofwire"></param>
        /// <returns></returns>
        public static Pair<int, int> Cal_1InterfaceCircuit(IHarnessDesign design, int numofwire)
        {
            // Splits the wire count into 160-unit and 80-unit circuits. Whole 160s go to
            // FirstItem; a leftover of 1 to 80 adds one 80 unit to SecondItem, and a larger
            // leftover adds another 160. Examples: 200 gives (1,1), 250 gives (2,0), 160 gives
            // (1,0) and 0 gives (0,0). The design parameter is not read.
            Pair<int, int> re = new Pair<int, int>();
            double nof = numofwire;
            int n80 = 0;
            int n160 = 0;

            double a, b, c;
            a = nof;
            b = 160;
            c = a / b;
            // Truncate keeps only the count of full 160 blocks; the remainder from % decides the
            // last unit.
            double round = Math.Truncate(c);
            double remainder = a % b;
            n160 = Convert.ToInt32(round);

            if (remainder != 0d)
            {
                if (remainder <= 80d)
                    n80++;
                else
                    n160++;
            }

            re.FirstItem = n160;
            re.SecondItem = n80;

            return re;
        }
        /// <summary>
        /// 2I/F회로를 사용하기 위한 체크 함수 입니다. [128]
        /// 128의 약수가 모두 일치하는 숫자 중 최소 개수를 출력하는 로직입니다. 
        /// 개수가 128을 넘어가는 숫자중 128으로 나누어 얻은 M이 있다면 1개를 더 추가한 M+1을 반환 합니다. 
        /// </summary>
        /// <param name="numofwire"></param>
        /// <returns></returns>
        public static int Cal_2InterfaceCircuit(IHarnessDesign design, int numofwire)
        {
            // Rounds the wire count up to whole 128-wire units: 128 gives 1, 129 gives 2 and 0
            // gives 0. The design parameter is not read.
            double nof = numofwire;
            if (numofwire == 0)
                return 0;

            nof = Math.Ceiling(nof / 128d);

            return Convert.ToInt32(nof);
        }
        /// <summary>
        /// 커넥터에서 워터프루프 캐비티가 1개 이상 있는 커넥터 100개를 최대로하여 1개의 Kimil회로가 사용됨.
        /// 1개의 커넥터가 워터프루프 캐비티가 1개 이상 존재할경우 해당 커넥터의 캐비티 수와 상관없이 100핀을 소모함.
        /// 커넥터의 갯수가 100의 배수인 수 + 1 반환 합니다.
        /// </summary>
        /// <param name="cavityMap"></param>
        /// <returns></returns>
        public static int Cal_Interfacekimil(IHarnessDesign design, Dictionary<string, List<Cavity>> cavityMap)
        {
            // Counts connector assignments that appear in cavityMap and have at least one cavity
            // with a non-empty WaterproofTypeCode. Each connector counts once, whatever its cavity
            // count. The count is rounded up to units of 100: 0 gives 0, 100 gives 1 and 101 gives
            // 2.
            double nof = 0;
            var conAs = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            if (conAs == null)
                return 0;

            foreach (var conA in conAs)
            {
                // Connectors missing from cavityMap add nothing to the count.
                if (cavityMap.ContainsKey(conA.Id))
                {
                    List<Cavity> cvyList = cavityMap[conA.Id];
                    foreach (var cvy in cvyList)
                    {
                        //공동중 워터프루프 type 공동이 있으면 +1
                        if (!string.IsNullOrEmpty(cvy.WaterproofTypeCode))
                        {
                            nof++;
                            // The break makes a connector count once even when several of its
                            // cavities carry a waterproof code.
                            break;
                        }
                    }
                }
            }

            nof = Math.Ceiling(nof / 100d);

            return Convert.ToInt32(nof);
        }
        /// <summary>
        /// 커넥터에서 워터프루프 캐비티가 1개 이상 있는 커넥터 100개를 최대로하여 1개의 Kimil회로가 사용됨.
        /// 1개의 커넥터가 워터프루프 캐비티가 1개 이상 존재할경우 해당 커넥터의 캐비티 수와 상관없이 100핀을 소모함.
        /// 10캐비티를 1개의 묶임으로 필요한 묶음개수 출력.
        /// </summary>
        /// <param name="cavityMap"></param>
        /// <returns></returns>
        public static Pair<int, int> Cal_MultiConnectorkimil(IHarnessDesign design, Dictionary<string, List<Cavity>> cavityMap)
        {
            // Uses the same waterproof-connector count as Cal_Interfacekimil but splits it into
            // groups of 20 and 10. FirstItem, held in n1, is the number of 20 groups, and
            // SecondItem is the number of 10 groups. Example: 45 gives (2,1), 35 gives (2,0) and
            // 20 gives (1,0). A null assignment list returns the default pair.
            Pair<int, int> re = new Pair<int, int>();
            int n20 = 0;
            int n10 = 0;
            int n1 = 0;
            var conAs = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            if (conAs == null)
                return re;

            foreach (var conA in conAs)
            {
                if (cavityMap.ContainsKey(conA.Id))
                {
                    List<Cavity> cvyList = cavityMap[conA.Id];
                    foreach (var cvy in cvyList)
                    {
                        //공동중 워터프루프 type 공동이 있으면 +1
                        if (!string.IsNullOrEmpty(cvy.WaterproofTypeCode))
                        {
                            n20++;
                            break;
                        }
                    }
                }
            }

            double a, b, c;
            a = n20;
            b = 20;
            c = a / b;
            double round = Math.Truncate(c);
            double remainder = a % b;
            n1 = Convert.ToInt32(round);

            // A leftover of 1 to 10 adds one group of 10, and a leftover of 11 to 19 adds another
            // group of 20.
            if (remainder != 0d)
            {
                if (remainder <= 10d)
                    n10++;
                else
                    n1++;
            }

            re.FirstItem = n1;
            re.SecondItem = n10;

            return re;
        }

        public static void CreateConnectorCheckJigSymbol()
        {

        }
        /// <summary>
        /// Loads the symbol whose manager Alias equals the name, wraps its figures in a compound
        /// and sets the compound's Tag to that name. Unlike the tape builders, this method does not
        /// call InitFigure or SetBoundBoxes. A missing manager or symbol returns null.
        /// </summary>
        public static IFigure GetCircuitCheckSymbol(string name)
        {
            var manager = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(c => c.Alias.Equals(name));
            if (manager == null)
                return null;

            HarnessSymbol symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(manager.SymbolId);
            if (symbol == null)
                return null;

            IFigureContainer container = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content,
                                                                                         new JsonSerializerSettings
                                                                                         {
                                                                                             TypeNameHandling =TypeNameHandling.Objects
                                                                                         });
            CompoundFigure cf = new CompoundFigure(container.AllFigures);
            if (cf == null)
                return null;
            cf.Tag = name;
            return cf;
        }
        /// <summary>
        /// Maps each earth connector's end node to an angle. Connectors are selected when their
        /// upper-cased Name contains "EARTH", so any letter case matches. Each one is followed
        /// through its relation to a parent Node, and only nodes with exactly one connected segment
        /// are used. The stored value is the segment angle from its far end toward the node, minus
        /// 90.
        /// </summary>
        public static Dictionary<string, double> GetNodeSegMapByEarthConnectorInfo(IHarnessDesign design)
        {
            var rels = design.RelationContainer.OneToOneRelations;
            Dictionary<string, double> re = new Dictionary<string,double>();
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Node);
            var conList =  design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            if (conList != null)
            {
                foreach (var conAs in conList)
                {
                    // Connectors with no name are skipped before ToUpper is called.
                    if (string.IsNullOrEmpty(conAs.Name))
                        continue;

                    var str = conAs.Name.ToUpper();
                    if (!str.Contains("EARTH"))
                    {
                        continue;
                    }
                    //access relation
                    if (rels.ContainsKey(conAs.Id))
                    {
                        string parentRelationId = rels[conAs.Id].ParentRelationId;
                        if (!string.IsNullOrEmpty(parentRelationId))
                        {
                            Node node = design.Document.Topologies.FindItem<Node>(parentRelationId);
                            // A parent id that is not a Node in the topology is skipped.
                            if (node == null)
                                continue;
                            //If only one segment is connected to the node
                            //EARTH에 대한 가상선은 말단 코아가 Node 1개만 연결됨이 프로젝트 정책으로 확정되었음을 기반으로 작성됨
                            if (node.ConnectedSegments.Count == 1)
                            {
                                SegmentAttachInfo sa = node.ConnectedSegments[0];
                                Segment seg = design.Document.Topologies.FindItem<Segment>(sa.SegmentId);
                                if (seg == null)
                                {
                                    continue;
                                }
                                IFigure startNode = layer.FindFigure(seg.StartNodeId);
                                IFigure endNode = layer.FindFigure(seg.EndNodeId);

                                // After the swap, endNode is the earth node's figure and startNode
                                // is the far end, so GetAngle measures toward the node whichever
                                // end of the segment it is stored at.
                                if (node.Id.Equals(startNode.UniqueName)) UsefulUtil.Swap<IFigure>(ref startNode, ref endNode);

                                double angle = GeometryUtil.GetAngle(startNode.FitBox.CenterX, startNode.FitBox.CenterY, endNode.FitBox.CenterX, endNode.FitBox.CenterY);
                                angle -= 90;

                                // When several earth connectors share a node, the first
                                // connector's angle is kept.
                                if (!re.ContainsKey(node.Id))
                                    re.Add(node.Id, angle);
                            }
                        }
                    }
                }
            }
            return re;
        }
    }
}
