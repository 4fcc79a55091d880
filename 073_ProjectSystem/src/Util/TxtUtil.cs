/*
 * Syncs the main ribbon's font controls with the selected figures. Only figures that implement
 * IText are looked at; the others are ignored. One method fills the font size and family boxes,
 * and the other sets the color and the bold, italic, strikeout and underline toggles. Neither
 * method disables a control or releases a style toggle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;

using Lemonade;
using ZenbeNex.Kernel;

namespace ProjectSystem.Util
{
    public class TxtUtil
    {
        public static void UpdateFontSizeAndNameUiElement(AboveApp app, List<ZenbeNex.IFigure> fs)//bar...
        {
            var guis = app.Guis.MainMenus;

            // An empty selection blanks the size, family and color values and leaves the enabled
            // states alone.
            if (fs.Count == 0)
            {
                guis.FontSizeBarEditItem.EditValue = string.Empty;
                guis.FontFaimilyBarEditItem.EditValue = string.Empty;
                guis.FontColorEditItem.EditValue = string.Empty;
            }
            else
            {
                // null값이면 길이가 0인 문자열로 표시.
                // Text에 높이값이 다르다면 "+"로 표시. 
                // Text에 해당 폰트을 위주로 표시.
                IText firstIText = null;

                foreach (var f in fs)
                    if ((f as IText) == null) continue;
                    else { firstIText = f as IText; break; }
                
                // A selection with no text figures is blanked the same way as an empty one.
                if (firstIText == null)
                {
                    guis.FontSizeBarEditItem.EditValue = string.Empty;
                    guis.FontFaimilyBarEditItem.EditValue = string.Empty;
                    guis.FontColorEditItem.EditValue = string.Empty;
                    return;
                }
                double min = firstIText.Height;
                double max = min;
                string fontName = firstIText.FontFamilyName;
                
                int count = fs.Count;
                bool isAllEqualName = true;
                // Starting at index 1 is harmless even when the first text sits later in the list,
                // because comparing it with itself changes neither bound nor the name flag.
                for (int i = 1; i < count; i++)
                {
                    var curIText = fs[i] as IText;
                    if (curIText == null) continue;

                    if (curIText.Height < min) min = curIText.Height;
                    if (curIText.Height > max) max = curIText.Height;

                    if (isAllEqualName)
                    {
                        if (!(fontName.Equals(curIText.FontFamilyName)))
                            isAllEqualName = false;
                    }
                }

                var distance = Math.Abs(max - min);
                var pair = new Pair<string, string>("", "");
                // Heights are compared with a 0.001 tolerance. For example, heights 2.5 and 3.0
                // show "2.5+", while 2.5 and 2.5004 show "2.5".
                if (distance > 0.001)
                {
                    pair.FirstItem = min.ToString("0.0") + "+";//명시적으로 설정.
                }
                else
                {
                    pair.FirstItem = min.ToString("0.0");//명시적으로 설정.
                }
                // Mixed font families leave the family box as an empty string.
                if(isAllEqualName)
                    pair.SecondItem = fontName;

                guis.FontSizeUpItem.Enabled = true;
                guis.FontSizeDownItem.Enabled = true;
                guis.FontSizeBarEditItem.Enabled = true;
                guis.FontFaimilyBarEditItem.Enabled = true;

                guis.FontSizeBarEditItem.EditValue = pair.FirstItem;
                guis.FontFaimilyBarEditItem.EditValue = pair.SecondItem;
            }
        }
        public static void UpdateFontStylesUI(AboveApp app, List<ZenbeNex.IFigure> fs)//Chk..
        {
            var guis = app.Guis.MainMenus;

            var fStyleUIElemnts = new List<BarButtonItem> {
                    guis.ChkBtnBoldItem,
                    guis.ChkBtnItalicItem,
                    guis.ChkBtnStrikeoutItem,
                    guis.ChkBtnUnderlineItem
                };

            bool isAllBold = true;
            bool isAllItalic = true;
            bool isAllStrikeout = true;
            bool isAllUnderline = true;

            // An empty selection returns before any control is changed.
            if (fs.Count == 0) return;

            // 알 수 없는 텍스트가 섞여 있다면 UI를 갱신하지 않는다.
            bool isContainsUnknowntext = true;
            foreach (var f in fs)
            {
                var itext = f as IText;
                if (itext == null) continue; 

                // A style stays flagged only when every text figure has it.
                if (!itext.Font.Bold) isAllBold = false;
                if (!itext.Font.Italic) isAllItalic = false;
                if (!itext.Font.Strikeout) isAllStrikeout = false;
                if (!itext.Font.Underline) isAllUnderline = false;
            }

            if (!isContainsUnknowntext) return;

            //폰트 색상 검사.
            var isAllSameColor = true;
            Color fillColor = Color.Empty;

            for (int i = 0; i < fs.Count; i++)
            {
                var cItext = fs[i] as IText;
                if (cItext == null) continue;

                // The first text's fill color becomes the reference. Any later text with a
                // different color gives Color.Transparent, which shows a mixed selection.
                if (fillColor == Color.Empty)
                    fillColor = cItext.FillColor;

                if (!(fillColor.Equals(cItext.FillColor)))
                {
                    isAllSameColor = false;
                    break;
                }
            }

            // This runs even when there are no text figures at all, in which case the color box
            // gets Color.Empty.
            guis.FontColorEditItem.Enabled = true;

            if (isAllSameColor)
            {
                guis.FontColorEditItem.EditValue = fillColor;
            }
            else
            {
                guis.FontColorEditItem.EditValue = Color.Transparent;
            }

            IText _txt = null;
            foreach (var f in fs)
            {
                var itext = f as IText;
                if (itext == null) continue;

                _txt = itext; break;
            }

            // Style toggles are enabled and pressed only when at least one text figure exists.
            if (_txt == null) return;

            foreach (var caption in fStyleUIElemnts) caption.Enabled = true;

            // 폰트 스타일 설정.
            if (isAllBold) guis.ChkBtnBoldItem.Down = true;
            if (isAllItalic) guis.ChkBtnItalicItem.Down = true;
            if (isAllStrikeout) guis.ChkBtnStrikeoutItem.Down = true;
            if (isAllUnderline) guis.ChkBtnUnderlineItem.Down = true;
        }
    }
}
