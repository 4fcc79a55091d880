/*
 * Creates, renames and repositions a wire's attribute text along the longest segment of the wire.
 * CreateActions either builds a new text through Create or, when the wire already has text for the
 * key, renames it through ChangeActions. UpdateRepositionActions copies the existing text and
 * repositions it. Both placement paths use LongSegment to pick the line to follow and
 * PositionControl to turn and move the text, and each action method collects into the inherited
 * _actions list after Initialize.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create.Text
{
    public class WireTextCreator : TextCreator
    {
        private SchmConn _wireSchm;
        private List<IFigure> _segments;
        private IFigure _longSegment;

        public WireTextCreator(ICircuitDesign design, SchmConn updateWireSchm, List<IFigure> segments, IFigure longSegment = null)
            : base(design)
        {
            _wireSchm = updateWireSchm;
            _segments = segments;
            _longSegment = longSegment;
        }

        public WireTextCreator(ICircuitDesign design)
            : this(design, null, null, null) { }

        public List<AbstractAction> CreateActions(string name, string attrKey = "Name", FontInfo fi = null)
        {
            Initialize();
            // An empty key returns the list without any action.
            if (string.IsNullOrEmpty(attrKey)) return _actions;
            IFigure src = GetFollowTextFigures(_wireSchm, attrKey);
            // Existing text for the key is renamed instead of a second text being added.
            if (src == null)
            {
                IFigure text = Create(name, attrKey, fi);
                AddCreateAction(_wireSchm, text, attrKey);
            }
            else
            {
                ChangeActions(src, name, fi);
            }
            return _actions;
        }

        public IFigure Create(string name, string attrKey = "Name", FontInfo fi = null)
        {
            ILineSegment long_seg = LongSegment();
            // Without a usable line segment, no text is made and null is returned.
            if (long_seg == null) return null;
            fi = GetFontStyle(_wireSchm, fi);
            IFigure text = NewTextFigure(_vh, name, attrKey, fi);
            Text = PositionControl(text, long_seg, AttributesIntervalValue(attrKey));
            return Text;
        }

        public List<AbstractAction> UpdateRepositionActions(string attrKey = "Name")
        {
            Initialize();
            IFigure src = GetFollowTextFigures(_wireSchm, attrKey);
            IFigure nText = Update(src, attrKey);
            AddUpdateAction(src, nText);
            return _actions;
        }

        public IFigure Update(IFigure orgText, string attrKey = "Name")
        {
            ILineSegment long_seg = LongSegment();
            if (long_seg == null) return null;
            IFigure text = CopyTextFigure(_vh, orgText, true);
            Text = PositionControl(text, long_seg, AttributesIntervalValue(attrKey));
            return Text;
        }

        public List<AbstractAction> ChangeActions(IFigure orgText, string reName, FontInfo fi = null)
        {
            Initialize();
            if (orgText == null) return _actions;
            if (string.IsNullOrEmpty(reName)) return _actions;
            // A failed SetReName stops before any action is added. The font style is applied to
            // the copy only after the rename succeeds.
            IFigure text = CopyTextFigure(_vh, orgText, false);
            if (SetReName(_vh, text, reName, false) == false) return _actions;
            SetFontStyle(_vh, text, fi);
            AddUpdateAction(orgText, text);
            return _actions;
        }

        private IFigure PositionControl(IFigure text, ILineSegment midSeg, int interval = 0)
        {
            if (text == null || midSeg == null) return text;
            double interval_gap = 0;
            bool is_left_to_right = true;
            // A segment whose angle falls in 46 to 135 or 226 to 315 counts as vertical, so the
            // text is turned 90 degrees and given Category -1000. A Y difference under 0.001
            // forces the horizontal layout whatever the angle.
            double angle = GeometryUtil.GetAngle(midSeg.X1, midSeg.Y1, midSeg.X2, midSeg.Y2);
            if (angle >= 46 && angle <= 135) is_left_to_right = false;
            if (angle >= 226 && angle <= 315) is_left_to_right = false;
            double delta = Math.Abs(midSeg.Y1 - midSeg.Y2);
            if (delta < 0.001) is_left_to_right = true;
            if (is_left_to_right == false)
            {
                text = text.RotateAt(90, new PointD(text.FitBox.CenterX, text.FitBox.CenterY));
                text.Category = -1000;
            }
            // Description text gets one step of text height plus margin. For example, height 3 and
            // margin 1 give 4, applied after placement as a move of -4 in Y.
            if (interval != 0)
            {
                interval_gap = text.FitBox.Height * interval + _margin * interval;
            }
            PointD wire_center = new PointD(midSeg.CenterX, midSeg.CenterY);
            NamePositions nmPss = FindSettings.NamePosition(_setting, _wireSchm);
            Vector2D vec = new Vector2D(0, 0);
            // On vertical wires, Top puts the text's right edge a margin left of the center, and
            // any other setting except Middle puts its left edge a margin right of the center. On
            // horizontal wires, Top sets the text's bottom at center Y plus the margin, and the
            // other non-Middle case sets its top at center Y minus the margin. Middle centers the
            // text in both cases.
            if (is_left_to_right == false)
            {
                if (nmPss == NamePositions.Top) vec = new Vector2D(wire_center.X - text.FitBox.Right - _margin, wire_center.Y - text.FitBox.CenterY);
                else if (nmPss == NamePositions.Middle) vec = new Vector2D(wire_center.X - text.FitBox.CenterX, wire_center.Y - text.FitBox.CenterY);
                else vec = new Vector2D(wire_center.X - text.FitBox.Left + _margin, wire_center.Y - text.FitBox.CenterY);
            }
            else
            {
                if (nmPss == NamePositions.Top) vec = new Vector2D(wire_center.X - text.FitBox.CenterX, wire_center.Y - text.FitBox.Bottom + _margin);
                else if (nmPss == NamePositions.Middle) vec = new Vector2D(wire_center.X - text.FitBox.CenterX, wire_center.Y - text.FitBox.CenterY);
                else vec = new Vector2D(wire_center.X - text.FitBox.CenterX, wire_center.Y - text.FitBox.Top - _margin);
            }
            text.Move(vec);
            if (interval_gap != 0)
            {
                Vector2D v = new Vector2D(0, -interval_gap);
                text.Move(v);
            }
            return text;
        }

        private ILineSegment LongSegment()
        {
            // A segment given to the constructor takes priority over the list, and the cast yields
            // null if it is not an ILineSegment. Otherwise the longest of _segments is used, and a
            // null or empty list gives null.
            if (_longSegment != null)
            {
                return _longSegment as ILineSegment;
            }
            else
            {
                if (_segments == null || _segments.Count == 0) return null;
                int idx = FindQueries.MostLongSegmentIdx(_segments);
                IFigure fig = _segments[idx];
                return fig as ILineSegment;
            }
        }

        /// <summary>
        /// Only Description is stacked one step away. Name, empty keys and other keys use 0.
        /// </summary>
        private int AttributesIntervalValue(string attrKey)
        {
            if (string.IsNullOrEmpty(attrKey)) return 0;
            else if (attrKey == "Name") return 0;
            else if (attrKey == "Description") return 1;
            else return 0;
        }
    }
}
