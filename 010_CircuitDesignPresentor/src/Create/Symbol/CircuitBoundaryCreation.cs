/*
 * Adds a hole boundary to a circuit design: a dotted yellow rectangle on the CircuitBoundary layer
 * plus a red text holding the hole number, placed at an offset from the rectangle's corner.
 * Actions builds both figures with BoundaryFigure and CavityFigure. It ties them together through
 * a SymbolHoleNumber and passes three actions to UpdateActionInfo, which runs them in list order.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using GuiLabs.Undo;
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Create.Symbol
{
    public class CircuitBoundaryCreation
    {
        public CircuitBoundaryCreation(ICircuitDesign design, ZenbeNex.Kernel.IRect rectF, string holeNum)
        {
            _design = design;
            _rectF = rectF;
            _holeNum = holeNum;
        }

        public void Actions()
        {
            // Nothing is created without a rectangle and a non-empty hole number.
            if (_rectF == null)
                return;

            if (string.IsNullOrEmpty(_holeNum))
                return;

            List<AbstractAction> aa = new List<AbstractAction>();

            string layerId = SymbolLayerCategory.CircuitBoundary.ToString();
            ILayer layer = _design.Presentor.FigureContainer.GetLayer(layerId);

            if (layer == null || _rectF == null)
                return;

            // The boundary layer is switched to visible even if it was hidden before.
            layer.CanVisible = true;

            var rect  = BoundaryFigure(_rectF) as RectangleFigure;

            if (rect == null)
                return;
            // The text goes at the corner (X1, Y2) moved by TorX and TorY; with X1 = 10 and Y2 =
            // 20 it is placed at (10.2, 17.5).
            var point = new Lemonade.Mathmatics.PointD(rect.X1 + TorX, rect.Y2 - TorY);

            var text = CavityFigure(point, _holeNum) as ZenbeNex.TextFigure;

            if (text == null)
                return;

            // The hole record is keyed by the text figure's unique name and stores the rectangle's
            // unique name as BoundaryAreaId, which links the number text to its boundary.
            CircuitDesignPackage.Foundation.SymbolHoleNumber symbolhole = new SymbolHoleNumber() { BoundaryAreaId = rect.UniqueName, Number = text.Text };
            AddHoleNumberAction ahna = new AddHoleNumberAction(_design, text.UniqueName, symbolhole);
            aa.Add(ahna);

            ISelectionService selectionService = _design.Presentor.SelectionService;
            
            IFigureContainer container = _design.Presentor.FigureContainer;

            // The rectangle is placed explicitly on the boundary layer, while the text is created
            // in the figure container with -1 as the last argument.
            CreateFigureOnLayerAction cofac = new CreateFigureOnLayerAction(rect, layer, selectionService);
            aa.Add(cofac);

            CreateFigureAction cfa = new CreateFigureAction(text, container, selectionService, -1);
            aa.Add(cfa);

            UpdateActionInfo uai = new UpdateActionInfo(_design, aa);
            uai.ExcuteActions();
        }

        public IText CavityFigure(Lemonade.Mathmatics.PointD point, string holeNumber)  //캐비티 글자 만들기 
        {
            // The text is tagged CircuitHole, and its bound boxes are set only after its fill
            // colour is applied.
            TextFigure Cavity = new TextFigure(holeNumber, point, 2.2);
            Cavity.Tag = "CircuitHole";
            Cavity.FillColor = Color.Red;
            Cavity.SetBoundBoxes();

            return Cavity;
        }

        public IRect BoundaryFigure(IRect rect)    //캐비티 만들기 
        {
            // Builds a new RectangleFigure from the given rect rather than adding rect itself.
            RectangleFigure Boundary = new RectangleFigure(rect);
            Boundary.StrokeDashStyle = DashStyle.Dot;
            Boundary.StrokeThickness = 3f;   //선 굵기 넓히기 
            Boundary.StrokeColor = Color.Yellow;  //선 색을 노란색으로 바꾸기 
            Boundary.SetBoundBoxes();

            return Boundary;
        }

        #region Fields

        private ICircuitDesign _design;
        private IRect _rectF;
        private string _holeNum;

        public double TorX
        {
            get { return 0.2; }
        }  // 캐비티 텍스트 표시 TorX

        public double TorY      // 캐비티 텍스트 표시 
        {
            get { return 2.5; }
        }

        #endregion
    }
}
