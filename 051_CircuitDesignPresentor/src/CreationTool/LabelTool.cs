/*
 * Lets the user place a named label on a line segment. A dialog first collects the name and
 * description. Mouse moves then find the segment under the cursor and the nearest point on it. A
 * left click builds a boxed text figure centred on that point, rotates it to the segment and
 * registers it as a new label part. OnMouseMove keeps _hitSegF and _centerPoint current, Redraw
 * reads _hitSegF to highlight it, and OnMouseDown consumes both. LabelCreator puts the new model,
 * its connectivity entry under the segment's entry, the figure and a tree refresh into one
 * EntityOperationInfo, which CircuitComponentCreation executes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Lemonade.Mathmatics;
using System.Drawing.Drawing2D;
using ZenbeNex;
using ZenbeNex.Controller;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Gui.MFG.Component;
using GuiLabs.Undo;
// using CircuitDesignPackage.Document.Category; (no file declares this namespace)
// using Lemonade.Collections; (no file declares this namespace)
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.GraphicsConfig;
using LocalizationPackage;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade;

namespace CircuitDesignPresentor.CreationTool
{
    public class LabelTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Figures returned by the segment collision check on the latest mouse move; only the first
        /// one is used.
        /// </summary>
        List<IFigure> _hitSegments = new List<IFigure>();
        /// <summary>
        /// Segment under the cursor, or null when nothing usable is hit; OnMouseDown does nothing
        /// while it is null.
        /// </summary>
        SegmentFigure _hitSegF = null;

        IApp _app;
        DefaultCollisionChecker _dcc;
        IViewHandler _vh;
        PointD _movePoint;
        /// <summary>
        /// Point on the hit segment nearest the cursor, in CAD coordinates; (0,0) is read as not
        /// yet set, so clicks are ignored until a move has projected onto a segment.
        /// </summary>
        PointD _centerPoint;

        string _labelName = string.Empty;
        string _labelDescrption = string.Empty;

        /// <summary>
        /// The label dialog is shown at once, so the user answers it before any mouse input reaches
        /// the tool.
        /// </summary>
        public LabelTool(IApp app, ICircuitDesign design) : base(design)
        {
            _app = app;
            initData();
        }

        private void initData()
        {
            // Name and description are stored only when the dialog returns OK with a non-empty
            // name. An empty name puts the view back in selection mode and returns before the view
            // handler, collision checker and points below are set.
            FrmAddLabel frm = new FrmAddLabel();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(frm.te_name.Text))
                {
                    _design.Presentor.View.RestoreSelectionMode();
                    _design.Presentor.View.RenderAll();
                    return;
                }

                _labelName = frm.te_name.Text;
                _labelDescrption = frm.me_description.Text;
            }

            _vh = _design.Presentor.View.ViewHandler;
            // Collision checker restricted to the segment category, used by OnMouseMove to find
            // the segment under the cursor.
            _dcc = new DefaultCollisionChecker(_design, MfgConstant.CT_SEG);
            _movePoint = new PointD(0, 0);
            _centerPoint = new PointD();
        }
        
        #region IController member

        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e) { }

        public void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left) return;

            if (_hitSegF == null) return;

            // This also skips a click whose projected point lies exactly at the origin.
            if (_centerPoint.X == 0 && _centerPoint.Y == 0) return;

            List<IFigure> figures = new List<IFigure>();

            // The text is built at the origin first, so its bounding box, measured through the
            // view handler, gives the size used for both the text and its frame.
            BackFillTextFigure textFig = new BackFillTextFigure(_labelName, new PointD(0, 0), 4, _design.Presentor.View.SurfaceColor);
            textFig.FillColor = Color.White;
            Rectangle2D rect = FigureItemUtil.GetTextBoundBox(textFig, _vh);
            textFig.SetBoundBoxes(rect);

            ILineSegment segment = _hitSegF;
            double segment_angle = GeometryUtil.GetAngle(segment.X1, segment.Y1, segment.X2, segment.Y2);
            double width = textFig.FitBox.Width;
            double height = textFig.FitBox.Height;
            // Shift by the target point minus the box centre; e.g. target (50,20) with box centre
            // (10,2) moves the text by (40,18).
            Vector2D moveVector = new Vector2D(_centerPoint.X - textFig.FitBox.CenterX, _centerPoint.Y - textFig.FitBox.CenterY);
            textFig.Move(moveVector);
            figures.Add(textFig);

            // Frame rectangle of the same width and height as the text box, centred on the same
            // point, so the two coincide.
            RectangleFigure rf = new RectangleFigure(0, 0, width, height);
            rf.SetBoundBoxes();
            Vector2D moveVector2 = new Vector2D(_centerPoint.X - rf.FitBox.CenterX, _centerPoint.Y - rf.FitBox.CenterY);
            rf.Move(moveVector2);
            figures.Add(rf);

            CompoundFigure compF = new CompoundFigure(figures);
            compF.SetBoundBoxes();

            double rotate_angle = AppHelper.GetRotationAngleOnSegment(segment);

            double rotate_x1 = segment.X1;
            double rotate_y1 = segment.Y1;
            double rotate_x2 = segment.X2;
            double rotate_y2 = segment.Y2;
            PointD rotate_p = GeometryUtil.GetRotatePointByAngle(rotate_x1, rotate_y1, rotate_x2, rotate_y2, -rotate_angle);
            LineSegment l = new LineSegment(rotate_x1, rotate_y1, rotate_p.X, rotate_p.Y);
            PointD textCenter = new PointD(l.X1, l.Y1);

            // Both parts rotate together about the compound's centre, which is the chosen point on
            // the segment, so the label lies along the segment. RotateAt returns a figure that is
            // cast back and gets its bounding boxes recomputed.
            compF = (compF.RotateAt(rotate_angle, new PointD(compF.FitBox.CenterX, compF.FitBox.CenterY))) as CompoundFigure;
            compF.SetBoundBoxes();

            // The label is created before the view returns to selection mode and redraws, so the
            // redraw shows it.
            LabelCreator(compF);

            _design.Presentor.View.RestoreSelectionMode();
            _design.Presentor.View.RenderAll();
        }
        
        private void LabelCreator(IFigure compF)
        {
            string layerName = MfgLayerCategory.LabelText.ToString();
            EntityOperationInfo info = new EntityOperationInfo();

            // Connectivity entry of the hit segment, looked up by the segment's unique name; the
            // label becomes its child.
            SchmConn schView = FindQueries.Schm(_design, _hitSegF.UniqueName);

            // A second SchmConn is built from the found one. The child id is added to this one,
            // and the pair (found, new) is passed as an update.
            var prt = new SchmConn(schView);
            // The model's Id is reused as the connectivity entry's Id and as the figure's
            // UniqueName, which ties the three together.
            Whpa label = new Whpa() { Name = _labelName, Type = ((int)PartType.Lbl) };
            label.Description = _labelDescrption;
            info.CreateModels.Add(label);

            var lbl = new SchmConn
            {
                Id = label.Id,
                Type = ((int)PartType.Lbl),
                ParentId = prt.Id
            };
            info.CreateSchemCvties.Add(lbl);

            compF.UniqueName = label.Id;
            compF.Category = (int)EntityType.Whpa;

            prt.AddChildId(lbl.Id);

            info.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(schView, prt));
            info.CreateFigures.Add(new Pair<IFigure, string>(compF, layerName));

            UpdateTreeAction uta0 = new UpdateTreeAction(_design, true, false, false);
            info.AddedObjectTreeNodeActions.Add(uta0);

            // All collected creations and updates run as one command.
            CircuitComponentCreation cmd = new CircuitComponentCreation(_design, info);
            cmd.Execute();
        }

        public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e) { }

        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            Point p = e.Location;
            _hitSegments = _dcc.Execute(p);

            if (_hitSegments == null || _hitSegments.Count == 0)
            {
                _hitSegF = null;
                return;
            }

            ILineSegment seg = _hitSegments[0] as ILineSegment;
            _hitSegF = seg as SegmentFigure;
            if (seg == null)
            {
                _hitSegF = null;
                return;
            }

            // If the hit figure already has a controller in the selection service, the previous
            // centre point is kept and no redraw is requested, though _hitSegF has already
            // changed.
            if (_design.Presentor.SelectionService.FigureControllers.ContainsKey(_hitSegments[0].UniqueName)) return;

            // The pixel position is converted to CAD coordinates before projection, since the
            // segment's ends are in CAD units.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, p, ref _movePoint);

            // Projection onto the segment with a tolerance of 1e-8; the result becomes the label's
            // centre.
            _centerPoint = GeometryUtil.ClosestPointOnLineSegment(_movePoint.X, _movePoint.Y, seg.X1, seg.Y1, seg.X2, seg.Y2, 0.00000001);

            _design.Presentor.View.UpdateDynamicView();
        }
        #endregion

        public void OnKeyDown(KeyEventArgs e) { }

        public void Update() { }

        public void Redraw(System.Drawing.Graphics graphics)
        {
            if (_hitSegF != null)
            {
                // A semi-transparent red, 11-pixel pen marks the segment the label would attach
                // to.
                _ghostPen.Color = Color.FromArgb(200, Color.Red);
                _ghostPen.Width = 11;
                _hitSegF.HighlightDraw(graphics, _vh, _ghostPen);
            }

            graphics.ScaleTransform(15, 15);
            string middle_txt = "[Label Input Mode]";
            graphics.DrawString(middle_txt, GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 0);
            string right_txt = "Draw Label, and then press the Mouse left button.";
            graphics.DrawString(right_txt, GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 1.2f);
            string left_txt = "Cancel : ESC";
            graphics.DrawString(left_txt, GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 2.4f);
            graphics.ResetTransform();
        }

        protected override void Initialize() { }

        void CanMove(MouseEventArgs e)
        {
            _design.Presentor.View.UpdateDynamicView();
        }

    }
}
