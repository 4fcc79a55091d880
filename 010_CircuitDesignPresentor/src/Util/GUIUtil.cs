/*
 * Static helpers for the presenter UI. They read text properties from two text dialogs, test font
 * style flags, and disable context menu items, either for read-only designs or by caption. They
 * also build localized two-part notices about diagram locks, abnormal closes and project use. The
 * notice builders look up the diagram record by Id in the IEC_Drawing table of the active module
 * and resolve its project through the app's project tree. They then substitute %v1/%v2
 * placeholders in localized captions. A missing diagram or project leaves its name empty in the
 * text.
 */
using System.Collections.Generic;
using System.Drawing;
using DialogUI;
using NetDataPkg;
using NetDataAccess;
using AccessConfigService;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using Lemonade;

namespace CircuitDesignPresentor.Util
{
    public static class GUIUtil
    {
        
        public static TextProperties GetTextProperties(DlgSinglelineText dlg)
        {
            // All four styles start as false and are then overwritten from the check boxes; the
            // checked ones are ORed onto Regular, so bold plus underline checked gives Bold |
            // Underline.
            var fontCheckDic = new Dictionary<FontStyle, bool>();
            fontCheckDic.Add(FontStyle.Bold, false);
            fontCheckDic.Add(FontStyle.Italic, false);
            fontCheckDic.Add(FontStyle.Strikeout, false);
            fontCheckDic.Add(FontStyle.Underline, false);

            fontCheckDic[FontStyle.Bold] = dlg.chb_bold.Checked;
            fontCheckDic[FontStyle.Italic] =dlg.chb_italic.Checked;
            fontCheckDic[FontStyle.Strikeout] = dlg.chb_strikeout.Checked;
            fontCheckDic[FontStyle.Underline]=dlg.chb_underline.Checked;

            var fontStyle = FontStyle.Regular;
            foreach (var item in fontCheckDic)
            {
                if(item.Value)
                    fontStyle |= item.Key;
            }
            double tmpHeight = 0;
            // A height text that is not a number leaves tmpHeight at 0, so Height becomes 0.
            var isParsed = double.TryParse(dlg.te_height.Text, out tmpHeight);
            // edit_color.EditValue must hold a Color for the unboxing cast; a non-string font
            // value becomes a null FontFamily.
            var t = new TextProperties
                        {
                            Content = dlg.me_content.Text,
                            Height = tmpHeight,
                            Color = (Color)dlg.edit_color.EditValue,
                            FontFamily = dlg.edit_font.EditValue as string,
                            Style = fontStyle,
                            AlignCatg = dlg.AlignCatg
                        };
            // Tag is only assigned for non-empty combo text; otherwise TextProperties keeps its
            // default tag.
            var strTag = dlg.comboBoxEdit_tag.Text.ToString();
            if(!string.IsNullOrEmpty(strTag ))
                t.Tag = strTag;

            return t;

        }

        public static TextProperties GetTextProperties(InsertSinglelineTextDialog dlg)
        {
            var fontCheckDic = new Dictionary<FontStyle, bool>();
            fontCheckDic.Add(FontStyle.Bold, false);
            fontCheckDic.Add(FontStyle.Italic, false);
            fontCheckDic.Add(FontStyle.Strikeout, false);
            fontCheckDic.Add(FontStyle.Underline, false);

            // Uses the Down state of the toolbar toggle buttons instead of check boxes.
            fontCheckDic[FontStyle.Bold] = dlg.bar_btn_bold.Down;
            fontCheckDic[FontStyle.Italic] = dlg.bar_btn_italic.Down;
            fontCheckDic[FontStyle.Strikeout] = dlg.bar_btn_strike.Down;
            fontCheckDic[FontStyle.Underline] = dlg.bar_btn_underline.Down;

            var fontStyle = FontStyle.Regular;
            foreach (var item in fontCheckDic)
            {
                if (item.Value)
                    fontStyle |= item.Key;
            }
            double tmpHeight = 0;
            // EditValue as string is null for non-string values, making TryParse fail; boxed
            // double or int values are then used directly. So "3.5" gives 3.5, a boxed int 12
            // gives 12.0, and any other type gives 0.
            var isParsed = double.TryParse(dlg.bar_edit_height.EditValue as string, out tmpHeight);
            if (!isParsed && dlg.bar_edit_height.EditValue is double)
                tmpHeight = (double)dlg.bar_edit_height.EditValue;
            if (!isParsed && dlg.bar_edit_height.EditValue is int)
                tmpHeight = (int)dlg.bar_edit_height.EditValue;
            // This dialog sets no AlignCatg or Tag, so those keep their defaults.
            var t = new TextProperties
            {
                Content = dlg.te_string.Text,
                Height = tmpHeight,
                Color = (Color)dlg.bar_edit_color.EditValue,
                FontFamily = dlg.bar_edit_font.EditValue as string,
                Style = fontStyle
            };
            return t;

        }

        public static bool ExistStyle(FontStyle orgStyle, FontStyle cmpStyle)
        {
            // True when any flag of cmpStyle is set in orgStyle: Bold|Italic (1|2 = 3) against
            // Italic (2) gives 2, so true. Regular is 0, so testing for Regular always gives
            // false.
            int findValue = ((int)orgStyle) & ((int)cmpStyle);
            return findValue > 0;
        }


        /// <summary>
        /// ReadOnly 문서일 경우 ContextMenu 비활성화(생성한 ContextMenu가 개별 Item을 사용할 경우)
        /// </summary>
        /// <param name="app">IApp</param>
        /// <param name="dm">DevExpress.Utils.Menu.DXMenuItem</param>
        public static void UnableCxtMenusWhenReadOnly(IApp app, DXMenuItem dm)
        {
            // Does nothing unless the active design is read-only; the item is only ever disabled,
            // never re-enabled.
            if (app == null || dm == null) return;
            if (app.ActiveDesign == null || !app.ActiveDesign.ReadOnly) return;
            dm.Enabled = false;
        }

        /// <summary>
        /// ReadOnly 문서일 경우 ContextMenu 비활성화(생성한 ContextMenu가 하위 Item을 포함할 경우)
        /// </summary>
        /// <param name="app">IApp</param>
        /// <param name="dsm">DevExpress.Utils.Menu.DXSubMenuItem</param>
        /// <param name="skipIndex">비활성화에서 제외시킬 메뉴 Index Hash. Index는 최상단 Menu Item은 0이며 1씩 증가 하위 Item들에게 동일하게 적용함</param>
        public static void UnableCxtMenusWhenReadOnly(IApp app, DXSubMenuItem dsm, Dictionary<int,bool> skipIndex)
        {
            if (app == null || dsm == null) return;
            if (app.ActiveDesign == null || !app.ActiveDesign.ReadOnly) return;
            // A null skip map is treated as empty, so every item is disabled.
            var realSkipIndex = skipIndex;
            if (realSkipIndex == null)
                realSkipIndex = new Dictionary<int, bool>();
            // Only the direct items of dsm are indexed, from 0 in collection order; the skip keys
            // are those positions and the count is read once before the loop.
            for (int index = 0,count = dsm.Items.Count; index < count; index++)
            {
                var mnuItem = dsm.Items[index];
                if (mnuItem == null) continue;
                if (realSkipIndex.ContainsKey(index))
                    continue;
                mnuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Unlike the overloads above, there is no read-only check: every DXMenuItem whose Caption
        /// is not a key in the skip map is disabled. Captions must match exactly with the
        /// dictionary's default comparer.
        /// </summary>
        public static void UnableCxtMenus(DXSubMenuItem dsm, Dictionary<string,bool> skipCaptions)
        {
            if (dsm == null) return;
            var realsSkipCaptions = skipCaptions;
            if (realsSkipCaptions == null)
                realsSkipCaptions = new Dictionary<string, bool>();

            foreach (var item in dsm.Items)
            {
                var dmi = item as DXMenuItem;
                if (dmi == null) continue;
                if (realsSkipCaptions.ContainsKey(dmi.Caption))
                    continue;
                dmi.Enabled = false;
            }
        }


        /// <summary>
        /// Builds the lock notice for one lock record: FirstItem names project and diagram,
        /// SecondItem names the lock's user in the NTF_Diagram_UseLock caption.
        /// </summary>
        public static Pair<string,string> LockMsgLoad(IApp app, SzLock sl)
        {
            var user = sl.User;
            var diagramName = "";
            var cModule = AccessConfiguration.ActiveModule;
            var diagram = NetObjGetter.FindOneDocument<DesignDB>(Tables.IEC_Drawing, sl.Id, cModule);

            if (diagram != null)
                diagramName = diagram.Name;

            var prj = diagram != null ? app.ProjectTree.FindProject(diagram.ProjectId) : null;

            var prjName = "";
            if (prj != null)
                prjName = prj.PDB.Name;
            var loc = app.Localizer;
            var userLocalize = loc.GetCaption(LocalizationPackage.MenuStrings.NTF_Diagram_UseLock);
            // String.Replace substitutes every occurrence of the placeholder, not just the first.
            userLocalize = userLocalize.Replace("%v1", user);

            var projectAndDiagramLocalize = loc.GetCaption(LocalizationPackage.MenuStrings.NTF_ProjectAndDiagram);
            projectAndDiagramLocalize = projectAndDiagramLocalize.Replace("%v1", prjName);
            projectAndDiagramLocalize = projectAndDiagramLocalize.Replace("%v2", diagramName);
            return new Pair<string, string>() { FirstItem = projectAndDiagramLocalize, SecondItem = userLocalize };
        }

        /// <summary>
        /// Same lookup as LockMsgLoad, but the user is passed in and the second line uses the
        /// NTF_CloseApp caption.
        /// </summary>
        public static Pair<string,string> AbnormallyCloseDiagamMsgLoad(IApp app, string user, string diagramId)
        {
            var diagramName = "";
            var cModule = AccessConfiguration.ActiveModule;
            var diagram = NetObjGetter.FindOneDocument<DesignDB>(Tables.IEC_Drawing, diagramId, cModule);

            if (diagram != null)
                diagramName = diagram.Name;

            var prj = diagram != null ? app.ProjectTree.FindProject(diagram.ProjectId) : null;

            var prjName = "";
            if (prj != null)
                prjName = prj.PDB.Name;

            var loc = app.Localizer;
            var whoCloseLocalize = loc.GetCaption(LocalizationPackage.MenuStrings.NTF_CloseApp);
            whoCloseLocalize = whoCloseLocalize.Replace("%v1", user);

            var projectAndDiagramLocalize = loc.GetCaption(LocalizationPackage.MenuStrings.NTF_ProjectAndDiagram);
            projectAndDiagramLocalize = projectAndDiagramLocalize.Replace("%v1", prjName);
            projectAndDiagramLocalize = projectAndDiagramLocalize.Replace("%v2", diagramName);
           
            return new Pair<string, string>() { FirstItem = projectAndDiagramLocalize, SecondItem = whoCloseLocalize };
            
        }

        /// <summary>
        /// Same as LockMsgLoad except the user line comes from the NTF_Diagram_Edit_User caption.
        /// </summary>
        public static Pair<string,string> LockMsg(IApp app, SzLock sl)
        {
            var user = sl.User;
            var diagramName = "";
            var cModule = AccessConfiguration.ActiveModule;
            var diagram = NetObjGetter.FindOneDocument<DesignDB>(Tables.IEC_Drawing, sl.Id, cModule);

            if (diagram != null)
                diagramName = diagram.Name;

            var prj = diagram != null ? app.ProjectTree.FindProject(diagram.ProjectId) : null;

            var prjName = "";
            if (prj != null)
                prjName = prj.PDB.Name;

            var loc = app.Localizer;
            var ntfEditUserLocalize = loc.GetCaption(LocalizationPackage.MenuStrings.NTF_Diagram_Edit_User);
            ntfEditUserLocalize = ntfEditUserLocalize.Replace("%v1", user);

            var projectAndDiagramLocalize = loc.GetCaption(LocalizationPackage.MenuStrings.NTF_ProjectAndDiagram);
            projectAndDiagramLocalize = projectAndDiagramLocalize.Replace("%v1", prjName);
            projectAndDiagramLocalize = projectAndDiagramLocalize.Replace("%v2", diagramName);
            return new Pair<string, string>() { FirstItem = projectAndDiagramLocalize, SecondItem = ntfEditUserLocalize };
            
        }

        /// <summary>
        /// Returns null for a null list; for an empty list FirstItem is left unset while SecondItem
        /// is still built.
        /// </summary>
        public static Pair<string,string> LockMsg(IApp app, List<SzLock> sls)
        {
            var result = new Pair<string, string>();
            var loc = app.Localizer;
            if(sls == null ) return null;
            if(sls.Count != 0 )
            {
                var cModule = AccessConfiguration.ActiveModule;
                // Only the first lock's diagram is used, and only to find the project name; no
                // diagram name appears in this notice.
                var diagram = NetObjGetter.FindOneDocument<DesignDB>(Tables.IEC_Drawing, sls[0].Id, cModule);
                
                var prj = diagram != null ? app.ProjectTree.FindProject(diagram.ProjectId) : null;
                var prjName = "";
                if (prj != null)
                    prjName = prj.PDB.Name;

                var allOpenDiagramLocalize = loc.GetCaption(LocalizationPackage.MenuStrings.NTF_Diagram_InUse);
                allOpenDiagramLocalize = allOpenDiagramLocalize.Replace("%v1", prjName);
                result.FirstItem = allOpenDiagramLocalize;
            }
            var userList = new Dictionary<string, string>();
            var userLocalize = "사용자: ";
            // The current user and repeated names are skipped, so locks by A, B and A seen by user
            // C give "[A] [B] " between the fixed prefix and suffix.
            foreach (var lockObj in sls)
            {
                if (AccessConfiguration.User == lockObj.User) continue;
                if (userList.ContainsKey(lockObj.User)) continue;
                userLocalize += "[" + lockObj.User + "] ";
                userList.Add(lockObj.User, lockObj.User);
            }
            userLocalize += "사용중입니다.\n";
            
            // The user line is followed directly by the NTF_Project_Use caption.
            var ntfUseProject = userLocalize + loc.GetCaption(LocalizationPackage.MenuStrings.NTF_Project_Use);
            result.SecondItem = ntfUseProject;
            return result;
        }
    }
}
