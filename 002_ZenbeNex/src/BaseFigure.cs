/*
 * Holds the shared state of a drawable figure (name, stroke colour, dash style, thickness,
 * rotation, tag, category, data id, bounding boxes) and gives default, mostly empty behaviour that
 * concrete figures override. The constructor fills in defaults and creates both bounding boxes,
 * which Move and Save later change in place. Stroke values are set from another figure or a
 * PenStyle and later copied onto the view's pen by SetPenProperties before drawing. The base
 * geometry, hit-test and copy methods return false, null or do nothing.
 */
using Lemonade.Mathmatics;
using System;
using System.Drawing;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using System.Windows.Forms;
using System.Xml.Serialization;
using Newtonsoft.Json;
using MsgPack.Serialization;
namespace ZenbeNex
{
	/// <summary>
	/// With OptIn, Json.NET writes only members marked JsonProperty, so GeomType, DashPattern,
	/// HashId, Order and both boxes are left out of JSON.
	/// </summary>
	[JsonObject(MemberSerialization = MemberSerialization.OptIn),Serializable()]
	public abstract class BaseFigure : IFigure, IMovable
	{
		#region jason serialization
		/// <summary>
		/// Passed by ref to the dash-pattern converter, so that call is able to replace the stored
		/// array.
		/// </summary>
		protected float[] m_dashPattern;
		private string m_uniqueName;
		private string m_dashPatternName;
		private Color m_strokeColor;
		private System.Drawing.Drawing2D.DashStyle m_strokeDashStyle;
		private float m_strokeThickness;
		private double m_rotationAngle;
		private object m_tag;
		private int m_category;
		private string m_dataId;

		/// <summary>
		/// Both boxes are created here so Move and Save can work on them without a null check.
		/// </summary>
		protected BaseFigure()
		{
			StrokeColor = Color.White;
			StrokeDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			StrokeThickness = 1.2f;
			VisibleBox = new Rectangle2D(0d, 0d, 0d, 0d);
			FitBox = new Rectangle2D(0d, 0d, 0d, 0d);
			// Each new instance gets its own GUID string, so two figures share a name only if
			// UniqueName is set by hand.
			UniqueName = Guid.NewGuid().ToString();
			Category = -101;
			Order = -1;
		}

		[MessagePackMember(1),JsonProperty()]
		public string UniqueName
		{
			get { return m_uniqueName; }
			set { m_uniqueName = value; }
		}

		[MessagePackMember( 2),JsonProperty()]
		public string DashPatternName
		{
			get { return m_dashPatternName; }
			set { m_dashPatternName = value; }
		}

		/// <summary>
		/// XmlIgnore only affects XmlSerializer; JSON and MessagePack still carry the colour.
		/// </summary>
		[MessagePackMember( 3),JsonProperty(),XmlIgnore]
		public virtual Color StrokeColor
		{
			get { return m_strokeColor; }
			set { m_strokeColor = value; }
		}

		[MessagePackMember( 4),JsonProperty()]
		public System.Drawing.Drawing2D.DashStyle StrokeDashStyle
		{
			get { return m_strokeDashStyle; }
			set { m_strokeDashStyle = value; }
		}

		[MessagePackMember( 5),JsonProperty()]
		public virtual float StrokeThickness
		{
			get { return m_strokeThickness; }
			set { m_strokeThickness = value; }
		}

		[MessagePackMember( 6),JsonProperty()]
		public double RotationAngle
		{
			get { return m_rotationAngle; }
			set { m_rotationAngle = value; }
		}

		[MessagePackMember( 7),JsonProperty()]
		public object Tag
		{
			get { return m_tag; }
			set { m_tag = value; }
		}

		[MessagePackMember( 8)]
		[JsonProperty()]
		public int Category
		{
			get { return m_category; }
			set { m_category = value; }
		}

		[MessagePackMember(9)]
		[JsonProperty()]
		public string DataId
		{
			get { return m_dataId; }
			set { m_dataId = value; }
		}

		#endregion
		
		/// <summary>
		/// Base value, returned by any figure type that does not override it.
		/// </summary>
		public virtual int GeomType
		{
			get { return -101; }
		}

		public virtual int PureGeomType
		{
			get { return 0; }
		}
		public float[] DashPattern
		{
			get { return m_dashPattern; }
			set { m_dashPattern = value; }
		}

		public int HashId
		{
			get { return m_hashId; }
			set { m_hashId = value; }
		}
		private int m_hashId;

		public int Order
		{
			get { return m_order; }
			set { m_order = value; }
		}
		private int m_order;

        [XmlIgnore]
		public IRectangle2D VisibleBox
		{
			get { return m_visibleBox; }
			set { m_visibleBox = value; }
		}
		 private IRectangle2D m_visibleBox;
        
        [XmlIgnore]
		public IRectangle2D FitBox
		{
			get { return m_fitBox; }
			set { m_fitBox = value; }
		}
		private IRectangle2D m_fitBox;

		//------ support user-defined Pen Style -----------------------
		public virtual void SetStrokeStyle( IFigure figure)
		{
			StrokeColor = figure.StrokeColor;
			StrokeDashStyle = figure.StrokeDashStyle;
			StrokeThickness = figure.StrokeThickness;
		}
		//set PenStyle
		public virtual void SetStrokeStyle( PenStyle style)
		{
			StrokeColor = style.Color;
			StrokeDashStyle = style.DashStyle;
			StrokeThickness = style.Width;
		}
		//get PenStyle
        public virtual PenStyle StrokeStyle
		{ get{
			   PenStyle style = new PenStyle();
			   style.Color = StrokeColor;
			   style.DashStyle = StrokeDashStyle;
			   style.Width = StrokeThickness;
			   return style;
			   }
		}

		//========Draw===============================
		public virtual void Draw(ViewInfo viewInfo,IViewHandler vh)
		{ }

		// Highlight the path of the figure and fill the highlight
		public virtual void HighlightDraw(Graphics gfx,IViewHandler vh,System.Drawing.Pen pen,System.Drawing.Brush brush)
		{}

		public virtual void HitTestDraw(Graphics gfx,IViewHandler vh,System.Drawing.Pen pen,System.Drawing.Brush brush)
		{}

		public virtual bool PrintDraw(ViewInfo viewInfo,IViewHandler vh)
		{ return false; }

		public virtual bool ClipLineBasePrintDraw(ViewInfo vi,IViewHandler vh,ViewClipper vc, ILineSegment cacheLs)
		{ return false; }
		
		public virtual bool IsPointInSnapRectangle(IRectangle2D rect, ref double x,ref double y, ref SnapPointCategory snapCatg)
		{ return false; }
		
		/// <summary>
		/// Base default is a point at double.MaxValue on both axes, not a point on the figure.
		/// </summary>
		public virtual PointD NearPoint(double x,double y)
		{ return new PointD(double.MaxValue,double.MaxValue);}

		//===========HitTest ==================================
		public virtual bool HitTest(IHitTestInfo hitInfo,IViewHandler vh)
		{ return false; }

		public virtual bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
		{ return false;}
		
		//====  Copy ===============================
		public virtual bool IsSameGeometry(IFigure other)
		{ return false; }
		/// <summary>
		/// The base copy and transform methods all return null, so only overriding figures give a
		/// result.
		/// </summary>
		public virtual IFigure Copy()
		{ return null;}
		public virtual IFigure MirrorX(double baseY)
		{	return null;  }
		public virtual IFigure MirrorY(double baseX)
		{	return null; 	}
		public virtual IFigure Mirror(Axis axis, double baseValue)
		{	return null;}
		public virtual IFigure Mirror(PointD s, PointD e)
		{	return null;}
		public virtual IFigure ScaleAt(double factor, PointD at)
		{ return null; }
		public virtual IFigure RotateAt(double angle, PointD  at)
		{ return null; }
		//用于undo,redo
		public virtual void Save(IFigure figure)
		{ }
		
		/// <summary>
		/// Only the two boxes are shifted, in place; other coordinates a subclass holds stay put
		/// unless it overrides this.
		/// </summary>
		public virtual void Move( Vector2D delta)
		{
			FitBox.Move(delta);
			VisibleBox.Move(delta);
		}
		public virtual void SetBoundBoxes()
		{ }

		/// <summary>
		/// Replaces VisibleBox with the given object itself, leaving FitBox as it was; a later Move
		/// then shifts the caller's rectangle too.
		/// </summary>
		public virtual void SetBoundBoxes(IRectangle2D box)
		{
			VisibleBox = box;
		}
		// SetPenProperties 用于实现StrokeDashStyle， StrokeColor， StrokeWidth属性以及
		// Dash模式
		protected void SetPenProperties(ViewInfo viewInfo,IViewHandler vh)
		{
			// Sets the three stroke values every time, but sets DashPattern only when the figure
			// has a custom pattern.
			viewInfo.Stroke.Color     = StrokeColor;
			viewInfo.Stroke.Width     = StrokeThickness;
			viewInfo.Stroke.DashStyle = StrokeDashStyle;
			if (m_dashPattern != null)
			{
				// The stored pattern is scaled by the stroke thickness and the view handler to get
				// the GDI pattern.
				float[] p = FigureItemUtil.ConvertToGdiDashPattern(ref m_dashPattern, StrokeThickness,vh);
				viewInfo.Stroke.DashPattern = p;
			}
		}
        
		//save and recover 
		protected void Save(IFigure srcFigure, IFigure dstFigure)
		{
			// dstFigure.Save runs first, then both boxes are copied with Set into dstFigure's own
			// rectangles, so the box values from srcFigure win over anything Save wrote.
			dstFigure.Save(srcFigure);
			dstFigure.FitBox.Set(srcFigure.FitBox);
			dstFigure.VisibleBox.Set(srcFigure.VisibleBox);
		}
	}
}
