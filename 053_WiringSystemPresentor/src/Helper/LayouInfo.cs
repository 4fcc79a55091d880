/*
 * Plain data holders for layout, tooling and code records. Each constructor without arguments sets
 * every string property to an empty string and every number or flag to zero or false, so fresh
 * instances carry no null strings. Layoutinfo is the only class that can be duplicated, through a
 * copy constructor that Copy wraps. The other classes only hold values that their callers set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lemonade.Mathmatics;
using ZenbeNex;
// using Lemonade.Relation; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using WiringSystem.Model;
using System.Xml.Serialization;
using DevExpress.XtraGrid;
using Lemonade.Core;
// using ZenbeNex.PresentationModel; (no file declares this namespace)
using DevExpress.XtraGrid.Columns;
// using DXSpreadSheet.myForm.Presentor; (no file declares this namespace)
using DevExpress.XtraGrid.Views.Grid;
using WiringSystem.Model.Topology;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Parts;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Utility.Triangulaiton; (no file declares this namespace)
// using WiringSystem.Presentor.Export; (no file declares this namespace)
using DevExpress.XtraSpreadsheet;
using WiringSystem.Presentor.Helper;
using DevExpress.XtraPrinting;
using MongoDB.Bson.Serialization.Attributes;

namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// Layout and tapping settings tied to a Segment. They cover length and angle as integers, a
    /// base tape and tapping method, three numbered material, diameter and option slots, a separate
    /// general Option, and a colour.
    /// </summary>
    public class Layoutinfo
    {
        public Layoutinfo()
        {
            // The defaults give Segment a new instance rather than null, and set Color to
            // default(Color), which equals Color.Empty.
            this.LayoutLength = 0;
            this.LayoutAngle = 0;
            this.LayoutBaseTape = "";
            this.TappingMethod = "";
            this.Tapping1Material = "";
            this.Tapping2Material = "";
            this.Tapping3Material = "";
            this.Diameter1 = 0;
            this.Diameter2 = 0;
            this.Diameter3 = 0;
            this.Option1 = "";
            this.Option2 = "";
            this.Option3 = "";
            this.Option = "";
            this.Segment = new WiringSystem.Model.Topology.Segment();
            this.Color = default(System.Drawing.Color);
        }

        /// <summary>
        /// Copies each property by assignment. Strings are immutable and Color is a struct, so
        /// those copies are independent. Segment is assigned rather than rebuilt, so if Segment is
        /// a reference type, both instances refer to the same object. A null loi throws
        /// NullReferenceException on the first property read.
        /// </summary>
        public Layoutinfo(Layoutinfo loi)
        {
            this.LayoutLength = loi.LayoutLength;
            this.LayoutAngle = loi.LayoutAngle;
            this.LayoutBaseTape = loi.LayoutBaseTape;
            this.TappingMethod = loi.TappingMethod;
            this.Tapping1Material = loi.Tapping1Material;
            this.Tapping2Material = loi.Tapping2Material;
            this.Tapping3Material = loi.Tapping3Material;
            this.Diameter1 = loi.Diameter1;
            this.Diameter2 = loi.Diameter2;
            this.Diameter3 = loi.Diameter3;
            this.Option1 = loi.Option1;
            this.Option2 = loi.Option2;
            this.Option3 = loi.Option3;
            this.Option = loi.Option;

            this.Segment = loi.Segment;

            this.Color = loi.Color;
        }

        /// <summary>
        /// Returns a new instance through the copy constructor, with the same sharing of Segment
        /// described there.
        /// </summary>
        public Layoutinfo Copy()
        {
            Layoutinfo loi = new Layoutinfo(this);
            return loi;
        }

        public int LayoutLength { get; set; }
        public int LayoutAngle { get; set; }
        public string LayoutBaseTape { get; set; }
        public string TappingMethod { get; set; }
        public string Tapping1Material { get; set; }
        public string Tapping2Material { get; set; }
        public string Tapping3Material { get; set; }
        /// <summary>
        /// Diameter1 to Diameter3 are doubles, unlike the integer LayoutLength and LayoutAngle.
        /// They are numbered in parallel with the three material and option slots.
        /// </summary>
        public Double Diameter1 { get; set; }
        public Double Diameter2 { get; set; }
        public Double Diameter3 { get; set; }
        public string Option1 { get; set; }
        public string Option2 { get; set; }
        public string Option3 { get; set; }
        /// <summary>
        /// Option is separate from Option1 to Option3, and it is reset and copied on its own.
        /// </summary>
        public string Option { get; set; }
        public WiringSystem.Model.Topology.Segment Segment { get; set; }
        public System.Drawing.Color Color { get; set; }
    }

    /// <summary>
    /// Record of one tooling entry. It holds identifying and descriptive text fields, apply fields
    /// for each part kind stored as strings, two integer quantities, a dictionary of AssignmentInfo
    /// and a JigSpecification.
    /// </summary>
    public class ToolingList
    {
        public ToolingList()
        {
            this.Id = string.Empty;
            this.Type = string.Empty;
            this.JigNumber = string.Empty;
            this.LocationNmae = string.Empty;
            this.PartName = string.Empty;
            this.Color = string.Empty;
            this.InternalNumber = string.Empty;
            this.ManufacturerNumber = string.Empty;
            this.RetainerApply = string.Empty;
            this.ClipApply = string.Empty;
            this.LeverApply = string.Empty;
            this.CoverApply = string.Empty;
            this.CapApply = string.Empty;
            this.EtcApply = string.Empty;
            this.Shortbar = string.Empty;
            this.CPA = string.Empty;
            this.Otherinformation = string.Empty;
            this.Tap025 = string.Empty;
            this.ConnectorDirection = string.Empty;
            this.Remark = string.Empty;
            this.OrderQuantity = 0;
            this.SumofNumber = 0;
            this.SeriesName = string.Empty;
            this.SHJigName = string.Empty;

            // AssignmentInfos starts as an empty dictionary with the default case-sensitive
            // ordinal string comparer. Keys that differ only in case are kept apart, and a second
            // Add with the same key throws.
            this.AssignmentInfos = new Dictionary<string, AssignmentInfo>();

            // JigSpecification is created here, so a new instance never holds a null
            // specification.
            this.JigSpecification = new JigSpecification();

            this.HoldDirection = string.Empty;
        }

        public string Id { get; set; }
        public string Type { get; set; }
        public string JigNumber { get; set; }
        public string LocationNmae { get; set; }
        public string PartName { get; set; }
        public string Color { get; set; }
        public string InternalNumber { get; set; }
        public string ManufacturerNumber { get; set; }

        public string SeriesName { get; set; }

        public string RetainerApply { get; set; }
        public string ClipApply { get; set; }
        public string LeverApply { get; set; }
        public string CoverApply { get; set; }
        public string CapApply { get; set; }
        public string EtcApply { get; set; }
        public string Shortbar { get; set; }
        public string CPA { get; set; }
        public string Otherinformation { get; set; }
        public string Tap025 { get; set; }
        public string ConnectorDirection { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// OrderQuantity and SumofNumber are the only numeric members, and both start at zero;
        /// nothing in this class links one to the other.
        /// </summary>
        public int OrderQuantity { get; set; }
        public int SumofNumber { get; set; }
        public string SHJigName { get; set; }

        public Dictionary<string, AssignmentInfo> AssignmentInfos { get; set; }

        public JigSpecification JigSpecification { get; set; }

        public string HoldDirection { get; set; }
    }

    /// <summary>
    /// Counts and flags for one tooling row: four text identifiers, three booleans plus a short-bar
    /// part number, and fourteen integer counters from RET to ETC.
    /// </summary>
    public class ToolingListXlsx
    {
        public ToolingListXlsx()
        {
            this.JIGNo = "";
            this.LocationName = "";
            this.InternalNumber = "";
            this.ManufacturerNumber = "";
            // All three flags start false. ShortbarPartNumber is a separate string that is set
            // independently of isShortbar.
            this.isUnity = false;
            this.isShortbar = false;
            this.ShortbarPartNumber = "";
            this.is2Mode = false;
            // Every counter starts at zero, so a counter that is never assigned reads as zero.
            this.RET = 0;
            this.BLK = 0;
            this.BAL = 0;
            this.CPA = 0;
            this.JNT = 0;
            this.LEV = 0;
            this.COV = 0;
            this.CLP = 0;
            this.COL = 0;
            this.CAP = 0;
            this.KEY = 0;
            this.GRM = 0;
            this.BND = 0;
            this.ETC = 0;
        }

        public string JIGNo { get; set; }
        public string LocationName { get; set; }
        public string InternalNumber { get; set; }
        public string ManufacturerNumber { get; set; }

        public bool isUnity { get; set; }
        public bool isShortbar { get; set; }
        public string ShortbarPartNumber { get; set; }
        public bool is2Mode { get; set; }
        public int RET { get; set; }
        public int BLK { get; set; }
        public int BAL { get; set; }
        /// <summary>
        /// CPA here is an int, whereas ToolingList.CPA is a string, so values need a conversion to
        /// pass between the two.
        /// </summary>
        public int CPA { get; set; }
        public int JNT { get; set; }
        public int LEV { get; set; }
        public int COV { get; set; }
        public int CLP { get; set; }
        public int COL { get; set; }
        public int CAP { get; set; }
        public int KEY { get; set; }
        public int GRM { get; set; }
        public int BND { get; set; }
        public int ETC { get; set; }
    }

    /// <summary>
    /// Three text fields that default to empty strings. EOdate is held as text, so this class
    /// applies no date format or parsing.
    /// </summary>
    public class ALCcode
    {
        public ALCcode()
        {
            this.ALC = "";
            this.EO = "";
            this.EOdate = "";
        }

        public string ALC { get; set; }
        public string EO { get; set; }
        public string EOdate { get; set; }
    }
}
