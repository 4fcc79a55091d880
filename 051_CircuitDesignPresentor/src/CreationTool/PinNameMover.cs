/*
 * Moves a figure so that it follows the mouse in drawing coordinates. Init shifts the figure to
 * the view's initial CAD point and seeds both saved locations of a SimpleMoveOffset there. Each
 * later Move converts the cursor to CAD space and moves the figure by the offset the calculator
 * reports between the new point and the previously saved one. Init or the Figure setter must
 * supply the figure before Move is called.
 */
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Drawing;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// ピンの付箋を修正するためのTool
    /// </summary>
    public class PinNameMover : IFigureMover
    {
        /// <summary>
        /// ペーストするクラスを定義する
        /// </summary>
        /// <param name="design"></param>
        public PinNameMover(ICircuitDesign design)
        {
            _design = design;
            _cadView = design.Presentor.View;
            _offsetCalc = new SimpleMoveOffset();

            _movePoint = ViewUtil.GetInitialCadCoord(_cadView);
        }

        /// <summary>
        /// ペーストの初期化
        /// </summary>
        /// <param name="fig"></param>
        public void Init(IFigure fig)
        {
            _fig = fig;
            // The figure is moved by the vector from the origin to the initial point, not placed
            // at that point, so its own position adds to the vector.
            Vector2D v = new Vector2D(_movePoint.X, _movePoint.Y);
            _fig.Move(v);

            // 初期化
            _offsetCalc.SaveCurrentLocation(_movePoint.X, _movePoint.Y);
            // Current and old locations start equal, so the first Move measures from the initial
            // point.
            _offsetCalc.SaveOldLocation(_movePoint.X, _movePoint.Y);
        }

        /// <summary>
        /// マウスの位置からフィギュアをペースト
        /// </summary>
        /// <param name="mouseLocation"></param>
        public void Move(Point mouseLocation)
        {
            ViewUtil.ConvertToCadCoord(_cadView, mouseLocation, ref _movePoint);

            // 図面座標を取得
            _offsetCalc.SaveCurrentLocation(_movePoint.X, _movePoint.Y);
            // フィギュアを移動ベクトルに従って移動させる
            Vector2D v = _offsetCalc.GetMoveOffsetVector;
            _fig.Move(v);

            // Current is saved again and copied to old, so the next call measures from where the
            // figure now is.
            _offsetCalc.SaveCurrentLocation(_movePoint.X, _movePoint.Y);
            // 移動した場所を過去の移動場所として保存
            _offsetCalc.SaveOldLocation(_movePoint.X, _movePoint.Y);
        }

        /// <summary>
        /// 移動対象のフィギュアを返す
        /// </summary>
        public IFigure Figure { get { return _fig; } set { _fig = value; } }
        /// <summary>
        /// 移動先の座標を返す
        /// </summary>
        public PointD MovePoint { get { return _movePoint; } }
        private IView _cadView;
        private ICircuitDesign _design;
        private SimpleMoveOffset _offsetCalc;
        private PointD _movePoint;
        private IFigure _fig;
    }
}
