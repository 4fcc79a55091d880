/*
 * Breaks a CompoundFigure back into its member figures. Run() rejects a null or non-compound
 * figure with an ErrorMessage and restores the group's dash style. It then records a delete of the
 * group and a create for each member inside one Transaction, makes each member visible and
 * redraws. Unlike GroupAction, the steps are built inside Run(), and Actions() returns an empty
 * list.
 */
using System.Collections.Generic;

using GuiLabs.Undo;

using ZenbeNex.Command;

using Lemonade.Core;

namespace ZenbeNex.CompoundCommand
{
	public class UnGroupAction : BaseCompoundAction, IActionRunner
	{
        private readonly IFigure m_figure;

		public UnGroupAction(View.IView cadView, Controller.ISelectionService selSvc, IFigure groupFigure)
			: base(cadView, selSvc)
		{
            m_figure = groupFigure;
		}

		#region IActionRunner members
		public bool Run()
		{
			if (m_figure == null)
			{
                this.ErrorMessage = "Not exist figure";
				return false;
			}
            var cpf = m_figure as CompoundFigure;
            if (cpf == null)
            {
                this.ErrorMessage = "Selected figure is not a group";
                return false;
            }

            m_selectionService.BackToOriginDashStyle(m_figure);
            // The members are copied out first, so both loops below walk a fixed list while the
            // group itself is being deleted.
            var fcts = new List<IFigure>(cpf.Figures);
            var fc = m_selectionService.FigureContainer;
            var am = m_selectionService.FigureContainer.ActionManager;
            using (var tr = Transaction.Create(am))
            {
                var facts = new DeleteFigureAction(cpf, fc, m_selectionService);
                am.RecordAction(facts);
                foreach (var f in fcts)
                {
                    var cfa = new CreateFigureAction(f, fc, m_selectionService);
                    am.RecordAction(cfa);
                }
            }
            // Visibility is set by direct view calls after the transaction, not through recorded
            // actions.
            foreach (var f in fcts)
            {
                m_cadView.AddVisibleFigure(f);
            }
            m_cadView.RenderAll(true);
			return true;
		}

		public override List<AbstractAction> Actions()
		{
            var actions = new List<AbstractAction>();
            return actions;
		}

		public string ErrorMessage
		{
			get;
			private set;
		}
		public object ResultObject
		{
			get { return null; }
		}
		#endregion
	}
}
