/*
 * Handles the toolbar's help and centre-strip buttons, refreshes the application's UI after a
 * drawing style change, and releases the designer's components when the editor is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CircuitDesignMain;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
// ReSharper disable once RedundantUsingDirective
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;
using Gui.PackageBrowser;
using LocalizationPackage;
using ZenbeNex;
using ProjectSystem;
using ProjectSystem.PackageProperty.PkgPropForm;
// using Lemonade.Script; (no file declares this namespace)


// ReSharper disable InconsistentNaming

namespace Gui.Editor
{
    /// <summary>
    /// 封裝編輯工具及編輯畫布UI之物件
    /// </summary>
    public partial class PackageEditor : XtraUserControl
    {
        #region ToolBar 的FunctionBtn 函式

        private void bar_btn_question_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Show is modeless and returns at once, so each click opens another help window.
            FrmTalrerioHelp frm_help = new FrmTalrerioHelp();
            frm_help.Show();
            
       }


        private void bar_btn_add_centerstrip_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only hides the wire mini toolbar, and skips it when that toolbar is null.
            if (_app.MiniToolbarWire != null) _app.MiniToolbarWire.Hide();
        }
        #endregion ToolBar 的FunctionBtn 函
        #region 佈景主題

        // 繪圖機Style改變
        private void Default_StyleChanged(object sender, EventArgs e)
        {
            App.UpdateUIs();
            // The cast gives the bare null a type so the compiler binds the List<IFigure> overload
            // of UpdateToolbarUIs.
            App.UpdateToolbarUIs((List<IFigure>)null);
        }
        #endregion 佈景主題
        #region Disposing

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from a finalizer; the base
            // class is disposed either way.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
    }
}
