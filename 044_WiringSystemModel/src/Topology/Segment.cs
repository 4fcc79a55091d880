/*
 * Segment model of the harness topology. A Segment joins StartNodeId to EndNodeId and carries a
 * list of SegmentProperty entries and a separate list of PartProperty entries. It also holds the
 * bundle thickness, the wire count, and minimum and maximum bundle size and count with IsSetMin
 * and IsSetMax flags. SegmentProperty and PartProperty have the same length, tapping,
 * cross-section, protection and option members, and SegmentProperty adds AdditionalWidth. Each of
 * the three types has a copy constructor that builds new nested objects, and Segment.Copy returns
 * such a copy through the BaseItem virtual, keeping the Id.
 */
using System.Collections.Generic;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.Topology
{
    public class SegmentProperty
    {
        public SegmentProperty()
        {
            // Every member is created here and not left null, because the copy constructor passes
            // each one straight to another copy constructor.
            VirtualLength = new HarnessLength();
            PhysicalLength = new HarnessLength();
            TappingMaterial = new Material();
            TappingMethod = new Method();
            CrossSectionArea = new CrossSectionArea();
            ProtectingArea = new ProtectionArea();
            OptionExpression = new OptionExpression();
            AdditionalWidth = new HarnessLength();
        }

        /// <summary>
        /// sp must not be null, since every member is read from it without a check.
        /// </summary>
        public SegmentProperty(SegmentProperty sp)
        {
            VirtualLength = new HarnessLength(sp.VirtualLength);
            PhysicalLength = new HarnessLength(sp.PhysicalLength);
            TappingMaterial = new Material(sp.TappingMaterial);
            TappingMethod = new Method(sp.TappingMethod);
            CrossSectionArea = new CrossSectionArea(sp.CrossSectionArea);
            // The ProtectionArea copy constructor sets StartLocationRatio before EndLocationRatio.
            // Its End setter rejects values below the current start, so a source of 0.2 to 0.6
            // copies without error: the start becomes 0.2, then 0.6 passes the check.
            ProtectingArea = new ProtectionArea(sp.ProtectingArea);
            OptionExpression = new OptionExpression(sp.OptionExpression);
            // AdditionalWidth exists only on SegmentProperty; PartProperty has no such member.
            AdditionalWidth = new HarnessLength(sp.AdditionalWidth);
        }

        /// <summary>
        /// 가상 길이
        /// </summary>
        public HarnessLength VirtualLength { get; set; }

        /// <summary>
        /// 물리 길이
        /// </summary>
        public HarnessLength PhysicalLength { get; set; }

        /// <summary>
        /// 결속재 종류
        /// </summary>
        public Material TappingMaterial { get; set; }

        /// <summary>
        /// 결속재 방식
        /// </summary>
        public Method TappingMethod { get; set; }

        /// <summary>
        /// 단면적
        /// </summary>
        public CrossSectionArea CrossSectionArea { get; set; }

        /// <summary>
        /// 보호 영역
        /// </summary>
        public ProtectionArea ProtectingArea { get; set; }

        /// <summary>
        /// 옵션 선택식
        /// </summary>
        public OptionExpression OptionExpression { get; set; }

        /// <summary>
        /// Global PSW(부자재 장착 사이에 배치되는 PSW 길이, Virtual Length)(Over_Lap)
        /// </summary>
        public HarnessLength AdditionalWidth { get; set; }
    }

    /// <summary>
    /// Holds the same members as SegmentProperty except AdditionalWidth, and Segment keeps these in
    /// a separate PartProperties list.
    /// </summary>
    public class PartProperty
    {
        public PartProperty()
        {
            VirtualLength = new HarnessLength();
            PhysicalLength = new HarnessLength();
            TappingMaterial = new Material();
            TappingMethod = new Method();
            CrossSectionArea = new CrossSectionArea();
            ProtectingArea = new ProtectionArea();
            OptionExpression = new OptionExpression();
        }

        /// <summary>
        /// As with SegmentProperty, sp and its members must not be null, since each is handed to a
        /// copy constructor.
        /// </summary>
        public PartProperty(PartProperty sp)
        {
            VirtualLength = new HarnessLength(sp.VirtualLength);
            PhysicalLength = new HarnessLength(sp.PhysicalLength);
            TappingMaterial = new Material(sp.TappingMaterial);
            TappingMethod = new Method(sp.TappingMethod);
            CrossSectionArea = new CrossSectionArea(sp.CrossSectionArea);
            ProtectingArea = new ProtectionArea(sp.ProtectingArea);
            OptionExpression = new OptionExpression(sp.OptionExpression);
        }

        /// <summary>
        /// 가상 길이
        /// </summary>
        public HarnessLength VirtualLength { get; set; }

        /// <summary>
        /// 물리 길이
        /// </summary>
        public HarnessLength PhysicalLength { get; set; }

        /// <summary>
        /// 결속재 종류
        /// </summary>
        public Material TappingMaterial { get; set; }

        /// <summary>
        /// 결속재 방식
        /// </summary>
        public Method TappingMethod { get; set; }

        /// <summary>
        /// 단면적
        /// </summary>
        public CrossSectionArea CrossSectionArea { get; set; }

        /// <summary>
        /// 보호 영역
        /// </summary>
        public ProtectionArea ProtectingArea { get; set; }

        /// <summary>
        /// 옵션 선택식
        /// </summary>
        public OptionExpression OptionExpression { get; set; }
    }

    /// <summary>
    /// 세그먼트 정보
    /// </summary>
	public class Segment : TopologyItem
    {
        /// <summary>
        /// A new segment has no end nodes (empty ids), no properties, zero sizes and counts, and
        /// both bound flags off.
        /// </summary>
        public Segment()
        {
            StartNodeId = "";
            EndNodeId = "";
            Properties = new List<SegmentProperty>();
            PartProperties = new List<PartProperty>();
            Thickness = 0;
            WireCount = 0;

            Category = (int)ItemCategory.Segment;

            IsSetMin = false;
            IsSetMax = false;

            MinBundleSize = 0;
            MaxBundleSize = 0;

            MinBundleCount = 0;
            MaxBundleCount = 0;
        }

        /// <summary>
        /// The implicit base constructor generates a new Id first, and
        /// TopologyCopyHelper.SetBaseProperty then replaces it with the source segment's Id.
        /// </summary>
        public Segment(Segment segment)
        {
            TopologyCopyHelper.SetBaseProperty(segment, this);
            
            StartNodeId = segment.StartNodeId;
            EndNodeId   = segment.EndNodeId;

            // New lists filled with per-entry copies, so adding to or editing the copy's
            // properties does not touch the source segment.
            Properties = new List<SegmentProperty>();
            PartProperties = new List<PartProperty>();
            foreach (SegmentProperty sp in segment.Properties)
            {
                Properties.Add(new SegmentProperty(sp));
            }

            foreach (PartProperty pp in segment.PartProperties)
            {
                PartProperties.Add(new PartProperty(pp));
            }

            Thickness = segment.Thickness;
            WireCount = segment.WireCount;

            // Set again because the base copy helper does not copy Category.
            Category = (int)ItemCategory.Segment;

            IsSetMin = segment.IsSetMin;
            IsSetMax = segment.IsSetMax;

            MinBundleSize = segment.MinBundleSize;
            MaxBundleSize = segment.MaxBundleSize;

            MinBundleCount = segment.MinBundleCount;
            MaxBundleCount = segment.MaxBundleCount;
        }

        /// <summary>
        /// 출발 노드 식별자
        /// </summary>
        public string StartNodeId { get; set; }

        /// <summary>
        /// 도착 노드 식별자
        /// </summary>
        public string EndNodeId { get; set; }

        /// <summary>
        /// 속성
        /// </summary>
        public IList<SegmentProperty> Properties { get; set; }

        /// <summary>
        /// 부자재용 속성(PartProperty)
        /// </summary>
        public IList<PartProperty> PartProperties { get; set; }

        /// <summary>
        /// 결속 외경
        /// </summary>
        public double Thickness { get; set; }

        /// <summary>
        /// 전선 갯수
        /// </summary>
        public int WireCount { get; set; }

        /// <summary>
        /// The flags and the bounds are separate fields; nothing here checks that Min is at most
        /// Max or ties a bound to its flag.
        /// </summary>
        public bool IsSetMin { get; set; }
        public bool IsSetMax { get; set; }

        public double MinBundleSize { get; set; }
        public double MaxBundleSize { get; set; }

        public int MinBundleCount { get; set; }
        public int MaxBundleCount { get; set; }

        /// <summary>
        /// Returns a full copy that keeps the same Id, so storing it beside the original needs a
        /// new Id assigned first.
        /// </summary>
        public override BaseItem Copy()
        {
            Segment copy = new Segment(this);
            return copy;
        }
    }
}
