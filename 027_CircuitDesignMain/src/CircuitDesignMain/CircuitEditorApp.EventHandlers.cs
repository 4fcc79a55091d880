/*
 * Handles ribbon, clipboard, output-tab and toolbar events for the main editor form, mostly by
 * forwarding to helpers on the shared _app object. The quick-access customization menu shows or
 * hides its second entry depending on the clicked item's tag. The output tab's header button
 * clears whichever pane the selected page's string tag names. Clipboard and style changes refresh
 * copy info and toolbars, and disposal releases the designer components.
 */
using System;

using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;

using CommPackage;
using ProjectSystem;
using PythonScriptSupport;

using ZenbeNex;
using PanelUI;

using GuiLabs.Undo;

namespace CircuitDesignMain
{
    public partial class CircuitEditorApp : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region [User Event]
        private void ribbon_ShowCustomizationMenu(object sender, RibbonCustomizationMenuEventArgs e)
        {
            // A null hit result returns early and leaves the menu untouched.
            if (e.HitInfo == null) return;
            if (e.HitInfo.HitTest == RibbonHitTest.QuickAccessToolbar)
            {
                string tag = e.HitInfo.Item.Item.Tag as string;
                if (!string.IsNullOrEmpty(tag))
                {
                    if (_app.Guis.MainMenus.IsStaticQuickAccessItem(tag))
                    {
                        e.CustomizationMenu.ItemLinks[1].Visible = false;
                        return;
                    }
                }
            }
            e.CustomizationMenu.ItemLinks[1].Visible = true;
        }

        private void ribbon_Merge(object sender, RibbonMergeEventArgs e)
        {
            RibbonControl ribbon = sender as RibbonControl;
            // Selects the first merged page after a merge, so at least one merged page must exist.
            ribbon.SelectedPage = ribbon.MergedPages[0];
        }


        void _cbm_ClipboardChanged(object sender, ClipboardChangedEventArgs e)
        {
            _app.EditCmds.InitCopyInfo();
        }

        #endregion  //end of use event

        #region [Some other event ]
        private void tab_control_output_CustomHeaderButtonClick(object sender, CustomHeaderButtonEventArgs e)
        {
            XtraTabPage page = tab_control_output.SelectedTabPage;
            if (page != null) 
            {
                string tag = page.Tag as string;
                if (string.IsNullOrEmpty(tag)) return;
                // Each known tag clears its own pane; any other tag does nothing.
                switch (tag)
                {
                    case "output":
                        _app.Guis.OutputTxtBox.Text = "" ;
                        break;
                    case "debug":
                        _app.Guis.DbgTxtBox.Text = "" ;
                        break;
                    case "script":
                        IConsoleTextBox cons = _python.Control as IConsoleTextBox;
                        if (cons != null)
                        {
                            // The script console is cleared by sending it a "cls" command rather
                            // than by setting its text. This is skipped when the control is not an
                            // IConsoleTextBox.
                            cons.EnterCommand("cls");
                        }
                        break;
                    case "history":
                        _app.Guis.HistoryTxtBox.Text = "";
                        break;
                }
            }
        }
        #endregion [end of Some other event ]

        private void bar_btn_info_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmTalrerioInfoScroller info = new FrmTalrerioInfoScroller(Apps.ZeroPlay);
            // Opens modally and blocks until the dialog closes.
            info.ShowDialog();
        }

        private void bar_btn_add_centerstrip_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Hides the wire mini toolbar only if it has been created.
            if (_app.MiniToolbarWire != null)
                _app.MiniToolbarWire.Hide();
        }

        private void Default_StyleChanged(object sender, EventArgs e)
        {
            _app.UpdateToolbarUIs(null);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    
    }
}
