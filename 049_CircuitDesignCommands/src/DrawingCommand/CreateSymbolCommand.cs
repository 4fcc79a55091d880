/*
 * Places a stored symbol into the active design. The symbol's figure container is fetched by id
 * and its figures are copied into a new list with their HashId cleared. The figures are then
 * initialised against the active design's CadControl, and that tab is activated. A SymbolDrawTool
 * built from the figures, the symbol document and the container's hidden figure ids becomes the
 * controller. Unlike the other commands this is not a CircuitCommand and works only through the
 * app.
 */
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraTreeList.Nodes;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Helper;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using NetDataPkg;
using AccessConfigService;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateSymbolCommand
    {
        private IApp _app;
        private string _symbolId;
        
        public CreateSymbolCommand(IApp app, string symbolId)
        {
            _app = app;
            _symbolId = symbolId;
        }

        public bool Run()
        {
            BasicFigureContainer symbolFc = NetObjGetter.GetSymbolFcBySymbolId(_symbolId);
            if (symbolFc == null)
            {
                return false;
            }

            // An empty symbol is rejected as well as a missing one, before any figure is changed.
            if (symbolFc.AllFigures.Count() == 0)
            {
                return false;
            }

            List<IFigure> figures = new List<IFigure>(symbolFc.AllFigures);
            foreach (IFigure f in figures)  //hashid 있으면 문서 저장시 오류나서 처리함
            {
                f.HashId = 0;
            }

            var destDesign = _app.ActiveDesign;
            if (destDesign == null)
            {
                return false;
            }

            var ctrl = destDesign.Presentor as CadControl;
            FigureLoaderHelper.InitFigure(ctrl, figures);

            _app.ActivateTab(ctrl);

            //노드로 심볼이 이동할 경우 피겨 예외처리 (스케일에 따른 psp 생성 오류)
            string symbolDirName;
            int i;
            symbolDirName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.SymbolDesign.ToString());
            SymbolDocument doc = NetObjGetter.FindDocument<SymbolDocument>(symbolDirName, CollectionNames.Symbol, _symbolId, null);
            SymbolDrawTool _tool = new SymbolDrawTool(_app.ActiveDesign, figures, doc, symbolFc.UnvisibleFigureIds);
            TreeListNode node = _app.SymbolTree.GetNodeById(_symbolId);
            i = _app.SymbolTree.GetCategory(node);
            // In the Mfg module, for symbols whose tree category is 200, the figures are merged
            // into one CompoundFigure and scaled to 0.4 about its fit box centre. The tool is then
            // rebuilt from the scaled parts. For example, a symbol 100 units wide becomes 40 wide
            // with the same centre.
            if (AccessConfiguration.ActiveModule == Apps.Mfg.ToString() && i == 200)
            {
                CompoundFigure compFig;
                compFig = new CompoundFigure(figures);
                compFig = compFig.ScaleAt(0.4f, new PointD((compFig.FitBox.CenterX), compFig.FitBox.CenterY)) as CompoundFigure;
                compFig.SetBoundBoxes();
                _tool = new SymbolDrawTool(_app.ActiveDesign, compFig.Figures, doc, symbolFc.UnvisibleFigureIds);
            }
            destDesign.Presentor.Controller = _tool;
            return true;
        }
    }
}
