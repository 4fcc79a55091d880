/*
 * Names the backstage tab items by the Name strings that BackStageMain compares against
 * tabItem.Name, both to index tabs and to act on tab selection. Each value must equal the Name
 * given to its tab in the backstage control, or that tab is never found.
 */
using Gui.Editor;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace CircuitDesignMain.Gui.BackStage
{
    public class BackStageTabNames
    {
        /// <summary>
        /// The default tab, selected at startup and after a hide while ResetButton is set.
        /// </summary>
        public const string OpenApp = "backstageViewTabItem_OpenApp";
        public const string OpenProject = "backstageViewTabItem_OpenProject";
        public const string NewProject = "backstageViewTabItem_NewProject";
        public const string UpdateLibrary = "backstageViewTabItem_UpdateLibrary";
        public const string Save = "backstageViewTabItem_Save";
        public const string SaveAll = "backstageViewTabItem_SaveAll";
        public const string Import = "backstageViewTabItem_Import";
        public const string Export = "backstageViewTabItem_Export";
        public const string Print = "backstageViewTabItem_Print";
        public const string Exit = "backstageViewTabItem_Exit";
        public const string Information = "backstageViewTabItem_Information";
        public const string Setting = "backstageViewTabItem_Setting";
    }
}
