/*
 * Builds a cross-tape manufacturing component for a node figure and executes its creation at once.
 * The constructor fills an EntityOperationInfo through CreateEoi and then calls CreateCrossTape,
 * which runs MfgComponentCreation on it and re-renders the view. CreateEoi always queues a new
 * Whpa model and a child schematic connection. It builds the footprint figure, the schematic
 * update and the tree refresh only when the tape symbol library has a "CrossTape" entry; otherwise
 * _crossTapeF stays null and nothing is executed.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Utils;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Primitive;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create.MFG
{
    public class CrossTapeCreator
    {
        private IApp _app;
        private ICircuitDesign _design;
        private EntityOperationInfo _eoi;
        private IFigure _nodeF;
        private IFigure _crossTapeF = null;

        public CrossTapeCreator(IApp app, IFigure nodeF)
        {
            this._eoi = new EntityOperationInfo();
            this._app = app;
            this._design = app.ActiveDesign;

            this._nodeF = nodeF;
            // CreateEoi must run first, because it is the only place that sets _crossTapeF, and
            // CreateCrossTape does nothing while that is null.
            CreateEoi();
            CreateCrossTape();
        }

        private void CreateCrossTape()
        {
            if (_crossTapeF == null) return;
            MfgComponentCreation mct = new MfgComponentCreation(_design,_eoi);
            mct.Execute();
            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();
        }
        private void CreateEoi()
        {
            string layer = CircuitDesignPackage.MfgLayerCategory.TAPE.ToString();
            #region Schematic Terminal
            // Finding Target
            SchmConn targetSchm = FindQueries.Schm(_design, _nodeF.UniqueName);

            // Changes go to this copy so that targetSchm can still be paired with it as the before
            // state in UpdateSchemCvties.
            SchmConn orgSchm = new SchmConn(targetSchm);

            
            Whpa m = new Whpa() { Name = "CROSSTAPE", Type = -7994};
            _eoi.CreateModels.Add(m);

            SchmConn st = new SchmConn() { Id = m.Id, Type = -7994 };
            st.ParentId = orgSchm.Id;          
            _eoi.CreateSchemCvties.Add(st);                    
            #endregion
            #region MFG Footprint 생성
            // Without the library symbol the method stops here, after the model and the connection
            // are queued but before the parent gets the child link.
            if (!MFGMemCachedLib.SymTape.ContainsKey("CrossTape")) return;

            List<IFigure> body = MFGMemCachedLib.SymTape["CrossTape"];
            _crossTapeF = new CompoundFigure(body);
            _crossTapeF = _crossTapeF.Copy();
            _crossTapeF.SetBoundBoxes();
            _crossTapeF.UniqueName = m.Id;
            _crossTapeF.Category = -7994;

            // Shifts the tape so its FitBox center meets the node's: node center (10, 20) and tape
            // center (2, 3) give v = (8, 17).
            Vector2D v = new Vector2D(_nodeF.FitBox.CenterX -_crossTapeF.FitBox.CenterX, _nodeF.FitBox.CenterY - _crossTapeF.FitBox.CenterY);
            _crossTapeF.Move(v);
            _crossTapeF.SetBoundBoxes();

            orgSchm.AddChildId(st.Id);
            _eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(targetSchm, orgSchm));
            _eoi.CreateFigures.Add(new Pair<IFigure, string>(_crossTapeF, layer));
            UpdateTreeAction updateTree = new UpdateTreeAction(_design, true, false, false);
            _eoi.AddedObjectTreeNodeActions.Add(updateTree);
            #endregion
        }
    }
}
