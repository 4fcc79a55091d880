/*
 * Builds, without applying it, the record needed to attach a bundle attachment entity to a
 * segment. Operate collects four things into one EntityOperationInfo: the entity model, a new
 * scheme that names the segment as its parent, a copy of the segment scheme with the attachment
 * added as a child, and a copy of the attachment figure moved onto the segment on the Temp layer.
 * It also queues a tree refresh action. The original segment scheme and its updated copy are
 * listed together as an update pair.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Action;
// using CircuitDesignPresentor.Convert; (no file declares this namespace)
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Create.MFG
{
    public class ExteriorMaterialCreator : IOperation
    {
        #region Fields

        /// <summary>
        /// Operate dereferences _wba, _wbaf and _segment directly, so all three must be set when it
        /// runs.
        /// </summary>
        private readonly ICircuitDesign _design;
        private readonly WhpaBundleAttachment _wba;
        private readonly IFigure _wbaf;
        private readonly ILineSegment _segment;
        private readonly string _segmentId;

        #endregion Fields

        #region Constructors and Destructors

        public ExteriorMaterialCreator(ICircuitDesign design, WhpaBundleAttachment wba,
            IFigure wbaf, ILineSegment segment, string segmentId)
        {
            _design = design;
            _wba = wba;
            _wbaf = wbaf;
            _segment = segment;
            _segmentId = segmentId;
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        public EntityOperationInfo Operate()
        {
            //Create
            EntityOperationInfo info = new EntityOperationInfo();

            // The scheme found by the segment id stays untouched as the first item of the update
            // pair, and UpdateSegmentSchm works on a copy of it.
            SchmConn segmentSchm = FindQueries.Schm(_design, _segmentId);
            SchmConn newSegmentSchm = UpdateSegmentSchm(segmentSchm);

            // This scheme carries the id and the segment as ParentId. The segment also lists it
            // as a child entry in the updated segment scheme.
            SchmConn wbaSchm = CreateExteriorSchm();
            IFigure wbaItem = CreateExteriorViewItem();

            UpdateTreeAction uta = new UpdateTreeAction(_design, true, false, false);

            //Add
            info.CreateModels.Add(_wba);
            info.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(segmentSchm, newSegmentSchm));
            info.CreateSchemCvties.Add(wbaSchm);
            // The figure, the new scheme and the model all carry _wba.Id, which links the three
            // records.
            info.CreateFigures.Add(
                new Pair<IFigure, string>(wbaItem, MfgLayerCategory.Temp.ToString()));
            info.AddedObjectTreeNodeActions.Add(uta);

            //Return
            return info;
        }

        #endregion Public Methods and Operators

        #region Methods

        private SchmConn CreateExteriorSchm()
        {
            SchmConn schm = new SchmConn()
            {
                Id = _wba.Id,
                ParentId = _segmentId //SegmentSchm Id!
            };
            return schm;
        }

        private SchmConn UpdateSegmentSchm(SchmConn oldSchm)
        {
            // The copy keeps the original scheme intact, so the update pair holds distinct before
            // and after states.
            SchmConn newSchm = new SchmConn(oldSchm);
            // The child entry maps the attachment id to an empty string.
            newSchm.ChildIds.Add(_wba.Id, "");
            return newSchm;
        }

        private IFigure CreateExteriorViewItem()
        {
            //Arrangement
            string layerName = MfgLayerCategory.Temp.ToString();

            //Model, Schm
            IFigure newWbaFigure = _wbaf.Copy();
            // The figure takes the entity id as its name, which is how the scheme's Id and the
            // figure line up.
            newWbaFigure.UniqueName = _wba.Id;
            newWbaFigure.Category = _wba.Type;

            //Arrangement
            IRectangle2D nWb = newWbaFigure.FitBox;
            double dx = _segment.CenterX;
            double dy = _segment.CenterY;
            // The fit box is centred on the segment centre in x and shifted half its height off it
            // in y. For example, a segment centre of (10,5) with a box centre of (2,1) and
            // HalfHeight 0.5 gives a vector of (8,3.5), so the box lands centred at (10,4.5) and
            // spans y 4 to 5.
            Vector2D vec = new Vector2D(dx - nWb.CenterX, dy - nWb.CenterY - nWb.HalfHeight);
            newWbaFigure.Move(vec);

            return newWbaFigure;
        }

        #endregion Methods
    }
}
