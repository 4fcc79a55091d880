/*
 * Searches the text figures of one design for a keyword and steps through matches, one per Find
 * call. Init flattens the presenter's figures, descending into compound figures, into a list of
 * IText. Find resumes after the last hit and compares with exact or contains matching and an
 * optional case flag; on a hit it zooms to and highlights the figure. On reaching the end of the
 * list it shows a message and, if a search was under way, resets so the next call starts from the
 * top.
 */
using System;
using System.Collections.Generic;
using Localization;
using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor;
using DevExpress.XtraEditors;
using ZenbeNex.Controller;
using ZenbeNex;
using ZenbeNex.Action;

using Lemonade;
using Lemonade.Core;
using ZenbeNex.Kernel;

namespace ProjectSystem
{
    public class TextFinder : INameFinder
    {
        private ICircuitDesign _design = null;
        private IApp _app = null;
        private List<IText> _texts = null;

        private bool _isFromLibrary;
        /// <summary>
        /// -1 means no position yet; Find increments before reading, so -1 starts the scan at index
        /// 0.
        /// </summary>
        private int _currSearchIdx = -1;
        private string _keyword = "";
        private string _findName = "";

        //생성자
        public TextFinder(ICircuitDesign design, bool isFromLibrary = false)
        {
            _design = design;
            _app = design.App; 
            _texts = new List<IText>(); //tag text를 담을 list 선언
            _isFromLibrary = isFromLibrary;
        }

        #region IFinder 멤버
        public bool Find(string lueString, bool optionChanged, bool exactMatch, bool upperLowerSeparation, out string result)
        {
            result = "";
            // A new keyword rebuilds the list and resets the position; the same keyword keeps the
            // position, so repeated calls move on to the next match.
            if (!lueString.Equals(_keyword))
            {
                _keyword = lueString;
                Init();
            }
            //문자열 살펴보기
            if(!_isFromLibrary && _app.LiveDesigns.Count == 0) return false;
            // An empty list is checked before an option change rebuilds it; the search below uses
            // the rebuilt list's count, since the figures may have changed.
            if (_texts.Count == 0) return false;

            if (optionChanged)
            {
                System.Diagnostics.Debug.WriteLine("Option changed...");
                Init();
            }

            // True only when a previous hit lies inside the list. For example, with 5 texts and
            // the last hit at index 2, Find scans 3 and 4; if neither matches, the index reaches 5
            // and the search-from-start message is shown. A fresh search (-1) that finds nothing
            // shows the no-match message instead.
            bool researchFromStart = (_currSearchIdx >= 0 &&
                _currSearchIdx < _texts.Count);
            _currSearchIdx++;
            for (; _currSearchIdx < _texts.Count; _currSearchIdx++)
            {
                // On a hit the loop breaks with the index left on the match, so the next call
                // starts one past it.
                string name = _texts[_currSearchIdx].Text; //Tag, Component 확인
                if (Match(name, exactMatch, upperLowerSeparation)) //비교 
                {
                    result = name; // 찾은 name이 tag, component 에 있다면
                    _findName = name; // 찾은 name 으로 바꿔준다.
                    break;
                }
            }

            //검색 결과 없으면
            if (_currSearchIdx >= _texts.Count)
            {
                Localization.MenuLocalizer localizer = _design.App.Localizer;

                if (researchFromStart)
                {
                    // Resets the index so the next Find wraps to index 0; in the no-hit branch the
                    // index is left at the text count.
                    _currSearchIdx = -1;
                    string msg = localizer.GetCaption(MenuStrings.TEXT_SELECT_TEXT_FROM_BEGIN);
                    XtraMessageBox.Show(msg, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    
                }
                else
                {
                    string msg = localizer.GetCaption(MenuStrings.TEXT_SELECT_TEXT_NONE);
                    XtraMessageBox.Show(msg, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                
                return false;
            }
            else //검색결과 있으면 
            {
                // The hit is passed as IFigure; a text that is not an IFigure becomes null and
                // gets no zoom, yet Find still returns true.
                Zoom(_texts[_currSearchIdx] as IFigure);
                return true;
            }

        }
        #endregion

        /// <summary>
        /// Resets the position as well as the list, so calling it during a search restarts from the
        /// first text.
        /// </summary>
        public void Init()
        {
            _currSearchIdx = -1;
            _texts.Clear();         

            IEnumerable<IFigure> figures = _design.Presentor.FigureContainer.AllFigures;
            foreach (IFigure figure in figures)
            {
                 GetText_Reculsive(figure, ref _texts);
            }          
        }

        /// <summary>
        /// A text figure is added without looking inside it, and a compound figure's children are
        /// visited in order. Any other figure adds nothing. The list order therefore follows
        /// AllFigures depth-first.
        /// </summary>
        private void GetText_Reculsive(IFigure f, ref List<IText> tFs)
        {
            IText t = f as IText;
            if (t != null)
            {
                tFs.Add(t);
                return;
            }

            CompoundFigure cf = f as CompoundFigure;
            if (cf != null && cf.Figures != null)
            {
                foreach (IFigure fig in cf.Figures)
                {
                    GetText_Reculsive(fig, ref tFs);
                }

                return;
            }
        }

        /// <summary>
        /// changeKeyword 이면 클리어
        /// </summary>
        /// <param name="changeKeyword">이름으로 바뀌었는지</param>
        /// <returns></returns>
        public bool Clear(bool changeKeyword)
        {
            // Clear(false) changes nothing and still returns true.
            if (changeKeyword) //Tag 또는 Component가 바뀌면
            {
                _texts.Clear(); //찾는 대상 문자열 제거
                _currSearchIdx = -1; //Index 초기화
            }

            return true;
        }
        #region INameFinder 멤버
        /// <summary>
        /// Setting this does not rebuild the list. Find compares its argument with this value, so
        /// after setting the same string Find keeps the old list and position.
        /// </summary>
        public string KeyWord
        {
            get
            {
                return _keyword;
            }
            set
            {
                _keyword = value;
            }
        }
        #endregion

        #region Helper - 비교 판단 하기

        /// <summary>
        /// The choice between ExactMatch and ContainsMatch follows exactMatch; upperLowerSeparation
        /// is passed to either one unchanged.
        /// </summary>
        private bool Match(string name, bool exactMatch, bool upperLowerSeparation)
        {
            if (exactMatch)
            {
                return BoolQueries.ExactMatch(name, _keyword, upperLowerSeparation);
            }
            else
            {
                return BoolQueries.ContainsMatch(name, _keyword, upperLowerSeparation);
            }
        }
        #endregion

        private bool Zoom(IFigure f)
        {
            if (f == null) return false; // Design과 Name에서 정보를 찾는데 실패했을 때
            List<IFigure> zoomingTargets = new List<IFigure> { f };
            
            CadControl cad = _design.Presentor as CadControl;
            if (cad != null)
            {
                // The CAD's controller is replaced by a zoom-fit highlight tool for the target
                // before the zoom action runs, with 10 passed through to the action.
                cad.Controller = new CircuitDesignPresentor.Util.FindZoomFitHilightTool(cad,
                                    zoomingTargets, null);

                IActionRunner action = new ZoomToFiguresAction(cad.View, 
                                    new List<IFigure> { f }, 10);

                action.Run();
            }

            return true; ;
        }    
    }
}
