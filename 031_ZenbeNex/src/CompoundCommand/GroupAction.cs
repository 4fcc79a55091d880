/*
 * Groups selected figures into one CompoundFigure as a single undoable transaction. Actions()
 * checks the execution policy and the figure count, builds the compound, and returns one delete
 * step per member followed by one create step for the compound. Each step uses the given layer
 * when one is set and otherwise the selection service's figure container. Run() restores the
 * members' dash styles, records the steps inside one Transaction so they undo together, then
 * redraws the view. ResultObject exposes the compound once Actions() has passed its checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GuiLabs.Undo;

using ZenbeNex.Command;
using Lemonade.Core;

namespace ZenbeNex.CompoundCommand
{
	public class GroupAction : BaseCompoundAction, IActionRunner
	{
        private readonly IPolicy m_executionPolicy;
        private readonly IList<IFigure> m_selectionFigures;
        private readonly ILayer m_srcLayer;
        private readonly ILayer m_dstLayer;
        /// <summary>
        /// Stays null until Actions() passes CanRunnable and builds the compound.
        /// </summary>
        private object m_resultObj;

        public GroupAction(ICadPresentor presentor, ILayer srcLyr, ILayer dstLyr, IPolicy executionPolicy, IEnumerable<IFigure> selectionFigures)
            : this(presentor.View, presentor.SelectionService, executionPolicy, selectionFigures)
        {
            // The two layers act independently: a null source deletes members from the figure
            // container, and a null destination creates the compound there. Only this constructor
            // sets them.
            m_srcLayer = srcLyr;
            m_dstLayer = dstLyr;
        }

		public GroupAction(ICadPresentor presentor, IPolicy executionPolicy, IEnumerable<IFigure> selectionFigures)
            : this(presentor.View, presentor.SelectionService, executionPolicy, selectionFigures)
        {
        }
		public GroupAction(View.IView cadView, Controller.ISelectionService selSvc, IPolicy executionPolicy, IEnumerable<IFigure> selectionFigures)
			: base(cadView, selSvc)
		{
            m_executionPolicy = executionPolicy;
            // The sequence is enumerated once into a private list, so later changes to the
            // caller's collection do not alter what gets grouped.
            m_selectionFigures = new List<IFigure>(selectionFigures);
		}

		#region IActionRunner members
		public bool Run()
		{
            foreach (var f in m_selectionFigures)
            {
                m_selectionService.BackToOriginDashStyle(f);
            }
            var am = m_selectionService.FigureContainer.ActionManager;
            var actions = Actions();
            // An empty list means CanRunnable failed: nothing is recorded, there is no redraw, and
            // ErrorMessage holds the reason. Dash styles have already been restored by then.
            if (actions.Count > 0)
            {
                // The steps recorded between creation and disposal of the transaction form one
                // unit in the action manager.
                using (var tr = Transaction.Create(am))
                {
                    foreach (var a in actions)
                    {
                        am.RecordAction(a);
                    }
                }

                m_cadView.RenderAll(true);
                return true;
            }
            return false;
		}

		public override List<AbstractAction> Actions()
		{
			if (!CanRunnable()) return new List<AbstractAction>();

            // The compound gets its own copy of the list rather than the field itself.
            var cp = new CompoundFigure(new List<IFigure>(m_selectionFigures));
            m_resultObj = cp;
            // A non-empty SetId overrides the compound's UniqueName.
            if (!string.IsNullOrEmpty(this.SetId)) cp.UniqueName = this.SetId;
            var fc = m_selectionService.FigureContainer;
            var acts = new List<AbstractAction>();
            foreach (var f in m_selectionFigures)
            {
                if (m_srcLayer != null)
                {
                    var fa = new DeleteFigureOnLayerAction(f, m_srcLayer, m_selectionService);
                    acts.Add(fa);
                }
                else
                {
                    var fa = new DeleteFigureAction(f, fc, m_selectionService);
                    acts.Add(fa);
                }
            }

            // The create step is added after every delete step, so the members leave their source
            // before the compound is added.
            if (m_dstLayer != null)
            {
                var cfa = new CreateFigureOnLayerAction(cp, m_dstLayer, m_selectionService);
                acts.Add(cfa);
            }
            else
            {
                var cfa = new CreateFigureAction(cp, fc, m_selectionService);
                acts.Add(cfa);
            }
            return acts;
		}

		public string ErrorMessage
		{
			get;
			private set;
		}

        public string SetId
        {
            get;
            set;
        }

        public object ResultObject
        {
            get { return m_resultObj; }
        }
		#endregion

		#region private methods
		private bool CanRunnable()
		{
            // A null policy skips this check.
            if (m_executionPolicy != null)
            {
                if (!m_executionPolicy.CanDo())
                {
                    this.ErrorMessage = "Can't satisfy execution policy.";
                    return false;
                }
            }
			// With MIN_MULTI_ITEM at 1, only an empty selection fails here; a single figure is
			// accepted.
			if (m_selectionFigures.Count < MIN_MULTI_ITEM)
			{
                this.ErrorMessage = "Minimum figure objects are more than 2!";
				return false;
			}
			return true;
		}
		#endregion
	}
}
