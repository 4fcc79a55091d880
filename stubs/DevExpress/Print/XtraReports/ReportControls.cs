// Stand-in for DevExpress.XtraReports.UI (not the real library): report controls (labels, tables, rows,
// cells) and bands with the layout properties the report designer files set, written from the calls
// this project makes.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public enum MultiColumnMode
    {
        None,
        UseColumnCount,
        UseColumnWidth
    }

    public partial class StylePriority
    {
        public bool UseTextAlignment { get; set; } = true;

        public bool UseFont { get; set; } = true;

        public bool UseBorders { get; set; } = true;
    }

    public partial class MultiColumn
    {
        public MultiColumnMode Mode { get; set; }
    }

    /// <summary>Base of report elements; font, borders and text alignment not set here come from the parent.</summary>
    public partial class XRControl : Component
    {
        private Font font;
        private BorderSide? borders;
        private TextAlignment? textAlignment;

        public XRControl()
        {
            Controls = new XRControlCollection(this);
        }

        public string Name { get; set; }

        public virtual string Text { get; set; } = string.Empty;

        internal XRControl Parent { get; set; }

        public XRControlCollection Controls { get; }

        public StylePriority StylePriority { get; } = new StylePriority();

        public PaddingInfo Padding { get; set; }

        public PointFloat LocationFloat { get; set; }

        public virtual SizeF SizeF { get; set; }

        public float HeightF
        {
            get { return SizeF.Height; }
            set { SizeF = new SizeF(SizeF.Width, value); }
        }

        public Font Font
        {
            get { return font ?? Parent?.Font ?? DefaultFont; }
            set { font = value; }
        }

        public BorderSide Borders
        {
            get { return borders ?? Parent?.Borders ?? BorderSide.None; }
            set { borders = value; }
        }

        public TextAlignment TextAlignment
        {
            get { return textAlignment ?? Parent?.TextAlignment ?? TextAlignment.TopLeft; }
            set { textAlignment = value; }
        }

        internal static readonly Font DefaultFont = new Font("Times New Roman", 9.75f);
    }

    public partial class XRControlCollection : Collection<XRControl>
    {
        private readonly XRControl owner;

        internal XRControlCollection(XRControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(XRControl[] controls)
        {
            foreach (XRControl control in controls) Add(control);
        }

        protected override void InsertItem(int index, XRControl item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    public partial class XRLabel : XRControl
    {
    }

    public partial class XRTableCell : XRControl
    {
        private float? width;

        /// <summary>Relative width of the cell within its row.</summary>
        public double Weight { get; set; } = 1;

        /// <summary>Number of rows the cell covers downwards.</summary>
        public int RowSpan { get; set; } = 1;

        internal XRTableRow Row
        {
            get { return Parent as XRTableRow; }
        }

        /// <summary>Width in report units: set directly, or the cell's weighted share of the table width.</summary>
        public float Width
        {
            get
            {
                if (width.HasValue) return width.Value;
                XRTableRow row = Row;
                XRTable table = row == null ? null : row.Table;
                if (table == null) return 0;
                double total = row.Cells.Sum(c => c.Weight);
                return total <= 0 ? 0 : (float)(table.SizeF.Width * Weight / total);
            }
            set { width = value; }
        }

        internal bool HasWidth
        {
            get { return width.HasValue; }
        }
    }

    public partial class XRTableCellCollection : Collection<XRTableCell>
    {
        private readonly XRTableRow owner;

        internal XRTableCellCollection(XRTableRow owner)
        {
            this.owner = owner;
        }

        public void AddRange(XRTableCell[] cells)
        {
            foreach (XRTableCell cell in cells) Add(cell);
        }

        protected override void InsertItem(int index, XRTableCell item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    public partial class XRTableRow : XRControl
    {
        public XRTableRow()
        {
            Cells = new XRTableCellCollection(this);
        }

        public XRTableCellCollection Cells { get; }

        /// <summary>Relative height of the row within its table.</summary>
        public double Weight { get; set; } = 1;

        internal XRTable Table
        {
            get { return Parent as XRTable; }
        }
    }

    public partial class XRTableRowCollection : Collection<XRTableRow>
    {
        private readonly XRTable owner;

        internal XRTableRowCollection(XRTable owner)
        {
            this.owner = owner;
        }

        public void AddRange(XRTableRow[] rows)
        {
            foreach (XRTableRow row in rows) Add(row);
        }

        protected override void InsertItem(int index, XRTableRow item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    public partial class XRTable : XRControl, ISupportInitialize
    {
        private SizeF size;

        public XRTable()
        {
            Rows = new XRTableRowCollection(this);
        }

        public XRTableRowCollection Rows { get; }

        /// <summary>Height of one unit of row weight, fixed when the table's size is set.</summary>
        internal float RowUnitHeight { get; private set; } = 25f;

        public override SizeF SizeF
        {
            get { return size; }
            set
            {
                size = value;
                double weights = Rows.Sum(r => r.Weight);
                if (weights > 0) RowUnitHeight = (float)(value.Height / weights);
            }
        }

        /// <summary>
        /// BeginInit and EndInit are empty in this stub. In XtraReports they bracket the designer's
        /// property settings so the table's layout is updated once they are done.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public partial class Band : XRControl
    {
    }

    public partial class DetailBand : Band
    {
        public MultiColumn MultiColumn { get; } = new MultiColumn();
    }

    public partial class TopMarginBand : Band
    {
    }

    public partial class BottomMarginBand : Band
    {
    }

    public partial class ReportHeaderBand : Band
    {
    }

    public partial class PageFooterBand : Band
    {
    }

    public partial class GroupHeaderBand : Band
    {
        /// <summary>Prints the band again at the top of each page its group continues on.</summary>
        public bool RepeatEveryPage { get; set; }
    }

    public partial class DetailReportBand : Band
    {
        public DetailReportBand()
        {
            Bands = new BandCollection(this);
        }

        public BandCollection Bands { get; }

        /// <summary>Order among the report's detail reports.</summary>
        public int Level { get; set; }
    }

    public partial class BandCollection : Collection<Band>
    {
        private readonly XRControl owner;

        internal BandCollection(XRControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(Band[] bands)
        {
            foreach (Band band in bands) Add(band);
        }

        protected override void InsertItem(int index, Band item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }
}
