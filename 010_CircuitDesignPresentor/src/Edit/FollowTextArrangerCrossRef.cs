using System.Collections.Generic;
using System.ComponentModel.Design;
using ZenbeNex;
using ZenbeNex.Kernel;
// using ZenbeNex.Text; (no file declares this namespace)
// using ZenbeNex.Text.Kernel; (no file declares this namespace)
using LocalizationPackage;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
// using CircuitDesignPresentor.Attributes.Value; (no file declares this namespace)
// using CircuitDesignPresentor.Create.Connectivity; (no file declares this namespace)
// using ZenbeNex.Parameters; (no file declares this namespace)
// using ZenbeNex.Figures.Texts; (no file declares this namespace)
using GuiLabs.Undo;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// Builds undoable actions that reposition off-page cross-reference labels for moved wiring
    /// segments.
    /// </summary>
    public class FollowTextArrangerCrossRef
    {
        private readonly CircuitDesignPackage.Document.ICircuitDesign _diagram;
        private readonly IEnumerable<IFigure> _segments;

        public FollowTextArrangerCrossRef(CircuitDesignPackage.Document.ICircuitDesign diagram, IEnumerable<IFigure> segments)
        {
            _diagram = diagram;
            _segments = segments;
        }

        /// <summary>
        /// Returns the actions without running them; the caller executes or groups them for undo.
        /// An empty list means nothing needed updating.
        /// </summary>
        public List<IAction> Do()
        {
            var schmTexts = AppHelper.GetLayer(_diagram, CircuitLayerCategory.OffpageCrossRefRelationName.ToString());
            var SchmSegments = AppHelper.GetLayer(_diagram, CircuitLayerCategory.Wiring.ToString());

            var actions = new List<IAction>();

            foreach (var segment in _segments)
            {
                var schm = FindQueries.Schm(_diagram, segment);
                // Segments with no matching schm are skipped rather than failing the whole batch.
                if (schm == null) continue;
                
                // off-page일 때 cross reference 다시 그리기
                foreach (var attrId in schm.UsedOffPageSchmAttrIds)
                {
                    var relativeFitBoxWithDir = FindQueries.OffpageFitBoxWithDir(schmTexts, schm, attrId);
                    // An attribute with no fit box on the cross-reference layer gets no label
                    // update.
                    if (relativeFitBoxWithDir == null) continue;

                    var target = new CircuitDesignPresentor.Create.Text.CrossRefTextCreator(_diagram, schm, relativeFitBoxWithDir);
                    // Actions are collected in segment order, then attribute order.
                    actions.AddRange(new List<IAction>(target.UpdateRepositionActions(attrId)));
                }
            }

            return actions;
        }
    }
}
