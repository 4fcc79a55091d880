/*
 * Refreshes the main menu's font controls to reflect a selection of figures, looking only at the
 * ones that are text. UpdateFontSizeAndNameUiElement fills the font size and family boxes.
 * UpdateFontStylesUI sets the fill color box and the bold, italic, strikeout and underline
 * buttons. The two methods are independent and read the same list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraBars;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.Geometry.Figure; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)

namespace ProjectSystem.Util
{
    public class TxtUtil
    {

        /// <summary>
        /// An empty selection, or one with no text figure, clears the size, family and color boxes
        /// and leaves enabled states unchanged.
        /// </summary>
        public static void UpdateFontSizeAndNameUiElement(AboveApp app, List<IFigure> fs)
        {
            var m = app.Guis.MainMenus;
            if (fs.Count == 0)
            {
                m.FontSizeBarEditItem.EditValue = string.Empty;
                m.FontFaimilyBarEditItem.EditValue = string.Empty;
                m.FontColorEditItem.EditValue = string.Empty;
            }
            else
            {
                IText fmt = null;
                foreach (var f in fs)
                {
                    if (!(f is IText)) continue;
                    fmt = f as IText;
                    break;
                }
                if (fmt == null)
                {
                    m.FontSizeBarEditItem.EditValue = string.Empty;
                    m.FontFaimilyBarEditItem.EditValue = string.Empty;
                    m.FontColorEditItem.EditValue = string.Empty;
                }
                else
                {
                    // The first text figure found is the reference; the loop then compares figures
                    // from index 1 onward, tracking the smallest and largest height and whether
                    // every family name matches the reference.
                    var initHeight = fmt.Height;
                    var minValue = initHeight;
                    var maxValue = initHeight;
                    var initFamilyName = fmt.FontFamilyName;
                    var cnt = fs.Count;
                    var flg = true;
                    for (var i = 1; i < cnt; i++)
                    {
                        var t = fs[i] as IText;
                        if (t == null) continue;
                        if (t.Height < minValue) minValue = t.Height;
                        if (t.Height > maxValue) maxValue = t.Height;
                        if (flg)
                        {
                            if (!initFamilyName.Equals(t.FontFamilyName))
                                flg = false;
                        }
                    }
                    var pair = new Pair<string, string>("", "");
                    var gap = Math.Abs(maxValue - minValue);
                    // A spread over 0.001 shows the smallest size with a plus: heights 2.5 and 3.0
                    // give "2.5+", while two heights of 2.5 give "2.5".
                    if (gap > 0.001)
                    {
                        pair.FirstItem = minValue.ToString("0.0") + "+";
                    }
                    else
                    {
                        pair.FirstItem = minValue.ToString("0.0");
                    }
                    // The family box shows a name only when all compared texts share it; otherwise
                    // it stays empty.
                    if (flg) pair.SecondItem = initFamilyName;
                    m.FontSizeUpItem.Enabled = true;
                    m.FontSizeDownItem.Enabled = true;
                    m.FontSizeBarEditItem.Enabled = true;
                    m.FontFaimilyBarEditItem.Enabled = true;
                    m.FontSizeBarEditItem.EditValue = pair.FirstItem;
                    m.FontFaimilyBarEditItem.EditValue = pair.SecondItem;
                }
            }
        }

        /// <summary>
        /// An empty list returns before any control changes. Each style flag stays true only when
        /// every text figure has that style.
        /// </summary>
        public static void UpdateFontStylesUI(AboveApp app, List<IFigure> fs)
        {
            var m = app.Guis.MainMenus;
            var checkedItems = new List<BarButtonItem>()
            {
                m.ChkBtnBoldItem,
                m.ChkBtnItalicItem,
                m.ChkBtnStrikeoutItem,
                m.ChkBtnUnderlineItem
            };
            var bldFlg = true;
            var itlFlg = true;
            var sklFlg = true;
            var ulnFlg = true;
            if (fs.Count == 0) return;
            var colorFlg = true;

            foreach (var f in fs)
            {
                var txt = f as IText;
                if (txt == null) continue;
                if (!txt.Font.Bold) bldFlg = false;
                if (!txt.Font.Italic) itlFlg = false;
                if (!txt.Font.Strikeout) sklFlg = false;
                if (!txt.Font.Underline) ulnFlg = false;
            }
            if (!colorFlg) return;
            var idFlag = true;
            var color = Color.Empty;
            // Takes the first text's fill color and stops at the first text whose color differs;
            // mixed colors show Transparent, and a list with no text leaves idFlag true and shows
            // Color.Empty.
            for (var i = 0; i < fs.Count; i++)
            {
                var txt = fs[i] as IText;
                if (txt == null) continue;
                // 如果同一來源近來,只需要指定一次即可
                if (color == Color.Empty) color = txt.FillColor;
                if (color.Equals(txt.FillColor)) continue;
                idFlag = false;
                break;
            }
            m.FontColorEditItem.Enabled = true;
            if (idFlag)
            {
                m.FontColorEditItem.EditValue = color;
            }
            else
            {
                m.FontColorEditItem.EditValue = Color.Transparent; // 沒有顏色相同
            }
            IText fmt = null;
            foreach (var f in fs)
            {
                var txt = f as IText;
                if (txt == null) continue;
                fmt = txt;
                break;
            }
            if (fmt == null) return;
            // The four style buttons are enabled only when the list holds at least one text; a
            // button is set Down when all texts share its style and is otherwise left as it was.
            foreach (var item in checkedItems)
            {
                item.Enabled = true;
            }
            if (bldFlg) m.ChkBtnBoldItem.Down = true;
            if (itlFlg) m.ChkBtnItalicItem.Down = true;
            if (sklFlg) m.ChkBtnStrikeoutItem.Down = true;
            if (ulnFlg) m.ChkBtnUnderlineItem.Down = true;
        }
    }
}
