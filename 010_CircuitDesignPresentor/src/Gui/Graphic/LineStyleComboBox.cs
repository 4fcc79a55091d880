/*
 * Provides a DevExpress combo box that lists the DashStyle values other than Custom and shows each
 * one as a drawn line instead of text. The constructor fills the items through EndInit and hooks
 * three events. CustomDisplayText blanks the text, and Paint hides the text editor and draws a
 * line in the current EditValue's style across the text bounds. DrawItem draws each dropdown row
 * as a line in that item's style, filled with the skin highlight colour when the row is selected.
 */
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.Graphic
{
    public class LineStyleComboBox : DevExpress.XtraEditors.ComboBoxEdit, ISupportInitialize
    {
        /// <summary>
        /// Set true by EndInit after its first fill; SetItem returns at once while it is true.
        /// </summary>
        bool _itemSetup = false;
        public LineStyleComboBox(Point location)
        {
            this.Location = location;
            this.Size = new Size(100, 20);

            // Called directly so the items exist as soon as the control is constructed.
            this.BeginInit();
            this.EndInit();

            this.Paint += LineStyleComboBox_Paint;
            this.CustomDisplayText += LineStyleComboBox_CustomDisplayText;
            this.DrawItem += LineStyleComboBox_DrawItem;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            this.Properties.Items.Clear();
            this.SetItem();
            _itemSetup = true;
        }

        void SetItem()
        {
            if (_itemSetup == true)
                return;

            // Adds the boxed DashStyle values in enum order (Solid, Dash, Dot, DashDot,
            // DashDotDot), so item indexes 0 to 4 hold those styles.
            foreach (var value in Enum.GetValues(typeof(DashStyle)))
            {
                if ((DashStyle)value != DashStyle.Custom)
                    this.Properties.Items.Add(value);
            }
        }

        /// <summary>
        /// Draws a horizontal line across bounds, inset 5 px on each side at the vertical centre;
        /// for example, bounds at X 0, Y 0, size 100x20 give a line from (5,10) to (95,10).
        /// </summary>
        void DrawLineGraphic(Graphics g, AppearanceObject ao, Rectangle bounds)
        {
            if (g == null)
                return;

            if (ao == null)
                return;

            // With no selection nothing is drawn, leaving the box blank.
            if (this.EditValue == null)
                return;

            using (var pen = new Pen(Color.Black, 2))
            {
                int x1 = bounds.Left + 5;
                int y1 = bounds.Y + bounds.Height / 2;
                int x2 = bounds.Right - 5;
                int y2 = bounds.Y + bounds.Height / 2;

                // Each comparison calls EditValue.ToString(); a null EditValue has already returned
                // above. Any style not matched keeps the pen's default solid line.
                if (this.EditValue.ToString() == DashStyle.Solid.ToString())
                    pen.DashStyle = DashStyle.Solid;

                if (this.EditValue.ToString() == DashStyle.Dash.ToString())
                    pen.DashStyle = DashStyle.Dash;

                if (this.EditValue.ToString() == DashStyle.Dot.ToString())
                    pen.DashStyle = DashStyle.Dot;

                if (this.EditValue.ToString() == DashStyle.DashDot.ToString())
                    pen.DashStyle = DashStyle.DashDot;


                if (this.EditValue.ToString() == DashStyle.DashDotDot.ToString())
                    pen.DashStyle = DashStyle.DashDotDot;

                g.DrawLine(pen, new Point(x1, y1), new Point(x2, y2));
            }
        }

        void LineStyleComboBox_Paint(object sender, PaintEventArgs e)
        {
            var editor = sender as ComboBoxEdit;
            if (editor == null)
                return;

            var viewInfo = editor.GetViewInfo() as ComboBoxViewInfo;
            if (viewInfo == null)
                return;

            Rectangle textBounds = viewInfo.GetTextBounds();

            // Set on every paint so that no text editor covers the drawn line.
            editor.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            DrawLineGraphic(e.Graphics, viewInfo.PaintAppearance, textBounds);
        }

        void LineStyleComboBox_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Blanks the display text so that only the drawn line is visible.
            e.DisplayText = String.Empty;
        }

        void LineStyleComboBox_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            // An index of -1 means there is no item to draw.
            if (e.Index > -1)
            {
                int x1 = e.Bounds.Left + 5;
                int y1 = e.Bounds.Y + e.Bounds.Height / 2;
                int x2 = e.Bounds.Right - 5;
                int y2 = e.Bounds.Y + e.Bounds.Height / 2;

                Skin currentSkin = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
                Color selectedFontColor = currentSkin.Colors["Highlight"];
                // The fill happens only when State is exactly Selected, not when it is combined
                // with other flags.
                if (e.State == DrawItemState.Selected)
                    e.Cache.FillRectangle(selectedFontColor, e.Bounds);

                using (Pen pen = new Pen(Color.Black, 2))
                {
                    // Items hold boxed DashStyle values, so the row's style is cast straight from
                    // the item.
                    pen.DashStyle = (DashStyle)this.Properties.Items[e.Index];
                    e.Graphics.DrawLine(pen, new Point(x1, y1), new Point(x2, y2));
                }

                e.Cache.DrawString(
                    String.Empty,
                    e.Appearance.Font,
                    new SolidBrush(Color.White),
                    e.Bounds,
                    e.Appearance.GetStringFormat());

                // Marks the row as handled, which stops DevExpress from drawing the default item
                // text over the line.
                e.Handled = true;
            }
        }
    }
}
