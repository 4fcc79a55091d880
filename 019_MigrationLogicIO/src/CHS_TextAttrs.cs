/*
 * Holds the attribute names read from text elements and the alignment words those attributes are
 * compared against.
 */
namespace Migration.Logic.IO
{
    /// <summary>
    /// Names and values of text attributes.
    /// </summary>
    public class CHS_TextAttrs
    {        
        /// <summary>
        /// Every member is static, so an instance created here has no state of its own.
        /// </summary>
        public CHS_TextAttrs() { }

        public static readonly string ReCenter = "recenter";

        public static readonly string AutoFlip = "autoflip";

        public static readonly string HorizontalAdjustment = "hjust";

        public static readonly string VerticalAdjustment = "vjust";

        public static readonly string Font ="font";

        public static readonly string ParamWidth = "paraW";

        public static readonly string ParamHeight = "paraH";

        public static readonly string BoundsWidth = "boundswidth";

        public static readonly string BoundsHeight = "boundsheight";

        public static readonly string Value = "val";

        public static readonly string NameReference = "nameref";

        public static readonly string PropertyName = "propname";

        public static readonly string Visibility = "visibility";

        public static readonly string BlockText = "blocktext";

        /// <summary>
        /// Horizontal alignment words checked by CHS_XmlHelper.TextHoriAlign; any hjust value other
        /// than left or middle maps to Right.
        /// </summary>
        public static readonly string AlignLeft = "left";

        public static readonly string AlignMiddle = "middle";

        public static readonly string AlignRight = "right";

        /// <summary>
        /// Vertical alignment words checked by CHS_XmlHelper.TextVertAlign; any vjust value other
        /// than top or center maps to Bottom.
        /// </summary>
        public static readonly string AlignTop = "top";

        public static readonly string AlignCenter = "center";

        public static readonly string AlignBottom = "bottom";
    }
    
}
