/*
 * Turns a harness design and its revision into material counts for one part number per call,
 * filling _BomMap by item class and _AssembleMap by assembly type, plus CST code maps, tube and
 * wire descriptions and library errors. GetBomDataPerPartNumber drives the work: figures on the
 * Others layer become BomInfo records through the Set* readers, each record goes to its matching
 * Set*BomData or Calculate* writer, then segment, quarter-node, wire and terminal passes run. Tape
 * and sub-part amounts collect in _DataTmpMap and _ConnSubTmp first and are merged into _BomMap
 * last. _BomMap, _AssembleMap and the temporary maps are never cleared here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WiringSystem.Model;
using WiringSystem.Presentor.Management;
using Lemonade;
using ZenbeNex;
using WiringSystem.Model.Topology;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Bom;
using WiringSystem.Model.Parts;
using Lemonade.Core;
using WiringSystem.Presentor.Report.Data;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoDB.Bson;
using static WiringSystem.Presentor.Tool.Attributes;
using WiringSystem.Model.Foundation;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Model.Parts.SubLibClasses.Splice; (no file declares this namespace)
// using WiringSystem.Presentor.Extension; (no file declares this namespace)
// using WiringSystem.Presentor.Bom.Excluder; (no file declares this namespace)
// using WiringSystem.Model.Parts.SubLibClasses.Tube; (no file declares this namespace)
// using WiringSystem.Presentor.Bom.Mover; (no file declares this namespace)

namespace WiringSystem.Presentor.Report.Processor
{
    /// <summary>
    /// Results stay in the public map properties after GetBomDataPerPartNumber returns; the private
    /// fields carry the design, the library lookups and the per-call state that the helper methods
    /// share.
    /// </summary>
    public class GenBomProcessor
    {
        #region MyRegion
        /// <summary>
        /// The design supplies the document (part assignments, topologies), the relation container,
        /// the figure layers and the cavity and circuit lookups used for blanking counts.
        /// </summary>
        private IHarnessDesign _Design;
        /// <summary>
        /// The revision provides the wire list, TapCalcOption, TapeRatios, DefaultTapeMaterial and
        /// ManufacturingRevision, which the tape and wire passes consult.
        /// </summary>
        private Revision _Revision;
        /// <summary>
        /// PN/Rv - BomSheet Info
        /// </summary>
        public Dictionary<ItCode, Dictionary<string, Object>> _BomMap { get; set; }
        /// <summary>
        /// All Assembly to -> List
        /// </summary>
        public Dictionary<AssembleType, Dictionary<string, Assembly>> _AssembleMap { get; set; }
        /// <summary>
        /// Connector SubPart 담는 Map
        /// </summary>
        public Dictionary<string, ConnSubGrpMap> _ConnGroupMap { get; set; }
        /// <summary>
        /// KEY : SEGMENT ID(?), VALUE : CST TYPE(?)
        /// </summary>
        public Dictionary<string, string> _CstPartMap { get; set; }
        /// <summary>
        /// KEY : SEGMENT ID(?), VALUE : CST TYPE(?)
        /// </summary>
        public Dictionary<string, string> _CstQuarterMap { get; set; }
        /// <summary>
        /// KEY : SEGMENT ID(?), VALUE : CST TYPE(?)
        /// </summary>
        public Dictionary<string, string> _Cst2PartMap { get; set; }
        /// <summary>
        /// Quarter node id to a second CST string beginning with "가상/". Each
        /// CalculateQuarterTapeData call rebuilds it from scratch.
        /// </summary>
        public Dictionary<string, string> _Cst2QuarterMap { get; set; }
        /// <summary>
        /// Tube Part Description StBom에 뿌려질 Tube Desc
        /// </summary>
        public Dictionary<string, List<string>> _TubeDescMap { get; set; }
        /// <summary>
        /// Material Code for Reformatting
        /// </summary>
        public Dictionary<string, List<string>> _WireDescMap { get; set; }
        /// <summary>
        /// CT SubPart Sum Map (New Part에 더하기 하진않음)
        /// </summary>
        public Dictionary<string, double> _ConnSubTmp { get; set; }
        /// <summary>
        /// New Part Map For Process
        /// </summary>
        public Dictionary<string, double> _DataTmpMap { get; set; }
        /// <summary>
        /// Shared with the caller and with CombineTube. Keys are model ids, segment ids, connector
        /// ids, or a circuit name plus "__F" or "__T". Every writer here adds only when the key is
        /// absent, so the first error recorded for a key is kept.
        /// </summary>
        public Dictionary<string, LibErrInfo> _LibErrMap { get; set; }

        /// <summary>
        /// Library lookups. Tape entries in MinTapeDic and MaxTapeDic are '/'-separated strings
        /// read by index: 0 internal number, 1 unit length, 2 open length, 3 unit, as
        /// CalculateTubeTapeData splits them.
        /// </summary>
        private BomReferenceInfo _bri;
        /// <summary>
        /// Part assignments, searched by figure unique name or by assignment id.
        /// </summary>
        private IHarnessItemContainer _Pas;
        /// <summary>
        /// Topology items; nodes and segments are found here by id.
        /// </summary>
        private IHarnessItemContainer _Tps;
        /// <summary>
        /// Maps an assignment id to its relation; ParentRelationId gives the node or segment the
        /// assignment sits on.
        /// </summary>
        private IDictionary<string, Lemonade.Core.IOneToOneRelation> _Otos;

        /// <summary>
        /// Earth connectors seen so far, keyed by Numbering + '|' + connector name, for example
        /// "3|E1". SetWorkTypeBandC matches wire ends against these keys.
        /// </summary>
        private Dictionary<string, ConnectorHousing> _EarthConnectorMap;
        /// <summary>
        /// Same keys as _EarthConnectorMap. An entry is removed once an earth terminal has been
        /// counted for that connector in the earth-to-earth branch of SetWorkTypeBandC.
        /// </summary>
        private Dictionary<string, string> _EarthTmlCheckMap;
        /// <summary>
        /// Per part number, the ids of tubes whose width and length were swapped because the width
        /// came out larger.
        /// </summary>
        private Dictionary<string, List<string>> _ConvertTubeSize;

        /// <summary>
        /// View length per tube, keyed part number + '|' + tube id; a missing key means view length
        /// 0.
        /// </summary>
        private Dictionary<string, Int32> _ViewTubeMap;
        /// <summary>
        /// Per part number, combined tube length by tube id. SetTubeBomData and
        /// CalculateTubeTapeData index it by part number, so it needs an entry for each part number
        /// processed.
        /// </summary>
        private Dictionary<string, Dictionary<string, double>> _SumTubeMap;
        /// <summary>
        /// Passed through to CombineTube only.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<string>>> _TubeMapBySum;

        /// <summary>
        /// Both are built from the revision wire list at the start of GetBomDataPerPartNumber and
        /// are null before that; the BomInfo readers and the shield joint pass read them
        /// afterwards.
        /// </summary>
        private Dictionary<string, WireList> _SubWireMap;
        private Dictionary<string, WireList> _EthernetSharpMap;

        /// <summary>
        /// Part list of the current call; its Pass check chooses which segment property applies in
        /// the segment tape pass.
        /// </summary>
        private PartList _mPart;
        /// <summary>
        /// FirstItem.Removers holds, per layer, the ids left out of this part number; SecondItem
        /// yields removed ids by item type.
        /// </summary>
        private Pair<RemoveFigureContainer, PartNumberDesingOutput> _OutputDgn;
        /// <summary>
        /// Each Data entry is a comma-separated line; lines starting with TUBE feed the tube group
        /// suffix.
        /// </summary>
        private SubGroupingDbModel _subGroup;

        /// <summary>
        /// Current part number, stamped into every LibErrInfo created in this class.
        /// </summary>
        private string _partNumber;
        private string RevPartNumber;
        /// <summary>
        /// Separates fields of library strings and of composite keys.
        /// </summary>
        private const char splitCh = '/';
        /// <summary>
        /// Joins Numbering and connector name in the earth keys.
        /// </summary>
        private const char splitCh2 = '|';        
        /// <summary>
        /// Tape code used when a quarter node's segments carry none; the cross tape writer also
        /// starts from it, falling back to "B" when it is empty.
        /// </summary>
        private string defaultTape = string.Empty;
        #endregion

        /// <summary>
        /// Takes references to the design's containers and the caller's shared maps, and seeds
        /// every per-class map so later code can index any ItCode or AssembleType without a
        /// presence check.
        /// </summary>
        public GenBomProcessor(IHarnessDesign dgn,Revision rev, Pair<RemoveFigureContainer, PartNumberDesingOutput> outputDgn, Dictionary<string, Int32> viewTubeDic,
            Dictionary<string, Dictionary<string, double>> sumTubeDic,Dictionary<string,Dictionary<string,List<string>>> tubeDicBySum,Dictionary<string,LibErrInfo> libErrMap, BomReferenceInfo bri,SubGroupingDbModel subGroup)
        {
            _Design = dgn;
            _Revision = rev;
            _OutputDgn = outputDgn;
            // Cached once; every Set* reader resolves its models through these three containers.
            _Pas = _Design.Document.PartAssignments;
            _Tps = _Design.Document.Topologies;
            _Otos = _Design.RelationContainer.OneToOneRelations;

            // CST maps: model or node id to a '/'-joined code string such as CstType.OPT_TAPE +
            // "/What/What". Writers add only when the id is absent, so the first entry for an id
            // is kept.
            _CstPartMap = new Dictionary<string, string>();
            _CstQuarterMap = new Dictionary<string, string>();
            _Cst2PartMap = new Dictionary<string, string>();
            _Cst2QuarterMap = new Dictionary<string, string>();

            _EarthConnectorMap = new Dictionary<string, ConnectorHousing>();
            _EarthTmlCheckMap = new Dictionary<string, string>();
            _ConvertTubeSize = new Dictionary<string, List<string>>();

            // _TubeDescMap and _WireDescMap hold description rows keyed like the matching _BomMap
            // row: size, length, text, subtype, alias and unit for tubes; unit, text, WIRE and
            // code for wires.
            _TubeDescMap = new Dictionary<string, List<string>>();
            _WireDescMap = new Dictionary<string, List<string>>();

            // _ConnSubTmp counts connector sub-parts by type; _DataTmpMap sums tape and
            // sub-material amounts by internal number. Both are merged into _BomMap at the end of
            // GetBomDataPerPartNumber.
            _ConnSubTmp = new Dictionary<string, double>();
            _DataTmpMap = new Dictionary<string, double>();

            // These tube maps are the caller's instances, shared with CombineTube, not copies.
            _ViewTubeMap = viewTubeDic;
            _SumTubeMap = sumTubeDic;
            _TubeMapBySum = tubeDicBySum;

            // Errors added here land in the caller's dictionary.
            _LibErrMap = libErrMap;
            _bri = bri;

            _subGroup = subGroup;

            // Every ItCode gets an empty inner map up front. Values are boxed int or double, which
            // is why updates go through ToString and Parse or Convert.
            _BomMap = new Dictionary<ItCode, Dictionary<string, Object>>();
            foreach (object item in Enum.GetValues(typeof(ItCode)))
            {
                _BomMap.Add((ItCode)item, new Dictionary<string, Object>());
            }

            // Same seeding for every AssembleType; rows are Assembly objects whose Qty or Length
            // is incremented in place.
            _AssembleMap = new Dictionary<AssembleType, Dictionary<string, Assembly>>();
            foreach (object item in Enum.GetValues(typeof(AssembleType)))
            {
                _AssembleMap.Add((AssembleType)item, new Dictionary<string, Assembly>());
            }

            // Connector name to its sub-part grouping; the first connector seen with a name keeps
            // its entry.
            _ConnGroupMap = new Dictionary<string, ConnSubGrpMap>();
            // Read once; used by the cross tape and quarter tape passes when no tape code is
            // found.
            defaultTape = _Revision.DefaultTapeMaterial;
        }

        /// <summary>
        /// Reads each figure's assignment into one BomInfo keyed by unique name plus category name,
        /// so "C1" with ConnectorAssignment gives "C1ConnectorAssignment". Figures listed in the
        /// Others remover are skipped. The category picks the Set* reader that fills the record; a
        /// category with no reader leaves only Category set. rmvCrs carries removed circuit ids for
        /// blanking counts, scciMap supplies segment diameters.
        /// </summary>
        private Dictionary<string, BomInfo> GetBomDatasThoughFor(IEnumerable<IFigure> figs, Dictionary<string, string> rmvCrs, Dictionary<string, SegmentContainCicuitInfo> scciMap)
        {
            Dictionary<string, BomInfo> bomDatas = new Dictionary<string, BomInfo>();
            Dictionary<string, string> othersRemovers = _OutputDgn.FirstItem.Removers[HarnessLayerType.Others];

            foreach(IFigure fig in figs)
           {
               if(othersRemovers.ContainsKey(fig.UniqueName)) continue;

               string key = fig.UniqueName + ((ItemCategory)fig.Category).ToString();
               // A second figure with the same name and category is ignored; the first record
               // stays.
               if(bomDatas.ContainsKey(key)) continue;
               bomDatas.Add(key,new BomInfo());

               BomInfo tmp = bomDatas[key];
               // A reader that cannot find its model leaves the model field null, and
               // GetBomDataPerPartNumber then writes nothing for the record.
               tmp.Category = (ItemCategory)fig.Category;
               //Connector Part
               if(fig.Category == (int)ItemCategory.ConnectorAssignment)
                   SetConnector(fig, tmp,rmvCrs);
               //Tube Part
               if(fig.Category == (int)ItemCategory.TubeAssignment)
                   SetTube(fig, tmp,scciMap);
               //Clip Part
               if(fig.Category == (int)ItemCategory.ClipAssignment)
                   SetClip(fig, tmp);
               //Marking Tape Part
               if(fig.Category == (int)ItemCategory.MarkingTapeAssignment)
                   SetMarkingTape(fig, tmp,scciMap,_OutputDgn.FirstItem.Removers);
               //Option Tape Part
               if(fig.Category == (int)ItemCategory.OptionTapeAssignment)
                   SetOptionTape(fig, tmp,scciMap,_OutputDgn.FirstItem.Removers);
               //Cross Tape Part
               if(fig.Category == (int)ItemCategory.CrossTapeAssignment)
                   SetCrossTape(fig, tmp,scciMap,_OutputDgn.FirstItem.Removers);
               //Shield JointTape Part
               if(fig.Category == (int)ItemCategory.StripSplitJointAssignment)
                   SetShieldJointTape(fig, tmp);
               //Protector Part
               if(fig.Category == (int)ItemCategory.ProtectionAssignment)
                   SetProtector(fig, tmp);
               //Grommet Part
               if(fig.Category == (int)ItemCategory.GrommetAssignment)
                   SetGrommet(fig, tmp);
               //Etc Part
               if(fig.Category == (int)ItemCategory.ETC)
                   SetEtc(fig, tmp);
            }
            return bomDatas;
        }

        /// <summary>
        /// Stores the tube, its library list from TubeMap (the alias must be present there), the
        /// segment it sits on and that segment's diameter. Each missing link returns early and
        /// leaves the later fields unset.
        /// </summary>
        private void SetTube(IFigure fig, BomInfo bi,Dictionary<string,SegmentContainCicuitInfo> scciMap)
        {
            TubeAssignment md = _Pas.FindItem<TubeAssignment>(fig.UniqueName);
            if(md == null) return;

            bi.TubeModel = md;
            bi.TubeLib = _bri.TubeMap[md.Alias];

            // No relation means no segment: the tube keeps only its model and library list.
            if(!_Otos.ContainsKey(md.Id)) return;
            // The parent of a tube relation is a segment; a missing segment leaves TubeSegModel
            // null.
            Segment seg = _Tps.FindItem<Segment>(_Otos[md.Id].ParentRelationId);
            if(seg != null) bi.TubeSegModel = seg;
            if(seg == null || !scciMap.ContainsKey(seg.Id)) return;
            // The diameter comes from the segment's circuit info, present only for segments that
            // carry circuits.
            bi.TubeSegDiameter = scciMap[seg.Id].SegmentDiameter;
        }
        /// <summary>
        /// Only the model is stored; the clip's part number is read by the writer.
        /// </summary>
        private void SetClip(IFigure fig, BomInfo bi)
        {
            ClipAssignment md = _Pas.FindItem<ClipAssignment>(fig.UniqueName);
            if(md != null) bi.ClipModel = md;
        }
        /// <summary>
        /// Finds the node the marking tape sits on and takes the largest diameter among its kept
        /// connected segments. The stored value is three wraps of that circumference: diameter 10
        /// gives 3 * 10 * pi = 94.248. Without a relation or node the value is not set.
        /// </summary>
        private void SetMarkingTape(IFigure fig, BomInfo bi,Dictionary<string,SegmentContainCicuitInfo> scciMap,Dictionary<HarnessLayerType,Dictionary<string,string>>removers)
        {
            MarkingTapeAssignment md = _Pas.FindItem<MarkingTapeAssignment>(fig.UniqueName);
            if(md != null)
            {
                bi.MarkingTapeModel = md;

                if(!_Otos.ContainsKey(md.Id)) return;
                Node node = _Tps.FindItem<Node>(_Otos[md.Id].ParentRelationId);
                if(node == null) return;

                double diameter = 0.0;
                foreach(SegmentAttachInfo info in node.ConnectedSegments)
                {
                    // Segments dropped from this part number do not count toward the diameter.
                    if(removers[HarnessLayerType.Segment].ContainsKey(info.SegmentId)) continue;
                    if(scciMap.ContainsKey(info.SegmentId))
                    {
                        if(diameter < scciMap[info.SegmentId].SegmentDiameter) diameter = scciMap[info.SegmentId].SegmentDiameter;
                    }
                }
                bi.MarkingTapeSegDiameter = Math.Round(3 * diameter * Math.PI,3);
            }
        }
        /// <summary>
        /// A nonzero Qty on the model is taken as a user-entered amount and stored as is. With Qty
        /// 0 the amount is summed over the referenced segments that are kept and have circuit data.
        /// </summary>
        private void SetOptionTape(IFigure fig, BomInfo bi, Dictionary<string, SegmentContainCicuitInfo> scciMap, Dictionary<HarnessLayerType, Dictionary<string, string>> removers)
        {
            OptionTapeAssignment md = _Pas.FindItem<OptionTapeAssignment>(fig.UniqueName);
            if(md != null)
            {
                bi.OptTapeModel = md;
                if(md.Qty == 0)
                {
                    bi.OptTapeQtyUserInput = false;
                    double diameter = 0.0;
                    foreach(String segId in md.ReferenceSegments)
                    {
                        if(removers[HarnessLayerType.Segment].ContainsKey(segId)) continue;
                        if(scciMap.ContainsKey(segId))
                        {
                            // Per segment, three wraps of (d + d * pi / 2), rounded to three
                            // places: d = 10 gives 3 * (10 + 15.708) = 77.124.
                            diameter += Math.Round(3 * (scciMap[segId].SegmentDiameter + scciMap[segId].SegmentDiameter * Math.PI / 2.0),3);
                        }
                    }
                    // A sum over segments, not a maximum as for marking and cross tape.
                    bi.OptTapeSegDiameter = diameter;
                }
                else
                {
                    bi.OptTapeQtyUserInput = true;
                    bi.OptTapeSegDiameter = md.Qty;
                }
            }
        }
        /// <summary>
        /// Collects the tapping material names of the kept segments at the cross tape's node and
        /// the largest five-wrap circumference among them.
        /// </summary>
        private void SetCrossTape(IFigure fig, BomInfo bi, Dictionary<string, SegmentContainCicuitInfo> scciMap, Dictionary<HarnessLayerType, Dictionary<string, string>> removers)
        {
            CrossTapeAssignment md = _Pas.FindItem<CrossTapeAssignment>(fig.UniqueName);
            if(md != null)
            {
                bi.CrossTapeModel = md;
                if(!_Otos.ContainsKey(md.Id)) return;
                Node node = _Tps.FindItem<Node>(_Otos[md.Id].ParentRelationId);
                if(node == null) return;

                Dictionary<string, string> segsRmv = removers[HarnessLayerType.Segment];
                Dictionary<string, string> annsRmv = removers[HarnessLayerType.Annotation];
                List<string> tappingTyps = new List<string>();
                double diameter = 0.0;
                foreach(SegmentAttachInfo info in node.ConnectedSegments)
                {
                    if(segsRmv.ContainsKey(info.SegmentId)) continue;
                    Segment seg = _Tps.FindItem<Segment>(info.SegmentId);
                    if(seg == null) continue;
                    // With several properties, names whose annotation is removed are dropped; a
                    // single property is taken without the annotation check.
                    if(seg.Properties.Count > 1)
                    {
                        foreach(SegmentProperty prop in seg.Properties)
                        {
                            // Annotation ids in the remover mark tapping materials hidden for this
                            // part number.
                            if(annsRmv.ContainsKey(prop.TappingMaterial.AnnotationId)) continue;
                            tappingTyps.Add(prop.TappingMaterial.Name);
                        }
                    }
                    else
                    {
                        tappingTyps.Add(seg.Properties[0].TappingMaterial.Name);
                    }

                    if(scciMap.ContainsKey(info.SegmentId))
                    {
                        // Five wraps: diameter 8 gives 5 * 8 * pi = 125.664; only the largest
                        // value over the node's segments is kept.
                        if(diameter < Math.Round(5 * scciMap[info.SegmentId].SegmentDiameter * Math.PI,3)) diameter = Math.Round(5 * scciMap[info.SegmentId].SegmentDiameter * Math.PI,3);
                    }
                }
                // Names may repeat; CalculateCrossTapeData only looks for P.
                bi.CrossTapeSegmentTappingTypes = tappingTyps;
                bi.CrossTapeSegDiameter = diameter;
            }
        }
        /// <summary>
        /// Flags a joint as shield when it joins more than one circuit in total and at least one
        /// circuit name contains the shield character, and as Ethernet when any circuit is in the
        /// Ethernet map. Needs _EthernetSharpMap, which GetBomDataPerPartNumber builds before
        /// reading figures.
        /// </summary>
        private void SetShieldJointTape(IFigure fig, BomInfo bi)
        {
            StripSplitJointAssignment md = _Pas.FindItem<StripSplitJointAssignment>(fig.UniqueName);
            if(md != null)
            {
                bi.ShieldJointModel = md;
                bool isDoubleJoint = false;
                // The test is the total across both sides: one circuit per side, or two on one
                // side, already counts as double.
                if(md.LeftJointInfo.CircuitNames.Count + md.RightJointInfo.CircuitNames.Count > 1) isDoubleJoint = true;
                bool IsSldJoint = false;
                int leftShieldCnt = 0;
                int rightShieldCnt = 0;

                foreach(var cir in md.LeftJointInfo.CircuitNames)
                {
                    if(cir.Contains(HarnessAppSettings.SldChar)) leftShieldCnt++;
                    // Any Ethernet circuit on either side marks the whole joint.
                    if(_EthernetSharpMap.ContainsKey(cir)) bi.IsEthernetJoint = true;
                }
                foreach(var cir in md.RightJointInfo.CircuitNames)
                {
                    if(cir.Contains(HarnessAppSettings.SldChar)) rightShieldCnt++;
                    if(_EthernetSharpMap.ContainsKey(cir)) bi.IsEthernetJoint = true;
                }
                if(leftShieldCnt + rightShieldCnt > 0) IsSldJoint = true;
                bi.IsShiedJoint = isDoubleJoint && IsSldJoint;
            }
        }
        /// <summary>
        /// Protector, grommet and etc readers copy the model, a non-empty part number, and the oil
        /// map or the process, unit and quantity for the writers.
        /// </summary>
        private void SetProtector(IFigure fig, BomInfo bi)
        {
            ProtectionAssignment md = _Pas.FindItem<ProtectionAssignment>(fig.UniqueName);
            if(md != null)
            {
                bi.ProtectorModel = md;
                //Part Number
                if(!String.IsNullOrEmpty(md.PartNumber)) bi.ProtectorPartNumber = md.PartNumber;
                //Oil
                bi.ProtectorOil = md.OilDic;
            }
        }
        private void SetGrommet(IFigure fig, BomInfo bi)
        {
            GrommetAssignment md = _Pas.FindItem<GrommetAssignment>(fig.UniqueName);
            if(md != null)
            {
                bi.GrommetModel = md;
                //Part Number
                if(!String.IsNullOrEmpty(md.PartNumber)) bi.GrommetPartNumber = md.PartNumber;
                //Oil
                bi.GrommetOil = md.OilDic;
            }
        }
        /// <summary>
        /// The process code later decides the Others key format in SetEtcBomData.
        /// </summary>
        private void SetEtc(IFigure fig, BomInfo bi)
        {
            EtcAssignment md = _Pas.FindItem<EtcAssignment>(fig.UniqueName);
            if(md != null)
            {
                bi.EtcModel = md;
                //Part Number
                if(!String.IsNullOrEmpty(md.PartNumber)) bi.EtcPartNumber = md.PartNumber;
                //EtcProcess
                bi.EtcProcess = md.Process;
                bi.EtcUnit = md.Unit;
                bi.EtcQty = md.Qty;
            }
        }
        /// <summary>
        /// Fills the connector record: model, housing library, kept sub-part assignments, and one
        /// Blanking per waterproof cavity group of the housing. A connector whose internal number
        /// is not in ConnDic gets neither model nor library, so it produces no BOM row. rmvCrs
        /// holds circuit ids dropped from this part number.
        /// </summary>
        private void SetConnector(IFigure fig, BomInfo bi,Dictionary<string,string> rmvCrs)
        {
            ConnectorAssignment md = _Pas.FindItem<ConnectorAssignment>(fig.UniqueName);
            if(md == null) return;
            if(!_bri.ConnDic.ContainsKey(md.InternalNumber)) return;          

            ConnectorHousing lib = _bri.ConnDic[md.InternalNumber];
            //Update Part Assignment Property 
            bi.ConnModel = md;
            bi.ConnPart = lib;
            //Connector SubPart추출
            Dictionary<string,AssignmentInfo> assignmentDatas = md.AssociatedPartAssignments;
            foreach(KeyValuePair<string,AssignmentInfo> info in assignmentDatas)
            {
                // Sub-parts listed in the Others remover are not part of this part number.
                if(_OutputDgn.FirstItem.Removers[HarnessLayerType.Others].ContainsKey(info.Value.AssignmentItem.Id)) continue;
                DefaultAssignment df = _Pas.FindItem<DefaultAssignment>(info.Value.AssignmentItem.Id);
                if(df != null) bi.ConnSubs.Add(df);                    
            }

            // Waterproof groups are looked up by housing library id; a housing with none stops
            // here with no Blankings.
            string waterProofId = lib.Id;
            if(!_bri.GroupCavityDic.ContainsKey(waterProofId)) return;
            List<Cavity> waterProofs = _bri.GroupCavityDic[waterProofId];
            if(waterProofs == null) return;
            // Stored so the writer can find a group's cavities by library id.
            bi.GrWaterProof = waterProofs;
            List<Blanking> blankings = new List<Blanking>();
            foreach(Cavity waterProof in waterProofs)
            {
                Blanking b = new Blanking();
                string cavLibId = waterProof.Id;
                // The default key is the missing-seal message; a Blanking keeping it is reported
                // as a missing seal instead of being counted as a part.
                string key = "막음씰(핀)이 누락되었습니다.";
                int count;
                //WaterProof Part 설정에 따른 Key 설정
                if(!String.IsNullOrEmpty(waterProof.WaterproofPartNumber))
                {
                    // The seal part number may name an EtcPart id; then the row uses that part's
                    // internal number, otherwise the number as written.
                    int cnt = _bri.EtcPartDic.Values.Count(e=>e.Id == waterProof.WaterproofPartNumber);
                    if(cnt != 0)
                    {
                        key = _bri.EtcPartDic.Values.First(e => e.Id == waterProof.WaterproofPartNumber).InternalNumber;
                    }
                    else
                    {
                        key = waterProof.WaterproofPartNumber;
                    }
                }
                count = 0;
                //Cavity Model Map By Connector Model
                Dictionary<string, CavityAssignment> cavModelMap = _Design.GetCavityModelMapByConnectorModel(md);

                // No seal part on this group: Count -999 with the message key marks it for the
                // missing-seal check in SetConnectorAndOthersBomData.
                if(String.IsNullOrEmpty(waterProof.WaterproofPartNumber))
                {
                    count = -999;
                    b.CavLibId = cavLibId;
                    b.Key = key;
                    b.Count = count;
                    blankings.Add(b);
                    continue;
                }

                List<CavityInfo> wpCavityInfos = new List<CavityInfo>();
                // Cavity names covered by the seal come from the first CavityDic entry when it
                // lists several, else from the first info of each entry. The key is housing id +
                // '/' + seal part number and must exist.
                if(_bri.CavityDic[waterProofId + splitCh + waterProof.WaterproofPartNumber][0].CavityInfos.Count > 1)
                {
                    wpCavityInfos = _bri.CavityDic[waterProofId + splitCh + waterProof.WaterproofPartNumber][0].CavityInfos;
                }
                else
                {
                    List<Cavity> tmpCavs = _bri.CavityDic[waterProofId + splitCh + waterProof.WaterproofPartNumber];
                    foreach(Cavity item in tmpCavs)
                    {
                        wpCavityInfos.Add(item.CavityInfos[0]);
                    }
                }

                int circuitCount = 0;
                // Counts cavities of this group that need a seal. A cavity with one circuit adds 1
                // only when that circuit is removed. A cavity with several adds 1 unless exactly
                // one circuit stays: 3 circuits with 1 removed leave 2 and add 1, 2 with 1 removed
                // leave 1 and add 0, and a cavity with no circuits adds 1.
                foreach(CavityAssignment cavity in cavModelMap.Values)
                {
                    // Cavities outside this seal's cavity names are ignored.
                    bool isWpCavity = wpCavityInfos.Any(c => c.Name == cavity.Name);
                    if(!isWpCavity) continue;
                    string cavityName = cavity.Name;
                    Dictionary<string, CircuitReference> circuitModelMap = _Design.GetCircuitModelMapByCavityModel(cavity);
                    if(circuitModelMap == null) continue;
                    int count1 = circuitModelMap.Count;
                    int rmvCnt = 0;
                    if(count1 != 0)
                    {
                        int tmpCnt = 0;
                        // Counts how many removed circuit ids sit in this cavity.
                        foreach(string tmpStr in rmvCrs.Keys)
                        {
                            if(circuitModelMap.ContainsKey(tmpStr)) tmpCnt++;
                        }
                        rmvCnt = tmpCnt;
                    }

                    if(count1 == 1)
                    {
                        circuitCount += rmvCnt;
                    }
                    else
                    {
                        if((count1 - rmvCnt) != 1)
                            circuitCount++;
                    }
                }
                count = circuitCount;

                b.CavLibId = cavLibId;
                b.Key = key;
                b.Count = count;
                blankings.Add(b);
            }
            bi.Blankings = blankings;
        }
        /// <summary>
        /// Computes all BOM data for one part list. Order matters: the Ethernet and sub-wire maps
        /// and tube combining come first because readers and writers use them; the per-record
        /// writers then fill _BomMap, _DataTmpMap and _ConnSubTmp; segment, quarter, wire and group
        /// passes follow; the two temporary maps are merged into _BomMap last. Returns the tube
        /// split map from CombineTube, or null when no figure produced a record.
        /// </summary>
        public Dictionary<string,string> GetBomDataPerPartNumber(PartList pnl,WireSubListMidOutput wsmo,List<WireSubRecordDX> wxsList,WireReferenceInfo wri)
        {
            _mPart = pnl;
            _partNumber = pnl.PartNumber;
            RevPartNumber = _partNumber + '-' + _Revision.ManufacturingRevision;
            Type rmvTarget = ItemCategoryConverter.ToType(ItemCategory.CircuitReference);
            // Removed circuit ids for this part number, passed to the connector reader for
            // blanking counts.
            Dictionary<string,string> sumRmvs = _OutputDgn.SecondItem.RmvIdsFromType(rmvTarget);
            Dictionary<string, string> ctPartSplitMap = new Dictionary<string, string>();
            //CalcPn에 포함(관련된) 된 Topology 추출
            List<string> excepTopo = BOMHelper.GetExceptTopologies(_Design, wsmo.SegmentContainCircuitInfoMap);
            //Subwires
            _EthernetSharpMap = BOMHelper.GetEthernetSharpMap(_Revision.WireList);
            // Read by the shield joint pass below and, with the Ethernet map, by
            // SetShieldJointTape through the reader, so both must be set before
            // GetBomDatasThoughFor runs.
            _SubWireMap = BOMHelper.GetSubwireMap(_Revision.WireList);
            //Tube Bind By MIN SIZE
            CombineTube combineHelper = new CombineTube(_Design, _OutputDgn, _bri.TubeDic, pnl.PartNumber,wsmo,
                _ViewTubeMap, _SumTubeMap, _TubeMapBySum);
            // The width is set before SumSameAttrTube runs; the latter's result is what this
            // method returns.
            combineHelper.SetTubeWidth(_LibErrMap);
            ctPartSplitMap = combineHelper.SumSameAttrTube(_LibErrMap);
            //Part Assignment To BomInfos
            IEnumerable<IFigure> othersLayer = _Design.Presentor.FigureContainer.GetLayer(HarnessLayerType.Others.ToString()).Figures;
            Dictionary<string, SegmentContainCicuitInfo> scciMap = wsmo.SegmentContainCircuitInfoMap;
            Dictionary<string, BomInfo> readedBomInfos = GetBomDatasThoughFor(othersLayer,sumRmvs,scciMap);
            List<BomInfo> bomInfos = new List<BomInfo>(readedBomInfos.Values);
            // No readable figure: nothing is written and null is returned, although tube combining
            // has already run.
            if(bomInfos.Count == 0) return null;
            //+OTHER PARTS
            int othCnt = 0;
            // Tape entry that receives othCnt: code "B" from the library, or the literal fallback
            // whose third '/' field, 2500, becomes the divisor below.
            string minTapeKey = _bri.MinTapeDic.ContainsKey("B") ? _bri.MinTapeDic["B"] : "?SLD INNER B-TAPE/19/2500/EA";
            
            // TUBE lines of the sub-group data map field 2 (matched against tube ids) to field 1,
            // which is appended to tube keys as "/group"; a repeated field 2 makes Add throw.
            Dictionary<string, string> groupTubeDic = new Dictionary<string, string>();
            foreach(string subtail in _subGroup.Data)
            {
                string[] data = subtail.Split(',');
                if(!data[0].Equals("TUBE")) continue;
                groupTubeDic.Add(data[2], data[1]);
            }
            
            #region Bom Processing By Parts
            //Connector
            foreach(BomInfo bom in bomInfos)
            {
                // Each record carries one category's model, so each continue below only skips that
                // record. Connectors inside excepted topology are left out.
                if(bom.ConnModel != null && bom.ConnPart != null)
                {
                    if(BOMHelper.IsExceptBom(_Design, bom.ConnModel.Id, excepTopo)) continue;
                    SetConnectorAndOthersBomData(bom.ConnModel,bom.ConnPart,bom.ConnSubs,bom.Blankings,bom.GrWaterProof);
                }
                if(bom.TubeModel != null)
                {
                    if(BOMHelper.IsExceptBom(_Design, bom.TubeModel.Id, excepTopo)) continue;
                    // View length from the tape writer; a result not above zero (0, -1 for an
                    // unknown tape, -999 for an empty split number) skips the tube row. Tape is
                    // added before the before-clamping check, so such tubes still count tape.
                    int matCount = CalculateTubeTapeData(pnl.PartNumber, bom.TubeModel, bom.TubeSegModel);
                    if(!(matCount > 0)) continue;
                    if(bom.TubeModel.IsBeforeClampping) continue;
                    // pnl.PartNumber must have an entry in the sum map.
                    SetTubeBomData(pnl.PartNumber, matCount, bom.TubeLib, bom.TubeModel, bom.TubeSegModel, groupTubeDic);
                }
                if(bom.ClipModel != null)
                {
                    if(BOMHelper.IsExceptBom(_Design, bom.ClipModel.Id, excepTopo)) continue;
                    SetClipBomData(bom.ClipModel.Id, bom.ClipModel.PartNumber);
                }
                if(bom.OptTapeModel != null)
                {
                    // A zero amount means no kept segment had data, so no tape is written.
                    if(bom.OptTapeSegDiameter == 0) continue;
                    CalculateOptionTapeData(bom.OptTapeModel, bom.OptTapeModel.PartNumber, bom.OptTapeQtyUserInput, bom.OptTapeSegDiameter);
                }
                if(bom.CrossTapeModel != null)
                {
                    if(bom.CrossTapeSegDiameter == 0) continue;
                    CalculateCrossTapeData(bom.CrossTapeModel, bom.CrossTapeSegmentTappingTypes, bom.CrossTapeSegDiameter);
                }
                if(bom.MarkingTapeModel != null)
                {
                    if(bom.MarkingTapeSegDiameter == 0) continue;
                    CalculateMarkingTapeData(bom.MarkingTapeModel, bom.MarkingTapeSegDiameter);
                }
                if(bom.ShieldJointModel != null)
                {
                    if(bom.IsEthernetJoint) continue; //CST & 자재 Count 제외대상

                    // Shield circuits (names containing "#") that are not sub-wires, counted on
                    // both sides; they feed othCnt below.
                    int shieldWireCntForClip = bom.ShieldJointModel.LeftJointInfo.CircuitNames.Count(cir => cir.Contains("#") && !_SubWireMap.ContainsKey(cir)) + bom.ShieldJointModel.RightJointInfo.CircuitNames.Count(cir => cir.Contains("#") && !_SubWireMap.ContainsKey(cir));

                    // For the listed shrink tube codes, including empty and "NONE", the joint gets
                    // a CST entry and two units per shield wire; any other code adds one unit per
                    // wire and no CST entry.
                    if(bom.ShieldJointModel.ShrinkTubeCode == "A0150-301B0" ||
                        bom.ShieldJointModel.ShrinkTubeCode == "" ||
                        bom.ShieldJointModel.ShrinkTubeCode == "NONE")
                    {
                        // Shield joints whose circuits all contain "#" on both sides get the
                        // cut-off code; mixed ones get shield joint tape; non-shield joints get
                        // plain joint tape.
                        if(bom.IsShiedJoint)
                        {
                            bool allSheildJoint = bom.ShieldJointModel.LeftJointInfo.CircuitNames.All(cir => cir.Contains("#"));
                            bool allSheildJoint2 = bom.ShieldJointModel.RightJointInfo.CircuitNames.All(cir => cir.Contains("#"));
                            if(allSheildJoint && allSheildJoint2)
                            {
                                // An id that already has a CST entry, for example from an earlier
                                // part number, keeps that entry.
                                if(!_CstPartMap.ContainsKey(bom.ShieldJointModel.Id)) _CstPartMap.Add(bom.ShieldJointModel.Id,CstType.SLD_CUT_OFF + "/What/What");
                            }
                            else
                            {
                                if(!_CstPartMap.ContainsKey(bom.ShieldJointModel.Id)) _CstPartMap.Add(bom.ShieldJointModel.Id,CstType.SLD_JOINT_TAPE + "/What/What");//SLD Joint Tape,SLD Joint,1.몰드*(몇개)
                            }
                        }
                        else
                        {
                            if(!_CstPartMap.ContainsKey(bom.ShieldJointModel.Id)) _CstPartMap.Add(bom.ShieldJointModel.Id,CstType.JOINT_TAPE + "/What/What");//SLD Joint Tape,SLD Joint,1.몰드*(몇개)
                        }
                        othCnt += shieldWireCntForClip * 2;
                    }
                    else
                    {
                        othCnt += shieldWireCntForClip;
                    }
                }
                if(bom.ProtectorModel != null)
                {
                    // Protectors and grommets sit on several segments, so exclusion is tested
                    // across all referenced segments.
                    if(BOMHelper.IsExceptBomFromOneMoreRelation(_Design,bom.ProtectorModel.ReferenceSegments,excepTopo)) continue;
                    SetProtectorBomData(bom.ProtectorModel, bom.ProtectorOil);                    
                }
                if(bom.GrommetModel != null)
                {
                    if(BOMHelper.IsExceptBomFromOneMoreRelation(_Design, bom.GrommetModel.ReferenceSegments, excepTopo)) continue;
                    SetGrommetBomData(bom.GrommetModel, bom.GrommetPartNumber,bom.GrommetOil);
                }
                if(bom.EtcModel != null)
                {
                    if(BOMHelper.IsExceptBom(_Design, bom.EtcModel.Id, excepTopo)) continue;
                    SetEtcBomData(bom.EtcModel, bom.EtcPartNumber, bom.EtcProcess);
                }
            }
            //Template
            TemplateAssignment templeModel = _Pas.FindItem<TemplateAssignment>("TemplateFigure");
            // The assignment named TemplateFigure, when present and not excepted, adds its
            // material list to Others.
            if(templeModel != null)
            {
                if(!BOMHelper.IsExceptBom(_Design,templeModel.Id,excepTopo))
                {
                    SetTemplateBomData(templeModel.MaterialList.ToList());
                }
            }

            //Connector SubPart - [Connector에 포함되는 Counting은 제외한다.]
            IEnumerable<DefaultAssignment> defaultParts = _Pas.GetItems<DefaultAssignment>().Where(df => !String.IsNullOrEmpty(df.ParentId) && !_OutputDgn.FirstItem.Removers[HarnessLayerType.Others].ContainsKey(df.Id));
            // Each kept sub-part assignment that has a parent adds 1 per internal number, on top
            // of the quantities SetConnectorAndOthersBomData put there.
            foreach(DefaultAssignment sub in defaultParts)
            {
                if(_ConnSubTmp.ContainsKey(sub.InternalNumber)) _ConnSubTmp[sub.InternalNumber] += 1;
                else _ConnSubTmp.Add(sub.InternalNumber,1);
            }
            #endregion
            // The third field of the tape entry is the divisor: with the fallback entry, othCnt 4
            // gives 4 * 60 / 2500 = 0.096 under key minTapeKey + '/'.
            double unit = Convert.ToDouble(minTapeKey.Split(splitCh)[2]);
            if(othCnt != 0)
            {
                // An existing row for the tape key is increased instead of replaced.
                if(_BomMap[ItCode.SortingOthers].ContainsKey(minTapeKey + splitCh)) _BomMap[ItCode.SortingOthers][minTapeKey + splitCh] = Convert.ToDouble(_BomMap[ItCode.SortingOthers][minTapeKey + splitCh]) + othCnt * 60 / unit;
                else _BomMap[ItCode.SortingOthers].Add(minTapeKey + splitCh,othCnt * 60 / unit);//S/SLD INNER B-TAPE,19,2500,EA,2
            }
            //위의 통계 과정중 마지막 칸(Remark)같은 칼럼에 뿌려지는자재는 다시 계산해야함.(1, 2번 순서 필요)
            //1.각 값을 가진 Tape위치를 찾는다
            CalculateSegmentTapeData(wsmo,_Revision.TapCalcOption);

            // Runs after the segment pass; both add tape to _DataTmpMap before the merge, and this
            // one also rebuilds both quarter CST maps.
            CalculateQuarterTapeData(wsmo);
            //Work Type A,B,C, etc
            SetWorkTypeBandC(wxsList, wri);
            SetAssembleGroupSegment(wsmo);

            // Merges sub-part counts: an existing row found by FindRealKey gets the count plus any
            // tape amount under the same key; otherwise the key becomes a SortingConnector row
            // when GroupConnDic knows it, else a SortingConnectorSub row.
            if(_ConnSubTmp.Count > 0)
            {
                foreach(string key in _ConnSubTmp.Keys)
                {
                    Pair<ItCode, string> real = FindRealKey(_BomMap, key);
                    double sVal = 0.0;
                    if(_DataTmpMap.ContainsKey(key)) sVal = _DataTmpMap[key];
                    if(real != null)
                    {
                        _BomMap[real.FirstItem][real.SecondItem] = Double.Parse(_BomMap[real.FirstItem][real.SecondItem].ToString()) + _ConnSubTmp[key] + sVal;
                    }
                    else
                    {
                        ItCode code = _bri.GroupConnDic.ContainsKey(key) ? ItCode.SortingConnector : ItCode.SortingConnectorSub;
                        if(_BomMap[code].ContainsKey(key)) _BomMap[code][key] = Double.Parse(_BomMap[code][key].ToString()) + _ConnSubTmp[key] + sVal;
                        else _BomMap[code].Add(key,_ConnSubTmp[key] + sVal);
                    }
                }
            }

            // Merges the remaining amounts. Keys also in _ConnSubTmp were added above and are
            // skipped; others go to the row FindRealKey finds, or to an Others row.
            if(_DataTmpMap.Count > 0)
            {
                foreach(string key in _DataTmpMap.Keys)
                {
                    Pair<ItCode, string> real = FindRealKey(_BomMap, key);
                    bool isCtSubPart = _ConnSubTmp.ContainsKey(key) ? true : false;
                    if(real != null)
                    {
                        if(!isCtSubPart) _BomMap[real.FirstItem][real.SecondItem] = Double.Parse(_BomMap[real.FirstItem][real.SecondItem].ToString()) + _DataTmpMap[key];
                    }
                    else
                    {
                        if(!isCtSubPart)
                        {
                            if(_BomMap[ItCode.Others].ContainsKey(key)) _BomMap[ItCode.Others][key] = Double.Parse(_BomMap[ItCode.Others][key].ToString()) + _DataTmpMap[key];
                            else _BomMap[ItCode.Others].Add(key, _DataTmpMap[key]);
                        }
                    }
                }
            }
            bomInfos = null;
            // The caller gets the tube split map; all BOM results stay in the instance maps.
            return ctPartSplitMap;
        }

        /// <summary>
        /// Finds the first existing row whose key contains the given key as a substring, searching
        /// Connector, then Tube, then Others, and returns the class with the full key, or null. Key
        /// "ABC" matches a Connector row "XABC" before any Tube row. Within a class the first match
        /// follows dictionary enumeration order.
        /// </summary>
        private Pair<ItCode,string> FindRealKey(Dictionary<ItCode,Dictionary<string,Object>>dataMap,string key)
        {
            Pair<ItCode, string> realKeyInfo = new Pair<ItCode,string>();
            
            //Connector는 무조건 앞에서 찾음.
            IEnumerable<string> conKeys = dataMap[ItCode.Connector].Keys.Where(k => k.Contains(key));
            // A Connector hit ends the search even if Tube or Others would also match.
            if(conKeys.Count() != 0)
            {
                realKeyInfo.FirstItem = ItCode.Connector;
                realKeyInfo.SecondItem = conKeys.First();
                return realKeyInfo;
            }
            else
            {
                //Connector의 SubPart는 Count에 포함하지 않기 때문에 Logic상 Tube는 Adjust가 일어나지 않음.
                conKeys = dataMap[ItCode.Tube].Keys.Where(k => k.Contains(key));
                if(conKeys.Count() != 0)
                {
                    realKeyInfo.FirstItem = ItCode.Tube;
                    realKeyInfo.SecondItem = conKeys.First();
                    return realKeyInfo;
                }
                else
                {
                    conKeys = dataMap[ItCode.Others].Keys.Where(k => k.Contains(key));
                    if(conKeys.Count() != 0)
                    {
                        realKeyInfo.FirstItem = ItCode.Others;
                        realKeyInfo.SecondItem = conKeys.First();
                        return realKeyInfo;
                    }
                    else return null;
                }
            }
        }

        /// <summary>
        /// Writes one connector: a count row, earth bookkeeping, an assembly row, seal rows from
        /// the Blankings, sub-part rows and the sub-part group.
        /// </summary>
        private void SetConnectorAndOthersBomData(ConnectorAssignment connModel,ConnectorHousing connLib,List<DefaultAssignment>connSubs,List<Blanking>blanking,List<Cavity> grWaterProof)
        {
            if(connLib == null)
            {
                LibErrInfo currInfo = new LibErrInfo(LibType.Connector,connModel.InternalNumber, "Library에 등록되지 않은 자재입니다.",_partNumber);
                StBom.LibErrorMap.Add(connModel.Id, currInfo);
                return;
            }
            string connSubtype = connLib.SubType;
            // The internal number is cut at the first '[': "AB12[3]" becomes "AB12"; every row
            // below uses this trimmed number.
            int splitIdx = connLib.InternalNumber.IndexOf("[");
            string connItnum = connLib.InternalNumber.Contains("[") ? connLib.InternalNumber.Substring(0, splitIdx) : connLib.InternalNumber;
            string conn_Loc = connModel.Name;
            bool isVirtual = connModel.IsVirtual;
            List<String> additionConnSubParts = new List<string>();
            List<String> tapSubs = new List<string>();
            
            #region Connector Bom
            // Virtual and earth connectors get no count row; connectors flagged before crimp go to
            // SortingConnector instead of Connector.
            if(!isVirtual && !connSubtype.ToUpper().Equals("EARTH"))
            {
                //connector', itnum, c_loc, j_sq, c_cavity, category, subtype 
                if(connModel.IsBeforeCrimp)
                {
                    // Counts are ints here; each connector with the same trimmed number adds 1.
                    if(_BomMap[ItCode.SortingConnector].ContainsKey(connItnum))
                        _BomMap[ItCode.SortingConnector][connItnum] = Int32.Parse(_BomMap[ItCode.SortingConnector][connItnum].ToString()) + 1;
                    else
                        _BomMap[ItCode.SortingConnector].Add(connItnum, 1);
                }
                else
                {
                    if(_BomMap[ItCode.Connector].ContainsKey(connItnum))
                        _BomMap[ItCode.Connector][connItnum] = Int32.Parse(_BomMap[ItCode.Connector][connItnum].ToString()) + 1;
                    else
                        _BomMap[ItCode.Connector].Add(connItnum, 1);

                }
            }
            #endregion

            #region Earth Connector Logic
            // Earth connectors register by Numbering|name for the terminal pass; a repeated key
            // keeps the first housing.
            if(connSubtype.ToUpper().Equals("EARTH"))
            {
                if(!_EarthConnectorMap.ContainsKey(connModel.Numbering.ToString() + splitCh2 + conn_Loc))
                {
                    _EarthConnectorMap.Add(connModel.Numbering.ToString() + splitCh2 + conn_Loc, connLib);
                    _EarthTmlCheckMap.Add(connModel.Numbering.ToString() + splitCh2 + conn_Loc, connModel.Numbering.ToString());
                }
            }
            #endregion

            #region Earth(Tml),Marking Tape Assemble
            if(!isVirtual)
            {
                #region Connector Assemble
                // Assembly rows count per trimmed number; Location stays that of the first
                // connector added.
                if(_AssembleMap[AssembleType.CONN].ContainsKey(connItnum))
                    _AssembleMap[AssembleType.CONN][connItnum].Qty++;                    
                else
                    _AssembleMap[AssembleType.CONN].Add(connItnum, new Assembly() { Qty = 1, Location = conn_Loc, Category = "CONN" });
                #endregion
            }

            #endregion

            #region Waterproof BOM

            Dictionary<String, Int32> blaks = new Dictionary<string, int>();
            // Seal rows are written only for non-virtual connectors with blanking data.
            if(blanking != null && !isVirtual)
            {
                bool hasOmmited = false;
                string cId = string.Empty;
                string circuitNames = string.Empty;
                // Count 0 means no cavity needs a seal; a missing-seal Blanking lists the group's
                // cavities that have no live circuit; any other key collects its count once per
                // connector.
                foreach(Blanking blk in blanking)
                {
                    //Shield Tape/Marking Tape 일수 있다.
                    if(blk.Count == 0) continue;
                    //누락된 Shield Tape
                    else if(blk.Key.Equals("막음씰(핀)이 누락되었습니다."))
                    {
                        // Live circuit count per cavity name; a cavity with any live circuit is
                        // not reported.
                        Dictionary<String,Int32> cavityCnt = GetCircuitCntFromConnector(connModel);
                        if(cavityCnt == null) continue;
                        // The group is found by cavity library id among the housing's waterproof
                        // groups; its parent connector id becomes the error key.
                        Cavity waterInfo = grWaterProof.Find(c => c.Id == blk.CavLibId);
                        cId = waterInfo.ParentConnectorId;
                        foreach(CavityInfo cavInfo in waterInfo.CavityInfos)
                        {
                            if(!cavityCnt.ContainsKey(cavInfo.Name)) continue;
                            if(cavityCnt[cavInfo.Name] > 0)
                                continue;
                            circuitNames += cavInfo.Name + ' ';
                            hasOmmited = true;
                        }
                    }
                    else
                    {
                        // A key repeated in another group of the same connector keeps its first
                        // count.
                        if(!blaks.ContainsKey(blk.Key)) blaks.Add(blk.Key, blk.Count);
                    }
                }
                // Seal keys new to WireSeal are also listed as full-time sub-parts of this
                // connector.
                foreach(String key in blaks.Keys)
                {
                    if(!String.IsNullOrEmpty(key))
                    {
                        if(_BomMap[ItCode.WireSeal].ContainsKey(key)) _BomMap[ItCode.WireSeal][key] = Int32.Parse(_BomMap[ItCode.WireSeal][key].ToString()) + blaks[key];
                        else
                        {
                            _BomMap[ItCode.WireSeal].Add(key, blaks[key]);
                            tapSubs.Add(key);
                        }
                    }
                }
                // One error per parent connector id, naming the cavities that have neither seal
                // nor circuit.
                if(hasOmmited)
                {
                    if(!_LibErrMap.ContainsKey(cId))
                    {
                        LibErrInfo currInfo = new LibErrInfo(LibType.Connector, connItnum, circuitNames + "막음씰(핀)이 누락되었습니다.", _partNumber);
                        _LibErrMap.Add(cId, currInfo);
                    }   
                }
            }
            #endregion

            #region ConnSubPart's List To Model to Library

            //FullTime Connector Part
            //Various Connector Part
            foreach(DefaultAssignment subModel in connSubs)
            {
                // Before-crimp sub-parts go straight to SortingConnectorSub with their Qty; the
                // rest wait in _ConnSubTmp for the final merge. When a type is first seen,
                // SUB_CLIP types are filed as full-time sub-parts and the rest as connector
                // sub-parts.
                if(subModel == null)
                    continue;
                else if(connModel.IsBeforeCrimp)
                {
                    // Sub-part quantities are doubles, so these rows hold doubles.
                    if(_BomMap[ItCode.SortingConnectorSub].ContainsKey(subModel.Type2))
                        _BomMap[ItCode.SortingConnectorSub][subModel.Type2] = Double.Parse(_BomMap[ItCode.SortingConnectorSub][subModel.Type2].ToString()) + subModel.Qty;
                    else
                    {
                        _BomMap[ItCode.SortingConnectorSub].Add(subModel.Type2, subModel.Qty);
                        if(subModel.Type.Equals("SUB_CLIP"))
                            tapSubs.Add(subModel.Type2);
                        else
                            additionConnSubParts.Add(subModel.Type2);
                    }
                }
                else
                {
                    if(_ConnSubTmp.ContainsKey(subModel.Type2)) _ConnSubTmp[subModel.Type2] = _ConnSubTmp[subModel.Type2] + subModel.Qty;
                    else
                    {
                        _ConnSubTmp.Add(subModel.Type2, subModel.Qty);
                        if(subModel.Type.Equals("SUB_CLIP"))
                            tapSubs.Add(subModel.Type2);
                        else
                            additionConnSubParts.Add(subModel.Type2);
                    }
                }
            }
            #endregion

            #region ConnStGrpMap BOM

            // The group keeps the lists built in this call; a later connector with the same name
            // does not replace it.
            if(!isVirtual)
            {
                if(!_ConnGroupMap.ContainsKey(connModel.Name))
                {
                    ConnSubGrpMap csgm = new ConnSubGrpMap();
                    csgm.ConnInternalNumber = connItnum;
                    csgm.FullTimeSubPart = tapSubs;
                    csgm.ConnSubPart = additionConnSubParts;
                    _ConnGroupMap.Add(connModel.Name, csgm);
                }
            }
            #endregion
        }

        private void SetSlotRelationBomData(PartAssignment assignment)
        {
            string itNum = string.Empty;
            if(assignment is FuseAssignment)
            {
                //Fuse,Diode, Relay는 Slot에서 계산한다.
                itNum = (assignment as FuseAssignment).InternalNumber;
                
            }
            if(assignment is DiodeAssignment)
            {
                itNum = (assignment as DiodeAssignment).InternalNumber;
            }
            if(assignment is RelayAssignment)
            {
                itNum = (assignment as RelayAssignment).InternalNumber;
            }
            if(String.IsNullOrEmpty(itNum)) return;
            if(_BomMap[ItCode.Others].ContainsKey(itNum)) _BomMap[ItCode.Others][itNum] = Int32.Parse(_BomMap[ItCode.Others][itNum].ToString()) + 1;
            else _BomMap[ItCode.Others].Add(itNum, 1);
        }

        #region Tube
        /// <summary>
        /// Writes one tube row. The length comes from the combined sum for this part number, else
        /// the model length, else the segment's virtual length. The first library tube that fits
        /// picks the key alias + width + length (+ "/group"); when none fits, a "?" row and a
        /// library error are written. A found tube also adds an assembly row, and VD or VS tubes
        /// add a CST entry.
        /// </summary>
        private void SetTubeBomData(string pn, Int32 Near, IList<Tube> tubePart, TubeAssignment tubeMd, Segment segMdOnTube, Dictionary<string, string> tsgDic)
        {
            string length = string.Empty;
            StringBuilder builder = new StringBuilder();
            List<string> descList = new List<string>();
            double processLength = 0.0;
            string tubeSubType = _bri.TubeDic[tubeMd.Alias].SubType;
            //Length Input By Rv
            if(!_SumTubeMap[pn].ContainsKey(tubeMd.Id))
            {
                // A tube not merged in this part number uses its own length when nonzero.
                if(tubeMd.Length != 0) processLength = tubeMd.Length;
                else
                {
                    // Each kept property overwrites the result, so the last one wins; unless
                    // notRoundDown is set the length is floored to tens, 1537 becoming 1530.
                    foreach(SegmentProperty prop in segMdOnTube.Properties.Where(prop => !_OutputDgn.FirstItem.Removers[HarnessLayerType.Annotation].ContainsKey(prop.VirtualLength.AnnotationId)))
                    {
                        if(!tubeMd.notRoundDown)
                        processLength = Convert.ToInt32(Math.Floor(prop.VirtualLength.Value.Component / 10.0) * 10.0);
                        else processLength = prop.VirtualLength.Value.Component;
                    }
                }
            }
            else
            {
                // A merged tube takes the combined length for this part number.
                processLength = _SumTubeMap[pn][tubeMd.Id];
            }
            // Zero length writes nothing at all.
            if(processLength == 0.0) return;
            // The swap list for this part number exists before any swap is recorded.
            if(!_ConvertTubeSize.ContainsKey(pn)) _ConvertTubeSize.Add(pn, new List<String>());

            string selecteVal = string.Empty;
            // A tube fits when it contains width Near, or when the first entry allows rotation and
            // it contains the length; otherwise containing Near + 5 fits only when the model width
            // equals Near.
            foreach(Tube tube in tubePart.Where(tube => { return (tube.ContainsSize(Near) || (tubePart[0].Rotate.ToUpper().Equals("TRUE") && tube.ContainsSize(processLength))) ? true :
                tube.ContainsSize(Near + 5) ? tubeMd.Width.Equals(Near) : false; }))
            {
                // Subtype empty, containing TUBE, or containing RAYFLEX: width padded to 2 digits
                // and length to 4 (5 for ZHPVC); any other subtype pads both to 3. Width 8 and
                // length 150 give "08" and "0150" in the first case, "008" and "150" in the
                // second.
                builder.Append(tube.Alias);
                //Tube Sub Type RayFlex or Others
                if(!(!String.IsNullOrEmpty(tubeSubType) && !tubeSubType.Contains("TUBE")) || tubeSubType.ToUpper().Contains("RAYFLEX"))
                {
                    // A model width of 0 falls back to Near.
                    selecteVal = tubeMd.Width != 0 ? Convert.ToInt32(tubeMd.Width).ToString().PadLeft(2, '0') : Convert.ToInt32(Near).ToString().PadLeft(2, '0');
                    if(tube.Alias.Equals("ZHPVC")) length = processLength.ToString().PadLeft(5, '0');
                    else length = processLength.ToString().PadLeft(4, '0');
                }
                else
                {
                    selecteVal = tubeMd.Width != 0 ? Convert.ToInt32(tubeMd.Width).ToString().PadLeft(3, '0') : Convert.ToInt32(Near).ToString().PadLeft(3, '0');
                    length = processLength.ToString().PadLeft(3, '0');
                    if(_bri.TubeDic.ContainsKey(tubeMd.Alias))
                    {
                        if(_bri.TubeDic[tubeMd.Alias].Rotate.ToUpper().Equals("TRUE"))
                        {
                            // Rotatable tubes swap width and length when the width is larger:
                            // width "200" and length "150" become "150" and "200", and the tube id
                            // is recorded in _ConvertTubeSize.
                            if(Convert.ToInt32(selecteVal) > Convert.ToInt32(length))
                            {
                                _ConvertTubeSize[pn].Add(tubeMd.Id);
                                string tmp = string.Empty;
                                tmp = selecteVal;
                                selecteVal = length;
                                length = tmp;
                            }
                        }
                    }
                    
                }
                builder.Append(selecteVal).Append(length);
                //Group Attribute
                if(tsgDic.ContainsKey(tubeMd.Id)) builder.Append("/" + tsgDic[tubeMd.Id]);
                //Bom Map에 같은 타입의 값이 있으면 ++
                if(_BomMap[ItCode.Tube].ContainsKey(builder.ToString())) _BomMap[ItCode.Tube][builder.ToString()] = Int32.Parse(_BomMap[ItCode.Tube][builder.ToString()].ToString()) + 1;
                else
                {
                    _BomMap[ItCode.Tube].Add(builder.ToString(), 1);
                    Tube tubeLibrary = _bri.TubeDicFromId[tube.Id];
                    //Tube Size, Alias, Vinyl Tube, Tube, Desc
                    descList.Add(selecteVal);
                    // Leading zeros are trimmed for the description only; the key keeps them.
                    descList.Add(length.TrimStart('0'));
                    if(tubeLibrary != null)
                    {
                        descList.Add(tubeLibrary.Description + "   "+ selecteVal.TrimStart('0') + " * " + length.TrimStart('0'));
                        descList.Add(tubeLibrary.SubType);
                    }
                    descList.Add(tube.Alias);
                    descList.Add(tube.Unit);
                    if(!_TubeDescMap.ContainsKey(builder.ToString()))
                        _TubeDescMap.Add(builder.ToString(), descList);
                }
                // Only the first fitting library tube is written.
                break;
            }
            // No tube fitted: the first time for this tube id an error is logged and, if absent, a
            // "?" + description + "(Near)" row with quantity 1 is added. No assembly row is
            // written for it.
            if(String.IsNullOrEmpty(selecteVal))
            {
                if(!_LibErrMap.ContainsKey(tubeMd.Id))
                {
                    // The error text shows Near and the length, for example "(8X150)".
                    LibErrInfo currInfo = new LibErrInfo(LibType.TubeSpecSize,tubeMd.Description + "(" + Near + "X" + processLength.ToString() + ")","조건을 만족하는 자재를 찾을 수 없습니다.",pn);
                    _LibErrMap.Add(tubeMd.Id, currInfo);
                    if(!_BomMap[ItCode.Tube].ContainsKey("?" + tubeMd.Description + "(" + Near + ")")) //2.1.3.3
                    {
                        _BomMap[ItCode.Tube].Add("?" + tubeMd.Description + "(" + Near + ")", 1);
                        // Description fields for the "?" row come from the first library entry.
                        Tube tubeLibrary = tubePart[0];
                        Tube tubeMold = _bri.TubeDicFromId[tubeLibrary.Id];
                        descList.Add(Near.ToString().PadLeft(3, '0'));
                        descList.Add(processLength.ToString().PadLeft(3, '0'));
                        descList.Add(tubeMd.Description + "   " + Near.ToString() + " * " + processLength.ToString());
                        if(tubeLibrary != null)
                        {
                            descList.Add(tubeLibrary.SubType);
                        }
                        descList.Add(tubeLibrary.Alias);
                        descList.Add(tubeLibrary.Unit);
                        if(!_TubeDescMap.ContainsKey("?" + tubeMd.Description + "(" + Near + ")"))
                            _TubeDescMap.Add("?" + tubeMd.Description + "(" + Near + ")", descList);
                    }
                }
            }
            else
            {
                // Assembly key alias/width/length, for example "VS/008/150"; Dia and Length parse
                // from the padded strings.
                if(_AssembleMap[AssembleType.TUBE].ContainsKey(tubeMd.Alias + splitCh +selecteVal + splitCh + length))
                    _AssembleMap[AssembleType.TUBE][tubeMd.Alias + splitCh + selecteVal + splitCh + length].Qty++;
                else
                    _AssembleMap[AssembleType.TUBE].Add(tubeMd.Alias + splitCh + selecteVal + splitCh + length, new Assembly()
                    {
                        Dia = Convert.ToDouble(selecteVal),
                        Length = Convert.ToInt32(length),
                        Qty = 1,
                        Material = tubeMd.TappingTypeCode,
                        Method = tubeMd.TappingMethodCode,
                        Category = _bri.TubeDic.ContainsKey(tubeMd.Alias) ? _bri.TubeDic[tubeMd.Alias].Description : "Check Tube Library"
                    });
            }

            #region CST Part Allocation
            // The CST entry carries the length without leading zeros, "150" for "0150".
            if(tubeMd.Alias == "VD" || tubeMd.Alias == "VS")
            {
                if(!_CstPartMap.ContainsKey(tubeMd.Id)) _CstPartMap.Add(tubeMd.Id, CstType.BOTH_TAPE + "/" + length.TrimStart('0') + "/What");
            }
            #endregion
            
        }
        /// <summary>
        /// Tube에 감기는 Tape 수량을 계산하고 View Length를 돌려준다.
        /// </summary>
        private Int32 CalculateTubeTapeData(string pn,TubeAssignment tubeMd, Segment segMdOnTube)
        {
            // Adds the tape wound on a tube to _DataTmpMap and returns its view length. Returns
            // early with the view length when tape calculation is off (TapCalcOption nonzero) or
            // the tube has no tapping type or method, -1 when the tapping type is unknown, and
            // -999 when a split ratio meets an empty tape number.
            int viewLength = 0;
            double matCnt = 0;

            // The view map key is part number + '|' + tube id.
            if(_ViewTubeMap.ContainsKey(pn + '|' + tubeMd.Id)) viewLength = _ViewTubeMap[pn + '|' + tubeMd.Id];
            if(_Revision.TapCalcOption != 0) return viewLength;
            if(String.IsNullOrEmpty(tubeMd.TappingTypeCode)) return viewLength;
            if(String.IsNullOrEmpty(tubeMd.TappingMethodCode)) return viewLength;
            // Unknown tapping type: one error per tube id, and no tape.
            if(!_bri.MinTapeDic.ContainsKey(tubeMd.TappingTypeCode))
            {
                if(!_LibErrMap.ContainsKey(tubeMd.Id))
                {
                    LibErrInfo currInfo = new LibErrInfo(LibType.TubeTape, tubeMd.TappingTypeCode, "Library에 등록되지 않은 자재입니다.", _partNumber);
                    _LibErrMap.Add(tubeMd.Id, currInfo);
                }
                return -1;
            }
            else
            {
                // Fields of the min tape entry: internal number, unit length, open length, unit.
                string tapeInternalNumber = _bri.MinTapeDic[tubeMd.TappingTypeCode].Split(splitCh)[0];
                double unitLength = Convert.ToDouble(_bri.MinTapeDic[tubeMd.TappingTypeCode].Split(splitCh)[1]);
                double openLength = Convert.ToDouble(_bri.MinTapeDic[tubeMd.TappingTypeCode].Split(splitCh)[2]);
                string unit = _bri.MinTapeDic[tubeMd.TappingTypeCode].Split(splitCh)[3];
                // Units other than EA divide by 1.
                if(!unit.ToUpper().Equals("EA")) openLength = 1;
                double length = 0.0;

                // Length: combined sum for this part number, else model length, else the first
                // property's virtual length.
                if(!_SumTubeMap[pn].ContainsKey(tubeMd.Id))
                {
                    length = tubeMd.Length != 0 ? tubeMd.Length : Convert.ToDouble(segMdOnTube.Properties[0].VirtualLength.Value.Component);
                }
                else
                {
                    length = _SumTubeMap[pn][tubeMd.Id];
                }

                
                int particle = 0;
                // TBC tubes add an allowance by view length: up to 5 adds 2, up to 11 adds 3, up
                // to 14 adds 4, beyond that 5.
                if(tubeMd.Alias.Contains("TBC"))
                {
                    particle = viewLength <= 5 ? 2 : viewLength <= 11 ? 3 : viewLength <= 14 ? 4 : 5;
                }

                // Wrap count by method: A doubles, B is single, C quadruples, M triples with a
                // fixed 50 in place of the unit length. Method A, length 500, unit length 50, view
                // 10, no allowance, divisor 1: 2 * (500 / 50 * 10 * pi) = 628.319.
                if(tubeMd.TappingMethodCode.Equals("A"))
                {
                    matCnt = (2 * (length / Convert.ToDouble(unitLength) * (viewLength + particle) * Math.PI)) / Convert.ToDouble(openLength);
                }
                else if(tubeMd.TappingMethodCode.Equals("B"))
                {
                    matCnt = ((length / Convert.ToDouble(unitLength) * (viewLength + particle) * Math.PI)) / Convert.ToDouble(openLength);
                }
                else if(tubeMd.TappingMethodCode.Equals("C"))
                {
                    matCnt = (4 * (length / Convert.ToDouble(unitLength) * (viewLength + particle) * Math.PI)) / Convert.ToDouble(openLength);
                }
                else if(tubeMd.TappingMethodCode.Equals("M"))
                {
                    matCnt = (3 * (length / 50.0 * (viewLength + particle) * Math.PI)) / Convert.ToDouble(openLength);
                }

                // Without ratios the whole amount goes to the min tape number.
                if(_Revision.TapeRatios == null)
                {
                    if(_DataTmpMap.ContainsKey(tapeInternalNumber)) _DataTmpMap[tapeInternalNumber] = Double.Parse(_DataTmpMap[tapeInternalNumber].ToString()) + Math.Round(matCnt,5);
                    else _DataTmpMap.Add(tapeInternalNumber, Math.Round(matCnt, 5));
                }
                else
                {
                    // With a ratio for this type: first share 0 sends all to the max tape, second
                    // share 0 all to the min tape, else each gets its share, so shares 0.3 and 0.7
                    // of 100 give 30 and 70. A type with no ratio goes to the min tape.
                    if(_Revision.TapeRatios.ContainsKey(tubeMd.TappingTypeCode))
                    {
                        if(_Revision.TapeRatios[tubeMd.TappingTypeCode].FirstItem == 0)
                        {
                            tapeInternalNumber = _bri.MaxTapeDic[tubeMd.TappingTypeCode].Split(splitCh)[0];
                            if(_DataTmpMap.ContainsKey(tapeInternalNumber)) _DataTmpMap[tapeInternalNumber] = Double.Parse(_DataTmpMap[tapeInternalNumber].ToString()) + Math.Round(matCnt, 5);
                            else _DataTmpMap.Add(tapeInternalNumber, Math.Round(matCnt, 5));
                        }
                        else if(_Revision.TapeRatios[tubeMd.TappingTypeCode].SecondItem == 0)
                        {
                            tapeInternalNumber = _bri.MinTapeDic[tubeMd.TappingTypeCode].Split(splitCh)[0];
                            if(_DataTmpMap.ContainsKey(tapeInternalNumber)) _DataTmpMap[tapeInternalNumber] = Double.Parse(_DataTmpMap[tapeInternalNumber].ToString()) + Math.Round(matCnt, 5);
                            else _DataTmpMap.Add(tapeInternalNumber, Math.Round(matCnt, 5));
                        }
                        else
                        {
                            string smallerTape = _bri.MinTapeDic[tubeMd.TappingTypeCode].Split(splitCh)[0];
                            string largerTape = _bri.MaxTapeDic[tubeMd.TappingTypeCode].Split(splitCh)[0];

                            // Either number empty returns -999 with nothing added; the caller then
                            // skips the tube row.
                            if(String.IsNullOrEmpty(smallerTape)) return -999;
                            if(String.IsNullOrEmpty(largerTape)) return -999;

                            double smVal = matCnt * _Revision.TapeRatios[tubeMd.TappingTypeCode].FirstItem;
                            if(_DataTmpMap.ContainsKey(smallerTape)) _DataTmpMap[smallerTape] = Double.Parse(_DataTmpMap[smallerTape].ToString()) + Math.Round(smVal, 5);
                            else _DataTmpMap.Add(smallerTape, Math.Round(smVal, 5));

                            double lrVal = matCnt * _Revision.TapeRatios[tubeMd.TappingTypeCode].SecondItem;
                            if(_DataTmpMap.ContainsKey(largerTape)) _DataTmpMap[largerTape] = Double.Parse(_DataTmpMap[largerTape].ToString()) + Math.Round(lrVal, 5);
                            else _DataTmpMap.Add(largerTape, Math.Round(lrVal, 5));

                        }
                    }
                    else
                    {
                        if(_DataTmpMap.ContainsKey(tapeInternalNumber)) _DataTmpMap[tapeInternalNumber] = Double.Parse(_DataTmpMap[tapeInternalNumber].ToString()) + Math.Round(matCnt, 5);
                        else _DataTmpMap.Add(tapeInternalNumber, Math.Round(matCnt, 5));
                    }
                }
                return viewLength;
            }
        }
        #endregion

        /// <summary>
        /// A clip without part number writes nothing; otherwise one Others row and one ETC assembly
        /// row per clip.
        /// </summary>
        private void SetClipBomData(string clipModelId, string partNumber)
        {
            if(String.IsNullOrEmpty(partNumber)) return;
            if(_BomMap[ItCode.Others].ContainsKey(partNumber)) _BomMap[ItCode.Others][partNumber] = Int32.Parse(_BomMap[ItCode.Others][partNumber].ToString()) + 1;
            else _BomMap[ItCode.Others].Add(partNumber, 1);
            if(_AssembleMap[AssembleType.ETC].ContainsKey(partNumber))
                _AssembleMap[AssembleType.ETC][partNumber].Qty++;
            else
                _AssembleMap[AssembleType.ETC].Add(partNumber, new Assembly() { Qty = 1, Category = "ETC" });
        }
        /// <summary>
        /// 묶음테이프(옵션테이프)
        /// </summary>
        private void CalculateOptionTapeData(OptionTapeAssignment optModel, string partNumber, bool IsUserInputQty, double optTapeSegDiameter)
        {
            // Adds bundling tape to _DataTmpMap: a user quantity is taken as is, a computed length
            // is divided by a TapeDic field. Sub-materials add 1 each, and a single assembly row
            // counts every option tape.
            double tapCount = 0;
            double tape = 0;

            #region Tape Length Calculate
            if(IsUserInputQty)
            {
                tapCount = optTapeSegDiameter;
            }
            else
            {
                // A computed amount needs the part in TapeDic; otherwise one error per model is
                // logged and nothing else is written.
                if(!_bri.TapeDic.ContainsKey(partNumber))
                {
                    if(!_LibErrMap.ContainsKey(optModel.Id))
                    {
                        LibErrInfo currInfo = new LibErrInfo(LibType.OptionTape, partNumber, "Library에 등록되지 않은 자재입니다.", _partNumber);
                        _LibErrMap.Add(optModel.Id, currInfo);
                    }
                    return;
                }
                //Dia-Tape Data Division
                if(optTapeSegDiameter <= 10000000.0)
                {
                    tape = Convert.ToDouble(_bri.TapeDic[partNumber].Split(splitCh)[0]);
                }
                else
                {
                    tape = Convert.ToDouble(_bri.TapeDic[partNumber].Split(splitCh)[1]);
                }
                // Length 77.124 with divisor 50 gives 1.54248.
                tapCount = Math.Round(optTapeSegDiameter / tape, 5);
            }
            // Every option tape counts at least 0.01.
            if(tapCount < 0.01) tapCount = 0.01;

            #endregion

            if(_DataTmpMap.ContainsKey(partNumber)) _DataTmpMap[partNumber] = Double.Parse(_DataTmpMap[partNumber].ToString()) + tapCount;
            else _DataTmpMap.Add(partNumber, tapCount);

            // Each sub-material adds 1 per option tape.
            foreach(String part in optModel.SubMaterials)
            {
                if(_DataTmpMap.ContainsKey(part)) _DataTmpMap[part] = Double.Parse(_DataTmpMap[part].ToString()) + 1.0;
                else _DataTmpMap.Add(part, 1.0);
            }
            if(_AssembleMap[AssembleType.OPT_TAPE].ContainsKey("묶음 TAPE"))
                _AssembleMap[AssembleType.OPT_TAPE]["묶음 TAPE"].Qty++;
            else
                _AssembleMap[AssembleType.OPT_TAPE].Add("묶음 TAPE", new Assembly() { Qty = 1, Category = "OPT_TAPE" });

            #region CST Part Allocation

            // Every written option tape gets an OPT_TAPE CST entry.
            if(!_CstPartMap.ContainsKey(optModel.Id)) _CstPartMap.Add(optModel.Id, CstType.OPT_TAPE + "/What/What");
            // The yellow tape code applies when the part number is longer than four characters and
            // its first five are A0410; the length check keeps Substring in range.
            if(!_Cst2PartMap.ContainsKey(optModel.Id) && optModel.PartNumber.Length > 4 && optModel.PartNumber.Substring(0, 5) == "A0410") _Cst2PartMap.Add(optModel.Id, CstType2.YELLOW_TAPE + "/What/What");
            #endregion

        }
        /// <summary>
        /// Cross 테이프
        /// </summary>
        private void CalculateCrossTapeData(CrossTapeAssignment Ct, List<string> crossTapeSegmentTappingTypes, double crossTapeSegDiameter)
        {
            // The tape type is P when any segment at the node is tapped P, else the revision
            // default, else B. The amount is the five-wrap length divided by the first TapeDic
            // field of the tape's internal number, split by ratio when one is set.
            string defaultParmenentTape = String.IsNullOrEmpty(defaultTape) ? "B" : defaultTape;
            string TapType = defaultParmenentTape;
            foreach(string tapeType in crossTapeSegmentTappingTypes)
            {
                if(!tapeType.Equals("P")) continue;
                TapType = tapeType;
                break;
            }
            // Unknown type: one error per model and no tape.
            if(!_bri.MinTapeDic.ContainsKey(TapType))
            {
                if(!_LibErrMap.ContainsKey(Ct.Id))
                {
                    LibErrInfo currInfo = new LibErrInfo(LibType.CrossTape, TapType, "Library에 등록되지 않은 자재입니다.", _partNumber);
                    _LibErrMap.Add(Ct.Id, currInfo);
                }   
            }
            else
            {
                string tape = _bri.MinTapeDic[TapType].Split(splitCh)[0];
                // TapeDic must hold the internal number taken from MinTapeDic.
                double cnt = Convert.ToDouble(_bri.TapeDic[tape].Split(splitCh)[0]);
                double matCat = Math.Round((crossTapeSegDiameter / cnt), 5);
                // No ratio for the type sends the whole amount to the min tape.
                if(_Revision.TapeRatios == null || !_Revision.TapeRatios.ContainsKey(TapType))
                {
                    if(_DataTmpMap.ContainsKey(tape)) _DataTmpMap[tape] += matCat;
                    else _DataTmpMap.Add(tape, matCat);
                }
                else
                {
                    string tapeOne = _bri.MinTapeDic[TapType].Split(splitCh)[0];
                    double tapeVal = matCat * _Revision.TapeRatios[TapType].FirstItem;
                    string tapeTwo = _bri.MaxTapeDic[TapType].Split(splitCh)[0];
                    double tapeVal2 = matCat * _Revision.TapeRatios[TapType].SecondItem;
                    // Only positive shares are written, so a zero share leaves no zero row.
                    if(tapeVal > 0)
                    {
                        if(_DataTmpMap.ContainsKey(tapeOne)) _DataTmpMap[tapeOne] += tapeVal;
                        else _DataTmpMap.Add(tapeOne, tapeVal);
                    }
                    if(tapeVal2 > 0)
                    {
                        if(_DataTmpMap.ContainsKey(tapeTwo)) _DataTmpMap[tapeTwo] += tapeVal2;
                        else _DataTmpMap.Add(tapeTwo, tapeVal2);
                    }
                }
            }
        }

        /// <summary>
        /// 마킹테이프
        /// </summary>
        private void CalculateMarkingTapeData(MarkingTapeAssignment mkTapeMd, double mkTapeSegDiameter)
        {
            // Adds marking tape: the three-wrap length divided by the third field of the tape
            // entry, so 94.248 / 50 = 1.88496. The amount is added only when TapCalcOption is 0,
            // while the assembly row and CST entries are added in any case; an unknown code logs
            // one error and writes nothing.
            string id = mkTapeMd.Id;
            string mtMat = mkTapeMd.MktapeMaterialCode;
            if(!_bri.MinTapeDic.ContainsKey(mtMat))
            {
                if(!_LibErrMap.ContainsKey(id))
                {
                    LibErrInfo currInfo = new LibErrInfo(LibType.MarkingTape, mtMat, "Library에 등록되지 않은 자재입니다.", _partNumber);
                    _LibErrMap.Add(id, currInfo);
                }   
            }
            else
            {
                string Tape = _bri.MinTapeDic[mtMat].Split(splitCh)[0];
                double Tap_Dia = Convert.ToDouble(_bri.MinTapeDic[mtMat].Split(splitCh)[2]); 
                double Tap_cat = Math.Round((mkTapeSegDiameter / Tap_Dia), 5);
                if(_Revision.TapCalcOption == 0)
                {
                    if(_DataTmpMap.ContainsKey(Tape)) _DataTmpMap[Tape] = Double.Parse(_DataTmpMap[Tape].ToString()) + Tap_cat;
                    else _DataTmpMap.Add(Tape, Tap_cat);
                }
                if(_AssembleMap[AssembleType.MARKING_TAPE].ContainsKey("MARKING(" + mtMat + ")"))
                    _AssembleMap[AssembleType.MARKING_TAPE]["MARKING(" + mtMat + ")"].Qty++;
                else
                    _AssembleMap[AssembleType.MARKING_TAPE].Add("MARKING(" + mtMat + ")", new Assembly() { Qty = 1, Category = "MARKING" });

                #region CST PART ALLOCATION
                // Marking tapes get both an MK_TAPE and a yellow tape entry.
                if(!_CstPartMap.ContainsKey(id)) _CstPartMap.Add(id, CstType.MK_TAPE + "/What/What");
                if(!_Cst2PartMap.ContainsKey(mkTapeMd.Id)) _Cst2PartMap.Add(mkTapeMd.Id, CstType2.YELLOW_TAPE + "/What/What");
                #endregion
            }
        }

        /// <summary>
        /// Writes a protector: its part number once to Others and ETC, each non-empty sub-material
        /// once to _DataTmpMap and ETC, and each oil amount directly, so fractional oil quantities
        /// reach both the row and the assembly Qty.
        /// </summary>
        private void SetProtectorBomData(ProtectionAssignment protectorModel, Dictionary<string, double> protectorOilMap)
        {
            if(!String.IsNullOrEmpty(protectorModel.PartNumber))
            {
                if(_BomMap[ItCode.Others].ContainsKey(protectorModel.PartNumber)) _BomMap[ItCode.Others][protectorModel.PartNumber] = Int32.Parse(_BomMap[ItCode.Others][protectorModel.PartNumber].ToString()) + 1;
                else _BomMap[ItCode.Others].Add(protectorModel.PartNumber, 1);

                if(_AssembleMap[AssembleType.ETC].ContainsKey(protectorModel.PartNumber))
                    _AssembleMap[AssembleType.ETC][protectorModel.PartNumber].Qty++;
                else
                    _AssembleMap[AssembleType.ETC].Add(protectorModel.PartNumber, new Assembly() { Qty = 1, Category = "ETC " });
            }
            // A null list is skipped; empty names are ignored.
            if(protectorModel.SubMaterials != null)
            {
                foreach(String subMaterial in protectorModel.SubMaterials)
                {
                    if(String.IsNullOrEmpty(subMaterial)) continue;
                    if(_DataTmpMap.ContainsKey(subMaterial)) _DataTmpMap[subMaterial] = Double.Parse(_DataTmpMap[subMaterial].ToString()) + 1;
                    else _DataTmpMap.Add(subMaterial, 1);

                    if(_AssembleMap[AssembleType.ETC].ContainsKey(subMaterial))
                        _AssembleMap[AssembleType.ETC][subMaterial].Qty++;
                    else
                        _AssembleMap[AssembleType.ETC].Add(subMaterial, new Assembly() { Qty = 1, Category = "ETC" });
                }
            }
            //Oil
            foreach(string key in protectorOilMap.Keys)
            {
                if(String.IsNullOrEmpty(key)) continue;
                if(_BomMap[ItCode.Others].ContainsKey(key)) _BomMap[ItCode.Others][key] = Convert.ToDouble(_BomMap[ItCode.Others][key]) + protectorOilMap[key];
                else _BomMap[ItCode.Others].Add(key, protectorOilMap[key]);
                // Oil adds its amount, not a count, to the assembly Qty.
                if(_AssembleMap[AssembleType.ETC].ContainsKey(key))
                    _AssembleMap[AssembleType.ETC][key].Qty += protectorOilMap[key];
                else
                    _AssembleMap[AssembleType.ETC].Add(key, new Assembly() { Qty = protectorOilMap[key], Category = "ETC" });
            }
        }

        /// <summary>
        /// Same steps as the protector writer, plus a GROMMET CST entry.
        /// </summary>
        private void SetGrommetBomData(GrommetAssignment grommet, string partNumber,Dictionary<string,double> grommetOilDic)
        {
            if(!String.IsNullOrEmpty(partNumber))
            {
                if(_BomMap[ItCode.Others].ContainsKey(partNumber)) _BomMap[ItCode.Others][partNumber] = Int32.Parse(_BomMap[ItCode.Others][partNumber].ToString()) + 1;
                else _BomMap[ItCode.Others].Add(partNumber, 1);
                if(_AssembleMap[AssembleType.ETC].ContainsKey(partNumber))
                    _AssembleMap[AssembleType.ETC][partNumber].Qty++;
                else
                    _AssembleMap[AssembleType.ETC].Add(partNumber, new Assembly() { Qty = 1, Category = "ETC" });
            }
            if(grommet.SubMaterials != null)
            {
                foreach(String subMaterial in grommet.SubMaterials)
                {
                    if(String.IsNullOrEmpty(subMaterial)) continue;
                    if(_DataTmpMap.ContainsKey(subMaterial)) _DataTmpMap[subMaterial] = Double.Parse(_DataTmpMap[subMaterial].ToString()) + 1;
                    else _DataTmpMap.Add(subMaterial, 1);
                    if(_AssembleMap[AssembleType.ETC].ContainsKey(subMaterial))
                        _AssembleMap[AssembleType.ETC][subMaterial].Qty++;
                    else
                        _AssembleMap[AssembleType.ETC].Add(subMaterial, new Assembly() { Qty = 1, Category = "ETC" });
                }
            }
            //Oil
            foreach(string key in grommetOilDic.Keys)
            {
                if(String.IsNullOrEmpty(key)) continue;
                if(_BomMap[ItCode.Others].ContainsKey(key)) _BomMap[ItCode.Others][key] = Convert.ToDouble(_BomMap[ItCode.Others][key]) + grommetOilDic[key];
                else _BomMap[ItCode.Others].Add(key, grommetOilDic[key]);
                if(_AssembleMap[AssembleType.ETC].ContainsKey(key))
                    _AssembleMap[AssembleType.ETC][key].Qty += grommetOilDic[key];
                else
                    _AssembleMap[AssembleType.ETC].Add(key, new Assembly() { Qty = grommetOilDic[key], Category = "ETC" });
            }
            #region CST Part Allocation

            // Every grommet written here gets a GROMMET CST entry, even one without a part number.
            if(!_CstPartMap.ContainsKey(grommet.Id)) _CstPartMap.Add(grommet.Id, CstType.GROMMET + "/What/What");
            #endregion
        }

        /// <summary>
        /// Writes an etc part. The number must be in TubeDic or EtcPartDic, else one error and no
        /// row. A missing unit is taken from the tube library, or from the etc part with EA as last
        /// default. EtcPart entries typed GROMMET also get a CST entry.
        /// </summary>
        private void SetEtcBomData(EtcAssignment etcModel, string etcPartNumber,string etcWork)
        {
            string unit = etcModel.Unit;
            if(String.IsNullOrEmpty(etcPartNumber)) return;
            if(!_bri.TubeDic.ContainsKey(etcPartNumber) && !_bri.EtcPartDic.ContainsKey(etcPartNumber))
            {
                if(!_LibErrMap.ContainsKey(etcModel.Id))
                {
                    LibErrInfo currInfo = new LibErrInfo(LibType.Etc, etcPartNumber, "Library에 등록되지 않은 자재입니다.", _partNumber);
                    _LibErrMap.Add(etcModel.Id, currInfo);
                }
            }
            else
            {
                // Tube library entries supply only the unit.
                if(_bri.TubeDic.ContainsKey(etcPartNumber))
                {
                    if(String.IsNullOrEmpty(unit))
                        unit = _bri.TubeDic[etcPartNumber].Unit;
                }
                else if(_bri.EtcPartDic.ContainsKey(etcPartNumber))
                {
                    EtcPart etc = _bri.EtcPartDic[etcPartNumber];
                    if(String.IsNullOrEmpty(unit))
                    {
                        // Etc parts without a unit count as EA.
                        if(String.IsNullOrEmpty(etc.Unit))
                            unit = "EA";
                        else unit = etc.Unit;
                    }
                    #region CST Part Allocation
                    if(etc.TypeIdentity.Equals("GROMMET"))
                    {
                        // An id that already has a CST entry keeps it.
                        if(!_CstPartMap.ContainsKey(etcModel.Id)) _CstPartMap.Add(etcModel.Id, CstType.GROMMET + "/What/What");
                    }
                    #endregion
                }
                else
                {
                    if(String.IsNullOrEmpty(etcModel.Unit))
                        unit = "Check Unit";
                }
            }
            // Plain key only for unit EA with process A; otherwise number|unit|process, such as
            // "P1|M|B", keeps differing units and processes apart.
            string key = (unit == "EA" && etcWork == "A") ? etcPartNumber : etcPartNumber + "|" + unit + "|" + etcWork;
            if(_BomMap[ItCode.Others].ContainsKey(key)) _BomMap[ItCode.Others][key] = Double.Parse(_BomMap[ItCode.Others][key].ToString()) + etcModel.Qty;
            else _BomMap[ItCode.Others].Add(key, etcModel.Qty);
        }

        /// <summary>
        /// Adds template materials with the same key rule as etc parts; entries without an internal
        /// number are skipped.
        /// </summary>
        private void SetTemplateBomData(IEnumerable<RevisionMaterial> temples)
        {
            foreach(RevisionMaterial tmp in temples)
            {
                if(String.IsNullOrEmpty(tmp.InternalNumber)) continue;
                string key = (tmp.Unit == "EA" && tmp.Work == "A") ? tmp.InternalNumber : tmp.InternalNumber + "|" + tmp.Unit + "|" + tmp.Work;
                if(_BomMap[ItCode.Others].ContainsKey(key)) _BomMap[ItCode.Others][key] = Double.Parse(_BomMap[ItCode.Others][key].ToString()) + tmp.Qty;
                else _BomMap[ItCode.Others].Add(key, tmp.Qty);                
            }
        }
        /// <summary>
        /// 0 :Max, 1 :Min, 2 : Rate, 3 : Range
        /// each Group Line(Segment)에 대한 Calc 종류에 따른 Tape Count 측정
        /// </summary>
        private void CalculateSegmentTapeData(WireSubListMidOutput wsmo,Int32 calcOpt)
        {
            // Walks every segment carrying circuits. It records min and max bundle size and
            // circuit count on the segment model itself, adds one TAPE assembly row per code,
            // diameter and length, and, unless calcOpt is 1, adds wound tape to _DataTmpMap like
            // CalculateTubeTapeData but with the diameter as the girth and a 1.2 factor.
            double tapCnt = 0;
            foreach(string segKey in wsmo.SegmentContainCircuitInfoMap.Keys)
            {
                Segment seg = _Design.Document.Topologies.FindItem<Segment>(segKey);
                // The first property whose option expression passes this part list applies; First
                // throws when none passes, and FindItem must find the segment.
                SegmentProperty prop = seg.Properties.First(w => _mPart.Pass(w.OptionExpression.Content, true));
                double dimeter = wsmo.SegmentContainCircuitInfoMap[segKey].SegmentDiameter;
                int segmentCircuitCount = wsmo.SegmentContainCircuitInfoMap[segKey].Circuits.Count;
                //Minimum or Maximum Size Of Segments
                if(seg.MinBundleSize == 0 || seg.MinBundleSize > dimeter)
                {
                    // Min and max live on the segment model, so they widen across part numbers; 0
                    // counts as unset for the minimum.
                    seg.MinBundleSize = dimeter;
                    seg.IsSetMin = true;
                }
                if(seg.MinBundleCount == 0 || seg.MinBundleCount > segmentCircuitCount)
                {
                    seg.MinBundleCount = segmentCircuitCount;
                    seg.IsSetMin = true;
                }
                if(dimeter > 0 && seg.MaxBundleSize < dimeter)
                {
                    seg.MaxBundleSize = dimeter;
                    seg.IsSetMax = true;
                }
                if(segmentCircuitCount > 0 && seg.MaxBundleCount < segmentCircuitCount)
                {
                    seg.MaxBundleCount = segmentCircuitCount;
                    seg.IsSetMax = true;
                }
                //-----------------------------
                if(String.IsNullOrEmpty(prop.TappingMaterial.Name)) continue;
                // A code in neither tape map logs one error per segment and skips the segment.
                if(!_bri.MinTapeDic.ContainsKey(prop.TappingMaterial.Name) && !_bri.MaxTapeDic.ContainsKey(prop.TappingMaterial.Name))
                {
                    if(!_LibErrMap.ContainsKey(segKey))
                    {
                        LibErrInfo currInfo = new LibErrInfo(LibType.TapeSetManager, prop.TappingMaterial.Name, "Tape set manager에 등록되지 않은 코드입니다.", _partNumber);
                        _LibErrMap.Add(segKey, currInfo);
                    }
                    // An unregistered code skips only this segment, so it gets no tape rows.
                    continue;
                }
                //Tape Set Manager의 Assemble 구성
                if(_AssembleMap[AssembleType.TAPE].ContainsKey("TAPE(" + prop.TappingMaterial.Name + ")" + splitCh + Math.Round(dimeter, 3) + splitCh + prop.VirtualLength.Value.Component + splitCh + prop.TappingMaterial.Name))
                    _AssembleMap[AssembleType.TAPE]["TAPE(" + prop.TappingMaterial.Name + ")" + splitCh + Math.Round(dimeter, 3) + splitCh + prop.VirtualLength.Value.Component + splitCh + prop.TappingMaterial.Name].Qty++;
                else
                    _AssembleMap[AssembleType.TAPE].Add("TAPE(" + prop.TappingMaterial.Name + ")" + splitCh + Math.Round(dimeter, 3) + splitCh + prop.VirtualLength.Value.Component + splitCh + prop.TappingMaterial.Name, 
                        new Assembly()
                        {
                            Dia = Math.Round(dimeter, 3),
                            Length = Convert.ToInt32(prop.VirtualLength.Value.Component),
                            Material = prop.TappingMaterial.Name,
                            Method = prop.TappingMethod.Name,
                            Qty = 1,
                            Category = "TAPE(" + prop.TappingMaterial.Name + ")-" + Math.Round(dimeter, 3)
                        });
                // Option 1 keeps the assembly rows only.
                if(calcOpt == 1) continue;
                // A code known only to MaxTapeDic cannot be calculated and is reported.
                if(!_bri.MinTapeDic.ContainsKey(prop.TappingMaterial.Name))
                {
                    if(!_LibErrMap.ContainsKey(segKey)) _LibErrMap.Add(segKey, new LibErrInfo(LibType.TapeSetManager, prop.TappingMaterial.Name, "Tape set manager에 등록되지 않은 코드입니다.", _partNumber));
                    continue;
                }
                string smTapePartNumber = string.Empty;
                string lrTapePartNumber = string.Empty;
                string tapeInternalNumber = _bri.MinTapeDic[prop.TappingMaterial.Name].Split(splitCh)[0];
                double unitLength = Convert.ToDouble(_bri.MinTapeDic[prop.TappingMaterial.Name].Split(splitCh)[1]);
                double openLength = Convert.ToDouble(_bri.MinTapeDic[prop.TappingMaterial.Name].Split(splitCh)[2]);
                string unit = _bri.MinTapeDic[prop.TappingMaterial.Name].Split(splitCh)[3];
                if(!unit.ToUpper().Equals("EA")) openLength = 1;
                // Method B, length 1000, unit length 50, diameter 10, divisor 1: 1000 / 50 * 10 *
                // pi * 1.2 / 2 = 376.991.
                if(prop.TappingMethod.Name.Equals("A"))
                {
                    tapCnt = Convert.ToDouble(prop.VirtualLength.Value.Component) / unitLength * dimeter * Math.PI * 1.2 / openLength*2;
                }
                else if(prop.TappingMethod.Name.Equals("B"))
                {
                    tapCnt = Convert.ToDouble(prop.VirtualLength.Value.Component) / unitLength * dimeter * Math.PI * 1.2 / openLength/2;
                }
                else if(prop.TappingMethod.Name.Equals("C"))
                {
                    tapCnt = Convert.ToDouble(prop.VirtualLength.Value.Component) / unitLength * dimeter * Math.PI * 1.2 / openLength*4;
                }
                else if(prop.TappingMethod.Name.Equals("M"))
                {
                    tapCnt = Convert.ToDouble(prop.VirtualLength.Value.Component) / 50.0 * dimeter * Math.PI * 1.2 / openLength*3;
                }
                // Same ratio routing as the tube tape; in the split case an empty tape number just
                // skips its share.
                if(_Revision.TapeRatios == null)
                {
                    if(_DataTmpMap.ContainsKey(tapeInternalNumber)) _DataTmpMap[tapeInternalNumber] = Double.Parse(_DataTmpMap[tapeInternalNumber].ToString()) + Math.Round(tapCnt, 5);
                    else _DataTmpMap.Add(tapeInternalNumber, Math.Round(tapCnt, 5));
                }
                else
                {
                    if(_Revision.TapeRatios.ContainsKey(prop.TappingMaterial.Name))//2.1.3
                    {
                        if(_Revision.TapeRatios[prop.TappingMaterial.Name].FirstItem == 0)//2.1.3.1
                        {
                            tapeInternalNumber = _bri.MaxTapeDic[prop.TappingMaterial.Name].Split(splitCh)[0];
                            if(_DataTmpMap.ContainsKey(tapeInternalNumber)) _DataTmpMap[tapeInternalNumber] = Double.Parse(_DataTmpMap[tapeInternalNumber].ToString()) + Math.Round(tapCnt, 5);
                            else _DataTmpMap.Add(tapeInternalNumber, Math.Round(tapCnt, 5));
                        }
                        else if(_Revision.TapeRatios[prop.TappingMaterial.Name].SecondItem == 0)//2.1.3.2
                        {
                            tapeInternalNumber = _bri.MinTapeDic[prop.TappingMaterial.Name].Split(splitCh)[0];
                            if(_DataTmpMap.ContainsKey(tapeInternalNumber)) _DataTmpMap[tapeInternalNumber] = Double.Parse(_DataTmpMap[tapeInternalNumber].ToString()) + Math.Round(tapCnt, 5);
                            else _DataTmpMap.Add(tapeInternalNumber, Math.Round(tapCnt, 5));
                        }
                        else
                        {
                            smTapePartNumber = _bri.MinTapeDic[prop.TappingMaterial.Name].Split(splitCh)[0];
                            lrTapePartNumber = _bri.MaxTapeDic[prop.TappingMaterial.Name].Split(splitCh)[0];

                            if(!String.IsNullOrEmpty(smTapePartNumber))
                            {
                                double smVal = tapCnt * _Revision.TapeRatios[prop.TappingMaterial.Name].FirstItem;
                                if(_DataTmpMap.ContainsKey(smTapePartNumber)) _DataTmpMap[smTapePartNumber] = Double.Parse(_DataTmpMap[smTapePartNumber].ToString()) + Math.Round(smVal, 5);
                                else _DataTmpMap.Add(smTapePartNumber, Math.Round(smVal, 5));
                            }
                            if(!String.IsNullOrEmpty(lrTapePartNumber))
                            {
                                double lrVal = tapCnt * _Revision.TapeRatios[prop.TappingMaterial.Name].SecondItem;
                                if(_DataTmpMap.ContainsKey(lrTapePartNumber)) _DataTmpMap[lrTapePartNumber] = Double.Parse(_DataTmpMap[lrTapePartNumber].ToString()) + Math.Round(lrVal, 5);
                                else _DataTmpMap.Add(lrTapePartNumber, Math.Round(lrVal, 5));
                            }
                        }
                    }
                    else//2.1.4
                    {
                        if(_DataTmpMap.ContainsKey(tapeInternalNumber)) _DataTmpMap[tapeInternalNumber] = Double.Parse(_DataTmpMap[tapeInternalNumber].ToString()) + Math.Round(tapCnt, 5);
                        else _DataTmpMap.Add(tapeInternalNumber, Math.Round(tapCnt, 5));
                    }
                }
            }
        }

        /// <summary>
        /// QuarterInfo 추출
        /// </summary>
        private List<QuarterInfo> GetTreeThoughFor(IEnumerable<IFigure> figs,Dictionary<string,SegmentContainCicuitInfo> scciMap)
        {
            // Builds a QuarterInfo for every kept node where more than two kept segments meet.
            // Branch is that count minus two; SegmentsTapping lists one tapping name per segment.
            // CST fields follow: PE or PVC by P or Q tapping, CROSS when the node has exactly one
            // cross tape, else a branch code; the second tree uses KNIT for C or P.
            List<QuarterInfo> data = new List<QuarterInfo>();
            Dictionary<string,string> nodeRmvs = _OutputDgn.FirstItem.Removers[HarnessLayerType.Node];
            Dictionary<string, string> segsRmv = _OutputDgn.FirstItem.Removers[HarnessLayerType.Segment];
            Dictionary<string, string> annsRmv = _OutputDgn.FirstItem.Removers[HarnessLayerType.Annotation];

            foreach(IFigure fig in figs)
            {
                if(nodeRmvs.ContainsKey(fig.UniqueName)) continue;
                // FindItem must return the node; a missing one throws.
                Node node = _Tps.FindItem<Node>(fig.UniqueName);
                //QuarterInfo를 받기 전에 Segment A,B,C check loop!
                IList<SegmentAttachInfo> connSegs = node.ConnectedSegments;
                int branch = 0;
                List<string> segTapings = new List<string>();
                double relatedMaxDiameter = 0.0;
                foreach(SegmentAttachInfo att in connSegs)
                {
                    if(segsRmv.ContainsKey(att.SegmentId)) continue;
                    Segment seg = _Tps.FindItem<Segment>(att.SegmentId);
                    if(seg == null) continue;
                    string tappingType = string.Empty;
                    // The last kept property's material names the segment's tapping; none leaves
                    // an empty name in the list.
                    foreach(SegmentProperty prop in seg.Properties)
                    {
                        if(prop == null) continue;
                        if(prop.TappingMaterial == null) continue;
                        if(annsRmv.ContainsKey(prop.TappingMaterial.AnnotationId)) continue;
                        tappingType = prop.TappingMaterial.Name;
                    }
                    segTapings.Add(tappingType);

                    if(scciMap.ContainsKey(att.SegmentId))
                    {
                        if(relatedMaxDiameter < scciMap[att.SegmentId].SegmentDiameter) relatedMaxDiameter = scciMap[att.SegmentId].SegmentDiameter;
                    }
                    branch++;
                }
                // Two segments is a straight pass-through and gets no entry.
                if(branch <= 2) continue;
                QuarterInfo qInfo = new QuarterInfo();
                qInfo.QuarterNodeId = node.Id;
                // Four kept segments give Branch 2.
                qInfo.Branch = branch - 2;

                qInfo.SegmentsTapping = segTapings;
                qInfo.MaxSegmentDiameter = relatedMaxDiameter;
                //CST Include
                qInfo.TreeOne = CstType.Quarter + "|" + CstType.Quarter;
                qInfo.Tree2One = CstType2.QUARTER_TAPE;

                // P or Q tapping on any segment selects PE, otherwise PVC.
                if(segTapings.Contains("P") || segTapings.Contains("Q"))
                    qInfo.TreeTwo = CstType.PE;
                else qInfo.TreeTwo = CstType.PVC;

                // Exactly one cross tape assignment makes the node a cross; none or several fall
                // to the branch codes, with Branch above 3 sharing BRANCH_FOUR.
                if(node.Assignments.Any() && node.Assignments.Count(cross => cross.Category == (int)ItemCategory.CrossTapeAssignment) == 1) qInfo.TreeThr = CstType.CROSS;
                else if(qInfo.Branch == 1) qInfo.TreeThr = CstType.BRANCH_ONE;
                else if(qInfo.Branch == 2) qInfo.TreeThr = CstType.BRANCH_TWO;
                else if(qInfo.Branch == 3) qInfo.TreeThr = CstType.BRANCH_THR;
                else qInfo.TreeThr = CstType.BRANCH_FOUR;

                // C or P selects KNIT for the second tree.
                if(segTapings.Contains("C") || segTapings.Contains("P")) qInfo.Tree2Thr = CstType2.KNIT;
                else qInfo.Tree2Thr = CstType2.PVC;
                // The cross tape also replaces the second tree's first code.
                if(node.Assignments.Any() && node.Assignments.Count(cross => cross.Category == (int)ItemCategory.CrossTapeAssignment) == 1) qInfo.Tree2One = CstType2.CROSS_TAPE;
                if(qInfo.Branch == 1)
                {
                    qInfo.Tree2Two = CstType2.BRANCH_ONE;
                    qInfo.Etc = CstType.BRANCH_ONE;
                }
                else if(qInfo.Branch == 2)
                {
                    qInfo.Tree2Two = CstType2.BRANCH_TWO;
                    qInfo.Etc = CstType.BRANCH_TWO;
                }
                else if(qInfo.Branch == 3)
                {
                    qInfo.Tree2Two = CstType2.BRANCH_THR;
                    qInfo.Etc = CstType.BRANCH_THR;
                }
                else
                {
                    qInfo.Tree2Two = CstType2.BRANCH_FOUR;
                    qInfo.Etc = CstType.BRANCH_FOUR;
                }
                data.Add(qInfo);
            }
            return data;
        }

        private List<QuarterInfo> GetTreeThoughLinq(IEnumerable<IFigure> figs, Dictionary<string,SegmentContainCicuitInfo> scciMap)
        {
            List<QuarterInfo> data = figs.AsParallel()
                .Where(f => !_OutputDgn.FirstItem.Removers[HarnessLayerType.Node].ContainsKey(f.UniqueName) &&
                    _Tps.FindItem<Node>(f.UniqueName).ConnectedSegments.Where(connSeg => !_OutputDgn.FirstItem.Removers[HarnessLayerType.Segment].ContainsKey(connSeg.SegmentId)).Count() > 2)
                .Select(f => new {
                    QuarterNodeId = _Tps.FindItem<Node>(f.UniqueName).Id,
                    Branch = _Tps.FindItem<Node>(f.UniqueName).ConnectedSegments.Where(cs => !_OutputDgn.FirstItem.Removers[HarnessLayerType.Segment].ContainsKey(cs.SegmentId)).Count() - 2,
                    SegmentsTapping = _Design.Document.Topologies.FindItem<Node>(f.UniqueName).ConnectedSegments.Where(segment => !_OutputDgn.FirstItem.Removers[HarnessLayerType.Segment].ContainsKey(segment.SegmentId)).Select(segment => new { TappingType = _Tps.FindItem<Segment>(segment.SegmentId).Properties[0].TappingMaterial.Name}.TappingType).ToList(),
                    MaxSegmentDiameter = _Tps.FindItem<Node>(f.UniqueName).ConnectedSegments.Where(segment => !_OutputDgn.FirstItem.Removers[HarnessLayerType.Segment].ContainsKey(segment.SegmentId)).Select(segment => new
                    {
                        SegmentDiameter = scciMap.ContainsKey(segment.SegmentId) ? scciMap[segment.SegmentId].SegmentDiameter : 0.0,
                    }.SegmentDiameter).Max(),
                    TreeOne = CstType.Quarter + "|" + CstType.Quarter
                })
                .Select(Data => new QuarterInfo()
                {
                    QuarterNodeId = Data.QuarterNodeId,
                    Branch = Data.Branch,
                    SegmentsTapping = Data.SegmentsTapping,
                    MaxSegmentDiameter = Data.MaxSegmentDiameter,
                    TreeOne = Data.TreeOne,
                    TreeTwo = Data.SegmentsTapping.Contains("P") || Data.SegmentsTapping.Contains("Q") ? CstType.PE : CstType.PVC,
                    Tree2One = CstType2.QUARTER_TAPE,
                    TreeThr = _Tps.FindItem<Node>(Data.QuarterNodeId).Assignments.Any() && _Tps.FindItem<Node>(Data.QuarterNodeId).Assignments.Count(cross => cross.Category == (int)ItemCategory.CrossTapeAssignment) == 1 ? CstType.CROSS :
                            Data.Branch == 1 ? CstType.BRANCH_ONE : Data.Branch == 2 ? CstType.BRANCH_TWO : Data.Branch == 3 ? CstType.BRANCH_THR : CstType.BRANCH_FOUR,
                    Tree2Two = Data.Branch == 1 ? CstType2.BRANCH_ONE : Data.Branch == 2 ? CstType2.BRANCH_TWO : Data.Branch == 3 ? CstType2.BRANCH_THR : CstType2.BRANCH_FOUR,
                    Tree2Thr = Data.SegmentsTapping.Contains("C") || Data.SegmentsTapping.Contains("P") ? CstType2.KNIT : CstType2.PVC,
                    Etc = Data.Branch == 1 ? CstType.BRANCH_ONE : Data.Branch == 2 ? CstType.BRANCH_TWO : Data.Branch == 3 ? CstType.BRANCH_THR : CstType.BRANCH_FOUR
                })
                .ToList();
            return data;
        }

        /// <summary>
        /// Adds tape for each quarter node: five wraps of its largest diameter for a cross, three
        /// for a branch, divided by the tape entry's third field. Diameter 12 with divisor 50 gives
        /// 3.770 for a cross and 2.262 for a branch. Amounts are added only when TapCalcOption is
        /// 0; nodes with a known tape always get an assembly row, and both quarter CST maps are
        /// rebuilt from all nodes.
        /// </summary>
        private void CalculateQuarterTapeData(WireSubListMidOutput wsmo)
        {
            //Quarter Info, lib에 해당하는 Tape Part Add, CST Part Add
            IEnumerable<IFigure> figs = _Design.Presentor.FigureContainer.GetLayer(HarnessLayerType.Node.ToString()).Figures;
            Dictionary<string, SegmentContainCicuitInfo> scciMap = wsmo.SegmentContainCircuitInfoMap;
            List<QuarterInfo> data = GetTreeThoughFor(figs, scciMap);
            // The default tape is allowed when tape calculation is on or any Connector row exists.
            bool hasItems = _Revision.TapCalcOption == 0 || _BomMap[ItCode.Connector].Count() > 0;
            bool tapeOptGreaterThanZero = _Revision.TapCalcOption == 0;
            foreach(QuarterInfo info in data)
            {
                // P wins when any segment has it, else the first segment's code is used.
                string tape = info.SegmentsTapping.Contains("P") ? "P" : info.SegmentsTapping[0];
                if(String.IsNullOrEmpty(tape) && hasItems) tape = defaultTape;
                if(String.IsNullOrEmpty(tape)) continue;
                // Unknown tape: the node gets no tape or assembly row but keeps its CST entries.
                if(!_bri.MinTapeDic.ContainsKey(tape))
                {
                    continue;
                }
                // Internal number of the min tape; the split path may use the max tape too.
                string tapeKey = _bri.MinTapeDic[tape].Split(splitCh)[0];
                if(_Design.Document.Topologies.FindItem<Node>(info.QuarterNodeId).Assignments.Any() && _Design.Document.Topologies.FindItem<Node>(info.QuarterNodeId).Assignments.Count(cross => cross.Category == (int)ItemCategory.CrossTapeAssignment) == 1)
                {
                    //Cross Tape
                    double Tap = 5 * info.MaxSegmentDiameter * Math.PI / Convert.ToDouble(_bri.MinTapeDic[tape].Split(splitCh)[2]);
                    if(tapeOptGreaterThanZero)
                    {
                        if(_Revision.TapeRatios == null || !_Revision.TapeRatios.ContainsKey(tape))
                        {
                            if(_DataTmpMap.ContainsKey(tapeKey)) _DataTmpMap[tapeKey] += Tap;
                            else _DataTmpMap.Add(tapeKey, Tap);
                        }
                        else
                        {
                            string tapeOne = _bri.MinTapeDic[tape].Split(splitCh)[0];
                            double tapeVal = Tap * _Revision.TapeRatios[tape].FirstItem;
                            string tapeTwo = _bri.MaxTapeDic[tape].Split(splitCh)[0];
                            double tapeVal2 = Tap * _Revision.TapeRatios[tape].SecondItem;
                            if(tapeVal > 0)
                            {
                                if(_DataTmpMap.ContainsKey(tapeOne)) _DataTmpMap[tapeOne] += tapeVal;
                                else _DataTmpMap.Add(tapeOne, tapeVal);
                            }
                            if(tapeVal2 > 0)
                            {
                                if(_DataTmpMap.ContainsKey(tapeTwo)) _DataTmpMap[tapeTwo] += tapeVal2;
                                else _DataTmpMap.Add(tapeTwo, tapeVal2);
                            }
                        }
                    }
                    
                    // Cross assembly rows key on branch count and tape, for example "CROSS
                    // TAPE/2/B".
                    if(_AssembleMap[AssembleType.CR].ContainsKey("CROSS TAPE" + splitCh + info.Branch + splitCh + tape))
                    {
                        _AssembleMap[AssembleType.CR]["CROSS TAPE" + splitCh + info.Branch + splitCh + tape].Qty++;
                    }
                    else
                    {
                        _AssembleMap[AssembleType.CR].Add("CROSS TAPE" + splitCh + info.Branch + splitCh + tape,new Assembly() { Branch = info.Branch, Material = tape, Qty = 1,Category = "CROSS"});
                    }
                }
                else
                {
                    //Branch
                    double Tap = 3 * info.MaxSegmentDiameter * Math.PI / Convert.ToDouble(_bri.MinTapeDic[tape].Split(splitCh)[2]);
                    if(tapeOptGreaterThanZero)
                    {
                        if(_Revision.TapeRatios == null || !_Revision.TapeRatios.ContainsKey(tape))
                        {
                            if(_DataTmpMap.ContainsKey(tapeKey)) _DataTmpMap[tapeKey] += Tap;
                            else _DataTmpMap.Add(tapeKey, Tap);
                        }
                        else
                        {
                            string tapeOne = _bri.MinTapeDic[tape].Split(splitCh)[0];
                            double tapeVal = Tap * _Revision.TapeRatios[tape].FirstItem;
                            string tapeTwo = _bri.MaxTapeDic[tape].Split(splitCh)[0];
                            double tapeVal2 = Tap * _Revision.TapeRatios[tape].SecondItem;
                            if(tapeVal > 0)
                            {
                                if(_DataTmpMap.ContainsKey(tapeOne)) _DataTmpMap[tapeOne] += tapeVal;
                                else _DataTmpMap.Add(tapeOne, tapeVal);
                            }
                            if(tapeVal2 > 0)
                            {
                                if(_DataTmpMap.ContainsKey(tapeTwo)) _DataTmpMap[tapeTwo] += tapeVal2;
                                else _DataTmpMap.Add(tapeTwo, tapeVal2);
                            }
                        }
                    }

                    // The branch assembly row always names P or B, whatever tape was counted.
                    tape = info.SegmentsTapping.Contains("P") ? "P" : "B";
                    if(_AssembleMap[AssembleType.CR].ContainsKey("분기 TAPE" + splitCh + info.Branch + splitCh + tape))
                    {
                        _AssembleMap[AssembleType.CR]["분기 TAPE" + splitCh + info.Branch + splitCh + tape].Qty++;
                    }
                    else
                    {
                        _AssembleMap[AssembleType.CR].Add("분기 TAPE" + splitCh + info.Branch + splitCh + tape, new Assembly() { Branch = info.Branch, Material = tape, Qty = 1, Category = "CR_" + info.Branch });
                    }
                }
            }
            // Built from every QuarterInfo, including nodes skipped above; each value is
            // TreeOne/TreeTwo/TreeThr followed by a comma and Etc.
            _CstQuarterMap = data.ToDictionary(Qt => Qt.QuarterNodeId, Qt => Qt.TreeOne + "/" + Qt.TreeTwo + "/" + Qt.TreeThr + "," + Qt.Etc);
            _Cst2QuarterMap = data.ToDictionary(Qt => Qt.QuarterNodeId, Qt => "가상/" + Qt.Tree2One + "/" + Qt.Tree2Two + "/" + Qt.Tree2Thr);
        }

        /// <summary>
        /// 접압단자, 접지전선, 소량전선에 대한 Data 정리
        /// </summary>
        private void SetWorkTypeBandC(List<WireSubRecordDX> wxsList,WireReferenceInfo wri)
        {
            // Handles wire-level items: SPOT tape, cavity terminals and joint tape, earth and
            // ordinary terminals, and wire lengths. Twist group colors and sizes are gathered
            // first because the wire descriptions use them.
            Dictionary<string, string> colorMap = new Dictionary<string, string>();
            Dictionary<string, double> sqMap = new Dictionary<string, double>();
            Dictionary<string, string> scWireSet = new Dictionary<string, string>();
            Dictionary<string, string> twistedWireSet = new Dictionary<string, string>();
            Dictionary<string, string> pretWireSet = new Dictionary<string, string>();
            Dictionary<string, string> hybridWireSet = new Dictionary<string, string>();
            //Twist Color, Sq
            foreach(WireSubRecordDX wxs in wxsList.Where(wxs => !String.IsNullOrEmpty(wxs.tw) && !HarnessAppSettings.isSpecialWire(wxs.cir_no)))
            {
                // The first member's color is stored whole; later members append theirs, cut at
                // '_', joined with '/'. The first member's size is kept.
                string color = wxs.color.Contains("_") ? wxs.color.Split('_')[0] : wxs.color;
                if(colorMap.ContainsKey(wxs.tw)) colorMap[wxs.tw] = colorMap[wxs.tw] + "/" + color;
                else colorMap.Add(wxs.tw, wxs.color);
                if(!sqMap.ContainsKey(wxs.tw)) sqMap.Add(wxs.tw, wxs.sq);
            }
            Dictionary<string, Dictionary<string, string>> downSizeTmlMap = new Dictionary<string, Dictionary<string, string>>();
            string[] jointTapeTerminals = new string[] { "TKU66SPLI0BR", "TKT67SPLI0BR", "TKU88SPLI0BR" };
            string[] halfCountTerminals = new string[] { "TAP22SQUI6AU", "TCWBEC1140SN", "TCWEEC1100SN", "TSEBCM0020SN" };
            // Terminal library collection, queried by InternalNumber below.
            MongoCollection<BsonDocument> terminalTable = PartLibHelper.GetDbTable("GeneralTerminal");
            //2
            //SPOT && Connector Hole
            foreach(WireSubRecordDX wxs in wxsList)
            {
                //2.1 SPOT
                if(!String.IsNullOrEmpty(wxs.fpc2) || !String.IsNullOrEmpty(wxs.tpc2))
                {
                    string spot = _bri.SpotTape.InternalNumber;
                    if(wxs.fpc2 == "SPOT" || wxs.tpc2 == "SPOT")
                    {
                        // SPOT amount by size: under 1.0 gives 0.006, from 1.0 up to 2.0 gives
                        // 0.008, 2.0 and above 0.01.
                        double SPOT = ((wxs.sq < 2.0) && (wxs.sq >= 1.0)) ? 0.008 : wxs.sq < 1.0 ? 0.006 : 0.01;
                        string otherKey = spot + "|EA|B";
                        // An existing row containing spot|EA|B gets the amount, else a
                        // SortingOthers row spot + '/'.
                        Pair<ItCode, string> real = FindRealKey(_BomMap, otherKey);
                        if(real != null)
                        {
                            _BomMap[real.FirstItem][real.SecondItem] = Double.Parse(_BomMap[real.FirstItem][real.SecondItem].ToString()) + SPOT;
                        }
                        else
                        {
                            if(_BomMap[ItCode.SortingOthers].ContainsKey(spot + splitCh)) _BomMap[ItCode.SortingOthers][spot + splitCh] = Double.Parse(_BomMap[ItCode.SortingOthers][spot + splitCh].ToString()) + SPOT;
                            else _BomMap[ItCode.SortingOthers].Add(spot + splitCh, SPOT); 
                        }
                    }
                }
                // Slot i holds i when the i-th from or to location is set, else -999, so the loop
                // below reads each set location by index.
                int[] sFpcs = new int[6];//2.3 
                int[] sTpcs = new int[6];
                string location = string.Empty;
                string tlocation = string.Empty;
                //Connector Hole
                sFpcs[0] = !String.IsNullOrEmpty(wxs.fpc) ? 0 : -999;
                sFpcs[1] = !String.IsNullOrEmpty(wxs.fpc1) ? 1 : -999;
                sFpcs[2] = !String.IsNullOrEmpty(wxs.fpc2) ? 2 : -999;
                sFpcs[3] = !String.IsNullOrEmpty(wxs.fpc3) ? 3 : -999;
                sFpcs[4] = !String.IsNullOrEmpty(wxs.fpc4) ? 4 : -999;
                sFpcs[5] = !String.IsNullOrEmpty(wxs.fpc5) ? 5 : -999;

                sTpcs[0] = !String.IsNullOrEmpty(wxs.tpc) ? 0 : -999;
                sTpcs[1] = !String.IsNullOrEmpty(wxs.tpc1) ? 1 : -999;
                sTpcs[2] = !String.IsNullOrEmpty(wxs.tpc2) ? 2 : -999;
                sTpcs[3] = !String.IsNullOrEmpty(wxs.tpc3) ? 3 : -999;
                sTpcs[4] = !String.IsNullOrEmpty(wxs.tpc4) ? 4 : -999;
                sTpcs[5] = !String.IsNullOrEmpty(wxs.tpc5) ? 5 : -999;

                //2.2 : SPOT - FPC, TPC => wxs.fpc2, wxs.tpc2
                for(int loop = 0; loop < 6; loop++)
                {
                    location = string.Empty;
                    tlocation = string.Empty;
                    if(sFpcs[loop] != -999)
                    {
                        switch(sFpcs[loop])
                        {
                            case 0: location = wxs.fpc; break;
                            case 1: location = wxs.fpc1; break;
                            // A SPOT entry in slot 2 is not a location.
                            case 2: location = wxs.fpc2.ToUpper() == "SPOT" ? string.Empty : wxs.fpc2; break;
                            case 3: location = wxs.fpc3; break;
                            case 4: location = wxs.fpc4; break;
                            case 5: location = wxs.fpc5; break;
                        }
                    }
                    if(sTpcs[loop] != -999)
                    {
                        switch(sTpcs[loop])
                        {
                            case 0: tlocation = wxs.tpc; break;
                            case 1: tlocation = wxs.tpc1; break;
                            case 2: tlocation = wxs.tpc2.ToUpper() == "SPOT" ? string.Empty : wxs.tpc2; break;
                            case 3: tlocation = wxs.tpc3; break;
                            case 4: tlocation = wxs.tpc4; break;
                            case 5: tlocation = wxs.tpc5; break;
                        }
                    }
                    if(!String.IsNullOrEmpty(location))
                    {
                        // Locations whose shrink tube entry starts with JOINT TAPE add 120 for the
                        // listed terminals and 60 otherwise to a "/JOINT TAPE" cavity row.
                        bool isJointTape = _bri.ShrinkTubeDic.ContainsKey(location) && _bri.ShrinkTubeDic[location].Split(splitCh)[0].Equals("JOINT TAPE") ? true : false;
                        if(isJointTape)
                        {
                            int jTapCnt = jointTapeTerminals.Contains(wxs.ftml) ? 120 : 60;
                            if(_BomMap[ItCode.SortingCavity].ContainsKey(location + "/JOINT TAPE")) _BomMap[ItCode.SortingCavity][location + "/JOINT TAPE"] = Int32.Parse(_BomMap[ItCode.SortingCavity][location + "/JOINT TAPE"].ToString()) + jTapCnt;
                            else _BomMap[ItCode.SortingCavity].Add(location + "/JOINT TAPE", jTapCnt);
                        }
                        else
                        {
                            // Other locations that are not connector rows are looked up in the
                            // terminal collection: found goes to SortingConnectorSub, not found to
                            // Others, 1 per wire end.
                            if(!_BomMap[ItCode.SortingConnector].ContainsKey(location))
                            {
                                IMongoQuery Cq = Query.EQ("InternalNumber", location);
                                List<BsonDocument> subTerm = new List<BsonDocument>(terminalTable.Find(Cq));
                                ItCode code = subTerm.Count == 0 ? ItCode.Others : ItCode.SortingConnectorSub;
                                if(_BomMap[code].ContainsKey(location)) _BomMap[code][location] = Int32.Parse(_BomMap[code][location].ToString()) + 1;
                                else _BomMap[code].Add(location, 1);//Connector 하단에 Sorting 되는 1개의 Sub Terminal(특수공구).
                            }
                        }
                    }
                    if(!String.IsNullOrEmpty(tlocation))
                    {
                        bool isJointTape = _bri.ShrinkTubeDic.ContainsKey(tlocation) && _bri.ShrinkTubeDic[tlocation].Split(splitCh)[0].Equals("JOINT TAPE") ? true : false;
                        if(isJointTape)
                        {
                            int jTapCnt = jointTapeTerminals.Contains(wxs.ttml) ? 120 : 60;
                            if(_BomMap[ItCode.SortingCavity].ContainsKey(tlocation + "/JOINT TAPE")) _BomMap[ItCode.SortingCavity][tlocation + "/JOINT TAPE"] = Int32.Parse(_BomMap[ItCode.SortingCavity][tlocation + "/JOINT TAPE"].ToString()) + jTapCnt;
                            else _BomMap[ItCode.SortingCavity].Add(tlocation + "/JOINT TAPE", jTapCnt);
                        }
                        else
                        {
                            if(!_BomMap[ItCode.SortingConnector].ContainsKey(tlocation))
                            {
                                IMongoQuery Cq = Query.EQ("InternalNumber", tlocation);
                                List<BsonDocument> subTerm = new List<BsonDocument>(terminalTable.Find(Cq));
                                ItCode code = subTerm.Count == 0 ? ItCode.Others : ItCode.SortingConnectorSub;
                                if(_BomMap[code].ContainsKey(tlocation)) _BomMap[code][tlocation] = Int32.Parse(_BomMap[code][tlocation].ToString()) + 1;
                                else _BomMap[code].Add(tlocation, 1); //Connector 하단에 Sorting 되는 1개의 Sub Terminal(특수공구).
                            }
                        }
                    }
                }
                //Earth Terminal Special Operation 
                string cl = wxs.f_cno + "|" + wxs.l_c_loc;
                // Keys built like the earth connector keys, connector number | location.
                string cr = wxs.t_cno + "|" + wxs.r_c_loc;
                bool connTmlVal = true;
                string[] flts = new string[3] { wxs.ftml, wxs.ftml2, wxs.ftml3 };
                string[] ftrs = new string[3] { wxs.ttml, wxs.ttml2, wxs.ttml3 };

                // Three terminal slots per wire end.
                for(int loc = 0; loc < 3; loc++)
                {
                    // When both ends are earth connectors, an end counts its terminal only the
                    // first time a circuit meets that connector and only while the connector is
                    // still in _EarthTmlCheckMap, which is then cleared for it, so each earth
                    // connector adds one terminal through this branch.
                    string fltml = flts[loc];
                    string ftmrl = ftrs[loc];
                    //Connector Pair가 대상 Side가 인코이면,
                    if(_EarthConnectorMap.ContainsKey(cl) && _EarthConnectorMap.ContainsKey(cr))
                    {
                        //L 단자에 인로 달려있으면
                        if(!String.IsNullOrEmpty(fltml))
                        {
                            if(_EarthConnectorMap.ContainsKey(cl))
                            {
                                // downSizeTmlMap records, per circuit, the connectors already seen
                                // on this wire.
                                if(!downSizeTmlMap.ContainsKey(wxs.cir_no)) downSizeTmlMap.Add(wxs.cir_no, new Dictionary<string, string>());
                                Dictionary<string, string> circuitCav = downSizeTmlMap[wxs.cir_no];
                                if(circuitCav.ContainsKey(cl))
                                {
                                    connTmlVal = false;
                                }
                                else
                                {
                                    connTmlVal = true;
                                    circuitCav.Add(cl, fltml);
                                }
                                if(connTmlVal)
                                {
                                    if(!String.IsNullOrEmpty(fltml))
                                    {
                                        if(_EarthTmlCheckMap.ContainsKey(cl))
                                        {
                                            if(wxs.ftml == "?TERMINAL")
                                            {
                                                // ?TERMINAL marks an unresolved terminal; one error
                                                // per circuit and side.
                                                LibErrInfo currInfo = new LibErrInfo(LibType.Terminal, fltml, wxs.cir_no + " [" + wxs.l_c_loc + "]", _partNumber);
                                                if(!_LibErrMap.ContainsKey(wxs.cir_no + "__F"))
                                                {
                                                    _LibErrMap.Add(wxs.cir_no + "__F", currInfo);
                                                }
                                            }
                                            if(_BomMap[ItCode.Terminal].ContainsKey(fltml)) _BomMap[ItCode.Terminal][fltml] = Int32.Parse(_BomMap[ItCode.Terminal][fltml].ToString()) + 1;
                                            else _BomMap[ItCode.Terminal].Add(fltml, 1);
                                            // Removing the key stops later wires from counting
                                            // this earth connector again.
                                            _EarthTmlCheckMap.Remove(cl);
                                        }
                                    }
                                }
                            }
                        }
                        //R 단자에 인로 달려있으면
                        if(!String.IsNullOrEmpty(ftmrl))
                        {
                            if(_EarthConnectorMap.ContainsKey(cr))
                            {

                                if(!downSizeTmlMap.ContainsKey(wxs.cir_no)) downSizeTmlMap.Add(wxs.cir_no, new Dictionary<string, string>());
                                Dictionary<string, string> circuitCav = downSizeTmlMap[wxs.cir_no];
                                if(circuitCav.ContainsKey(cr))
                                {
                                    connTmlVal = false;
                                }
                                else
                                {
                                    connTmlVal = true;
                                    circuitCav.Add(cr, ftmrl);
                                }
                                if(connTmlVal)
                                {
                                    if(!String.IsNullOrEmpty(ftmrl))
                                    {
                                        if(_EarthTmlCheckMap.ContainsKey(cr))
                                        {
                                            if(wxs.ttml == "?TERMINAL")
                                            {
                                                LibErrInfo currInfo = new LibErrInfo(LibType.Terminal, wxs.ttml, wxs.cir_no + " [" + wxs.r_c_loc + "]", _partNumber);
                                                if(!_LibErrMap.ContainsKey(wxs.cir_no + "__T"))
                                                {
                                                    _LibErrMap.Add(wxs.cir_no + "__T", currInfo);
                                                }   
                                            }
                                            if(_BomMap[ItCode.Terminal].ContainsKey(ftmrl)) _BomMap[ItCode.Terminal][ftmrl] = Int32.Parse(_BomMap[ItCode.Terminal][ftmrl].ToString()) + 1;
                                            else _BomMap[ItCode.Terminal].Add(ftmrl, 1);
                                            _EarthTmlCheckMap.Remove(cr);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        //L 단자에 인로 달려있으면
                        if(!String.IsNullOrEmpty(fltml))
                        {
                            // Same unresolved-terminal check for ordinary ends.
                            if(fltml == "?TERMINAL")
                            {
                                LibErrInfo currInfo = new LibErrInfo(LibType.Terminal, fltml, wxs.cir_no + " [" + wxs.l_c_loc + "]", _partNumber);
                                if(!_LibErrMap.ContainsKey(wxs.cir_no + "__F"))
                                {
                                    _LibErrMap.Add(wxs.cir_no + "__F", currInfo);
                                }   
                            }
                            // Ordinary ends add 1 per terminal, 0.5 for the listed terminals.
                            double cnt = halfCountTerminals.Contains(fltml) ? 0.5 : 1.0;
                            if(_BomMap[ItCode.Terminal].ContainsKey(fltml))
                            {
                                _BomMap[ItCode.Terminal][fltml] = Convert.ToDouble(_BomMap[ItCode.Terminal][fltml]) + cnt;
                            }
                            else
                            {
                                _BomMap[ItCode.Terminal].Add(fltml, cnt);
                            }
                        }
                        //R 단자에 인로 달려있으면
                        if(!String.IsNullOrEmpty(ftmrl))
                        {
                            if(ftmrl == "?TERMINAL")
                            {
                                LibErrInfo currInfo = new LibErrInfo(LibType.Terminal, ftmrl, wxs.cir_no + " [" + wxs.r_c_loc + "]", _partNumber);
                                if(!_LibErrMap.ContainsKey(wxs.cir_no + "__T"))
                                {
                                    _LibErrMap.Add(wxs.cir_no + "__T", currInfo);
                                }  
                            }
                            double cnt = halfCountTerminals.Contains(ftmrl) ? 0.5 : 1.0;
                            if(_BomMap[ItCode.Terminal].ContainsKey(ftmrl))
                            {
                                _BomMap[ItCode.Terminal][ftmrl] = Convert.ToDouble(_BomMap[ItCode.Terminal][ftmrl]) + cnt;
                            }
                            else
                            {
                                _BomMap[ItCode.Terminal].Add(ftmrl, cnt);
                            }
                        }
                    }
                }

                //3 : Connector Sub PartNumber(특수공구), 묶음밴드 - 3.1 - 3차 Logic, 3차 Process
                if(String.IsNullOrEmpty(wxs.w_code)) continue;
                // Wires without a code, or with a name longer than two characters starting XX, add
                // no length.
                if((wxs.w_name).Length > 2 && (wxs.w_name).Substring(0, 2) == "XX") continue;
                //Electric Wire List
                List<String> desc = new List<string>();

                #region HybridWire List
                // Hybrid members count only through the root, and shield family members only when
                // they are special wires; twisted, pret and general wires follow. Hybrid, shield,
                // twisted and pret add a code's length once per twist group, through the set keyed
                // code + twist.
                if(wri.IsHybridMember(wxs.cir_no))
                {
                    // The root carries the "HYBRID CABLE(name)" description with the wire code.
                    if(wri.IsHybridRoot(wxs.cir_no))
                    {
                        desc.Add("MM");
                        desc.Add("HYBRID CABLE(" + wxs.w_name + ")");
                        desc.Add("WIRE");
                        desc.Add(wxs.w_code);
                        if(_BomMap[ItCode.SortingScWire].ContainsKey(wxs.w_code))
                        {
                            if(hybridWireSet.ContainsKey(wxs.w_code + wxs.tw))
                            {
                                continue;
                            }
                            //PN/Rv, Sortring_Sc_Wire, WireCode, Int
                            _BomMap[ItCode.SortingScWire][wxs.w_code] = Int32.Parse(_BomMap[ItCode.SortingScWire][wxs.w_code].ToString()) + Convert.ToInt32(wxs.dim);
                            hybridWireSet.Add(wxs.w_code + wxs.tw, wxs.w_code);
                        }
                        else
                        {
                            _BomMap[ItCode.SortingScWire].Add(wxs.w_code, Convert.ToInt32(wxs.dim));
                            if(!_WireDescMap.ContainsKey(wxs.w_code)) _WireDescMap.Add(wxs.w_code, desc);
                            hybridWireSet.Add(wxs.w_code + wxs.tw, wxs.w_code);
                        }
                    }
                }
                #endregion
                #region ShieldWire list
                else if(wri.IsShieldFamily(wxs.cir_no))
                {
                    // Shield family members that are not special wires add nothing here.
                    if(!HarnessAppSettings.isSpecialWire(wxs.cir_no))
                    {
                        continue;
                    }
                    desc.Add("MM");
                    desc.Add(wxs.w_name + "   " + string.Format("{0:N2}", sqMap[wxs.tw]) + "   " + colorMap[wxs.tw]);
                    desc.Add("WIRE");
                    desc.Add(wxs.w_code);
                    if(_BomMap[ItCode.SortingScWire].ContainsKey(wxs.w_code))
                    {
                        if(scWireSet.ContainsKey(wxs.w_code + wxs.tw))
                        {
                            continue;
                        }
                        _BomMap[ItCode.SortingScWire][wxs.w_code] = Int32.Parse(_BomMap[ItCode.SortingScWire][wxs.w_code].ToString()) + Convert.ToInt32(wxs.dim);
                        scWireSet.Add(wxs.w_code + wxs.tw, wxs.w_code);
                    }
                    else
                    {
                        _BomMap[ItCode.SortingScWire].Add(wxs.w_code, Convert.ToInt32(wxs.dim));
                        if(!_WireDescMap.ContainsKey(wxs.w_code)) _WireDescMap.Add(wxs.w_code, desc);
                        scWireSet.Add(wxs.w_code + wxs.tw, wxs.w_code);
                    }
                }
                #endregion
                #region Twisted Wire List
                else if(wri.IsTwistedFamily(wxs.cir_no))
                {
                    desc.Add("MM");
                    desc.Add(wxs.w_name + "   " + string.Format("{0:N2}", wxs.sq) + "   " + colorMap[wxs.tw]);
                    desc.Add("WIRE");
                    desc.Add(wxs.w_code);
                    if(_BomMap[ItCode.SortingScWire].ContainsKey(wxs.w_code))
                    {
                        if(twistedWireSet.ContainsKey(wxs.w_code + wxs.tw))
                        {
                            continue;
                        }
                        _BomMap[ItCode.SortingScWire][wxs.w_code] = Int32.Parse(_BomMap[ItCode.SortingScWire][wxs.w_code].ToString()) + Convert.ToInt32(wxs.dim);
                        twistedWireSet.Add(wxs.w_code + wxs.tw, wxs.w_code);
                    }
                    else
                    {
                        _BomMap[ItCode.SortingScWire].Add(wxs.w_code, Convert.ToInt32(wxs.dim));
                        if(!_WireDescMap.ContainsKey(wxs.w_code)) _WireDescMap.Add(wxs.w_code, desc);
                        twistedWireSet.Add(wxs.w_code + wxs.tw, wxs.w_code);
                    }
                }
                #endregion
                #region Pret Wire List
                else if(wri.IsPretFamily(wxs.cir_no))
                {
                    desc.Add("MM");
                    desc.Add(wxs.w_name + "   " + string.Format("{0:N2}", wxs.sq) + "   " + colorMap[wxs.tw]);
                    desc.Add("WIRE");
                    desc.Add(wxs.w_code);
                    if(_BomMap[ItCode.SortingScWire].ContainsKey(wxs.w_code))
                    {
                        if(pretWireSet.ContainsKey(wxs.w_code + wxs.tw))
                        {
                            continue;
                        }
                        _BomMap[ItCode.SortingScWire][wxs.w_code] = Int32.Parse(_BomMap[ItCode.SortingScWire][wxs.w_code].ToString()) + Convert.ToInt32(wxs.dim);
                        pretWireSet.Add(wxs.w_code + wxs.tw, wxs.w_code);
                    }
                    else
                    {
                        _BomMap[ItCode.SortingScWire].Add(wxs.w_code, Convert.ToInt32(wxs.dim));
                        if(!_WireDescMap.ContainsKey(wxs.w_code)) _WireDescMap.Add(wxs.w_code, desc);
                        pretWireSet.Add(wxs.w_code + wxs.tw, wxs.w_code);
                    }
                }
                #endregion
                #region General Wire List
                else
                {
                    desc.Add("MM");
                    desc.Add(wxs.w_name + "   " + string.Format("{0:N2}", wxs.sq) + "   " + wxs.color);
                    desc.Add("WIRE");
                    desc.Add(wxs.w_name + wxs.sq);
                    // SLDT wires go with the shield wires; every other general wire goes to
                    // SortingGnWire, each wire adding its length.
                    if(wxs.w_name.Equals("SLDT"))
                    {
                        if(_BomMap[ItCode.SortingScWire].ContainsKey(wxs.w_code)) _BomMap[ItCode.SortingScWire][wxs.w_code] = Int32.Parse(_BomMap[ItCode.SortingScWire][wxs.w_code].ToString()) + Convert.ToInt32(wxs.dim);
                        else
                        {
                            _BomMap[ItCode.SortingScWire].Add(wxs.w_code, Convert.ToInt32(wxs.dim));
                            if(!_WireDescMap.ContainsKey(wxs.w_code)) _WireDescMap.Add(wxs.w_code, desc);
                        }
                    }
                    else
                    {
                        if(_BomMap[ItCode.SortingGnWire].ContainsKey(wxs.w_code)) _BomMap[ItCode.SortingGnWire][wxs.w_code] = Int32.Parse(_BomMap[ItCode.SortingGnWire][wxs.w_code].ToString()) + Convert.ToInt32(wxs.dim);
                        else
                        {
                            _BomMap[ItCode.SortingGnWire].Add(wxs.w_code, Convert.ToInt32(wxs.dim));
                            if(!_WireDescMap.ContainsKey(wxs.w_code)) _WireDescMap.Add(wxs.w_code, desc);
                        }
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// Segment에 대한 GR( -TH, 피복파이프) Assemble
        /// </summary>
        private void SetAssembleGroupSegment(WireSubListMidOutput wsmo)
        {
            //Assembly -> GR(-TH, GR피복Pipe.)
            Dictionary<String,List<String>> segAdminGroupTup = BOMHelper.GroupNoOnSegments(_Design, wsmo.SegmentContainCircuitInfoMap, _bri.CircuitMap);
            //SI_CT_IT Simultaneously 1.0.1.5
            Dictionary<string, string> filterderSegIds = new Dictionary<string, string>();
            // Adds GR_DIM assembly length per group: the first two characters of each group value
            // name the row, so "A1x" adds to row "GRA1", and a segment's first virtual length is
            // added once per segment and row.
            string segIdGr = string.Empty;
            string nodOne = string.Empty;
            string segment = string.Empty;
            foreach(string segKey in segAdminGroupTup.Keys)
            {
                foreach(string value in segAdminGroupTup[segKey])
                {
                    if(String.IsNullOrEmpty(value)) continue;
                    try
                    {
                        segIdGr = segKey + "GR";
                        nodOne = value.Substring(0, 2);
                        segment = segIdGr + nodOne;
                    }
                    catch(ArgumentOutOfRangeException)
                    {
                        // Values shorter than two characters use the whole value.
                        segIdGr = segKey + "GR";
                        nodOne = value;
                        segment = segIdGr + nodOne;
                    }
                    
                    // Segments lacking a first property with a virtual length value are skipped.
                    Segment seg = _Design.Document.Topologies.FindItem<Segment>(segKey);
                    if(seg == null) continue;
                    if(seg.Properties == null) continue;
                    if(seg.Properties.Count == 0) continue;
                    if(seg.Properties[0].VirtualLength == null) continue;
                    if(seg.Properties[0].VirtualLength.Value == null) continue;
                    //Null 이면 다음 Seg로 Loop
                    if(filterderSegIds.ContainsKey(segment)) continue;
                    
                    double grLgth = seg.Properties[0].VirtualLength.Value.Component;
                    // Marks segment and group as done, so a second value with the same prefix,
                    // like "A1y", adds nothing.
                    filterderSegIds.Add(segment, segment);//중복으로 처리되지 않도록.
                    if(_AssembleMap[AssembleType.GR_DIM].ContainsKey("GR" + nodOne))
                    {
                        _AssembleMap[AssembleType.GR_DIM]["GR" + nodOne].Length += Convert.ToInt32(grLgth);
                    }
                    else
                    {
                        _AssembleMap[AssembleType.GR_DIM].Add("GR" + nodOne, new Assembly() { Length = Convert.ToInt32(grLgth), Category = "GR_DIM" });
                    }
                }
            }
        }

        /// <summary>
        /// Live circuit count per cavity name: circuits of the cavity minus those removed from this
        /// part number. Returns null when the connector has no cavity map; a repeated cavity name
        /// keeps the first cavity's count.
        /// </summary>
        private Dictionary<String, int> GetCircuitCntFromConnector(ConnectorAssignment connMd)
        {
            Type rmvTarget = ItemCategoryConverter.ToType( ItemCategory.CircuitReference);
            Dictionary<String, String> sumRmvs = _OutputDgn.SecondItem.RmvIdsFromType(rmvTarget);
            Dictionary<String,CavityAssignment> cavityMap = _Design.GetCavityModelMapByConnectorModel(connMd);
            if(cavityMap == null) return null;
            Dictionary<String, Int32> giveBlank = new Dictionary<string, int>();
            foreach(CavityAssignment cavity in cavityMap.Values)
            {
                string name = cavity.Name;
                if(giveBlank.ContainsKey(name)) continue;
                Dictionary<String, CircuitReference> circuits = _Design.GetCircuitModelMapByCavityModel(cavity);

                if(circuits == null) continue;
                int allCount = circuits.Count;
                int otherCount = 0;//연결되지 않은 회선카운트
                // Circuits removed from this part number do not count: 3 circuits with 1 removed
                // give 2.
                foreach(string id in sumRmvs.Keys)
                {
                    if(circuits.ContainsKey(id)) otherCount++;
                }
                int rCount = allCount - otherCount;
               
                giveBlank.Add(name, rCount);
            }
            return giveBlank;
        }
    }
}
