/*
 * Turns CHS text records into positioned ZenbeNex text figures for several kinds of owner:
 * property and propertied text, text on a conductor line, block text, text at a location, and text
 * attached to a pin or pin container. Each public converter follows one path: it rewrites the
 * record's line breaks and font name, builds a TextFigure or BackFillTextFigure, measures and
 * stores its bound box through the view handler, and moves it by an alignment offset. It then
 * rotates the figure, or flips it for certain angles when AutoFlip is set, and some converters
 * translate it last. For pin text, GetDirection sorts the parent matrix into one of eight
 * orientations; that orientation, or the OwnerDirection of propertied text, corrects the rotation
 * angle, and for pin text it also mirrors horizontal alignment and chooses the pivot. The static
 * methods share no state beyond the matrix tables.
 */
#region using

using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;

#endregion

namespace Migration.Logic.IO
{
    /// <summary>
    /// Holds no instance state; every member is static, and the only shared data are the public
    /// matrix tables below.
    /// </summary>
    public class CHS_AttrTextConvertor
    {
        #region Data Members

        /// <summary>
        /// The first four tables are compared against a parent matrix's four numbers in
        /// GetDirection: the identity and its quarter and half turns, each with determinant ad − bc
        /// equal to +1, so they rotate without mirroring.
        /// </summary>
        public static double[] EastMatrix = new[] { 1.0, 0, 0, 1.0 };
        public static double[] SouthMatrixBaseEast = new[] { 0, -1.0, 1.0, 0 };
        public static double[] WestMatrixBaseEast = new[] { -1.0, 0, 0, -1.0 };
        public static double[] NorthMatrixBaseEast = new[] { 0, 1.0, -1.0, 0 };

        /// <summary>
        /// These four each have determinant −1, so they describe a mirrored parent; GetDirection
        /// maps them to the West-based directions, which make GetRotationAngleByParent subtract the
        /// text rotation from 360 and make the pin offset and pivot helpers swap Left and Right.
        /// </summary>
        public static double[] WestMatrix = new[] { -1.0, 0, 0, 1.0 };
        public static double[] NorthMatrixBaseWest = new[] { 0, 1.0, 1.0, 0 };
        public static double[] EastMatrixBaseWest = new[] { 1.0, 0, 0, -1.0 };
        public static double[] SouthMatrixBaseWest = new[] { 0, -1.0, -1.0, 0 };

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the text at the origin, so the alignment offset and the rotation both act about
        /// (0, 0), and only the last step moves it to the owner's transformed insertion point.
        /// AppliedMatrix must be non-null here. The angle includes the owner's direction: Rotation
        /// 30 with OwnerDirection NorthBaseWestRot90 gives 360 − 30 + 90 = 420, which is reduced to
        /// 60.
        /// </summary>
        public static IFigure ToPropertiedText(CHS_PropertiedText chsPropTxt, IViewHandler vh, List<IFigure> dbgFigures)
        {
            PointD parentPointParentMat = chsPropTxt.AppliedMatrix.Transform(chsPropTxt.X, chsPropTxt.Y);

            // Text and FontName are written back to the input record, so the caller's object keeps
            // the converted values after this call; every converter below does the same.
            chsPropTxt.Text = chsPropTxt.Text.Replace(CHS_Constants.NewLine, System.Environment.NewLine);
            chsPropTxt.FontName = CHS_XmlHelper.ReplaceFont(chsPropTxt.FontName);
            TextFigure tf = new TextFigure(chsPropTxt.Text, chsPropTxt.FontName, new PointD(0, 0), chsPropTxt.Height);
            // Measures the text with the view handler and stores the box on the figure; the pivot
            // helpers and AutoFlippedText read the resulting FitBox.
            ZenbeNex.Kernel.Rectangle2D bnd = FigureItemUtil.GetTextBoundBox(tf, vh);
            tf.SetBoundBoxes(bnd);

            // Checked only in debug builds; with None, GetRotationAngleByParent leaves the angle
            // unchanged.
            Debug.Assert(chsPropTxt.OwnerDirection != CHS_Direction.None);

            // This offset aligns a ParamW by ParamH box inside BoundsWidth by BoundsHeight and
            // does not use the measured box.
            Vector2D initOffset = GetPropertiedTextInitOffset(chsPropTxt);
            tf.Move(initOffset);

            double angle = chsPropTxt.Rotation;
            angle = GetRotationAngleByParent(chsPropTxt.OwnerDirection, angle);
            angle = GetAdjustAngle(angle);

            PointD rotPoint = new PointD(0, 0);
            // A zero or negative adjusted angle leaves the figure unrotated; a positive one
            // rotates by its negative about the origin. The cast back to TextFigure lets the final
            // Move act on the rotated result.
            if (IsAutoFlipped(chsPropTxt.AutoFlip, angle)) tf = AutoFlippedText(tf, rotPoint, angle, dbgFigures) as TextFigure;
            else if (angle > 0) tf = tf.RotateAt(-angle, rotPoint) as TextFigure;

            tf.Move(new Vector2D(parentPointParentMat.X, parentPointParentMat.Y));

            return tf;
        }

        /// <summary>
        /// Places property text at its insertion point, transformed by AppliedMatrix when one is
        /// set, and shifts it by the measured box so that its aligned edge or center lands on that
        /// point; this converter applies no rotation.
        /// </summary>
        public static IFigure ToPropertyTextOnSingle(CHS_PropertyText chsPropTxt, IViewHandler vh, IFigure dbgFigures)
        {
            PointD initPt = new PointD(chsPropTxt.X, chsPropTxt.Y);
            if (chsPropTxt.AppliedMatrix != null) initPt = chsPropTxt.AppliedMatrix.Transform(chsPropTxt.X, chsPropTxt.Y);
            double initX = initPt.X;
            double initY = initPt.Y;
            chsPropTxt.Text = chsPropTxt.Text.Replace(CHS_Constants.NewLine, System.Environment.NewLine);
            chsPropTxt.FontName = CHS_XmlHelper.ReplaceFont(chsPropTxt.FontName);
            TextFigure tf = new TextFigure(chsPropTxt.Text, chsPropTxt.FontName, initPt, chsPropTxt.Height);
            ZenbeNex.Kernel.Rectangle2D bnd = FigureItemUtil.GetTextBoundBox(tf, vh);
            tf.SetBoundBoxes(bnd);

            Vector2D initOffset = GetPropertyTextInitOffset(chsPropTxt, bnd);
            tf.Move(initOffset);

            return tf;
        }

        /// <summary>
        /// Unlike ToPropertiedText, this builds the text directly at the untransformed (X, Y) and
        /// ignores the owner's direction. It also rotates about that original (X, Y) rather than
        /// about the aligned box, so the alignment shift turns along with the text.
        /// </summary>
        public static IFigure ToPropertiedTextOnSingle(CHS_PropertiedText chsPropTxt, IViewHandler vh, List<IFigure> dbgFigures)
        {
            double initX = chsPropTxt.X;
            double initY = chsPropTxt.Y;
            chsPropTxt.Text = chsPropTxt.Text.Replace(CHS_Constants.NewLine, System.Environment.NewLine);
            chsPropTxt.FontName = CHS_XmlHelper.ReplaceFont(chsPropTxt.FontName);
            TextFigure tfig = new TextFigure(chsPropTxt.Text, chsPropTxt.FontName, new PointD(chsPropTxt.X, chsPropTxt.Y), chsPropTxt.Height);
            ZenbeNex.Kernel.Rectangle2D bnd = FigureItemUtil.GetTextBoundBox(tfig, vh);
            tfig.SetBoundBoxes(bnd);

            Vector2D initOffset = GetPropertiedTextInitOffset(chsPropTxt);
            tfig.Move(initOffset);

            double angle = GetAdjustAngle(chsPropTxt.Rotation);
            // The pivot is the insertion point captured before the alignment move.
            PointD rotPoint = new PointD(initX, initY);
            if (IsAutoFlipped(chsPropTxt.AutoFlip, angle)) return AutoFlippedText(tfig, rotPoint, angle, dbgFigures);
            else if (angle > 0) return tfig.RotateAt(-angle, rotPoint);
            else return tfig;
        }

        /// <summary>
        /// Builds back-filled text for a conductor line; with ReCenter set, X and Y are read as
        /// relative to the lower-left corner of the line's bounding box. Example: a line from (10,
        /// 5) to (4, 8) gives left 4 and bottom 5, so X = 2, Y = 1 becomes (6, 6).
        /// </summary>
        public static IFigure ToConductorAttachedText(CHS_Text chsTxt, IViewHandler vh, LineSegment line, List<IFigure> dbgFigures)
        {
            double initX = chsTxt.X;
            double initY = chsTxt.Y;

            chsTxt.Text = chsTxt.Text.Replace(CHS_Constants.NewLine, System.Environment.NewLine);
            string txt = chsTxt.Text;
            Color backColor = chsTxt.BackColor;

            if (chsTxt.ReCenter)
            {
                double boundingLeft = (line.X1 < line.X2) ? line.X1 : line.X2;
                double boundingBottom = (line.Y1 < line.Y2) ? line.Y1 : line.Y2;
                initX += boundingLeft;
                initY += boundingBottom;
            }

            chsTxt.FontName = CHS_XmlHelper.ReplaceFont(chsTxt.FontName);
            // BackFillTextFigure carries the record's BackColor; from here on the path matches
            // ToBlockText.
            BackFillTextFigure tfig = new BackFillTextFigure(txt, chsTxt.FontName, new PointD(initX, initY), chsTxt.Height, backColor);
            ZenbeNex.Kernel.Rectangle2D bnd = FigureItemUtil.GetTextBoundBox(tfig, vh);
            tfig.SetBoundBoxes(bnd);
            Vector2D initOffset = GetLocationBaseTextInitOffset(chsTxt, bnd);
            tfig.Move(initOffset);

            double angle = GetAdjustAngle(chsTxt.Rotation);
            // The pivot is taken from the fit box after the alignment move, so the text turns
            // about the same aligned point that the offset placed.
            PointD rotPoint = GetLocationBaseTextPivotRotationPoint(tfig.FitBox, chsTxt.HoriAlign, chsTxt.VertAlign);
            if (IsAutoFlipped(chsTxt.AutoFlip, angle)) return AutoFlippedText(tfig, rotPoint, angle, dbgFigures);
            else if (angle > 0) return tfig.RotateAt(-angle, rotPoint);
            else return tfig;
        }

        /// <summary>
        /// Same path as ToConductorAttachedText without the line-relative shift: the text starts at
        /// its own (X, Y), is aligned by its measured box and turns about the aligned point of its
        /// fit box.
        /// </summary>
        public static IFigure ToBlockText(CHS_Text chsTxt, IViewHandler vh, List<IFigure> dbgFigures)
        {
            Color backColor = chsTxt.BackColor;
            chsTxt.Text = chsTxt.Text.Replace(CHS_Constants.NewLine, System.Environment.NewLine);
            chsTxt.FontName = CHS_XmlHelper.ReplaceFont(chsTxt.FontName);
            BackFillTextFigure tfig = new BackFillTextFigure(chsTxt.Text, chsTxt.FontName, new PointD(chsTxt.X, chsTxt.Y), chsTxt.Height, backColor);
            ZenbeNex.Kernel.Rectangle2D bnd = FigureItemUtil.GetTextBoundBox(tfig, vh);
            tfig.SetBoundBoxes(bnd);
            Vector2D initOffset = GetLocationBaseTextInitOffset(chsTxt, bnd);
            tfig.Move(initOffset);

            double angle = GetAdjustAngle(chsTxt.Rotation);
            PointD rotPoint = GetLocationBaseTextPivotRotationPoint(tfig.FitBox, chsTxt.HoriAlign, chsTxt.VertAlign);
            if (IsAutoFlipped(chsTxt.AutoFlip, angle)) return AutoFlippedText(tfig, rotPoint, angle, dbgFigures);
            else if (angle > 0) return tfig.RotateAt(-angle, rotPoint);
            else return tfig;
        }

        /// <summary>
        /// Builds, aligns and rotates the text about location, and only then moves it by (X, Y), so
        /// X and Y act as a shift applied after rotation rather than as part of the pivot.
        /// </summary>
        public static IFigure ToLocationBaseAttachedText(CHS_Text chsTxt, PointD location, IViewHandler vh, List<IFigure> dbgFigures)
        {
            chsTxt.Text = chsTxt.Text.Replace(CHS_Constants.NewLine, System.Environment.NewLine);
            string txt = chsTxt.Text;
            chsTxt.FontName = CHS_XmlHelper.ReplaceFont(chsTxt.FontName);
            TextFigure tf = new TextFigure(txt, chsTxt.FontName, location, chsTxt.Height);
            ZenbeNex.Kernel.Rectangle2D bnd = FigureItemUtil.GetTextBoundBox(tf, vh);
            tf.SetBoundBoxes(bnd);
            Vector2D initOffset = GetLocationBaseTextInitOffset(chsTxt, bnd);
            tf.Move(initOffset);

            double angle = GetAdjustAngle(chsTxt.Rotation);
            PointD rotPoint = location;
            if (IsAutoFlipped(chsTxt.AutoFlip, angle)) tf = AutoFlippedText(tf, rotPoint, angle, dbgFigures) as TextFigure;
            else if (angle > 0)
            {
                tf = tf.RotateAt(-angle, rotPoint) as TextFigure;
            }

            tf.Move(new Vector2D(chsTxt.X, chsTxt.Y));

            return tf;
        }

        /// <summary>
        /// Attribute text on a pin. The parent matrix gives the direction, which mirrors horizontal
        /// alignment for West-based parents, corrects the angle and picks the pivot. The two offset
        /// moves together put the text at location + parentMat.Transform(X, Y) + the alignment
        /// shift (see GetTextAfterOffset), and the final move subtracts the parent's DV.
        /// </summary>
        public static IFigure ToPinAttachedText(CHS_AttributeText attrTxt, CHS_Matrix parentMat, PointD location, IViewHandler vh, List<IFigure> dbgFigures)
        {
            attrTxt.Text = attrTxt.Text.Replace(CHS_Constants.NewLine, System.Environment.NewLine);
            attrTxt.FontName = CHS_XmlHelper.ReplaceFont(attrTxt.FontName);
            string txt = attrTxt.Text;
            TextFigure tf = new TextFigure(txt, attrTxt.FontName, location, attrTxt.Height);
            ZenbeNex.Kernel.Rectangle2D bnd = FigureItemUtil.GetTextBoundBox(tf, vh);
            tf.SetBoundBoxes(bnd);

            CHS_Direction dir = GetDirection(parentMat);
            Debug.Assert(dir != CHS_Direction.None);
            Vector2D initOffset = GetTextInitOffset(attrTxt, parentMat, dir, bnd);
            Vector2D afterOffset = GetTextAfterOffset(attrTxt, parentMat);
            // The two translations could run in either order, but both must come before the pivot
            // is read from FitBox.
            tf.Move(initOffset);
            tf.Move(afterOffset);

            double angle = attrTxt.Rotation;
            angle = GetRotationAngleByParent(dir, angle);
            angle = GetAdjustAngle(angle);

            PointD rotPoint = GetTextPivotRotationPoint(tf.FitBox, attrTxt.HoriAlign, attrTxt.VertAlign, dir);
            if (IsAutoFlipped(attrTxt.AutoFlip, angle)) tf = AutoFlippedText(tf, rotPoint, angle, dbgFigures) as TextFigure;
            else if (angle > 0) tf = tf.RotateAt(-angle, rotPoint) as TextFigure;

            // Subtracts the parent's DV from the finished, rotated figure;
            // ToPinContainerAttachedText has no such step.
            tf.Move(new Vector2D(-parentMat.DV.X, -parentMat.DV.Y));

            return tf;
        }

        /// <summary>
        /// Same as ToPinAttachedText, except that the text is built at the origin instead of at a
        /// given location and the parent's DV is not subtracted at the end.
        /// </summary>
        public static IFigure ToPinContainerAttachedText(CHS_Text chsTxt, CHS_Matrix parentMat, IViewHandler vh, List<IFigure> dbgFigures)
        {
            chsTxt.Text = chsTxt.Text.Replace(CHS_Constants.NewLine, System.Environment.NewLine);
            chsTxt.FontName = CHS_XmlHelper.ReplaceFont(chsTxt.FontName);
            string txt = chsTxt.Text;
            TextFigure tf = new TextFigure(txt, chsTxt.FontName, new PointD(0, 0), chsTxt.Height);
            ZenbeNex.Kernel.Rectangle2D bnd = FigureItemUtil.GetTextBoundBox(tf, vh);
            tf.SetBoundBoxes(bnd);

            CHS_Direction dir = GetDirection(parentMat);
            Debug.Assert(dir != CHS_Direction.None);
            Vector2D initOffset = GetTextInitOffset(chsTxt, parentMat, dir, bnd);
            Vector2D afterOffset = GetTextAfterOffset(chsTxt, parentMat);
            tf.Move(initOffset);
            tf.Move(afterOffset);

            double angle = chsTxt.Rotation;
            angle = GetRotationAngleByParent(dir, angle);
            angle = GetAdjustAngle(angle);

            PointD rotPoint = GetTextPivotRotationPoint(tf.FitBox, chsTxt.HoriAlign, chsTxt.VertAlign, dir);
            if (IsAutoFlipped(chsTxt.AutoFlip, angle)) return AutoFlippedText(tf, rotPoint, angle, dbgFigures);
            else if (angle > 0) return tf.RotateAt(-angle, rotPoint);
            else return tf;
        }

        #endregion

        #region Private / Internal Methods

        /// <summary>
        /// Gives upright text for the angles IsAutoFlipped accepts by turning it 180 degrees
        /// further and shifting it onto the area the plain rotation would cover. It rotates the fit
        /// box's left-bottom and right-top corners by −rotAngle about rotAt and moves the figure so
        /// its left-bottom sits on the rotated left-bottom. It then turns the figure by
        /// −changedAngle about that corner and moves it by the rotated diagonal. At 180,
        /// changedAngle is 0 and the diagonal (w, h) becomes (−w, −h), so the unturned text ends
        /// with its left-bottom on the rotated right-top corner.
        /// </summary>
        private static IFigure AutoFlippedText(IFigure tf, PointD rotAt, double rotAngle, List<IFigure> dbgFigures)
        {
            // Example: 90 gives 270, 135 gives 315, and 225 gives 405, which is reduced to 45.
            double changedAngle = GetAdjustAngle(rotAngle + 180);
            double initLeft = tf.FitBox.Left;
            double initBottom = tf.FitBox.Bottom;
            double initRight = tf.FitBox.Right;
            double initTop = tf.FitBox.Top;

            PointD ptLeftBottom = GeometryUtil.GetRotatePointByAngle(rotAt.X, rotAt.Y, initLeft, initBottom, -rotAngle);
            PointD ptRightTop = GeometryUtil.GetRotatePointByAngle(rotAt.X, rotAt.Y, initRight, initTop, -rotAngle);

            Vector2D offsetVect0 = new Vector2D(ptLeftBottom.X - initLeft, ptLeftBottom.Y - initBottom);
            Vector2D offsetVect1 = new Vector2D(ptRightTop.X - ptLeftBottom.X, ptRightTop.Y - ptLeftBottom.Y);

            tf.Move(offsetVect0);
            IFigure flippedText = tf.RotateAt(-changedAngle, new PointD(tf.FitBox.Left, tf.FitBox.Bottom));
            flippedText.Move(offsetVect1);

            return flippedText;
        }

        /// <summary>
        /// Matches the parent's four matrix numbers against the eight tables with a 0.0001
        /// tolerance and returns East when none match, so it never returns None; a scaled or
        /// odd-angle matrix is treated as East. mat.ToArray must yield at least four entries.
        /// </summary>
        public static CHS_Direction GetDirection(CHS_Matrix mat)
        {
            double[] arry = mat.ToArray();

            if (ArryEquals(ref arry, ref EastMatrix, 4)) return CHS_Direction.East;
            else if (ArryEquals(ref arry, ref WestMatrixBaseEast, 4)) return CHS_Direction.WestBaseEastRot180;
            else if (ArryEquals(ref arry, ref SouthMatrixBaseEast, 4)) return CHS_Direction.SouthBaseEastRot90;
            else if (ArryEquals(ref arry, ref NorthMatrixBaseEast, 4)) return CHS_Direction.NorthBaseEastRot270;
            else if (ArryEquals(ref arry, ref WestMatrix, 4)) return CHS_Direction.West;
            else if (ArryEquals(ref arry, ref EastMatrixBaseWest, 4)) return CHS_Direction.EastBaseWestRot180;
            else if (ArryEquals(ref arry, ref SouthMatrixBaseWest, 4)) return CHS_Direction.SouthBaseWestRot270;
            else if (ArryEquals(ref arry, ref NorthMatrixBaseWest, 4)) return CHS_Direction.NorthBaseWestRot90;

            return CHS_Direction.East;
        }

        /// <summary>
        /// Subtracts 360 once, and only for angles at or above 360: 420 gives 60, 720 gives 360,
        /// and negative angles pass through unchanged. Callers then rotate only when the result is
        /// above zero.
        /// </summary>
        private static double GetAdjustAngle(double angle)
        {
            if (angle >= 360) return (angle - 360);
            else return angle;
        }

        /// <summary>
        /// East-based directions add their quarter turns to the text rotation; West-based ones
        /// first mirror it as 360 − angle and then add theirs, and East or None return it
        /// unchanged. Example: 30 under West gives 330, and under EastBaseWestRot180 gives 510,
        /// which GetAdjustAngle reduces to 150.
        /// </summary>
        private static double GetRotationAngleByParent(CHS_Direction dir, double angle)
        {
            double rotAngFromParentDir = angle;
            if (dir == CHS_Direction.SouthBaseEastRot90)
            {
                rotAngFromParentDir = rotAngFromParentDir + 90;
            }
            else if (dir == CHS_Direction.WestBaseEastRot180)
            {
                rotAngFromParentDir = rotAngFromParentDir + 180;
            }
            else if (dir == CHS_Direction.NorthBaseEastRot270)
            {
                rotAngFromParentDir = rotAngFromParentDir + 270;
            }
            else if (dir == CHS_Direction.West)
            {
                rotAngFromParentDir = 360 - rotAngFromParentDir;
            }
            else if (dir == CHS_Direction.NorthBaseWestRot90)
            {
                rotAngFromParentDir = 360 - rotAngFromParentDir + 90;
            }
            else if (dir == CHS_Direction.EastBaseWestRot180)
            {
                rotAngFromParentDir = 360 - rotAngFromParentDir + 180;
            }
            else if (dir == CHS_Direction.SouthBaseWestRot270)
            {
                rotAngFromParentDir = 360 - rotAngFromParentDir + 270;
            }

            return rotAngFromParentDir;
        }

        /// <summary>
        /// Flipping applies only when the flag is set and the angle lies within 0.0001 of 90, 135,
        /// 180 or 225; any other angle, including 45 or 270, takes the plain rotation path.
        /// </summary>
        private static bool IsAutoFlipped(bool autoFlipFlag, double angle)
        {
            if (!autoFlipFlag) return false;

            if (GeometryUtil.AreEqual(angle, 90, 0.0001)) return true;
            else if (GeometryUtil.AreEqual(angle, 135, 0.0001)) return true;
            else if (GeometryUtil.AreEqual(angle, 180, 0.0001)) return true;
            else if (GeometryUtil.AreEqual(angle, 225, 0.0001)) return true;
            else return false;
        }

        /// <summary>
        /// Compares the first arrLength entries pairwise with a 0.0001 tolerance; both arrays must
        /// hold at least that many entries.
        /// </summary>
        private static bool ArryEquals(ref double[] arr1, ref double[] arr2, int arrLength)
        {
            for (int i = 0; i < arrLength; i++)
            {
                if (!(GeometryUtil.AreEqual(arr1[i], arr2[i], 0.0001))) return false;
            }

            return true;
        }

        /// <summary>
        /// Shifts the box so its aligned point lands on the insertion point: Right shifts x by
        /// −width, Middle by −width/2, Left by nothing; Top shifts y by −height, Center by
        /// −height/2, Bottom by nothing. Example: a 40 by 10 box aligned Right and Top gives (−40,
        /// −10).
        /// </summary>
        private static Vector2D GetLocationBaseTextInitOffset(CHS_Text attrTxt, IRectangle2D bnd)
        {
            double dx = 0;
            double dy = 0;

            if (attrTxt.HoriAlign == CHS_TextHorizontalAlign.Right)
            {
                dx = -bnd.Width;
            }
            else if (attrTxt.HoriAlign == CHS_TextHorizontalAlign.Middle)
            {
                dx = -bnd.HalfWidth;
            }

            if (attrTxt.VertAlign == CHS_TextVerticalAlign.Top)
            {
                dy = -bnd.Height;
            }
            else if (attrTxt.VertAlign == CHS_TextVerticalAlign.Center)
            {
                dy = -bnd.HalfHeight;
            }

            return new Vector2D(dx, dy);
        }

        /// <summary>
        /// Same rules as GetLocationBaseTextInitOffset, applied to property text.
        /// </summary>
        private static Vector2D GetPropertyTextInitOffset(CHS_PropertyText chsTxt, IRectangle2D bnd)
        {
            double dx = 0;
            double dy = 0;

            if (chsTxt.HoriAlign == CHS_TextHorizontalAlign.Right)
            {
                dx = -bnd.Width;
            }
            else if (chsTxt.HoriAlign == CHS_TextHorizontalAlign.Middle)
            {
                dx = -bnd.HalfWidth;
            }

            if (chsTxt.VertAlign == CHS_TextVerticalAlign.Top)
            {
                dy = -bnd.Height;
            }
            else if (chsTxt.VertAlign == CHS_TextVerticalAlign.Center)
            {
                dy = -bnd.HalfHeight;
            }

            return new Vector2D(dx, dy);
        }

        /// <summary>
        /// Places a ParamW by ParamH box inside the BoundsWidth by BoundsHeight area; Left and
        /// Bottom give no shift. Example: bounds 100 by 20 and param 60 by 10 give (20, 5) for
        /// Middle and Center, and (40, 10) for Right and Top. A param larger than the bounds gives
        /// a negative shift.
        /// </summary>
        private static Vector2D GetPropertiedTextInitOffset(CHS_PropertiedText chsTxt)
        {
            double dx = 0;
            double dy = 0;

            double availableWidth = chsTxt.BoundsWidth;
            double availableHeight = chsTxt.BoundsHeight;
            double paramWidth = chsTxt.ParamW;
            double paramHeight = chsTxt.ParamH;

            if (chsTxt.HoriAlign == CHS_TextHorizontalAlign.Right)
            {
                dx = availableWidth - paramWidth;
            }
            else if (chsTxt.HoriAlign == CHS_TextHorizontalAlign.Middle)
            {
                dx = (availableWidth - paramWidth) * 0.5;
            }

            if (chsTxt.VertAlign == CHS_TextVerticalAlign.Top)
            {
                dy = availableHeight - paramHeight;
            }
            else if (chsTxt.VertAlign == CHS_TextVerticalAlign.Center)
            {
                dy = (availableHeight - paramHeight) * 0.5;
            }

            return new Vector2D(dx, dy);
        }

        private static Vector2D GetPinTextInitOffset(CHS_Text attrTxt, CHS_Direction dir, IRectangle2D bnd)
        {
            double initX = attrTxt.X;
            double initY = attrTxt.Y;
            double dx = 0;
            double dy = 0;

            if (dir == CHS_Direction.East || dir == CHS_Direction.SouthBaseEastRot90 || dir == CHS_Direction.WestBaseEastRot180 || dir == CHS_Direction.NorthBaseEastRot270)
            {
                if (attrTxt.HoriAlign == CHS_TextHorizontalAlign.Right)
                {
                    dx = -bnd.Width;
                }
                else if (attrTxt.HoriAlign == CHS_TextHorizontalAlign.Middle)
                {
                    dx = -bnd.HalfWidth;
                }
            }
            else
            {
                if (attrTxt.HoriAlign == CHS_TextHorizontalAlign.Left)
                {
                    dx = -bnd.Width;
                }
                else if (attrTxt.HoriAlign == CHS_TextHorizontalAlign.Middle)
                {
                    dx = -bnd.HalfWidth;
                }
            }

            if (attrTxt.VertAlign == CHS_TextVerticalAlign.Top)
            {
                dy = -bnd.Height;
            }
            else if (attrTxt.VertAlign == CHS_TextVerticalAlign.Center)
            {
                dy = -bnd.HalfHeight;
            }

            return new Vector2D(dx, dy);
        }

        /// <summary>
        /// Returns a move vector, not a point: X and Y plus the alignment shift plus the parent's
        /// DV. For West-based directions the horizontal rule is mirrored, so Left shifts by the
        /// full width and Right by nothing, while Middle still shifts by half the width.
        /// </summary>
        private static Vector2D GetTextInitOffset(CHS_Text attrTxt, CHS_Matrix parentMat, CHS_Direction dir, IRectangle2D bnd)
        {
            double initX = attrTxt.X;
            double initY = attrTxt.Y;

            if (dir == CHS_Direction.East || dir == CHS_Direction.SouthBaseEastRot90 || dir == CHS_Direction.WestBaseEastRot180 || dir == CHS_Direction.NorthBaseEastRot270)
            {
                if (attrTxt.HoriAlign == CHS_TextHorizontalAlign.Right)
                {
                    initX -= bnd.Width;
                }
                else if (attrTxt.HoriAlign == CHS_TextHorizontalAlign.Middle)
                {
                    initX -= bnd.HalfWidth;
                }
            }
            else
            {
                if (attrTxt.HoriAlign == CHS_TextHorizontalAlign.Left)
                {
                    initX -= bnd.Width;
                }
                else if (attrTxt.HoriAlign == CHS_TextHorizontalAlign.Middle)
                {
                    initX -= bnd.HalfWidth;
                }
            }

            if (attrTxt.VertAlign == CHS_TextVerticalAlign.Top)
            {
                initY -= bnd.Height;
            }
            else if (attrTxt.VertAlign == CHS_TextVerticalAlign.Center)
            {
                initY -= bnd.HalfHeight;
            }

            return new Vector2D(initX + parentMat.DV.X, initY + parentMat.DV.Y);
        }

        /// <summary>
        /// Returns parentMat.Transform(X, Y) minus (X + DV.X, Y + DV.Y). Added to
        /// GetTextInitOffset, it cancels the plain X, Y and DV terms, so the two moves sum to
        /// Transform(X, Y) plus the alignment shift. Example: if Transform gives (3, 7) for X = 10,
        /// Y = 0 and DV is (5, 5), this returns (−12, 2).
        /// </summary>
        private static Vector2D GetTextAfterOffset(CHS_Text attrTxt, CHS_Matrix parentMat)
        {
            double x = attrTxt.X;
            double y = attrTxt.Y;
            double initX = x + parentMat.DV.X;
            double initY = y + parentMat.DV.Y;

            PointD ptAfterOffset = parentMat.Transform(x, y);
            return new Vector2D(ptAfterOffset.X - initX, ptAfterOffset.Y - initY);
        }

        /// <summary>
        /// Picks the rotation pivot on the fit box: Left gives the left edge, Middle the center and
        /// any other value the right edge; Bottom gives the bottom, Center the center and any other
        /// value the top.
        /// </summary>
        private static PointD GetLocationBaseTextPivotRotationPoint(IRectangle2D bnd, CHS_TextHorizontalAlign ha, CHS_TextVerticalAlign va)
        {
            double left = bnd.Left;
            double cx = bnd.CenterX;
            double right = bnd.Right;

            double bottom = bnd.Bottom;
            double cy = bnd.CenterY;
            double top = bnd.Top;

            double pivotX = 0;
            double pivotY = 0;

            if (ha == CHS_TextHorizontalAlign.Left)
            {
                pivotX = left;
            }
            else if (ha == CHS_TextHorizontalAlign.Middle)
            {
                pivotX = cx;
            }
            else
            {
                pivotX = right;
            }

            if (va == CHS_TextVerticalAlign.Bottom)
            {
                pivotY = bottom;
            }
            else if (va == CHS_TextVerticalAlign.Center)
            {
                pivotY = cy;
            }
            else
            {
                pivotY = top;
            }

            return new PointD(pivotX, pivotY);
        }

        /// <summary>
        /// Same choice as GetLocationBaseTextPivotRotationPoint, but for West-based directions Left
        /// and Right swap, matching the mirrored horizontal shift in GetTextInitOffset; the
        /// vertical choice does not depend on direction.
        /// </summary>
        private static PointD GetTextPivotRotationPoint(IRectangle2D bnd, CHS_TextHorizontalAlign ha, CHS_TextVerticalAlign va, CHS_Direction dir)
        {
            double left = bnd.Left;
            double cx = bnd.CenterX;
            double right = bnd.Right;

            double bottom = bnd.Bottom;
            double cy = bnd.CenterY;
            double top = bnd.Top;

            double pivotX = 0;
            double pivotY = 0;

            if (dir == CHS_Direction.East || dir == CHS_Direction.SouthBaseEastRot90 || dir == CHS_Direction.WestBaseEastRot180 || dir == CHS_Direction.NorthBaseEastRot270)
            {
                if (ha == CHS_TextHorizontalAlign.Left)
                {
                    pivotX = left;
                }
                else if (ha == CHS_TextHorizontalAlign.Middle)
                {
                    pivotX = cx;
                }
                else
                {
                    pivotX = right;
                }
            }
            else
            {
                if (ha == CHS_TextHorizontalAlign.Left)
                {
                    pivotX = right;
                }
                else if (ha == CHS_TextHorizontalAlign.Middle)
                {
                    pivotX = cx;
                }
                else
                {
                    pivotX = left;
                }
            }

            if (va == CHS_TextVerticalAlign.Bottom)
            {
                pivotY = bottom;
            }
            else if (va == CHS_TextVerticalAlign.Center)
            {
                pivotY = cy;
            }
            else
            {
                pivotY = top;
            }

            return new PointD(pivotX, pivotY);
        }

        #endregion
    }
}
