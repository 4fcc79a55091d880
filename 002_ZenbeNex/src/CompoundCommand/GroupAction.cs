/*
 * Groups a selection of figures into one compound figure as an undoable step. Actions builds the
 * step list: one delete per selected figure, then one create for a new CompoundFigure holding
 * them. Each step goes to the given layer, or to the selection service's figure container when no
 * layer was passed. Run restores each figure's dash style, records the steps in one transaction on
 * the container's action manager and re-renders the view.
 */
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Core;
using System;
using System.Collections.Generic;
using Lemonade;

namespace ZenbeNex.CompoundCommand
{
	public class GroupAction : BaseCompoundAction, IActionRunner
	{
		private readonly IPolicy m_executionPolicy;
		private readonly IList<IFigure> m_selectionFigures;
		private readonly ILayer m_srcLayer;
		private readonly ILayer m_dstLayer;
		/// <summary>
		/// Action이 실행된 후 그룹핑 들어간 figure
		/// </summary>
		private object m_resultObj;
		private string m_errorMessage;
		private string m_setId;

		/// <summary>
		/// Only this constructor sets the layers; with the others, both stay null and Actions uses
		/// the figure container.
		/// </summary>
		public GroupAction(ICadPresentor presentor, ILayer srcLyr, ILayer dstLyr, IPolicy executionPolicy, IEnumerable<IFigure> selectionFigures)
			: this(presentor.View, presentor.SelectionService, executionPolicy, selectionFigures)
		{
			m_srcLayer = srcLyr;
			m_dstLayer = dstLyr;
		}

		public GroupAction(ICadPresentor presentor, IPolicy executionPolicy, IEnumerable<IFigure> selectionFigures)
			: this(presentor.View, presentor.SelectionService, executionPolicy, selectionFigures)
		{
		}

		public GroupAction(IView cadView, ISelectionService selSvc, IPolicy executionPolicy, IEnumerable<IFigure> selectionFigures)
			: base(cadView, selSvc)
		{
			m_executionPolicy = executionPolicy;
			// Copies the sequence, so later changes to the caller's collection do not change what
			// gets grouped.
			m_selectionFigures = new List<IFigure>(selectionFigures);
		}

		public bool Run()
		{
			// This runs before Actions, so dash styles are restored even when nothing is recorded
			// and Run returns false.
			foreach (var figure in m_selectionFigures)
			{
				m_selectionService.BackToOriginDashStyle(figure);
			}

			ActionManager actMgr = m_selectionService.FigureContainer.ActionManager;

			List<AbstractAction> actions = Actions();
			if (actions.Count > 0)
			{
				// The deletes and the create are recorded in one transaction, so they are undone
				// together.
				using (Transaction.Create(actMgr))
				{
					foreach (AbstractAction action in actions)
					{
						actMgr.RecordAction(action);
					}
				}
				m_cadView.RenderAll(true);
				return true;
			}
			return false;
		}

		public override List<AbstractAction> Actions()
		{
			// A failed check returns an empty list, and Run treats that as nothing to do.
			if (!CanRunnable())
				return new List<AbstractAction>();

			CompoundFigure compoundFigure = new CompoundFigure(new List<IFigure>(m_selectionFigures));
			// ResultObject is set whenever the list is built, whether or not Run records it.
			m_resultObj = compoundFigure;
			if (!string.IsNullOrEmpty(SetId))
				compoundFigure.UniqueName = this.SetId;
			IFigureContainer figureCont = m_selectionService.FigureContainer;
			List<AbstractAction> actions = new List<AbstractAction>();

			// selection list를 가져와서 for문으로 하나하나 delete, 
			foreach (IFigure selectionFigure in m_selectionFigures)
			{
				if (m_srcLayer != null)
				{
					DeleteFigureOnLayerAction innerAction = new DeleteFigureOnLayerAction(selectionFigure, m_srcLayer, m_selectionService);
					actions.Add(innerAction);
				}
				else
				{
					DeleteFigureAction innerAction = new DeleteFigureAction(selectionFigure, figureCont, m_selectionService, -1);
					actions.Add(innerAction);
				}
			}

			// The create step comes after every delete.
			if (m_dstLayer != null)
			{
				CreateFigureOnLayerAction innerAction = new CreateFigureOnLayerAction(compoundFigure, m_dstLayer, m_selectionService);
				actions.Add(innerAction);
			}
			else
			{
				CreateFigureAction innerAction = new CreateFigureAction(compoundFigure, figureCont, m_selectionService, -1);
				actions.Add(innerAction);
			}

			return actions;
		}

		public string ErrorMessage { get => m_errorMessage; private set => m_errorMessage = value; }
		public string SetId { get => m_setId; set => m_setId = value; }

		public object ResultObject
		{
			get { return m_resultObj; }
		}

		/// <summary>
		/// The policy is checked first, when one is given. Then an empty selection is rejected.
		/// Each failure sets ErrorMessage and returns at once.
		/// </summary>
		private bool CanRunnable()
		{
			if (m_executionPolicy != null)
			{
				if (!m_executionPolicy.CanDo())
				{
					ErrorMessage = "Can't satisfy execution policy.";
					return false;
				}
			}

			if (m_selectionFigures.Count < 1)
			{
				ErrorMessage = "Minimum figure objects are more than 2!";
				return false;
			}

			return true;
		}
	}
}
