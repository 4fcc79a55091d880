using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Resources;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

using WiringSystem.Presentor.Gui.Print.Etc;

namespace WiringSystem.Presentor.Gui.Print
{
    public partial class FrmCustomPaperSizeDlg : XtraForm
    {
        /// <summary>
        /// The print app owns the custom size map. The list box here only mirrors its keys.
        /// </summary>
        PrintApp _printApp;

        public FrmCustomPaperSizeDlg(PrintApp printApp)
        {
            _printApp = printApp;

            InitializeComponent();
            // Must run after InitializeComponent. Setting the spin values raises EditValueChanged,
            // whose handlers write to textEdit_result.
            Init();
        }
        private void Init()
        {
            //  Fill the list.
            foreach (string paperSizeName in _printApp.CustomPaperSizeMap.Keys)
            {
                listBoxControl_customPaperSize.Items.Add(paperSizeName);
            }

            //  element the selection (Distinguished when opening again)
            string curPaperName = _printApp.PaperSize.PaperName;
            // Preselect only when the current paper is one of the custom sizes. Otherwise nothing
            // is selected.
            if (_printApp.CustomPaperSizeMap.ContainsKey(curPaperName))
            {
                listBoxControl_customPaperSize.SelectedItem = curPaperName;
            }

            //  initialize.
            spinEdit_landscape.Properties.Mask.EditMask = "f0";         //  Only Numeric. (Can not have decimal point)
            spinEdit_landscape.Properties.MinValue = decimal.Zero;      //  Min.
            spinEdit_landscape.Properties.MaxValue = 99999;             //  Max.
            // Starting at zero means Insert refuses until both sides are set.
            spinEdit_landscape.Value = decimal.Zero;                    //  Initial value.

            spinEdit_portrait.Properties.Mask.EditMask = "f0";      //  Only Numeric. (Can not have decimal point)
            spinEdit_portrait.Properties.MinValue = decimal.Zero;   //  Min.
            spinEdit_portrait.Properties.MaxValue = 99999;          //  Max.
            spinEdit_portrait.Value = decimal.Zero;                 //  Initial value.

            // Unit combo item
            string unit_mm = Etc.Units.mm.ToString();
            string unit_inch = Etc.Units.inch.ToString();
            // The value equals the text, so PaperSize() can compare the combo Text with the enum
            // name.
            imageComboBoxEdit_unit.Properties.Items.Add(new ImageComboBoxItem(unit_mm, unit_mm, 0));
            imageComboBoxEdit_unit.Properties.Items.Add(new ImageComboBoxItem(unit_inch, unit_inch, 0));
            imageComboBoxEdit_unit.SelectedIndex = 0;

            // Result TextBox 
            textEdit_result.EditValue = PaperSizeName;
            textEdit_result.ReadOnly = true;
        }
        public PaperSize PaperSize()
        {
            // The casts drop any fraction. The f0 mask keeps input whole.
            int landscape = (int)spinEdit_landscape.Value;
            int portrait = (int)spinEdit_portrait.Value;

            // Any unit text other than mm is taken as inches.
            if (((ImageComboBoxEdit)imageComboBoxEdit_unit).Text == Etc.Units.mm.ToString())
            {
                // PaperSize takes hundredths of an inch, truncated. For example, 210 mm gives
                // 21000 / 25.4 = 826.77, which becomes 826.
                landscape = (int)(landscape * 100 / 25.4);
                portrait = (int)(portrait * 100 / 25.4);
            }
            else
            {
                // For example, 8 inch gives 800. The maximum of 99999 gives 9999900, which still
                // fits in an int.
                landscape = landscape * 100;
                portrait = portrait * 100;
            }

            //  Return paper size created from input.
            return new PaperSize(PaperSizeName, landscape, portrait) { RawKind = (int)PaperKind.Custom };
        }
        /// <summary>
        /// Returns paper size name from input.
        /// Returns the results to use when selecting the item.
        /// </summary>
        private string PaperSizeName
        {
            get
            {
                string landscape = spinEdit_landscape.Value.ToString();
                string portrait = spinEdit_portrait.Value.ToString();
                string unit = ((ImageComboBoxEdit)imageComboBoxEdit_unit).Text;

                // For example, 210, 297 and mm give "210mmx297mm". This string is the key used in
                // both the list and the map.
                return landscape + unit + "x" + portrait + unit;
            }
        }
        /// <summary>
        /// Selected paper size name.
        /// If nothing, empty string.
        /// </summary>
        public string SelectedItem
        {
            // This reflects only the list selection, which may differ from the size that
            // PaperSize() builds.
            get
            {
                object selItem = listBoxControl_customPaperSize.SelectedItem;
                if (selItem == null)
                    return "";
                else
                    return selItem.ToString();
            }
        }
        /// <summary>
        /// Event.
        /// Results textBox changed.
        /// </summary>
        private void spinEdit_landscape_EditValueChanged(object sender, EventArgs e)
        {
            textEdit_result.EditValue = PaperSizeName;
        }
        /// <summary>
        /// Event.
        /// Results textBox changed.
        /// </summary>
        private void spinEdit_portrait_EditValueChanged(object sender, EventArgs e)
        {
            textEdit_result.EditValue = PaperSizeName;
        }
        /// <summary>
        /// Event.
        /// Results textBox changed.
        /// </summary>
        private void imageComboBoxEdit_unit_EditValueChanged(object sender, EventArgs e)
        {
            textEdit_result.EditValue = PaperSizeName;
        }
        /// <summary>
        /// Temporarily save.
        /// If already added, not duplicated.
        /// </summary>
        private void simpleButton_insert_Click(object sender, EventArgs e)
        {
            //  Check the existence of zero the value. (Error)
            if (spinEdit_landscape.Value == decimal.Zero || spinEdit_portrait.Value == decimal.Zero)
            {
                XtraMessageBox.Show("Could not be size zero");
                return;
            }

            //  Create size from input.
            PaperSize customPaperinsert = PaperSize();

            //  Add and select when added.
            if (_printApp.AddCustomPaperSizes(customPaperinsert))
            {
                listBoxControl_customPaperSize.Items.Add(customPaperinsert.PaperName);
                listBoxControl_customPaperSize.SelectedItem = customPaperinsert.PaperName;
            }
        }
        /// <summary>
        /// Deletes the selected paper size.
        /// </summary>
        private void simpleButton_remove_Click(object sender, EventArgs e)
        {
            //  Check selected item. (exception)
            object objItem = listBoxControl_customPaperSize.SelectedItem;
            if (objItem == null) return;

            string selPaperSizeName = objItem.ToString();

            // A false return leaves the list unchanged.
            if (_printApp.RmvCustomPaperSizes(selPaperSizeName))
            {
                listBoxControl_customPaperSize.Items.Remove(selPaperSizeName);
            }
        }
        /// <summary>
        /// Close(sending ok).
        /// </summary>
        private void simpleButton_ok_Click(object sender, EventArgs e)
        {
            // On a modal form this also closes the dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
