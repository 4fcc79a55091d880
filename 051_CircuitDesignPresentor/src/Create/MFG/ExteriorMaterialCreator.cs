/*
 * Prepares the operation info that attaches a bundle attachment to a line segment. Operate gathers
 * the segment's old connection and an updated copy that lists the attachment as a child. It adds a
 * new connection whose parent is the segment, a copy of the given figure placed on the segment,
 * and a tree-update action. Nothing is executed here; the returned EntityOperationInfo is for the
 * caller.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Action;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Create.MFG
{
    public class ExteriorMaterialCreator : IOperation
    {
        #region -- fields ---
        private readonly ICircuitDesign _design;
        private readonly WhpaBundleAttachment _wba;
        private readonly IFigure _wbaf;
        private readonly ILineSegment _segment;
        /// <summary>
        /// Used both to look up the segment's connection and as the parent id of the new
        /// connection.
        /// </summary>
        private readonly string _segmentId;
        #endregion

        public ExteriorMaterialCreator(ICircuitDesign design, WhpaBundleAttachment wba, IFigure wbaf, ILineSegment segment, string segmentId)
        {
            this._design = design;
            this._wba = wba;
            this._wbaf = wbaf;
            this._segment = segment;
            this._segmentId = segmentId;
        }

        public EntityOperationInfo Operate()
        {
            EntityOperationInfo eoi = new EntityOperationInfo();

            SchmConn oldSchm = FindQueries.Schm(_design, _segmentId);
            // oldSchm is left unchanged and paired with the updated copy in the update list.
            SchmConn segmentSchm = UpdateSegmentSchm(oldSchm);
            // This connection sets Id and ParentId; the segment's child list also records the
            // link.
            SchmConn exteriorConn = CreateExteriorSchm();

            IFigure exteriorF = CreateExteriorViewItem();

            var updateAction = new UpdateTreeAction(_design, true, false, false);

            eoi.CreateModels.Add(_wba);
            eoi.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(oldSchm, segmentSchm));
            eoi.CreateSchemCvties.Add(exteriorConn);
            eoi.CreateFigures.Add(new Lemonade.Pair<IFigure, string>(exteriorF, MfgLayerCategory.Item11.ToString()));
            eoi.AddedObjectTreeNodeActions.Add(updateAction);
            
            return eoi;
        }

        private SchmConn CreateExteriorSchm()
        {
            SchmConn conn = new SchmConn
            {
                Id = _wba.Id,
                ParentId = _segmentId
            };

            return conn;
        }

        private SchmConn UpdateSegmentSchm(SchmConn oldSchm)
        {
            var newSchm = new SchmConn(oldSchm);
            // The attachment id is added with an empty value to the copy's child list.
            newSchm.ChildIds.Add(_wba.Id, "");

            return newSchm;
        }

        private IFigure CreateExteriorViewItem()
        {
            string categoryNo = MfgLayerCategory.Item11.ToString();

            IFigure newWbaF = _wbaf.Copy();
            newWbaF.UniqueName = _wba.Id;
            // The figure's category comes from the attachment's Type rather than a fixed
            // EntityType.
            newWbaF.Category = _wba.Type;

            IRectangle2D fitbox = newWbaF.FitBox;
            double refX = _segment.CenterX;
            double refY = _segment.CenterY;

            // Centres the figure on the segment horizontally and shifts it vertically by an extra
            // half height; for example, segment centre (30,40), figure centre (0,0) and half
            // height 2 give (30,38), so one horizontal fit-box edge lies on the segment's centre
            // line.
            Vector2D vec = new Vector2D(refX - fitbox.CenterX, refY - fitbox.CenterY - fitbox.HalfHeight);

            newWbaF.Move(vec);

            return newWbaF;
        }
    }
}
