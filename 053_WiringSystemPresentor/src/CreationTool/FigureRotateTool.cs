/*
 * Rotates the selected figures and their children about a centre point by an angle typed into a
 * floating text box, and records each change as one undoable transaction. The constructor keeps
 * the live figures in m_originFigureMap and same-named copies in m_copySelectedFigure. It centres
 * the pivot on the figures' combined fit box and adds a numeric TextBox to the CadControl. Return
 * applies the typed angle, Left and Right step it by one and apply it at once, and Escape closes
 * the box. While Shift is flagged, mouse moves look for a segment under the cursor, and a click
 * copies that segment's angle into the box; otherwise a click moves the pivot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
// using ZenbeNex.Document.Event; (no file declares this namespace)
using Lemonade.Core;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using WiringSystem.Presentor.Helper;
using ZenbeNex.View;
// using WiringSystem.Model.Connector; (no file declares this namespace)
using System.ComponentModel;
// using ZenbeNex.Selection; (no file declares this namespace)
// using ZenbeNex.Presentor; (no file declares this namespace)
using System.IO;
using System.Xml.Serialization;
using ZenbeNex.Util;
using WiringSystem.Presentor.Properties;
using ZenbeNex.Kernel;
// using WiringSystem.Model.Cavity; (no file declares this namespace)
// using WiringSystem.Model.BaseData; (no file declares this namespace)
// using WiringSystem.Model.Define; (no file declares this namespace)
// using ZenbeNex.Document; (no file declares this namespace)
// using ZenbeNex.Printing; (no file declares this namespace)
// using WiringSystem.Model.BoundType; (no file declares this namespace)
// using WiringSystem.Model.Equipment; (no file declares this namespace)
// using WiringSystem.Model.ModelEnum; (no file declares this namespace)
// using WiringSystem.Model.OptionsType; (no file declares this namespace)
using WiringSystem.Model.Topology;


namespace WiringSystem.Presentor.CreationTool
{
    public class FigureRotateTool : CreateHarnessTool, IController
    {

        private readonly IHarnessDesign m_design;
        /// <summary>
        /// Live figures that ChangeGeometryAction updates, keyed by unique name.
        /// </summary>
        private IDictionary<String, IFigure> m_originFigureMap;
        /// <summary>
        /// Copies taken at construction that keep the original unique names; every rotation is
        /// computed from these.
        /// </summary>
        private IDictionary<String, IFigure> m_copySelectedFigure;
        private IDictionary<String, IFigure> m_rotateFigureMap;
        private PointD m_clickPoint;
        private CadControl m_activeCadcontrol;
        private IView m_view;
        private PointD _movePoint; //cursor
        /// <summary>
        /// Cleared by the first Left/Right press; from then on Return closes the box without
        /// rotating.
        /// </summary>
        private bool isDecKey = true;

        private readonly ICollisionChecker _collCheck;
        /// <summary>
        /// Every topology Segment that has a figure on the Segment layer, used as the collision
        /// targets for the Shift angle pick.
        /// </summary>
        private List<IFigure> _allSegments;

        private Pen m_collPen;

        public FigureRotateTool(IHarnessDesign design, IDictionary<String, IFigure> selectedFigureMap)
            : base(design)
        {

            m_design = design;
            m_view = m_design.Presentor.View;
            //선택한 그림 데이터
            m_originFigureMap = new Dictionary<string, IFigure>();
            //선택한 그림 복사
            m_copySelectedFigure = new Dictionary<string, IFigure>();
            //회전했을때 변경된 값을 복사
            m_rotateFigureMap = new Dictionary<string, IFigure>();
            _movePoint = new PointD(0, 0);

            //회전 center을 선정하기위한 구분

            var lst = new List<IFigure>();

            // Excluded figures are filtered out here, and each remaining selection adds its
            // children and then itself, with duplicates skipped by unique name.
            foreach (var selectedFigure in selectedFigureMap.Where(fig => !NotRotateFigureCheck(fig.Value)))
            {

                var allfigure = FindHelper.GetChildFigureListByParentId(m_design, selectedFigure.Value.UniqueName);
                if (allfigure == null)
                {
                    continue;
                }
                foreach (var fig in allfigure)
                {
                    if (!m_originFigureMap.ContainsKey(fig.UniqueName))
                    {
                        m_originFigureMap.Add(fig.UniqueName, fig);

                        //회전은 원 자체 Copy 값을 이용하라
                        var tempFigure = fig.Copy();
                        tempFigure.UniqueName = fig.UniqueName;
                        m_copySelectedFigure.Add(tempFigure.UniqueName, tempFigure);
                        lst.Add(fig);
                    }
                }

                if (!m_originFigureMap.ContainsKey(selectedFigure.Key))
                {
                    m_originFigureMap.Add(selectedFigure.Key, selectedFigure.Value);

                    var tempFigure = selectedFigure.Value.Copy();
                    tempFigure.UniqueName = selectedFigure.Key;
                    m_copySelectedFigure.Add(tempFigure.UniqueName, tempFigure);
                    lst.Add(selectedFigure.Value);
                }

            }



            //center point 
            if (lst.Count != 0)
            {
                // The pivot is the centre of the fit box of a CompoundFigure built over all the
                // gathered live figures.
                var figure = new CompoundFigure(lst);
                m_clickPoint = new PointD(figure.FitBox.CenterX, figure.FitBox.CenterY);

                m_inputTextBox = new TextBox();
                m_inputTextBox.Text = "0";
                m_inputTextBox.Size = new Size(70, 30);
                m_inputTextBox.KeyDown += new KeyEventHandler(m_textBox_KeyDown);
                m_inputTextBox.KeyPress += new KeyPressEventHandler(m_textBox_KeyPress);

                m_activeCadcontrol = m_design.Presentor as CadControl;
                m_activeCadcontrol.Controls.Add(m_inputTextBox);
            }

            // Segment Check List
            _allSegments = new List<IFigure>();
            var layer = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
            var segments = m_design.Document.Topologies.GetItems<Segment>();
            foreach (var segment in segments)
            {
                var figure = layer.FindFigure(segment.Id);
                if (figure != null) _allSegments.Add(figure);
            }

            m_collPen = PenSettingHelper.HilightPen_200Red10Round();
            _collCheck = new CollisionChecker<IFigure>(m_design.Presentor.View, m_design.Presentor.SelectionService, layer, _allSegments);
        }

        /// <summary>
        /// Blocks every character except digits, Backspace and the character equal to Keys.Delete's
        /// value, 46, which is '.'. This allows decimals to be typed, while a minus sign cannot be.
        /// </summary>
        private void m_textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && (e.KeyChar != Convert.ToChar(Keys.Back))
                && e.KeyChar != (Convert.ToChar(Keys.Delete)))
            {
                e.Handled = true;
            }
        }

        bool _shfitKey = false;

        /// <summary>
        /// Computes an angle t and sets isNum when a rotation should be applied. Each application
        /// rotates the constructor-time copy by t about m_clickPoint, and the map entry itself is
        /// never reassigned.
        /// </summary>
        private void m_textBox_KeyDown(object sender, KeyEventArgs e)
        {
            double t = 0;
            bool isNum = false;
            if (e.KeyCode == Keys.ShiftKey) _shfitKey = true;

            if (e.KeyCode == Keys.Return)
            {
                // Typed input such as "30" rotates by 30, but only if isDecKey is still true, that
                // is, only if no arrow key was pressed before.
                isNum = Double.TryParse(m_inputTextBox.Text, out t) && isDecKey;

                // Return closes the box and restores selection mode whether or not a rotation is
                // applied.
                m_inputTextBox.Dispose();
                m_design.Presentor.View.RestoreSelectionMode();
            }
            else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                isDecKey = false;
                // Left adds 1 and Right subtracts 1, and an unparsable text counts as 0. Example:
                // starting from "0", Left gives "1.00" and applies t = 1, and then Right gives
                // "0.00" and applies t = 0.
                int moveFac = (e.KeyCode == Keys.Left) ? 1 : -1;
                double currentValue;
                Double.TryParse(m_inputTextBox.Text, out currentValue);
                var textBoxValue = currentValue + moveFac;

                m_inputTextBox.Text = textBoxValue.ToString("0.00");
                isNum = Double.TryParse(m_inputTextBox.Text, out t);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                m_inputTextBox.Dispose();
                m_view.RestoreSelectionMode();
            }

            // All the ChangeGeometryActions are recorded inside one transaction, so a single undo
            // restores every figure.
            if (isNum)
            {
                var rotationActionList = new List<IAction>();
                foreach (var originFigure in m_originFigureMap)
                {

                    var figure = m_copySelectedFigure[originFigure.Key];
                    figure = figure.RotateAt(t, m_clickPoint);



                    //각각의 회전된 도면을 변경하기위한 액션리스트
                    var changeAction = new ChangeGeometryAction(originFigure.Value, figure);

                    rotationActionList.Add(changeAction);
                }

                using (var tran = Transaction.Create(m_design.ActionManager))
                {
                    foreach (var item in rotationActionList)
                    {
                        m_design.ActionManager.RecordAction(item);
                    }
                }
                m_design.Presentor.View.RenderAll(true);
            }
        }

        /// <summary>
        /// Returns true for figures that must not be rotated: Signal and Document figures, and
        /// terminal markers attached to a Segment-layer figure, either directly or through an
        /// annotation. In an "FBD" design, markers are always rotatable, and unlike mirroring,
        /// Harness and Branch figures are not excluded.
        /// </summary>
        public Boolean NotRotateFigureCheck(IFigure figure)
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
                if (m_design.Category == "FBD")
                    return false;

                var relations = m_design.RelationContainer.OneToOneRelations;
                if (relations.ContainsKey(figure.UniqueName))
                {
                    var parentFigure = AppHelper.GetLayer(m_design, HarnessLayerType.Segment).FindFigure(relations[figure.UniqueName].ParentRelationId);
                    if (parentFigure != null)
                        return true;

                    var annotationFigure = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation).FindFigure(relations[figure.UniqueName].ParentRelationId);
                    if (annotationFigure != null && relations.ContainsKey(annotationFigure.UniqueName))
                    {
                        var grandFigure = AppHelper.GetLayer(m_design, HarnessLayerType.Segment).FindFigure(relations[annotationFigure.UniqueName].ParentRelationId);
                        if (grandFigure != null)
                            return true;
                    }
                }
            }
            return false;
        }


        #region interface IController Members
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // With a segment found by the last Shift move, the click writes that segment's
                // angle from (X1,Y1) to (X2,Y2) into the box and clears the Shift flag, without
                // rotating anything. Nothing happens when the found figure is not a SegmentFigure.
                if (_collCheck.Success)
                {
                    var sgFigure = _collCheck.CollisionFigure as SegmentFigure;
                    if (sgFigure == null) return;

                    var angle = GeometryUtil.GetAngle(sgFigure.X1, sgFigure.Y1, sgFigure.X2, sgFigure.Y2);
                    m_inputTextBox.Text = angle.ToString();
                    _shfitKey = false;
                }
                else
                {
                    m_toolHoverDetector.SetMouseMovePosition(e.X, e.Y);
                    // Otherwise the click moves the rotation centre to the cursor's model
                    // position.
                    SetPoint(e.Location, ref m_clickPoint);
                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // The Shift flag is set only by a Shift key-down in the text box. While it is set,
            // each move converts the cursor to CAD coordinates and runs the collision check
            // against the segment list.
            if (_shfitKey)
            {
                ViewUtil.ConvertToCadCoord(m_design.Presentor.View, e.Location, ref _movePoint);
                m_design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
                _collCheck.Execute(_movePoint);
            }
            else
            {
                m_design.Presentor.View.ViewHandler.SetMouseMovePosition(e.X, e.Y);

                m_toolSnapController.Init(e.X, e.Y);
            }
            if (m_inputTextBox != null)
            {
                // The box follows 20 px to the right of the cursor and takes focus again, so that
                // keystrokes keep reaching its handlers.
                m_inputTextBox.Location = new Point(e.X + 20, e.Y);
                m_inputTextBox.Focus();
                m_inputTextBox.Refresh();
            }
            m_view.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void OnKeyDown(KeyEventArgs e)
        {


        }



        public void Update()
        {

        }

        /// <summary>
        /// Help text is drawn under a 15x scale with 1.2-unit line spacing. The scale is reset
        /// before the collided segment is highlighted with the red pen, so the highlight uses
        /// normal view coordinates.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            graphics.ScaleTransform(15f, 15f);

            var room = 0.0;
            graphics.DrawString("[Object rotating mode]", GraphicsFactory.GetFont("Arial"),
                Brushes.White, 0, (float)room);
            room += 1.2;
            graphics.DrawString("Input value or ←, → key Press", GraphicsFactory.GetFont("Arial"),
                Brushes.White, 0, (float)room);
            room += 1.2;
            graphics.DrawString("Cancel : ESC", GraphicsFactory.GetFont("Arial"),
                Brushes.White, 0, (float)room);

            graphics.ResetTransform();

            if (_collCheck.Success)
                _collCheck.CollisionFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler,
                    m_collPen, null);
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
