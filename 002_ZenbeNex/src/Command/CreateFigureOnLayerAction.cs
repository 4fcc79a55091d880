/*
 * Makes adding a figure to a layer an undoable step by delegating to one BaseLayerFigureAction
 * built in the constructor: execute calls its AddFigure and undo calls its DeleteFigure.
 */
using GuiLabs.Undo;

using L = Lemonade.Utility.Logger;
using ZenbeNex.Controller;
// using Lemonade.Utility.Logger; (no file declares this namespace)

namespace ZenbeNex.Command
{
    /// <summary>
    /// 図形描画レイヤーとともに行う図形の生成アクションを定義する。
    /// 通常の描画レイヤーに対して図形を生成をおこなう場合は、こちらを使用する。
    /// フィルターやコラボレーション情報配置図など特別なレイヤーに図形の生成を行う場合は
    /// rCadPresenter.AddFigure を使うこと。
    /// </summary>
    public class CreateFigureOnLayerAction : AbstractAction
    {
        private readonly BaseLayerFigureAction m_action;

        // Constructors
        public CreateFigureOnLayerAction(IFigure figure, ILayer layer, ISelectionService selSvc)
        {
            Name = "CreateFigureAction";
            // The helper keeps the figure, layer and selection service, so every redo works on the
            // same figure instance.
            m_action = new BaseLayerFigureAction(figure, layer, selSvc);
        }

        protected override void ExecuteCore()
        {
            m_action.AddFigure();
        }

        protected override void UnExecuteCore()
        {
            m_action.DeleteFigure();
        }
    }
}
