/*
 * Builds the undoable steps that remove one annotation figure. The figure is taken off the
 * annotation layer, and the one-to-one relation keyed by the figure's unique name is dropped. The
 * figure is resolved once, at construction, and each read of ExecutionItems builds a new list from
 * it.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using Lemonade.Core;

namespace WiringSystem.Presentor.CompositeAction.DeleteAction {
    public class AnnotationDeletion : CompositeAction {
        private IFigure m_figure;
        /// <summary>
        /// Chains to the name-based constructor, which looks the name up on the annotation layer.
        /// It then replaces that result with the given figure, so the passed object is used even
        /// when the lookup found nothing.
        /// </summary>
        public AnnotationDeletion(IHarnessDesign design, IFigure figure)
            : this(design, figure.UniqueName) {
            m_design = design;
            m_figure = figure;
        }
        public AnnotationDeletion(IHarnessDesign design, string figureUniqueName)
            : base(design) {
            var lyr = WiringSystem.Presentor.Helper.AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            m_design = design;
            m_figure = lyr.FindFigure(figureUniqueName);
        }
        public override IEnumerable<AbstractAction> ExecutionItems {
            get {
                var executionItems = new List<AbstractAction>();
                DeleteFigure(ref executionItems, m_figure);
                return executionItems;
            }
        }
        private void DeleteFigure(ref List<AbstractAction> executionItems, IFigure figure) {
            // A name not found on the annotation layer leaves m_figure null, and the returned list
            // stays empty.
            if (figure == null) return;
            var selSvc = m_design.Presentor.SelectionService;
            var figContainer = m_design.Presentor.FigureContainer;
            var rc = m_design.RelationContainer;
            var lyr = WiringSystem.Presentor.Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            executionItems.Add(new DeleteFigureOnLayerAction(figure, lyr, selSvc));
            executionItems.Add(new Lemonade.Core.Action.DeleteOneToOneRelation(rc, figure.UniqueName));
        }
    }

}
