/*
 * Dialog for picking one cavity number from a supplied list through a drop-down button whose popup
 * menu holds one item per number. The constructor builds the menu and preselects the first entry.
 * Each menu click copies the clicked item's caption into the button text, and SelectCavityNumber
 * reads that text back.
 */
using CircuitDesignPackage;
// using CircuitDesignPaletteControl; (no file declares this namespace)
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Gui.MFG.Component {
    public partial class FrmAddMulbindCavityRowInfo : DevExpress.XtraEditors.XtraForm {
        public FrmAddMulbindCavityRowInfo(List<string> cavityNumbers) {
            InitializeComponent();
            Init(cavityNumbers);
        }

        /// <summary>
        /// Returns the button text as it stands; with a null or empty list this is whatever text
        /// the designer resources gave the button.
        /// </summary>
        public string SelectCavityNumber {
            get {
                return ddbCavityNumber.Text;
            }
        }

        #region Event - Methods
        private void Init(List<string> cavityNumbers) {
            if (cavityNumbers == null || cavityNumbers.Count == 0)
                return;

            DXPopupMenu popMenu = new DXPopupMenu();
            foreach (string number in cavityNumbers) {
                popMenu.Items.Add(new DXMenuItem(number, CavityNumberPopupMenu_Click));
            }
            // Preselecting the first entry means closing with OK without opening the menu still
            // yields a number, e.g. ["3","5"] gives "3".
            ddbCavityNumber.Text = cavityNumbers[0];
            ddbCavityNumber.DropDownControl = popMenu;
        }

        private void CavityNumberPopupMenu_Click(object sender, EventArgs e) { SetDropDownText(ddbCavityNumber, sender); }

        private void SetDropDownText(DropDownButton ddb, object item) {
            string text = GetPopupMenuCaption(item);
            ddb.Text = text;
        }

        /// <summary>
        /// A sender that is not a DXMenuItem yields "", which clears the button text.
        /// </summary>
        private string GetPopupMenuCaption(object item) {
            DXMenuItem menuItem = item as DXMenuItem;
            if (menuItem != null)
                return menuItem.Caption;
            return "";
        }
        #endregion
    }
}
