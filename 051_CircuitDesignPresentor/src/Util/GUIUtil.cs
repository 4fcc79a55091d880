/*
 * Static helpers for the circuit design UI. Two overloads read a text dialog's controls into a
 * TextProperties, folding four style toggles into one FontStyle and turning the height input into
 * a double. A second group disables DevExpress context-menu items, either only while the active
 * design is read-only or unconditionally, with index or caption exceptions. The lock-message
 * builders look up a diagram by id in the database named for the configured domain and active
 * module, find its project, and fill localized templates into a title and message pair. No method
 * keeps state between calls.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using Lemonade;
// using Lemonade.Graphic.Presentor; (no file declares this namespace)
// using Lemonade.MessageBusiness; (no file declares this namespace)
// using Lemonade.Mvp.Document; (no file declares this namespace)
// using Lemonade.Mvp.ExplorerTree.DataTrees; (no file declares this namespace)
// using Lemonade.Mvp.ExplorerTree.Mvp; (no file declares this namespace)
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Util
{
    public static class GUIUtil
    {
        /// <summary>
        /// Reads the single-line text dialog into one TextProperties: the four style check boxes,
        /// the height text box, content, color, font, alignment and an optional tag.
        /// </summary>
        public static TextProperties GetTextProperties(DialogUI.DlgSinglelineText dlg)
        {
            Dictionary<FontStyle, bool> _dicFontStyle = new Dictionary<FontStyle, bool>();
            _dicFontStyle.Add(FontStyle.Bold, false);
            _dicFontStyle.Add(FontStyle.Italic, false);
            _dicFontStyle.Add(FontStyle.Strikeout, false);
            _dicFontStyle.Add(FontStyle.Underline, false);

            _dicFontStyle[FontStyle.Bold] = dlg.chb_bold.Checked;
            _dicFontStyle[FontStyle.Italic] = dlg.chb_italic.Checked;
            _dicFontStyle[FontStyle.Strikeout] = dlg.chb_strikeout.Checked;
            _dicFontStyle[FontStyle.Underline] = dlg.chb_underline.Checked;
            FontStyle fontStyle = FontStyle.Regular;
            // Each checked flag is OR-ed onto Regular, which is zero. For example, Bold and
            // Underline checked give Bold | Underline, and nothing checked leaves Regular.
            foreach (KeyValuePair<FontStyle, bool> obj in _dicFontStyle)
            {
                if (obj.Value)
                {
                    fontStyle |= obj.Key;
                }

            }
            double height = 0.0;
            // TryParse sets height to 0 when the text is empty or not a number, and that 0 is what
            // goes into the result.
            bool extHeight = double.TryParse(dlg.te_height.Text, out height);

            // The color editor's value is unboxed straight to Color, while the font value goes
            // through 'as', so a non-string font value gives a null FontFamily.
            TextProperties tp = new TextProperties() { Content = dlg.me_content.Text, Height = height, Color = (Color)dlg.edit_color.EditValue, FontFamily = dlg.edit_font.EditValue as string, Style = fontStyle, AlignCatg = dlg.AlignCatg };

            // Tag is assigned only when the combo text is non-empty; otherwise TextProperties
            // keeps whatever Tag its constructor gives.
            string _tag = dlg.comboBoxEdit_tag.Text.ToString();
            if (!string.IsNullOrEmpty(_tag))
            
                tp.Tag = _tag;
            return tp;
        }

        /// <summary>
        /// Builds the same result from the insert dialog's toolbar, taking style from the four bar
        /// buttons' Down states. Unlike the overload above, it sets no AlignCatg or Tag.
        /// </summary>
        public static TextProperties GetTextProperties(DialogUI.InsertSinglelineTextDialog dlg)
        {
            Dictionary<FontStyle, bool> _dicFontStyle = new Dictionary<FontStyle, bool>();
            _dicFontStyle.Add(FontStyle.Bold, false);
            _dicFontStyle.Add(FontStyle.Italic, false);
            _dicFontStyle.Add(FontStyle.Strikeout, false);
            _dicFontStyle.Add(FontStyle.Underline, false);

            _dicFontStyle[FontStyle.Bold] = dlg.bar_btn_bold.Down;
            _dicFontStyle[FontStyle.Italic] = dlg.bar_btn_italic.Down;
            _dicFontStyle[FontStyle.Strikeout] = dlg.bar_btn_strike.Down;
            _dicFontStyle[FontStyle.Underline] = dlg.bar_btn_underline.Down;
            FontStyle fontStyle = FontStyle.Regular;
            foreach (KeyValuePair<FontStyle, bool> obj in _dicFontStyle)
            {
                if (obj.Value)
                {
                    fontStyle |= obj.Key;
                }

            }
            double height = 0.0;
            // The height editor's value may be a string, a boxed double or a boxed int. A
            // non-string becomes null for TryParse, which then fails, so the type checks below
            // take over: a boxed int 12 becomes 12.0. Any other type, or unparsable text, leaves
            // 0.
            bool extHeight = double.TryParse(dlg.bar_edit_height.EditValue as string, out height);
            if (!extHeight)
            {
                if (dlg.bar_edit_height.EditValue is double)
                    height = (double)dlg.bar_edit_height.EditValue;
                if (dlg.bar_edit_height.EditValue is int)
                    height = (int)dlg.bar_edit_height.EditValue;
            }

            TextProperties tp = new TextProperties() { Content = dlg.te_string.Text, Height = height, Color = (Color)dlg.bar_edit_color.EditValue, FontFamily = dlg.bar_edit_font.EditValue as string, Style = fontStyle };

            return tp;
        }
        /// <summary>
        /// Tests whether any bit of cmpStyle is also set in orgStyle, so Bold|Italic against Italic
        /// gives true. Because Regular is 0, asking for Regular always gives false.
        /// </summary>
        public static bool ExistStyle(FontStyle orgStyle, FontStyle cmpStyle)
        {
            int value = (int)orgStyle & (int)cmpStyle;
            return value > 0 ? true : false;
        
        }

        /// <summary>
        /// Disables the item only when an app and an active design exist and that design is
        /// read-only. Any null argument or a writable design leaves the item as it is.
        /// </summary>
        public static void UnableCxtMenusWhenReadOnly(IApp app, DevExpress.Utils.Menu.DXMenuItem dm)
        {
            if (app == null || dm == null)
                return;
            if (app.ActiveDesign == null || app.ActiveDesign.ReadOnly == false)
                return;
            dm.Enabled = false;
        }

        /// <summary>
        /// Read-only variant for a submenu. Every non-null child is disabled except those whose
        /// position is a key in skipIndex; the bool values are never read, and a null skipIndex
        /// means nothing is skipped.
        /// </summary>
        public static void UnableCxtMenusWhenReadOnly(IApp app, DevExpress.Utils.Menu.DXSubMenuItem dsm, Dictionary<int, bool> skipIndex)
        {
            if (app == null || dsm == null)
                return;
            if (app.ActiveDesign == null || app.ActiveDesign.ReadOnly == false)
                return;
            if (skipIndex == null)
                skipIndex = new Dictionary<int, bool>();
            int count = dsm.Items.Count;

            for (int i = 0; i < count; i++)
            {
                DevExpress.Utils.Menu.DXMenuItem dmi = dsm.Items[i];
                if (dmi == null)
                    continue;
                if (skipIndex.ContainsKey(i))
                    continue;
                dmi.Enabled = false;

            }
        }

        /// <summary>
        /// Disables submenu items whatever the read-only state, but keeps enabled those whose
        /// caption is a key in skipCaptions, matched with the dictionary's default case-sensitive
        /// comparer. Entries that are not DXMenuItem are passed over.
        /// </summary>
        public static void UnableCxtMenus(DevExpress.Utils.Menu.DXSubMenuItem dsm, Dictionary<string, bool> skipCaptions)
        {
            if (dsm == null)
                return;
            if (skipCaptions == null)
                skipCaptions = new Dictionary<string, bool>();

            foreach (var item in dsm.Items)
            {
                DevExpress.Utils.Menu.DXMenuItem dmi = item as DevExpress.Utils.Menu.DXMenuItem;
                if (dmi == null)
                    continue;
                if (skipCaptions.ContainsKey(dmi.Caption))
                    continue;
                dmi.Enabled = false;


            }
        }



        /// <summary>
        /// Builds the lock-confirmation texts for one lock. FirstItem is the properties caption
        /// with %v1 set to the project name and %v2 to the diagram name; SecondItem is the lock
        /// message with %v1 set to the lock's user.
        /// </summary>
        public static Pair<string, string> LockMsgLoad(IApp app, NetDataAccess.SzLock sl)
        {
            string user = sl.User;
            string diagramName = "";
            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            string dbname = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, activeModule);
            // The diagram is looked up by the lock's Id in the Diagram collection. When it is not
            // found, both the diagram name and the project name stay empty.
            CircuitDesignPackage.Document.DesignDB design = Network.NetObjGetter.FindDocument<CircuitDesignPackage.Document.DesignDB>(dbname, NetDataPkg.CollectionNames.Diagram,
                sl.Id);
            if (design != null)
                diagramName = design.Name;
            IProject tp = design != null ? app.ProjectTree.FindProject(design.ProjectId) : null;
            string projectName = "";
            if (tp != null)
                projectName = tp.PDB.Name;
            Localization.MenuLocalizer lc = app.Localizer;
            string msg1 = lc.GetCaption(LocalizationPackage.MenuStrings.MConfirmDiagramLock_Message);
            msg1 = msg1.Replace("%v1", user);
            string msg3 = lc.GetCaption(LocalizationPackage.MenuStrings.MConfirmLockProperties_Caption);
            msg3 = msg3.Replace("%v1", projectName);
            msg3 = msg3.Replace("%v2", diagramName);
            Pair<string, string> pair = new Pair<string, string>();
            pair.FirstItem = msg3;
            pair.SecondItem = msg1;
            return pair;
        }

        /// <summary>
        /// Same layout as LockMsgLoad, except that the user is passed in, the diagram is found by
        /// diagramId, and the second text uses the diagram-lock caption rather than the message
        /// string.
        /// </summary>
        public static Pair<string, string> AbnormallyCloseDiagamMsgLoad(IApp app, string user, string diagramId)
        {
            string diagramName = "";
            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            string dbname = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, activeModule);
            CircuitDesignPackage.Document.DesignDB design = Network.NetObjGetter.FindDocument<CircuitDesignPackage.Document.DesignDB>(dbname, NetDataPkg.CollectionNames.Diagram,
                diagramId);
            if (design != null)
                diagramName = design.Name;
            IProject tp = design != null ? app.ProjectTree.FindProject(design.ProjectId) : null;
            string projectName = "";
            if (tp != null)
                projectName = tp.PDB.Name;
            Localization.MenuLocalizer lc = app.Localizer;
            string msg1 = lc.GetCaption(LocalizationPackage.MenuStrings.MConfirmDiagramLock_Caption);
            msg1 = msg1.Replace("%v1", user);
            string msg3 = lc.GetCaption(LocalizationPackage.MenuStrings.MConfirmLockProperties_Caption);
            msg3 = msg3.Replace("%v1", projectName);
            msg3 = msg3.Replace("%v2", diagramName);
            Pair<string, string> pair = new Pair<string, string>();
            pair.FirstItem = msg3;
            pair.SecondItem = msg1;
            return pair;
        }

        /// <summary>
        /// Same pair as LockMsgLoad for one lock, except that the second text comes from the unlock
        /// message template.
        /// </summary>
        public static Pair<string, string> LockMsg(IApp app, NetDataAccess.SzLock sl)
        {
            string user = sl.User;
            string diagramName = "";
            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            string dbname = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, activeModule);
            CircuitDesignPackage.Document.DesignDB design = Network.NetObjGetter.FindDocument<CircuitDesignPackage.Document.DesignDB>(dbname, NetDataPkg.CollectionNames.Diagram,
                sl.Id);
            if (design != null)
                diagramName = design.Name;
            IProject tp = design != null ? app.ProjectTree.FindProject(design.ProjectId) : null;
            string projectName = "";
            if (tp != null)
                projectName = tp.PDB.Name;
            Localization.MenuLocalizer lc = app.Localizer;
            string msg1 = lc.GetCaption(LocalizationPackage.MenuStrings.MConfirmDiagramUnLock_Message);
            msg1 = msg1.Replace("%v1", user);
            string msg3 = lc.GetCaption(LocalizationPackage.MenuStrings.MConfirmLockProperties_Caption);
            msg3 = msg3.Replace("%v1", projectName);
            msg3 = msg3.Replace("%v2", diagramName);
            Pair<string, string> pair = new Pair<string, string>();
            pair.FirstItem = msg3;
            pair.SecondItem = msg1;
            return pair;
        }

        /// <summary>
        /// Returns null for a null list. For an empty list, FirstItem stays unset and only the user
        /// line is built. Only the first lock's diagram decides the project name, and a diagram
        /// that is not found leaves it empty.
        /// </summary>
        public static Pair<string,string> LockMsg(IApp app, List<NetDataAccess.SzLock> sls)
        {
            Pair<string, string> msg = new Pair<string, string>();
            Localization.MenuLocalizer lc = app.Localizer;
            if (sls == null)
                return null;
            if (sls.Count != 0)
            {
                string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
                string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, activeModule);
                DesignDB design = Network.NetObjGetter.FindDocument<CircuitDesignPackage.Document.DesignDB>(dbName, NetDataPkg.CollectionNames.Diagram, sls[0].Id);
                IProject tp = design != null ? app.ProjectTree.FindProject(design.ProjectId) : null;
                string projectName = "";
                if (tp != null)
                    projectName = tp.PDB.Name;
                // The auto-lock caption receives the project name in place of %v1 and becomes the
                // title.
                string _msg1 = lc.GetCaption(LocalizationPackage.MenuStrings.MConfirmAutoDiagramLock_Caption);
                 _msg1 = _msg1.Replace("%v1", projectName);
                msg.FirstItem = _msg1;
            }
             // _pairs only records which users have already been written. The user line starts
             // with a fixed prefix, and each distinct other user is appended in brackets.
             Dictionary<string, string> _pairs= new Dictionary<string, string>();
            string _msg2 = "사용자: ";
            foreach (NetDataAccess.SzLock sl in sls)
            {
                // Locks held by the configured current user are left out, and so are repeats. For
                // example, locks by A, B, A with current user C give the prefix, then "[A] [B] ",
                // then the fixed suffix and a newline.
                if (AccessConfigService.AccessConfiguration.User == sl.User)
                    continue;
                if (_pairs.ContainsKey(sl.User))
                    continue;
                _msg2 += "["+sl.User+"] ";
                _pairs.Add(sl.User, sl.User);
            }
            _msg2 += "사용중입니다.\n";
             // The localized entity-properties caption follows the user line inside the second
             // text.
             string msg2 = _msg2 + lc.GetCaption(LocalizationPackage.MenuStrings.MConfirmEntityPropertiesDisplay_Caption);
            msg.SecondItem = msg2;
            return msg;
        }
    }
}
