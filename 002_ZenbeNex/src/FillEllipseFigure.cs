/*
 * Represents an ellipse that its base EllipseFigure outlines and that is filled with FillColor
 * through one SolidBrush, whose colour is refreshed before each draw. Hit testing checks the world
 * point against the rotated ellipse, so a click anywhere inside counts. Copy, Mirror, ScaleAt and
 * RotateAt each build a new FillEllipseFigure from the transformed centre, axes and angle. Each
 * then calls SetStrokeStyle, which carries over the stroke settings and the fill colour. FillColor
 * is written under MessagePack key 14 and to JSON, and XML serialization skips it.
 */
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;

using MsgPack.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

using Lemonade.Mathmatics;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;

namespace ZenbeNex
{
	/// <summary>
	/// With opt-in JSON, only members marked JsonProperty, such as FillColor, are written.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class FillEllipseFigure : EllipseFigure, IFillFigure
	{
		private readonly System.Drawing.SolidBrush m_fillBrush;

		public FillEllipseFigure(double cx, double cy, double major, double minor, double rotateAngle, System.Drawing.Color fillColor)
			: base(cx, cy, major, minor, rotateAngle)
		{
			Category = FigureCategory.FillEllipse;
			FillColor = fillColor;
			m_fillBrush = GraphicsFactory.GetSolidBrush("FillEllipseBrush");
			m_fillBrush.Color = FillColor;
		}

		public FillEllipseFigure(double cx, double cy, double major, double minor, System.Drawing.Color fillColor)
			: this(cx, cy, major, minor, 0, fillColor)
		{ }

		public FillEllipseFigure(IEllipse e, System.Drawing.Color fillColor)
			: this(e.CenterX, e.CenterY, e.Major, e.Minor, e.RotationAngle, fillColor)
		{ }

		public FillEllipseFigure()
		{
			Category = FigureCategory.FillEllipse;

			m_fillBrush = GraphicsFactory.GetSolidBrush("FillEllipseBrush");

			// FillColor still holds its default value here; Draw sets the brush colour again from
			// FillColor on each call.
			m_fillBrush.Color = FillColor;
		}

		public override void Draw(ViewInfo viewInfo, IViewHandler vh)
		{
			base.Draw(viewInfo, vh);

			// The colour is set again on every draw because FillColor has a public setter and may
			// change after construction.
			m_fillBrush.Color = FillColor;
			DrawFillEllipse(viewInfo.RenderGraphics, vh, m_fillBrush);
		}

		public override void HighlightDraw(System.Drawing.Graphics gfx, IViewHandler vh, System.Drawing.Pen pen, System.Drawing.Brush brush)
		{
			base.HighlightDraw(gfx, vh, pen, brush);
		}

		public override void HitTestDraw(System.Drawing.Graphics gfx, IViewHandler vh, System.Drawing.Pen pen, System.Drawing.Brush brush)
		{
			// Hit-test drawing fills the area with the caller's brush and draws no outline.
			DrawFillEllipse(gfx, vh, brush);
		}

		public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
		{
			double x = hitInfo.WorldPointX;
			double y = hitInfo.WorldPointY;

			bool b = GeometryUtil.IsPointInEllipse(x, y, CenterX, CenterY, Major, Minor, MathUtil.DegreeToRadian(RotationAngle));
			return b;
		}

		public override IFigure Copy()
		{
			FillEllipseFigure f = new FillEllipseFigure(CenterX, CenterY, Major, Minor, RotationAngle, FillColor);
			f.Category = Category;
			f.SetStrokeStyle(this);
			return f;
		}

		public override IFigure MirrorX(double baseY)
		{
			return Mirror(Axis.X, baseY);
		}

		public override IFigure MirrorY(double baseX)
		{
			return Mirror(Axis.Y, baseX);
		}

		public override IFigure Mirror(Axis axis, double baseValue)
		{
			double ptX = 0.0;
			double ptY = 0.0;
			double angle = MathUtil.DegreeToRadian(RotationAngle);
			double x = CenterX;
			double y = CenterY;
			double rx = Major;
			double ry = Minor;

			// A point on the ellipse at the zero angle is mirrored together with the centre. The
			// direction from the mirrored centre to the mirrored point gives the new rotation, and
			// both axes stay unchanged.
			GeometryUtil.GetEllipsePoint(x, y, rx, ry, angle, UnitAngle.Degree0ToRadian, ref ptX, ref ptY);
			PointD vecPt = new PointD(ptX, ptY);

			PointD[] points = new PointD[2] { new PointD(CenterX, CenterY), vecPt };
			PointD[] flipPoints = (axis == Axis.X) ? GeometryUtil.GetFlipPointsByAxisX(points, baseValue) : GeometryUtil.GetFlipPointsByAxisY(points, baseValue);
			if (null == flipPoints) return null;

			double eCenterX = flipPoints[0].X;
			double eCenterY = flipPoints[0].Y;
			double eAngle = GeometryUtil.GetRadian(flipPoints[1].X - flipPoints[0].X, flipPoints[1].Y - flipPoints[0].Y);
			double eAngleDeg = MathUtil.RadianToDegree(eAngle);
			eAngleDeg = GeometryUtil.GetAdjustAngle(eAngleDeg);

			FillEllipseFigure f = new FillEllipseFigure(eCenterX, eCenterY, Major, Minor, eAngleDeg, FillColor);
			f.Category = Category;
			f.SetStrokeStyle(this);
			return f;
		}

		public override IFigure ScaleAt(double factor, PointD at)
		{
			// Only the centre is scaled about the given point. Both axes are multiplied by the
			// factor and the rotation is kept, so factor 2 turns Major 10 and Minor 4 into 20 and
			// 8.
			PointD[] points = new PointD[ 1 ] { new PointD(CenterX, CenterY) };
			PointD[] scaled = GeometryUtil.GetScaleAtPoints(points, factor, at);
			double eCenterX = scaled[0].X;
			double eCenterY = scaled[0].Y;
			double eMajor = Major * factor;
			double eMinor = Minor * factor;

			FillEllipseFigure f = new FillEllipseFigure(eCenterX, eCenterY, eMajor, eMinor, RotationAngle, FillColor){ Category=Category };
			f.SetStrokeStyle(this);
			return f;
		}

		public override IFigure RotateAt(double angle, PointD at)
		{
			PointD rotatePt = GeometryUtil.GetRotatePointByAngle(at, new PointD(CenterX, CenterY), angle);
			double eCenterX = rotatePt.X;
			double eCenterY = rotatePt.Y;
			// The centre is rotated about the given point and the angle is added to the current
			// rotation, so 30 plus 45 gives 75 before GetAdjustAngle.
			double eAngle = RotationAngle + angle;
			eAngle = GeometryUtil.GetAdjustAngle(eAngle);

			FillEllipseFigure f = new FillEllipseFigure(eCenterX, eCenterY, Major, Minor, FillColor);
			f.RotationAngle = eAngle;
			f.Category = Category;
			f.SetStrokeStyle(this);
			return f;
		}

		public override void SetStrokeStyle(IFigure figure)
		{
			StrokeColor = figure.StrokeColor;
			StrokeDashStyle = figure.StrokeDashStyle;
			StrokeThickness = figure.StrokeThickness;

			// The fill colour is copied only from another FillEllipseFigure; any other source
			// leaves this figure's fill as it is.
			FillEllipseFigure f = figure as FillEllipseFigure;
			if(null != f) {
				FillColor = f.FillColor;
			}
		}

		public override void SetStrokeStyle(PenStyle style)
		{
			StrokeColor = style.Color;
			StrokeDashStyle = style.DashStyle;
			StrokeThickness = style.Width;
			FillColor = style.FillColor;
		}

		public override PenStyle StrokeStyle
		{
			get
			{
				// A new PenStyle is built on every read, so changing the returned object does not
				// alter this figure.
				return new PenStyle
				{
					Color = StrokeColor,
					DashStyle = StrokeDashStyle,
					Width = StrokeThickness,
					FillColor = FillColor
				};
			}
		}

		public override int GeomType
		{
			get
			{
				return (int)FigureCategory.FillEllipse;
			}
		}

		public override int PureGeomType
		{
			get
			{
				return (int)PureFigureCategory.FillEllipse;
			}
		}

		[MessagePackMember(14)]
		[JsonProperty]
		[XmlIgnore]
		public System.Drawing.Color FillColor
		{
			get;
			set;
		}

		private void DrawFillEllipse(System.Drawing.Graphics gfx, IViewHandler vh, System.Drawing.Brush brush)
		{
			EllipseDrawer drawer = DrawingConverter.GetEllipseDrawer(this, vh);
			// Drawing is skipped only when both the pixel width and the pixel height are below the
			// minimum, so a thin but long ellipse is still filled.
			if (drawer.Width < DrawingConverter.MinimumDrawDimension && drawer.Height < DrawingConverter.MinimumDrawDimension) return;

			float centerX = drawer.X + drawer.HalfWidth;
			float centerY = drawer.Y + drawer.HalfHeight;
			// Translating to the centre, rotating and translating back turns the ellipse about its
			// own centre. ResetTransform afterwards returns the Graphics to the identity transform
			// for later drawing.
			gfx.TranslateTransform(centerX, centerY);
			gfx.RotateTransform(-(float)RotationAngle);
			gfx.TranslateTransform(-centerX, -centerY);

			gfx.FillEllipse(brush, drawer.X, drawer.Y, drawer.Width, drawer.Height);

			gfx.ResetTransform();
		}
	}
}
