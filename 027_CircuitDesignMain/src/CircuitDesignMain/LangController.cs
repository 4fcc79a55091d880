/*
 * Makes a group of language check items act like radio buttons. On construction, the item whose
 * Tag matches the current language code is checked. Each click stores the new language and asks
 * the user to restart.
 */
using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Localization;

namespace CircuitDesignMain
{
    class LangController
    {
        private readonly List<BarCheckItem> _langChkItems;

        public LangController(List<BarCheckItem> langChkItems)
        {
            _langChkItems = langChkItems;
            Init(langChkItems);
            foreach (var item in langChkItems)
            {
                item.ItemClick += ChkItem_Click;
            }
        }

        /// <summary>
        /// When no language code is stored, the check states are left as the designer set them.
        /// </summary>
        private void Init(List<BarCheckItem> langChkItems)
        {
            var langCode = LocalizerUtil.GetLangCode();
            if (string.IsNullOrEmpty(langCode)) return;
            foreach (var item in langChkItems)
            {
                item.Checked = false;
                var tip = item.Tag as string;
                if (!string.IsNullOrEmpty(tip) && tip.Equals(langCode)) item.Checked = true;
            }
        }

        private void Clear(List<BarCheckItem> langChkItems)
        {
            foreach (var item in langChkItems)
            {
                item.Checked = false;
            }
        }

        private void ChkItem_Click(object sender, ItemClickEventArgs e)
        {
            var chkItem = e.Item as BarCheckItem;
            if (chkItem == null) return;
           
            // An item that reads unchecked here is set back to checked, so clicking the active
            // language never leaves all languages unselected.
            if (!chkItem.Checked)
            {
                chkItem.Checked = true;
            }
            else
            {
                // All items are cleared first so that only the clicked one ends up checked. An
                // item with no Tag stays unchecked, and the language is not changed.
                Clear(_langChkItems);

                var tip = chkItem.Tag as string;
                if (string.IsNullOrEmpty(tip)) return;

                var orgLangCode = LocalizerUtil.GetLangCode();
                ShowMsg(tip);

                LocalizerUtil.SetLanguage(tip);
                chkItem.Checked = true;
            }
        }

        /// <summary>
        /// Chooses the restart prompt in the language being switched to, for ko-KR, en and zh-CN.
        /// </summary>
        private void ShowMsg(string langCode)
        {
            var msg = "";
            var cap = "";

            if (langCode.Equals("ko-KR"))
            {
                msg = "새로운 언어 적용을 위하여 프로그램을 다시 시작하세요."; cap = "언어 설정";
            }
            if (langCode.Equals("en"))
            {
                msg = "Restart the program for the new language."; cap = "Language setting";
            }
            if (langCode.Equals("zh-CN"))
            {
                msg = "为应用新语言，请重新启动程序。"; cap = "语言设置";
            }

            XtraMessageBox.Show(msg, cap, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }
    }
}
