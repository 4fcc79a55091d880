/*
 * Builds one attribute text for a schematic connection and repositions it against a boundary,
 * using a rule chosen by the string _attr, then wraps the result as undo actions. CreateActions
 * and the parameterless UpdateActions call the inherited Initialize, produce a figure through
 * Create or Update, and pass it to the inherited AddCreateAction or AddUpdateAction before
 * returning the inherited _actions list. Create and Update both end in PositionControl, which
 * rotates the figure to _angle and then moves it relative to _bnd.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create.Text.MFG
{
    public class MFGTextCreator : TextCreator
    {
        /// <summary>
        /// These four properties are read at call time, so changing them between calls changes the
        /// next Create or Update.
        /// </summary>
        public SchmConn _schm { get; set; }
        public IRectangle2D _bnd { get; set; }
        public string _attr { get; set; }
        public double _angle { get; set; }

        public MFGTextCreator(ICircuitDesign design, SchmConn updateParentSchm, IRectangle2D bnd, string attr, double angle = 0) : base(design)
        {
            _schm = updateParentSchm;
            _bnd = bnd;
            _attr = attr;
            _angle = angle;
        }

        /// <summary>
        /// This constructor leaves _attr null, so no placement rule matches and PositionControl
        /// only rotates.
        /// </summary>
        public MFGTextCreator(ICircuitDesign design, SchmConn schm, IRectangle2D bnd)
            : base(design)
        {
            _schm = schm;
            _bnd = bnd;
        }

        /// <summary>
        /// These shorter constructors pass a null boundary, so PositionControl returns the figure
        /// unrotated and unmoved until _bnd is set.
        /// </summary>
        public MFGTextCreator(ICircuitDesign design, string attr)
            : this(design, null, null, attr) { }

        public MFGTextCreator(ICircuitDesign design)
            : this(design, null, null, "Name") { }

        public List<AbstractAction> CreateActions(string txt, FontInfo fi = null)
        {
            Initialize();
            IFigure text = Create(txt, fi);
            AddCreateAction(_schm, text, _attr);
            return _actions;
        }

        public IFigure Create(string txt, FontInfo fi = null)
        {
            fi = GetFontStyle(_schm, fi);
            // The minimum height of 3 is applied first. The TapeMatMet check runs afterwards, so
            // that attribute ends at 2.5 whenever a style is found.
            if (fi != null && fi.Height < 3) fi.Height = 3;
            if (fi != null && _attr =="TapeMatMet") fi.Height = 2.5;
            IFigure text = NewTextFigure(_vh, txt, _attr, fi);
            if (_attr != null && _attr == "Length") text.Tag = "SegmentLength";
            if (_attr != null && _attr == "TapeMatMet") text.Tag = "TapeMatMet";
            Text = PositionControl(text, _bnd);
            return Text;
        }

        /// <summary>
        /// chgTxt is used as the replacement exactly as given, with no copy or repositioning. Null,
        /// not an empty list, comes back when the connection has no follow text for _attr.
        /// </summary>
        public List<AbstractAction> UpdateActions(IFigure chgTxt)
        {
            Initialize();
            IFigure source = GetFollowTextFigures(_schm, _attr);
            if (source == null) return null;

            AddUpdateAction(source, chgTxt);
            return _actions;
        }

        public List<AbstractAction> UpdateActions()
        {
            Initialize();
            IFigure src = GetFollowTextFigures(_schm, _attr);
            if (src == null) return null;
            IFigure oFig = Update(src);
            AddUpdateAction(src, oFig);
            return _actions;
        }

        public IFigure Update(IFigure orgText)
        {
            IFigure text = CopyTextFigure(_vh, orgText, true);
            Text = PositionControl(text, _bnd);
            return Text;
        }

        private IFigure PositionControl(IFigure text, IRectangle2D boundary)
        {
            if (text == null || boundary == null) return text;

            // Rotation runs only when the current angle differs from _angle by more than 0.0001.
            // RotateAt's result replaces text, and the Category and UniqueName read beforehand are
            // written back onto it.
            if (!GeometryUtil.AreEqual(text.RotationAngle, _angle, 0.0001))
            {
                int ct = text.Category;
                string tag = text.UniqueName;
                text = text.RotateAt(_angle, new PointD(text.FitBox.CenterX, text.FitBox.CenterY));
                text.Category = ct;
                text.UniqueName = tag;
            }

            Vector2D vec = new Vector2D(0, 0);

            // Each branch builds vec as the step from the text's current FitBox to a target
            // position. An attribute that matches no branch keeps a zero vector.
            if (_attr == "Name")
            {
                NamePositions nmPss = FindSettings.NamePosition(_setting, _schm);

                // movex places the text's left edge so that its center lines up with the boundary
                // center. For example, boundary X 10 and width 20 with a text width of 6 give 10 +
                // 10 - 3 = 17.
                double movex = boundary.X + boundary.HalfWidth - text.FitBox.HalfWidth;

                double movey = 0;
                if (nmPss == NamePositions.Top) movey = boundary.Top + _margin;
                if (nmPss == NamePositions.Middle) movey = boundary.Y + boundary.HalfHeight - text.FitBox.HalfHeight;
                if (nmPss == NamePositions.Bottom) movey = boundary.Y - text.FitBox.Height - _margin;

                vec = new Vector2D(movex - text.FitBox.X, movey - text.FitBox.Y);
            }

            // Order aligns the text's left edge with the boundary's left edge and the text's
            // bottom with the boundary's top.
            if (_attr == "Order")
            {
                vec.X = boundary.Left - text.FitBox.Left;
                vec.Y = boundary.Top - text.FitBox.Bottom;
            }

            if (_attr == "Length")
            {
                double movex = boundary.X + boundary.HalfWidth - text.FitBox.HalfWidth;

                double movey = boundary.Y + boundary.HalfHeight - text.FitBox.HalfHeight;

                vec = new Vector2D(movex - text.FitBox.X, movey - text.FitBox.Y);
            }

            if (_attr == "Option")
            {
                // With a nonzero angle, the text is first moved right of the boundary and centered
                // vertically, and SetBoundBoxes refreshes FitBox. That box origin is then rotated
                // about the boundary center by _angle, and vec becomes the remaining step, which
                // the final Move applies.
                if (_angle != 0)
                {
                    vec.X = boundary.Right - text.FitBox.Left;
                    vec.Y = boundary.CenterY - text.FitBox.CenterY;
                    text.Move(vec);

                    text.SetBoundBoxes();
                    PointD pt = GeometryUtil.GetRotatePointByAngle(boundary.CenterX, boundary.CenterY, text.FitBox.X, text.FitBox.Y, _angle);
                    vec.X = pt.X - text.FitBox.X;
                    vec.Y = pt.Y - text.FitBox.Y;
                }
                else
                {
                    vec.X = boundary.Right - text.FitBox.Left;
                    vec.Y = boundary.CenterY - text.FitBox.CenterY;
                }
            }

            if (_attr == "TapeMatMet")
            {
                // TapeMatMet centers the text on the boundary, offsets Y by one text height plus
                // the margin, and colors the text violet.
                vec = new Vector2D(boundary.CenterX - text.FitBox.CenterX, boundary.CenterY - text.FitBox.CenterY + text.FitBox.Height + _margin);
                (text as IText).FillColor = System.Drawing.Color.Violet;
            }

            text.Move(vec);
            return text;
        }
    }
}
