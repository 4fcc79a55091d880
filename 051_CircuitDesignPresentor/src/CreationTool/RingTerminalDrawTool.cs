/*
 * Shows a ghost of a ring or ultrasonic terminal that follows the cursor. The first mouse move
 * builds the ghost figures for the chosen entity type at the snap point. Later moves shift them so
 * that the pivot circle lands on the new snap point, and the R key turns them 90 degrees about
 * that circle. The pivot is taken from the last ghost figure when that figure is a circle, so the
 * order of the helper's list matters. Redraw paints the guide note on every call and paints the
 * ghost once it exists.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// リング端子・超音波端子を配置するためのコントローラクラスです
    /// </summary>
    public class RingTerminalDrawTool : CreateHarnessTool, IController
    {
        #region Public
        /// <summary>
        /// コンストラクタです
        /// </summary>
        /// <param name="design">図面データ</param>
        /// <param name="et">作成対象の部品タイプを定義した列挙子</param>
        public RingTerminalDrawTool(CircuitDesignPackage.Document.ICircuitDesign design, CircuitDesignPackage.EntityType et) :
            base(design)
        {
            _et = et;

            // The guide note is built once here from the project settings, and Redraw draws it on
            // every call.
            _ngs = CircuitDesignPresentor.Edit.NoteCreator.CreateRingTerminal(_design.Project.Setting);

        }

        /// <summary>
        /// キーダウン時に処理を行います
        /// </summary>
        /// <param name="e">キーイベントパラメータ</param>
        public void OnKeyDown(KeyEventArgs e)
        {
            // R rotates and redraws at once, without waiting for a mouse move; before the first
            // move there is no ghost, so Rotation returns without change.
            if (e.KeyCode == Keys.R)
            {
                Rotation();
                _design.Presentor.View.UpdateDynamicView();
            }
        }

        /// <summary> 
        /// マウスダブルクリック時に処理を行います 
        /// </summary>
        /// <param name="e">マウスイベントパラメータ</param>
        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        /// <summary>
        /// マウスダウン時に処理を行います
        /// </summary>
        /// <param name="e">マウスイベントパラメータ</param>
        public void OnMouseDown(MouseEventArgs e)
        {

        }

        /// <summary>
        /// マウスムーブ時に処理を行います
        /// </summary>
        /// <param name="e">マウスイベントパラメータ</param>
        public void OnMouseMove(MouseEventArgs e)
        {
            MovingCheck(e.Location);
            _design.Presentor.View.UpdateDynamicView();
        }

        /// <summary>
        /// マウスアップ時に処理を行います
        /// </summary>
        /// <param name="e">マウスイベントパラメータ</param>
        public void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// 再描画イベントメソッドです
        /// </summary>
        /// <param name="graphics">グラフィックインスタンス</param>
        public void Redraw(Graphics graphics)
        {
            //ビューが更新されても、キャンバス上に表示させ続けるグラフィック
            CircuitDesignPresentor.Edit.EditHelper.DrawNoteGraphics(graphics, _ngs);

            //ビューが更新されたら消える
            if (_ghostFigs != null)
            {
                foreach (IFigure fig in _ghostFigs)
                {
                    // Ghost figures are drawn with the pen, brush and view held by the base tool.
                    fig.HighlightDraw(graphics, CadView, _drawPen, _brush);
                }
            }
        }
        /// <summary>
        /// アップデートイベントメソッドです
        /// </summary>
        public void Update()
        {
        }
        #endregion

        #region private
        private CircuitDesignPackage.EntityType _et;
        /// <summary>
        /// Null until the first mouse move; an entity type other than the two handled in
        /// MovingCheck leaves it null, so nothing follows the cursor.
        /// </summary>
        private List<IFigure> _ghostFigs;//設置想定フィギュアの情報

        private List<CircuitDesignPresentor.Edit.NoteGraphics> _ngs;

        /// <summary>
        /// FigureGhostの座標を移動して、カーソルの移動感を出します
        /// </summary>
        /// <param name="mouseLocation">マウス位置座標</param>
        private void MovingCheck(Point mouseLocation)
        {
            //吸着ポイントの取得
            PointD snapPoint = new PointD(0, 0);
            SetSnapPoint(mouseLocation, ref snapPoint);

            //フィギュアの移動
            if (_ghostFigs != null)
            {
                // The offset runs from the current pivot to the snap point, so moves are relative:
                // pivot (10,5) and snap (12,5) give (2,0), and a second call at the same snap
                // gives (0,0).
                PointD pivot = PivotPoint();
                Vector2D mv = new Vector2D(snapPoint.X - pivot.X, snapPoint.Y - pivot.Y);
                foreach (IFigure fig in _ghostFigs)
                {
                    // Each existing figure is passed to Move; the list itself is not rebuilt.
                    fig.Move(mv);
                }
            }
            else
            {
                // The ghost is created only once, at the first snap point; after that the branch
                // above handles every move.
                if (_et == CircuitDesignPackage.EntityType.Schm_RingTerminalScrew)
                    _ghostFigs = Helper.GeometryHelper.ConvertRingTerminalFigure(_design, snapPoint);

                if (_et == CircuitDesignPackage.EntityType.Schm_UltraSonicTerminal)
                    _ghostFigs = Helper.GeometryHelper.ConvertUltraSonicFigure(_design, snapPoint);

            }
        }

        /// <summary>
        /// Ghost図形を回転させます
        /// (中心点はピボットになっている円から取る)
        /// </summary>
        private void Rotation()
        {
            if (_ghostFigs == null) return;

            //現在地取得
            PointD pivot = PivotPoint();

            //移動先の図形を作成
            List<IFigure> ghostFigs = new List<IFigure>();
            foreach (IFigure f in _ghostFigs)
            {
                // RotateAt gives figures that replace the list, all turned about the same pivot,
                // so the pivot circle's centre stays put; four presses add up to a full turn.
                ghostFigs.Add(f.RotateAt(90, pivot));
            }
            _ghostFigs = ghostFigs;
        }

        /// <summary>
        /// 中心に配置されている円を取得します
        /// </summary>
        /// <returns>中心点座標</returns>
        private PointD PivotPoint()
        {
            PointD pivot = new PointD(0, 0);
            // Falls back to (0,0) when the list is null, empty or ends in a non-circle, and
            // MovingCheck then moves the figures by the snap point's full coordinates.
            if (_ghostFigs == null) return pivot;
            if (_ghostFigs.Count == 0) return pivot;

            IFigure fi = _ghostFigs.Last();
            ICircle cir = fi as ICircle;
            if (cir == null) return pivot;

            pivot = new PointD(cir.CenterX, cir.CenterY);

            return pivot;
        }
        #endregion
    }
}
