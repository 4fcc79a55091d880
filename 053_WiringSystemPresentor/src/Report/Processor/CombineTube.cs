/*
 * Works out tube widths for one part number and merges chains of matching tube assignments along a
 * harness design's segments. The results go into dictionaries that the caller supplies.
 * SetTubeWidth derives a required diameter from each tube's segment diameter and picks a size from
 * the tube's library specs or width range. It stores that size in the view-width table under
 * "partNumber|tubeId" and logs library errors when nothing fits. SumSameAttrTube then walks
 * outward from each tube through nodes that join exactly two live segments, absorbing neighbouring
 * tubes with matching attributes into a standard tube whose summed length it keeps. During merging
 * the width check reads the view-width table, and both sum tables must already hold an entry for
 * the part number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model.PartAssignments;
// using Lemonade.Utility; (no file declares this namespace)
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;
using Lemonade.Core;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Management;
// using WiringSystem.Model.Implement; (no file declares this namespace)
using ZenbeNex;
using WiringSystem.Presentor.Report.Data;
// using WiringSystem.Presentor.Implement; (no file declares this namespace)

namespace WiringSystem.Presentor.Report.Processor
{
   /// <summary>
   /// 튜브(Tube) 관련한 옵션이 결합(Combine) 시 적용 시 프로그램이 처리하는 로직을 담당하는 클래스
   /// </summary>
   public class CombineTube
   {
      /// <summary>
      /// Source of the document's part assignments, topologies and relations, which the constructor
      /// caches below.
      /// </summary>
      IHarnessDesign _Design;
      /// <summary>
      /// FirstItem.Removers holds, per layer, the ids already removed. Lookups here skip anything
      /// found there, and SumSameAttrTube adds merged tubes to the Others layer.
      /// </summary>
      Lemonade.Pair<RemoveFigureContainer, PartNumberDesingOutput> _OutPutDgn;
      WireSubListMidOutput _Wsmo;
      /// <summary>
      /// Ids of tubes absorbed into a standard tube by this instance. The key and the value are
      /// both the tube id.
      /// </summary>
      Dictionary<string, string> _DeleteFigureIds;
      /// <summary>
      /// Shared with the caller: the key is partNumber + "|" + tube id and the value is a
      /// whole-number width. SetTubeWidth fills it and SetCalcWidth raises entries to a common
      /// value.
      /// </summary>
      Dictionary<string, int> _ViewTubeData;
      /// <summary>
      /// Per part number, maps a standard tube id to its accumulated merged length. A tube that is
      /// a key here is never absorbed into another chain.
      /// </summary>
      Dictionary<string, Dictionary<string, double>> _SumTubeDic;
      /// <summary>
      /// Per part number, maps a standard tube id to the ids appended to it each time a neighbour
      /// is joined.
      /// </summary>
      Dictionary<string, Dictionary<string, List<string>>> _TubeDicBySum;
      /// <summary>
      /// Library entries looked up by an assignment's Alias, giving its Specifications and SubType.
      /// </summary>
      Dictionary<string, Tube> _TubeDic;
      IHarnessItemContainer _Pas;
      IHarnessItemContainer _Tps;
      IDictionary<string, IOneToOneRelation> _Otos;
      string _PartNumber;
      /// <summary>
      /// Ids collected by a chain walk once it stops. CanSumTube ignores them as candidates, so a
      /// finished chain is not extended again.
      /// </summary>
      List<string> _finishTubeIds;

      /// <summary>
      /// CombineTube 인스턴스를 생성하는 생성자
      /// </summary>
      /// <param name="currDesign">[IHarnessDesign] [ref] 현재 작업중인 하니스 도면</param>
      /// <param name="outPutDgn">[RemoveFigureContainer] 제거할 객체를 담고 있는 RemoveFigureContainer 인스턴스</param>
      /// <param name="tubeDic">[Dictionary<string, Tube>] 자재(자재아이디(key), Tube객체(value)) 정보를 담고 있는 Dictionary</param>
      /// <param name="partNumber">[string] 파트넘버(품번)</param>
      /// <param name="wsmo">[WireSubListMidOutput] 품번별 중간 집계 리스트 결과를 담고 있는 WireSubListMidOutput정보를 담고 있는 클래스</param>
      /// <param name="viewTubeData">[Dictionary<string, int>] Tube Size 옵션 값 정보가 없을 시 튜브객체 및( 화면에 출력되는 값)정보를 담는 Dictionary (key)PartNumber + "|" + tube.Id : (Value)Size </param>
      /// <param name="sumTubeDic">[Dictionary<string, Dictionary<string, double>>] (key)partNumber : (value)Dictionary( key : 표준 자재 Id, value : 표준 자재 Lenth)</param>
      /// <param name="tubeDicBySum">[Dictionary<string, Dictionary<string, List<string>>>] (key)partNumber : (value)Dictionary( key : 표준 자재 Id, value : Id List (합침 기준이 된 표준 객재에 합쳐진 자재의 Id List))</param>
      public CombineTube(IHarnessDesign currDesign, Lemonade.Pair<RemoveFigureContainer, PartNumberDesingOutput> outPutDgn,
         Dictionary<string, Tube> tubeDic, string partNumber, WireSubListMidOutput wsmo, Dictionary<string, int> viewTubeData,
         Dictionary<string, Dictionary<string, double>> sumTubeDic, Dictionary<string, Dictionary<string, List<string>>> tubeDicBySum)
      {
         // The dictionaries are kept by reference, so every change this class makes to the view,
         // sum and merge tables is visible to the caller.
         _Design = currDesign;
         _OutPutDgn = outPutDgn;
         _PartNumber = partNumber;
         _Wsmo = wsmo;
         _DeleteFigureIds = new Dictionary<string, string>();
         _ViewTubeData = viewTubeData;
         _SumTubeDic = sumTubeDic;
         _TubeDicBySum = tubeDicBySum;
         _TubeDic = tubeDic;
         // These containers are read once here, so if the design's Document is later replaced,
         // this instance keeps using the old containers.
         _Pas = _Design.Document.PartAssignments;
         _Tps = _Design.Document.Topologies;
         _Otos = _Design.RelationContainer.OneToOneRelations;
         _finishTubeIds = new List<string>();
      }


      /// <summary>
      /// Tube객체(Segment 객체에 설정된 자재명이 Tube)객체의 두께 정보(사이즈 옵션에 따라 사이즈 정보를 자재 라이브러에서 정보를 가져와 설정)불러와 객체에 설정하는 메서드
      /// </summary>
      /// <param name="libErrMap">[ref] 자재 사이즈 정보가 적절하지 못할시에 에러정보를 담고 있는 객체 (key) : 튜브 객체 아이디, (value) : 라이브러리 에러 정보를 담는 객체</param>
      public void SetTubeWidth(Dictionary<string, LibErrInfo> libErrMap)
      {
         // Only figures on the Others layer are examined, so a tube not drawn there gets no width.
         IEnumerable<IFigure> figures = _Design.Presentor.FigureContainer.GetLayer(HarnessLayerType.Others.ToString()).Figures;
         Dictionary<string, SegmentContainCicuitInfo> scciMap = _Wsmo.SegmentContainCircuitInfoMap;
         double diff = double.MaxValue;
         double width = 0.0;

         // Resolves each live tube figure to its assignment, its parent segment through the
         // one-to-one relation, and its library specs and subtype by Alias. An unknown Alias gives
         // an empty list and "", and a segment without circuit info gives diameter 0.0.
         var items = (from f in figures.AsParallel().Where(f => _OutPutDgn.FirstItem.Removers[HarnessLayerType.Others].ContainsKey(f.UniqueName) == false).Where(f => f.Category == (int)WiringSystem.Model.ItemCategory.TubeAssignment)
                      select new
                     {
                        TubeModel = (TubeAssignment)_Pas.FindItem<TubeAssignment>(f.UniqueName),
                        Id = ((TubeAssignment)_Pas.FindItem<TubeAssignment>(f.UniqueName)).Id,
                        Segment = _Tps.FindItem<Segment>(((IOneToOneRelation)_Otos[((TubeAssignment)_Pas.FindItem<TubeAssignment>(f.UniqueName)).Id]).ParentRelationId),
                        NodeId = _Tps.FindItem<Segment>(((IOneToOneRelation)_Otos[((TubeAssignment)_Pas.FindItem<TubeAssignment>(f.UniqueName)).Id]).ParentRelationId).StartNodeId,
                        EndNodeId = _Tps.FindItem<Segment>(((IOneToOneRelation)_Otos[((TubeAssignment)_Pas.FindItem<TubeAssignment>(f.UniqueName)).Id]).ParentRelationId).EndNodeId,
                        TubeSpecs = _TubeDic.ContainsKey(((TubeAssignment)_Pas.FindItem<TubeAssignment>(f.UniqueName)).Alias) ? _TubeDic[((TubeAssignment)_Pas.FindItem<TubeAssignment>(f.UniqueName)).Alias].Specifications : new List<TubeSpec>(),
                        TubeSegmentContainCicuitInfo = scciMap.ContainsKey(_Tps.FindItem<Segment>(((IOneToOneRelation)_Otos[((TubeAssignment)_Pas.FindItem<TubeAssignment>(f.UniqueName)).Id]).ParentRelationId).Id) ? scciMap[_Tps.FindItem<Segment>(((IOneToOneRelation)_Otos[((TubeAssignment)_Pas.FindItem<TubeAssignment>(f.UniqueName)).Id]).ParentRelationId).Id] : null,
                        TubeSegDiameter = scciMap.ContainsKey(_Tps.FindItem<Segment>(((IOneToOneRelation)_Otos[((TubeAssignment)_Pas.FindItem<TubeAssignment>(f.UniqueName)).Id]).ParentRelationId).Id) ? scciMap[_Tps.FindItem<Segment>(((IOneToOneRelation)_Otos[((TubeAssignment)_Pas.FindItem<TubeAssignment>(f.UniqueName)).Id]).ParentRelationId).Id].SegmentDiameter : 0.0,
                        TubeAssignmentTypeCode = _TubeDic.ContainsKey(((TubeAssignment)_Pas.FindItem<TubeAssignment>(f.UniqueName)).Alias) ? _TubeDic[((TubeAssignment)_Pas.FindItem<TubeAssignment>(f.UniqueName)).Alias].SubType : ""
                     });

         double calcDiameter = 0.0;
         // ToList runs the parallel query, and ordering by tube Id makes the processing order, and
         // so the order of error entries, independent of thread scheduling.
         foreach (var i in items.ToList().OrderBy(c => c.TubeModel.Id))
         {
            // Reset for each tube so that the previous tube's best match cannot carry over.
            width = 0.0;
            diff = double.MaxValue;

            // Subtypes other than PAD and RAYFLEX use the segment diameter unchanged.
            calcDiameter = i.TubeSegDiameter;


            if (i.TubeAssignmentTypeCode.Equals("PAD"))
            {
               if( ((TubeAssignment)i.TubeModel).Alias.Equals("VS") || ((TubeAssignment)i.TubeModel).Alias.Equals("VD"))
               {
                  // The cast truncates the rounded value: diameter 10 gives 10π + 40 = 71.42,
                  // which rounds to 71.4 and then becomes 71.
                  calcDiameter = (int)Math.Round(i.TubeSegDiameter * Math.PI + 40, 1);
               }
               else
               {
                  // Diameter 16 gives 16 × 3.75 + 8.5 = 68.5, so 68. Diameter 10 gives 10π + 15 =
                  // 46.42, so 46.
                  if (i.TubeSegDiameter > 12.0)
                     calcDiameter = (int)Math.Round(i.TubeSegDiameter * 3.75 + 8.5, 1);
                  else
                     calcDiameter = (int)Math.Round(i.TubeSegDiameter * Math.PI + 15, 1);
               
               }
            }
            else if(i.TubeAssignmentTypeCode.Equals("RAYFLEX"))
               calcDiameter = (int)Math.Round(i.TubeSegDiameter * Math.PI / 2, 1);

            // maxiValue holds the lower bound (the fixed Width if positive, else
            // WidthRange.Minimum) and miniValue the upper bound. When Width is fixed, both equal
            // it.
            double maxiValue = (((TubeAssignment)(i.TubeModel)).Width > 0.0 ? (((TubeAssignment)(i.TubeModel)).Width) : (((TubeAssignment)(i.TubeModel)).WidthRange.Minimum));
            double miniValue = (((TubeAssignment)(i.TubeModel)).Width > 0.0 ? (((TubeAssignment)(i.TubeModel)).Width) : (((TubeAssignment)(i.TubeModel)).WidthRange.Maximum));

            // The range is usable only when neither bound is the double.MinValue/MaxValue sentinel
            // and neither is zero.
            bool isMinMaxValue = false;
            if (maxiValue != double.MinValue && miniValue != double.MaxValue && maxiValue != 0 && miniValue != 0)
               isMinMaxValue = true;

            // Only specs at least as large as the required diameter qualify, and the loop keeps
            // the smallest; on equal sizes the first one wins. Specs 40, 50 and 60 with diameter
            // 46 give 50. This lazy query is enumerated again by Count() below.
            IEnumerable<TubeSpec> selectedSpecs = i.TubeSpecs.Where(ts => ts.Size >= calcDiameter);
            foreach (TubeSpec spec in selectedSpecs)
            {
               if (Abs(spec.Size - calcDiameter) < diff)
               {
                  diff = Abs(spec.Size - calcDiameter);
                  width = spec.Size;
               }
            }
            // A found size is clamped into the range, and a positive fixed Width then overrides
            // it. With no qualifying spec the diameter decides: with range 30~60, diameter 70
            // gives 60 and diameter 20 gives 30, while a diameter inside the range leaves 0.
            if (isMinMaxValue == true)
            {
               if (width > 0)
               {
                  if (width < maxiValue)
                     width = maxiValue;
                  if (width > miniValue)
                     width = miniValue;
               }
               if (((TubeAssignment)(i.TubeModel)).Width > 0)
                  width = ((TubeAssignment)(i.TubeModel)).Width;
               if (selectedSpecs.Count() == 0 && width == 0)
               {
                  if (calcDiameter < maxiValue)
                     width = maxiValue;
                  if (calcDiameter > miniValue)
                     width = miniValue;
               }
            }

            // Zero means no usable size. Each error key is recorded once, and an existing entry is
            // kept.
            if (width == 0)
            {
               if (isMinMaxValue == true)
               {
                  // Keyed by tube Id, with the range and the diameter formatted to two decimals.
                  if (!libErrMap.ContainsKey(((TubeAssignment)(i.TubeModel)).Id))
                  {
                     LibErrInfo libErr = new LibErrInfo(LibType.TubeSpecSize,
                                                        ((TubeAssignment)(i.TubeModel)).Description + " 사이즈범위 : " + maxiValue.ToString() + "~" + miniValue.ToString() +
                                                        ", 세그먼트 직경 :" + string.Format("{0,0:0.00}", calcDiameter), "조건을 만족하는 자재를 찾을 수 없습니다.", _PartNumber);
                     libErrMap.Add(((TubeAssignment)(i.TubeModel)).Id, libErr);
                  }
               }
               else
               {
                  // With no library specs at all the key is the Description, so tubes sharing a
                  // description report only once.
                  if (i.TubeSpecs.Count == 0)
                  {
                     if (!libErrMap.ContainsKey(((TubeAssignment)(i.TubeModel)).Description))
                     {
                        LibErrInfo libErr = new LibErrInfo(LibType.TubeSpecSize,
                                                        ((TubeAssignment)(i.TubeModel)).Description,
                                                       "조건을 만족하는 자재를 찾을 수 없습니다.", _PartNumber);
                        libErrMap.Add(((TubeAssignment)(i.TubeModel)).Description, libErr);
                     }
                  }
                  else
                  {
                     // Specs exist but none gave a size: the error is logged and the largest spec
                     // size is still used, so the tube gets a nonzero width.
                     if (!libErrMap.ContainsKey(((TubeAssignment)(i.TubeModel)).Id))
                     {
                        LibErrInfo libErr = new LibErrInfo(LibType.TubeSpecSize,
                                                         ((TubeAssignment)(i.TubeModel)).Description + " 최대 값 : " + i.TubeSpecs.Max(c => c.Size) + ", 세그먼트 직경 :" + string.Format("{0,0:0.00}", calcDiameter), "조건을 만족하는 자재를 찾을 수 없습니다.", _PartNumber);
                        libErrMap.Add(((TubeAssignment)(i.TubeModel)).Id, libErr);
                     }
                     width = i.TubeSpecs.Max(c => c.Size);
                  }
               }
            }
            // The first width stored for a key wins, and an entry from an earlier call is never
            // overwritten.
            if (_ViewTubeData.ContainsKey(_PartNumber + "|" + ((TubeAssignment)(i.TubeModel)).Id)) continue;

            // Convert.ToInt32 rounds half to even: 50.5 becomes 50 and 51.5 becomes 52.
            _ViewTubeData.Add(_PartNumber + "|" + ((TubeAssignment)(i.TubeModel)).Id, Convert.ToInt32(width));
         }
      }

      /// <summary>
      /// Tube 객체(Segment 객체에 설정된 자재명이 Tube) 정보 중 공통되는 속성 정보( 튜브타입(TubeTypeCode), 탭칭타입코드(TappingTypeCode), 탭칭메서드코드(TappingMethodCode))를 기준으로 기늘 합산(Sum)하고 합쳐진 튜브정보를 Segment 객체에서 제거하고 연결을 변경해주는 메서드
      /// </summary>
      /// <param name="libErrMap">[ref] 자재 정보 옵션(length, MinMax)등에 따라 라이브러리 에러 정보를 담는 인스턴스</param>
      public Dictionary<string, string> SumSameAttrTube(Dictionary<string, LibErrInfo> libErrMap)
      {
         // ToList takes a snapshot before the remover is extended below, so new removals do not
         // change this loop.
         IEnumerable<TubeAssignment> tubeModels = _Pas.GetItems<TubeAssignment>().Where(t => _OutPutDgn.FirstItem.Removers[HarnessLayerType.Others].ContainsKey(t.Id) == false).ToList();
         Dictionary<string, string> remover = _OutPutDgn.FirstItem.Removers[HarnessLayerType.Others];
         IRelationContainer rc = _Design.RelationContainer;

         foreach (TubeAssignment ta in tubeModels)
         {
            // A tube already absorbed into an earlier chain does not start a chain of its own.
            if (_DeleteFigureIds.ContainsKey(ta.Id)) continue;

            if (!rc.OneToOneRelations.ContainsKey(ta.Id)) continue;
            Segment s = _Tps.FindItem<Segment>(rc.OneToOneRelations[ta.Id].ParentRelationId);
            // Each remaining tube becomes the standard for a walk from both ends of its own
            // segment.
            ExcuteTubeSum(s, _PartNumber, ta.Id);
         }

         // Merged tubes are marked removed on the Others layer, so every filter that reads these
         // removers skips them from now on.
         foreach (KeyValuePair<string, string> pair in _DeleteFigureIds)
         {
            if (!remover.ContainsKey(pair.Key)) remover.Add(pair.Key, pair.Value);
         }


         // Values are reassigned inside this loop, so it iterates a copied key list rather than
         // the dictionary itself.
         foreach (string psKey in new List<string>(_SumTubeDic[_PartNumber].Keys))
         {
            bool calcPad = true;
            TubeAssignment fstStdTmd = _Pas.FindItem<TubeAssignment>(psKey);
            // The sum is rounded down to tens only when neither the standard nor any tube merged
            // into it has notRoundDown set or a user-entered Length. For example, 347 becomes 340,
            // or 347 otherwise.
            if (fstStdTmd.notRoundDown == true || fstStdTmd.Length != 0) calcPad = false;
            // Needs an entry here for every sum key; CalculateDirectionTubes adds the two
            // together.
            foreach (string tubeId in _TubeDicBySum[_PartNumber][psKey])
            {
               TubeAssignment stdTmd = _Pas.FindItem<TubeAssignment>(tubeId);
               if (stdTmd.notRoundDown == true || stdTmd.Length != 0) calcPad = false;
            }
            if (calcPad == true)
               _SumTubeDic[_PartNumber][psKey] = Convert.ToInt32(Math.Floor(_SumTubeDic[_PartNumber][psKey] / 10) * 10);
            else
               _SumTubeDic[_PartNumber][psKey] = Convert.ToInt32(Math.Floor(_SumTubeDic[_PartNumber][psKey]));
         }

         // Returns the field itself, which holds the same ids just copied into the remover.
         return _DeleteFigureIds;
      }

      /// <summary>
      /// Walks from the start node, then from the end node, sharing the id list and the user-length
      /// flag. The second walk finds the standard already in the sum table, so it only adds
      /// neighbour lengths.
      /// </summary>
      private List<string> ExcuteTubeSum(Segment s, string PartNumber, string StandardTubeId)
      {
         List<string> sumTubeIdList = new List<string>();
         bool isUserInputLen = false;

         Node node = _Tps.FindItem<Node>(s.StartNodeId);
         CalculateDirectionTubes(node, PartNumber, StandardTubeId, StandardTubeId, sumTubeIdList, false, ref isUserInputLen);

         node = _Tps.FindItem<Node>(s.EndNodeId);
         CalculateDirectionTubes(node, PartNumber, StandardTubeId, StandardTubeId, sumTubeIdList, false, ref isUserInputLen);

         return sumTubeIdList;
      }

      /// <summary>
      /// Recursive step. It checks whether the current chain tube can join the tube on the other
      /// segment at this node, absorbs that neighbour into the standard, and then continues from
      /// the far node of the neighbour's segment. Recursion depth grows with chain length.
      /// </summary>
      private void CalculateDirectionTubes(Node node, string PartNumber, string StandardTubeId, string RcvNextStandardTubeId, List<string> sumTubeIdList, bool isRecursive,
                                           ref bool isUserInputLen)
      {
         string nodeId = node.Id;
         Segment seg1st = null;
         Segment seg2nd = null;
         TubeAssignment tbmd1st = null;
         TubeAssignment tbmd2nd = null;
         IRelationContainer rc = _Design.RelationContainer;
         // On the first call the chain tube is the standard itself.
         string rcvNextStandard = isRecursive ? RcvNextStandardTubeId : StandardTubeId;
         // When the chain cannot extend here, every id collected so far is marked finished so that
         // CanSumTube never offers it again.
         if (!CanSumTube(node, PartNumber, rcvNextStandard, ref seg1st, ref seg2nd, ref tbmd1st, ref tbmd2nd))
         {
            _finishTubeIds.AddRange(sumTubeIdList);
            return;
         }
         
         double calcLen1 = 0.0;
         double calcLen2 = 0.0;

         // CanSumTube sets tbmd1st to the chain tube and tbmd2nd to its neighbour. A user-entered
         // length takes precedence over the segment length.
         if (tbmd1st.Length != 0)
         {
            isUserInputLen = true;
            calcLen1 = tbmd1st.Length;
         }
         else
         {
            double curLen = 0.0;
            // The segment length comes from properties whose annotation is not removed. The last
            // such property wins, and the length is 0 if there is none.
            foreach (SegmentProperty sp in _Tps.FindItem<Segment>(seg1st.Id).Properties.Where(prop => _OutPutDgn.FirstItem.Removers[HarnessLayerType.Annotation].ContainsKey(prop.VirtualLength.AnnotationId) == false))
               curLen = sp.VirtualLength.Value.Component;

            calcLen1 = curLen;
         }

         if (tbmd2nd.Length != 0)
         {
            isUserInputLen = true;
            calcLen2 = tbmd2nd.Length;
         }
         else
         {
            double curLen = 0.0;
            foreach (SegmentProperty sp in _Tps.FindItem<Segment>(seg2nd.Id).Properties.Where(prop => _OutPutDgn.FirstItem.Removers[HarnessLayerType.Annotation].ContainsKey(prop.VirtualLength.AnnotationId) == false))
               curLen = sp.VirtualLength.Value.Component;

            calcLen2 = curLen;
         }
         

         // Floors the combined length, so 120.4 + 80.9 gives 201. It is used only when the
         // standard gets its first sum entry.
         int maxLen = Convert.ToInt32(Math.Floor(calcLen1 + calcLen2));
         Dictionary<string, double> psSumLen = _SumTubeDic[PartNumber];
         Dictionary<string, List<string>> tubeInfoSum = _TubeDicBySum[PartNumber];

         // The standard already has a sum, so only the neighbour's length is added.
         if (psSumLen.ContainsKey(StandardTubeId))
         {
            double sumLen = 0.0;
            if (RcvNextStandardTubeId.Equals(tbmd1st.Id))
            {
               // If the neighbour was already deleted, sumLen stays 0 so that its length is not
               // counted twice.
               if (!_DeleteFigureIds.ContainsKey(tbmd2nd.Id))
               {
                  sumLen = calcLen2;
                  _DeleteFigureIds.Add(tbmd2nd.Id, tbmd2nd.Id);
                  sumTubeIdList.Add(tbmd2nd.Id);
               }
               if (tubeInfoSum.ContainsKey(StandardTubeId)) tubeInfoSum[StandardTubeId].Add(tbmd2nd.Id);
               else tubeInfoSum.Add(StandardTubeId, new List<string>() { tbmd2nd.Id });

            }
            else
            {

               if (!_DeleteFigureIds.ContainsKey(tbmd1st.Id))
               {
                  sumLen = calcLen1;
                  _DeleteFigureIds.Add(tbmd1st.Id, tbmd1st.Id);
                  sumTubeIdList.Add(tbmd1st.Id);
               }
               if (tubeInfoSum.ContainsKey(StandardTubeId)) tubeInfoSum[StandardTubeId].Add(tbmd1st.Id);
               else tubeInfoSum.Add(StandardTubeId, new List<string>() { tbmd1st.Id });

            }
            // For example, a sum of 200 plus a neighbour of 150.6 gives 350.
            psSumLen[StandardTubeId] += Convert.ToInt32(Math.Floor(sumLen));
         }
         else
         {
            // First merge for this standard: both the standard and the neighbour go into the id
            // list, and the sum starts at their combined floored length.
            string toBeRmvedTube = tbmd1st.Id.Equals(StandardTubeId) ? tbmd2nd.Id : tbmd1st.Id;
            if (!_DeleteFigureIds.ContainsKey(toBeRmvedTube))
            {
               _DeleteFigureIds.Add(toBeRmvedTube, toBeRmvedTube);
               sumTubeIdList.Add(StandardTubeId);
               sumTubeIdList.Add(toBeRmvedTube);
               psSumLen.Add(StandardTubeId, maxLen);
            }
            if (tubeInfoSum.ContainsKey(StandardTubeId)) tubeInfoSum[StandardTubeId].Add(toBeRmvedTube);
            else tubeInfoSum.Add(StandardTubeId, new List<string>() { toBeRmvedTube });
         }

         //다음 튜브를 찾는다.
         string nextStandardTubeId = "";
         // The next chain tube is the tube just absorbed.
         if (!isRecursive) nextStandardTubeId = tbmd1st.Id.Equals(StandardTubeId) ? tbmd2nd.Id : tbmd1st.Id;
         else nextStandardTubeId = tbmd1st.Id.Equals(RcvNextStandardTubeId) ? tbmd2nd.Id : tbmd1st.Id;
         Segment seg = _Tps.FindItem<Segment>(((IOneToOneRelation)rc.OneToOneRelations[nextStandardTubeId]).ParentRelationId);

         // Continuing from the segment end that is not the current node keeps the walk moving away
         // from where it came.
         string tmpNodeId = seg.StartNodeId.Equals(nodeId) ? seg.EndNodeId : seg.StartNodeId;
         Node tmpNode = _Tps.FindItem<Node>(tmpNodeId);

         // The same standard is passed on, so every length along the chain accumulates under it.
         CalculateDirectionTubes(tmpNode, PartNumber, StandardTubeId, nextStandardTubeId, sumTubeIdList, true, ref isUserInputLen);
      }

      /// <summary>
      /// Decides whether chain tube tubeId can be joined at this node to a tube on another segment.
      /// On success it fills the ref arguments with the chain tube and its segment first and the
      /// neighbour second, and it may widen both view widths.
      /// </summary>
      private bool CanSumTube(Node node, string partNumber, string tubeId, ref Segment fstSeg, ref Segment secSeg, ref TubeAssignment fstTubeMd, ref TubeAssignment secTubeMd)
      {
         int countRmverSeg = 0;
         List<TubeAssignment> sameParentIdByTube = new List<TubeAssignment>();

         // Removed segments are counted so that the node degree below uses only live segments.
         foreach (SegmentAttachInfo info in node.ConnectedSegments)
         {
            if (_OutPutDgn.FirstItem.Removers[HarnessLayerType.Segment].ContainsKey(info.SegmentId))
            {
               countRmverSeg += 1; ;
               continue;
            }
            Segment s = _Tps.FindItem<Segment>(info.SegmentId);
            IEnumerable<AssignmentInfo> foundAssignments =
               s.Assignments.Where(a => a.Category == (int)WiringSystem.Model.ItemCategory.TubeAssignment).Where(a => _OutPutDgn.FirstItem.Removers[HarnessLayerType.Others].ContainsKey(a.Id) == false);
            
            
            foreach (AssignmentInfo a in foundAssignments)
            {
               // Standard and finished tubes are not candidates. Ids that fail to resolve are
               // written to the console and skipped.
               if (_SumTubeDic[partNumber].ContainsKey(a.Id) || _finishTubeIds.Contains(a.Id)) continue;
               TubeAssignment tubeResult = _Pas.FindItem<TubeAssignment>(a.Id);
               if(!(tubeResult is null))
                  sameParentIdByTube.Add(tubeResult);
               else
               System.Console.WriteLine("TUBE MODEL NULL ==================> {0}", s.Assignments.FirstOrDefault(t => t.Category == (int)WiringSystem.Model.ItemCategory.TubeAssignment).Id);
            }
         }
         int count = node.ConnectedSegments.Count - countRmverSeg;
         // Only a pass-through node with exactly two live segments can join tubes, so branches and
         // ends stop the walk.
         if (count != 2) return false;

         int tubeCount = sameParentIdByTube.Count;
         if (tubeCount == 0) return false;

         TubeAssignment curPairTube = _Pas.FindItem<TubeAssignment>(tubeId);
         if (curPairTube == null) return false;

         string parentSegId = ((IOneToOneRelation)_Otos[curPairTube.Id]).ParentRelationId;
         // Candidates exclude the chain tube itself and any removed tube.
         List<TubeAssignment> targetTubes = sameParentIdByTube.FindAll(c => c.Id != tubeId && !_OutPutDgn.FirstItem.Removers[HarnessLayerType.Others].ContainsKey(c.Id));

         foreach (TubeAssignment targetTube in targetTubes)
         {
            string targetParentSegId = ((IOneToOneRelation)_Otos[targetTube.Id]).ParentRelationId;

            // Takes the first candidate, in connected-segment order, that has the same alias,
            // tapping codes and IsBeforeClampping, sits on a different segment, and where neither
            // tube is NotCombine.
            if (curPairTube.Alias.Equals(targetTube.Alias) && parentSegId != targetParentSegId &&
                curPairTube.TappingTypeCode.Equals(targetTube.TappingTypeCode) && curPairTube.TappingMethodCode.Equals(targetTube.TappingMethodCode)
                 && curPairTube.NotCombine == false && targetTube.NotCombine == false && curPairTube.IsBeforeClampping == targetTube.IsBeforeClampping
                )
            {
               fstTubeMd = curPairTube;
               secTubeMd = targetTube;
               break;
            }
         }
         
         // The caller passes these in as null, so null here means no candidate matched.
         if (fstTubeMd == null || secTubeMd == null) return false;

         int fstTubeWidth = _ViewTubeData.ContainsKey(partNumber + "|" + fstTubeMd.Id) ? _ViewTubeData[partNumber + "|" + fstTubeMd.Id] : 0;
         int secTubeWidth = _ViewTubeData.ContainsKey(partNumber + "|" + secTubeMd.Id) ? _ViewTubeData[partNumber + "|" + secTubeMd.Id] : 0;

         // Rejects only when both the model Widths and the stored widths differ; a missing stored
         // width counts as 0. Model widths 0 and 0 pass even with stored widths 40 and 50.
         if (fstTubeMd.Width != secTubeMd.Width && fstTubeWidth != secTubeWidth) return false;

         Dictionary<string, double> psSumLen = _SumTubeDic[partNumber];
         // A tube that is already the standard of its own chain is never absorbed.
         if (psSumLen.ContainsKey(secTubeMd.Id)) return false;

         fstSeg = _Tps.FindItem<Segment>(parentSegId);
         secSeg = _Tps.FindItem<Segment>(((IOneToOneRelation)_Otos[secTubeMd.Id]).ParentRelationId);
         if (fstTubeMd.NotCombine == false && secTubeMd.NotCombine == false)
         {
            // The PAD test uses the first tube's library subtype when its alias is known,
            // otherwise the second tube's.
            if ((_TubeDic.ContainsKey(fstTubeMd.Alias)) ? (_TubeDic[fstTubeMd.Alias].SubType.Equals("PAD")) : (_TubeDic.ContainsKey(secTubeMd.Alias) && _TubeDic[secTubeMd.Alias].SubType.Equals("PAD")))
            {
               double fstTubeLength = 0.0;
               double secTubeLength = 0.0;

               // The standard uses its accumulated sum, so on the first step the limit covers the
               // whole merged length so far. Other tubes use their user length or their segment
               // length.
               if (psSumLen.ContainsKey(fstTubeMd.Id))
               {
                  fstTubeLength = psSumLen[fstTubeMd.Id];
               }
               else
               {
                  if (fstTubeMd.Length != 0)
                  {
                     fstTubeLength = fstTubeMd.Length;
                  }
                  else
                  {
                     foreach (SegmentProperty sp in _Tps.FindItem<Segment>(fstSeg.Id).Properties.Where(prop => _OutPutDgn.FirstItem.Removers[HarnessLayerType.Annotation].ContainsKey(prop.VirtualLength.AnnotationId) == false))
                        fstTubeLength = sp.VirtualLength.Value.Component;
                  }
               }

               if (psSumLen.ContainsKey(secTubeMd.Id))
               {
                  secTubeLength = psSumLen[secTubeMd.Id];
               }
               else
               {
                  if (secTubeMd.Length != 0)
                  {
                     secTubeLength = secTubeMd.Length;
                  }
                  else
                  {
                     foreach (SegmentProperty sp in _Tps.FindItem<Segment>(secSeg.Id).Properties.Where(prop => _OutPutDgn.FirstItem.Removers[HarnessLayerType.Annotation].ContainsKey(prop.VirtualLength.AnnotationId) == false))
                        secTubeLength = sp.VirtualLength.Value.Component;
                  }
               }

               // A combined length of 700 or more stops the merge: 400 + 300 is rejected and 400 +
               // 299.9 is allowed.
               if ((fstTubeLength + secTubeLength) >= 700.0) return false;
               SetCalcWidth(partNumber, fstTubeMd, secTubeMd);
               return true;
            }
            SetCalcWidth(partNumber, fstTubeMd, secTubeMd);
            return true;
         }
         return false;
      }

      /// <summary>
      /// Gives both tubes the larger stored width, so 40 and 50 become 50 and 50. A tube without an
      /// entry counts as 0 and gets no entry added.
      /// </summary>
      private void SetCalcWidth(string partNumber, TubeAssignment fstTubeMd, TubeAssignment secTubeMd)
      {
         int fstTubeWidth = _ViewTubeData.ContainsKey(partNumber + "|" + fstTubeMd.Id) ? _ViewTubeData[partNumber + "|" + fstTubeMd.Id] : 0;
         int secTubeWidth = _ViewTubeData.ContainsKey(partNumber + "|" + secTubeMd.Id) ? _ViewTubeData[partNumber + "|" + secTubeMd.Id] : 0;
         int resultWidth = fstTubeWidth > secTubeWidth ? fstTubeWidth : secTubeWidth;

         if (_ViewTubeData.ContainsKey(partNumber + "|" + fstTubeMd.Id))
         {
            _ViewTubeData[partNumber + "|" + fstTubeMd.Id] = resultWidth;
         }

         if (_ViewTubeData.ContainsKey(partNumber + "|" + secTubeMd.Id))
         {
            _ViewTubeData[partNumber + "|" + secTubeMd.Id] = resultWidth;
         }
      }

      /// <summary>
      /// Absolute value, used for the distance between a spec size and the required diameter.
      /// </summary>
      private double Abs(double diff)
      {
         return diff < 0 ? -diff : diff;
      }

   }
}
