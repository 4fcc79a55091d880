/*
 * Builds a text label for a schematic item and produces create or update actions for it. The label
 * is sized, tagged by attribute, rotated to the stored angle and placed against a boundary
 * rectangle. CreateActions and both UpdateActions overloads call Initialize first, then fill and
 * return the inherited _actions list. Create and Update both pass the figure through
 * PositionControl, whose placement rule depends on the _attr string. The result is also stored in
 * the inherited Text property.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Item; (no file declares this namespace)
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
// using CircuitDesignPresentor.Create.Repository; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using ZenbeNex;

namespace CircuitDesignPresentor.Create.Text.MFG
{
    public class MFGTextCreator : TextCreator
    {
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
        /// Leaves _attr null and _angle at 0, so PositionControl matches no attribute branch: the
        /// text is only rotated to angle 0 if needed and then moved by a zero vector.
        /// </summary>
        public MFGTextCreator(ICircuitDesign design, SchmConn schm, IRectangle2D bnd) : base(design)
        {
            _schm = schm;
            _bnd = bnd;
        }

        /// <summary>
        /// Schematic and boundary are null here, so PositionControl returns the text unmoved.
        /// </summary>
        public MFGTextCreator(ICircuitDesign design, string attr) : this(design, null, null, attr)
        { }

        public MFGTextCreator(ICircuitDesign design) : this(design, null, null, "Name")
        { }

        /// <summary>
        /// The new label is registered under _schm with _attr as its attribute.
        /// </summary>
        public List<AbstractAction> CreateActions(string txt, FontInfo fi = null)
        {
            Initialize();
            IFigure text = this.Create(txt, fi);
            AddCreateAction(_schm, text, _attr);
            return _actions;
        }

        public IFigure Create(string txt, FontInfo fi = null)
        {
            // The font is clamped to a minimum height of 3 (for example 2 becomes 3), and this
            // clamp comes before the TapeMatMet override. A TapeMatMet label therefore always ends
            // at 2.5 when a font is present.
            fi = GetFontStyle(_schm, fi);
            if (fi != null && fi.Height < 3)
                fi.Height = 3;
            
            // A null font from GetFontStyle is left as it is on this path.
            if (_attr == "TapeMatMet" && fi != null)
                fi.Height = 2.5;
            
            IFigure figure = NewTextFigure(_vh, txt, _attr, fi);
            // The tag is set only for Length and TapeMatMet, and other attributes leave Tag as
            // NewTextFigure set it.
            if (_attr != null && _attr == "Length") figure.Tag = "SegmentLength";
            if (_attr != null && _attr == "TapeMatMet") figure.Tag = "TapeMatMet";
            Text = PositionControl(figure, _bnd);
            return Text;
        }

        public List<AbstractAction> UpdateActions(IFigure chgTxt)
        {
            Initialize();

            // Returns null, not an empty list, when no existing label is found for this schematic
            // and attribute. Callers must check for null.
            IFigure orgText = GetFollowTextFigures(_schm, _attr);            
            if (orgText == null)
                return null;

            // The replacement figure is used exactly as the caller passed it, with no
            // repositioning. The parameterless overload builds it through Update instead.
            AddUpdateAction(orgText, chgTxt);            
            return _actions;
        }

        public List<AbstractAction> UpdateActions()
        {
            Initialize();
            IFigure orgText = GetFollowTextFigures(_schm, _attr);
            if (orgText == null)
                return null;

            IFigure chgTxt = Update(orgText);
            AddUpdateAction(orgText, chgTxt);
            return _actions;
        }

        public IFigure Update(IFigure orgText)
        {
            // PositionControl works on the copy, so orgText is still available to pass to
            // AddUpdateAction next to the changed figure.
            IFigure chgText = CopyTextFigure(_vh, orgText, true);
            
            Text = PositionControl(chgText, _bnd);
            return Text;
        }

        private IFigure PositionControl(IFigure text, IRectangle2D boundary)
        {
            // A null boundary returns the text as it is, with no rotation and no move.
            if (text == null || boundary == null)
                return text;

            // Rotation happens only when the current angle differs from _angle by more than
            // 0.0001. Category and UniqueName are copied onto the figure RotateAt returns, so the
            // label keeps its identity.
            if (!GeometryUtil.AreEqual(text.RotationAngle, _angle, 0.0001))
            {
                int cat = text.Category;
                string id = text.UniqueName;
                text = text.RotateAt(_angle, new PointD(text.FitBox.CenterX, text.FitBox.CenterY));
                text.Category = cat;
                text.UniqueName = id;
            }

            Vector2D v = new Vector2D(0, 0);
            
            if (_attr == "Name")
            {
                NamePositions np = FindSettings.NamePosition(_setting, _schm);
                // Centres the label horizontally: a boundary at X 10 and width 20 has centre 20,
                // so a text 6 wide gets left = 17.
                double left = boundary.X + boundary.HalfWidth - text.FitBox.HalfWidth;
                double top = 0.0;
                // If the setting is none of UP, CENTER or DOWN, top stays 0.0 and the label is
                // moved toward Y 0.
                if (np == NamePositions.UP)
                {
                    top = boundary.Top + _margin;
                }
                else if (np == NamePositions.CENTER)
                {
                    top = boundary.Y + boundary.HalfHeight - text.FitBox.HalfHeight;
                }
                else if (np == NamePositions.DOWN)
                {
                    top = boundary.Y - text.FitBox.Height - _margin;
                }
                v = new Vector2D(left - text.FitBox.X, top - text.FitBox.Y);
            }

            if (_attr == "Order")
            {
                // Puts the text's left edge on the boundary's left edge and its bottom on the
                // boundary's top edge.
                v.X = boundary.Left - text.FitBox.Left;
                v.Y = boundary.Top - text.FitBox.Bottom;
            }

            if (_attr == "Length")
            {
                double left = boundary.X + boundary.HalfWidth - text.FitBox.HalfWidth;
                // Centres the label on the boundary in both directions.
                double top = boundary.Y + boundary.HalfHeight - text.FitBox.HalfHeight;
                v = new Vector2D(left - text.FitBox.X, top - text.FitBox.Y);
            }
            if (_attr == "Option")
            {
                // For a rotated option label, the label is first placed to the right of the
                // boundary, and that anchor is then rotated about the boundary centre by the
                // angle. The final offset moves the text onto the rotated anchor.
                if (_angle != 0)
                {
                    v.X = boundary.Right - text.FitBox.Left;
                    v.Y = boundary.CenterY - text.FitBox.CenterY;
                    
                    text.Move(v);
                    // Bounds are refreshed after the move so the FitBox read on the next line is
                    // the moved one.
                    text.SetBoundBoxes();
                    
                    PointD newP = GeometryUtil.GetRotatePointByAngle(boundary.CenterX, boundary.CenterY, text.FitBox.X, text.FitBox.Y, _angle);
                    if (!GeometryUtil.AreEqual(text.RotationAngle, _angle, 0.0001))
                    {
                        int optCat = text.Category;
                        string optId = text.UniqueName;
                        text = text.RotateAt(_angle, new PointD(text.FitBox.CenterX, text.FitBox.CenterY));
                        text.Category = optCat;
                        text.UniqueName = optId;
                    }
                    text.SetBoundBoxes();
                    // The text has already been moved once above, and this offset is added on top
                    // of that by the final Move.
                    v.X = newP.X - text.FitBox.X;
                    v.Y = newP.Y - text.FitBox.Y;
                }
                else
                {
                    v.X = boundary.Right - text.FitBox.Left;
                    v.Y = boundary.CenterY - text.FitBox.CenterY;
                }
            }

            if(_attr == "TapeMatMet")
            {
                // Centres the label on the boundary and then raises it by one text height plus
                // _margin. The cast assumes the figure is an IText.
                v = new Vector2D(boundary.CenterX - text.FitBox.CenterX, boundary.CenterY - text.FitBox.CenterY + text.FitBox.Height + _margin);
                (text as IText).FillColor = System.Drawing.Color.Violet;
            }

            // One move applies whichever offset was chosen. Attributes not handled above keep the
            // zero vector.
            text.Move(v);
            return text;
        }
    }
}
