/*
 * Collects connector width, height, depth, a distance and an added length in a modal form and
 * leaves them in public fields once DialogResult becomes OK. The constructor fills the boxes from
 * the given sizes. Choosing a direction sets isForming, changes the background picture and presets
 * the distance. The OK button (or Return) parses all five boxes into the fields and runs the zero
 * checks.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor
{
    public partial class Insert_ConnForming : XtraForm
    {
        /// <summary>
        /// Holds the last description that was not "-". textDesc_EditValueChanged updates it, and
        /// choosing a direction puts it back into tx_Desc.
        /// </summary>
        private string _txDesc = "Wire 인출방향";
        public int _cWidth = 0;
        public int _cHeight = 0;
        public int _cDepth = 0;
        public int _cDistnc = 0;
        public int _cAddLength = 0;
        public bool _CanDBUpdate = false;
        public bool isForming = false;
        
        public Insert_ConnForming(double width, double height, double depth)
        {
            InitializeComponent();

            // The casts drop the fraction, so a width of 12.9 becomes 12.
            _cWidth = (int)width;
            _cHeight = (int)height;
            _cDepth = (int)depth;

            tx_Width.Text = _cWidth.ToString();
            tx_Height.Text = _cHeight.ToString();
            tx_Depth.Text = _cDepth.ToString();
        }
        /// <summary>
        /// Width and height are required only once a wire exit direction is chosen (isForming);
        /// depth is always required. Text that cannot be parsed as a number shows a message
        /// before any check runs.
        /// </summary>
        private void simpleButton_Click(object sender, EventArgs e)
        {
            // Each TryParse writes 0 to its field when it fails. Because || stops at the first
            // failure, fields after it keep their earlier values.
            if (!int.TryParse(tx_Width.Text, out _cWidth) ||
                !int.TryParse(tx_Height.Text, out _cHeight) ||
                !int.TryParse(tx_Depth.Text, out _cDepth) ||
                !int.TryParse(tx_Distance.Text, out _cDistnc) ||
                !int.TryParse(tx_Addlength.Text, out _cAddLength))
            {
                XtraMessageBox.Show("숫자를 입력하세요.");
                return;
            }

            // Only the first failed check shows a message. DialogResult stays unset, so the form
            // stays open.
            if (isForming && _cWidth == 0)
            {
                XtraMessageBox.Show("폭을 입력하세요.");
                
                tx_Width.Focus();
            }
            else if (isForming && _cHeight == 0)
            {
                XtraMessageBox.Show("높이를 입력하세요.");

                tx_Height.Focus();
            }
            else if (_cDepth == 0)
            {
                XtraMessageBox.Show("깊이를 입력하세요.");

                tx_Depth.Focus();
            }                
            else
                DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Return runs the same parsing and zero checks as simpleButton_Click.
        /// </summary>
        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                simpleButton_Click(sender, EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void comboBoxDrct_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The saved description goes in first, and the default branch later replaces it with
            // "-".
            tx_Desc.Text = _txDesc;
            isForming = true;

            switch (comboBoxDrct.Text)
            {
                case "Left":
                    BackgroundImage = imageCollection.Images[0];
                    break;
                case "Right":
                    BackgroundImage = imageCollection.Images[1];
                    break;
                case "Up":
                    BackgroundImage = imageCollection.Images[2];
                    break;
                case "Down":
                    BackgroundImage = imageCollection.Images[3];
                    break;
                // Any text other than the four directions, such as the initial "-", shows image 4
                // and turns forming off.
                default:                    
                    BackgroundImage = imageCollection.Images[4];
                    isForming = false;
                    break;
            }

            if (isForming)
            {
                // With forming on, the distance goes back to the designer default of 10; otherwise
                // it is cleared to 0.
                tx_Distance.Text = "10";
            }
            else
            {
                tx_Distance.Text = "0";
                tx_Desc.Text = "-";
            }

            tx_Desc.Visible = isForming;
        }

        private void textDesc_EditValueChanged(object sender, EventArgs e)
        {
            // Skipping "-" keeps the placeholder set by the non-forming branch from replacing the
            // saved description.
            if (tx_Desc.Text != "-")
                _txDesc = tx_Desc.Text;
        }

        private void radioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 2 is the "AddLength" item. The hidden box is still parsed into _cAddLength on
            // OK.
            tx_Addlength.Visible = radioGroup.SelectedIndex == 2;
        }
    }
}
