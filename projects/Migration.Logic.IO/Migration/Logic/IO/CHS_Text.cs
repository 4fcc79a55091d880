// Written from its callers (CHS_Convertor.GetTextInfo and the Get*TextInfo readers, CHS_AttrTextConvertor,
// CHS_ConductorConvertor, CHS_SpliceConvertor, CHS_PropertiedTextConverter and CHSXml.cs, whose CHS_AttributeText,
// CHS_CompositeText and CHS_PropertyText derive from it): no file of the tree held these classes.
using System.Drawing;

namespace Migration.Logic.IO
{
    /// <summary>
    /// A text of a CHS diagram as read from its XML attributes: position and height (already
    /// multiplied by the diagram scale), rotation in degrees, font, alignment and the text itself.
    /// </summary>
    public class CHS_Text
    {
        public CHS_Text()
        {
            Text = "";
            FontName = "";
            Visibility = true;
            HoriAlign = CHS_TextHorizontalAlign.Left;
            VertAlign = CHS_TextVerticalAlign.Bottom;
            BackColor = Color.Empty;
        }

        public string Text { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Rotation { get; set; }
        public double Height { get; set; }
        public string FontName { get; set; }
        public CHS_TextHorizontalAlign HoriAlign { get; set; }
        public CHS_TextVerticalAlign VertAlign { get; set; }

        /// <summary>Whether the text turns over to stay readable when rotated upside down.</summary>
        public bool AutoFlip { get; set; }

        /// <summary>Whether X and Y are relative to the owner (a conductor segment) rather than absolute.</summary>
        public bool ReCenter { get; set; }

        public bool Visibility { get; set; }

        /// <summary>Background of the text (Color.Empty when it has none).</summary>
        public Color BackColor { get; set; }

        /// <summary>
        /// The matrix of the owner the text belongs to, which places X and Y; null when X and Y
        /// are already final coordinates.
        /// </summary>
        public CHS_Matrix AppliedMatrix { get; set; }
    }

    /// <summary>
    /// A text block of a conductor whose content may come from the "blocktext" attribute
    /// (several lines).
    /// </summary>
    public class CHS_BlockText : CHS_Text
    {
    }

    /// <summary>
    /// The text of a property shown in a field of its owner (a splice or another propertied
    /// graphic): the field size (ParamW x ParamH) inside the bounds, the owner's matrix and
    /// direction (the owner's matrix is AppliedMatrix), which place and turn the text
    /// with its owner.
    /// </summary>
    public class CHS_PropertiedText : CHS_PropertyText
    {
        public CHS_PropertiedText()
        {
            OwnerDirection = CHS_Direction.None;
        }

        public double ParamW { get; set; }
        public double ParamH { get; set; }
        public double BoundsWidth { get; set; }
        public double BoundsHeight { get; set; }

        public CHS_Direction OwnerDirection { get; set; }
    }
}
