/*
 * Dialog that offers every name of the SystemVariables enum as a drop-down menu item. Choosing one
 * shows it on the drop-down button and closes the dialog with OK, so the caller reads the choice
 * from ddbObjects.
 */
using DevExpress.Utils.Menu;
using System;
using System.Windows.Forms;

namespace ProjectSettingUI
{
    public partial class AddNameSetItemDlg : DevExpress.XtraEditors.XtraForm
    {        
        public AddNameSetItemDlg()
        {
            InitializeComponent();

            AddObjNames();
        }

        private void AddObjNames()
        {
            string[] objNames = Enum.GetNames(typeof(CircuitDesignPackage.Setting.SystemVariables));
            DXPopupMenu pm = new DXPopupMenu();

            foreach (string objName in objNames)
            {
                pm.Items.Add(new DXMenuItem(objName, new EventHandler(ObjName_Click)));
            }
            this.ddbObjects.DropDownControl = pm;
        }

        private void ObjName_Click(object sender, EventArgs e)
        {
            // The text is set before DialogResult, which ends the modal dialog.
            UiHelper.SetDropDownText(ddbObjects, sender);
            this.DialogResult = DialogResult.OK;
        }
    }
}
