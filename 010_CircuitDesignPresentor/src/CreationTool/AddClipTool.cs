/*
 * Places a manufacturing clip on a picked node. The constructor builds the clip figure from a
 * cached symbol, or from a part-number text when no symbol exists, then centers it on the node and
 * enlarges it. The tool then waits for keys. Space cycles the preview through four rotations; each
 * is rotated once from the unrotated figure, cached, and its angle recorded. Enter runs Run, which
 * adds angle-dependent labels to the previewed figure and submits one operation that creates the
 * clip model, its connectivity record under the node's record, the figure on the manufacturing
 * layer and a tree refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity.MFG;
using LocalizationPackage;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using ZenbeNex.Controller;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPackage;
using ZenbeNex.View;

namespace CircuitDesignPresentor.CreationTool
{
    public class AddClipTool : CreateHarnessTool, IController
    {
        #region Fields
        /// <summary>
        /// Category code written into the new model's Type, its connectivity record's Type and the
        /// clip figure's Category, so all three carry the same value.
        /// </summary>
        private const int MfgClipsCategory = -7998;

        ICircuitDesign m_design = null;

        private readonly IFigureMover m_figureMover;
        /// <summary>
        /// Maps the rotation counter (0..3) to the angle in degrees used both to rotate the preview
        /// and to lay out labels; filled by GetAngleMap.
        /// </summary>
        private readonly IDictionary<int, Double> m_angleMap;
        /// <summary>
        /// Cache of rotated previews keyed by rotation counter. Key 0 holds the unrotated, enlarged
        /// figure that every other entry is rotated from, so rotations never accumulate.
        /// </summary>
        private readonly IDictionary<int, IFigure> m_rotateFigureMap;
        /// <summary>
        /// Index into the angle map; IncreaseRotationCounter wraps it from 3 back to 0.
        /// </summary>
        private int m_rotationAngleCounter;
        private readonly PointD m_fixPoint = PointD.Empty;
        private readonly IFigure m_initFigure;
        /// <summary>
        /// Angle of the preview currently shown, read by AddClipTextFigures so labels match the
        /// chosen rotation; stays 0 until Space is pressed.
        /// </summary>
        private double m_angle = 0;

        IFigure _nodeF = null;
        CreateClipInfo _cc = null;

        IFigure _clipF = null;

        #endregion

        #region Constructor
        public AddClipTool(ICircuitDesign design, IFigure nodeF, CreateClipInfo cc, IApp app) : base(design)
        {
            m_design = design;
            m_fixPoint = PointD.Empty;

            _cc = cc;
            _nodeF = nodeF;
            _clipF = CreateClipFigure();

            // The clip is aligned by its first circle's center when it has one, so that circle,
            // not the symbol's box center, lands on the node center; the move vector is node
            // center minus that point.
            PointD clipCenter = GetClipCenterPoint(_clipF);
            PointD nodeCenter = new PointD(nodeF.FitBox.CenterX, nodeF.FitBox.CenterY);

            _clipF.Move(new Vector2D(nodeCenter.X - clipCenter.X, nodeCenter.Y - clipCenter.Y));

            m_fixPoint = new PointD(nodeCenter);

            m_figureMover = new FixPointFigureMover(_clipF, nodeCenter, m_fixPoint);

            // Enlarged threefold about the node center, which stays fixed. For a cached symbol,
            // already shrunk to 0.3 in CreateClipFigure, the net size is 0.9 of the stored symbol.
            m_initFigure = this._clipF.ScaleAt(3.0, m_fixPoint);
            m_rotateFigureMap = new Dictionary<int, IFigure> { { 0, m_initFigure } };
            m_angleMap = GetAngleMap();
            // Both the shown figure and the mover switch to the enlarged copy, which is rotation
            // entry 0.
            _clipF = m_initFigure;
            m_figureMover.Figure = m_initFigure;
        }
        #endregion

        #region Methods
        /// <summary>
        /// The cached symbol figures for SymbolType are combined and shrunk to 0.3 about the
        /// origin; position is irrelevant here because the constructor moves the result onto the
        /// node. Without a cached symbol the part number becomes a text figure, which is not a
        /// CompoundFigure, so AddClipTextFigures adds no labels to it.
        /// </summary>
        private IFigure CreateClipFigure()
        {
            Dictionary<String, List<IFigure>> Dic_SymClip = MFGMemCachedLib.SymClip;
            if (Dic_SymClip.ContainsKey(_cc.SymbolType))
            {
                CompoundFigure _comFig = new CompoundFigure(Dic_SymClip[_cc.SymbolType]);
                _comFig = _comFig.ScaleAt(0.3, new PointD(0, 0)) as CompoundFigure;
                _comFig.SetBoundBoxes();

                return _comFig;
            }
            else
            {
                IFigure _comFig = new TextFigure(_cc.PartNumber, new PointD(_nodeF.FitBox.CenterX, _nodeF.FitBox.CenterY), 2.0);
                // Bound boxes are measured through the view handler so FitBox is valid before the
                // constructor centers the figure.
                FigureItemUtil.SetTextBoundBoxes(_comFig, _design.Presentor.View.ViewHandler);
                return _comFig;
            }
        }

        /// <summary>
        /// Adds up to five labels (two section labels, clip code, part number, option) into the
        /// compound clip figure, skipping empty fields and refreshing bound boxes after each
        /// addition.
        /// </summary>
        private void AddClipTextFigures(IFigure clipF)
        {
            CompoundFigure com1 = clipF as CompoundFigure;

            if (com1 == null) return;

            // Section and option labels are positioned against this box, built before any label is
            // added. The clip code and part number use clipF.FitBox instead, read after earlier
            // labels have been added and bound boxes refreshed.
            Rectangle2D r2d = new Rectangle2D(com1.FitBox);

            if (!string.IsNullOrEmpty(_cc.Section))
            {
                TextFigure textFigureA = GetClipText(r2d, _cc.Section, "ClipSectionA", m_angle, _cc.RazorType);

                TextFigure textFigureB = GetClipText(r2d, _cc.Section, "ClipSectionB", m_angle, _cc.RazorType);

                com1.Figures.Add(textFigureA);
                com1.Figures.Add(textFigureB);
                com1.SetBoundBoxes();
            }

            if (!string.IsNullOrEmpty(_cc.ClipCode))
            {
                TextFigure textFigureC = GetClipText(clipF.FitBox, _cc.ClipCode, "ClipCode", m_angle, _cc.RazorType);
                com1.Figures.Add(textFigureC);
                com1.SetBoundBoxes();
            }

            if (!string.IsNullOrEmpty(_cc.PartNumber))
            {
                TextFigure textFigureD = GetClipText(clipF.FitBox, _cc.PartNumber, "PartNumber", m_angle, _cc.RazorType);
                com1.Figures.Add(textFigureD);
                com1.SetBoundBoxes();
            }

            if (!string.IsNullOrEmpty(_cc.Option))
            {
                TextFigure textFigureE = GetClipText(r2d, _cc.Option, "OptionExpression", m_angle, _cc.RazorType);
                com1.Figures.Add(textFigureE);
                com1.SetBoundBoxes();
            }
        }

        /// <summary>
        /// Builds one label and positions it relative to bound. Returns null for empty text and an
        /// unplaced empty TextFigure for an unrecognised tag.
        /// </summary>
        private TextFigure GetClipText(IRectangle2D bound, string text, string tag, double rotAngle, string razortype)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            TextFigure textFigureA = new TextFigure();
            TextFigure textFigureB = new TextFigure();
            Vector2D moveV = new Vector2D();

            // Section labels are placed around the unrotated box, then rotated about the box
            // center by rotAngle and rotated back by -rotAngle about their own center. The
            // position follows the clip's rotation while the text stays upright; at rotAngle 0
            // neither rotation moves it.
            if (tag == "ClipSectionA" || tag == "ClipSectionB")
            {
                if (tag == "ClipSectionA")
                {
                    textFigureA = CreateTextFigure(new PointD(0, 0), text, "ClipSectionA", 1.2, "RomanS", 0.6, Color.BurlyWood);

                    // Label A sits at the top edge. For vertical angles (90 or 270) on SECTION
                    // razor types, it is offset by the full text height instead of 0.2, and x
                    // shifts by the text width, or leftward by width + 2 for types containing
                    // "_B".
                    double y = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION") ? textFigureA.FitBox.Top - textFigureA.Height : textFigureA.FitBox.Top - 0.2;
                    double x = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION") ?
                        razortype.Contains("_B") ? textFigureA.FitBox.CenterX - (textFigureA.FitBox.Width + 2) : textFigureA.FitBox.CenterX + textFigureA.FitBox.Width
                        : textFigureA.FitBox.CenterX - 0.2;

                    // Only the exact types SECTION_CLIP_B and SECTION_CLIP_HORI_B anchor to the
                    // box's left edge; every other type anchors to the right edge.
                    moveV = razortype.Equals("SECTION_CLIP_B") || razortype.Equals("SECTION_CLIP_HORI_B") ?
                        new Vector2D(bound.Left - x, bound.Top - y) :
                        new Vector2D(bound.Right - x, bound.Top - y);

                    textFigureA.Move(moveV);
                }
                else if (tag == "ClipSectionB")
                {
                    textFigureA = CreateTextFigure(new PointD(0, 0), text, "ClipSectionB", 1.2, "RomanS", 0.6, Color.BurlyWood);

                    // Mirror of label A, measured from the bottom edge.
                    double y = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION") ? textFigureA.FitBox.Bottom + textFigureA.Height : textFigureA.FitBox.Bottom + 0.2;
                    double x = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION") ?
                        razortype.Contains("_B") ? textFigureA.FitBox.CenterX - (textFigureA.FitBox.Width + 2) : textFigureA.FitBox.CenterX + textFigureA.FitBox.Width
                        : textFigureA.FitBox.CenterX - 0.2;

                    moveV = razortype.Equals("SECTION_CLIP_B") || razortype.Equals("SECTION_CLIP_HORI_B") ?
                        new Vector2D(bound.Left - x, bound.Bottom - y) :
                        new Vector2D(bound.Right - x, bound.Bottom - y);

                    textFigureA.Move(moveV);
                }

                textFigureB = (TextFigure)textFigureA.RotateAt(rotAngle, new PointD(bound.CenterX, bound.CenterY));
                return (TextFigure)textFigureB.RotateAt(-rotAngle, new PointD(textFigureB.FitBox.CenterX, textFigureB.FitBox.CenterY));
            }
            else
            {
                if (tag == "OptionExpression")
                {
                    textFigureA = CreateTextFigure(new PointD(0, 0), text, "OptionExpression", 0.7, "RomanS", 0.6, Color.Yellow);
                    // Moves the option text so its left edge sits 3 units beyond bound.Right and
                    // its bottom edge meets bound.Top.
                    moveV = new Vector2D(bound.Right - (textFigureA.FitBox.Left - 3), bound.Top - textFigureA.FitBox.Bottom);

                    textFigureA.Move(moveV);
                }

                if (tag == "ClipCode")
                {
                    textFigureA = CreateTextFigure(new PointD(0, 0), text, "ClipCode", 1.2, "RomanS", 0.6, Color.Red);
                    // Centered horizontally with its bottom on bound.Top. For vertical SECTION
                    // cases the label shifts 0.3 further, e.g. a top of 10 gives a label bottom of
                    // 10.3.
                    moveV = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION") ?
                        new Vector2D(bound.CenterX - textFigureA.FitBox.CenterX, bound.Top - (textFigureA.FitBox.Bottom - 0.3)) :
                        new Vector2D(bound.CenterX - textFigureA.FitBox.CenterX, bound.Top - textFigureA.FitBox.Bottom);

                    textFigureA.Move(moveV);
                }

                if (tag == "PartNumber")
                {
                    textFigureA = CreateTextFigure(new PointD(0, 0), text, "PartNumber", 1.2, "RomanS", 0.6, Color.Green);
                    // Centered with its top on bound.Bottom; vertical SECTION cases give a top of
                    // bound.Bottom - 0.3.
                    moveV = (rotAngle == 90 || rotAngle == 270) && razortype.Contains("SECTION") ?
                        new Vector2D(bound.CenterX - textFigureA.FitBox.CenterX, bound.Bottom - (textFigureA.FitBox.Top + 0.3)) :
                        new Vector2D(bound.CenterX - textFigureA.FitBox.CenterX, bound.Bottom - textFigureA.FitBox.Top);

                    textFigureA.Move(moveV);
                }

                return textFigureA;
            }  
        }

        private TextFigure CreateTextFigure(PointD inPt, String text, Object tag, Double fSize, string font, double ratio, Color color)
        {
            // Font size scales with the sheet grid: a grid step of 2.5 and fSize 1.2 give 3.0.
            Double fontSize = _design.Sheet.GridStepX * fSize;
            TextFigure textFigure = new TextFigure(text, font, inPt, fontSize)
            {
                Tag = tag,
                FillColor = color,
                FontWidthRatio = (float)ratio
            };
            // Bound boxes are set immediately because GetClipText positions every label from its
            // FitBox.
            FigureItemUtil.SetTextBoundBoxes(textFigure, _design.Presentor.View.ViewHandler);

            return textFigure;
        }

        /// <summary>
        /// Collects every change in a single EntityOperationInfo and hands it to
        /// MfgComponentCreation, so model, connectivity, figure and tree update are executed
        /// together.
        /// </summary>
        private void Run()
        {
            string _mfgId = MfgLayerCategory._ManufacturingLayer.ToString();

            EntityOperationInfo info = new EntityOperationInfo();

            SchmConn schmF = FindQueries.Schm(_design, _nodeF.UniqueName);
            // schmF is the node's current record and schmFOld a copy that receives the new child;
            // the update pair lists the unchanged record first and the modified copy second.
            SchmConn schmFOld = new SchmConn(schmF);


            Whpa whpa = new Whpa
            {
                Name = _cc.PartNumber,
                OptionExpression = _cc.Option,
                Type = MfgClipsCategory
            };
            info.CreateModels.Add(whpa);

            // The connectivity record reuses the model's Id, and the figure's UniqueName is set to
            // the same Id, linking model, record and figure.
            SchmConn c1 = new SchmConn
            {
                Id = whpa.Id,
                Type = MfgClipsCategory
            };
            c1.ParentId = schmFOld.Id;
            info.CreateSchemCvties.Add(c1);

            // Labels are added only here, using m_angle from the last rotation, so the preview
            // shown before Enter carries no labels.
            AddClipTextFigures(_clipF);
            _clipF.UniqueName = whpa.Id;
            _clipF.Category = MfgClipsCategory;

            schmFOld.AddChildId(c1.Id);
            info.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(schmF, schmFOld));

            info.CreateFigures.Add(new Lemonade.Pair<IFigure, string>(_clipF, _mfgId));

            UpdateTreeAction updateTreeAction0 = new UpdateTreeAction(_design, true, false, false);
            info.AddedObjectTreeNodeActions.Add(updateTreeAction0);

            MfgComponentCreation action = new MfgComponentCreation(_design, info);
            action.Execute();
        }

        /// <summary>
        /// Uses the first circle among the compound's parts when present; otherwise, and for
        /// non-compound figures, the box center.
        /// </summary>
        private PointD GetClipCenterPoint(IFigure clipFigure)
        {
            CompoundFigure compoundF = clipFigure as CompoundFigure;

            if (compoundF == null)
                return new PointD(clipFigure.FitBox.CenterX, clipFigure.FitBox.CenterY);

            foreach (ICircle circle in compoundF.Figures.OfType<ICircle>())
            {
                return new PointD(circle.CenterX, circle.CenterY);
            }

            return new PointD(clipFigure.FitBox.CenterX, clipFigure.FitBox.CenterY);
        }
        #endregion

        #region IController Members
        public void OnMouseDown(MouseEventArgs e)
        { }

        public void OnMouseDoubleDown(MouseEventArgs e)
        { }

        public void OnMouseMove(MouseEventArgs e)
        { }

        public void OnMouseUp(MouseEventArgs e)
        { }

        /// <summary>
        /// Space rotates only the preview and refreshes the dynamic view. Enter commits the clip,
        /// re-renders and returns to selection mode. All other keys are ignored here.
        /// </summary>
        public void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Space:
                    IncreaseRotationCounter();
                    SetRotationFigure(m_rotationAngleCounter);
                    m_design.Presentor.View.UpdateDynamicView();
                    return;
                case Keys.Enter:
                    break;

                default:
                    return;
            }
            Run();
            m_design.Presentor.View.RenderAll(true);
            m_design.Presentor.View.RestoreSelectionMode();
        }

        public void Redraw(Graphics graphics)
        {
            // Drawn with the pen and brush inherited from the base tool.
            _clipF.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, _collistionPen, _brush);

            Font font = GraphicsFactory.GetFont("Arial");
            // Hint text is drawn in a 15× scaled space at fixed positions; ResetTransform undoes
            // the scaling so later drawing on the same Graphics is unaffected.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString("Space : Rotate Clip", font, Brushes.White, 0f, 0f);
            graphics.DrawString("Enter : Add Clip", font, Brushes.White, 0f, 1.2f);
            graphics.DrawString("ESC : Cancel", font, Brushes.White, 0f, 2.4f);
            graphics.ResetTransform();
        }

        /// <summary>
        /// Cycles 0, 1, 2, 3, 0, …
        /// </summary>
        private void IncreaseRotationCounter()
        {
            if (m_rotationAngleCounter >= 3)
            {
                m_rotationAngleCounter = 0;
            }
            else
            {
                m_rotationAngleCounter++;
            }
        }

        public void Update()
        {}

        public override bool CanDraw
        {
            get { return true; }
        }

        /// <summary>
        /// Angles step down 0, 270, 180, 90 as the counter rises.
        /// </summary>
        private IDictionary<int, Double> GetAngleMap()
        {
            Dictionary<int, double> angleMap = new Dictionary<int, double>
            {
                { 0, 0 },
                { 1, 270 },
                { 2, 180 },
                { 3, 90 }
            };

            return angleMap;
        }

        /// <summary>
        /// On the first use of a counter, entry 0 is rotated by its mapped angle about the mover's
        /// MovePoint and cached; later presses reuse the cache. For example, counter 2 rotates
        /// entry 0 by 180.
        /// </summary>
        private void SetRotationFigure(int m_rotationCounter)
        {
            IFigure f;
            if (!m_rotateFigureMap.ContainsKey(m_rotationCounter))
            {
                f = m_rotateFigureMap[0];
                m_rotateFigureMap.Add(m_rotationAngleCounter, f.RotateAt(m_angleMap[m_rotationCounter], m_figureMover.MovePoint));
            }
            m_angle = m_angleMap[m_rotationCounter];
            IFigure rotateFigure = m_rotateFigureMap[m_rotationCounter];
            // The shown figure and the mover switch together so Redraw and Run use the same
            // rotation.
            _clipF = rotateFigure;
            m_figureMover.Figure = rotateFigure;
        }
        #endregion
    }
}
