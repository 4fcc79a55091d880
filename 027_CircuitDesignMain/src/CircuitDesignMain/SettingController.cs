/*
 * Routes clicks on setting check items to the application by each item's Tag. cross_hair toggles
 * the cursor style and auto_layout sets automatic routing. wirespec_symbol and
 * edit_reinforcement_mode copy the item's checked state to the app. Items start unchecked whatever
 * the current settings are.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using DevExpress.XtraBars;
using ZenbeNex;
using ProjectSystem;


namespace CircuitDesignMain
{
    class SettingController
    {
        private readonly IApp _app;

        public SettingController(IApp app, List<BarCheckItem> chkItems)
        {
            _app = app;

            foreach (var item in chkItems)
            {
                item.Checked = false;
                item.ItemClick += ChkItem_Click;
            }
        }

        private void ChkItem_Click(object sender, ItemClickEventArgs e)
        {
           
            var chkItem = e.Item as BarCheckItem;
            if (chkItem == null) return;

            var isCheck = chkItem.Checked;

            var tip = chkItem.Tag as string;
            // An item without a Tag, or with a Tag not listed below, does nothing.
            if (string.IsNullOrEmpty(tip)) return;

            if (tip.Equals("cross_hair"))
            {
                SetCrossHair();
            }
            else if (tip.Equals("auto_layout"))
            {
                SetAutoRoute(isCheck);
            }
            else if (tip.Equals("wirespec_symbol"))
            {
                _app.ViewWireColor = isCheck;
            }
            else if (tip.Equals("edit_reinforcement_mode"))
            {
                _app.EditReinforcementMode = isCheck;
            }
        }

        private void SetAutoRoute(bool check)
        {
            CircuitAppSettings.OnAutoRoute = check;
        }

        /// <summary>
        /// Ignores the check state. A Round cursor reverts to the previous style, any other style
        /// becomes Round, and then the app redraws the crosshair. The app must be an AboveApp,
        /// since Options is read through that cast.
        /// </summary>
        private void SetCrossHair()
        {
            var options = (_app as AboveApp).Options;

            var sty = options.CursorStyle;

            if (sty == CrossHairStyle.Round)
            {
                options.RecoveryPreviousCursorStyle();
            }
            else
            {
                options.CursorStyle = CrossHairStyle.Round;
            }
           
            _app.RefreshCrossHair();
        }
    }
}
