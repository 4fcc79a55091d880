/*
 * Creates, renames and repositions the follow text of a wire, such as its name. The
 * action-returning methods call the base Initialize first, look up the existing text for the
 * attribute key, and queue create or update actions for it. The text is anchored to one segment:
 * the segment given, or else the longest one in the list. It is placed against that segment's
 * midpoint, rotated 90 degrees for steep segments and offset according to the configured name
 * position and the base margin.
 */
using System.Collections.Generic;
using Lemonade;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Create.Text
{
    public class WireTextCreator : TextCreator
    {
        private SchmConn _wireSchm;
        private List<IFigure> _segments;
        private IFigure _longSegment;

        /// <summary>
        /// When longSegment is given, it takes priority over segments as the anchor.
        /// </summary>
        public WireTextCreator(ICircuitDesign design, SchmConn updateWireSchm, List<IFigure> segments, IFigure longSegment = null) : base(design)
        {
            _wireSchm = updateWireSchm;
            _segments = segments;
            _longSegment = longSegment;
        }

        /// <summary>
        /// With no wire connection or segments, there is no anchor, so Create and Update return
        /// null.
        /// </summary>
        public WireTextCreator(ICircuitDesign design) : this(design, null, null)
        {
        }

        public List<AbstractAction> CreateActions(string name, string attrKey = CircuitAttribute.Name, FontInfo fi = null)
        {
            Initialize();
            // An empty attribute key produces no actions.
            if (string.IsNullOrEmpty(attrKey)) return _actions;
            var figure = GetFollowTextFigures(_wireSchm, attrKey);
            //기존값 없음
            if (figure == null)
            {
                var creation = Create(name, attrKey, fi);
                AddCreateAction(_wireSchm, creation, attrKey);
            }
            //기존값이 있음
            else
            {
                //ReName
                ChangeActions(figure, name, fi);
            }
            return _actions;
        }

        public IFigure Create(string name, string attrKey = CircuitAttribute.Name, FontInfo fi = null)
        {
            // When there is no anchor segment, no text is built and Text keeps its earlier value.
            var longSegment = LongSegment();
            if (longSegment == null) return null;
            fi = GetFontStyle(_wireSchm, fi);
            var txt = NewTextFigure(_vh, name, attrKey, fi);
            // The placed text is stored in the base Text property as well as returned.
            Text = PositionControl(txt, longSegment);
            return Text;
        }

        /// <summary>
        /// 해당 속성값을 읽어서 위치를 다시 정렬시킴.
        /// </summary>
        /// <param name="attrKey">Follow Text 속성키 값</param>
        public List<AbstractAction> UpdateRepositionActions(string attrKey = CircuitAttribute.Name)
        {
            Initialize();
            var rootInfo = GetFollowTextFigures(_wireSchm, attrKey);
            var updatedTxt = Update(rootInfo);
            AddUpdateAction(rootInfo, updatedTxt);

            return _actions;
        }

        /// <summary>
        /// 텍스트 위치를 다시 정렬시킴
        /// </summary>
        public IFigure Update(IFigure orgText)
        {
            var longSegment = LongSegment();
            if (longSegment == null) return null;
            // This passes true to CopyTextFigure, whereas ChangeActions passes false. The copy is
            // then placed on the anchor again.
            var txt = CopyTextFigure(_vh, orgText, true);

            Text = PositionControl(txt, longSegment);
            return Text;
        }

        public List<AbstractAction> ChangeActions(IFigure orgText, string reName, FontInfo fi = null)
        {
            Initialize();
            if (orgText == null) return _actions;
            // No update is queued for a missing text or an empty new name, and none is queued when
            // SetReName fails.
            if (string.IsNullOrEmpty(reName)) return _actions;             
            var txt = CopyTextFigure(_vh, orgText, false);
            if (!SetReName(_vh, txt, reName, false)) return _actions;
            SetFontStyle(_vh, txt, fi);
            AddUpdateAction(orgText, txt);
            return _actions;
        }

        /// <summary>
        /// Rotates and moves the text so it sits at the middle of midSeg and returns it. A null
        /// text or segment is returned untouched.
        /// </summary>
        private IFigure PositionControl(IFigure text, ILineSegment midSeg)
        {  
            if (text == null || midSeg == null) return text;
            var horizontal = true;
            //가로, 혹은 세로 정의
            var angle = GeometryUtil.GetAngle(midSeg.X1, midSeg.Y1, midSeg.X2, midSeg.Y2);
            // The segment counts as vertical when its angle lies in 46..135 or 226..315. An angle
            // of 45 stays horizontal and 90 turns vertical.
            if (angle >= 46 && angle <= 135) horizontal = false;
            if (angle >= 226 && angle <= 315) horizontal = false;

            var hApprox = midSeg.Y1 - midSeg.Y2;
            var approx = System.Math.Abs(hApprox);
            // When Y1 and Y2 are within 0.001 of each other, the text is horizontal whatever the
            // angle test above decided.
            if (approx < 0.001) horizontal = true;
            if (!horizontal)
            {
                // The rotation is about the text's own center, so the offset below is computed
                // from the rotated box.
                text = text.RotateAt(90, new PointD(text.FitBox.CenterX, text.FitBox.CenterY));
                text.Category = (int) CircuitLayerCategory.FollowNameText;
            }
                

            var midPoint = new PointD(midSeg.CenterX, midSeg.CenterY);
            var nameLoc = FindSettings.NamePosition(_setting, _wireSchm);
            Vector2D vector = new Vector2D(0, 0);

            // Vertical text goes beside the segment. Left puts the box's right edge _margin short
            // of the midpoint X, the default puts its left edge _margin beyond it, and Center
            // centers it. All three center the box on the midpoint Y.
            if (!horizontal)
            {
                if (nameLoc == NamePositions.Left) vector = new Vector2D(midPoint.X - text.FitBox.Right - _margin, midPoint.Y - text.FitBox.CenterY);
                else if (nameLoc == NamePositions.Center) vector = new Vector2D(midPoint.X - text.FitBox.CenterX, midPoint.Y - text.FitBox.CenterY);
                else vector = new Vector2D(midPoint.X - text.FitBox.Left + _margin, midPoint.Y - text.FitBox.CenterY);
            }
            else
            {
                // Horizontal text is centered on the midpoint X. Left moves its Bottom to the
                // midpoint Y plus _margin, and the default moves its Top to the midpoint Y minus
                // _margin. For example, a midpoint Y of 50, a margin of 2 and a Bottom of 40 give
                // a shift of 12, so Bottom ends at 52.
                if (nameLoc == NamePositions.Left) vector = new Vector2D(midPoint.X - text.FitBox.CenterX, midPoint.Y - text.FitBox.Bottom + _margin);
                else if (nameLoc == NamePositions.Center) vector = new Vector2D(midPoint.X - text.FitBox.CenterX, midPoint.Y - text.FitBox.CenterY);
                else vector = new Vector2D(midPoint.X - text.FitBox.CenterX, midPoint.Y - text.FitBox.Top - _margin);
            }
            text.Move(vector);
            return text;
        }

        private ILineSegment LongSegment()
        {
            if (_longSegment != null)
            {
                // An anchor that is not an ILineSegment becomes null through the as cast, and
                // Create and Update then return null.
                return _longSegment as ILineSegment;
            }
            else 
            {
                // Without a given long segment, a null or empty list means no anchor.
                if (_segments == null || _segments.Count == 0) return null;
                // The index from MostLongSegmentIdx decides which segment's midpoint the text
                // follows.
                var idx = FindQueries.MostLongSegmentIdx(_segments);
                var mid = _segments[idx];
                return mid as ILineSegment;
            }
        }
    }
}
