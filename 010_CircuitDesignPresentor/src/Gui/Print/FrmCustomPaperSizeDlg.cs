/*
 * Lets the user define custom paper sizes held by a PrintApp. Two spin editors give the width
 * (landscape) and height (portrait) in mm or inch, and every edit rebuilds a name such as
 * 210mmx297mm, shown read-only. Insert turns the values into hundredths of an inch, builds a
 * Custom PaperSize and asks the PrintApp to add it, copying success into the list. Remove does the
 * reverse by list key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Drawing.Printing;

namespace CircuitDesignPresentor.Gui.Print
{
    public partial class FrmCustomPaperSizeDlg : XtraForm
    {
        /// <summary>
        /// Supplies the custom size map and the current paper; each list change is first accepted
        /// by it.
        /// </summary>
        private PrintApp _printApp = null;

        public FrmCustomPaperSizeDlg(PrintApp printApp)
        {
            this._printApp = printApp;

            InitializeComponent();
            // Must run after InitializeComponent, because it fills controls that method creates.
            Init();
        }

        private void Init()
        {
            foreach(string key in this._printApp.CustomPaperSizeMap.Keys)
            {
                this.listBoxControl_customPaperSize.Items.Add(key);
            }

            String paperSizeKey = this._printApp.PaperSize.PaperName;
            // Preselects the current paper only when it is one of the custom entries; otherwise
            // nothing is selected.
            if (this._printApp.CustomPaperSizeMap.ContainsKey(paperSizeKey))
            {
                this.listBoxControl_customPaperSize.SelectedItem = paperSizeKey;
            }

            // Mask f0 with range 0 to 99999 keeps whole numbers, so the int casts in PaperSize
            // drop no fraction.
            this.spinEdit_landscape.Properties.Mask.EditMask = "f0";
            this.spinEdit_landscape.Properties.MinValue = 0;
            this.spinEdit_landscape.Properties.MaxValue = 99999;
            this.spinEdit_landscape.Value = 0;

            this.spinEdit_portrait.Properties.Mask.EditMask = "f0";
            this.spinEdit_portrait.Properties.MinValue = 0;
            this.spinEdit_portrait.Properties.MaxValue = 99999;
            this.spinEdit_portrait.Value = 0;

            String cUnit = Etc.Units.mm.ToString();
            String inchUnit = Etc.Units.inch.ToString();
            this.imageComboBoxEdit_unit.Properties.Items.Add(new ImageComboBoxItem(cUnit, cUnit, 0));
            this.imageComboBoxEdit_unit.Properties.Items.Add(new ImageComboBoxItem(inchUnit, inchUnit, 0));
            // Index 0 makes mm the default unit; the combo text is what PaperSizeName and
            // PaperSize compare against.
            this.imageComboBoxEdit_unit.SelectedIndex = 0;

            // With both values 0 and unit mm this shows 0mmx0mm; the EditValueChanged handlers
            // keep it current afterwards.
            this.textEdit_result.EditValue = this.PaperSizeName;
            this.textEdit_result.ReadOnly = true;
        }

        // Convert from mm or inch to Printer Points.
        // A printer's point is a unit of measure of 1/100 of an inch.
        // 1 mm = 100/25.4 point
        // 1 inch = 100 point
        public PaperSize PaperSize()
        {
            int widthValue = (int)this.spinEdit_landscape.Value;
            int heightValue = (int)this.spinEdit_portrait.Value;

            // Any unit text other than mm is handled as inch.
            if (this.imageComboBoxEdit_unit.Text == Etc.Units.mm.ToString())
            {
                // Convert from mm to a printer's point.
                widthValue = (int)(widthValue * 100 / 25.4);
                // Multiplies before dividing by 25.4 and truncates: 210 mm gives 21000 / 25.4 =
                // 826.77, stored as 826.
                heightValue = (int)(heightValue * 100 / 25.4);
            }
            else
            {
                // Inches map exactly: 8 becomes 800.
                widthValue = widthValue * 100;
                heightValue = heightValue * 100;
            }

            // The name is the same text shown in textEdit_result, and it becomes the list entry
            // and the key passed to the PrintApp.
            return new PaperSize(this.PaperSizeName, widthValue, heightValue) { RawKind = (int)PaperKind.Custom };
        }

        private String PaperSizeName
        {
            get
            {
                String widthValue = this.spinEdit_landscape.Value.ToString();
                String heightValue = this.spinEdit_portrait.Value.ToString();

                String unit = this.imageComboBoxEdit_unit.Text;

                // Width 210, height 297 and unit mm give 210mmx297mm; the same values and unit
                // always give the same name.
                return widthValue + unit + "x" + heightValue + unit;
            }
        }

        public String SelectedItem
        {
            // Gives an empty string rather than null when no entry is selected.
            get { return this.listBoxControl_customPaperSize.SelectedItem == null ? "" : this.listBoxControl_customPaperSize.SelectedItem.ToString(); }
        }

        private void spinEdit_landscape_EditValueChanged(object sender, EventArgs e)
        {
            this.textEdit_result.EditValue = this.PaperSizeName;
        }

        private void spinEdit_portrait_EditValueChanged(object sender, EventArgs e)
        {
            this.textEdit_result.EditValue = this.PaperSizeName;
        }

        private void imageComboBoxEdit_unit_EditValueChanged(object sender, EventArgs e)
        {
            this.textEdit_result.EditValue = this.PaperSizeName;
        }

        private void simpleButton_insert_Click(object sender, EventArgs e)
        {
            // A zero side is rejected before any conversion or call to the PrintApp.
            if(this.spinEdit_landscape.Value == 0 || this.spinEdit_portrait.Value == 0)
            {
                XtraMessageBox.Show("Could not be size zero");
                return;
            }

            PaperSize paperSize = PaperSize();

            // The list gains and selects the name only when the PrintApp reports the size as
            // added.
            if (this._printApp.AddCustomPaperSizes(paperSize))
            {
                this.listBoxControl_customPaperSize.Items.Add(paperSize.PaperName);
                this.listBoxControl_customPaperSize.SelectedItem = paperSize.PaperName;
            }           
        }

        private void simpleButton_remove_Click(object sender, EventArgs e)
        {
            object obj = this.listBoxControl_customPaperSize.SelectedItem;
            if (obj == null) return;

            String key = obj.ToString();
            // The entry leaves the list only when the PrintApp reports it removed, so list and map
            // stay in step.
            if(this._printApp.RmvCustomPaperSizes(key))
            {
                this.listBoxControl_customPaperSize.Items.Remove(key);
            }
        }

        private void simpleButton_ok_Click(object sender, EventArgs e)
        {
            // When the dialog is shown modally, setting DialogResult closes it with OK; inserts
            // and removals were already applied to the PrintApp.
            this.DialogResult = DialogResult.OK;
        }


    }
}
