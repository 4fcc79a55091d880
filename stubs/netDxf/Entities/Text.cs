// Stand-in for netDxf 0.x (not the real library): the TEXT entity and its TextAlignment, written from the calls this project makes.
using netDxf.Tables;

namespace netDxf.Entities
{
    /// <summary>Which point of the text BasePoint is.</summary>
    public enum TextAlignment
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
        BaselineLeft,
        BaselineCenter,
        BaselineRight
    }

    /// <summary>A single line of text.</summary>
    public class Text : IEntityObject
    {
        public Text(string value, Vector3f basePoint, float height, TextStyle style)
        {
            Value = value ?? string.Empty;
            BasePoint = basePoint;
            Height = height;
            Style = style ?? new TextStyle("Standard", "txt");
            Alignment = TextAlignment.BaselineLeft;
            Color = new AciColor(AciColor.ByLayerIndex);
            Layer = new Layer("0");
        }

        public EntityType Type
        {
            get { return EntityType.Text; }
        }

        public AciColor Color { get; set; }

        public Layer Layer { get; set; }

        public string Value { get; private set; }

        public Vector3f BasePoint { get; private set; }

        public float Height { get; set; }

        public TextStyle Style { get; private set; }

        public TextAlignment Alignment { get; set; }
    }
}
