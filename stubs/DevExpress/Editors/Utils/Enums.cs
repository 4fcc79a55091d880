// Stand-in for DevExpress.Utils (not the real library): the shared enumerations, written from the calls this project makes.
namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public enum HKeyPrefix { Default, None, Show, Hide }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

    public enum ToolTipIconSize { Small, Large }

    public enum ToolTipLocation { Default, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom }

    public enum ToolTipAnchor { Default, Cursor, Object }

    public enum ToolTipType { Default, Standard, SuperTip, Flyout }

    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused, DoubleClick }

    public enum GroupElementLocation { Default, BeforeText, AfterText }

    public enum Locations { Default, Left, Top, Right, Bottom }
}
