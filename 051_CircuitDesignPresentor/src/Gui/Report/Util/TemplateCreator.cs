/*
 * Builds a drawing border sized to a set of symbol figures and moves those figures so they are
 * centred in it. CreateTemplate takes the combined extent of the figures and asks BorderCalc for a
 * template width and height, passing the SymbolDrawingSize minimums. It then gets the border
 * figures and the fitting frame from GeometryHelper. The figures, the reference circuit rectangles
 * and every cavity pair in _cavInfoMap are shifted by the offset between the frame centre and the
 * figures' centre. Only the border figures are returned; the caller adds them to its own list.
 */
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage.Setting;
using Lemonade;
using ZenbeNex;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Gui.Report.Util
{
    using Report = CircuitDesignPackage.Report;
    using Kernel = ZenbeNex.Kernel;

    public class TemplateCreator
    {
        private IViewHandler _vh;
        /// <summary>
        /// System variable names (sheet id, sheet count, page, sheet page and today) passed to the
        /// border builder.
        /// </summary>
        private List<string> _sysTags;
        private bool _canSolt;
        private bool _canName;
        private bool _canSeries;
        private bool _canCustomer;
        private bool _canVendor;
        /// <summary>
        /// Starts empty; entries must be added between construction and CreateTemplate for their
        /// figures to be moved with the symbol.
        /// </summary>
        public Dictionary<string, Pair<IFigure, IFigure>> _cavInfoMap { get; set; }

        public TemplateCreator(IViewHandler vh, bool canSolt = true, bool canName = true, bool canSeries = true, bool canCustomer = true, bool canVendor = true)
        {
            _cavInfoMap = new Dictionary<string, Pair<IFigure, IFigure>>();
            _vh = vh;
            _canSolt = canSolt;
            _canName = canName;
            _canSeries = canSeries;
            _canCustomer = canCustomer;
            _canVendor = canVendor;
            _sysTags = new List<string>() { SystemVariables.SheetId.ToString(), SystemVariables.SheetCount.ToString(), SystemVariables.Page.ToString(),
                                            SystemVariables.SheetPage.ToString(), SystemVariables.Today.ToString() };
        }

        public List<IFigure> CreateTemplate(List<IFigure> figs, List<RectangleFigure> refCircuitPositions)
        {
            #region Exception Process
            // A null or empty figure list gives null rather than an empty list, so callers must
            // check for null.
            if (figs == null)
                return null;
            

            if (figs.Count == 0)
                return null;

            #endregion
            
            CompoundFigure compoundFig = new CompoundFigure(figs);
            compoundFig.SetBoundBoxes();

            // The extent is seeded from the first figure and widened by every figure's FitBox.
            // Bottom takes the minimum and top the maximum, so height is top minus bottom. For a
            // hole rectangle spanning 0..60, width and height are at least 60.
            double left = compoundFig.Figures[0].FitBox.Left;
            double right = compoundFig.Figures[0].FitBox.Right;
            double bottom = compoundFig.Figures[0].FitBox.Bottom;
            double top = compoundFig.Figures[0].FitBox.Top;
            foreach (var fig in compoundFig.Figures)
            {
                if (left > fig.FitBox.Left)
                {
                    left = fig.FitBox.Left;
                }

                if (right < fig.FitBox.Right)
                {
                    right = fig.FitBox.Right;
                }

                if (bottom > fig.FitBox.Bottom)
                {
                    bottom = fig.FitBox.Bottom;
                }

                if (top < fig.FitBox.Top)
                {
                    top = fig.FitBox.Top;
                }
            }

            double circuitWidth = right - left;
            double circuitHeight = top - bottom;
            double symbolWidth = Report.BorderCalc.CSTemplateWidth(Report.SymbolDrawingSize.MinWidth, circuitWidth);
            double symbolHeight = Report.BorderCalc.CSTemplateHeight(Report.SymbolDrawingSize.MinHeight, circuitHeight);
            
            List<IFigure> resultFigs = GeometryHelper.GetSymbolDrawingBorders(_vh, symbolWidth, symbolHeight, _sysTags);

            #region Exception Process
            // Returns null if the border or the frame comes back null or empty, before any figure
            // has been moved.
            if (resultFigs == null)
                return null;

            if (resultFigs.Count == 0)
                return null;

            #endregion

            CompoundFigure borderCompoundFig = new CompoundFigure(resultFigs);
            borderCompoundFig.SetBoundBoxes();
            
            var symDrawingFrame = GeometryHelper.GetFitToSymbolDrawingBorders(symbolWidth, symbolHeight);

            #region Exception Process
            if (symDrawingFrame == null)
                return null;

            if (symDrawingFrame.Count == 0)
                return null;

            #endregion

            IFigure frameFig = symDrawingFrame[0];
            Vector2D moveVec = new Vector2D(0.0, 0.0);
            // The offset aligns the centres: a frame centred at (100, 80) and figures centred at
            // (30, 30) give a move of (70, 50).
            moveVec.X = frameFig.FitBox.CenterX - compoundFig.FitBox.CenterX;
            moveVec.Y = frameFig.FitBox.CenterY - compoundFig.FitBox.CenterY;
            compoundFig.Move(moveVec);
            compoundFig.SetBoundBoxes();

            if (refCircuitPositions != null)
            {
                // The circuit rectangles are moved with the same vector so they stay aligned with
                // the moved symbol figures.
                foreach(var circuitPos in refCircuitPositions)
                {
                    circuitPos.Move(moveVec);
                    circuitPos.SetBoundBoxes();
                }
            }

            foreach (var key in _cavInfoMap.Keys)
            {
                var pair = _cavInfoMap[key];

                IFigure figA = pair.FirstItem;

                #region Exception Process
                // Pairs with either figure missing are skipped and left unmoved.
                if (figA == null)
                    continue;
                
                #endregion

                IFigure figB = pair.SecondItem;

                #region Exception Process
                if (figB == null)
                    continue;

                #endregion

                figA.Move(moveVec);
                // The first figure's bounds are refreshed through the text bound-box helper with
                // the view handler, the second through its own SetBoundBoxes.
                Kernel.FigureItemUtil.SetTextBoundBoxes(figA, _vh);
                figB.Move(moveVec);
                figB.SetBoundBoxes();
            }

            return resultFigs;
        }
    }
}
