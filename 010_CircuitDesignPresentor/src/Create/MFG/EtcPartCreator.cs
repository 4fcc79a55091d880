/*
 * Attaches one copy of the WHPA part described by the addition info to each upper reference
 * figure, and collects every resulting change in one EntityOperationInfo. Nothing is applied to
 * the design here. Operate forwards to Doit. For each reference id, Doit builds a new addition
 * info, sets its type and driven type, and places the figure with MoveVector against the reference
 * figure's box. It then links the figure as a child schematic connectivity of the reference and
 * queues its Name and Option text actions.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.Text.MFG;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using Lemonade;

namespace CircuitDesignPresentor.Create.MFG
{
    public class EtcPartCreator: IOperation
    {
        private ICircuitDesign _design;
        private PartAdditionInfo _pai;
        private List<string> _upperRefIds;

        /// <summary>
        /// Taken once from the addition item's Type at construction; Doit writes it into DrivenType
        /// of each WhpaEtcAttachment.
        /// </summary>
        private EntityType _dt = EntityType.Undefined;
        public EtcPartCreator(ICircuitDesign design, List<string> upperRefIds, PartAdditionInfo pai)
        {
            _design = design;
            _upperRefIds = upperRefIds;
            _dt = (EntityType) pai.AssignmentItem.Type;
            _pai = pai;
        }
        public EntityOperationInfo Operate()
        {
            EntityOperationInfo eoi = Doit();
            return eoi;
        }

        private EntityOperationInfo Doit()
        {

            EntityOperationInfo eoi = new EntityOperationInfo();
            // A null addition info, or a null or empty reference list, yields an empty info rather
            // than null.
            if (_pai == null) return eoi;
            if (_upperRefIds == null || _upperRefIds.Count == 0) return eoi;
            int newType = _pai.AssignmentItem.Type;
            MFGTextCreator mc = new MFGTextCreator(_design);
            foreach (string ref_id in _upperRefIds)
            {
                // Each reference gets its own PartAdditionInfo built from _pai, so the type, name
                // and position edits below go through lpai.
                PartAdditionInfo lpai = new PartAdditionInfo(_pai);
                EntityPack newEnt = lpai.AssignmentItem;
                WhpaEtcAttachment newWat = newEnt as WhpaEtcAttachment;
                newEnt.Type = newType;
                if (newWat != null)
                    newWat.DrivenType = (int)_dt;

                IFigure newFig = lpai.AssignmentFigure;
                // The figure's unique name is set to the model id, which also becomes the id of
                // the SchmConn built below from that name.
                newFig.UniqueName = lpai.AssignmentItem.Id;
                newFig.Category = newType;
                IFigure refFig = _design.Presentor.FigureContainer.FindFigure(ref_id);
                Vector2D mv = MoveVector(refFig.FitBox, newFig.FitBox);
                newFig.Move(mv);

                // The new connectivity becomes a child of the reference: its ParentId is ref_id,
                // and a copy of the reference connectivity gains it as a child, queued as an
                // old/new update pair.
                SchmConn newWatCvty = new SchmConn(newFig.UniqueName, "", newEnt)
                                          {ParentId = ref_id, Type = newType};
                SchmConn refCvty = FindQueries.Schm(_design, ref_id);
                SchmConn newRefCvty = new SchmConn(refCvty);
                newRefCvty.AddChildId(newWatCvty);

                eoi.CreateModels.Add(newEnt);
                eoi.CreateSchemCvties.Add(newWatCvty);
                eoi.CreateFigures.Add(new Pair<IFigure, string>(newFig, MfgLayerCategory.WHPA.ToString()));
                eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(refCvty, newRefCvty));

                // The one text creator is reused, so its target connectivity, bound box and
                // attribute are reassigned before each CreateActions call.
                mc._schm = newWatCvty;
                mc._bnd = newFig.FitBox;
                mc._attr = "Name";
                eoi.TextActions.AddRange(mc.CreateActions(newEnt.Name));
                // Option text is only requested when an option expression exists, while Name text
                // is requested on every pass.
                if (!string.IsNullOrEmpty(newEnt.OptionExpression))
                {
                    mc._attr = "Option";
                    eoi.TextActions.AddRange(mc.CreateActions(newEnt.OptionExpression));
                }
            }
            return eoi;
        }
        /// <summary>
        /// Returns the shift that centres cr horizontally on ur and puts cr's top 5.5 units from
        /// ur's bottom. Example: ur centre X 10 and bottom 20, with cr centre X 4 and top 8, gives
        /// (6, 6.5), after which cr's top is 14.5.
        /// </summary>
        private Vector2D MoveVector(IRectangle2D ur, IRectangle2D cr)
        {
           
            double offY = 3.0 + 2.5;
            Vector2D mv = new Vector2D(ur.CenterX - cr.CenterX, ur.Bottom - cr.Top - offY);
            return mv;
        }
    }
}
