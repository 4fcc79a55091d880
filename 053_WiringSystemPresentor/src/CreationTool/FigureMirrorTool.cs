/*
 * Previews the selected figures reflected about a line through a pivot point and, on Return,
 * commits the reflection as one undoable set of geometry changes. The constructor collects each
 * figure that may be mirrored, together with its child figures, and places a default pivot at the
 * centre of their combined visible box. A left click moves the pivot and turns the preview on.
 * After that, each mouse move picks the axis from the cursor's angle around the pivot, rebuilds
 * the mirrored previews and asks the view to repaint. Redraw shows the pivot cross, the axis
 * guide, the previews and a prompt.
 */
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Util;
using ZenbeNex.View;
using ZenbeNex.Controller;
using Lemonade.Core;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Helper;
using GuiLabs.Undo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
// using WiringSystem.Model.BoundType; (no file declares this namespace)
// using WiringSystem.Model.Equipment; (no file declares this namespace)
// using WiringSystem.Model.ModelEnum; (no file declares this namespace)
// using WiringSystem.Model.OptionsType; (no file declares this namespace)

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// Relies on the base tool for m_highlightPen, m_clickCounter, the hover and snap helpers, and
    /// SetPoint.
    /// </summary>
    public class FigureMirrorTool : CreateHarnessTool, IController
    {
        private readonly IHarnessDesign m_design;
        /// <summary>
        /// Figures to mirror, keyed by unique name. Each entry refers to the live figure itself,
        /// not a copy.
        /// </summary>
        private IDictionary<String, IFigure> m_copySelectedFigure;
        /// <summary>
        /// Latest preview results, keyed by unique name; OnKeyDown turns these into geometry
        /// changes.
        /// </summary>
        private  IDictionary<String, IFigure> m_mirroredFigureMap;
        /// <summary>
        /// m_clickPoint is the pivot in model coordinates; m_movePoint follows the cursor.
        /// </summary>
        private PointD m_movePoint, m_clickPoint;
        private Axis m_axis;
        /// <summary>
        /// The coordinate passed to Mirror along with m_axis: the pivot's Y for Axis.X, the pivot's
        /// X for Axis.Y.
        /// </summary>
        private Double m_baseValue;

        /// <summary>
        /// Becomes true after the first left click; until then mouse moves build no preview.
        /// </summary>
        bool _clickChk;
        String _note;


        public FigureMirrorTool(IHarnessDesign design, IDictionary<String, IFigure> selectedFigureMap)
            : base(design)
        {
            m_design = design;
            m_copySelectedFigure = new Dictionary<string, IFigure>();
            m_mirroredFigureMap = new Dictionary<string, IFigure>();

            _clickChk = false;
            _note = "Please..  Select Pivot Point";
            var lst = new List<IFigure>();

            // Children are added before their parent, and duplicates are skipped, so a child
            // reached from two selected parents is mirrored only once.
            foreach (var selectedFigure in selectedFigureMap)
            {
                if (NotMirrorFigureCheck(selectedFigure.Value) == false)
                {

                    var allfigure = FindHelper.GetChildFigureListByParentId(m_design, selectedFigure.Value.UniqueName);
                    // A selected figure whose child lookup returns null is skipped completely,
                    // including the figure itself.
                    if (allfigure == null)
                    {
                        continue;
                    }
                    foreach (var fig in allfigure)
                    {
                        if (!m_copySelectedFigure.ContainsKey(fig.UniqueName))
                        {
                            m_copySelectedFigure.Add(fig.UniqueName, fig);
                            lst.Add(fig);
                        }
                    }

                    if (!m_copySelectedFigure.ContainsKey(selectedFigure.Key))
                    {
                        m_copySelectedFigure.Add(selectedFigure.Key, selectedFigure.Value);
                        lst.Add(selectedFigure.Value);
                    }
                }

            }
            //default : Axis =Horizontal
            m_axis = Axis.X;
            m_baseValue = 0.0;
            m_movePoint = new PointD(0, 0);
            // The default pivot is the centre of the gathered figures, or (0,0) when none
            // qualified.
            m_clickPoint = CenterPtFromFigures(lst);

        }

        /// <summary>
        /// Takes the union of the figures' visible boxes, with Top as the larger Y, and returns its
        /// centre. Example: boxes x 0..10, y 0..4 and x 6..20, y -2..3 give x 0..20, y -2..4, so
        /// the centre is (10, 1). An empty list yields (0, 0).
        /// </summary>
        public PointD CenterPtFromFigures(List<IFigure> figures)
        {
            if (figures.Count == 0) return new PointD(0.0, 0.0);

            double maxWidth = figures[0].VisibleBox.Right;
            double maxHeigth = figures[0].VisibleBox.Top;
            double minWidth = figures[0].VisibleBox.Left;
            double minHeigth = figures[0].VisibleBox.Bottom;

            foreach (var v in figures)
            {
                if (v.VisibleBox.Left < minWidth)
                    minWidth = v.VisibleBox.Left;

                if (v.VisibleBox.Right > maxWidth)
                    maxWidth = v.VisibleBox.Right;

                if (v.VisibleBox.Top > maxHeigth)
                    maxHeigth = v.VisibleBox.Top;

                if (v.VisibleBox.Bottom < minHeigth)
                    minHeigth = v.VisibleBox.Bottom;
            }


            var rectWidth = maxWidth - minWidth;
            var rectHeight = maxHeigth - minHeigth;
            var resultWidth = (maxWidth + minWidth) / 2;
            var resultHeight = (maxHeigth + minHeigth) / 2;

            var rotatepoint = new PointD(resultWidth, resultHeight);

            return rotatepoint;
        }

        /// <summary>
        /// Returns true for figures that must not be mirrored. These are Signal, Document, Harness
        /// and Branch figures, plus a terminal marker whose one-to-one parent is a figure on the
        /// Segment layer, or is an annotation whose own parent is on the Segment layer. A marker
        /// with no relation entry is mirrored.
        /// </summary>
        public Boolean NotMirrorFigureCheck(IFigure figure)
        {
            //SignalFigure 제외
            if (figure.Category == HarnessFigureCategory.Signal)
            {
                return true;
            }
            //DocumentFigure 제외
            if (figure.Category == HarnessFigureCategory.Document)
            {
                return true;
            }
            //MarkerFigure 제외
            if (figure.Category == HarnessFigureCategory.TerminalMarker)
            {
                var relations = m_design.RelationContainer.OneToOneRelations;
                if (relations.ContainsKey(figure.UniqueName))
                {
                    var parentFigure = AppHelper.GetLayer(m_design, HarnessLayerType.Segment).FindFigure(relations[figure.UniqueName].ParentRelationId);
                    if (parentFigure != null)
                        return true;

                    var annomationFigure = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation).FindFigure(relations[figure.UniqueName].ParentRelationId);
                    if (annomationFigure != null && relations.ContainsKey(annomationFigure.UniqueName))
                    {
                        var grandFigure = AppHelper.GetLayer(m_design, HarnessLayerType.Segment).FindFigure(relations[annomationFigure.UniqueName].ParentRelationId);
                        if (grandFigure != null)
                            return true;
                    }
                }

            }


            //Harness,Branch FeatureFigure제외
            else if (figure.Category == HarnessFigureCategory.Harness || figure.Category == HarnessFigureCategory.Branch)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces m_movePoint with the location returned by GetUnitRotateAngleParam for the
        /// pivot-to-cursor direction, then picks the axis from the returned angle. Example: an
        /// angle of 90 falls in [45,135), giving Axis.Y with the pivot's X as the base. An angle of
        /// 10 gives Axis.X with the pivot's Y.
        /// </summary>
        public void axisSetting(PointD clickPoint, PointD movePoint)
        {

            var rotateParameter = GeometryUtil.GetUnitRotateAngleParam(m_clickPoint.X, m_clickPoint.Y, m_movePoint.X, m_movePoint.Y);

            m_movePoint.X = rotateParameter.LocationX;
            m_movePoint.Y = rotateParameter.LocationY;
            double mirrorAngle = rotateParameter.Angle;

            //Axis 선정
            if (mirrorAngle >= 45 && mirrorAngle < 135 || mirrorAngle >= 225 && mirrorAngle < 315)
            {
                m_axis = Axis.Y;
                m_baseValue = m_clickPoint.X;
            }
            else
            {
                m_axis = Axis.X;
                m_baseValue = m_clickPoint.Y;
            }
        }

        /// <summary>
        /// Changes the colour and caps of the shared m_highlightPen, then draws in pixels: a
        /// 30-pixel cross at the pivot, and a guide from the pivot that stays on the pivot's row
        /// for Axis.X or its column for Axis.Y, reaching to the cursor's other coordinate.
        /// </summary>
        public void AngleHighlightDraw(Graphics gfx, IViewHandler vh)
        {
            var angle = GeometryUtil.GetAngle(m_clickPoint.X, m_clickPoint.Y, m_movePoint.X, m_movePoint.Y);

            Pen pen = m_highlightPen; pen.Color = Color.Red;
            pen.CustomStartCap = GraphicsFactory.CustomArrowCap;
            pen.CustomEndCap = GraphicsFactory.CustomArrowCap;
            pen.StartCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
            pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;


            float x1 = (float)vh.XPositionToPixel(m_movePoint.X);
            float y1 = (float)vh.YPositionToPixel(m_movePoint.Y);


            float x2 = (float)vh.XPositionToPixel(m_clickPoint.X);
            float y2 = (float)vh.YPositionToPixel(m_clickPoint.Y);

            gfx.DrawLine(pen, x2 - 15, y2, x2 + 15, y2);
            gfx.DrawLine(pen, x2, y2 - 15, x2, y2 + 15);

            if (m_axis == Axis.X)
            {
                gfx.DrawLine(pen, x2, y2, x1, y2);
            }
            else
            {
                gfx.DrawLine(pen, x2, y2, x2, y1);

            }

            #region Axis 값 표시문

            // The axis label sits 6 px right of and 33 px below the pivot. It is drawn under a 30x
            // scale, and ResetTransform then clears that scale before any later drawing.
            var xValue = x2 + 6;
            var yValue = y2 + 33;



            var _font = GraphicsFactory.GetFont("Arial");
            gfx.TranslateTransform(xValue, yValue);
            gfx.ScaleTransform(30f, 30f);
            var str = m_axis.ToString() + " axis";
            gfx.DrawString(str, _font, Brushes.Beige, 0f, 0f);
            gfx.ResetTransform();
            #endregion

        }




        #region IController Members
        /// <summary>
        /// Only the left button is handled. It moves the pivot to the clicked model position and
        /// starts the preview, so each later click re-pivots the mirror.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_clickPoint.X = m_design.Presentor.View.ViewHandler.XPixelToPosition(e.X);
                m_clickPoint.Y = m_design.Presentor.View.ViewHandler.YPixelToPosition(e.Y);
                _clickChk = true;
                _note = "Mirror..";
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            m_toolHoverDetector.SetMouseMovePosition(e.X, e.Y);
            // SetPoint writes the cursor's model position into m_movePoint before the axis is
            // chosen from it.
            SetPoint(e.Location, ref m_movePoint);
            if (_clickChk)
            {

                axisSetting(m_clickPoint, m_movePoint);
                // Each preview is rebuilt from the unmirrored figures, so moving the cursor back
                // and forth never piles up reflections.
                var tempMirroredFigureMap = new Dictionary<String, IFigure>();
                foreach (var value in m_copySelectedFigure.Values)
                {
                    //미러링하면서 미리보기
                    var figure = value.Mirror(m_axis, m_baseValue);
                    tempMirroredFigureMap.Add(value.UniqueName, figure);

                }
                m_mirroredFigureMap.Clear();
                m_mirroredFigureMap = tempMirroredFigureMap;

                // Requests a repaint of the dynamic layer, which ends up in Redraw and shows the
                // new previews.
                m_design.Presentor.View.UpdateDynamicView();
                m_toolSnapController.Init(e.X, e.Y);
            }

        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {


            // Figures without a preview entry are skipped, so Return before any preview exists
            // commits nothing.
            if (e.KeyCode == Keys.Return && m_movePoint != null)
            {


                List<IAction> rotationActionList = new List<IAction>();
                foreach (var value in m_copySelectedFigure)
                {
                    IFigure mirrored;
                    if (!m_mirroredFigureMap.TryGetValue(value.Key, out mirrored))
                        continue;
                    var changeAction = new ChangeGeometryAction(value.Value, mirrored);

                    rotationActionList.Add(changeAction);
                }


                // Every action recorded inside the using block belongs to one GuiLabs.Undo
                // transaction, so a single undo reverses the whole mirror.
                using (var tran = Transaction.Create(m_design.ActionManager))
                {
                    foreach (var item in rotationActionList)
                    {
                         m_design.ActionManager.RecordAction(item);
                    }
                }
                // After the commit, the view is fully re-rendered and the view returns to
                // selection mode, ending this tool.
                m_design.Presentor.View.RenderAll(true);
                m_design.Presentor.View.RestoreSelectionMode();


            }

        }

        public void Update()
        {}

        /// <summary>
        /// Drawn in this order: the pivot and axis guide (only after a click), each preview with
        /// the "PreViewPenID" pen, and then the prompt in screen units.
        /// </summary>
        public void Redraw(System.Drawing.Graphics graphics)
        {
            if (_clickChk) 
                AngleHighlightDraw(graphics, m_design.Presentor.View.ViewHandler);
            if (m_copySelectedFigure != null)
            {
                foreach (var figure in m_mirroredFigureMap.Values)
                {
                    var viewInfo = new ZenbeNex.View.ViewInfo
                    {
                        Stroke = ZenbeNex.View.GraphicsFactory.GetPen("PreViewPenID")
                    };
                    viewInfo.RenderGraphics = graphics;
                    figure.Draw(viewInfo, m_design.Presentor.View.ViewHandler);
                }
            }



            var DistanceLabel = "[" + _note + "]" ;

            var InputLabel = "ESC";

            var font = GraphicsFactory.GetFont("Arial");

            // Under a 15x scale the prompt sits at the view's origin, and the "ESC" hint is drawn
            // 1.2 scaled units below it.
            graphics.ScaleTransform(15f, 15f);

            graphics.DrawString(DistanceLabel, font,
                Brushes.Yellow, 0, 0);
            graphics.DrawString(InputLabel, font,
               Brushes.White, 0, 1.2f);


            graphics.ResetTransform();
        }

        /// <summary>
        /// The tool counts as drawable while the inherited click counter is -1 or higher.
        /// </summary>
        public override bool CanDraw
        {
            get { return m_clickCounter >= -1; }
        }

        bool CanCreate
        {
            get { return m_clickCounter == 0; }
        }
        #endregion
    }
}
