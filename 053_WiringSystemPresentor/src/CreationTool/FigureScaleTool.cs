/*
 * Lets the user scale the selected figures about a pivot point, either by typing a factor or by
 * pressing arrow keys in a text box that follows the cursor. The constructor gathers the figures
 * that can be scaled, together with their child figures. It takes the pivot from the centre of
 * their combined fit box and adds the text box to the CAD control. Each accepted factor builds
 * scaled copies, records one change-geometry action per figure inside a single transaction and
 * re-renders the view. A left click moves the pivot, and Return or Escape disposes the box and
 * restores selection mode.
 */
using WiringSystem.Model;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex.View;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    public class FigureScaleTool : CreateHarnessTool, IController
    {
        private readonly IHarnessDesign m_design;

        /// <summary>
        /// Figures to scale, keyed by unique name: each selected figure that is not a segment or
        /// node, plus its child figures, with each name held once.
        /// </summary>
        private IDictionary<string, IFigure> m_copySelectedFigure;
        /// <summary>
        /// Results of the latest applied step, keyed like m_copySelectedFigure so each old figure
        /// can be paired with its scaled version.
        /// </summary>
        private IDictionary<string, IFigure> m_scaledFigureMap;
        /// <summary>
        /// Pivot passed to ScaleAt, in model coordinates; it starts at the centre of the
        /// selection's fit box and is replaced on each left click.
        /// </summary>
        private PointD m_clickPoint;
        private CadControl m_activeCadcontrol;
        private IView m_view;
        private CompoundFigure m_compoundF;
        public bool cavityBox = false;
        /// <summary>
        /// Cleared by the first Up or Down key; after that, Return applies no factor, because the
        /// arrow steps were already applied, and only closes the box.
        /// </summary>
        private bool isDecKey = true;


        public FigureScaleTool(IHarnessDesign design, IDictionary<string, IFigure> selectedFigureMap)
            : base(design)
        {
            m_design = design;
            m_view = design.Presentor.View;
            m_copySelectedFigure = new Dictionary<string, IFigure>();
            m_scaledFigureMap = new Dictionary<string, IFigure>();

            List<IFigure> cavityTextList = new List<IFigure>();

            // Segments and nodes are left out because NotRotateFigureCheck returns true for them.
            foreach (var item in selectedFigureMap.Where(fig => !NotRotateFigureCheck(fig.Value)))
            {
                List<IFigure> childFigureList = FindHelper.GetChildFigureListByParentId(m_design,
                    item.Value.UniqueName);

                // A null child list skips the parent too, so that figure is not scaled; an empty
                // list still lets the parent through.
                if (childFigureList == null) continue;

                foreach (var childItem in childFigureList)
                {
                    // Children are added before their parent, and a figure reached both as a child
                    // and as a selection is stored only once under its unique name.
                    if (!m_copySelectedFigure.ContainsKey(childItem.UniqueName))
                    {
                        m_copySelectedFigure.Add(childItem.UniqueName, childItem);
                        cavityTextList.Add(childItem);
                    }
                }
                if (!m_copySelectedFigure.ContainsKey(item.Key))
                {
                    m_copySelectedFigure.Add(item.Key, item.Value);
                    cavityTextList.Add(item.Value);
                }
            }

            // When nothing can be scaled, no text box is created, so there is nothing to type into
            // and no factor is ever applied.
            if (cavityTextList.Count != 0)
            {
                m_compoundF = new CompoundFigure(cavityTextList);
                m_compoundF.SetBoundBoxes();

                // Example: a combined fit box from (0,0) to (100,40) gives a pivot of (50,20).
                m_clickPoint = new PointD(m_compoundF.FitBox.CenterX, m_compoundF.FitBox.CenterY);

                m_inputTextBox = new TextBox();
                m_inputTextBox.Text = "1";
                m_inputTextBox.Size = new Size(70, 30);
                m_inputTextBox.KeyDown += textEdit_KeyDown;
                m_inputTextBox.KeyPress += m_textBox_KeyPress;

                m_activeCadcontrol = design.Presentor as CadControl;
                m_activeCadcontrol.Controls.Add(m_inputTextBox);
            }
        }

        void m_textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys.Delete converts to char 46, which is '.', so a decimal point passes along with
            // digits and Backspace; every other character is swallowed.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(Keys.Back) && e.KeyChar != Convert.ToChar(Keys.Delete))
            {
                e.Handled = true; 
            }
        }

        //텍스트박스 키입력 처리
        private void textEdit_KeyDown(object sender, KeyEventArgs e)
        {
            double scaleValue = 0;
            bool isParseAccess = false;

            if (e.KeyCode == Keys.Return)
            {
                // Example: the text "2" parses to 2, and that factor is applied once; text that
                // does not parse applies nothing, but the box is still closed.
                isParseAccess = double.TryParse(m_inputTextBox.Text, out scaleValue) && isDecKey;

                m_inputTextBox.Dispose();
                m_design.Presentor.View.RestoreSelectionMode();
            }
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                isDecKey = false;

                // Up applies 1.05 and Down applies 0.95 at once, and the box shows the running
                // product: from "1", two Up presses show 1.05 and then 1.10 (1.1025 rounded),
                // while the geometry received the exact factors.
                var keyChar = e.KeyCode == Keys.Up ? "1.05" : "0.95";
                isParseAccess = double.TryParse(keyChar, out scaleValue);

                double keyValue = Convert.ToDouble(m_inputTextBox.Text) * Convert.ToDouble(keyChar);
                m_inputTextBox.Text = keyValue.ToString("0.00");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape leaves isParseAccess false, so no factor is applied; steps already
                // applied with the arrow keys stay in place.
                m_inputTextBox.Dispose();
                m_view.RestoreSelectionMode();
            }

            // Every applied factor scales the selected figures as the last step left them, since
            // each step's geometry change is applied at once, so the steps compound.
            if (isParseAccess)
            {
                var scaledFigureMap = new Dictionary<string, IFigure>();
                foreach (var item in (m_copySelectedFigure.Values))
                {
                    var scaleXYPoint = item.ScaleAt(scaleValue, m_clickPoint);
                    scaledFigureMap.Add(item.UniqueName, scaleXYPoint);
                    // The size warning is checked for each scaled drawing figure, so a single step
                    // can show it more than once.
                    if (scaleXYPoint.Category.Equals(HarnessCategory.Drawing) && scaleXYPoint.FitBox.Width > 2700)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(
                            "도면 사이즈가 허용범위를 초과합니다. \n인쇄품질이 저하될 수 있습니다.");
                    }
                }
                m_scaledFigureMap.Clear();
                m_scaledFigureMap = scaledFigureMap;

                // Pairs each figure in m_copySelectedFigure with its scaled copy through the
                // shared unique-name key.
                var actoins = m_copySelectedFigure.Select(oldfigure => new ChangeGeometryAction(oldfigure.Value, m_scaledFigureMap[oldfigure.Key])).Cast<IAction>().ToList();

                // Recording inside one transaction groups this step's actions so they can be
                // undone together.
                using (Transaction.Create(m_design.ActionManager))
                {
                    foreach (var item in actoins)
                    {
                        m_design.ActionManager.RecordAction(item);
                    }
                }

                m_design.Presentor.View.RenderAll(true);
            }
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_toolHoverDetector.SetMouseMovePosition(e.X, e.Y);
                // A left click moves the pivot for later steps; figures already scaled keep their
                // current geometry.
                SetPoint(e.Location, ref m_clickPoint);
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            m_toolHoverDetector.SetMouseMovePosition(e.X, e.Y);

            if (m_inputTextBox != null)
            {
                // The box stays 20 pixels right of the cursor and keeps focus so that key presses
                // reach its handlers.
                m_inputTextBox.Location = new Point(e.X + 20, e.Y);
                m_inputTextBox.Focus();
                m_inputTextBox.Refresh();

            }
            m_view.UpdateDynamicView();
            m_toolSnapController.Init(e.X, e.Y);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void Redraw(Graphics graphics)
        {
            // The text is drawn in a 15x scaled space, so rows 1.2 apart land 18 pixels apart; the
            // reset keeps later drawing unscaled.
            graphics.ScaleTransform(15, 15);

            double textX = 0;
            graphics.DrawString("[Object scaling mode]", GraphicsFactory.GetFont("Arial"), Brushes.White, 0, (float)textX);

            textX += 1.2;
            graphics.DrawString("Input value or ↑, ↓ key Press", GraphicsFactory.GetFont("Arial"), Brushes.White, 0, (float)textX);

            textX += 1.2;
            graphics.DrawString("Cancel : ESC", GraphicsFactory.GetFont("Arial"), Brushes.White, 0, (float)textX);

            graphics.ResetTransform();
        }

        public void Update()
        {
        }

        /// <summary>
        /// Returns true for segments and nodes, which the constructor excludes from scaling; every
        /// other category returns false.
        /// </summary>
        public bool NotRotateFigureCheck(IFigure figure)
        {
            switch (figure.Category)
            {
                case (int)ItemCategory.Segment:
                    return true;
                case (int)ItemCategory.Node:
                    return true;
            }

            return false;
        }
    }

}
