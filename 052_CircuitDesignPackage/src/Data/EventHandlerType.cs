using System.Collections.Generic;
using System.Linq;
using Lemonade;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Kernel; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using GuiLabs.Undo;

#region 연결점 관련 처리 핸들러

namespace CircuitDesignPackage.Data
{
    #region IEventHandlerData
#if DUPLICATE_COPY // LinkActionData builds from 009_CircuitDesignPackage/src/Data/LinkActionData.cs
    public class LinkActionData
    {
        #region 1. Property
        public Dictionary<string, PinOwnerUpdateInfo> PinOwnerUpdateMap { get; set; }
        public Dictionary<string, WireUpdateInfo> WireUpdateMap { get; set; }
        public Dictionary<string, PinUpdateInfo> PinUpdateMap { get; set; }
        public Dictionary<string, PinOwnerCreationInfo> PinOwnerCreateMap { get; set; }
        public Dictionary<string, WireCreationInfo> WireCreateMap { get; set; }
        public Dictionary<string, PinCreationResult> PinCreateMap { get; set; }
        public List<AbstractAction> EtcActions { get; set; }
        #endregion
        #region 2. Constructor
        public LinkActionData()
        {
            Clear();
        }
        #endregion
        #region 3. Method

        /// <summary>
        /// Assigns fresh collections rather than emptying the current ones, so any caller still
        /// holding an old map keeps its contents.
        /// </summary>
        public void Clear()
        {
            PinOwnerUpdateMap = new Dictionary<string, PinOwnerUpdateInfo>();
            WireUpdateMap = new Dictionary<string, WireUpdateInfo>();
            PinUpdateMap = new Dictionary<string, PinUpdateInfo>();
            PinOwnerCreateMap = new Dictionary<string, PinOwnerCreationInfo>();
            WireCreateMap = new Dictionary<string, WireCreationInfo>();
            PinCreateMap = new Dictionary<string, PinCreationResult>();
            EtcActions = new List<AbstractAction>();
        }
        /// <summary>
        /// Only a real creation is recorded, keyed by the connectivity Id; a second creation for
        /// the same Id is ignored and the first one stays.
        /// </summary>
        public void AddPinOwnerCreateMap(PinOwnerCreationInfo poci)
        {
            if (poci == null) return;
            if (!poci.IsCreation) return;
            if (!PinOwnerCreateMap.ContainsKey(poci.Cvty.Id)) PinOwnerCreateMap.Add(poci.Cvty.Id, poci);
        }
        /// <summary>
        /// Only a wire with at least one segment schematic counts as a creation. It is keyed by
        /// WireCvty.Id, and the first entry per Id is kept.
        /// </summary>
        public void AddWireCreateMap(WireCreationInfo wci)
        {
            if (wci == null) return;
            if (!wci.IsCreation) return;
            if (!WireCreateMap.ContainsKey(wci.WireCvty.Id)) WireCreateMap.Add(wci.WireCvty.Id, wci);
        }

        #region ▣ Visibility 관련 처리
        /// <summary>
        /// Device pins are hidden once they carry a glue point or an inner match; connector,
        /// terminal and terminator pins are hidden only by glue points. Any other parent type never
        /// hides. pinSchm is read only for the listed types, so a null pin with None or an unlisted
        /// type returns false instead of throwing.
        /// </summary>
        public bool IsHidePin(SchmConn pinSchm, EntityType parentType)
        {
            if (parentType == EntityType.None) return false;

            switch(parentType)
            {
                case EntityType.Device:
                    if (pinSchm.GluePoints.Count > 0) return true;
                    if (pinSchm.InnerMatchIds.Count > 0) return true;
                    break;
                case EntityType.MConnector:
                case EntityType.Connector:
                case EntityType.Terminal:
                case EntityType.Terminator:
                    if (pinSchm.GluePoints.Count > 0) return true;
                    break;
            }
            return false;
        }
        #endregion
        #endregion
        #region 4. Operator
        /// <summary>
        /// Returns false and changes nothing for a null batch or the same instance, so a batch
        /// merged into itself never doubles EtcActions. Otherwise entries already held here win:
        /// keys from lad that exist here are dropped, while lad's EtcActions are always appended in
        /// order with no duplicate check.
        /// </summary>
        public bool Merge(LinkActionData lad)
        {
            if (lad == null) return false;
            if (Equals(lad)) return false;
            this.MergeDic1<string, PinOwnerUpdateInfo>(this.PinOwnerUpdateMap, lad.PinOwnerUpdateMap);
            this.MergeDic1<string, WireUpdateInfo>(this.WireUpdateMap, lad.WireUpdateMap);
            this.MergeDic1<string, PinUpdateInfo>(this.PinUpdateMap, lad.PinUpdateMap);
            this.MergeDic1<string, PinOwnerCreationInfo>(this.PinOwnerCreateMap, lad.PinOwnerCreateMap);
            this.MergeDic1<string, WireCreationInfo>(this.WireCreateMap, lad.WireCreateMap);
            this.MergeDic1<string, PinCreationResult>(this.PinCreateMap, lad.PinCreateMap);
            this.EtcActions.AddRange(lad.EtcActions);
            return true;
        }
        /// <summary>
        /// Builds a new dictionary and changes neither input; on a shared key the value from dic1
        /// wins. Either argument being null throws.
        /// </summary>
        public Dictionary<TKey, TValue> Merge<TKey, TValue>(Dictionary<TKey, TValue> dic1, Dictionary<TKey, TValue> dic2)
        {
            Dictionary<TKey, TValue> rtn = new Dictionary<TKey, TValue>();
            foreach (KeyValuePair<TKey, TValue> kvp in dic1)
            {
                if (rtn.ContainsKey(kvp.Key)) continue;
                rtn.Add(kvp.Key, kvp.Value);
            }
            foreach (KeyValuePair<TKey, TValue> kvp in dic2)
            {
                if (rtn.ContainsKey(kvp.Key)) continue;
                rtn.Add(kvp.Key, kvp.Value);
            }
            return rtn;
        }
        /// <summary>
        /// Mutates dic1 in place and leaves dic2 untouched. On a shared key the entry already in
        /// dic1 is kept, so merging {a:1} with {a:2, b:3} leaves dic1 as {a:1, b:3}.
        /// </summary>
        public void MergeDic1<TKey, TValue>(Dictionary<TKey, TValue> dic1, Dictionary<TKey, TValue> dic2)
        {
            foreach (KeyValuePair<TKey, TValue> kvp in dic2)
            {
                if (dic1.ContainsKey(kvp.Key)) continue;
                dic1.Add(kvp.Key, kvp.Value);
            }
        }
        #endregion
    }
#endif
    #endregion
    #region SegmentPointLinkerInfo
#if DUPLICATE_COPY // SegmentPointLinkerInfo builds from 009_CircuitDesignPackage/src/Data/SegmentPointLinkerInfo.cs
    public class SegmentPointLinkerInfo
    {
        // 【4.1】 Segment START Point 연계 합체 처리
        public Pair<IFigure, PointD> MergeToSegmentEndPointOne { get; set; }
        // 【4.2】 Segment END   Point 연계 합체 처리
        public Pair<IFigure, PointD> MergeToSegmentEndPointTwo { get; set; }
        // 【5.1】 Segment Middle Point의 경우 합체가 아닌 붙여주기만 한다
        public Pair<IFigure, PointD> JointToSegmentPointOne { get; set; }
        public Pair<IFigure, PointD> JointToSegmentPointTwo { get; set; }
        public PinCreationResult GeneratedPinOne { get; set; }
        public PinCreationResult GeneratedPinTwo { get; set; }
        // 연결 후 Out
        public PinCreationResult OutPcrFrom { get; set; }
        public PinCreationResult OutPcrTo { get; set; }
        // 기존 Line
        public IFigure ExistSegment { get; set; }

        #region BackUp
        public Pair<IFigure, IFigure> LinkPinPair { get; set; }
        public Pair<IFigure, IFigure> UnLinkPinPair { get; set; }
        public Pair<string, string> PinNamePair { get; set; }
        public string CreateWireKey { get; set; }
        public Pair<IFigure, PointD> CreatePinOwnerPinOne { get; set; }
        public Pair<IFigure, PointD> CreatePinOwnerPinTwo { get; set; }
        public Pair<IFigure, PointD> CreateSplicePinOne { get; set; }
        public Pair<IFigure, PointD> CreateSplicePinTwo { get; set; }
        #endregion
        #region 2. Constructor
        /// <summary>
        /// this() runs Initialize first, which nulls ExistSegment and resets the pairs. The
        /// assignments below must therefore come after it or they would be wiped.
        /// </summary>
        public SegmentPointLinkerInfo(Pair<IFigure, IFigure> pinPair, Pair<IFigure, PointD> createdPinOne, Pair<IFigure, PointD> createdPinTwo, IFigure segment) : this()
        {
            LinkPinPair = pinPair;
            CreatePinOwnerPinOne = createdPinOne;
            CreatePinOwnerPinTwo = createdPinTwo;
            ExistSegment = segment;
        }
        public SegmentPointLinkerInfo()
        {
            Initialize();
        }
        #endregion
        #region 3. Method
        /// <summary>
        /// Clears everything, including the unlink pair, the merge and joint targets, the Out
        /// results and the segment.
        /// </summary>
        public void Initialize()
        {
            ResetConnectionInfo();
            UnLinkPinPair = new Pair<IFigure, IFigure>();
            MergeToSegmentEndPointOne = null;
            MergeToSegmentEndPointTwo = null;
            JointToSegmentPointOne = null;
            JointToSegmentPointTwo = null;
            OutPcrFrom = null;
            OutPcrTo = null;
            ExistSegment = null;
        }
        /// <summary>
        /// Resets only the link-side data. The unlink pair, the merge and joint slots, the Out
        /// results and ExistSegment survive, so a link can be rebuilt against the same segment.
        /// </summary>
        public void ResetConnectionInfo()
        {
            LinkPinPair = new Pair<IFigure, IFigure>();
            PinNamePair = new Pair<string, string>();
            CreatePinOwnerPinOne = null;
            CreatePinOwnerPinTwo = null;
            CreateSplicePinOne = null;
            CreateSplicePinTwo = null;
            GeneratedPinOne = null;
            GeneratedPinTwo = null;
        }
        #endregion
        #region 4. State Property
        /// <summary>
        /// True only when exactly one of the four slots is set and it is a merge slot. With no slot
        /// set, or two set, neither CanMerge nor CanJoint holds, so the caller must pick one path
        /// per side.
        /// </summary>
        public bool CanMerge
        {
            get
            {
                if (MergeToSegmentEndPointOne != null && MergeToSegmentEndPointTwo == null && JointToSegmentPointOne == null && JointToSegmentPointTwo == null) return true;
                if (MergeToSegmentEndPointOne == null && MergeToSegmentEndPointTwo != null && JointToSegmentPointOne == null && JointToSegmentPointTwo == null) return true;
                return false;
            }
        }
        /// <summary>
        /// The mirror of CanMerge: exactly one slot is set and it is a joint slot.
        /// </summary>
        public bool CanJoint
        {
            get
            {
                if (JointToSegmentPointOne != null && JointToSegmentPointTwo == null && MergeToSegmentEndPointOne == null && MergeToSegmentEndPointTwo == null) return true;
                if (JointToSegmentPointOne == null && JointToSegmentPointTwo != null && MergeToSegmentEndPointOne == null && MergeToSegmentEndPointTwo == null) return true;
                return false;
            }
        }
        /// <summary>
        /// Side one counts as linked if any source supplies it: an existing pin, a pin-owner pin to
        /// create, a splice pin to create, or an already generated pin.
        /// </summary>
        public bool LinkOne
        {
            get
            {
                if (LinkPinPair != null && LinkPinPair.FirstItem != null) return true;
                if (CreatePinOwnerPinOne != null) return true;
                if (CreateSplicePinOne != null) return true;
                if (GeneratedPinOne != null) return true;
                return false;
            }
        }
        public bool LinkTwo
        {
            get
            {
                if (LinkPinPair != null && LinkPinPair.SecondItem != null) return true;
                if (CreatePinOwnerPinTwo != null) return true;
                if (CreateSplicePinTwo != null) return true;
                if (GeneratedPinTwo != null) return true;
                return false;
            }
        }
        public bool UnLinkOne
        {
            get
            {
                if (UnLinkPinPair != null && UnLinkPinPair.FirstItem != null) return true;
                return false;
            }
        }
        public bool UnLinkTwo
        {
            get
            {
                if (UnLinkPinPair != null && UnLinkPinPair.SecondItem != null) return true;
                return false;
            }
        }
        /// <summary>
        /// True when either side has anything to link or unlink; an instance fresh from Initialize
        /// reports false.
        /// </summary>
        public bool Exist
        {
            get
            {
                return LinkOne || LinkTwo || UnLinkOne || UnLinkTwo;
            }
        }
        /// <summary>
        /// Empty string rather than null when no segment is set, so callers can key or compare on
        /// it directly.
        /// </summary>
        public string SegmentId
        {
            get
            {
                if (ExistSegment == null) return string.Empty;
                return ExistSegment.UniqueName;
            }
        }
        #endregion
    }
#endif

    #endregion

    #region PinCreationInfo & PinCreationResult
#if DUPLICATE_COPY // PinCreationInfo builds from 009_CircuitDesignPackage/src/Data/PinCreationInfo.cs
    public class PinCreationInfo
    {
        #region 1. Property
        public string Id { get; set; }
        public SchmConn ParentSchm { get; set; }
        public EntityConn ParentCvty { get; set; }
        public EntityPack ParentEnty { get; set; }

        public PointD Location { get; set; }
        public Direction AttachDir { get; set; }
        #endregion
        /// <summary>
        /// Defaults to false here, while PinUpdateInfo defaults NotConnected to true.
        /// </summary>
        public bool NotConnected { get; set; }

        #region 2. Constructor
        public PinCreationInfo() {
            NotConnected = false;
        }  
        #endregion
    }
#endif

#if DUPLICATE_COPY // PinCreationResult builds from 009_CircuitDesignPackage/src/Data/PinCreationResult.cs
    public class PinCreationResult
    {
        #region 1. Property
        public SchmConn Schm { get; set; }
        public EntityConn Cvty { get; set; }
        public EntityPack Enty { get; set; }

        public Usage Usage { get; set; }

        public IFigure SelfFig { get; set; }
        public IFigure AnnoFig { get; set; }

        public SchmConn AnnoSchm { get; set; }
        public SchmConn UptParentSchm { get; set; }
        public EntityConn UptParentCvty { get; set; }
        #endregion
        public PinCreationInfo Pci { get; set; }
        #region 2. Constructor
        public PinCreationResult()
        {
        }
        #endregion
    }
#endif

    #endregion

    #region PointGroup & EdgePoint & EdgeInfo
    public class EdgeInfo
    {
        #region 1. Property
        public string OwnerFigureId { get; set; }
        public ILineSegment Edge { get; set; }
        public Direction Dir { get; set; }
        public bool Overlap { get; set; }
        #endregion

        #region 2. Constructor
        public EdgeInfo(string ownerFigId, ILineSegment edge, Direction dir) {
            OwnerFigureId = ownerFigId;
            Edge = edge;
            Dir = dir;
        }
        public EdgeInfo() {
            // The default direction is -1 cast to the enum, so an EdgeInfo built without arguments
            // has a direction different from the enum's zero value.
            Dir = unchecked((Direction)(-1));
        }
        #endregion
    }

    public class EdgePoint
    {
        #region 1. Property
        public PointD Point { get; set; }
        public EdgeInfo EdgeInfo { get; set; }
        public bool Intersect { get; set; }

        #region 2.1 hasEdgeInfo
        /// <summary>
        /// A point counts only when it is non-empty and carries edge info; the parameterless
        /// constructor yields false.
        /// </summary>
        public bool IsExist
        {
            get
            {
                if (Point.IsEmpty) return false;
                if (EdgeInfo == null) return false;
                return true;
            }
        }
        #endregion
        #region 2.2 edgeIntersect
        /// <summary>
        /// Needs an owning figure Id as well as the Intersect flag; an edge with no owner never
        /// reports an intersection.
        /// </summary>
        public bool EdgeIntersect
        {
            get
            {
                if (EdgeInfo == null) return false;
                if (string.IsNullOrEmpty(EdgeInfo.OwnerFigureId)) return false;
                if (Intersect == false) return false;
                return true;
            }
        }
        #endregion
        #endregion

        #region 3. Constructor
        /// <summary>
        /// The point is copied, but EdgeInfo is shared by reference, so changing the edge through
        /// the copy also changes the original. A null source throws.
        /// </summary>
        public EdgePoint(EdgePoint pp)
        {
            this.Point = new PointD(pp.Point);
            this.EdgeInfo = pp.EdgeInfo;
            this.Intersect = pp.Intersect;
        }
        public EdgePoint(PointD p, EdgeInfo ei, bool intersect)
        {
            this.Point = p;
            this.EdgeInfo = ei;
            this.Intersect = intersect;
        }
        public EdgePoint()
        {
            this.Point = PointD.Empty;
            this.Intersect = false;
        }
        #endregion
    }

    public class PointGroup
    {
        #region 1. Property
        public List<EdgePoint> PointProperties { get; set; }
        #endregion
        #region 2. Constructor
        public PointGroup()
        {
            PointProperties = new List<EdgePoint>();
        }
        #endregion
    }
    #endregion

    #region PinUpdateInfo
    public class PinUpdateInfo
    {
        public IFigure Figure { get; set; }
        public SchmConn UptSchm { get; set; }
        public EntityConn UptCvty { get; set; }
        public bool NotConnected { get; set; }

        /// <summary>
        /// Starts with blank schematic and connectivity objects and NotConnected true.
        /// </summary>
        public PinUpdateInfo()
        {
            Figure = null;
            UptSchm = new SchmConn();
            UptCvty = new EntityConn();
            NotConnected = true;
        }
        /// <summary>
        /// Stores copies of schm and cvty, so edits made through this info do not reach the
        /// originals until applied. Null schm or cvty goes straight to the copy constructors.
        /// </summary>
        public PinUpdateInfo(IFigure fig, SchmConn schm, EntityConn cvty, bool notConnected = true)
        {
            Figure = fig;
            this.UptSchm = new SchmConn(schm);
            this.UptCvty = new EntityConn(cvty);
            NotConnected = notConnected;
        }
    }
    #endregion

    #region Creation & UpdateInfo Abstractor
    #region ★★★ WireCreationInfoHandler 개선 — WireCreationInfo 교정
    public class WireCreationInfo
    {
        #region 1. Property
        public string AddPinOne;
        public string AddPinTwo;

        #region 원래부터 존재하던 Property
        public EntityPack Wire { get; set; }
        public EntityConn WireCvty { get; set; }
        public SchmConn WireSchm { get; set; }
        public Usage WireUsage { get; set; }
        public Dictionary<string, SchmConn> SegmentSchms { get; set; }
        public Dictionary<string, IFigure> Segments { get; set; }
        #endregion

        #region 추가 Property
        public bool Merge { get; set; }
        #endregion 
        #endregion

        #region 2. Constructor
        public WireCreationInfo(EntityPack wireEnt, EntityConn wireCvty, SchmConn wireSchm, IEnumerable<SchmConn> segSchms, List<IFigure> segments, Usage wireUsage = null)
            : this()
        {
            Wire = wireEnt;
            WireCvty = wireCvty;
            WireSchm = wireSchm;
            WireUsage = wireUsage;
            SetSegmentSchms(segSchms);
            SetSegments(segments);
        }
        /// <summary>
        /// Leaves Segments and WireUsage empty, so IsCreation can be true while SegmentFrom and
        /// SegmentTo return null.
        /// </summary>
        public WireCreationInfo(EntityPack wireEnt, EntityConn wireCvty, SchmConn wireSchm, IEnumerable<SchmConn> segSchms) : this(wireEnt, wireCvty, wireSchm, segSchms, null, null) { }
        public WireCreationInfo()
        {
            SegmentSchms = new Dictionary<string, SchmConn>();
            Segments = new Dictionary<string, IFigure>();
        }
        #endregion
        #region 3. Method

        #region 3.1 Public Method
        /// <summary>
        /// Keyed by schematic Id, and the first entry per Id wins. The order of segSchms therefore
        /// decides which segment SegmentSchmFrom and SegmentSchmTo return.
        /// </summary>
        public void SetSegmentSchms(IEnumerable<SchmConn> segSchms)
        {
            if (segSchms == null) return;
            foreach (SchmConn schm in segSchms)
            {
                if (SegmentSchms.ContainsKey(schm.Id)) continue;
                SegmentSchms.Add(schm.Id, schm);
            }
        }
        public void SetSegments(IEnumerable<IFigure> segments)
        {
            if (segments == null) return;
            foreach (IFigure segment in segments)
            {
                if (Segments.ContainsKey(segment.UniqueName)) continue;
                Segments.Add(segment.UniqueName, segment);
            }
        }
        #endregion
        #region Segment Addition
        /// <summary>
        /// The IsCreation guard ensures the map is non-empty, so First() cannot throw. From and To
        /// are the first and last entries the dictionary enumerates; with one segment both are the
        /// same schematic.
        /// </summary>
        public SchmConn SegmentSchmFrom
        {
            get
            {
                if (IsCreation == false) return null;
                return SegmentSchms.Values.First();
            }
        }
        public SchmConn SegmentSchmTo
        {
            get
            {
                if (IsCreation == false) return null;
                return SegmentSchms.Values.Last();
            }
        }
        /// <summary>
        /// Segments is checked on its own because it can be empty even when SegmentSchms is not.
        /// </summary>
        public IFigure SegmentFrom
        {
            get
            {
                if (IsCreation == false) return null;
                if (Segments == null) return null;
                if (Segments.Count == 0) return null;
                return Segments.Values.First();
            }
        }
        public IFigure SegmentTo
        {
            get
            {
                if (IsCreation == false) return null;
                if (Segments == null) return null;
                if (Segments.Count == 0) return null;
                return Segments.Values.Last();
            }
        }
        #endregion

        #region Pin Addition
        /// <summary>
        /// Counts the non-empty pin Ids, from 0 to 2.
        /// </summary>
        public int AddPinCount
        {
            get
            {
                int rtn = 0;
                if (string.IsNullOrEmpty(AddPinOne) == false) rtn++;
                if (string.IsNullOrEmpty(AddPinTwo) == false) rtn++;
                return rtn;
            }
        }
        #endregion

        #region Creation Addition
        /// <summary>
        /// Creation is judged only by segment schematics, not by Wire, WireCvty or Segments.
        /// </summary>
        public bool IsCreation
        {
            get { 
                if (SegmentSchms == null) return false;
                if (SegmentSchms.Count == 0) return false;
                return true;
            }
        }
        #endregion
        #endregion
    }  
    #endregion
    #region ★★★ WireUpdateInfoHandler 개선 — WireUpdateInfo 중첩관리 교정 
    public class WireUpdateInfo
    {
        #region 1. Property
        #region 원본
        public EntityConn UptWireCvty { get; set; }
        public Dictionary<string, SchmConn> UptWireSchmMap { get; set; }
        public Dictionary<string, SchmConn> UptSegmentSchmMap { get; set; }
        public Dictionary<string, IFigure> UptSegmentFigs { get; set; }
        #endregion
        #region 추가
        public Dictionary<string, Pair<string, string>> AddPinMap;
        public Dictionary<string, Pair<string, string>> RmvPinMap;

        public Dictionary<string, SchmConn> UptEtcSchmMap;

        public Dictionary<string, SchmConn> CrtSegmentSchmMap;
        public Dictionary<string, IFigure> CrtSegmentFigs;

        public Dictionary<string, SchmConn> DelSegmentSchmMap;
        public Dictionary<string, IFigure> DelSegmentFigs;
        #endregion
        #endregion

        #region 2. Constructor
        public WireUpdateInfo()
        {
            UptWireSchmMap = new Dictionary<string, SchmConn>();
            UptSegmentSchmMap = new Dictionary<string, SchmConn>();
            UptSegmentFigs = new Dictionary<string, IFigure>();

            AddPinMap = new Dictionary<string, Pair<string,string>>();
            RmvPinMap = new Dictionary<string, Pair<string,string>>();
            UptEtcSchmMap = new Dictionary<string, SchmConn>();
            CrtSegmentSchmMap = new Dictionary<string, SchmConn>();
            CrtSegmentFigs = new Dictionary<string, IFigure>();
            DelSegmentSchmMap = new Dictionary<string, SchmConn>();
            DelSegmentFigs = new Dictionary<string, IFigure>();
        }
        /// <summary>
        /// Each given part is copied; null parts are skipped and leave their maps empty.
        /// </summary>
        public WireUpdateInfo(EntityConn wireCvty, SchmConn wireSchm, List<SchmConn> segmentSchms) : this()
        {
            if (wireCvty != null)
            {
                UptWireCvty = new EntityConn(wireCvty);
            }
            if (wireSchm != null)
            {
                UptWireSchmMap.Add(wireSchm.Id, new SchmConn(wireSchm));
            }
            if (segmentSchms != null)
            {
                SegmentSchmUpdator(segmentSchms);
            }
        }
        #endregion

        #region 3. Method
        /// <summary>
        /// Copies the schematic on first request and returns that same copy afterwards. Repeated
        /// edits to one Id therefore pile up on a single working copy, and the passed object is
        /// never changed.
        /// </summary>
        public SchmConn WireSchmUpdator(SchmConn wireSchm)
        {
            if (UptWireSchmMap.ContainsKey(wireSchm.Id) == false)
            {
                SchmConn tmpReplaceWire = new SchmConn(wireSchm);
                UptWireSchmMap.Add(wireSchm.Id, tmpReplaceWire);
            }
            return UptWireSchmMap[wireSchm.Id];
        }
        public List<SchmConn> SegmentSchmUpdator(List<SchmConn> segSchms)
        {
            List<SchmConn> rtnList = new List<SchmConn>();
            foreach (SchmConn segSchm in segSchms)
            {
                rtnList.Add(SegmentSchmUpdator(segSchm));
            }
            return rtnList;
        }
        /// <summary>
        /// Same copy-once rule as WireSchmUpdator, kept in its own map for segments.
        /// </summary>
        public SchmConn SegmentSchmUpdator(SchmConn segSchm)
        {
            if (UptSegmentSchmMap.ContainsKey(segSchm.Id) == false)
            {
                SchmConn tmpReplaceSegment = new SchmConn(segSchm);
                UptSegmentSchmMap.Add(segSchm.Id, tmpReplaceSegment);
            }
            return UptSegmentSchmMap[segSchm.Id];
        }
        /// <summary>
        /// The first figure per Id is kept; later calls and an empty Id are ignored. Unlike the
        /// schematic updators, this stores the given figure without copying it.
        /// </summary>
        public void SegmentFigureUpdator(string figureId, IFigure uptFig)
        {
            if (string.IsNullOrEmpty(figureId)) return;
            if (UptSegmentFigs.ContainsKey(figureId)) return;
            UptSegmentFigs.Add(figureId, uptFig);
        }
        /// <summary>
        /// Same copy-once rule, for schematics that are neither wire nor segment.
        /// </summary>
        public SchmConn EtcSchmUpdator(SchmConn etcSchm)
        {
            if (UptEtcSchmMap.ContainsKey(etcSchm.Id) == false)
            {
                SchmConn rtn = new SchmConn(etcSchm);
                UptEtcSchmMap.Add(etcSchm.Id, rtn);
            }
            return UptEtcSchmMap[etcSchm.Id];
        }

        public void SegmentSchmCreator(List<SchmConn> segSchms)
        {
            foreach (SchmConn schm in segSchms)
            {
                SegmentSchmCreator(schm);
            }
        }
        /// <summary>
        /// Stores the given object itself, not a copy, and the first entry per Id wins. The
        /// creators and deletors below follow the same rule.
        /// </summary>
        public void SegmentSchmCreator(SchmConn segSchm)
        {
            if (CrtSegmentSchmMap.ContainsKey(segSchm.Id)) return;
            CrtSegmentSchmMap.Add(segSchm.Id, segSchm);
        }
        public void SegmentFigureCreator(List<IFigure> crtFigs)
        {
            foreach (IFigure crtFig in crtFigs)
            {
                SegmentFigureCreator(crtFig);
            }
        }
        public void SegmentFigureCreator(IFigure crtFig)
        {
            if (CrtSegmentFigs.ContainsKey(crtFig.UniqueName)) return;
            CrtSegmentFigs.Add(crtFig.UniqueName, crtFig);
        }

        public void SegmentSchmDeletor(SchmConn segSchm)
        {
            if (DelSegmentSchmMap.ContainsKey(segSchm.Id)) return;
            DelSegmentSchmMap.Add(segSchm.Id, segSchm);
        }
        public void SegmentFigureDeletor(IFigure delFig)
        {
            if (DelSegmentFigs.ContainsKey(delFig.UniqueName)) return;
            DelSegmentFigs.Add(delFig.UniqueName, delFig);
        }

        /// <summary>
        /// An existing pair is updated only where the new value is non-empty, so calls can fill the
        /// two ends separately. ("s1","p1",null) then ("s1",null,"p2") yields ("p1","p2"). A new
        /// entry stores the values as given, nulls included.
        /// </summary>
        public void SetAddPInMap(string segId, string startPinId, string endPinId)
        {
            if (string.IsNullOrEmpty(segId)) return;

            if (AddPinMap.ContainsKey(segId))
            {
                if (string.IsNullOrEmpty(startPinId) == false) AddPinMap[segId].FirstItem = startPinId;
                if (string.IsNullOrEmpty(endPinId) == false) AddPinMap[segId].SecondItem = endPinId;
            }
            else
            {
                AddPinMap.Add(segId, new Pair<string, string>(startPinId, endPinId));
            }
        }

        /// <summary>
        /// Same fill-in rule as SetAddPInMap, for pins being removed.
        /// </summary>
        public void SetRmvPinMap(string segId, string startPinId, string endPinId)
        {
            if (string.IsNullOrEmpty(segId)) return;

            if (RmvPinMap.ContainsKey(segId))
            {
                if (string.IsNullOrEmpty(startPinId) == false) RmvPinMap[segId].FirstItem = startPinId;
                if (string.IsNullOrEmpty(endPinId) == false) RmvPinMap[segId].SecondItem = endPinId;
            }
            else
            {
                RmvPinMap.Add(segId, new Pair<string, string>(startPinId, endPinId));
            }
        }

        #region Pin Count
        /// <summary>
        /// Counts the non-empty ends across all segments. With s1 = (p1,p2) and s2 = (p3,null), the
        /// count is 3.
        /// </summary>
        public int AddPinCount
        {
            get
            {
                int rtn = 0;
                foreach (KeyValuePair<string, Pair<string, string>> kvp in AddPinMap) 
                {
                    if (string.IsNullOrEmpty(kvp.Value.FirstItem) == false) rtn++;
                    if (string.IsNullOrEmpty(kvp.Value.SecondItem) == false) rtn++;
                }
                return rtn;
            }
        }
        public int rmvPinCount
        {
            get
            {
                int rtn = 0;
                foreach (KeyValuePair<string, Pair<string, string>> kvp in RmvPinMap)
                {
                    if (string.IsNullOrEmpty(kvp.Value.FirstItem) == false) rtn++;
                    if (string.IsNullOrEmpty(kvp.Value.SecondItem) == false) rtn++;
                }
                return rtn;
            }
        }
        #endregion
        #endregion
    }
    #endregion

#if DUPLICATE_COPY // IndicatorReGenInfo builds from 009_CircuitDesignPackage/src/Data/IndicatorReGenInfo.cs
    public class IndicatorReGenInfo
    {
        #region 1. Property
        public string MulticoreSchmId { get; set; }
        public Dictionary<string, IFigure> GhostSegments { get; private set; }
        #endregion

        #region 2. Constructor
        public IndicatorReGenInfo(string multicoreSchmId) {
            MulticoreSchmId = multicoreSchmId;
            GhostSegments = new Dictionary<string, IFigure>();
        }
        #endregion

        #region 3. Method
        /// <summary>
        /// Keyed by the original figure Id. A second ghost for the same original is rejected with
        /// false, and the first ghost stays.
        /// </summary>
        public bool AddGhostSegment(string originalFigureId, IFigure ghostFigure)
        {
            if (GhostSegments.ContainsKey(originalFigureId)) return false;
            GhostSegments.Add(originalFigureId, ghostFigure);
            return true;
        }
        #endregion
    }
#endif
    #endregion
}

#endregion
