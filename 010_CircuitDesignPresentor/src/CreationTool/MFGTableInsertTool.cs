/*
 * Lets the user place a prebuilt table figure. While the mouse moves, the table's bounding-box
 * centre is kept on the cursor. Keys 1 and 2 scale the table up or down around that centre. A left
 * click records the table on the additional-element layer through a CircuitComponentCreation,
 * together with a tree update action, and then returns the view to selection mode. Redraw
 * highlights the table and overlays fixed instruction text.
 */
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using LocalizationPackage;

namespace CircuitDesignPresentor.CreationTool
{
    public class MFGTableInsertTool : CreateHarnessTool, IController
    {
        IApp _app;
        CompoundFigure _tableF;
        PointD _movePoint;

        public MFGTableInsertTool(IApp app, ICircuitDesign design, CompoundFigure tableF) : base(design)
        {
            _app = app;
            _tableF = tableF;
            initData();

        }

        private void initData()
        {
            _movePoint = new PointD(0, 0);
        }

        #region for IController
        public void OnMouseUp(MouseEventArgs e)
        {
           
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button places the table; other buttons leave the tool active.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

             TableCreator();

            _design.Presentor.View.RestoreSelectionMode();
            _design.Presentor.View.RenderAll(true);

        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
           
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // With no table there is nothing to move: selection mode is restored and the move ends.
            if (_tableF == null) { _design.Presentor.View.RestoreSelectionMode(); return; }
            AppHelper.SetPoint(_design, e.Location, ref _movePoint);
            
            //move
            var dis = new Vector2D(_movePoint.X - _tableF.FitBox.CenterX, _movePoint.Y - _tableF.FitBox.CenterY);
            // Moving by the vector from the box centre to the cursor puts the centre on the
            // cursor; with the centre at (10,10) and the cursor at (15,12), the table moves by
            // (5,2).
            _tableF.Move(dis);
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            // Keys.D1 and Keys.D2 are the top-row 1 and 2 keys; each press scales by 1.1 or 0.9,
            // so two presses of 1 give 1.21 times the size.
            if (e.KeyCode == Keys.D1)
            {
                // ScaleAt returns a new figure, which replaces the field.
                _tableF = _tableF.ScaleAt(1.1f,new PointD(_tableF.FitBox.CenterX, _tableF.FitBox.CenterY)) as CompoundFigure;
                // The bound boxes are rebuilt so that FitBox, used for the next move and scale,
                // matches the scaled geometry.
                _tableF.SetBoundBoxes();

            }else if(e.KeyCode == Keys.D2)
            {
                _tableF = _tableF.ScaleAt(0.9f, new PointD(_tableF.FitBox.CenterX, _tableF.FitBox.CenterY)) as CompoundFigure;
                _tableF.SetBoundBoxes();

            }

            _design.Presentor.View.RenderAll(true);
        }

        public void Update()
        {
            
        }
        #endregion

#region for graphics
        public void Redraw(Graphics graphics)
        {
            if(_tableF != null) _tableF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, gw, _brush);
            // The 15x scale enlarges the text and turns the 1.2 line step into 18 pixels;
            // ResetTransform clears it so later drawing is not scaled.
            graphics.ScaleTransform(15.0f, 15.0f);
            string str1 = "[Table Input Mode]";
            graphics.DrawString(str1, GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 0);
            string str2 = "Draw Table, and then press the Mouse left button.";
            graphics.DrawString(str2, GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 1.2f);
            string str3 = "Cancel : ESC";
            graphics.DrawString(str3, GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 1.2f * 2);
            graphics.ResetTransform();
        }

#endregion

#region for method
        void TableCreator()
        {
            // The layer is named by the enum member's text.
            string layerStr = MfgLayerCategory.AdditionalElement.ToString();
            EntityOperationInfo entityInfo = new EntityOperationInfo();

            entityInfo.CreateFigures.Add(new Lemonade.Pair<IFigure, string>(_tableF, layerStr));
            UpdateTreeAction treeInsertedObjAction = new UpdateTreeAction(_design, true, false, false);
            entityInfo.AddedObjectTreeNodeActions.Add(treeInsertedObjAction);

            // The figure and its tree update are executed together through one
            // CircuitComponentCreation.
            CircuitComponentCreation circuitTreeCreation = new CircuitComponentCreation(_design, entityInfo);
            circuitTreeCreation.Execute();
        }

        protected override void Initialize()
        {
        }

#endregion
    }
}
