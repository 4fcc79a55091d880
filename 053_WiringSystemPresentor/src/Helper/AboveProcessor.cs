/*
 * Builds the actions that attach a text figure to a harness design: a one-to-one relation tying
 * the figure to a parent, then placement on the design's annotation layer. Subclasses share the
 * design given at construction. The caller owns the action list and runs it later, while the
 * figure is added to the view at once.
 */
using System.Collections.Generic;
using ZenbeNex;
// using WiringSystem.Model.HarnessModel; (no file declares this namespace)
using ZenbeNex.Command;
using Lemonade.Core;
using Lemonade.Core.Action;
// using WiringSystem.Presentor.Event; (no file declares this namespace)
// using WiringSystem.Model.Line; (no file declares this namespace)
using DevExpress.XtraSplashScreen;
using Microsoft.Win32;

using GuiLabs.Undo;

namespace WiringSystem.Presentor.Helper
{
    public abstract class AboveProcessor
    {
        #region Fields

        IHarnessDesign _design;

        #endregion

        #region Ctor

        public AboveProcessor(IHarnessDesign design)
        {
            _design = design;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Appends actions rather than running them, so relation creation comes before layer
        /// placement when the list runs in order.
        /// </summary>
        public void AddTxtExecutionItems(List<AbstractAction> actions, string parentId, IFigure txtFigure)
        {
            OneToOneRelation ovoLabel = new OneToOneRelation(txtFigure.UniqueName);
            ovoLabel.ParentRelationId = parentId;

            actions.Add(new CreateOneToOneRelation(_design.RelationContainer, ovoLabel));

            ILayer layer = AppHelper.GetLayer(_design, HarnessLayerType.Annotation);
            actions.Add(new CreateFigureOnLayerAction(txtFigure, layer, _design.Presentor.SelectionService));

            _design.Presentor.View.AddVisibleFigure(txtFigure, 5);
        }

        #endregion
    }
}
