/*
 * Builds a dialog that lists each name of the SystemVariables enum as an item in the drop-down
 * menu of ddbObjects. Picking an item copies its caption onto the button and sets DialogResult to
 * OK, so the caller can read the chosen name from the public ddbObjects.Text.
 */
using System;
using System.Windows.Forms;

using CircuitDesignPackage.Setting;

namespace ProjectSettingUI
{
    public partial class AddNameSetItemDlg : DevExpress.XtraEditors.XtraForm
    {
        public AddNameSetItemDlg()
        {
            InitializeComponent();

            // Runs after InitializeComponent, because ddbObjects must already exist before a popup
            // menu can be attached to it.
            AddObjNames();
        }

        private void AddObjNames()
        {
            string[] names = Enum.GetNames(typeof(SystemVariables));

            DevExpress.Utils.Menu.DXPopupMenu dxPM = new DevExpress.Utils.Menu.DXPopupMenu();
            foreach (var objName in names)
            {
                dxPM.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(objName, ObjName_Click));
            }

            // Initialize the DropDown Button
            ddbObjects.DropDownControl = dxPM;
        }

        // Event handler for all the root menu items
        private void ObjName_Click(object sender, EventArgs e)
        {
            UiHelper.SetDropDownText(ddbObjects, sender);
            // Setting DialogResult on a form shown with ShowDialog closes it, so one click both
            // picks the name and closes the dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
