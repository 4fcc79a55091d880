/*
 * Holds the drawing settings for one component: its id, a connector flag, line and fill colors,
 * line width, dash style, font, figure and arrow settings. The default constructor gives neutral
 * values, and the copy constructor duplicates another instance, building its own font object and
 * copying the figure through its Copy method. GetFontStyle answers whether the font's style
 * contains a given flag.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex;
using CircuitDesignPresentor.Util;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    public class GraphicInfo
    {
        private string uniquename; // id
        private bool type=false; // 커넥터와 연관없는 컴포넌트인경우 false

        private Color color; // 선 색상
        private Color fillColor;

        private float size;
        private DashStyle dashstyle;
        private TextFontInfo font;
        private IFigure figure;

        /// <summary>
        /// 컴포넌트의 UniqueName.
        /// </summary>
        public string UniqueName
        {
            get { return uniquename; }
            set { uniquename = value; }
        }

        public bool Type
        { get { return type; } set { type = value; } }

        /// <summary>
        /// 도형의 선, 텍스트 색상.
        /// </summary>
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// 도형의 채움 색상.
        /// </summary>
        public Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        /// <summary>
        /// 도형의 선 크기.
        /// </summary>
        public float Size
        {
            get { return size; }
            set { size = value; }
        }

        public DashStyle Dashstyle
        { get { return dashstyle; } set { dashstyle = value; } }

        public TextFontInfo Font
        { get { return font; } set { font = value; } }

        public IFigure Figure
        { get { return figure; } set { figure = value; } }

        public Color ArrowColor { get; set; }
        public float ArrowSize { get; set; }

        /// <summary>
        /// 생성자.
        /// </summary>
        public GraphicInfo()
        {
            this.UniqueName = string.Empty;
            this.Type = false;
            this.Color = Color.Empty;
            this.FillColor = Color.Empty;
            this.Size = 0f;
            this.Dashstyle = DashStyle.Solid;
            // Font is never null after this constructor, so GetFontStyle can read it directly.
            this.Font = new TextFontInfo();
            this.Figure = null;
        }

        /// <summary>
        /// 복사 생성자.
        /// </summary>
        /// <param name="p">복사대상.</param>
        public GraphicInfo(GraphicInfo p)
        {
            this.UniqueName = p.UniqueName;
            this.Type = p.Type;
            this.Color = p.Color;
            this.FillColor = p.FillColor;
            this.Size = p.Size;
            this.Dashstyle = p.Dashstyle;
            // A new font object is built, so the two instances never share one.
            this.Font = new TextFontInfo(p.Font);
            this.ArrowColor = p.ArrowColor;
            this.ArrowSize = p.ArrowSize;

            // The figure is copied only when the source has one; otherwise Figure keeps its null
            // default.
            if ((object)p.Figure != null) this.Figure = p.Figure.Copy();

        }

        public bool GetFontStyle(FontStyle fs)
        {
            // The result is exactly what GUIUtil.ExistStyle reports for the current font style and
            // fs.
            if (GUIUtil.ExistStyle(this.Font.FontStyle, fs)) return true;
            else return false;
        }
    }
}
