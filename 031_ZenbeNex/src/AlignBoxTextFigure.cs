/*
 * Keeps a text figure together with a second box, given by two corner points, plus an
 * AlignCategory value, and keeps that box in step with the text through every geometric edit. Move
 * shifts the text and the box together, while MoveSelfOnly shifts only the text. ScaleAt and
 * RotateAt do not change the receiver; they build a new figure through the font constructor and
 * carry the box, text settings and string tag across. Save works the other way round and
 * overwrites this instance from another AlignBoxTextFigure.
 */
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using MsgPack.Serialization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZenbeNex
{
    public class AlignBoxTextFigure : TextFigure
    {
        /// <summary>
        /// Sets the same fixed Category and AlignCategory as the other constructors and states the
        /// zero box corners explicitly.
        /// </summary>
        public AlignBoxTextFigure() : base()
        {
            this.Category = -77;
            this.AlignBoxX1 = 0;
            this.AlignBoxY1 = 0;
            this.AlignBoxX2 = 0;
            this.AlignBoxY2 = 0;
            this.AlignCategory = 4;

        }


        /// <summary>
        /// The box corners keep the double default of 0 here, so callers must set them or call
        /// SetAB.
        /// </summary>
        public AlignBoxTextFigure(string text, PointD position, double height)
            : base(text, position, height)
        {
            this.Category = -77;
            this.AlignCategory = 4;
        }


        public AlignBoxTextFigure(string text, string fontFamilyName, PointD position, double height)
            : base(text, fontFamilyName, position, height)
        {
            this.Category = -77;
            this.AlignCategory = 4;
        }

        public AlignBoxTextFigure(string text, string fontFamilyName, FontStyle style, PointD position, double height)
            : base(text, fontFamilyName, style, position, height)
        {
            this.Category = -77;
            this.AlignCategory = 4;

        }

        /// <summary>
        /// The corners (X1,Y1) and (X2,Y2) are serialized under MessagePack keys 18–21, and
        /// AlignCategory under key 22; changing these keys stops earlier MessagePack data from
        /// mapping back onto these properties.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(18)]
        public double AlignBoxX1 { get; set; }
        [JsonProperty]
        [MessagePackMember(19)]
        public double AlignBoxY1 { get; set; } 
        [JsonProperty]
        [MessagePackMember(20)]
        public double AlignBoxX2 { get; set; }
        [JsonProperty]
        [MessagePackMember(21)]
        public double AlignBoxY2 { get; set; }

        [JsonProperty]
        [MessagePackMember(22)]
        public int AlignCategory { get; set; }

        /// <summary>
        /// If the argument is null or of another figure type, the cast fails and nothing is
        /// changed; otherwise the listed properties are copied field by field.
        /// </summary>
        public override void Save(IFigure figure)
        {
            AlignBoxTextFigure textFigure = figure as AlignBoxTextFigure;
            if (textFigure != null)
            {
                this.RotationAngle = textFigure.RotationAngle;
                this.X = textFigure.X;
                this.Y = textFigure.Y;
                this.Text = textFigure.Text;
                this.FontFamilyName = textFigure.FontFamilyName;
                this.FontStyle = textFigure.FontStyle;
                this.Height = textFigure.Height;
                this.FontWidthRatio = textFigure.FontWidthRatio;
                this.AlignBoxX1 = textFigure.AlignBoxX1;
                this.AlignBoxY1 = textFigure.AlignBoxY1;
                this.AlignBoxX2 = textFigure.AlignBoxX2;
                this.AlignBoxY2 = textFigure.AlignBoxY2;
                this.AlignCategory = textFigure.AlignCategory;

                // The source points are copied into a new array, so later edits to the source
                // polygon do not reach this figure; a source with no points clears this figure's
                // polygon.
                if (textFigure.PathPoints != null)
                {
                    int ptCount = textFigure.PathPoints.Length;
                    PointD[] points = new PointD[ptCount];
                    textFigure.PathPoints.CopyTo(points, 0);
                    m_hitTestPolygon = points;
                }
                else
                {
                    m_hitTestPolygon = null;
                }
            }
        }


        /// <summary>
        /// 复制
        /// </summary>
        public override IFigure Copy()
        {
            // The position, font and height come through the constructor; the boxes are wrapped in
            // new Rectangle2D instances so the copy does not share them with this figure.
            AlignBoxTextFigure figure = new AlignBoxTextFigure(Text, FontFamilyName, FontStyle, new PointD(X, Y), Height);
            figure.FillColor = FillColor;
            figure.RotationAngle = RotationAngle;
            figure.FitBox = new Rectangle2D(FitBox);
            figure.VisibleBox = new Rectangle2D(VisibleBox);
            figure.FontWidthRatio = FontWidthRatio;
            figure.Category = Category;
            figure.AlignBoxX1 = this.AlignBoxX1;
            figure.AlignBoxY1 = this.AlignBoxY1;
            figure.AlignBoxX2 = this.AlignBoxX2;
            figure.AlignBoxY2 = this.AlignBoxY2;
            figure.AlignCategory = this.AlignCategory;

            if (PathPoints != null)
            {
                var ptCount = m_hitTestPolygon.Length;
                var pts = new PointD[ptCount];
                PathPoints.CopyTo(pts, 0);
                figure.PathPoints = pts;
            }
            // Only a non-empty string tag is carried over; a tag of any other type is left off the
            // copy.
            var tag = Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                figure.Tag = tag;
            }
            return figure;
        }

        /// <summary>
        /// 移动
        /// </summary>
        public override void Move(Vector2D delta)
        {
            // Both corners shift by the same delta, so the box keeps its size; for example, delta
            // (5,-2) turns a box (0,0)-(10,4) into (5,-2)-(15,2).
            base.Move(delta);
            AlignBoxX1 += delta.X;
            AlignBoxY1 += delta.Y;
            AlignBoxX2 += delta.X;
            AlignBoxY2 += delta.Y;
        }

        /// <summary>
        /// Leaves the box corners where they are, so the text can be repositioned inside a fixed
        /// box.
        /// </summary>
        public void MoveSelfOnly(Vector2D delta)
        {
            base.Move(delta);
        }


        /// <summary>
        /// 在指定位置进行缩放
        /// </summary>
        public override IFigure ScaleAt(double factor, PointD at)
        {
            // The origin, the stored polygon, the four FitBox corners and the two box corners are
            // each scaled about the same point, so they stay in step with each other.
            var ptsSelf = new PointD[] { new PointD(X, Y) };
            var newPtsSelf = ZenbeNex.Util.GeometryUtil.GetScaleAtPoints(ptsSelf, factor, at);
            PointD[] newPath = null;
            if (m_hitTestPolygon != null)
            {
                newPath = ZenbeNex.Util.GeometryUtil.GetScaleAtPoints(m_hitTestPolygon, factor, at);
            }

            // The new FitBox and VisibleBox are both the bounding box of the scaled FitBox
            // corners, not of the scaled polygon.
            PointD[] hitPoints = GeometryUtil.GetTextHitTestRect4Points(this.FitBox);
            hitPoints = GeometryUtil.GetScaleAtPoints(hitPoints, factor, at);


            PointD[] abbox = new PointD[] { new PointD(AlignBoxX1, AlignBoxY1), new PointD(AlignBoxX2, AlignBoxY2) };
            abbox = GeometryUtil.GetScaleAtPoints(abbox, factor, at);

            // The text height scales with the geometry, for example height 2.5 with factor 2 gives
            // 5, while RotationAngle is kept.
            var newHeight = Height * factor;
            Rectangle2D fitBound = new Rectangle2D(ZenbeNex.Util.GeometryUtil.GetFitBoundBox(hitPoints));
            var figure = new AlignBoxTextFigure(Text, FontFamilyName, FontStyle, newPtsSelf[0], newHeight)
            {
                FillColor = FillColor,
                RotationAngle = RotationAngle,
                FitBox = new Rectangle2D(fitBound),
                VisibleBox = new Rectangle2D(fitBound),
                Category = Category,
                FontWidthRatio = FontWidthRatio,
                AlignBoxX1 = abbox[0].X,
                AlignBoxY1 = abbox[0].Y,
                AlignBoxX2 = abbox[1].X,
                AlignBoxY2 = abbox[1].Y,
                AlignCategory = this.AlignCategory
            };
            if (newPath != null)
            {
                figure.PathPoints = newPath;
            }
            var tag = Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                figure.Tag = tag;
            }

            return figure;
        }


        /// <summary>
        /// 在固定点旋转
        /// </summary>
        /// <param name="angle">角度</param>
        /// <param name="at">固定点</param>
        /// <returns>新的图形</returns>
        public override IFigure RotateAt(double angle, PointD at)
        {
            // Works with the old angle in radians and the new total angle tha, which
            // GetAdjustAngle adjusts; each point is first turned back by the old angle and then
            // turned by the new total, so the net turn equals the change in angle.
            double src_tha1 = MathUtil.DegreeToRadian(RotationAngle);
            double tha = RotationAngle + angle;
            tha = ZenbeNex.Util.GeometryUtil.GetAdjustAngle(tha);
            double newTha1 = MathUtil.DegreeToRadian(tha);
            //因为图形本身也发生了旋转，不是以图形本身为轴线旋转，所以需要先算出图形原点自身。
            PointD rotPtSelf = ZenbeNex.Util.GeometryUtil.GetRotatePointByRadian(at, new PointD(X, Y), -src_tha1);
            //在旋转轴上，旋转角度后，得到图形原点的新原点。
            PointD newPtSelf = ZenbeNex.Util.GeometryUtil.GetRotatePointByRadian(at, rotPtSelf, newTha1);
            //新的点击区域
            var newHitPoints = new PointD[4];
            // The box is handled as two separate corner points, and no min/max reordering follows,
            // so after a turn the stored corners are just the two turned points.
            PointD[] ABB = new PointD[] { new PointD(AlignBoxX1, AlignBoxY1), new PointD(AlignBoxX2, AlignBoxY2) };
            var newABB = new PointD[2];
            //如果不是平的，那么我们需要先水平化，然后再像正常情况一样去继续做。
            if (Math.Abs(RotationAngle) > 0)
            {
                //首先是点击区域
                newHitPoints[0] = ZenbeNex.Util.GeometryUtil.GetRotatePointByRadian(at, m_hitTestPolygon[0], -src_tha1);
                newHitPoints[1] = ZenbeNex.Util.GeometryUtil.GetRotatePointByRadian(at, m_hitTestPolygon[1], -src_tha1);
                newHitPoints[2] = ZenbeNex.Util.GeometryUtil.GetRotatePointByRadian(at, m_hitTestPolygon[2], -src_tha1);
                newHitPoints[3] = ZenbeNex.Util.GeometryUtil.GetRotatePointByRadian(at, m_hitTestPolygon[3], -src_tha1);
                //然后是align box
                newABB[0] = ZenbeNex.Util.GeometryUtil.GetRotatePointByRadian(at, ABB[0], -src_tha1);
                newABB[1] = ZenbeNex.Util.GeometryUtil.GetRotatePointByRadian(at, ABB[1], -src_tha1);
            }
            else
            {
                // For an unturned figure the FitBox corners stand in for the polygon, and the box
                // corners are used as they are; in the turned branch above, m_hitTestPolygon must
                // hold at least four points.
                newHitPoints = GeometryUtil.GetTextHitTestRect4Points(this.FitBox);
                newABB[0] = ABB[0];
                newABB[1] = ABB[1];
            }

            // Example: an old angle of 30 and a turn of 60 give tha 90 (if GetAdjustAngle leaves
            // 90 unchanged), and every point is turned back by 30 and then forward by 90 about the
            // fixed point.
            var finalNewHitPoints = new PointD[4];
            var length = newHitPoints.Length;
            for (var k = 0; k < length; k++)
            {
                PointD newPt = ZenbeNex.Util.GeometryUtil.GetRotatePointByRadian(at, newHitPoints[k], newTha1);
                finalNewHitPoints[k].X = newPt.X;
                finalNewHitPoints[k].Y = newPt.Y;
            }
            var finalNewABB = new PointD[2];
            var length_2 = finalNewABB.Length;
            for (var k = 0; k < length_2; k++)
            {
                PointD newPt = ZenbeNex.Util.GeometryUtil.GetRotatePointByRadian(at, newABB[k], newTha1);
                finalNewABB[k].X = newPt.X;
                finalNewABB[k].Y = newPt.Y;
            }

            // The new FitBox and VisibleBox are the bounding box of the four turned points.
            Rectangle2D fitBound = new Rectangle2D(ZenbeNex.Util.GeometryUtil.GetFitBoundBox(finalNewHitPoints));
            // Height is passed through unchanged, because turning does not change the text size.
            AlignBoxTextFigure figure = new AlignBoxTextFigure(Text, FontFamilyName, FontStyle, newPtSelf, Height);
            figure.FillColor = FillColor;
            figure.RotationAngle = tha;
            figure.FitBox = new Rectangle2D(fitBound);
            figure.VisibleBox = new Rectangle2D(fitBound);
            figure.FontWidthRatio = FontWidthRatio;
            figure.AlignBoxX1 = finalNewABB[0].X;
            figure.AlignBoxY1 = finalNewABB[0].Y;
            figure.AlignBoxX2 = finalNewABB[1].X;
            figure.AlignBoxY2 = finalNewABB[1].Y;
            figure.Category = Category;
            figure.AlignCategory = AlignCategory; ;
            //如果是平角度，确保PathPoints为null的
            if (Math.Abs(tha) > 0) figure.PathPoints = finalNewHitPoints;
            // Only a non-empty string tag is carried over, as in Copy and ScaleAt.
            var tag = Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                figure.Tag = tag;
            }
            return figure;
        }

        /// <summary>
        /// Packs the four corner coordinates into a TextAlignBox in the order X1, Y1, X2, Y2;
        /// AlignCategory is not included.
        /// </summary>
        public TextAlignBox GetAB()
        {
            return new TextAlignBox(this.AlignBoxX1, this.AlignBoxY1, this.AlignBoxX2, this.AlignBoxY2);
        }

        /// <summary>
        /// Overwrites all four corners from the given box as they are, without reordering or
        /// checking them, and leaves AlignCategory untouched.
        /// </summary>
        public void SetAB(TextAlignBox ab)
        {
            this.AlignBoxX1 = ab.X1;
            this.AlignBoxY1 = ab.Y1;
            this.AlignBoxX2 = ab.X2;
            this.AlignBoxY2 = ab.Y2;
        }
    }
}
