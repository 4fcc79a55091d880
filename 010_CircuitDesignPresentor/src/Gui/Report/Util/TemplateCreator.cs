/*
 * Lays out a drawing template around a set of figures. It measures their combined extent and has
 * BorderCalc size the template from the symbol-drawing minimums and that extent. It then builds
 * the border figures and shifts the figures so their centre meets the centre of the fit border.
 * The same shift is applied to the optional circuit rectangles and to every complete text pair
 * that callers put in _cavInfoMap beforehand. A null result is returned before any move takes
 * place.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Setting;
using Lemonade;
using ZenbeNex;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Helper;
using ZenbeNex.Kernel;

namespace CircuitDesignPresentor.Gui.Report.Util
{
    public class TemplateCreator
    {
        #region 변수

        private IViewHandler _vh;

        /// <summary>
        /// Each entry pairs a value text (FirstItem) with a title text (SecondItem); CreateTemplate
        /// only moves these texts and never adds or removes entries.
        /// </summary>
        public Dictionary<string, Pair<IFigure, IFigure>> _cavInfoMap { get; set; }
        private List<string> _sysTags;
        private bool _canSolt = true;
        private bool _canName = true;
        private bool _canSeries = true;
        private bool _canCustomer = true;
        private bool _canVendor = true;

        #endregion

        public TemplateCreator(IViewHandler vh, bool canSolt = true, bool canName = true, bool canSeries = true, bool canCustomer = true, bool canVendor = true)
        {
            this._cavInfoMap = new Dictionary<string, Pair<IFigure, IFigure>>();
            this._vh = vh;

            this._canSolt = canSolt;
            this._canName = canName;
            this._canSeries = canSeries;
            this._canCustomer = canCustomer;
            this._canVendor = canVendor;

            // Five system variable names handed to GetSymbolDrawingBorders when the border figures
            // are built.
            _sysTags = new List<string> {
                SystemVariables.SYMBOL_NAME.ToString(),
                SystemVariables.PART_NAME.ToString(),
                SystemVariables.DIE_NAME.ToString(),
                SystemVariables.SPEC_TYPE.ToString(),
                SystemVariables.SPEC_NAME.ToString()
            };
        }

        public List<IFigure> CreateTemplate(List<IFigure> figs, List<RectangleFigure> refCircuitPositions)
        {
            #region Invalid Check Code

            // Null or empty input returns null before anything is measured or moved.
            if (null == figs) return null;
            if (0 == figs.Count) return null;

            #endregion

            // Figure 전체에 대한 Bounding Box 계산
            #region Bounding Box 계산

            CompoundFigure inbox = new CompoundFigure(figs);
            inbox.SetBoundBoxes();

            // Seeds the extremes from the first figure so the loop needs no sentinel values; up
            // ends as the largest Top and down as the smallest Bottom.
            double left = inbox.Figures[0].FitBox.Left;
            double right = inbox.Figures[0].FitBox.Right;
            double down = inbox.Figures[0].FitBox.Bottom;
            double up = inbox.Figures[0].FitBox.Top;

            foreach (IFigure fig in inbox.Figures)
            {
                if (left > fig.FitBox.Left)
                {
                    left = fig.FitBox.Left;
                }

                if (right < fig.FitBox.Right)
                {
                    right = fig.FitBox.Right;
                }

                if (down > fig.FitBox.Bottom)
                {
                    down = fig.FitBox.Bottom;
                }

                if (up < fig.FitBox.Top)
                {
                    up = fig.FitBox.Top;
                }
            }

            #endregion

            // 도면 크기 계산
            #region 도면 크기 계산

            double width = right - left;
            // Example: figures spanning left 10 to right 50 and bottom 0 to top 30 give width 40
            // and height 30, which BorderCalc combines with the symbol drawing minimums.
            double height = up - down;

            double templateWidth = BorderCalc.CSTemplateWidth(SymbolDrawingSize.MinWidth, width);
            double templateHeight = BorderCalc.CSTemplateHeight(SymbolDrawingSize.MinHeight, height);

            #endregion

            // 경계선 다각형 생성
            #region 도면 경계선 생성

            List<IFigure> borderFigs = GeometryHelper.GetSymbolDrawingBorders(_vh, templateWidth, templateHeight, _sysTags);

            #endregion

            // 도면 경계선과 부품 도형 Bounding Box로 계산 비교
            #region 도면 경계선과 부품 도형 Bounding Box로 계산 비교

            #region Invalid Check Code

            if (null == borderFigs) return null;
            if (0 == borderFigs.Count) return null;

            #endregion

            // 도면 경계선의 Bounding Box 계산
            CompoundFigure bOutBox = new CompoundFigure(borderFigs);
            bOutBox.SetBoundBoxes();

            // 도면 경계선 안에 맞춤
            List<IFigure> fitBorders = GeometryHelper.GetFitToSymbolDrawingBorders(templateWidth, templateHeight);
            #region Invalid Check Code
            // These checks come before the first Move, so a null result leaves every figure,
            // rectangle and text where it was.
            if (null == fitBorders) return null;
            if (0 == fitBorders.Count) return null;
            #endregion
            IFigure fitBorder = fitBorders[0];

            // 도형들 이동
            Vector2D move = new Vector2D(0, 0);
            // Centre-to-centre shift: a fit border centred at (100, 70) and figures centred at
            // (30, 15) give move (70, 55).
            move.X = fitBorder.FitBox.CenterX - inbox.FitBox.CenterX;
            move.Y = fitBorder.FitBox.CenterY - inbox.FitBox.CenterY;
            inbox.Move(move);
            // Bound boxes are recomputed after moving so later reads of FitBox see the new
            // position.
            inbox.SetBoundBoxes();

            // 배선창 Rectangle Figure들도 이동
            if (refCircuitPositions != null)
            {
                foreach (RectangleFigure fig in refCircuitPositions)
                {
                    // Circuit rectangles get the same vector so they stay aligned with the
                    // figures.
                    fig.Move(move);
                    fig.SetBoundBoxes();
                }
            }

            #region 속성 텍스트 위치 조정

            foreach (string key in _cavInfoMap.Keys)
            {
                Pair<IFigure, IFigure> pair = _cavInfoMap[key];

                IFigure valueText = pair.FirstItem;
                if (null == valueText) continue;

                IFigure titleText = pair.SecondItem;
                // A pair missing either text is skipped whole, so neither of its texts moves.
                if (null == titleText) continue;

                valueText.Move(move);
                // The value text gets its box through FigureItemUtil with the view handler, while
                // the title text uses its own SetBoundBoxes.
                FigureItemUtil.SetTextBoundBoxes(valueText, _vh);

                titleText.Move(move);
                titleText.SetBoundBoxes();
            }

            #endregion

            // Only the border figures are returned; the rectangles and texts were moved on the
            // objects passed in or held in _cavInfoMap.
            return borderFigs;
            #endregion
        }
    }
}
