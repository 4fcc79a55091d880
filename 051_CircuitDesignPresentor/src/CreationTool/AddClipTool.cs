/*
 * Lets the user place a clip symbol on a node figure with the keyboard, preview it, and then
 * commit it to the circuit design. The constructor builds the clip figure from the symbol library,
 * or as part-number text, and centres it on the node. It then scales the figure and stores it as
 * the unrotated preview. Space cycles the preview through four rotations, which are built on first
 * use and cached. Enter calls Run, which adds the labels, creates the design model, its connection
 * entry and the figure in one operation, then returns the view to selection mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.CreationTool
{
    public class AddClipTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Held separately from the base class's design field and used for view calls such as
        /// redraw, render and restoring selection mode.
        /// </summary>
        private ICircuitDesign m_design;
        private readonly IFigureMover m_figureMover;
        /// <summary>
        /// Maps the rotation counter (0 to 3) to a rotation in degrees.
        /// </summary>
        private readonly IDictionary<int, double> m_angleMap;
        /// <summary>
        /// Cache of preview figures keyed by rotation counter; entry 0 is the scaled, unrotated
        /// figure, and every other entry is rotated from it, never from the previous rotation.
        /// </summary>
        private readonly IDictionary<int, IFigure> m_rotateFigureMap;
        private int m_rotationAngleCounter;
        private readonly PointD m_fixPoint;
        private readonly IFigure m_initFigure;

        /// <summary>
        /// Angle of the current preview in degrees, used by the label placement so labels follow
        /// the chosen rotation.
        /// </summary>
        double m_angle = 0.0;

        public AddClipTool(ICircuitDesign design, IFigure nodeF, CreateClipInfo cc, IApp app) : base(design)
        {
            m_design = design;
            m_fixPoint = PointD.Empty;
            _cc = cc;
            _nodeF = nodeF;
            // Must run after _cc and _nodeF are set, because CreateClipFigure reads both.
            _clipF = CreateClipFigure();

            PointD clipCenter = GetClipCenterPoint(_clipF);
            PointD nodeCenter = new PointD(nodeF.FitBox.CenterX, nodeF.FitBox.CenterY);
            // Moves the clip so its anchor (its first circle's centre, or its box centre) lands
            // exactly on the node's centre.
            _clipF.Move(new Vector2D(nodeCenter.X - clipCenter.X, nodeCenter.Y - clipCenter.Y));
            m_fixPoint = new PointD(nodeCenter);

            // The mover is built with the figure as it is before scaling; its Figure is replaced
            // with the scaled preview further down.
            m_figureMover = new FixPointFigureMover(_clipF, nodeCenter, m_fixPoint);
            // Combined with the 0.3 scale applied to library symbols, a library clip ends up at
            // 0.3 × 3.0 = 0.9 of its stored size, centred on the node.
            m_initFigure = _clipF.ScaleAt(3.0, m_fixPoint);
            m_rotateFigureMap = new Dictionary<int, IFigure>
            {
                {0, m_initFigure}
            };
            m_angleMap = GetAngleMap();

            _clipF = m_initFigure;
            m_figureMover.Figure = m_initFigure;
        }

        private IFigure _nodeF;
        private CreateClipInfo _cc;
        private IFigure _clipF;

        /// <summary>
        /// Clips whose symbol type is in the cached library become a compound figure scaled by 0.3
        /// about the origin. Any other clip falls back to a text figure of its part number at the
        /// node centre.
        /// </summary>
        private IFigure CreateClipFigure()
        {
            Dictionary<string, List<IFigure>> dic = MFGMemCachedLib.SymClip;
            if (dic.ContainsKey(_cc.SymbolType))
            {
                CompoundFigure cc = new CompoundFigure(dic[_cc.SymbolType]);
                cc = cc.ScaleAt(0.3, new PointD(0, 0)) as CompoundFigure;
                // Bound boxes are recomputed because the scaling changes the figure's extent.
                cc.SetBoundBoxes();
                return cc;
            }
            else
            {
                IFigure tf = new TextFigure(_cc.PartNumber, new PointD(_nodeF.FitBox.CenterX, _nodeF.FitBox.CenterY), 2.0);
                tf.SetTextBoundBoxes(_design.Presentor.View.ViewHandler);
                return tf;
            }
        }

        /// <summary>
        /// Non-compound clips, i.e. the part-number text fallback, get no labels. Section and
        /// option labels are placed against the box captured before any label is added. ClipCode
        /// and PartNumber use the live fit box, which has already grown to include earlier labels.
        /// </summary>
        private void AddClipTextFigures(IFigure clipF)
        {
            CompoundFigure clipGroup = clipF as CompoundFigure;
            if (clipGroup == null)
                return;

            Rectangle2D BoundBox = new Rectangle2D(clipGroup.FitBox);

            if (!string.IsNullOrEmpty(_cc.Section))
            {
                TextFigure tf1 = GetClipText(BoundBox, _cc.Section, "ClipSectionA", m_angle, _cc.RazorType);
                TextFigure tf2 = GetClipText(BoundBox, _cc.Section, "ClipSectionB", m_angle, _cc.RazorType);
                clipGroup.Figures.Add(tf1);
                clipGroup.Figures.Add(tf2);
                clipGroup.SetBoundBoxes();
            }

            if (!string.IsNullOrEmpty(_cc.ClipCode))
            {
                TextFigure tf = GetClipText(clipF.FitBox, _cc.ClipCode, "ClipCode", m_angle, _cc.RazorType);
                clipGroup.Figures.Add(tf);
                clipGroup.SetBoundBoxes();
            }

            if (!string.IsNullOrEmpty(_cc.PartNumber))
            {
                TextFigure tf = GetClipText(clipF.FitBox, _cc.PartNumber, "PartNumber", m_angle, _cc.RazorType);
                clipGroup.Figures.Add(tf);
                clipGroup.SetBoundBoxes();
            }

            if (!string.IsNullOrEmpty(_cc.Option))
            {
                TextFigure tf = GetClipText(BoundBox, _cc.Option, "OptionExpression", m_angle, _cc.RazorType);
                clipGroup.Figures.Add(tf);
                clipGroup.SetBoundBoxes();
            }            
        }

        /// <summary>
        /// Returns null for empty text. An unknown tag returns an empty TextFigure. Labels are
        /// built at the origin, moved against the given bound, and only the section labels go
        /// through the rotation step.
        /// </summary>
        private TextFigure GetClipText(IRectangle2D bound, string text, string tag, double rotAngle, string razortype)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            TextFigure tf = new TextFigure();
            TextFigure rotateTf = new TextFigure();
            Vector2D v = new Vector2D();

            if (tag == "ClipSectionA" || tag == "ClipSectionB")
            {
                if (tag == "ClipSectionA")
                {
                    tf = CreateTextFigure(new PointD(0.0, 0.0), text, "ClipSectionA", 1.2, "RomanS", 0.6, System.Drawing.Color.BurlyWood);
                    // Unrotated example for section A: top = FitBox.Top - 0.2 and left = CenterX -
                    // 0.2. The move below therefore puts the label's top at bound.Top + 0.2 and
                    // its centre 0.2 past the chosen side edge.
                    double top = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION") ? tf.FitBox.Top - tf.Height : tf.FitBox.Top - 0.2;
                    // At 90 or 270 degrees on a SECTION type, the label moves sideways by its own
                    // width: a type containing "_B" gets its centre at the edge + width + 2, any
                    // other type gets it at the edge - width.
                    double left = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION") 
                        ? razortype.Contains("_B") ? tf.FitBox.CenterX - (tf.FitBox.Width + 2): tf.FitBox.CenterX + tf.FitBox.Width 
                        : tf.FitBox.CenterX - 0.2;
                    // Only the two exact "_B" clip types anchor against the bound's left edge;
                    // every other type anchors against the right edge.
                    v = razortype.Equals("SECTION_CLIP_B") || razortype.Equals("SECTION_CLIP_HORI_B") ? new Vector2D(bound.Left - left, bound.Top - top) : 
                        new Vector2D(bound.Right - left, bound.Top - top);
                    tf.Move(v);
                }
                else if (tag == "ClipSectionB")
                {
                    tf = CreateTextFigure(new PointD(0.0, 0.0), text, "ClipSectionB", 1.2, "RomanS", 0.6, System.Drawing.Color.BurlyWood);
                    // Mirror of section A along the bottom edge. Its bottom lands at bound.Bottom
                    // - 0.2 (or minus its height when vertical), using the same horizontal rules.
                    double top = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION") ? tf.FitBox.Bottom + tf.Height : tf.FitBox.Bottom + 0.2;
                    double left = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION")
                        ? razortype.Contains("_B") ? tf.FitBox.CenterX - (tf.FitBox.Width + 2) : tf.FitBox.CenterX + tf.FitBox.Width
                        : tf.FitBox.CenterX - 0.2;
                    v = razortype.Equals("SECTION_CLIP_B") || razortype.Equals("SECTION_CLIP_HORI_B") ? new Vector2D(bound.Left - left, bound.Bottom - top) : 
                        new Vector2D(bound.Right - left, bound.Bottom - top);
                    tf.Move(v);
                }
                // Rotating about the bound centre and then back about the label's own centre moves
                // the label's position with the clip, while its text keeps its unrotated
                // orientation.
                rotateTf = tf.RotateAt(rotAngle, new PointD(bound.CenterX, bound.CenterY)) as TextFigure;
                return rotateTf.RotateAt(-rotAngle, new PointD(rotateTf.FitBox.CenterX, rotateTf.FitBox.CenterY)) as TextFigure;
            }
            else
            {
                if (tag == "OptionExpression")
                {
                    tf = CreateTextFigure(new PointD(0.0, 0.0), text, "OptionExpression", 0.7, "RomanS", 0.6, System.Drawing.Color.Yellow);
                    // Puts the label's left edge 3 units past bound.Right and its bottom on
                    // bound.Top.
                    v = new Vector2D(bound.Right - (tf.FitBox.Left - 3), bound.Top - tf.FitBox.Bottom);
                    tf.Move(v);
                }
                if (tag == "ClipCode")
                {
                    tf = CreateTextFigure(new PointD(0.0, 0.0), text, "ClipCode", 1.2, "RomanS", 0.6, System.Drawing.Color.Red);
                    // Centred horizontally, with its bottom on bound.Top. A vertical SECTION clip
                    // moves it a further 0.3 out, so its bottom sits at bound.Top + 0.3.
                    v = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION") ? new Vector2D(bound.CenterX - tf.FitBox.CenterX, bound.Top - (tf.FitBox.Bottom - 0.3)) :
                        new Vector2D(bound.CenterX - tf.FitBox.CenterX, bound.Top - tf.FitBox.Bottom);
                    tf.Move(v);
                }
                if (tag == "PartNumber")
                {
                    tf = CreateTextFigure(new PointD(0.0, 0.0), text, "PartNumber", 1.2, "RomanS", 0.6, System.Drawing.Color.Green);
                    // Centred horizontally, with its top on bound.Bottom, or at bound.Bottom - 0.3
                    // for a vertical SECTION clip.
                    v = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION") ? new Vector2D(bound.CenterX - tf.FitBox.CenterX, bound.Bottom - (tf.FitBox.Top + 0.3)) :
                        new Vector2D(bound.CenterX - tf.FitBox.CenterX, bound.Bottom - tf.FitBox.Top);
                    tf.Move(v);
                }

                return tf;
            }
        }

        private TextFigure CreateTextFigure(PointD inPt, string text, object tag, double fSize, string font, double ratio, System.Drawing.Color color)
        {
            // Text height is counted in grid steps: with GridStepX = 2.0 and fSize 1.2 the label
            // is 2.4 units tall.
            double height = _design.Sheet.GridStepX * fSize;

            TextFigure tf = new TextFigure(text, font, inPt, height)
            {
                Tag = tag,
                FillColor = color,
                FontWidthRatio = (float)ratio
            };

            tf.SetTextBoundBoxes(_design.Presentor.View.ViewHandler);
            return tf;
        }

        /// <summary>
        /// Everything is queued on one EntityOperationInfo and applied by a single
        /// MfgComponentCreation.Execute.
        /// </summary>
        private void Run()
        {
            string mfgCategory = MfgLayerCategory.Clip.ToString();
            EntityOperationInfo op = new EntityOperationInfo();
            SchmConn connode = CircuitDesignPackage.FindQueries.Schm(_design, _nodeF.UniqueName);
            // A new connection built from the node's existing one. The pair added below records
            // the old and updated versions so the update can swap them.
            SchmConn parentSchmConn = new SchmConn(connode);
            Whpa whpa = new Whpa
            {
                Name = _cc.PartNumber,
                OptionExpression = _cc.Option,
                Type = EntityType.WHP
            };
            op.CreateModels.Add(whpa);
            SchmConn whpaConn = new SchmConn
            {
                Id = whpa.Id,
                Type = EntityType.WHP
            };
            // Links the new clip entry and its parent in both directions: the clip records the
            // parent's id, and the parent gets the clip's id as a child.
            whpaConn.ParentId = parentSchmConn.Id;
            op.CreateSchemCvties.Add(whpaConn);
            // Labels are added only at commit time, using the final rotation in m_angle, so the
            // preview shows the bare symbol.
            AddClipTextFigures(_clipF);
            // Giving the figure the model's id ties the drawn clip to the created model entry.
            _clipF.UniqueName = whpa.Id;
            _clipF.Category = EntityType.WHP;
            parentSchmConn.AddChildId(whpaConn.Id);
            op.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(connode, parentSchmConn));
            op.CreateFigures.Add(new Pair<IFigure, string>(_clipF, mfgCategory));                       
            UpdateTreeAction updateTree = new UpdateTreeAction(_design, true, false, false);
            op.AddedObjectTreeNodeActions.Add(updateTree);
            MfgComponentCreation creation = new MfgComponentCreation(_design, op);
            creation.Execute();
        }

        /// <summary>
        /// The mouse handlers do nothing; the clip stays on the node and only the keyboard drives
        /// the tool.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Space:
                    IncreaseRotationCounter();
                    // Uses the counter just advanced, so the preview and m_angle always match the
                    // counter.
                    SetRotationFigure(m_rotationAngleCounter);
                    m_design.Presentor.View.UpdateDynamicView();
                    break;

                case Keys.Return:
                    Run();
                    // The full render happens only after Run has added the new figure, and
                    // selection mode is restored last.
                    m_design.Presentor.View.RenderAll(true);

                    // 선택모드로 복귀시킨다.
                    m_design.Presentor.View.RestoreSelectionMode();
                    break;
            }
        }

        public void Redraw(System.Drawing.Graphics graphics)
        {
            // 도면 표시
            _clipF.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, _collistionPen, _brush);

            // 도움말 표시
            System.Drawing.Font font = GraphicsFactory.GetFont("Arial");
            // Scaling by 15 makes the help lines at y = 0, 1.2 and 2.4 land at 0, 18 and 36 in
            // device units. ResetTransform below undoes the scale.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString("Space : Rotate Clip", font, System.Drawing.Brushes.White, 0, 0);
            graphics.DrawString("Enter : Add Clip", font, System.Drawing.Brushes.White, 0, 1.2f);
            graphics.DrawString("ESC : Cancel", font, System.Drawing.Brushes.White, 0, 2.4f);
            graphics.ResetTransform();
        }

        /// <summary>
        /// Cycles 0 → 1 → 2 → 3 → 0, so each Space press moves one step through the angle map.
        /// </summary>
        private void IncreaseRotationCounter()
        {
            if (!(m_rotationAngleCounter < 3))
            {
                m_rotationAngleCounter = 0;
                return;
            }
            m_rotationAngleCounter++;
        }

        public void Update()
        {
        }

        /// <summary>
        /// Always reports true; nothing in this class depends on any other condition for drawing.
        /// </summary>
        public override bool CanDraw 
        {
            get 
            {
                return true;
            }
        }

        /// <summary>
        /// For a compound clip, the first circle found supplies the anchor point. Without a circle,
        /// or for a single figure, the fit-box centre is used.
        /// </summary>
        private PointD GetClipCenterPoint(IFigure clipFigure)
        {
            CompoundFigure clipGroup = clipFigure as CompoundFigure;
            if (clipGroup == null)
                return new PointD(clipFigure.FitBox.CenterX, clipFigure.FitBox.CenterY);

            foreach (var circle in clipGroup.Figures.OfType<ICircle>())
            {
                return new PointD(circle.CenterX, circle.CenterY);
            }

            return new PointD(clipFigure.FitBox.CenterX, clipFigure.FitBox.CenterY);
        }

        private IDictionary<int, double> GetAngleMap()
        {
            // Pressing Space from the start gives 0, 270, 180, 90 and then 0 degrees again, one
            // quarter turn per press.
            Dictionary<int, double> dictionary = new Dictionary<int, double>
            {
                {0, 0.0},
                {1, 270.0},
                {2, 180.0},
                {3, 90.0}
            };

            return dictionary;
        }

        private void SetRotationFigure(int m_rotationCounter)
        {
            // A rotation is built on its first use only, from cache entry 0 about the mover's
            // MovePoint, so repeated presses reuse the cached figure.
            if (!m_rotateFigureMap.ContainsKey(m_rotationCounter))
            {
                IFigure figure = m_rotateFigureMap[0];
                m_rotateFigureMap.Add(m_rotationAngleCounter, figure.RotateAt(m_angleMap[m_rotationCounter], m_figureMover.MovePoint));
            }
            m_angle = m_angleMap[m_rotationCounter];
            IFigure rotatedFigure = m_rotateFigureMap[m_rotationCounter];

            // The tool's preview and the mover must point to the same figure, so both are updated
            // together.
            _clipF = rotatedFigure;
            m_figureMover.Figure = rotatedFigure;
        }
    }
}
