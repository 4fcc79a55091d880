/*
 * Adds an off-page symbol at one end of a wire segment and returns the actions that create it. Do
 * creates the symbol figure and sets its direction and style. It builds a schematic connectivity
 * glued to the segment's SchmConn at the chosen point and, when a cross-reference string is given,
 * adds cross-reference text. Do returns an empty list if the SchmConn or segment is null or the
 * point type is None.
 */
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Text;
// using CircuitDesignPresentor.Override; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;
using GlueElement = CircuitDesignPackage.Schematic.GlueElement;

namespace CircuitDesignPresentor.Create
{
    public class OffPageCreator
    {
        private readonly ICircuitDesign _design;
        private readonly SchmConn _uptSegSchm;
        private readonly IFigure _segment;
        private readonly PointType _pt;
        private readonly string _cri;//CrossReference
        private readonly FontInfo _fi;

        public OffPageCreator(ICircuitDesign design,
            SchmConn uptSegSchm, IFigure segment,
            PointType pt, string crossRef = "",
            FontInfo fi = null)
        {
            _design = design;
            _uptSegSchm = uptSegSchm;
            _segment = segment;
            _pt = pt;
            _cri = crossRef;
            _fi = fi;
        }

        public List<AbstractAction> Do()
        {
            var actions = new List<AbstractAction>();

            if (_uptSegSchm == null || _segment == null || _pt == PointType.None)
                return actions;

            // Taken first so that the cross-reference text and the FollowSchms entry share the
            // same id.
            var newOffPageSchmAttrId = _uptSegSchm.OneUnusedOffPageSchmAttrId;

            //Step1.進行off-page symbol創建及動作產生
            var ofpScreator = new OffPageSymbolCreator(_design);
            var tmpResult = ofpScreator.CreateOffPageSymbol(_segment, _pt);
            var symbolFig = tmpResult.SecondItem;

            // The creator's direction is adjusted for the point type and written back into the
            // pair and into the figure's Tag, so every later use sees the adjusted value.
            var reDrt = FindQueries.ReDirection(tmpResult.FirstItem.SecondItem, _pt);
            tmpResult.FirstItem.SecondItem = reDrt;
            symbolFig.Tag = reDrt;
            // The same negative CT_PER value is used as the Type of the new SchmConn.
            symbolFig.Category = - MfgConstant.CT_PER;
            GraphicsUtil.SetStyles(_segment, symbolFig);

            //Step2.進行off-page關係創建及動作產生
            var offPageSchmCvty = new SchmConn(symbolFig.UniqueName)
            { Type = -MfgConstant.CT_PER };
            // The glue ties the new connectivity to the segment's SchmConn at _pt.
            GluePoint myGluePoint = new GluePoint();
            GlueElement ge = new GlueElement(_uptSegSchm, _pt);
            myGluePoint.AddGlue(ge);
            offPageSchmCvty.GluePoints.Add(myGluePoint);
                        
            var selector = _design.Presentor.SelectionService;
            var schCvtmgr = _design.CDocument.SchematicConnMgr;
            var offpgLayer = AppHelper.GetLayer( _design, CircuitLayerCategory.OffPage.ToString());
            // The figure and the connectivity are only produced as actions here; nothing is
            // created until the caller executes them.
            actions.Add(new CreateFigureOnLayerAction(symbolFig, offpgLayer, selector));
            actions.Add(new CreateEntityAction(schCvtmgr, offPageSchmCvty));

            //Step3.進行交互參考文字創建及動作份產生           
            if (!string.IsNullOrEmpty(_cri))
            {
                var foSymbobox = new Pair<IRectangle2D, Direction>()
                {
                    FirstItem = symbolFig.FitBox,
                    SecondItem = reDrt
                };

                var csTxtCreator = new CrossRefTextCreator(_design, _uptSegSchm, foSymbobox);
                actions.AddRange(csTxtCreator.CreateActions(_cri, newOffPageSchmAttrId, _fi));
            }

            //Step4.儲存新offPage物件的Id
            _uptSegSchm.FollowSchms.Add(newOffPageSchmAttrId, symbolFig.UniqueName);

            return actions;
        }
    }
}
