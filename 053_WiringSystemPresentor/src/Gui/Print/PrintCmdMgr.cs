/*
 * Static entry points that open the print form for one or several CAD controls. An open instance
 * is found by looking up the Name of a freshly constructed FrmPrint in Application.OpenForms.
 * OpenFormShow reuses and activates an existing form and passes it the controls through Begin.
 * Show and ShowDialog always create a new form with the list given to its constructor. The
 * single-control overloads wrap the control in a one-item list.
 */
using System.Collections.Generic;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex;

namespace WiringSystem.Presentor.Gui.Print {
    public static class PrintCmdMgr {
        /// <summary>
        /// A FrmPrint is constructed here only to read its Name. When the print form is open, the
        /// warning is owned by it so it appears on top; otherwise it is shown without an owner.
        /// </summary>
        public static void PrintMessageShow(string text, string caption) {
            FrmPrint frm = new FrmPrint();
            if(null != System.Windows.Forms.Application.OpenForms[frm.Name]) {
                frm = System.Windows.Forms.Application.OpenForms[frm.Name] as FrmPrint;
                DevExpress.XtraEditors.XtraMessageBox.Show(frm, text, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            else {
                DevExpress.XtraEditors.XtraMessageBox.Show(text, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        public static void OpenFormShow(List<CadControl> cadConList) {
            FrmPrint frm = new FrmPrint();
            // A new form is shown before Begin hands it the controls; an already open form gets
            // Begin with the new list instead.
            if(null == System.Windows.Forms.Application.OpenForms[frm.Name]) {
                frm.Show();
                frm.Begin(cadConList);
            }
            else {
                FrmPrint f = System.Windows.Forms.Application.OpenForms[frm.Name] as FrmPrint;
                f.Activate();
                f.Begin(cadConList);
            }
        }
        public static void OpenFormShow(CadControl cadCon) {
            OpenFormShow(new List<CadControl> { cadCon });
        }


        public static void Show(List<CadControl> cadConList) {
            FrmPrint frm = new FrmPrint(cadConList);
            frm.Show();
        }

        public static void Show(CadControl cadCon) {
            Show(new List<CadControl> { cadCon });
        }

        /// <summary>
        /// ShowDialog blocks until the form is closed.
        /// </summary>
        public static void ShowDialog(List<CadControl> cadConList) {
            FrmPrint frm = new FrmPrint(cadConList);
            frm.ShowDialog();
        }

        public static void ShowDialog(CadControl cadCon) {
            ShowDialog(new List<CadControl> { cadCon });
        }
    }
}
