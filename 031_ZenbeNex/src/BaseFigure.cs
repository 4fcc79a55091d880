/*
 * Provides the abstract base for drawable figures: it holds the stroke style, identity and
 * bounding boxes, and gives every IFigure member a default that does nothing or returns false or
 * null, so each subclass overrides only what it supports. Subclasses call SetPenProperties before
 * drawing, which pushes the stroke onto the shared ViewInfo pen. Move shifts both boxes.
 * Serialization uses MessagePack member ids 1 to 9, and JSON opt-in mode, so only members marked
 * JsonProperty are written to JSON.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ZenbeNex.Kernel;
using ZenbeNex.Resource;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace ZenbeNex
{
    [Serializable]
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class BaseFigure : IFigure, IMovable
    {
        /// <summary>
        /// Sets defaults of a white, solid, 1.2-wide stroke and zero-size boxes. Category -101
        /// matches the default GeomType. Each instance gets a fresh GUID name, so copies differ by
        /// name unless it is overwritten.
        /// </summary>
        protected BaseFigure()
        {
            this.StrokeColor = Color.White;
            this.StrokeDashStyle = DashStyle.Solid;
            this.StrokeThickness = 1.2f;  

            this.VisibleBox = new Rectangle2D(0, 0, 0, 0);
            this.FitBox = new Rectangle2D(0, 0, 0, 0);

            this.UniqueName = Guid.NewGuid().ToString();
            this.Category = -101;
            this.Order = -1;
        }

        [MessagePackMember(1)]
        [JsonProperty]
        public string UniqueName { get; set; }

        [MessagePackMember(2)]
        [JsonProperty]
        public string DashPatternName { get; set; }
       
        [MessagePackMember(3)]
        [JsonProperty]
        [XmlIgnore]
        public virtual Color StrokeColor { get; set; }

        [MessagePackMember(4)]
        [JsonProperty]
        public DashStyle StrokeDashStyle { get; set; }

        [MessagePackMember(5)]
        [JsonProperty]
        public virtual float StrokeThickness { get; set; }

        [MessagePackMember(6)]
        [JsonProperty]
        public double RotationAngle { get; set; }

        [MessagePackMember(7)]
        [JsonProperty]
        public object Tag { get; set; }

        [MessagePackMember(8)]
        [JsonProperty]
        public int Category { get; set; }

        [MessagePackMember(9)]
        [JsonProperty]
        public string DataId { get; set; }

        public virtual int GeomType { get { return -101; } }

        public virtual int PureGeomType { get { return 0; } }

        /// <summary>
        /// A null pattern leaves the pen's dash pattern untouched in SetPenProperties. Only a
        /// non-null one is converted and applied.
        /// </summary>
        public float[] DashPattern { get { return m_dashPattern; } set { m_dashPattern = value; } }
        protected float[] m_dashPattern = null;

        public int HashId
        {
            get;
            set;
        }

        public int Order { get; set; }

        [XmlIgnore]
        public IRectangle2D VisibleBox
        { 
            get; 
            set; 
        }

        [XmlIgnore]
        public IRectangle2D FitBox 
        { 
            get; 
            set; 
        }


        /// <summary>
        /// Copies only color, dash style and thickness. DashPattern, DashPatternName and the other
        /// members are left unchanged.
        /// </summary>
        public virtual void SetStrokeStyle(IFigure figure)
        {
            this.StrokeColor = figure.StrokeColor;
            this.StrokeDashStyle = figure.StrokeDashStyle;
            this.StrokeThickness = figure.StrokeThickness;
        }

        public virtual void SetStrokeStyle(PenStyle style)
        {
            this.StrokeColor = style.Color;
            this.StrokeDashStyle = style.DashStyle;
            this.StrokeThickness = style.Width;
        }

        /// <summary>
        /// Builds a new PenStyle on each read, so edits to the returned object do not change this
        /// figure. Use SetStrokeStyle to apply one.
        /// </summary>
        public virtual PenStyle StrokeStyle
        {
            get { return new PenStyle() { Color = this.StrokeColor, DashStyle = this.StrokeDashStyle, Width = this.StrokeThickness }; }
        }       


        #region Interface Implementation of IFigure

        public virtual void Draw(ViewInfo viewInfo, IViewHandler vh)
        {            
        }

        public virtual void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
        }

        public virtual void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
        }

        public virtual bool PrintDraw(ViewInfo viewInfo, IViewHandler vh)
        {
            return false;
        }

        public virtual bool ClipLineBasePrintDraw(ViewInfo vi, IViewHandler vh, ViewClipper vc, ILineSegment cacheLs)
        {
            return false;
        }

        public virtual bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            return false;
        }

        /// <summary>
        /// The default returns a point at double.MaxValue on both axes rather than null.
        /// </summary>
        public virtual PointD NearPoint(double x, double y)
        {
            return new PointD(double.MaxValue, double.MaxValue);
        }

        public virtual bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            return false;
        }

        public virtual bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            return false;
        }
       
        public virtual bool IsSameGeometry(IFigure other)
        {
            return false;
        }

        public virtual IFigure Copy()
        {
            return null;
        }

        public virtual IFigure MirrorX(double baseY)
        {
            return null;
        }

        public virtual IFigure MirrorY(double baseX)
        {
            return null;
        }

        public virtual IFigure Mirror(Axis axis, double baseValue)
        {
            return null;
        }

        public virtual IFigure Mirror(PointD s, PointD e)
        {
            return null;
        }

        public virtual IFigure ScaleAt(double factor, PointD at)
        {
            return null;
        }

        public virtual IFigure RotateAt(double angle, PointD at)
        {
            return null;
        }

        public virtual void Save(IFigure figure)
        {
        }

        /// <summary>
        /// Shifts only the two boxes. Subclasses with their own geometry must call this and then
        /// move their points.
        /// </summary>
        public virtual void Move(Vector2D delta)
        {
            this.FitBox.Move(delta);
            this.VisibleBox.Move(delta);
        }

        public virtual void SetBoundBoxes()
        {
        }

        /// <summary>
        /// Replaces only VisibleBox. FitBox keeps its old value.
        /// </summary>
        public virtual void SetBoundBoxes(IRectangle2D box)
        {
            this.VisibleBox = box;
        }

        /// <summary>
        /// Writes color, width and dash style onto viewInfo.Stroke and does not restore them, so
        /// the pen keeps this figure's style for whoever draws next.
        /// </summary>
        protected void SetPenProperties(ViewInfo viewInfo, IViewHandler vh)
        {
            viewInfo.Stroke.Color = this.StrokeColor;
            viewInfo.Stroke.Width = this.StrokeThickness;
            viewInfo.Stroke.DashStyle = this.StrokeDashStyle;

            if (m_dashPattern != null)
            {
                // m_dashPattern is passed by ref, so the conversion call can replace the stored
                // array. The adjusted result, which depends on thickness and the view handler,
                // goes to the pen.
                float[] adjustDashpattern = FigureItemUtil.ConvertToGdiDashPattern(ref m_dashPattern, StrokeThickness, vh);
                viewInfo.Stroke.DashPattern = adjustDashpattern;
            }
        }      
       

        #endregion
        /// <summary>
        /// Lets dstFigure pull state from srcFigure through its own Save. Afterwards both of dst's
        /// boxes are set from src's FitBox.
        /// </summary>
        protected void Save(IFigure srcFigure, IFigure dstFigure)
        {
            dstFigure.Save(srcFigure);
            dstFigure.FitBox.Set(srcFigure.FitBox);
            dstFigure.VisibleBox.Set(srcFigure.FitBox);
        }
    }  
}
