/*
 * Places a cross-tape part on a selected node figure as soon as the object is constructed. The
 * constructor first has CreateEoi fill an EntityOperationInfo. That info holds a new Whpa model,
 * its schematic connection as a child of the node's connection, a copy of the cached "CrossTape"
 * symbol centred on the node, and a tree-update action. CreateCrossTape then runs that info
 * through MfgComponentCreation and redraws the view. The _crossTapeF field links the two steps:
 * when the symbol cache has no "CrossTape" entry it stays null and nothing is executed.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.CompositeAction;

using CircuitDesignPresentor.Helper.MFG;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Action;

namespace CircuitDesignPresentor.Create.MFG
{
    public class CrossTapeCreator
    {
        #region -- fields ----------------------------------------
        IApp _app;
        ICircuitDesign _design;
        EntityOperationInfo _eoi;
        IFigure _nodeF;
        /// <summary>
        /// Set only by CreateEoi once the cached symbol is found; CreateCrossTape reads it to
        /// decide whether to execute.
        /// </summary>
        IFigure _crossTapeF = null;
        #endregion

        #region -- constructors -----------------------------------
        public CrossTapeCreator(IApp app, IFigure nodeF)
        {
            _eoi = new EntityOperationInfo();

            _app = app;
            _design = app.ActiveDesign;
            _nodeF = nodeF;

            // CreateEoi must run before CreateCrossTape, because it fills _eoi and sets
            // _crossTapeF, which CreateCrossTape reads.
            CreateEoi();
            CreateCrossTape();
        }
        #endregion

        #region -- private methods --------------------------------
        private void CreateCrossTape()
        {
            // When the symbol is missing, _eoi still holds the model and child connection added
            // before the cache lookup, but it is never executed.
            if (_crossTapeF == null)
                return;

            MfgComponentCreation mcc = new MfgComponentCreation(_design, _eoi);
            mcc.Execute();

            _design.Presentor.View.RenderAll();
            _design.Presentor.View.RestoreSelectionMode();
        }

        private void CreateEoi()
        {
            #region -- common ------------
            string Mfgcategorynum = MfgLayerCategory.Item11.ToString();
            #endregion

            #region -- schm ------------
            SchmConn nodeSchm = FindQueries.Schm(_design, _nodeF.UniqueName);

            // The child id is added to this copy of the node's connection; the original and the
            // copy form the before/after pair in the update list.
            SchmConn parentSchmConn = new SchmConn(nodeSchm);

            CircuitDesignPackage.Entity.MFG.Whpa _crosstape = new Whpa { Name = "CROSSTAPE", Type = (int)EntityType.CONPARTCROSSTAPE };
            _eoi.CreateModels.Add(_crosstape);

            SchmConn childSchmConn = new SchmConn()
            {
                ParentId = parentSchmConn.Id,
                Id = _crosstape.Id,
                Type = (int)EntityType.CONPARTCROSSTAPE
            };

            _eoi.CreateSchemCvties.Add(childSchmConn);
            if (!MFGMemCachedLib.SymTape.ContainsKey("CrossTape")) { return; }
            List<IFigure> childFigures = MFGMemCachedLib.SymTape["CrossTape"];
            _crossTapeF = new CompoundFigure(childFigures);
            // The moves and renaming below act on the result of Copy(), not on the compound that
            // wraps the cached figure list.
            _crossTapeF = _crossTapeF.Copy();
            _crossTapeF.SetBoundBoxes();
            _crossTapeF.UniqueName = _crosstape.Id;
            _crossTapeF.Category = (int)EntityType.CONPARTCROSSTAPE;

            // Offset between the two fit-box centres; for example, node centre (10,20) and symbol
            // centre (2,5) give (8,15), which centres the symbol on the node.
            Vector2D move = new Vector2D(_nodeF.FitBox.CenterX - _crossTapeF.FitBox.CenterX, _nodeF.FitBox.CenterY - _crossTapeF.FitBox.CenterY);
            _crossTapeF.Move(move);
            // Bound boxes are recomputed after the move so the queued figure carries its new
            // position.
            _crossTapeF.SetBoundBoxes();

            parentSchmConn.AddChildId(childSchmConn.Id);
            _eoi.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(nodeSchm, parentSchmConn));
            _eoi.CreateFigures.Add(new Lemonade.Pair<IFigure, string>(_crossTapeF, Mfgcategorynum));
            var updateAction = new Action.UpdateTreeAction(_design, true, false, false);
            _eoi.AddedObjectTreeNodeActions.Add(updateAction);
            #endregion
        }

        #endregion
    }
}
