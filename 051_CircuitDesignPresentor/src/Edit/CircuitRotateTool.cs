/*
 * Rotates the current selection in 90-degree steps about a base point the user picks. Before the
 * first left click the base point follows the mouse and is snapped according to the selection
 * type. The click fixes the point and shows a first 90-degree preview; R steps the preview angle,
 * Return commits and Escape cancels. Each preview comes from a Rotator cached per angle and is
 * drawn from Redraw, which also places a popup box showing the angle. Commit builds a fresh
 * Rotator at the final angle and records its actions as one undo transaction.
 */
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Document.Entity; (no file declares this namespace)
using DevExpress.XtraEditors;
using GuiLabs.Undo;
using ZenbeNex;
// using ZenbeNex.CompositeReferenced; (no file declares this namespace)
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Edit
{
    public class CircuitRotateTool : BaseDrawTool, IController
    {
        private readonly ICircuitDesign _diagram;
        /// <summary>
        /// Preview rotators keyed by angle, which is 90, 180 or 270 when stepping, so returning to
        /// an angle reuses its computed result instead of running Rotator.Do again.
        /// </summary>
        private Dictionary<int, Rotator> _rotators;
        private PointD _rotPoint;
        private Rotator _currRotator;
        /// <summary>
        /// Kind of the selection, read once in the constructor; it decides grid snapping, object
        /// snapping and whether the angle box can be edited.
        /// </summary>
        private SelectionType _selType;
        private Color _orgColor;
        private Color _gripColor;
        private ISnapController _sc;
        private List<NoteGraphics> _ngs;

        /// <summary>
        /// Current angle in degrees; it is 0 until the first click steps it to 90.
        /// </summary>
        private int _rotAngle = 0;
        /// <summary>
        /// 0 while the base point still follows the mouse, 1 once a click has fixed it; it never
        /// goes past 1 because later clicks return early.
        /// </summary>
        private int _clicks = 0;

        private TextEdit _textEdit;

        public CircuitRotateTool(ICircuitDesign diagram) :
            base(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, diagram.Presentor.View)
        {
            _diagram = diagram;
            _rotators = new Dictionary<int, Rotator>();
            _rotPoint = new PointD(0, 0);
            _selType = EditHelper.GetSelectionType(diagram.Presentor.SelectionService.SelectionFigures.Values);

            _orgColor = m_defaultPen.Color;
            _gripColor = Color.Red;

            _sc = diagram.Presentor.SnapController;

            // Without a project the notes are built from a default ProjectSetting, so _ngs is set
            // on both paths.
            if (_diagram.Project != null)
                _ngs = NoteCreator.Rotate(_diagram.Project.Setting);
            else
            {
                CircuitDesignPackage.Setting.ProjectSetting setting = new CircuitDesignPackage.Setting.ProjectSetting();
                _ngs = NoteCreator.Rotate(setting);
            }
        }

        #region IController
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // Once the base point is fixed, further clicks are ignored and the angle changes only
            // from the keyboard or the popup.
            if (_clicks == 1) return;

            _clicks++;

            if (_clicks == 1)
            {
                SetRotateBasePoint(e.Location);
                // The first click both fixes the point and shows the 90-degree preview, so a
                // result is visible at once.
                RotateOneStep90();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // After the click the mouse no longer moves the base point.
            if (_clicks == 1) return;

            // Object snapping is checked only for free figures; SetRotateBasePoint then prefers
            // the snap point over the cursor.
            if (_selType == SelectionType.OnlyFree) _sc.Check(e.Location);
            SetRotateBasePoint(e.Location);
            m_view.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            // Keys do nothing until a base point has been clicked.
            if (_clicks == 0) return;

            if (e.KeyCode == Keys.R)
                RotateOneStep90();

            if (e.KeyCode == Keys.Escape)
            {
                m_defaultPen.Color = _orgColor;
                DestroyPopup();
            }
            if (e.KeyCode == Keys.Return)
            {
                // Rotate runs before DestroyPopup, so an angle typed in the popup and already
                // copied to _rotAngle is the one applied.
                Rotate();
                DestroyPopup();
            }
        }
        #endregion

        #region Draw
        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            DrawPreviewRotate(graphics);
            DrawRotateBasePoint(graphics);
            DrawSnap(graphics);

            // The popup is repositioned on every redraw so it stays beside the base point and
            // shows the current angle.
            ShowTextPopup();
        }

        private void DrawPreviewRotate(Graphics graphics)
        {
            if (_currRotator != null)
            {
                // DrawRotateBasePoint leaves the pen red, so the colour is reset before each
                // preview draw.
                m_defaultPen.Color = _orgColor;
                List<IFigure> geoms = _currRotator.ResultGeoms;
                foreach (IFigure fig in geoms)
                {
                    fig.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, Brushes.IndianRed);
                }
            }
        }

        private void DrawRotateBasePoint(Graphics graphics)
        {
            m_defaultPen.Color = _gripColor;
            float pixelx = (float)m_view.ViewHandler.XPositionToPixel(_rotPoint.X);
            float pixely = (float)m_view.ViewHandler.YPositionToPixel(_rotPoint.Y);
            float length = 12;

            float halfLength = length / 2;
            graphics.DrawRectangle(m_defaultPen, pixelx - halfLength, pixely - halfLength, length, length);
        }

        private void DrawSnap(Graphics graphics)
        {
            if (_selType == SelectionType.OnlyFree && _sc.ExistSnapPoint) _sc.Draw(graphics);
        }
        #endregion

        #region Rotate
        private void SetRotateBasePoint(Point mouseLocation)
        {
            double x = m_view.ViewHandler.XPixelToPosition(mouseLocation.X);
            double y = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y);

            bool isControlKeyDown = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
            // The condition reduces to: Ctrl held, or the selection is Mixed or OnlyGrid. An
            // OnlyFree selection is grid-rounded only while Ctrl is down; a Mixed selection is
            // always grid-rounded.
            if (!(!isControlKeyDown && _selType != SelectionType.Mixed) || _selType == SelectionType.OnlyGrid)
            {
                x = GeometryUtil.SnapToGrid(x, _diagram.Sheet.GridStepX);
                y = GeometryUtil.SnapToGrid(y, _diagram.Sheet.GridStepY);
            }
            // For free figures an object snap point overrides both the raw and the grid-rounded
            // position.
            if (_selType == SelectionType.OnlyFree && _sc.ExistSnapPoint)
            {
                x = _sc.SnapPointX;
                y = _sc.SnapPointY;
            }

            _rotPoint.X = x;
            _rotPoint.Y = y;
        }

        private void RotateOneStep90()
        {
            _rotAngle += 90;
            // Angles cycle 90, 180, 270, then back to 90; 0 is never reached again.
            if (_rotAngle == 360) _rotAngle = 90;

            if (!_rotators.ContainsKey(_rotAngle))
            {
                // The rotator gets its own copy of the base point, so later writes to _rotPoint do
                // not move a cached preview.
                PointD cp = new PointD(_rotPoint);
                Rotator rotator = new Rotator(_diagram, cp, _rotAngle, new Vector2D(0, 0));
                _rotators.Add(_rotAngle, rotator);
                // Do is called here to fill ResultGeoms for the preview; the actions it returns
                // are not recorded.
                rotator.Do();
                _currRotator = rotator;
            }
            else
            {
                _currRotator = _rotators[_rotAngle];
            }
            m_view.UpdateDynamicView();
        }

        private void Rotate()
        {
            // Committing needs a fixed base point and at least one preview.
            if (_clicks != 1 || _currRotator == null) return;

            // A new Rotator is built instead of reusing the cached one because _rotAngle may hold
            // a typed value, such as 45, that has no preview.
            Rotator r = new Rotator(_diagram, _rotPoint, _rotAngle, new Vector2D(0, 0));
            List<IAction> actions = r.Do();
            if (actions.Count == 0) return;

            ActionManager am = _diagram.ActionManager;
            // All actions go into one transaction so a single undo reverts the whole rotation.
            using (Transaction.Create(am))
            {
                foreach (IAction action in actions)
                {
                    am.RecordAction(action);
                }
            }
            m_defaultPen.Color = _orgColor;
            _diagram.Presentor.View.RenderAll(true);
        }
        #endregion

        #region Popup
        private void ShowTextPopup()
        {
            // Nothing is shown before the first click or when nothing is selected.
            if (_clicks != 1 || _selType == SelectionType.None) return;
            CadControl cad = _diagram.Presentor as CadControl;
            if (cad == null) return;

            if (_textEdit == null)
            {
                _textEdit = new TextEdit();
                _textEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
                // The mask takes any run of '/', '+' or '-' characters followed by one to three
                // digits. Text Int32.TryParse cannot read, such as two signs, leaves the angle
                // unchanged on Return.
                _textEdit.Properties.Mask.EditMask = @"[/+/-]*[0-9]{1,3}";
                _textEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
                _textEdit.Size = new Size(70, 30);   // fix size of standard
                _textEdit.KeyDown += new KeyEventHandler(_textBox_KeyDown);
                cad.Controls.Add(_textEdit);
            }
            // Only free figures may take an arbitrary typed angle; for other selections the box
            // just displays the step angle.
            if (_selType != SelectionType.OnlyFree) _textEdit.Enabled = false;
            else _textEdit.Enabled = true;  // 자유도형은 회전각도 사용자 입력 가능

            int pixelX = (int)m_view.ViewHandler.XPositionToPixel(_rotPoint.X);
            int pixelY = (int)m_view.ViewHandler.YPositionToPixel(_rotPoint.Y);
            // The box sits 20 pixels to the right of the base point on screen.
            _textEdit.Location = new Point(pixelX + 20, pixelY);  
            _textEdit.EditValue = _rotAngle;
        }

        private void _textBox_KeyDown(object sender, KeyEventArgs e)
        {
            int angle = 0;
            bool parsed = Int32.TryParse(_textEdit.Text, out angle);

            if (e.KeyCode == Keys.Return)
            {
                // A typed angle replaces the stepped one only on Return and only if it parses;
                // OnKeyDown then commits it.
                if (parsed) _rotAngle = angle;
            }
            // Every key pressed in the box is forwarded, so Escape typed in the box also cancels.
            OnKeyDown(e);
        }

        private void DestroyPopup()
        {
            CadControl cad = _diagram.Presentor as CadControl;
            if (cad == null) return;
            if (_textEdit != null && cad.Controls.Contains(_textEdit))
            {
                cad.Controls.Remove(_textEdit);
                // Focus goes back to the drawing control once the box is gone.
                cad.Focus();
                _textEdit.Dispose();
            }

            // The view returns to selection mode whether or not a box was removed.
            cad.View.RestoreSelectionMode();
        }
        #endregion
    }
}
