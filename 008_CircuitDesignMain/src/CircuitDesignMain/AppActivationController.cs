/*
 * Keeps a set of bar check items acting as a single-choice app selector, keyed by the same int app
 * codes as a table of activation delegates. The constructor selects and activates code 0. Each
 * click later either reverts the item, while the app has live designs, or moves the check to the
 * clicked item and runs its delegate when the code changes.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;

namespace CircuitDesignMain
{
    class AppActivationController
    {
        public delegate void SetAppActivation();
        private readonly IApp _app;
        private Dictionary<int, DevExpress.XtraBars.BarCheckItem> _items;
        private Dictionary<int, SetAppActivation> _activateFuncs;

        /// <summary>
        /// Starts at 0 to match the constructor's Set(0), so clicking the code-0 item first does
        /// not re-run its activation.
        /// </summary>
        private int _currAppCode = 0;

        public AppActivationController(IApp app,
            Dictionary<int, DevExpress.XtraBars.BarCheckItem> items, 
            Dictionary<int, SetAppActivation> activateFuncs)
        {
            _app = app;
            _items = items;
            _activateFuncs = activateFuncs;


            foreach (DevExpress.XtraBars.BarCheckItem item in items.Values)
            {
                item.Checked = false;
                item.ItemClick += ChkItem_Click;
            }
            // Both dictionaries must contain key 0, or these lines throw KeyNotFoundException.
            items[0].Checked = true;
            Set(0);
        }

        private void ChkItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DevExpress.XtraBars.BarCheckItem item = e.Item as DevExpress.XtraBars.BarCheckItem;
            if (item == null) return;

            var isChecked = item.Checked;

            // While any design is live, switching is refused: the check state is flipped back and
            // a warning box is shown.
            if (_app.LiveDesigns.Count > 0)
            {
                item.Checked = !isChecked;

                var localizer = _app.Localizer;
                string caption = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.MESSAGEBOX_CAPTION_ON_SWITCH_APP);
                string msg = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.MESSAGEBOX_MSG_ON_SWITCH_APP);
                XtraMessageBox.Show(msg, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            else
            {
                if (!isChecked)
                {
                    // app 선택을 취소하는 클릭이였으나 Live 디자인이 없으므로 디자인 체크를 유지해준다.
                    item.Checked = true;
                }
                else
                {
                    // Unchecks every item before re-checking the clicked one, so exactly one item
                    // stays checked even when the code is unchanged and the method returns early.
                    Init();
                    item.Checked = true;
                    // The item's Tag must hold a boxed int app code that is also a key in the
                    // delegate table.
                    int appCode = (int)item.Tag;
                    if (_currAppCode == appCode) return;
                    _currAppCode = appCode;
                    Set(appCode);
                }
            }
        }

        private void Init()
        {
            foreach (DevExpress.XtraBars.BarCheckItem item in _items.Values)
            {
                item.Checked = false;
            }
        }

        private void Set(int appCode)
        {
            _activateFuncs[appCode]();
        }
    }
}
