/*
 * Defines the nested data model for a jig specification card. JigSpecification is the root. It
 * carries identifying text, pin specs, image and page slots, revisions, a checklist of
 * fool-proofing items, circuit test pin data and approval slots. Every constructor fills each
 * string with string.Empty, each number with 0, each list with an empty list and each nested
 * object with a fresh instance, so a newly built card has no null members. Only FoolProofItem
 * comes pre-filled, with a fixed checklist of 26 entries, all unapplied.
 */
using System;
using System.Collections.Generic;
using MongoRepository;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
namespace WiringSystem.Model.Parts
{
    public class JigSpecification
    {
        /// <summary>
        /// Building a JigSpecification builds its whole object graph, including a 26-entry
        /// FoolProofItem and a CircuitTestPin with its own empty lists.
        /// </summary>
        public JigSpecification()
        {
            Number = string.Empty;
            PartName = string.Empty;
            PartNumber = string.Empty;
            ConnectorColor = string.Empty;
            JigSpec = string.Empty;
            Check = false;
            // PinSpecs starts empty; each PinSpec added to it brings its own two measurement
            // objects.
            PinSpecs = new List<PinSpec>();
            SCImageInfo = new SCImageInfo();
            Note = string.Empty;
            // These card-level revisions are a separate list from CircuitTestPin.Revisions; adding
            // to one does not change the other.
            Revisions = new List<SCRevision>();
            FoolProofItem = new FoolProofItem();
            CircuitTestPin = new CircuitTestPin();
            // SCApprovalInfo is separate from CircuitTestPin.ApprovalInfo, so the card and its
            // test pin section each keep their own five approval slots.
            SCApprovalInfo = new ApprovalInfo();
        }
        public string Number { get; set; }
        public string PartName { get; set; }
        public string PartNumber { get; set; }
        public string JigSpec { get; set; }
        public string ConnectorColor { get; set; }
        public bool Check { get; set; }
        public List<PinSpec> PinSpecs { get; set; }
        public SCImageInfo SCImageInfo { get; set; }
        public string Note { get; set; }
        public List<SCRevision> Revisions { get; set; }
        public FoolProofItem FoolProofItem { get; set; }
        public CircuitTestPin CircuitTestPin { get; set; }
        public ApprovalInfo SCApprovalInfo { get; set; }
    }
    public class PinSpec
    {
        /// <summary>
        /// PinThickness and PinLength use the same SCCompany shape, so each measurement holds three
        /// separate double values.
        /// </summary>
        public PinSpec()
        {
            Series = string.Empty;
            Contact = string.Empty;
            PinThickness = new SCCompany();
            PinLength = new SCCompany();
        }
        public string Series { get; set; }
        public string Contact { get; set; }
        public SCCompany PinThickness { get; set; }
        public SCCompany PinLength { get; set; }
    }
    /// <summary>
    /// Holds one value under each of three Korean-named double properties; all start at 0.0, so an
    /// unset value cannot be told apart from a real zero.
    /// </summary>
    public class SCCompany
    {
        public SCCompany()
        {
            신안 = 0.0;
            거성 = 0.0;
            하닉스 = 0.0;
        }
        public double 신안 { get; set; }
        public double 거성 { get; set; }
        public double 하닉스 { get; set; }
    }
    public class SCImageInfo
    {
        /// <summary>
        /// Fixed numbered slots rather than lists: six image ids each paired with a note by number,
        /// and five page ids, all starting empty.
        /// </summary>
        public SCImageInfo()
        {
            Imageid1 = string.Empty;
            Imageid2 = string.Empty;
            Imageid3 = string.Empty;
            Imageid4 = string.Empty;
            Imageid5 = string.Empty;
            Imageid6 = string.Empty;

            Note1 = string.Empty;
            Note2 = string.Empty;
            Note3 = string.Empty;
            Note4 = string.Empty;
            Note5 = string.Empty;
            Note6 = string.Empty;

            Type = string.Empty;

            // There are five page slots but six image slots, so there is no Pageid6 to pair with
            // Imageid6.
            Pageid1 = string.Empty;
            Pageid2 = string.Empty;
            Pageid3 = string.Empty;
            Pageid4 = string.Empty;
            Pageid5 = string.Empty;
        }

        public string Imageid1 { get; set; }
        public string Imageid2 { get; set; }
        public string Imageid3 { get; set; }
        public string Imageid4 { get; set; }
        public string Imageid5 { get; set; }
        public string Imageid6 { get; set; }

        public string Note1 { get; set; }
        public string Note2 { get; set; }
        public string Note3 { get; set; }
        public string Note4 { get; set; }
        public string Note5 { get; set; }
        public string Note6 { get; set; }
        
        public string Type { get; set; }

        public string Pageid1 { get; set; }
        public string Pageid2 { get; set; }
        public string Pageid3 { get; set; }
        public string Pageid4 { get; set; }
        public string Pageid5 { get; set; }
    }
    public class SCRevision
    {
        /// <summary>
        /// Date starts at DateTime.MinValue, so a revision whose date was never set shows that
        /// minimum value.
        /// </summary>
        public SCRevision()
        {
            Content = string.Empty;
            Name = string.Empty;
            Date = new DateTime();
        }
        public string Content { get; set; }
        public string Name { get; set; }
        public System.DateTime Date { get; set; }
    }
    public class FoolProofItem
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the list already exists when
        /// the entries below are added.
        /// </summary>
        public List<FPI> FoolProofItems = new List<FPI>();
        /// <summary>
        /// Every instance gets the same 26 entries in the same order, with ApplyItem false on each,
        /// and a caller marks an item as applied by setting that flag.
        /// </summary>
        public FoolProofItem()
        {
            // Number groups the entries rather than identifying them: entries 1 to 3 all have
            // Number 1, so an entry is picked out by Number and Option together.
            FoolProofItems.Add(new FPI { Number = 1, Type = "레버", Option = "누락검출", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 1, Type = "레버", Option = "이종방지", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 1, Type = "레버", Option = "언락검출", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 2, Type = "커버", Option = "누락방지", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 2, Type = "커버", Option = "이종검출", ApplyItem = false });
            // Group 3 has five options, the largest group; group 4 follows with three.
            FoolProofItems.Add(new FPI { Number = 3, Type = "리테이너", Option = "누락방지핀", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 3, Type = "리테이너", Option = "덜체결 가이드", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 3, Type = "리테이너", Option = "블록적용(덜체결)", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 3, Type = "리테이너", Option = "체결유도 Type", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 3, Type = "리테이너", Option = "볼스위치 Type", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 4, Type = "조인트 검사지그", Option = "쇼트바 휨 정렬 검사", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 4, Type = "조인트 검사지그", Option = "쇼트바 완체결 검사", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 4, Type = "조인트 검사지그", Option = "기밀+완체결 검사", ApplyItem = false });
            // For single-option groups the Option is "-", so Type alone names the check.
            FoolProofItems.Add(new FPI { Number = 5, Type = "기밀", Option = "-", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 6, Type = "단자 정렬판", Option = "애폭시", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 7, Type = "커넥터 이종방지", Option = "-", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 8, Type = "클립", Option = "-", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 9, Type = "역체결", Option = "-", ApplyItem = false });
            // Group 10 has two options, 가로 Type and 세로 Type, so both can be flagged at once
            // because nothing here makes them exclusive.
            FoolProofItems.Add(new FPI { Number = 10, Type = "지그 안착방향", Option = "가로 Type", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 10, Type = "지그 안착방향", Option = "세로 Type", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 11, Type = "단자밀림", Option = "-", ApplyItem = false });
            // "R,L,Up,Down" is stored as one Option string, not four entries.
            FoolProofItems.Add(new FPI { Number = 12, Type = "성형방향", Option = "R,L,Up,Down", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 13, Type = "LED 적용", Option = "12V 2색", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 14, Type = "CPA", Option = "검출", ApplyItem = false });
            FoolProofItems.Add(new FPI { Number = 15, Type = "색상이종 검출", Option = "이종검출", ApplyItem = false });
            // The last entry has Number 16, which brings the list to 26 entries across 16 groups.
            FoolProofItems.Add(new FPI { Number = 16, Type = "무빙 플레이트", Option = "누락/덜체결 검출", ApplyItem = false });
        }
    }
    public class ApprovalInfo
    {
        /// <summary>
        /// Five numbered approval slots, all starting empty; nothing here gives the slots an order
        /// beyond their names.
        /// </summary>
        public ApprovalInfo()
        {
            approval1 = string.Empty;
            approval2 = string.Empty;
            approval3 = string.Empty;
            approval4 = string.Empty;
            approval5 = string.Empty;
        }
        public string approval1 { get; set; }
        public string approval2 { get; set; }
        public string approval3 { get; set; }
        public string approval4 { get; set; }
        public string approval5 { get; set; }
    }

    public class FPI
    {
        /// <summary>
        /// A bare FPI has Number 0 and empty text; the entries in FoolProofItem set Number from 1
        /// to 16 through object initializers.
        /// </summary>
        public FPI()
        {
            Number = 0;
            Type = string.Empty;
            Option = string.Empty;
            ApplyItem = false;
        }
        public int Number { get; set; }
        public string Type { get; set; }
        public string Option { get; set; }
        public bool ApplyItem { get; set; }
    }
    public class CircuitTestPin
    {
        /// <summary>
        /// Every list starts empty; only ApprovalInfo is created with content, and that content is
        /// five empty strings.
        /// </summary>
        public CircuitTestPin()
        {
            Imageid = string.Empty;
            ctpLengths = new List<ctpLength>();
            Revisions = new List<SCRevision>();
            LengthOptimizations = new List<LengthOptimization>();
            CircuitTestPinVer = new List<ctpVerification>();
            StandardPins = new List<StandardPin>();
            ApprovalInfo = new ApprovalInfo();
        }
        /// <summary>
        /// A single image id, unlike the numbered slots in SCImageInfo.
        /// </summary>
        public string Imageid { get; set; }
        public List<ctpLength> ctpLengths { get; set; }
        public List<SCRevision> Revisions { get; set; }
        public List<LengthOptimization> LengthOptimizations { get; set; }
        public List<ctpVerification> CircuitTestPinVer { get; set; }
        public List<StandardPin> StandardPins { get; set; }
        public ApprovalInfo ApprovalInfo { get; set; }
    }
    public class ctpLength
    {
        public ctpLength()
        {
            Type = string.Empty;
            // C is set before A and B, but the four lengths are independent doubles that are
            // neither checked nor derived from one another here.
            C = 0.0;
            A = 0.0;
            B = 0.0;
            D = 0.0;
            Note = string.Empty;
        }
        public string Type { get; set; }
        public double C { get; set; }
        public double A { get; set; }
        public double B { get; set; }
        public double D { get; set; }
        public string Note { get; set; }
    }
    public class StandardPin
    {
        public StandardPin()
        {
            Series = string.Empty;
            PinName = string.Empty;
            Note = string.Empty;
        }
        public string Series { get; set; }
        public string PinName { get; set; }
        public string Note { get; set; }
    }
    /// <summary>
    /// Each entry pairs an Asis and a Tobe value for both length and thickness, plus the Tobe pin
    /// name; all numbers start at 0.0.
    /// </summary>
    public class LengthOptimization
    {
        public LengthOptimization()
        {
            Type = string.Empty;
            AsisLength = 0.0;
            TobeLength = 0.0;
            AsisThickness = 0.0;
            TobeThickness = 0.0;
            TobePinName = string.Empty;
        }
        public string Type { get; set; }
        public double AsisLength { get; set; }
        public double TobeLength { get; set; }
        public double AsisThickness { get; set; }
        public double TobeThickness { get; set; }
        public string TobePinName { get; set; }
    }
    public class ctpVerification
    {
        /// <summary>
        /// Holds the measurements for one pin check; PinLength, PinInsertLength, MarginLength and
        /// PinThickness start at 0.0, and nothing here computes one from the others.
        /// </summary>
        public ctpVerification()
        {
            Type = string.Empty;
            Series = string.Empty;
            Contact = string.Empty;
            PinLength = 0.0;
            PinInsertLength = 0.0;
            MarginLength = 0.0;
            PinThickness = 0.0;
            // ApplyPin is free text and is not linked to any StandardPin entry by the code shown.
            ApplyPin = string.Empty;
            Note = string.Empty;
        }
        public string Type { get; set; }
        public string Series { get; set; }
        public string Contact { get; set; }
        public double PinLength { get; set; }
        public double PinInsertLength { get; set; }
        public double MarginLength { get; set; }
        public double PinThickness { get; set; }
        public string ApplyPin { get; set; }
        public string Note { get; set; }
    }
}
