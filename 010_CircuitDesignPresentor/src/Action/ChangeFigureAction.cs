/*
 * Replaces one figure with another as an undoable action, either on a layer or in a figure
 * container. The constructor gives the new figure the old one's unique name and category, so
 * lookups keyed by that name find the new figure. Execute deletes the old figure and adds the new
 * one, and undo does the reverse. Both then run the optional ControllerMaintainAction or drop the
 * cached controller for the id, and point an existing selection entry at the figure now in place.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using System;

namespace CircuitDesignPresentor.Action
{
    /// <summary>
    /// 更换图形动作
    /// </summary>
    public class ChangeFigureAction : AbstractAction
    {
        /// <summary>
        /// Layer pair, built when a layer is given; otherwise _oldA and _newA are built from the
        /// container. Execute and undo test one member of a pair and then use both of its members.
        /// </summary>
        BaseLayerFigureAction _oldBaseAction;
        BaseLayerFigureAction _newBaseAction;
        BaseFigureAction _oldA;
        BaseFigureAction _newA;

        IFigure _orgFigure;
        IFigure _newFigure;

        readonly ISelectionService _selSvc;
        /// <summary>
        /// The unique name shared by both figures, used as the key into the selection and
        /// controller tables.
        /// </summary>
        readonly string _id;
        bool _existController;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="originFigure">原始图形</param>
        /// <param name="newFigure">新图形</param>
        /// <param name="lyr">图层</param>
        /// <param name="selSvc">选取服务</param>
        /// <param name="fc">图形容器</param>
        public ChangeFigureAction(IFigure originFigure, IFigure newFigure,
            ILayer lyr, ISelectionService selSvc, IFigureContainer fc = null)
        {
            _selSvc = selSvc;
            _id = originFigure.UniqueName;

            // The new figure is renamed before the sub-actions are built, so it is added under the
            // same name the old figure is removed from.
            newFigure.UniqueName = originFigure.UniqueName;
            newFigure.Category = originFigure.Category;
            _orgFigure = originFigure;
            _newFigure = newFigure;
            if (lyr != null)
                _oldBaseAction = new BaseLayerFigureAction(originFigure, lyr, selSvc);
            else
                _oldA = new BaseFigureAction(originFigure, fc, selSvc, true);
            if (lyr != null)
                _newBaseAction = new BaseLayerFigureAction(newFigure, lyr, selSvc);
            else
                _newA = new BaseFigureAction(newFigure, fc, selSvc, true);
        }

        /// <summary>
        /// 获取原始图形对象
        /// </summary>
        public IFigure OldFigure
        {
            get
            {
                return _orgFigure;
            }
        }

        /// <summary>
        /// 获取新图形对象
        /// </summary>
        public IFigure NewFigure
        {
            get
            {
                return _newFigure;
            }
        }

        /// <summary>
        /// 执行操作
        /// </summary>
        protected override void ExecuteCore()
        {
            // This reads whether a controller is active for the id before the swap. The value is
            // passed on as CanActivateController and decides whether the dash style is reapplied.
            _existController = _selSvc.FigureControllers.ContainsKey(_id);

            if (_oldBaseAction != null)
            {
                _oldBaseAction.DeleteFigure();
                _newBaseAction.AddFigure();
            }
            if (_oldA != null)
            {
                _oldA.DeleteFigure();
                _newA.AddFigure();
            }

            if (ControllerMaintainAction != null)
            {
                ControllerMaintainAction.CanActivateController = _existController;
                ControllerMaintainAction.Execute();
            }
            else
            {
                _selSvc.FigureControllerFactory.RemoveControllerInCache(_id);
            }

            // Only an existing selection entry is changed to point at the new figure; an
            // unselected figure does not become selected.
            if (_selSvc.SelectionFigures.ContainsKey(_id))
                _selSvc.SelectionFigures[_id] = _newFigure;

            if (_existController)
                _selSvc.SetSelectionDashStyle(_newFigure);
        }

        /// <summary>
        /// 撤销操作
        /// </summary>
        protected override void UnExecuteCore()
        {
            // The value is read again on undo because the selection may have changed since Execute
            // ran.
            _existController = _selSvc.FigureControllers.ContainsKey(_id);

            if (_newBaseAction != null)
            {
                _newBaseAction.DeleteFigure();
                _oldBaseAction.AddFigure();
            }
            if (_newA != null)
            {
                _newA.DeleteFigure();
                _oldA.AddFigure();
            }

            if (ControllerMaintainAction != null)
            {
                ControllerMaintainAction.CanActivateController = _existController;
                ControllerMaintainAction.UnExecute();
            }
            else
            {
                _selSvc.FigureControllerFactory.RemoveControllerInCache(_id);
            }

            if (_selSvc.SelectionFigures.ContainsKey(_id))
                _selSvc.SelectionFigures[_id] = _orgFigure;

            if (_existController)
                _selSvc.SetSelectionDashStyle(_orgFigure);
        }

        /// <summary>
        /// 获取或设置控制器维护动作
        /// </summary>
        public ControllerMaintainAction ControllerMaintainAction { get; set; }
    }
}
