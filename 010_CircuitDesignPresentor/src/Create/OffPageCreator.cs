/*
 * Produces the undoable actions that place an off-page symbol at one end of a wire segment. Do
 * creates the symbol figure and corrects its direction for the chosen end. It builds a schematic
 * entity of type -3000 glued to the segment at that end, and returns actions that add the figure
 * to the Symbol layer and register the entity. It can also add actions for cross-reference text
 * placed from the symbol's box. The symbol is recorded in the segment's follow list when Do runs,
 * not when the returned actions execute.
 */
using System;
using System.Collections.Generic;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Text;

namespace CircuitDesignPresentor.Create {
  public class OffPageCreator {

    private readonly ICircuitDesign _design;
    private readonly SchmConn _uptSegSchm;
    private readonly IFigure _segment;
    private readonly PointType _pt;
    private readonly string _cri;
    private readonly FontInfo _fi;

    public OffPageCreator(ICircuitDesign design, SchmConn uptSegSchm, IFigure segment, PointType pt, string crossRef = "", FontInfo fi = null) {
      _design = design;
      _uptSegSchm = uptSegSchm;
      _segment = segment;
      _pt = pt;
      _cri = crossRef;
      _fi = fi;
    }

    public List<AbstractAction> Do() {
      var acts = new List<AbstractAction>();
      // Missing inputs or an unknown end give an empty action list, so nothing is created.
      if (_uptSegSchm == null || _segment == null || _pt == PointType.UnKnown) return acts;
      // The unused id is read before the symbol is registered under it at the end of this method;
      // the same id also keys the cross-reference text.
      var uptSegSchmId = _uptSegSchm.OneUnusedOffPageSchmAttrId;
      var creator = new OffPageSymbolCreator(_design);
      var resultInfo = creator.CreateOffPageSymbol(_segment, _pt);
      var offPage = resultInfo.SecondItem;
      var direction = FindQueries.ReDirection(resultInfo.FirstItem.SecondItem, _pt);
      // The corrected direction is written back into the creator's result and stored as the
      // figure's Tag, so the text below is laid out using the corrected value.
      resultInfo.FirstItem.SecondItem = direction;
      offPage.Tag = direction;
      offPage.Category = -3000;
      GraphicsUtil.SetStyles(_segment, offPage);
      var schm = new SchmConn(offPage.UniqueName) {Type = -3000};
      var glue = new GluePoint();
      // The glue element ties the new symbol to the segment at the end given by _pt.
      var glueElement = new GlueElement(_uptSegSchm, _pt);
      glue.AddGlue(glueElement);
      schm.GluePoints.Add(glue);
      var selService = _design.Presentor.SelectionService;
      var schmMgr = _design.CDocument.SchematicConnMgr;
      var l = AppHelper.GetLayer(_design, CircuitLayerCategory.Symbol.ToString());
      acts.Add(new CreateFigureOnLayerAction(offPage, l, selService));
      acts.Add(new CreateEntityAction(schmMgr, schm));
      // Cross-reference text is added only for a non-empty crossRef, and it is positioned from the
      // symbol's fit box together with its direction.
      if (!string.IsNullOrEmpty(_cri)) {
        var bound = new Pair<IRectangle2D, Direction> {FirstItem = offPage.FitBox, SecondItem = direction};
        var creator2 = new CrossRefTextCreator(_design, _uptSegSchm, bound);
        var textActs = creator2.CreateActions(_cri, uptSegSchmId, _fi);
        acts.AddRange(textActs);
      }
      // This change is made directly on the segment schematic, outside the returned actions.
      _uptSegSchm.FollowSchms.Add(uptSegSchmId, offPage.UniqueName);
      return acts;
    }

  }
}
