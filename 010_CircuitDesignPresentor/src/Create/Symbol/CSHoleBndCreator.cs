/*
 * Marks a hole area on a symbol with two figures: a dotted yellow copy of a given rectangle on the
 * Symbol_HoleArea layer, and a red hole-number text near one of its corners. It also records a
 * SymbolHoleNumber that ties the text's unique name to the number and to the rectangle's unique
 * name. All three actions go to UpdateActionInfo together at the end of Do, so nothing is created
 * when any guard returns early.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Create.Symbol
{
    public class CSHoleBndCreator
    {
        ICircuitDesign _design;
        IRect _rectF;
        string _holeNum;

        public CSHoleBndCreator(ICircuitDesign design, IRect rectF, string holeNum)
        {
            _design = design;
            _rectF = rectF;
            _holeNum = holeNum;
        }

        public void Do()
        {
            if (_rectF == null) return;
            if (string.IsNullOrEmpty(_holeNum)) return;

            List<AbstractAction> actions = new List<AbstractAction>();

            string layerNM = SymbolLayerCategory.Symbol_HoleArea.ToString();

            ILayer figureLayer = _design.Presentor.FigureContainer.GetLayer(layerNM);
            // A missing hole-area layer stops the call. Otherwise the layer is made visible so the
            // new boundary shows.
            if (figureLayer == null || _rectF == null) return;
            figureLayer.CanVisible = true;

            RectangleFigure boundaryFigure = BoundaryFigure(_rectF) as RectangleFigure;
            if (boundaryFigure == null) return;
            // The text anchor is offset from the rectangle's X1/Y2 corner by TorX and TorY. For
            // example, X1 = 10 and Y2 = 50 give (10.2, 47.5).
            var upperLeft = new PointD(boundaryFigure.X1 + TorX, boundaryFigure.Y2 - TorY);
            TextFigure cavityFigure = CavityFigure(upperLeft, _holeNum) as TextFigure;
            if (cavityFigure == null) return;

            // 매핑 정보
            var instance = new SymbolHoleNumber
            {
                BoundaryAreaId = boundaryFigure.UniqueName,
                Number = cavityFigure.Text
            };

            // Caching
            CreateSymbolHoleAction mapNM = new CreateSymbolHoleAction(_design, cavityFigure.UniqueName, instance);
            actions.Add(mapNM);

            ISelectionService selectionService = _design.Presentor.SelectionService;
            IFigureContainer figureContainer = _design.Presentor.FigureContainer;
            // The boundary is created on the hole-area layer explicitly, while the number text is
            // created through the figure container without a layer.
            CreateFigureOnLayerAction bndAction = new CreateFigureOnLayerAction(boundaryFigure, figureLayer, selectionService);
            actions.Add(bndAction);

            CreateFigureAction cavAction = new CreateFigureAction(cavityFigure, figureContainer, selectionService);
            actions.Add(cavAction);

            UpdateActionInfo uai = new UpdateActionInfo(_design, actions);
            uai.ExcuteActions();
        }

        public IText CavityFigure(PointD position, string holeNumber)
        {
            TextFigure num = new TextFigure(holeNumber, position);
            num.Category = -3999;
            num.Tag = "SymbolHoleNum";
            num.FillColor = System.Drawing.Color.Red;
            num.SetBoundBoxes();
            return num;
        }

        /// <summary>
        /// Builds a new RectangleFigure from the given one rather than adding the passed figure
        /// itself, then styles it and sets its bound boxes.
        /// </summary>
        public IRect BoundaryFigure(IRect rect)
        {
            RectangleFigure newRect = new RectangleFigure(rect);
            newRect.Category = -4000;
            newRect.Tag = "SymbolHoleArea";
            newRect.StrokeDashStyle = DashStyle.Dot;
            newRect.StrokeThickness = 3;
            newRect.StrokeColor = System.Drawing.Color.Yellow;
            newRect.SetBoundBoxes();
            return newRect;
        }

        /// <summary>
        /// Fixed offsets that Do uses to place the number text relative to the boundary corner.
        /// </summary>
        public double TorX
        {
            get
            {
                return 0.2;
            }
        }

        public double TorY
        {
            get
            {
                return 2.5;
            }
        }
    }
}
