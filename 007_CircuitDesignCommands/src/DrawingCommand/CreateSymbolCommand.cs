/*
 * Starts interactive placement of a library symbol in the active design. Run looks up the symbol's
 * figure container by id, copies its figures, clears their HashId and initializes them against the
 * active CadControl. It then activates that tab, loads the symbol document and installs a
 * SymbolDrawTool built from these figures as the presentor's controller. It returns false when the
 * symbol is not found, has no figures, or there is no active design.
 */
using System;
using System.Collections.Generic;
using System.Linq;
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex;
using ZenbeNex.Drawer;
using ZenbeNex.Container;
using ZenbeNex.View;
using ZenbeNex.Helper;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.Symbol;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.CreationTool;


namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateSymbolCommand
    {
        private readonly IApp _app;
        private readonly String _symbolId; 

        public CreateSymbolCommand(IApp app, String symbolId)
        {
            _app = app;
            _symbolId = symbolId;
        }

        public bool Run()
        {
            // find
            BasicFigureContainer figureInfo = DBCommand.GetSymbolFcBySymbolId(_symbolId, null);
            // A missing symbol and an empty one both end with false before the active design is
            // touched.
            if (figureInfo == null)
                return false;

            // empty figure
            if (figureInfo.AllFigures.Count() == 0)
                return false;

            // convert 'to array' 컬렉션 결과물 분리
            List<IFigure> figures = new List<IFigure>(figureInfo.AllFigures);

            // 해쉬 아이디 초기화
            foreach (IFigure f in figures)
            {
                // HashId is cleared on every copied figure before InitFigure sees them, and before
                // the active design is checked.
                f.HashId = 0;
            }

            if (_app.ActiveDesign == null)
                return false;
            CadControl activeTabControl = _app.ActiveDesign.Presentor as CadControl;

            // init element
            FigureLoaderHelper.InitFigure(activeTabControl, figures);

            // activate form
            _app.ActivateTab(activeTabControl);

            // symbol document
            SymbolDocument symDoc = NetObjGetter.FindOneDocument<SymbolDocument>(NetDataPkg.Tables.Symbol, _symbolId, CommPackage.Apps.CirDgn.ToString());

            // start symbol draw tool
            SymbolDrawTool symTool = new SymbolDrawTool(_app.ActiveDesign, figures, symDoc, figureInfo.UnvisibleFigureIds);
            // Replacing the controller hands the figures to the draw tool, and Run does not add
            // them to the design itself.
            _app.ActiveDesign.Presentor.Controller = symTool;

            return true;
        }
 
    }
}
