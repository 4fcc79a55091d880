// Written from its callers because no file of the tree holds it: the setting modules (006_/028_
// PnlUserMgr, PnlSettingMgr, PnlPluginMgr, PnlLicenseMgr) describe their command buttons with it
// and hand the list to their host's BottomPanel.InitializeButtons.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Mvc.Helper
{
    /// <summary>One command button of a module's bottom button strip.</summary>
    public class ButtonInfo
    {
        /// <summary>The button control's class (SimpleButton in every caller).</summary>
        public Type Type;
        public string Text;
        public string Name;
        public Image Image;
        /// <summary>Runs when the button is clicked (with the mouse or the keyboard).</summary>
        public MouseEventHandler mouseEventHandler;
    }
}
