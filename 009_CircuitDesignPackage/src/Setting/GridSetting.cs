/*
 * Two settings classes, each with a default and a copy constructor. TextDecoration holds a font
 * name and an integer style. SheetSet holds sheet layout values: unit, row and column section
 * counts, paper size, starting row and column labels, grid size and frame thickness. Every
 * property is a plain get and set over a private field, with no validation.
 */
namespace CircuitDesignPackage.Setting
{
    /// <summary>
    /// 文字风格设置的包装类.
    /// </summary>
    public class TextDecoration
    {
        #region Constructors
        /// <summary>
        /// 初始化TextDecoration类的新实例.
        /// </summary>
        public TextDecoration()
        {
            FontName = "Arial";
            Style = 0;
        }

        /// <summary>
        /// 初始化TextDecoration类的新实例.
        /// </summary>
        /// <param name="td">TextDecoration的实例.</param>
        public TextDecoration(TextDecoration td)
        {
            // The copy constructor reads every field from td, so td must not be null; strings are
            // immutable, so the copy shares nothing that can change later.
            FontName = td.FontName;
            Style = td.Style;
        }
        #endregion

        #region Properties
        /// <summary>
        /// 得到或设置FontName.
        /// </summary>
        public string FontName
        {
            get { return m_FontName; }
            set { m_FontName = value; }
        }
        private string m_FontName;

        /// <summary>
        /// 得到或设置Style.
        /// </summary>
        public int Style
        {
            // Stored as a raw int; no range of values is enforced here.
            get { return m_Style; }
            set { m_Style = value; }
        }
        private int m_Style;

        #endregion
    }

    public class SheetSet
    {
        #region Constructors
        /// <summary>
        /// 初始化SheetSet类的新实例.
        /// </summary>
        public SheetSet()
        {
            // A new SheetSet is fully populated, so no property is left null: for example, an A3
            // sheet split into 8 rows by 6 columns with a grid of 2.
            Unit = 1; RowSections = 8; ColSections = 6; PaperSize = "A3";
            StartRowChar = "1"; StartColChar = "A"; GridSize = 2; FrameThickness = 5;
        }

        /// <summary>
        /// 初始化SheetSet类的新实例.
        /// </summary>
        /// <param name="ss">SheetSet的实例.</param>
        public SheetSet(SheetSet ss)
        {
            // Copies all eight values from ss, which must not be null; because every field is a
            // value type or a string, a later change to either object does not affect the other.
            Unit = ss.Unit; RowSections = ss.RowSections; ColSections = ss.ColSections; PaperSize = ss.PaperSize;
            StartRowChar = ss.StartRowChar; StartColChar = ss.StartColChar; GridSize = ss.GridSize; FrameThickness = ss.FrameThickness;
        }
        #endregion

        #region Properties
        /// <summary>
        /// 得到或设置Unit.
        /// </summary>
        public int Unit
        {
            // The setter accepts any value, and zero or negative values are stored as given.
            get 
            {
                return m_Unit; 
            }
            set 
            {
                m_Unit = value; 
            }
        }
        private int m_Unit;

        /// <summary>
        /// 得到或设置RowSections.
        /// </summary>
        public int RowSections
        {
            get
            {
                return m_RowSections;
            }
            set
            {
                m_RowSections = value;
            }
        }
        private int m_RowSections;

        /// <summary>
        /// 得到或设置ColSections.
        /// </summary>
        public int ColSections
        {
            get
            {
                return m_ColSections;
            }
            set
            {
                m_ColSections = value;
            }
        }
        private int m_ColSections;
        /// <summary>
        /// 得到或设置PaperSize.
        /// </summary>
        public string PaperSize
        {
            get
            {
                // Held as free text; nothing here checks it against known paper names.
                return m_PaperSize;
            }
            set
            {
                m_PaperSize = value;
            }
        }
        private string m_PaperSize;
        /// <summary>
        /// 得到或设置StartRowChar.
        /// </summary>
        public string StartRowChar
        {
            // The row and column start labels are strings, not chars, so they may be empty or
            // longer than one character.
            get
            {
                return m_StartRowChar;
            }
            set
            {
                m_StartRowChar = value;
            }
        }
        private string m_StartRowChar;
        /// <summary>
        /// 得到或设置StartColChar.
        /// </summary>
        public string StartColChar
        {
            get
            {
                return m_StartColChar;
            }
            set
            {
                m_StartColChar = value;
            }
        }
        private string m_StartColChar;
        /// <summary>
        /// 得到或设置GridSize.
        /// </summary>
        public double GridSize
        {
            // GridSize and FrameThickness are doubles, unlike the integer section counts.
            get
            {
                return m_GridSize;
            }
            set
            {
                m_GridSize = value;
            }
        }
        private double m_GridSize;
        /// <summary>
        /// 得到或设置FrameThickness.
        /// </summary>
        public double FrameThickness
        {
            get
            {
                return m_FrameThickness;
            }
            set
            {
                m_FrameThickness = value;
            }
        }
        private double m_FrameThickness;
        #endregion
    }
}
