/*
 * A dialog that builds a custom paper size from a width, a height and a unit, and keeps a list of
 * names that mirrors the keys of the PrintApp's CustomPaperSizeMap. Editing any input refreshes a
 * read-only name preview. Insert and Remove change PrintApp first, and the list changes only when
 * that call returns true. The caller reads SelectedItem or PaperSize() after OK sets the
 * DialogResult.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Drawing.Printing;

namespace CircuitDesignPresentor.Gui.Print
{
    public partial class FrmCustomPaperSizeDlg : XtraForm
    {
        PrintApp _printApp;

        public FrmCustomPaperSizeDlg(PrintApp printApp)
        {
            _printApp = printApp;
            
            // Init runs after InitializeComponent because it fills and configures the controls
            // that call creates.
            InitializeComponent();

            Init();
        }

        private void Init()
        {
            foreach (var item in _printApp.CustomPaperSizeMap.Keys)
            {
                listBoxControl_customPaperSize.Items.Add(item);
            }
            // If the current paper is one of the custom sizes, it is preselected.
            var paperName = _printApp.PaperSize.PaperName;
            if(_printApp.CustomPaperSizeMap.ContainsKey(paperName))
            {
                listBoxControl_customPaperSize.SelectedItem = paperName;
            }

            // The "f0" mask and 0..99999 range limit both sizes to whole numbers.
            spinEdit_landscape.Properties.Mask.EditMask = "f0";
            spinEdit_landscape.Properties.MinValue = 0;
            spinEdit_landscape.Properties.MaxValue = 99999;
            spinEdit_landscape.Value = 0;

            spinEdit_portrait.Properties.Mask.EditMask = "f0";
            spinEdit_portrait.Properties.MinValue = 0;
            spinEdit_portrait.Properties.MaxValue = 99999;
            spinEdit_portrait.Value = 0;

            var mm = Gui.Print.Etc.Units.mm.ToString();
            var inch = Gui.Print.Etc.Units.inch.ToString();
            imageComboBoxEdit_unit.Properties.Items.Add(new ImageComboBoxItem(mm, mm, 0));
            imageComboBoxEdit_unit.Properties.Items.Add(new ImageComboBoxItem(inch, inch, 0));
            // Selecting index 0 makes mm the default, and PaperSizeName and PaperSize() read this
            // combo's Text.
            imageComboBoxEdit_unit.SelectedIndex = 0;

            textEdit_result.EditValue = PaperSizeName;
            textEdit_result.ReadOnly = true;
        }

        public PaperSize PaperSize()
        {
            // PaperSize takes hundredths of an inch, so mm input is converted and truncated, for
            // example 210 mm gives 21000 / 25.4 = 826.77, stored as 826; 8 inch gives 800.
            int width = (int)spinEdit_landscape.Value;
            int height = (int)spinEdit_portrait.Value;
            if (imageComboBoxEdit_unit.Text == Gui.Print.Etc.Units.mm.ToString())
            {
                width = (int)(width*100 / 25.4);
                height = (int)(height*100 / 25.4);
            }
            else
            {
                width *= 100;
                height *= 100;
            }

            // A RawKind of 0 marks the size as PaperKind.Custom, and the name comes from the
            // current inputs.
            return new PaperSize(PaperSizeName, width, height) { RawKind = 0 };
        }

        string PaperSizeName
        {
            get 
            { 
                var landscape = spinEdit_landscape.Value.ToString();
                var portrait = spinEdit_portrait.Value.ToString();
                var unit = imageComboBoxEdit_unit.Text;
                // For example, 210, 297 and mm give "210mmx297mm"; this same string is the list
                // entry and the map key.
                return landscape + unit + "x" + portrait + unit;
            }
        }

        public string SelectedItem
        {
            get { 
                var item = listBoxControl_customPaperSize.SelectedItem;
                // An empty string means nothing is selected.
                if (item == null)
                    return "";
                return item.ToString(); 
            }
        }

        private void spinEdit_landscape_EditValueChanged(object sender, EventArgs e)
        {
            textEdit_result.EditValue = PaperSizeName;
        }

        private void spinEdit_portrait_EditValueChanged(object sender, EventArgs e)
        {
            textEdit_result.EditValue = PaperSizeName;
        }

        private void imageComboBoxEdit_unit_EditValueChanged(object sender, EventArgs e)
        {
            textEdit_result.EditValue = PaperSizeName;
        }

        private void simpleButton_insert_Click(object sender, EventArgs e)
        {
            // A zero side is refused before any paper size is built.
            if (spinEdit_landscape.Value == 0 || spinEdit_portrait.Value == 0)
            {
                XtraMessageBox.Show("Could not be size zero");
                return;
            }

            var paperSize = PaperSize();
            if (_printApp.AddCustomPaperSizes(paperSize))
            {
                listBoxControl_customPaperSize.Items.Add(paperSize.PaperName);
                listBoxControl_customPaperSize.SelectedItem = paperSize.PaperName;
            }
          
        }

        private void simpleButton_remove_Click(object sender, EventArgs e)
        {
            var item = listBoxControl_customPaperSize.SelectedItem;
            if (item == null)
                return;
            var paperSizeName = item.ToString();
            // The list entry is removed only if PrintApp removed the key.
            if (_printApp.RmvCustomPaperSizes(paperSizeName))
            {
                listBoxControl_customPaperSize.Items.Remove(paperSizeName);
            }
        }

        private void simpleButton_ok_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a dialog shown modally and reports OK to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
