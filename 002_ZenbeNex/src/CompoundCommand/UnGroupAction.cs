using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex.CompoundCommand;
using ZenbeNex.Controller;
// using ZenbeNex.Controller.Selection; (no file declares this namespace)
using Lemonade.Core;
using ZenbeNex.View;
// using ZenbeNex.Ann; (no file declares this namespace)
// using Lemonade.Geometry.Primitive2D; (no file declares this namespace)
using WW;
using WW.Cad.Base;
using WW.Cad.Drawing;
using WW.Cad.Drawing.GDI;
using WW.Cad.Exceptions;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Drawing;
using WW.GDI;
using WW.Math;
using WW.Math.Geometry;
using Lemonade.Mathmatics;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using WW.Cad.Model.Objects;

namespace ZenbeNex.CompoundCommand
{
    public class UnGroupAction : BaseCompoundAction, IActionRunner
    {
        private readonly IFigure m_figure;

        public UnGroupAction(IView cadView, ISelectionService selSvc, IFigure groupFigure)
            : base(cadView, selSvc)
        {
            m_figure = groupFigure;
        }

        public bool Run()
        {
            // Both early returns set ErrorMessage and record nothing.
            if (m_figure == null)
            {
                ErrorMessage = "Not exist figure";
                return false;
            }

            var gFigure =  m_figure as CompoundFigure;
            if (gFigure == null)
            {
                ErrorMessage = "Selected figure is not a group";
                return false;
            }

            m_selectionService.BackToOriginDashStyle(m_figure); // 변경된 선타입을 원복

            // The loops inside and after the transaction walk this separate copy, so they see the
            // same members whatever the recorded actions do to the group.
            var figures = new List<IFigure>(gFigure.Figures); // 컴파운드 피겨 내부의 도형들을 전부 새로운 그룹 목록으로 복사

            IFigureContainer fctn = m_selectionService.FigureContainer;
            ActionManager actMan = m_selectionService.FigureContainer.ActionManager;

            // Every action recorded inside this transaction becomes one undo step, so a single
            // undo reverts both the member creations and the group deletion.
            using (Transaction.Create(actMan)) // Transcation Start
            {
                foreach (IFigure pk in figures)
                {
                    IFigure figure = pk;

                    // 도형 리스트의 도형 원복을 위한 Redo 액션 생성 및 actionmanager를 통한 record
                    var createFigureAction = new CreateFigureAction(figure, fctn, m_selectionService, -1);
                    actMan.RecordAction(createFigureAction);
                }

                // 도형을 화면에서 숨기는 역할도 하고 도형 리스트의 도형 원복을 위한 Undo 액션 생성 및 actionmanager를 통한 record
                var deleteFigureAction = new DeleteFigureAction(gFigure, fctn, m_selectionService, -1);
                actMan.RecordAction(deleteFigureAction);

            } // Transaction End

            // This runs after the transaction has closed, so showing the members is not part of
            // the undoable step.
            foreach (IFigure pk in figures)
            {
                m_cadView.AddVisibleFigure(pk, 0);
            }

            m_cadView.RenderAll(true);

            return true;
        }

        /// <summary>
        /// Always returns an empty list; Run records its actions directly.
        /// </summary>
        public override List<AbstractAction> Actions()
        {
            return new List<AbstractAction>();
        }

        public string ErrorMessage { get; private set; }

        public object ResultObject { get { return null; } }
    }
}
