/*
 * Holds the working state for connecting two segment ends: pins to link, pins to unlink, pins to
 * create or splice at given points, segment end points to merge into, and segment points to join.
 * The four-argument constructor chains to the default one, which runs Initialize, and then fills
 * in the link pair, the two owner-pin creations and the existing segment. Initialize clears
 * everything through ResetConnectionInfo plus the remaining fields, while ResetConnectionInfo
 * alone clears only the connection fields. The computed properties only read this state: which
 * ends link or unlink, whether a merge or a joint is possible, and the id of the existing segment.
 */
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// Two segment and a point 연결 정보
    /// </summary>
    public class SegmentPointLinkerInfo
    {
        /// <summary>
        /// 세그먼트 model 정보 초기화
        /// </summary>
        public SegmentPointLinkerInfo(Pair<IFigure, IFigure> pinPair, Pair<IFigure, PointD> createdPinOne, Pair<IFigure, PointD> createdPinTwo, IFigure segment) : this()
        {
            // This runs after the chained default constructor, so these values replace what
            // Initialize set.
            this.LinkPinPair = pinPair;
            this.CreatePinOwnerPinOne = createdPinOne;
            this.CreatePinOwnerPinTwo = createdPinTwo;
            this.ExistSegment = segment;
        }

        /// <summary>
        /// 기본생성자
        /// </summary>
        public SegmentPointLinkerInfo()
        {
            this.Initialize();
        }

        /// <summary>
        /// 객체 초기화 
        /// </summary>
        public void Initialize()
        {
            // Clears the connection fields first, then the rest below. Together they reset every
            // property except CreateWireKey.
            this.ResetConnectionInfo();
            // This is a new Pair rather than null, so UnLinkOne and UnLinkTwo go on to test its
            // items.
            this.UnLinkPinPair = new Pair<IFigure, IFigure>();
            this.MergeToSegmentEndPointOne = null;
            this.MergeToSegmentEndPointTwo = null;
            this.JointToSegmentPointOne = null;
            this.JointToSegmentPointTwo = null;
            this.OutPcrFrom = null;
            this.OutPcrTo = null;
            this.ExistSegment = null;
        }

        /// <summary>
        /// 연결 정보 초기화
        /// </summary>
        public void ResetConnectionInfo()
        {
            // LinkPinPair becomes a new Pair rather than null. After a reset, LinkOne and LinkTwo
            // depend on its items and on the creation fields cleared below.
            this.LinkPinPair = new Pair<IFigure, IFigure>();
            this.PinNamePair = new Pair<string, string>();
            this.CreatePinOwnerPinOne = null;
            this.CreatePinOwnerPinTwo = null;
            this.CreateSplicePinOne = null;
            this.CreateSplicePinTwo = null;
            this.GeneratedPinOne = null;
            this.GeneratedPinTwo = null;
        }


        public Pair<string, string> PinNamePair { get; set; }

        /// <summary>
        /// 연결 Pin
        /// </summary>
        public Pair<IFigure, IFigure> LinkPinPair { get; set; }

        /// <summary>
        /// 연결 해제 Pin
        /// </summary>
        public Pair<IFigure, IFigure> UnLinkPinPair { get; set; }

        /// <summary>
        /// 생성되는 Pin
        /// </summary>
        public Pair<IFigure, PointD> CreatePinOwnerPinOne { get; set; }

        /// <summary>
        /// 생성되는 두번째 Pin
        /// </summary>
        public Pair<IFigure, PointD> CreatePinOwnerPinTwo { get; set; }

        /// <summary>
        /// Split의 앞쪽 Pin
        /// </summary>
        public Pair<IFigure, PointD> CreateSplicePinOne { get; set; }

        /// <summary>
        /// Split의 뒤쪽 Pin
        /// </summary>
        public Pair<IFigure, PointD> CreateSplicePinTwo { get; set; }

        /// <summary>
        /// 머지되는 Segment End Point;
        /// </summary>
        public Pair<IFigure, PointD> MergeToSegmentEndPointOne { get; set; }

        public Pair<IFigure, PointD> MergeToSegmentEndPointTwo { get; set; }

        /// <summary>
        /// 조인되는 Segment Point;
        /// </summary>
        public Pair<IFigure, PointD> JointToSegmentPointOne { get; set; }

        public Pair<IFigure, PointD> JointToSegmentPointTwo { get; set; }

        public PinCreationResult GeneratedPinOne { get; set; }

        public PinCreationResult GeneratedPinTwo { get; set; }

        /// <summary>
        /// 나가는 segment 의 pintCreationResult From
        /// </summary>
        public PinCreationResult OutPcrFrom { get; set; }

        /// <summary>
        /// 나가는 segment 의 pintCreationResult To
        /// </summary>
        public PinCreationResult OutPcrTo { get; set; }

        /// <summary>
        /// SegmentId reads UniqueName from this segment. Initialize sets it to null.
        /// </summary>
        public IFigure ExistSegment { get; set; }

        /// <summary>
        /// Neither Initialize nor ResetConnectionInfo touches this, so it keeps its value across a
        /// reset.
        /// </summary>
        public string CreateWireKey { get; set; }

        public bool CanMerge
        {
            get
            {
                // True only when exactly one merge end point is set and neither joint point is.
                // Both merge points set gives false, and so does MergeToSegmentEndPointOne set
                // together with JointToSegmentPointTwo.
                if (this.MergeToSegmentEndPointOne != null && this.MergeToSegmentEndPointTwo == null
                    && this.JointToSegmentPointOne == null && this.JointToSegmentPointTwo == null)
                    return true;
                else if (this.MergeToSegmentEndPointOne == null && this.MergeToSegmentEndPointTwo != null
                    && this.JointToSegmentPointOne == null && this.JointToSegmentPointTwo == null)
                    return true;

                return false;
            }
        }

        public bool CanJoint
        {
            get
            {
                // Mirrors CanMerge for the joint points. Because each one requires the other kind
                // to be absent, CanMerge and CanJoint can both be false but never both true.
                if (this.JointToSegmentPointOne != null && this.JointToSegmentPointTwo == null
                    && this.MergeToSegmentEndPointOne == null && this.MergeToSegmentEndPointTwo == null)
                    return true;
                else if (this.JointToSegmentPointOne == null && this.JointToSegmentPointTwo != null
                    && this.MergeToSegmentEndPointOne == null && this.MergeToSegmentEndPointTwo == null)
                    return true;

                return false;
            }
        }

        public bool LinkOne
        {
            get
            {
                //  기존 연결
                if (this.LinkPinPair != null)
                {
                    // End one counts as linked if the pair already has a first pin, or if any one
                    // of the three ways of making a pin for it is set.
                    if (this.LinkPinPair.FirstItem != null)
                        return true;
                }

                //  생성 연결
                if (this.CreatePinOwnerPinOne != null)
                    return true;
                else if (this.CreateSplicePinOne != null)
                    return true;
                else if (this.GeneratedPinOne != null)
                    return true;

                return false;
            }
        }

        public bool LinkTwo
        {
            get
            {
                //  기존 연결
                if (this.LinkPinPair != null)
                {
                    // Same rule as LinkOne, applied to the second item and to the Two fields.
                    if (this.LinkPinPair.SecondItem != null)
                        return true;
                }

                //  생성 연결
                if (this.CreatePinOwnerPinTwo != null)
                    return true;
                else if (this.CreateSplicePinTwo != null)
                    return true;
                else if (this.GeneratedPinTwo != null)
                    return true;

                return false;
            }
        }

        public bool UnLinkOne
        {
            get
            {
                // Only the unlink pair counts here, and a null pair means no unlink on this end.
                if (this.UnLinkPinPair != null)
                {
                    if (this.UnLinkPinPair.FirstItem != null)
                        return true;
                }

                return false;
            }
        }

        public bool UnLinkTwo
        {
            get
            {
                if (this.UnLinkPinPair != null)
                {
                    if (this.UnLinkPinPair.SecondItem != null)
                        return true;
                }

                return false;
            }
        }

        public bool Exist
        {
            get
            {
                // True when either end has something to link or unlink. Merge and joint targets
                // alone don't count.
                if (this.LinkOne || this.LinkTwo || this.UnLinkOne || this.UnLinkTwo)
                    return true;

                return false;
            }
        }

        public string SegmentId
        {
            get
            {
                // Returns an empty string rather than null when there is no segment.
                if (this.ExistSegment == null)
                    return string.Empty;

                return this.ExistSegment.UniqueName;
            }
        }
    }
}
