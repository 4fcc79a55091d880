/*
 * Places a symbol made of the given figures, in one of two modes that S toggles. In fixed-size
 * mode the figures keep their size and are centred on the cursor. They are then shifted so that
 * the first pin sits on a snap point, and one left click places them. In drag mode the first click
 * sets a corner, mouse moves scale copies of the figures to fit the rectangle drawn to the cursor,
 * and a later click places them once the rectangle is large enough. Placement recolours the ghosts
 * for the view background, builds a device from the symbol document or pastes them, and then
 * returns the view to selection mode.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using CircuitDesignPresentor.Edit;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPresentor.ExtendFigure;
using ZenbeNex.Util;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// シンボル作成のためのコントローラクラスです
    /// </summary>
    public class SymbolDrawTool : CreateHarnessTool, IController
    {
        #region Public

        /// <summary>
        /// Both constructors start in fixed-size mode; the shorter one passes no symbol document,
        /// so its placements always go through the paster.
        /// </summary>
        public SymbolDrawTool(ICircuitDesign design, List<IFigure> fs, SymbolDocument symdoc, Dictionary<string, string> unvisibleIds) : base(design)
        {
            // The rectangle starts at zero size, so CanDrawRect fails until a drag sets its
            // corners.
            _rectFig = new RectangleFigure(0, 0, 0, 0);

            _originSymbols = fs;
            // The ghost list is a separate list from fs, so clearing it on S does not empty the
            // caller's list.
            _ghostSymbols = new List<IFigure>(fs);
            _symdoc = symdoc;
            _unvisibleIds = unvisibleIds;

            //最初は固定サイズでフィギュアを配置
            _fixedSizeMode = true;

            _ngs = CircuitDesignPresentor.Edit.NoteCreator.CreateSymbol(_design.Project, _fixedSizeMode);
        }
        /// <summary>
        /// コンストラクタです
        /// 渡されたフィギュアで仮配置をつくります
        /// </summary>
        /// <param name="fs"></param>
        public SymbolDrawTool(ICircuitDesign design, List<IFigure> fs) : this(design, fs, null, null)
        {

        }
        /// <summary>
        /// キーダウン時に処理を行います
        /// </summary>
        /// <param name="e">キーイベントパラメータ</param>
        public void OnKeyDown(KeyEventArgs e)
        {
            //切り替え前の前モード
            bool fixedMode = _fixedSizeMode;

            if (e.KeyCode == Keys.S)
            {
                // Switching in either direction drops the current ghosts and resets the click
                // count, so a half-made rectangle is discarded.
                _ghostSymbols.Clear();
                InitClickCounter();

                //固定サイズの時にモード変更
                if (!fixedMode)//固定化
                {
                    _fixedSizeMode = true;
                    // Entering fixed mode repositions the ghost at the last cursor point straight
                    // away; drag mode shows no ghost until a new rectangle is large enough.
                    FixedSymbol(_endPoint);
                }
                else//ドラッグ
                {
                    _fixedSizeMode = false;
                }

                //メモをアップデート
                _ngs = CircuitDesignPresentor.Edit.NoteCreator.CreateSymbol(_design.Project, _fixedSizeMode);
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
            if (e.Button != MouseButtons.Left) return;

            bool finished = false;

            if (!_fixedSizeMode)
            {
                //固定サイズでないならば

                IncreaseClickCounter();

                // The counter is raised first, so the click that brings it to zero takes the start
                // point and any later click takes the end point.
                SetRectangleFigurePoint(e.Location);

                if (CanSetStartPoint)
                {
                    // The rectangle collapses onto the start point, which keeps CanDrawRect false
                    // until the cursor moves away.
                    _rectFig.X1 = _startPoint.X;
                    _rectFig.Y1 = _startPoint.Y;
                    _rectFig.X2 = _startPoint.X;
                    _rectFig.Y2 = _startPoint.Y;
                }

                if (CanSetEndPoint)
                {
                    // A later click on a rectangle that is too small does not finish; the counter
                    // stays above zero, so the next click tries again with a new end point.
                    if (CanDrawRect())
                    {
                        finished = true;
                    }
                }
            }
            else
            {
                //固定サイズならば

                finished = true;
            }


            if (!finished) return;

            //吸着点の取得
            CPSettingSnapPoint(e.Location);
            // The snap at the click position refreshes the ghosts before the counter is reset,
            // because in drag mode CPSettingSnapPoint updates them only while CanDraw holds.
            InitClickCounter();

            // When creation fails, the tool stays active with the same ghosts.
            if (CreateSymbol())
            {
                //イメージを付加する
                CircuitDesignPresentor.IO.IOHelper.SetImagesForSymbol(_design);
                _design.Presentor.View.RenderAll(true);

                _design.Presentor.View.RestoreSelectionMode();
            }


        }

        /// <summary>
        /// マウスムーブ時に処理を行います
        /// </summary>
        /// <param name="e">マウスイベントパラメータ</param>
        public void OnMouseMove(MouseEventArgs e)
        {
            // Each move refreshes the ghosts for the cursor: they are rescaled in drag mode and
            // re-snapped in fixed mode.
            CPSettingSnapPoint(e.Location);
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

            if (!_fixedSizeMode)
            {
                // In drag mode the ghosts are drawn only while the rectangle passes CanDrawRect,
                // so a drag that is too small shows just the note.
                if (!CanDrawRect()) return;
            }

            foreach (IFigure item in _ghostSymbols)
            {
                item.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _defaultPen, _brush);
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
        /// <summary>
        /// Only the reference is readonly; its corner coordinates are rewritten on every click and
        /// move.
        /// </summary>
        private readonly RectangleFigure _rectFig;
        /// <summary>
        /// Fixed mode moves these source figures directly, and drag mode scales new figures from
        /// them.
        /// </summary>
        private List<IFigure> _originSymbols;
        private List<IFigure> _ghostSymbols; //描写予定の図面オブジェクト
        private CircuitDesignPackage.Document.SymbolDocument _symdoc;
        private Dictionary<string, string> _unvisibleIds;

        //固定サイズか
        private bool _fixedSizeMode;

        //左クリック回数です
        private bool CanSetStartPoint
        {
            get
            {
                // The start corner is taken when the count is exactly zero.
                return _clickCounter == 0;
            }
        }
        private bool CanSetEndPoint
        {
            get
            {
                // The end corner is taken on any click after the start.
                return _clickCounter > 0;
            }
        }

        public override bool CanDraw
        {
            get
            {
                // A negative count means no drag is under way; CPSettingSnapPoint and CanDrawRect
                // then refuse.
                return _clickCounter >= 0;
            }
        }


        private List<CircuitDesignPresentor.Edit.NoteGraphics> _ngs;

        /// <summary>
        /// 長方形を描けるかを返すメソッドです
        /// </summary>
        /// <returns>trueだと描画できる、falseだと描画できない</returns>
        private bool CanDrawRect()
        {
            if (!CanDraw) return false;

            double width = _rectFig.X2 - _rectFig.X1;
            double height = _rectFig.Y2 - _rectFig.Y1;

            // A rectangle that is flat in either direction, within Tor, is rejected.
            if (GeometryUtil.AreEqual(width, 0, Tor) ||
                GeometryUtil.AreEqual(height, 0, Tor))
                return false;

            double grid = _design.Sheet.GridStepX;
            // At least one side must reach two grid steps: with grid 5 the minimum is 10 less Tor,
            // so 12 by 3 passes and 8 by 8 fails.
            double minLength = grid * 2 - Tor;

            if (_rectFig.Height < minLength && _rectFig.Width < minLength)
            {
                return false;
            }

            return true;
        }
        private void SetRectangleFigurePoint(Point mouseLocation)
        {
            // At most one of the two branches runs, because the counter cannot be both zero and
            // above zero.
            if (CanSetStartPoint)
                ViewUtil.ConvertToCadCoord(_design.Presentor.View, mouseLocation, ref _startPoint, 1, 1);
            if (CanSetEndPoint)
                ViewUtil.ConvertToCadCoord(_design.Presentor.View, mouseLocation, ref _endPoint, 1, 1);
        }
        protected override bool CPSettingSnapPoint(Point mouseLocation)
        {
            // The end point is updated in both modes, so switching to fixed mode reuses the latest
            // cursor point.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, mouseLocation, ref _endPoint, 1, 1);

            if (!_fixedSizeMode)
            {
                if (!CanDraw) return false;

                _rectFig.X1 = _startPoint.X;
                _rectFig.Y1 = _startPoint.Y;
                _rectFig.X2 = _endPoint.X;
                _rectFig.Y2 = _endPoint.Y;

                bool revY = false;// 上下反転しているかどうかのフラグを立てます

                // Corners are ordered so that X1 ≤ X2 and Y1 ≤ Y2: start (10,20) and end (30,5)
                // give X from 10 to 30 and Y from 5 to 20, with revY set because Y was swapped.
                if (_startPoint.X > _endPoint.X)
                {
                    _rectFig.X1 = _endPoint.X;
                    _rectFig.X2 = _startPoint.X;
                }
                if (_startPoint.Y > _endPoint.Y)
                {
                    _rectFig.Y1 = _endPoint.Y;
                    _rectFig.Y2 = _startPoint.Y;
                    revY = true;
                }

                ScaleSymbol(revY);
            }
            else
            {
                FixedSymbol(_endPoint);
            }

            return true;
        }
        private bool FixedSymbol(PointD movePoint)
        {
            // The box is taken from the figures' current positions, so each call computes the move
            // needed from where they are now instead of adding up offsets.
            Rectangle2D rect = ResetBoundBox(_originSymbols);
            if (rect == null) return false;

            //移動分
            Vector2D mv = new Vector2D(movePoint.X - rect.CenterX, movePoint.Y - rect.CenterY);

            /* 移動計算のロジックは、現在の左クリックでの吸着位置を試験的に作成されたシンボルを移動させて
            現在のカーソル位置から最も近いグリッド位置に吸着させるように計算していきます。
            それをやるためにピン位置まで移動して、吸着値測定まで所定の移動を行っています。*/

            List<IFigure> ghostSymbols = new List<IFigure>();
            PinFigure firstPin = null;
            foreach (IFigure fig in _originSymbols)
            {
                // The source figures themselves are moved and put in the ghost list, so in fixed
                // mode the ghosts and _originSymbols are the same objects.
                fig.Move(mv);
                ghostSymbols.Add(fig);

                // Only the first PinFigure in list order serves as the snap pivot.
                if (firstPin == null)
                {
                    PinFigure pf = fig as PinFigure;
                    if (pf == null) continue;
                    firstPin = pf;
                }
            }

            if (firstPin != null)
            {
                PointD pivot = new PointD(firstPin.CenterX, firstPin.CenterY);
                PointD sp = GetSnapPoint(pivot);
                // The second shift puts the first pin on the snap point: pin centre (13,7) with
                // snap (15,5) gives (2,-2). Without any pin, the centred position stands.
                Vector2D mv2 = new Vector2D(sp.X - pivot.X, sp.Y - pivot.Y);

                //グローバル変数に設置予定のシンボルをゴーストとして追加
                ghostSymbols.Clear();
                foreach (IFigure fig in _originSymbols)
                {
                    fig.Move(mv2);
                    ghostSymbols.Add(fig);
                }
            }

            _ghostSymbols = ghostSymbols;
            return true;
        }
        private bool ScaleSymbol(bool revY)
        {
            //初期値をリセット
            Rectangle2D def = ResetBoundBox(_originSymbols);
            // The box is null when there are no non-text figures, and the ghosts are then left as
            // they were.
            if (def == null) return false;

            if (!CanDrawRect()) return false;

            double width = _rectFig.X2 - _rectFig.X1;
            // Only the width sets the scale, which applies to both axes: box width 20 and
            // rectangle width 40 give 2, so the height follows the symbol's proportions, not the
            // drag.
            double scale = width / def.Width;

            PointD pivot = new PointD(0, 0);
            Vector2D mv = new Vector2D(0, 0);
            // The scale pivot is the box's left corner on the side that matches the drag
            // direction. The move then puts that corner at X1, and at Y2 when Y was reversed or Y1
            // otherwise.
            if (revY)
            {
                pivot = new PointD(def.Left, def.Top);
                mv = new Vector2D(_rectFig.X1 - def.Left, _rectFig.Y2 - def.Top);
            }
            else
            {
                pivot = new PointD(def.Left, def.Bottom);
                mv = new Vector2D(_rectFig.X1 - def.Left, _rectFig.Y1 - def.Bottom);
            }

            //グローバル変数に設置予定のシンボルをゴーストとして追加
            List<IFigure> ghostSymbols = new List<IFigure>();
            foreach (IFigure fig in _originSymbols)
            {
                // ScaleAt returns a new figure, so UniqueName, Category and Tag are copied onto it
                // to keep them on the ghost that will be placed.
                IFigure scaledFig = fig.ScaleAt(scale, pivot);
                scaledFig.Move(mv);
                scaledFig.UniqueName = fig.UniqueName;
                scaledFig.Category = fig.Category;
                scaledFig.Tag = fig.Tag;
                ghostSymbols.Add(scaledFig);
            }

            _ghostSymbols = ghostSymbols;
            return true;
        }
        /// <summary>
        /// シンボルをつくる
        /// </summary>
        /// <returns>つくったかどうか</returns>
        private bool CreateSymbol()
        {
            // Nothing can be placed without ghosts, e.g. in drag mode before a valid rectangle,
            // and the tool stays active.
            if (_ghostSymbols.Count == 0) return false;

            System.Drawing.Color surfaceColor = _design.Presentor.View.SurfaceColor;//背景色を取得
            bool hasPin = false;//ピンの有無、中継からのSymbolを作成するかはピンの有無で判定しているので確認する

            //色を背景色によって変更する
            foreach (IFigure f in _ghostSymbols)
            {
                if (f is PinFigure) hasPin = true;//ピンがあるか

                // Colours are adjusted against the view background, and back-fill text takes the
                // background colour itself.
                f.StrokeColor = GraphicsConfig.CircuitDrawingColors.ApplyComplementaryColor(surfaceColor, f.StrokeColor);
                if (f is IText t)
                {
                    t.FillColor = GraphicsConfig.CircuitDrawingColors.ApplyComplementaryColor(surfaceColor, t.FillColor);
                    if (f is BackFillTextFigure bf)
                        bf.BackgroundColor = surfaceColor;//背景色を変更する
                }
                if (f is IFillFigure fillF)
                {
                    fillF.FillColor = GraphicsConfig.CircuitDrawingColors.ApplyComplementaryColor(surfaceColor, fillF.FillColor);
                }
            }

            //ペーストする際に必要になるイベントを生成する
            if (AccessConfigService.AccessConfiguration.ActiveModule.Equals(CommPackage.Apps.Main_Sch.ToString()))
            {
                // Device creation runs only in the main schematic module with a symbol document
                // and at least one pin, and its result decides whether the tool finishes.
                if (_symdoc != null && hasPin)
                {
                    var creator = new Create.Symbol.SymbolDeviceCreator(_design, _symdoc, _ghostSymbols, _unvisibleIds);
                    return creator.Do();
                }
            }

            // Every other case pastes the ghosts and reports success.
            var paster = new AbovePasterExternal(_design, _ghostSymbols);
            paster.Paste();//ペーストする

            return true;
        }
        private ZenbeNex.Kernel.Rectangle2D ResetBoundBox(List<IFigure> figures)
        {
            // Text figures are left out of the box, and the result is null when the list is empty
            // or holds only text, which callers treat as nothing to place.
            if (figures.Count == 0) return null;

            List<IFigure> _figures = new List<IFigure>();
            //テキストは計算に入れない
            foreach (var fig in figures)
            {
                if (fig is IText)
                {

                }
                else
                {
                    _figures.Add(fig);
                }
            }

            if (_figures.Count == 0) return null;

            return FigureItemUtil.GetBoundBox(_figures.ToArray());
        }
        #endregion
    }
}
