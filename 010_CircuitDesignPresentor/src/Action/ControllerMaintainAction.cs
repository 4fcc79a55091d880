using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
using System;

namespace CircuitDesignPresentor.Action
{
    /// <summary>
    /// 控制器维护动作
    /// </summary>
    public class ControllerMaintainAction : AbstractAction
    {
        readonly ISelectionService _svc;
        readonly IFigureController _controller;
        readonly IFigure _oldF, _newF;

        readonly string _id;

        readonly ChangeGhostFigureOnControllerAction _cgfa;
        readonly ChangeOrgFigureOnControllerAction _cofa;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="svc">选取服务</param>
        /// <param name="controller">控制器</param>
        /// <param name="oldF">原始图形</param>
        /// <param name="newF">新图形</param>
        public ControllerMaintainAction(ISelectionService svc, IFigureController controller, IFigure oldF, IFigure newF)
        {
            _svc = svc;
            _controller = controller;
            _oldF = oldF;
            _newF = newF;
            _id = _oldF.UniqueName;

            // The ghost is a copy given the old name, so dragging it does not change the new
            // figure and it stays under the same key.
            IFigure ghostFigure = newF.Copy();
            ghostFigure.UniqueName = oldF.UniqueName;

            _cgfa = new ChangeGhostFigureOnControllerAction(controller, ghostFigure);
            _cofa = new ChangeOrgFigureOnControllerAction(controller, newF);
        }

        /// <summary>
        /// 执行操作
        /// </summary>
        protected override void ExecuteCore()
        {
            _cgfa.Execute();
            // The ghost is swapped before the original figure, and undo keeps the same order.
            _cofa.Execute();

            // The controller is registered again only when it was active, so an inactive
            // controller is never added to the maps.
            if (CanActivateController)
            {
                _controller.Update();

                // The key check keeps an existing controller entry in place instead of letting Add
                // throw on a duplicate; the figure entry under this id is set to the new figure.
                if (!_svc.FigureControllers.ContainsKey(_id))
                    _svc.FigureControllers.Add(_id, _controller);

                _svc.SelectionFigures[_id] = _newF;
            }
        }

        /// <summary>
        /// 撤销操作
        /// </summary>
        protected override void UnExecuteCore()
        {
            _cgfa.UnExecute();
            _cofa.UnExecute();

            if (CanActivateController)
            {
                _controller.Update();

                if (!_svc.FigureControllers.ContainsKey(_id))
                    _svc.FigureControllers.Add(_id, _controller);

                _svc.SelectionFigures[_id] = _oldF;
            }
        }

        /// <summary>
        /// 获取或设置控制器能否可激活
        /// </summary>
        public bool CanActivateController { get; set; }
    }
}
