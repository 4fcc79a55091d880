/*
 * Keeps a group of ribbon language check items in step with the language code stored through
 * LocalizerUtil, where each item's Tag holds a language code. The constructor checks the item for
 * the current code and subscribes each item's click. A click on another item clears all items,
 * shows a restart notice, stores the new code and checks the clicked item.
 */
using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Localization;
using LocalizationPackage;

namespace CircuitDesignMain
{
    class LangController
    {
        readonly List<BarCheckItem> _langChkItems;
        public LangController(List<BarCheckItem> langChkItems)
        {
            _langChkItems = langChkItems;
            Init(langChkItems);

            foreach (BarCheckItem chkItem in langChkItems)
            {
                chkItem.ItemClick += ChkItem_Click;
            }
        }

        void Init(List<BarCheckItem> langChkItems)
        {
            var curLangCode = LocalizerUtil.GetLangCode();
            // With no stored code, the items keep whatever Checked state they already had.
            if (string.IsNullOrEmpty(curLangCode))return;

            foreach (var chkItem in langChkItems)
            {
                chkItem.Checked = false;
                var langCode = chkItem.Tag as string;
                if(string.IsNullOrEmpty(langCode)) continue;
                // The Tag must equal the stored code exactly, with the same case. For example,
                // "en" does not match "EN".
                if(langCode.Equals(curLangCode)) chkItem.Checked = true;
            }
        }

        void Clear(List<BarCheckItem> langChkItems)
        {
            foreach (var chkItem in langChkItems)
            {
                chkItem.Checked = false;
            }
        }

        void ChkItem_Click(object sender, ItemClickEventArgs e)
        {
            var barItem = e.Item as BarCheckItem;
            if (barItem == null) return;

            // If the click left the item unchecked, it is checked again and the language stays as
            // it is, so one item stays selected.
            if (!barItem.Checked)
            {
                barItem.Checked = true;
                return;
            }

            Clear(_langChkItems);

            var langCode = barItem.Tag as string;
            // An item with no Tag returns here with every item left unchecked.
            if (string.IsNullOrEmpty(langCode)) return;

            var curLangCode = LocalizerUtil.GetLangCode();
            // The notice appears before the new code is stored, and it tells the user to restart
            // for the language to take effect.
            ShowMsg(langCode);
          

            LocalizerUtil.SetLanguage(langCode);
            barItem.Checked = true;

        }

        void ShowMsg(string langCode)
        {
            string msg = "";
            string caption = "";
            // Any code other than "ko-KR" or "en" shows a box with an empty message and an empty
            // caption.
            if (langCode.Equals("ko-KR"))
            {
                msg = "새로운 언어 적용을 위하여 프로그램을 다시 시작하세요.";
                caption = "언어 설정";
            }
            else if (langCode.Equals("en"))
            {
                msg = "Restart the program for the new language.";
                caption = "Language setting";
            }

            XtraMessageBox.Show(msg, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }
        
    }

 

}
