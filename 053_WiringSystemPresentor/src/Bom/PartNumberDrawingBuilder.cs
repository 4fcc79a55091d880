// using AppResource; (no file declares this namespace)
using Lemonade;
using ZenbeNex;
// using ZenbeNex.Flow; (no file declares this namespace)
using ZenbeNex.Kernel;
using Lemonade.Core;
using Lemonade.Mathmatics;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using WiringSystem.Model;
using System;
// using WiringSystem.Model.ConnectorCatalog; (no file declares this namespace)
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Model.PartExtensions; (no file declares this namespace)
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Report.Data;
using WiringSystem.Presentor.Report.Processor;
// using WiringSystem.Presentor.Utility; (no file declares this namespace)
using MongoDB.Bson;
using System.Windows.Forms;
// using WiringSystem.Model.Service; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
// using Lemonade.Utility.File; (no file declares this namespace)

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Builds a drawing for one part number out of a harness design and returns it as a new design.
    /// Build copies the source design's document and relations into the static copyDesign and
    /// creates a fresh design on an off-screen CadControl. Gen then runs PartDesignGenerator to
    /// learn which figures and ids the part number removes, and GetSegmentDiameter routes circuits
    /// to size segments for CombineTube. Build copies the surviving layer and template figures,
    /// deletes the removed ones, and adds tube, rework-key and option labels. The static fields are
    /// assigned inside Build and read by the private helpers, so those helpers depend on Build
    /// having set them first; the remaining types are small result, error-code, cavity and message
    /// holders.
    /// </summary>
    public class PartNumberDrawingBuilder
    {
        /// <summary>
        /// Revision of the design being built; its PartList, WireList, Id and ManufacturingRevision
        /// feed part lookup, circuit routing and the part-number title text.
        /// </summary>
        private static Revision mRevision; 
        /// <summary>
        /// Working design assembled in Build from Copy() of the source containers; helpers read
        /// topology and relations from here, and its Document object also becomes pnDesign's
        /// Document.
        /// </summary>
        private static IHarnessDesign copyDesign;
        /// <summary>
        /// Segment figures to redraw, keyed by figure unique name; Gen replaces this with the
        /// generator's dictionary, and Build later deletes each key from the segment layer and adds
        /// the stored figure.
        /// </summary>
        private static Dictionary<string, IFigure> m_ReDrawSegFigDic;

        /// <summary>
        /// Returns null when mPartNumber is not in the revision's part list, and nothing is drawn
        /// in that case. The tube helpers may add entries to libErrMap. The step order matters:
        /// segment diameters before tube sizing, tube sizing before tube labels, and figure copying
        /// before the removal pass.
        /// </summary>
        public static IHarnessDesign Build(string mPartNumber, IHarnessDesign mdesign, ref Dictionary<string, LibErrInfo> libErrMap)
        {
            // Forces a full collection and waits for finalizers before the build starts; the same
            // pair runs again just before returning.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            mRevision = HarnessProjectHelper.GetRevision(mdesign);

            // DesignCreator builds the new design on this control; it is shown and invalidated
            // before creation.
            CadControl m_harnessCad = new CadControl { Dock = DockStyle.Fill };
            m_harnessCad.Show();
            m_harnessCad.Invalidate();

            Dictionary<string, string> mLibErrorMap = new Dictionary<string, string>();

            // viewTubLength is keyed "partNumber|tubeAssignmentId" when AddTubeTextFigure reads
            // it. mSumTubeDic is keyed by part number, then by tube figure unique name.
            // CombineTube receives both and fills them.
            Dictionary<string, int> viewTubLength = new Dictionary<string, int>();
            Dictionary<string, Dictionary<string, double>> mSumTubeDic = new Dictionary<string, Dictionary<string, double>>();
            Dictionary<string, Dictionary<string, List<string>>> overlapedCircuitHangOnIdMap = new Dictionary<string, Dictionary<string, List<string>>>();

            m_ReDrawSegFigDic = new Dictionary<string, IFigure>();
            // Presentor is the same object as the source design's, so layers and default figures
            // are read from the original figure container, while the document and relations come
            // from copies.
            copyDesign = new HarnessDesign()
            {
                SheetInformation = new SheetInfo(mdesign.SheetInformation),
                Document = new HarnessDocument()
                {
                    Connectivities = mdesign.Document.Connectivities.Copy(),
                    PartAssignments = mdesign.Document.PartAssignments.Copy(),
                    Topologies = mdesign.Document.Topologies.Copy()
                },
                RelationContainer = mdesign.RelationContainer.Copy(),
                Presentor = mdesign.Presentor,
                Id = mdesign.Id
            };

            // The new design keeps its own figure container from DesignCreator but takes the
            // copied document and relations, so part-assignment edits made below go to
            // copyDesign.Document.
            IHarnessDesign pnDesign = new DesignCreator(m_harnessCad, mdesign.Id).Create();
            pnDesign.Document = copyDesign.Document;
            pnDesign.RelationContainer = copyDesign.RelationContainer;
            pnDesign.Presentor.FigureContainer.UnvisibleFigureIds = copyDesign.Presentor.FigureContainer.UnvisibleFigureIds;

            // The map holds at most one entry: PartNumberRemoveItemMap adds one only when the part
            // list contains mPartNumber.
            Dictionary<string, Pair<RemoveFigureContainer,PartNumberDesingOutput>> allOutputDesign = PartNumberRemoveItemMap(mPartNumber);

            if (!allOutputDesign.ContainsKey(mPartNumber)) return null;

            Pair<RemoveFigureContainer, PartNumberDesingOutput> outputDesign = allOutputDesign[mPartNumber];

            // Library tubes that have an alias are rebuilt into new Tube objects keyed by alias;
            // two tubes sharing an alias would make ToDictionary throw.
            Dictionary<string, Tube> tubeInfo = HarnessAppSettings.PartDB.Parts<Tube>().Where(tube => !string.IsNullOrEmpty(tube.Alias)).Select(tube => new { Alias = tube.Alias, TubePart = new Tube(tube.Id, tube.Specifications, tube.SubType, tube.Alias, tube.Description, tube.LineType, tube.MaterialCode, tube.Rotate, tube.Unit, tube.Weight) }).ToDictionary(unknown => unknown.Alias, unknown => unknown.TubePart);

            // The dictionaries are new, so these always add; they guarantee the inner dictionary
            // exists before CombineTube and AddTubeTextFigure index by part number.
            if (!mSumTubeDic.ContainsKey(mPartNumber)) mSumTubeDic.Add(mPartNumber, new Dictionary<string, double>());
            if (!overlapedCircuitHangOnIdMap.ContainsKey(mPartNumber)) overlapedCircuitHangOnIdMap.Add(mPartNumber, new Dictionary<string, List<string>>());

            // Must run before CombineTube, which takes its per-segment circuit output; it also
            // writes diameters onto copyDesign segments.
            var midOutput = GetSegmentDiameter(outputDesign);
            var tubeInfoCollector = new CombineTube(copyDesign, outputDesign, tubeInfo, mPartNumber, midOutput, viewTubLength, mSumTubeDic, overlapedCircuitHangOnIdMap);

            // Widths are set first, then tubes with the same attributes are summed;
            // AddTubeTextFigure later reads both results through viewTubLength and mSumTubeDic.
            tubeInfoCollector.SetTubeWidth(libErrMap);
            tubeInfoCollector.SumSameAttrTube(libErrMap);

            IFigureContainer newFc = pnDesign.Presentor.FigureContainer;

            IList<ILayer> nowLayers = copyDesign.Presentor.FigureContainer.Layers;
            // Receives the tube labels, the rework-key labels and the option text.
            ILayer annFigureLayer = newFc.GetLayer(HarnessLayerType.Annotation.ToString());

            // 파트 넘버에서 지워야 하는 도면요소를 제외하고 플레이스 홀더에 추가
            foreach (ILayer srclayer in nowLayers)
            {
                ILayer destLayer = newFc.GetLayer(srclayer.Name);

                HarnessLayerType layerType;
                // Layers whose names do not parse as HarnessLayerType are not copied at all. Each
                // parsed type is then used to index Removers, so Removers needs an entry for every
                // such layer.
                if (Enum.TryParse(srclayer.Name, out layerType))
                {
                    if (srclayer.Figures == null)
                        continue;

                    foreach (IFigure fig in srclayer.Figures)
                    {
                        // A removed tube also loses its TubeAssignment in the shared document. A
                        // kept tube gets its label before the figure itself is copied; the removal
                        // check below then applies to all other figures.
                        if (fig.Category == (int)ItemCategory.TubeAssignment)
                        {
                            if (outputDesign.FirstItem.Removers[layerType].ContainsKey(fig.UniqueName))
                            {
                                pnDesign.Document.PartAssignments.RemoveItem<TubeAssignment>(fig.UniqueName);
                                continue;
                            }

                            AddTubeTextFigure(fig, copyDesign, newFc, annFigureLayer, mPartNumber, outputDesign, viewTubLength, mSumTubeDic);
                        }

                        if (outputDesign.FirstItem.Removers[layerType].ContainsKey(fig.UniqueName))
                            continue;

                        // UniqueName and Category are reassigned on the copy so it keeps the ids
                        // that relations and Removers use.
                        IFigure copiedFig = fig.Copy();
                        copiedFig.UniqueName = fig.UniqueName;
                        copiedFig.Category = fig.Category;

                        // Figures tagged "Expression" or "OptionExpression" are dropped. Tube
                        // labels are rebuilt from the Expression note by AddTubeTextFigure, and
                        // the option text is added at the end.
                        if (fig.Tag != null)
                        {
                            if (fig.Tag.Equals("Expression") || fig.Tag.Equals("OptionExpression"))
                                continue;

                            destLayer.AddFigure(copiedFig);
                        }
                        else
                            destLayer.AddFigure(copiedFig);
                    }

                }

            }

            // 도면 요소 맞춤
            ILayer segLayer = AppHelper.GetLayer(pnDesign, HarnessLayerType.Segment);
            // Each listed segment figure is deleted by name and its redrawn version added, so the
            // layer holds only one figure per name.
            foreach (KeyValuePair<string, IFigure> pair in m_ReDrawSegFigDic)
            {
                segLayer.DeleteFigure(pair.Key);
                segLayer.AddFigure(pair.Value);
            }

            // 파트 넘버 이름 출력
            var pn = GetPartNumber(mRevision.PartList, mPartNumber);
            // Joins the enabled options of the first option set. Example: {A:true, B:false,
            // C:true} gives "Option : A C ". pn is not null here because the same lookup already
            // succeeded when building allOutputDesign.
            string keyString = pn.OptionFair[0].Where(opt => opt.Value).Aggregate("Option : ", (current, opt) => current + (opt.Key + " "));

            // Stays at the origin unless a template tagged exactly "Template_MFG" is copied; it
            // anchors the option text.
            PointD stdPosition = new PointD(0d, 0d);

            // 템플릿 도면 요소 복사
            IRelationContainer relCon = copyDesign.RelationContainer;
            // Default figures are added to the container itself rather than to a layer, and are
            // skipped when their parent relation id appears in any remover layer.
            foreach (IFigure fig in copyDesign.Presentor.FigureContainer.DefaultFigures)
            {
                // 넣어야 하는 것인지 체크
                if (relCon.OneToOneRelations.ContainsKey(fig.UniqueName))
                {
                    IOneToOneRelation rel = relCon.OneToOneRelations[fig.UniqueName];
                    string parentId = rel.ParentRelationId;

                    // parent id가 지워야 되는 리스트에 있으면 넣으면 안됨
                    if (outputDesign.FirstItem.Removers.Values.Any(r => r.ContainsKey(parentId)))
                        continue;
                }

                CompoundFigure f = fig as CompoundFigure;

                // 복합도면요소면 컴파운드 도면 요소 복사
                if (f != null)
                {
                    // Any tag containing "Template_MFG" is copied with its "P_NOText" text set to
                    // part number and manufacturing revision; for example, "ABC" and "B" give
                    // "ABC-B".
                    if (f.Tag != null && f.Tag.ToString().Contains("Template_MFG"))
                    {
                        var newFig = f.Copy() as CompoundFigure;

                        foreach (var fac in newFig.Figures.OfType<TextFigure>().Where(textFig => textFig.Tag != null))
                        {
                            if (fac.Tag.ToString().Equals("P_NOText"))
                                fac.Text = mPartNumber + "-" + mRevision.ManufacturingRevision;
                        }

                        newFig.UniqueName = fig.UniqueName;
                        newFc.AddFigure(newFig);

                        // Only the exact "Template_MFG" tag sets the anchor to its fit box's
                        // right-bottom corner, and the last such template wins.
                        if (f.Tag.ToString().Equals("Template_MFG")) stdPosition = new PointD(newFig.FitBox.Right, newFig.FitBox.Bottom);
                        continue;

                    }

                    // 복합 도면 요소 복사
                    var newFig2 = f.Copy();
                    newFig2.UniqueName = fig.UniqueName;
                    newFc.AddFigure(newFig2);

                }
                // 컴파운드 도면요소 아니면 그대로 복사
                else
                {
                    var copiedFig = fig.Copy();
                    copiedFig.UniqueName = fig.UniqueName;
                    newFc.AddFigure(copiedFig);
                }
            }

            // 파트넘버에서 지워지는 부분 위해서 이것과 같이 묶여서 삭제되어야 하는 도면 요소 재구성
            pnDesign.Document.Topologies = outputDesign.FirstItem.Design.Document.Topologies;
            BOMHelper.CleanPartnumberDrawing(pnDesign, outputDesign.SecondItem);

            // 파트 넘버에 따라서 지워야 하는 도면요소 삭제 
            foreach (var layer in outputDesign.FirstItem.Removers)
            {
                foreach (var removeFigPair in layer.Value)
                {
                    AppHelper.GetLayer(pnDesign, layer.Key).DeleteFigure(removeFigPair.Value);
                }
            }

            //Rowork Key
            var connAssigns = pnDesign.Document.PartAssignments.GetItems<ConnectorAssignment>();

            foreach (var connAssign in connAssigns)
            {
                var partID = connAssign.PartId;
                var connectorPart = HarnessAppSettings.PartDB.FindPart<ConnectorHousing>(partID);

                if (connectorPart == null)
                    continue;

                if (connectorPart.ReworkKeys.Count == 0)
                    continue;
 
                string _retString = "";
                foreach (var id in connectorPart.ReworkKeys.Where(key=>!string.IsNullOrEmpty(key)))
                {
                    if (string.IsNullOrEmpty(_retString))
                        _retString = id;
                    else
                        _retString = _retString + ", " + id;
                }
                
                if (string.IsNullOrEmpty(_retString))
                    continue;

                // A connector removed from this part number has no figure in the new container, so
                // it gets no label.
                var relatedConnector = newFc.FindFigure(connAssign.Id);

                if (relatedConnector == null)
                    continue;

                // The label is created at the origin, so the move vector below equals its target
                // position.
                var t_Fig = AnnoTextCreator.ReworkKey(pnDesign, new Lemonade.Mathmatics.PointD(0, 0), "R-Key : " + _retString);
                t_Fig.UniqueName = "R-Key" + connAssign.Id;

                // Aligns the label's left edge with the connector's left edge and offsets its
                // bottom from the connector's bottom by the label height.
                var seletedPosition = new Lemonade.Mathmatics.Vector2D(relatedConnector.FitBox.Left, relatedConnector.FitBox.Bottom - t_Fig.Height);

                t_Fig.Move(seletedPosition);

                annFigureLayer.AddFigure(t_Fig);

                // Links both ways: the label's relation names the connector as parent, and the
                // connector's own relation lists the label as an annotation. The indexer expects
                // the connector id to already have a one-to-one relation.
                var RelationContainer = pnDesign.RelationContainer;
                var R = new OneToOneRelation(t_Fig.UniqueName);
                R.ParentRelationId = connAssign.Id;
                RelationContainer.AddOneToOneRelation(R);

                var tempRelation = pnDesign.RelationContainer.OneToOneRelations[connAssign.Id];

                tempRelation.AddAnnotation(t_Fig.UniqueName);
            }

            TextFigure optionFig = AnnoTextCreator.ReworkKey(pnDesign, new Lemonade.Mathmatics.PointD(0, 0), keyString);

            // Moves the fit box so its left-bottom lands at stdPosition plus (5, 3). Example:
            // stdPosition (400, 20) puts the left edge at 405 and the bottom at 23 before
            // rotating.
            Vector2D offsetPt = new Vector2D(stdPosition.X - (optionFig.FitBox.Left - 5), stdPosition.Y - (optionFig.FitBox.Bottom - 3));
            optionFig.Move(offsetPt);
            // The name is set after RotateAt because the rotated figure it returns is the one
            // added below.
            optionFig = optionFig.RotateAt(90, stdPosition) as TextFigure;
            optionFig.UniqueName = "ptnOption";

            FigureItemUtil.SetTextBoundBoxes(optionFig, pnDesign.Presentor.View.ViewHandler);

            annFigureLayer.AddFigure(optionFig);

            GC.Collect();
            GC.WaitForPendingFinalizers();

            return pnDesign;
        }

        /// <summary>
        /// Works out which circuits pass through each segment of the part-number topology. It finds
        /// each circuit's end nodes, routes them with SubPathFinder, and records the circuits per
        /// segment. Failed routes are shown in a modal dialog titled with the part number, which
        /// Build waits on. Diameters are then written to copyDesign segments, leaving out the
        /// excepted wire names.
        /// </summary>
        private static WireSubListMidOutput GetSegmentDiameter(Pair<RemoveFigureContainer, PartNumberDesingOutput> outputDesign)
        {
            var type = ItemCategoryConverter.ToType(ItemCategory.CircuitReference);
            // Circuit-reference ids that this part number removes; the wire-name map and union
            // nodes are built with them.
            var allCircuitIdMap = outputDesign.SecondItem.RmvIdsFromType(type);

            var circCrefMap = BOMHelper.GetWireNameToCircuitReferenceIdsMap(copyDesign, allCircuitIdMap);
            var wireMap = BOMHelper.GetWireRecordMap(mRevision.WireList, mRevision.Id);
            var wiringReference = BOMHelper.GetWireReferenceInfo(copyDesign, mRevision.WireList, mRevision.Id, circCrefMap);

            // 회로의 시작과 끝 노드를 구한다.
            var errors = new List<WireConnectionError>();
            var circuitUnionMap = BOMHelper.GetCircuitUnionNodes(copyDesign, outputDesign.FirstItem.Design, outputDesign, wiringReference, circCrefMap, wireMap, errors);

            WireSubListHelper.AddSpecialCore(circuitUnionMap, wireMap, circCrefMap, wiringReference);

            // 각 회로들의 경로 구하기
            var partNumSegmentInfo = new WireSubListMidOutput();
            var pathFinder = new SubPathFinder(outputDesign.FirstItem.Design, copyDesign.RelationContainer);
            var errorList = new List<WireConnectionError>();

            foreach (var union in circuitUnionMap.Values)
            {
                // Circuits lacking either end node are skipped without an error entry.
                if (union.L.StickNode == null || union.R.StickNode == null)
                    continue;

                List<TopologyItem> wayPoint = pathFinder.Find(union);
                // A null route is recorded as an error, and the circuit adds nothing to any
                // segment.
                if (wayPoint == null)
                {
                    errorList.Add(new WireConnectionError(union.CircuitName, 2, "회로 경로생성 실패 - 다중경로"));
                    continue;
                }

                union.Path = pathFinder.ToSegmentMap(wayPoint);
                // An empty path is accepted only when both ends stick to the same node. Such a
                // circuit is still passed to AddCircuitsOnSegment with no segments, while
                // different nodes with no path are recorded as an error.
                if (union.Path.Count == 0)
                {
                    if (union.L.StickNode.Id != union.R.StickNode.Id)
                    {
                        errorList.Add(new WireConnectionError(union.CircuitName, 2, "회로 경로생성 실패"));
                        continue;
                    }
                }

                BOMHelper.AddCircuitsOnSegment(union.Data, union.Path, partNumSegmentInfo.SegmentContainCircuitInfoMap);
            }

            if (errorList.Count > 0)
            {
                WireConnectionErrorForm f = new WireConnectionErrorForm(errorList);
                f.Text = outputDesign.SecondItem.PartNumber;
                f.ShowDialog();
            }

            List<string> exceptWireNames = BOMHelper.GetExceptWireNames(mRevision.WireList);

            BOMHelper.AddSegmentDiameterOnSegment(copyDesign, exceptWireNames, partNumSegmentInfo.SegmentContainCircuitInfoMap,
                wireMap, outputDesign);
            return partNumSegmentInfo;
        }

        /// <summary>
        /// Returns an empty map when the part number is unknown, which makes Build return null.
        /// </summary>
        private static Dictionary<string, Pair<RemoveFigureContainer,PartNumberDesingOutput>> PartNumberRemoveItemMap(string partNumber)
        {
            Dictionary<string, Pair<RemoveFigureContainer, PartNumberDesingOutput>> map = new Dictionary<string, Pair<RemoveFigureContainer, PartNumberDesingOutput>>();

            var partList = GetPartNumber(mRevision.PartList, partNumber);

            if (partList != null)
            {
                var temp = Gen(-1, partList);
                map.Add(partNumber, temp);
            }

            return map;
        }

        /// <summary>
        /// Takes the first part list whose PartNumber equals the name exactly, using case-sensitive
        /// ordinal comparison; returns null when none match.
        /// </summary>
        private static PartList GetPartNumber(IEnumerable<PartList> pns, string partNumberName)
        {
            return pns.FirstOrDefault(pn => pn.PartNumber.Equals(partNumberName));
        }

        /// <summary>
        /// Builds the lookup maps from copyDesign and runs PartDesignGenerator for one part list.
        /// It stores the generator's redraw dictionary in the static field and records the removed
        /// ids on the output. The pair holds the figures to remove plus the generated design, and
        /// the output with its removed ids.
        /// </summary>
        private static Pair<RemoveFigureContainer, PartNumberDesingOutput> Gen(int idx, PartList pl)
        {
            var outputDesign = new PartNumberDesingOutput(copyDesign.Id, mRevision.Id);                

            Dictionary<string, int> cirucitPerSealCp = BOMHelper.CircuitPerCircuitContactPointsMap(copyDesign);
            Dictionary<string, List<string>> parentHangOnAnnMap = BOMHelper.ParentHangOnAnnotationsMap(copyDesign);
            Dictionary<string, string> exceptCircuitOnPartNum = BOMHelper.ExceptCircuitNamesOnPartNumber(mRevision, pl);

            Dictionary<string, List<Pair<string, Type>>> partsMap = BOMHelper.GetPerSlotAttachedParts(copyDesign);            
            var pgen = new PartDesignGenerator(null, copyDesign, pl, outputDesign.Id, cirucitPerSealCp, parentHangOnAnnMap, exceptCircuitOnPartNum, partsMap);
            var temp = pgen.Create();

            var removedFigs = temp.FirstItem;

            RemovePartIdContainer rmvIds = temp.SecondItem;
            m_ReDrawSegFigDic = pgen.m_reDrawSegDic;

            outputDesign.SetRemoveIds(rmvIds);

            var l = new Pair<RemoveFigureContainer, PartNumberDesingOutput>(removedFigs, outputDesign);
            return l;
        }

        /// <summary>
        /// Writes a tube label such as "15x1230-TM": width, then "%" if before clamping or "x"
        /// otherwise, then length or summed length, then "-" and the tapping codes when a type code
        /// is present. The width and length are stored back on the tube assignment. The label
        /// replaces the text of the tube's "Expression" note and is added to both the given layer
        /// and the container.
        /// </summary>
        private static void AddTubeTextFigure(IFigure tubeFigure, IHarnessDesign copydesign, IFigureContainer nFc, ILayer NewLayer,
            string partNumber, Pair<RemoveFigureContainer, PartNumberDesingOutput> outputDesign, 
            Dictionary<string, int> mViewTubeData, Dictionary<string, Dictionary<string, double>> mSumTubeDic)
        {
            var tubeAssignment = copyDesign.Document.PartAssignments.FindItem<TubeAssignment>(tubeFigure.UniqueName);

            StringBuilder sb = new StringBuilder();

            string assignedSegmentId = copyDesign.RelationContainer.OneToOneRelations[tubeFigure.UniqueName].ParentRelationId;

            int newLength = 0,
                newWidth = 0,
                newNumber;

            IDictionary<string, IOneToOneRelation> oneToOneRelations = copydesign.RelationContainer.OneToOneRelations;

            ILayer annLayer = AppHelper.GetLayer(copydesign, HarnessLayerType.Annotation);

            IFigure overwriteParenFig = null;
            // Scans relations whose parent is the tube figure for an "Expression" annotation; if
            // several match, the last one found is used.
            foreach (var rel in oneToOneRelations.Where(O => O.Value.ParentRelationId.Equals(tubeFigure.UniqueName)))
            {
                IFigure overwriteNotesFigure = annLayer.FindFigure(rel.Key);
                if (overwriteNotesFigure != null)
                {
                    if (overwriteNotesFigure.Tag != null && overwriteNotesFigure.Tag.Equals("Expression"))
                    {
                        overwriteParenFig = overwriteNotesFigure.Copy();
                        overwriteParenFig.UniqueName = overwriteNotesFigure.UniqueName;
                    }
                }
            }

            // Each segment property whose dimension annotation survives sets newLength, so the
            // last one wins. If every property is skipped, newLength stays 0.
            foreach (var property in copyDesign.Document.Topologies.FindItem<Segment>(assignedSegmentId).Properties)
            {
                // 개별 치수선
                if (outputDesign.FirstItem.Removers[HarnessLayerType.Annotation].ContainsKey(property.VirtualLength.AnnotationId))
                    continue;

                // Example: a virtual length of 1234.7 gives 1234 with notRoundDown set, and
                // otherwise floor(123.47) * 10 = 1230.
                int toBeDividedLength = tubeAssignment.notRoundDown ? Convert.ToInt32(Math.Floor(property.VirtualLength.Value.Component))
                                            : Convert.ToInt32(Math.Floor(property.VirtualLength.Value.Component / 10)) * 10;

                // A non-zero assigned length overrides the segment-derived value.
                newLength = (Convert.ToInt32(tubeAssignment.Length) != 0)
                                   ? Convert.ToInt32(tubeAssignment.Length)
                                   : toBeDividedLength;
            }

            // A zero assigned width falls back to CombineTube's per-part-number width, which must
            // then exist under "partNumber|assignmentId".
            newWidth = Convert.ToInt32(tubeAssignment.Width) != 0 ? Convert.ToInt32(tubeAssignment.Width)
                                : Convert.ToInt32(mViewTubeData[partNumber + "|" + tubeAssignment.Id].ToString());
           
            sb.Append(newWidth.ToString());
            sb.Append(tubeAssignment.IsBeforeClampping ? "%" : "x");

            // A summed length from SumSameAttrTube takes precedence over newLength.
            newNumber = mSumTubeDic[partNumber].ContainsKey(tubeFigure.UniqueName) ? Convert.ToInt32(mSumTubeDic[partNumber][tubeFigure.UniqueName]) : newLength;
      
            sb.Append(newNumber);

            // The dash is added only when a type code is present, while the method code is
            // appended either way.
            if (tubeAssignment.TappingTypeCode != "" ) //original에 태핑을 묶음처리 할수 있으므로.
                sb.Append("-");

            sb.Append(tubeAssignment.TappingTypeCode);
            sb.Append(tubeAssignment.TappingMethodCode);   

            tubeAssignment.Width = newWidth;
            tubeAssignment.Length = newNumber;

            // The label reuses the "Expression" note hung on the tube figure. If the tube has no
            // such note, no label is added.
            TextFigure tempTextFig = (overwriteParenFig as TextFigure);
            if (tempTextFig == null)
                return;
            tempTextFig.Text = sb.ToString();
            NewLayer.AddFigure(tempTextFig);
            nFc.AddFigure(tempTextFig);
        }
    }

    internal class ShrinkTubeSearchInfo
    {
        public string ApplyType { get; set; }
        public string InternalNumber { get; set; }
        public double AllowMaxValue { get; set; }
        public int NumOfCores { get; set; }
    }

    /// <summary>
    /// Both constructors leave every string empty and every collection non-null, so readers need no
    /// null checks; only AdditionalRefObj starts as null.
    /// </summary>
    public class PartReturnVal
    {
        public PartReturnVal()
        {
            InternalNumber = "";
            ErrorCode = "";
            ErrorMessage = "";
            SubErrorCode = "";
            SubErrorMessage = "";

            SearchCondition = new Pair<Pair<string, ItemCategory>, ItemCategory>();
            SearchCaches = new List<Pair<string, ItemCategory>>();
        }
        public PartReturnVal(string errorCode, string errorMessage)
        {
            InternalNumber = "";
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
            SubErrorCode = "";
            SubErrorMessage = "";
            SearchCondition = new Pair< Pair<string, ItemCategory>, ItemCategory>();
            SearchCaches = new List<Pair<string, ItemCategory>>();
            
        }

        public Pair<Pair<string, ItemCategory>, ItemCategory> SearchCondition { get; set; }

        public string InternalNumber { get; set; }
        public string ErrorCode { get; set; }
        public string SubErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public string SubErrorMessage { get; set; }
        public List<Pair<string, ItemCategory>> SearchCaches
        { get; set; }
        public object AdditionalRefObj { get; set; }
    }
    /// <summary>
    /// Codes used as keys in PartLibErrorKorMessages; NotInLibray has no entry there, so GetMessage
    /// returns "" for it.
    /// </summary>
    public class PartLibErrorCodes
    {
        public const string NotFoundShrinkTube = "?S_TUBE";
        public const string NotFoundTerminal = "?TERMINAL";
        public const string NotFoundConnector = "?CONNECTOR";
        public const string NotFoundSeal = "?WSEAL";
        public const string NotInLibray = "?NILIBRARY";
        public const string NotFoundSealInSuppDia = "?WSEAL_SUPP";
    }
    /// <summary>
    /// Sub codes are looked up in the same message map as the main codes.
    /// </summary>
    public class PartLibSubErrorCodes
    {
        public const string NotApplySealInMultibind = "NASIM";
    }

    /// <summary>
    /// Holds cavity documents for one connector by cavity name; the dictionary has no access
    /// modifier, so only Add and Find touch it.
    /// </summary>
    public class CavityHolder
    {
        public CavityHolder()
        {
            ParentConnectorId = "";
            Cavities = new Dictionary<string, BsonDocument>();
        }
        public string ParentConnectorId { get; set; }
        Dictionary<string, BsonDocument> Cavities { get; set; }
        public BsonDocument Find(string cavityName)
        {
            // An exact name is returned directly. Otherwise, when the holder has exactly one
            // cavity, the entry under the fixed key is returned; with two or more cavities the
            // result is null.
            if (!Cavities.ContainsKey(cavityName))
            {
                if (Cavities.Count == 1) return Cavities["MUCI"];
                else return null;
            }
            else return Cavities[cavityName];
        }
        public void Add(string cavityName, BsonDocument cavity)
        {
            // A duplicate name keeps the first document added.
            if (!Cavities.ContainsKey(cavityName))
                Cavities.Add(cavityName, cavity);
        }
    }
    
    /// <summary>
    /// Maps error codes to messages read once from the MFG message library.
    /// </summary>
    public static class PartLibErrorKorMessages
    {
        static Dictionary<string, string> m_errorMessageMap;

        /// <summary>
        /// Builds the map on the first call and returns "" for any code not in it.
        /// </summary>
        public static string GetMessage(string errorCode)
        {
            Init();
            return m_errorMessageMap.ContainsKey(errorCode) ? m_errorMessageMap[errorCode] : "";
        }

        static void Init()
        {
            // Later calls reuse the first map, so messages changed in ErrorMessageLib afterwards
            // are not picked up.
            if (m_errorMessageMap != null)
                return;

            m_errorMessageMap = new Dictionary<string, string>(){
                { PartLibErrorCodes.NotFoundShrinkTube , HarnessAppSettings.ErrorMessageLib.MFG.Message(204).Content},
                { PartLibErrorCodes.NotFoundTerminal , HarnessAppSettings.ErrorMessageLib.MFG.Message(205).Content},
                { PartLibErrorCodes.NotFoundConnector, HarnessAppSettings.ErrorMessageLib.MFG.Message(206).Content},
                { PartLibErrorCodes.NotFoundSeal , HarnessAppSettings.ErrorMessageLib.MFG.Message(207).Content},

                { PartLibErrorCodes.NotFoundSealInSuppDia , HarnessAppSettings.ErrorMessageLib.MFG.Message(211).Content},
                { PartLibSubErrorCodes.NotApplySealInMultibind , HarnessAppSettings.ErrorMessageLib.MFG.Message(208).Content},
            };
        }
    }


}
