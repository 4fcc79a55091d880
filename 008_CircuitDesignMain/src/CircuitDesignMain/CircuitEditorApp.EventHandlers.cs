/*
 * Routes the editor form's ribbon, clipboard and tab-header events to the shared _app object and
 * the _python console. Ribbon handlers adjust the quick access customization menu and select the
 * first merged page after a merge. The output tab's header button clears whichever pane the
 * selected tab's Tag names. Other buttons open the info dialog or hide the wire mini toolbar, and
 * style changes refresh the toolbar UIs.
 */
using CvzCustomControls;
using CktEditPkg;
using GuiLabs.Undo;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommPackage;
using ProjectSystem;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraEditors;
using ZenbeNex;
using System.Data.Common;
using System.Data.OleDb;
// using CadControl; (no file declares this namespace)
using PythonScriptSupport;
using LicensePackage;
using DevExpress.BonusSkins;

namespace CircuitDesignMain
{
    public partial class CircuitEditorApp : RibbonForm        
    {
        private void ribbon_ShowCustomizationMenu(object sender, RibbonCustomizationMenuEventArgs e)
        {
            // Without hit information, the visibility of the menu items is left unchanged.
            if (e.HitInfo == null) 				
                return;

            if (e.HitInfo.HitTest == DevExpress.XtraBars.Ribbon.ViewInfo.RibbonHitTest.QuickAccessItem)
            {
                string tag = e.HitInfo.Item.Item.Tag as string;
                // A quick access item whose string Tag MainMenus reports as static has the second
                // customization entry hidden. Any other hit, including an item with no Tag, shows
                // that entry again below.
                if (!string.IsNullOrEmpty(tag) 
                    && _app.Guis.MainMenus.IsStaticQuickAccessItem(tag))
                {
                    e.CustomizationMenu.ItemLinks[1].Visible = false;
                    return;
                }
            }
            e.CustomizationMenu.ItemLinks[1].Visible = true;
        }

        private void ribbon_Merge(object sender, RibbonMergeEventArgs e)
        {
            RibbonControl ownRibbon = sender as RibbonControl;
            ownRibbon.SelectedPage = ownRibbon.MergedPages[0];
        }

        private void _cbm_ClipboardChanged(object sender, ClipboardChangedEventArgs e)
        {
            // Each clipboard change re-initialises the copy information held by _app.EditCmds.
            _app.EditCmds.InitCopyInfo();
        }

        private void tab_control_output_CustomHeaderButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
        {
            var cur_tab = tab_control_output.SelectedTabPage;
            if (cur_tab != null)
            {
                var tab_name = cur_tab.Tag as string;
                if (string.IsNullOrEmpty(tab_name))
                    return;

                // The selected tab's Tag picks the pane to clear, and an unknown Tag clears
                // nothing. The script tab is not emptied directly: it gets a "cls" command, and
                // only when the Python control implements IConsoleTextBox.
                switch (tab_name)
                {
                    case "output":
                        _app.Guis.OutputTxtBox.Text = "";
                        break;
                    case "debug":
                        _app.Guis.DbgTxtBox.Text = "";
                        break;
                    case "script":
                        var ctrl = _python.Control as IConsoleTextBox;
                        if (ctrl != null)
                        {
                            ctrl.EnterCommand("cls");
                        }
                        break;
                    case "history":
                        _app.Guis.HistoryTxtBox.Text = "";
                        break;
                    default:
                        break;
                }
            }
        }


        private void bar_btn_info_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmTalrerioInfoScroller frm = new FrmTalrerioInfoScroller(Apps.CadVizor);
            frm.ShowDialog();
        }

        private void bar_btn_add_centerstrip_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_app.MiniToolbarWire != null)
                _app.MiniToolbarWire.Hide();
        }

        private void Default_StyleChanged(object sender, EventArgs e)
        {
            // The cast to List<IFigure> selects that overload of UpdateToolbarUIs and passes it a
            // null list.
            _app.UpdateToolbarUIs((List<IFigure>)null);
        }

        private delegate void Func();

    }
}
