/*
 * Builds, without executing, the operation info that attaches one part to each of several upper
 * reference figures. For every id in the list it makes a new PartAdditionInfo from the stored one
 * and names and categorises its figure. It moves that figure below the reference figure and
 * creates a child schematic connection under the reference's connection. Name and option text
 * actions come from one shared MFGTextCreator. Operate returns the accumulated EntityOperationInfo
 * for the caller to run, and a null info or an empty id list yields an empty one.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.Text.MFG;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create.MFG
{
    public class EtcPartCreator : IOperation
    {
        #region -- field ------------------------
        private ICircuitDesign _design;
        private PartAdditionInfo _pai;
        private List<string> _upperRefIds;

        /// <summary>
        /// Starts as CONPARTOTHERS, but the constructor overwrites it from the assignment item's
        /// Type.
        /// </summary>
        EntityType _dt = EntityType.CONPARTOTHERS;         //driven EntityType
        #endregion
        #region -- constructors ------------------------
        public EtcPartCreator(ICircuitDesign design, List<string> upperRefIds, PartAdditionInfo pai)
        {
            _design = design;
            _upperRefIds = upperRefIds;
            // Doit later writes this value to DrivenType when the assignment item is a
            // WhpaEtcAttachment.
            _dt = (EntityType)pai.AssignmentItem.Type;
            _pai = pai;
        }
        #endregion
        #region -- public methods ------------------------
        public EntityOperationInfo Operate()
        {
            //부품추가 수행
            EntityOperationInfo eoi = Doit();
            return eoi;
        }
        #endregion
        #region -- private methods------------------------
        private EntityOperationInfo Doit()
        {
            EntityOperationInfo eoi = new EntityOperationInfo();

            if (_pai == null) return eoi;
            if (_upperRefIds == null || _upperRefIds.Count == 0) return eoi;

            int categoryValue = _pai.AssignmentItem.Type;

            CircuitDesignPresentor.CompositeAction.PartAdditionInfo pai;

            MFGTextCreator tc = new MFGTextCreator(_design);

            foreach (string upperRefId in _upperRefIds)
            {
                // A PartAdditionInfo is built from _pai on each pass, and its AssignmentItem and
                // AssignmentFigure serve only the current upper reference id.
                pai = new CircuitDesignPresentor.CompositeAction.PartAdditionInfo(_pai);

                EntityPack ep = pai.AssignmentItem;
                WhpaEtcAttachment wp = ep as WhpaEtcAttachment;
                ep.Type = categoryValue;
                // Items that are not a WhpaEtcAttachment get only their Type set.
                if (wp != null) wp.DrivenType = (int)_dt;

                //schm, figure 
                //info - id / upperId / part info / category
                IFigure vitem = pai.AssignmentFigure;
                // The figure takes the model id as its UniqueName, which the new connection below
                // also uses as its id.
                vitem.UniqueName = pai.AssignmentItem.Id;
                vitem.Category = categoryValue;

                IFigure refF = _design.Presentor.FigureContainer.FindFigure(upperRefId);

                Vector2D v = MoveVector(refF.FitBox, vitem.FitBox);
                vitem.Move(v);

                //base data 체결
                SchmConn partSchm = new SchmConn(vitem.UniqueName, "", ep);
                partSchm.ParentId = upperRefId;
                partSchm.Type = categoryValue;

                SchmConn upperSchm = CircuitDesignPackage.FindQueries.Schm(_design, upperRefId);
                SchmConn newUpperSchm = new SchmConn(upperSchm);
                // Only the copy receives the child, and the unchanged original and the copy are
                // queued as an update pair.
                newUpperSchm.AddChildId(partSchm);

                eoi.CreateModels.Add(ep);
                eoi.CreateSchemCvties.Add(partSchm);

                eoi.CreateFigures.Add(new Pair<IFigure, string>(vitem, MfgLayerCategory.Item11.ToString()));
                eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(upperSchm, newUpperSchm));

                // One text creator is reused for every reference; its fields are reset before each
                // CreateActions call, and _attr switches from "Name" to "Option" between calls.
                tc._schm = partSchm;
                tc._bnd = vitem.FitBox;
                tc._attr = "Name";
                eoi.TextActions.AddRange(tc.CreateActions(ep.Name));

                // Option text is added only when OptionExpression is non-empty.
                if (!string.IsNullOrEmpty(ep.OptionExpression))
                {
                    tc._attr = "Option";
                    eoi.TextActions.AddRange(tc.CreateActions(ep.OptionExpression));
                }
            }

            return eoi;
        }

        /// <summary>
        /// Centres the child horizontally on the reference and puts the child's Top at the
        /// reference's Bottom minus 5.5; for example, reference centreX 50 and bottom 20 with child
        /// centreX 10 and top 8 give (40, 6.5).
        /// </summary>
        private Vector2D MoveVector(IRectangle2D ur, IRectangle2D cr)
        {
            double margin = 5.5;
            Vector2D v = new Vector2D(ur.CenterX - cr.CenterX, ur.Bottom - cr.Top - margin);
            return v;
        }
        #endregion
    }
}
