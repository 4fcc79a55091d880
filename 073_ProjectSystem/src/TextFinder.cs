/*
 * Searches the text figures of the current design for a keyword and zooms to each match in turn.
 * Init flattens every text figure, including those nested in compound figures, into one ordered
 * list. Find walks that list from just after the last match, so repeated calls with the same
 * keyword step through the matches and wrap after the end. Find rebuilds the list when the keyword
 * or the options change, and it shows a message box when a round ends.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Util;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Helper;
using ZenbeNex.Kernel;
using Localization;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ProjectSystem {
    /// <summary>
    /// GenericInfo 視窗作品查詢的處理類別。依照指定關鍵字，搜尋設計內容，並進行 zooming 與醒目顯示。
    /// </summary>
    public class TextFinder : INameFinder {
        ICircuitDesign _design;
        IApp _app;
        /// <summary>
        /// Flat, ordered list of texts built by Init; _currSearchIdx indexes into it.
        /// </summary>
        List<IText> _texts;

        /// <summary>
        /// Index of the last match in _texts, or -1 before the first match of a round.
        /// </summary>
        int _currSearchIdx = -1;
        string _keyword = "";
        string _findName = "";

        public TextFinder(ICircuitDesign design) {
            _design = design;
            _app = design.App;
            _texts = new List<IText>();
        }

        public bool Find(string lueString, bool optionChanged, bool exactMatch, bool upperLowerSeparation, out string result) {
            result = "";

            // A new keyword rebuilds the list and restarts from the top. The same keyword keeps
            // the position, so the next match is found.
            if (!lueString.Equals(_keyword)) {
                _keyword = lueString;
                Init();
            }

            if (_app.LiveDesigns.Count == 0) return false;

            if (_texts.Count == 0) return false;


            // Changed options also restart the round from the first text.
            if (optionChanged) {
                System.Diagnostics.Debug.WriteLine("Option changed...");
                Init();
            }

            // 判斷前次搜尋，是否已指到最後的文字。若已指到最後文字，則本次搜尋結果討論完成，需顯示訊息，告知訊息已搜尋完畢。
            bool isLastFound = _currSearchIdx >= 0 && _currSearchIdx < _texts.Count;


            // 搜尋
            _currSearchIdx++;
            // The search continues from the index after the previous match; it stops at the next
            // match or runs off the end with the index equal to the text count.
            while (_currSearchIdx < _texts.Count) {

                // Example: texts A1, B, A2 with keyword A and contains matching. The first call
                // stops at 0. The second skips B and stops at 2. The third runs to 3, equal to the
                // count, so the finished message shows. The fourth starts again at A1.
                string itemName = _texts[_currSearchIdx].Text;
                if (Match(itemName, exactMatch, upperLowerSeparation)) {
                    result = itemName;
                    _findName = itemName;
                    break;
                }

                // 搜尋不符合，持續尋找中
                _currSearchIdx++;
            }


            // 搜尋結束
            if (_currSearchIdx == _texts.Count) {
                MenuLocalizer localizer = _design.App.Localizer;
                string content;
                // The index is reset, so the next call wraps to the top. A match earlier in this
                // round reports that the search finished; otherwise it reports no result.
                _currSearchIdx = -1;
                if (isLastFound) {
                    content = localizer.GetCaption(MenuStrings.FindFinished);
                    XtraMessageBox.Show(content, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                } else {
                    content = localizer.GetCaption(MenuStrings.FindResultNull);
                    XtraMessageBox.Show(content, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                // Returns false both for an exhausted round and for no match at all; the message
                // box has already told the user which.
                return false;
            }


            // 執行找到結果設計者選取項目的放大與醒目
            IFigure foundtFig = _texts[_currSearchIdx] as IFigure;
            // If the text is not an IFigure, Zoom receives null and does nothing, but Find still
            // returns true.
            Zoom(foundtFig);

            return true;

        }

        public void Init() {
            _currSearchIdx = -1;
            _texts.Clear();

            // Walks the container's top-level figures in order, so the search order is that order
            // with compound figures expanded in place.
            var figures = _design.Presentor.FigureContainer.AllFigures;
            foreach (IFigure fig in figures) {
                GetText_Reculsive(fig, ref _texts);
            }
        }

        private void GetText_Reculsive(IFigure f, ref List<IText> tFs) {
            // A text figure is added and not descended into, even if it is also a compound figure.
            var tf = f as IText;
            if (tf != null) {
                tFs.Add(tf);
                return;
            }

            var cpdFig = f as CompoundFigure;
            // Compound figures are searched depth-first; figures that are neither text nor
            // compound are ignored.
            if (cpdFig != null && cpdFig.Figures != null) {
                foreach (IFigure item in cpdFig.Figures) {
                    GetText_Reculsive(item, ref tFs);
                }
                return;
            }

        }

        /// <summary>
        /// Only when changeKeyword is true does it drop the list and position. The keyword stays,
        /// and Find rebuilds the list when it gets a different one. Always returns true.
        /// </summary>
        public bool Clear(bool changeKeyword) {
            if (changeKeyword) {
                _texts.Clear();
                _currSearchIdx = -1;
            }

            return true;

        }

        public string KeyWord {
            get {
                return _keyword;
            }
            set {
                _keyword = value;
            }
        }

        // 搜尋條件匹配判斷
        private bool Match(string name, bool exactMatch, bool upperLowerSeparation) {

            // The comparison is done by BoolQueries against the stored keyword and the case flag,
            // not against the string passed to Find.
            if (exactMatch) {
                return BoolQueries.ExactMatch(name, _keyword, upperLowerSeparation);
            } else {
                return BoolQueries.ContainsMatch(name, _keyword, upperLowerSeparation);
            }
        }

        // 強迫當前畫面放大到指定的 IFigure
        private bool Zoom(IFigure f) {
            if (f == null) return false;

            var figures = new List<IFigure>() { f };

            // 若為 CadContro l的話
            CadControl ctrl = _design.Presentor as CadControl;
            if (ctrl != null) {
                // Installing a FindZoomFitHilightTool as the controller does the zoom and
                // highlight. A presentor that is not a CadControl gets nothing, and true is still
                // returned.
                ctrl.Controller = new FindZoomFitHilightTool(ctrl, figures, null);
            }

            return true;
        }
    }
}
