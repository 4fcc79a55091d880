/*
 * Base class for mouse controllers that move or resize one circuit figure. While the mouse moves,
 * a ghost copy of the figure is edited. On release, move or geometry-change actions are queued on
 * the selection service rather than applied to the figure directly. CanBodyMove, SizeCatagory and
 * IsValidMove decide whether an action is queued and which kind; Initialize resets them and copies
 * the figure back into the ghost. Related figures get their own controllers through the
 * SetFigureControllerBy methods, are tracked in a list and are removed again by
 * ClearRelationControllers. Texts and symbols that follow the figure through its connectivity
 * record get matching move actions, and subclasses fill in the empty mouse, key and redraw hooks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using ZenbeNex.View.Graphics;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Action;
using CircuitDesignPresentor.Etc;

namespace CircuitDesignPresentor.Controller {
    /// <summary>
    /// 任意図形に対するMove/Resizeの振る舞いを規定するクラスです。
    /// </summary>
    public abstract class BaseCircuitController : IFigureController {
        protected IView _view;
        protected readonly IFigureContainer _figureContainer; //- 依存
        protected readonly ISelectionService _selService;    //- 依存

        ///<summary>
        ///マウス操作の対象図形です。
        ///</summary>
        protected IFigure _figure;

        ///<summary>
        ///マウス操作時に表示するゴースト図形です。
        ///</summary>
        protected IFigure _ghostFigure;

        //- 従属する兄弟たち。
        protected readonly List<IFigureController> _coerciveRelationControllers;

        //- 依存
        protected ICircuitDesign _design;

        //- 以下操作単位で振る舞いが変化する情報です。
        protected HitTestInfo _hitInfo;

        //カスタマイズできるPenリソースの取得(Custom Pen Resource Can Be Get.)

        protected Pen _selectPen;
        /// <summary>
        /// MouseDown/Move時の選択図形表示用ペンです。
        /// </summary>
        protected Pen _ghostPen;
        /// <summary>
        /// 文字図形用のマウスのドラッグ時に描かれるペンです。
        /// </summary>
        protected Pen _textSelectPen;
        /// <summary>
        /// 文字図形用のマウスのドラッグ時の補助線用のペンです。
        /// </summary>
        protected Pen _textGuidePen;
        /// <summary>
        /// 文字図形用のマウスのドラッグ時のエラー発生情報ペンです。
        /// </summary>
        protected Pen _errorPen;

        /// <summary>
        /// 衝突点に描く丸図形の線色のペンです。
        /// </summary>
        protected Pen _collisionPen;

        /// <summary>
        /// 衝突点に描く丸図形のブラシです。
        /// </summary>
        protected Brush _brush;

        protected List<IFigure> wireGhostFigure;

        /// <summary>
        /// CircuitDesignからグリッド幅を取得します。
        /// CircuitDesignにシートがない場合は1を返します。
        /// </summary>
        protected double Grid {
            // Falls back to 1.0 when the design has no sheet, so Tor and other grid-based values
            // stay non-zero.
            get {
                if (_design.Sheet != null) return _design.Sheet.GridStepX;
                return 1.0f;
            }
        }

        /// <summary>
        /// CircuitDesignから誤差値を取得します。
        /// </summary>
        protected double Tor {
            // Tolerance is a tenth of the grid step; for example, a grid step of 10 gives 1.0, and
            // no sheet gives 0.1.
            get {
                return Grid * 0.1;
            }
        }

        /// <summary>
        /// Reads the container, view and selection service from design.Presentor, so the design
        /// must already have a presentor when a controller is built.
        /// </summary>
        protected BaseCircuitController(ICircuitDesign design, IFigure figure) {
            _figureContainer = design.Presentor.FigureContainer;
            _design = design;
            _view = design.Presentor.View;

            // The copy is then given the same UniqueName explicitly, so the ghost carries the name
            // of the figure it shadows.
            _ghostFigure = figure.Copy();
            _ghostFigure.UniqueName = figure.UniqueName;
            _selService = design.Presentor.SelectionService;
            _figure = figure;
            _coerciveRelationControllers = new List<IFigureController>();
            // The hit-test rectangle is 12 pixels wide with a 6 pixel half width, so the screen
            // point sits at its centre.
            _hitInfo = new HitTestInfo(new Point(0, 0), new PointD(0.0, 0.0), new Rectangle2D(0.0, 0.0, 0.0, 0.0)) { HitTestRectHalfPixelWidth = 6, HitTestRectPixelWidth = 12 };

            //- 以下、PropChangedイベントが連動する。
            Figure = figure;
            GhostFigure = _ghostFigure;
            // Starts idle, with no body move and SizeCatagory -1, so IsNotControllingTriggered is
            // true until a mouse handler changes these values.
            CanBodyMove = false;
            SizeCatagory = -1;
        }

        #region IFigureController メンバ

        ///<summary>
        ///回路図面上の図形を描画する図層のインデックスを返します。
        ///</summary>
        public int FigureLayerIndex {
            get;
            set;
        }

        /// <summary>
        /// マウスで操作している図形を描くペンを設定します。
        /// </summary>
        public void SetPenResouces(ProjectSetting ps) {
            // A null setting is replaced by a default ProjectSetting, so the pens below are still
            // created.
            if (ps == null) ps = new ProjectSetting();
            var colorSetting = FindSettings.ColorSet(ps, "");
            var selectionColor = Color.FromArgb(colorSetting.SelectionColor);
            var ghostColor = Color.FromArgb(colorSetting.GhostColor);
            _selectPen = GraphicsConfigHelper.GetPen(ps, "CircuitSelectPenID");
            // Each pen comes from its own configured ID, but its colour is overwritten from the
            // colour set, so selection and ghost colours follow that set.
            _selectPen.Color = selectionColor;

            _ghostPen = GraphicsConfigHelper.GetPen(ps, "CircuitGhostPenID");
            _ghostPen.Color = ghostColor;

            _textSelectPen = GraphicsConfigHelper.GetPen(ps, "CircuitTextSelectPenID");
            _textSelectPen.Color = selectionColor;

            _textGuidePen = GraphicsConfigHelper.GetPen(ps, "CircuitTextGuidePenID");
            _textGuidePen.Color = ghostColor;

            // The error and collision pens keep the colours of their configured pens.
            _errorPen = GraphicsConfigHelper.GetPen(ps, "CircuitErrorPenID");
            _collisionPen = GraphicsConfigHelper.GetPen(ps, "CircuitCollisionPenID");


            // The colour is only applied when the brush is a SolidBrush; any other brush type
            // keeps its own fill.
            _brush = GraphicsFactory.GetSolidBrush("AnnotationTextBrush");
            var sb = _brush as SolidBrush;
            if (sb != null) sb.Color = ghostColor;
        }

        ///<summary>
        ///マウス操作移動対象のFigureが含まれるFigureContainerを設定／返却します。
        ///</summary>
        public ICircuitDesign Sheet {
            get {
                return _design;
            }
            set {
                _design = value;
            }

        }

        ///<summary>
        ///MouseDown時に処理します。
        ///</summary>
        public virtual void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo) {
        }

        ///<summary>
        ///MouseMove時に処理します。
        ///</summary>
        public virtual void OnMouseMove(MouseEventArgs e) {
        }

        ///<summary>
        ///MouseUp時に処理します。
        ///</summary>
        public virtual void OnMouseUp(MouseEventArgs e) {
        }


        ///<summary>
        ///KeyDown時に処理します。
        ///</summary>
        public virtual void OnKeyDown(KeyEventArgs e) {
        }

        /// <summary>
        /// 操作対象の各FigureControllerのメンバを初期化します。
        /// </summary>
        public virtual void Initialize() {
            // Runs before every new drag, so stale flags from the last operation cannot trigger an
            // action; SaveGhostControlFigure then copies the figure's current state into the
            // ghost.
            CanBodyMove = false;
            IsValidMove = false;
            SizeCatagory = -1;
            SaveGhostControlFigure();
        }
        public virtual void SetRelationControllers() {
        }
        public virtual void ClearRelationControllers() {
            // Each related controller is removed from the selection service by its figure before
            // the list is cleared, so none stays registered after the list is emptied.
            foreach (var ctl in _coerciveRelationControllers) {
                _selService.DeleteFigureController(ctl.Figure);
            }
            _coerciveRelationControllers.Clear();
        }

        /// <summary>
        /// ゴースト描画時以外に更新するが、タイミングを逃したくない処理。
        /// </summary>
        public virtual void Update() {
        }

        /// <summary>
        /// ゴースト描画時に呼ばれます
        /// ゴースト描画では差分描画をする事が推奨されているのでその事を実装してください。
        /// Graphics.DrawXxxxメソッドの呼び出し前にFigureのUpdateメソッドを呼んでデータを最新にしておいてください。
        /// </summary>
        public virtual void Redraw(Graphics graphics) {
        }
        ///<summary>
        ///操作ゴーストへ操作図形を保存します。
        ///</summary>
        public virtual void SaveGhostControlFigure() {
            // The ghost's FitBox is set from the figure's FitBox after Save as a separate step.
            GhostFigure.Save(this.Figure);
            GhostFigure.FitBox.Set(Figure.FitBox);
        }

        /// <summary>
        /// Sizeを指定して図形を変形する場合には上書きしてください。
        /// 対象はゴースト図形です。
        /// </summary>
        public virtual void ChangeSizeMethod() {
        }

        /// <summary>
        /// 図形が移動の操作変化を起こしたことをプロパティに記憶します。
        /// </summary>
        public bool CanBodyMove {
            get;
            set;
        }

        /// <summary>
        /// 図形が移動の操作変化を起こすのに有効な状態かをプロパティに記憶します。
        /// </summary>
        public bool IsValidMove {
            get;
            set;
        }

        /// <summary>
        /// 操作が開始したかどうかを返却します。
        /// </summary>
        public bool IsControllingTriggered {
            get {
                // Only a positive SizeCatagory counts as sizing; 0 and negative values do not.
                if (SizeCatagory > 0 || CanBodyMove) return true;
                return false;
            }
        }

        /// <summary>
        /// サイズ操作が開始したかどうかを返却します。
        /// </summary>
        public bool IsNotSizeControlling {
            get {
                // With SizeCatagory 0, this is false while IsControllingTriggered is also false.
                return SizeCatagory < 0;
            }
        }

        public bool IsNotControllingTriggered {
            get {
                // True only when SizeCatagory is negative and there is no body move; a
                // SizeCatagory of 0 makes both this and IsControllingTriggered false.
                if (SizeCatagory < 0 && CanBodyMove == false) return true;
                return false;
            }
        }


        /// <summary>
        /// 図形の変化対象を指定、返却します。
        /// </summary>
        public int SizeCatagory {
            get;
            set;
        }

        ///<summary>
        ///操作対象図形を返却します。
        ///RefreshGhostFigureで成長した図形の出力に使用する。
        ///</summary>
        public IFigure Figure {
            get {
                return _figure;
            }
            set {
                _figure = value;
            }
        }

        ///<summary>
        ///操作対象ゴーストを返却します。
        ///</summary>
        public IFigure GhostFigure {
            get {
                return _ghostFigure;
            }
            set {
                _ghostFigure = value;
            }
        }

        ///<summary>
        ///RepresentationControllerのプロパティのセットを行います。
        ///</summary>
        public IView View {
            get {
                return _view;
            }
            set {
                _view = value;
            }
        }
        #endregion

        ///<summary>
        ///MouseUp時に実行するActionの登録をSelectionServiceに
        ///アイソメエッジで分岐して(IsSizeControlling=true)登録します。
        ///</summary>
        # region 処理登録アクション
        public void AddFreeAction() {
            // Nothing is queued unless an operation started and was marked valid. A body move
            // takes priority over sizing; otherwise a geometry change is queued from the ghost.
            if (CanAddAction) {
                if (CanBodyMove)
                    AddFreeMoveAction();
                else
                    AddSizeAction();
            }
        }

        /// <summary>
        /// MouseUp時にグリッド制約を与えたアクションの登録をSelectionServiceに
        /// アイソメエッジで分岐して(IsSizeControlling=true)登録します。
        /// </summary>
        public void AddGridAction() {
            // Same branching as AddFreeAction, but a body move uses the grid-snapped total
            // movement.
            if (CanAddAction) {
                if (CanBodyMove)
                    AddGridMoveAction();
                else
                    AddSizeAction();
            }
        }

        ///<summary>
        ///MouseUp時に実行するactionの登録をSelectionServiceに行います。
        ///</summary>
        public void AddFreeMoveAction() {
            // Uses the unsnapped total logical movement from the selection service's move offset,
            // read at the time this method is called.
            var action = new MoveAction(Figure, new Vector2D(_selService.FigureMoveOffset.TotalLogicalMovement));
            Debug.Assert(_figureContainer != null);
            _selService.AfterMouseUpActions.Add(action);
        }

        /// <summary>
        /// MouseUp時に実行するactionの登録をSelectionServiceに行います。
        /// </summary>
        public void AddGridMoveAction() {
            // Uses the grid-snapped total movement, so the queued move lands on grid positions.
            var action = new MoveAction(Figure, new Vector2D(_selService.FigureMoveOffset.TotalGridLogicalMovement));
            Debug.Assert(_figureContainer != null);
            _selService.AfterMouseUpActions.Add(action);
        }

        /// <summary>
        /// figureを直接移動させるアクションを'グリッド制約を与えて'登録します。
        /// </summary>
        /// <param name="figure">対象の図形</param>
        public void AddGridMoveAction(IFigure figure) {
            var action = new MoveAction(figure, new Vector2D(_selService.FigureMoveOffset.TotalGridLogicalMovement));
            Debug.Assert(_figureContainer != null);
            _selService.AfterMouseUpActions.Add(action);
        }

        /// <summary>
        /// figureを直接移動させるアクションを登録します。
        /// </summary>
        /// <param name="figure">対象の図形</param>
        public void AddMoveAction(IFigure figure, Vector2D vector2D) {
            // A new Vector2D is built from the argument, so the action does not hold the caller's
            // vector instance.
            var action = new MoveAction(figure, new Vector2D(vector2D));
            Debug.Assert(_figureContainer != null);
            _selService.AfterMouseUpActions.Add(action);
        }

        ///<summary>
        ///MouseUp時に実行するactionの登録をSelectionServiceに行います。
        ///</summary>
        public void AddSizeAction() {
            // The action receives the figure and the result of GhostFigure.Copy(), not the ghost
            // itself.
            var action = new ChangeGeometryAction(Figure, GhostFigure.Copy());
            Debug.Assert(_figureContainer != null);
            _selService.AfterMouseUpActions.Add(action);
        }

        /// <summary>
        ///MouseUp時に実行する複数のactionの登録をSelectionServiceに行います。
        ///</summary>
        public void AddMouseUpActions(IEnumerable<AbstractAction> actions) {
            // Actions are appended in the order given, after any already queued.
            foreach (AbstractAction action in actions) {
                _selService.AfterMouseUpActions.Add(action);
            }
        }
        #endregion

        #region IFigureArrangeExpertとの疎結合にAdaptor
        /// <summary>
        /// Builds actions without queuing them, so the caller decides where they go.
        /// </summary>
        public AbstractAction GetMoveAction(IFigure figure, Vector2D moveOffset) {
            return new MoveAction(figure, new Vector2D(moveOffset));
        }

        public AbstractAction GetSizeAction(IFigure originFigure, IFigure sizedFigure) {
            return new ChangeGeometryAction(originFigure, sizedFigure);
        }
        #endregion

        public void SetFigureControllerByBodyMoving(IFigure figure, bool canSetRelationOtherController) {
            var name = figure.UniqueName;
            // A figure that already has a controller is skipped, so this adds at most one
            // controller per UniqueName and does not reset an existing one.
            if (!_selService.FigureControllers.ContainsKey(name)) {
                _selService.AddFigureController(figure);
                var control = _selService.FigureControllers[name];
                control.Initialize();
                // Set after Initialize, because Initialize clears CanBodyMove.
                control.CanBodyMove = true;
                _coerciveRelationControllers.Add(control);
                // When this is true, the new controller adds its own related controllers in turn.
                if (canSetRelationOtherController) {
                    control.SetRelationControllers();
                }
            }
        }

        public void SetFigureControllerBySizing(IFigure figure, int sizeCategory) {
            // A positive category is required, matching IsControllingTriggered, which only counts
            // SizeCatagory above 0 as sizing.
            System.Diagnostics.Debug.Assert(sizeCategory > 0);
            var name = figure.UniqueName;
            // Any controller cached in the factory under this name is dropped before the lookup
            // and add that follow.
            _selService.FigureControllerFactory.RemoveControllerInCache(name);
            if (!_selService.FigureControllers.ContainsKey(name)) {
                _selService.AddFigureController(figure);
                var control = _selService.FigureControllers[name];
                control.Initialize();
                // Set after Initialize, because Initialize sets SizeCatagory back to -1.
                control.SizeCatagory = sizeCategory;
                _coerciveRelationControllers.Add(control);
            }

        }
        ///<summary>
        ///文字移動アクションを登録します。
        ///</summary>
        public void AddFollowTxtMoveActionsByMove(CircuitLayerCategory lyr) {
            AddFollowTxtMoveActionsByMove(Figure, lyr);
        }

        /// <summary>
        /// Returns without queuing anything when the figure has no connectivity record.
        /// </summary>
        public void AddFollowTxtMoveActionsByMove(IFigure figure, CircuitLayerCategory lyr) {
            //追うテキストアクションを登録
            SchmConn schm = FindQueries.Schm(_design, figure.UniqueName);
            if (schm == null) return;

            bool doThroughFollowText = false;
            if (schm.ExistParent) {
                // For types 5003 and 5001 that have a parent, the record's own follow texts are
                // moved first, and then processing continues with the parent's record.
                if (schm.Type == 5003 || schm.Type == 5001) {
                    doThroughFollowText = true;
                    foreach (var txtId in schm.FollowTexts.Values) {
                        // Texts that are currently selected are skipped here.
                        if (!AppHelper.NotSelected(_design, txtId)) continue;
                        var f = CircuitFindHelper.FindFigure(_design, txtId, lyr);
                        if (f == null) {
                            continue;
                        }
                        AddGridMoveAction(f);
                    }
                    // From here on, schm is the parent record, and doThroughFollowText limits
                    // which of its texts move.
                    schm = FindQueries.Schm(_design, schm.ParentId);
                }
            }

            foreach (var txtId in schm.FollowTexts.Values) {
                if (!AppHelper.NotSelected(_design, txtId)) continue;
                var f = CircuitFindHelper.FindFigure(_design, txtId, lyr);
                if (f == null) {
                    continue;
                }

                if (doThroughFollowText) {
                    var segId = FindMinDistWireSegmentSchmId(f, schm);
                    // A parent text moves only if its nearest segment is this controller's Figure,
                    // not the figure argument. For example, with two segments, only the controller
                    // whose segment is closest to the text queues it, so the text gets one move.
                    if (segId.Equals(Figure.UniqueName)) AddGridMoveAction(f);
                } else {
                    AddGridMoveAction(f);
                }
            }
        }

        /// <summary>
        /// Unlike the move variant, the child record's own texts are not moved here, and the given
        /// vector is used without grid snapping.
        /// </summary>
        public void AddFollowTxtMoveActionsBySize(Vector2D vector, CircuitLayerCategory lyr) {
            //追うテキストアクションを登録
            SchmConn schm = FindQueries.Schm(_design, Figure.UniqueName);
            if (schm == null) return;

            var doThroughFollowText = false;
            if (schm.ExistParent) {
                if (schm.Type == 5003 || schm.Type == 5001) {
                    doThroughFollowText = true;
                    schm = FindQueries.Schm(_design, schm.ParentId);
                }
            }

            foreach (var followKeyVal in schm.FollowTexts) {
                var key = followKeyVal.Key;
                var txtId = followKeyVal.Value;
                if (!AppHelper.NotSelected(_design, txtId)) continue;
                // Follow texts stored under the keys OffPage1 and OffPage2 are never moved by
                // sizing.
                if (key.Equals("OffPage1") || key.Equals("OffPage2")) continue;
                var f = CircuitFindHelper.FindFigure(_design, txtId, lyr);
                if (f == null) continue;
                if (doThroughFollowText) {
                    var segId = FindMinDistWireSegmentSchmId(f, schm);
                    // The same nearest-segment rule as the move variant decides which segment's
                    // controller moves a parent text.
                    if (segId.Equals(Figure.UniqueName)) AddMoveAction(f, new Vector2D(vector.X, vector.Y));
                } else {
                    AddMoveAction(f, new Vector2D(vector.X, vector.Y));
                }
            }
        }
        public void AddFollowSymbolMoveActionsByMove(CircuitLayerCategory lyr) {
            AddFollowSymbolMoveActionsByMove(Figure, lyr);
        }

        public void AddFollowSymbolMoveActionsByMove(IFigure figure, CircuitLayerCategory lyr) {
            //追うSymbolアクションを登録
            SchmConn schm = FindQueries.Schm(_design, figure.UniqueName);
            if (schm == null) return;

            // Every follow entry whose figure is found on the layer gets a grid move action.
            foreach (var key in schm.FollowSchms.Keys) {
                var schmId = schm.FollowSchms[key];
                var f = CircuitFindHelper.FindFigure(_design, schmId, lyr);
                if (f == null) continue;

                //ObjSymbolなら移動座標は考慮せずに選択状態ならアクションを作らない
                if (key == "ObjSymbol") {
                    // The selection check applies only to the ObjSymbol key; entries under other
                    // keys are moved even when selected.
                    if (!AppHelper.NotSelected(_design, schmId)) continue;
                }
                AddGridMoveAction(f);
            }
        }
        #region INTERNAL
        protected bool CanAddAction {
            get {
                // Both conditions are needed, so a started but invalid operation queues nothing.
                if (IsControllingTriggered && IsValidMove) return true;
                return false;
            }
        }

        /// <summary>
        /// Returns false when the view is not a CadControl.
        /// </summary>
        protected bool HitTest(int x, int y) {
            var cView = _view as CadControl;
            if (cView != null) {
                // The view's hit tester is used when it can hit-test; otherwise the figure tests
                // itself against the shared _hitInfo.
                if (cView.HitTester.CanHitTest) {
                    if (cView.HitTester.Hit(Figure, x, y)) {
                        return true;
                    }
                } else {
                    // Screen and world coordinates are written into the shared _hitInfo so the
                    // figure's own test sees the current point.
                    _hitInfo.ScreenPointX = x;
                    _hitInfo.ScreenPointY = y;
                    _hitInfo.WorldPointX = _view.ViewHandler.XPixelToPosition(x);
                    _hitInfo.WorldPointY = _view.ViewHandler.YPixelToPosition(y);
                    if (Figure.HitTest(_hitInfo, _view.ViewHandler)) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 再描画用の図形を検索して返却します。
        /// </summary>
        protected IFigure Hit(Point mouseLocation) {
            // Returns null when the view is not a CadControl or cannot hit-test, so callers must
            // handle null.
            var view = _design.Presentor.View as CadControl;
            if (view == null) return null;
            else if (!view.HitTester.CanHitTest) return null;

            // Only the screen point of the shared _hitInfo is updated here; its world point keeps
            // whatever was last written.
            _hitInfo.ScreenPointX = mouseLocation.X;
            _hitInfo.ScreenPointY = mouseLocation.Y;
            var f = view.HitTester.Hit(_hitInfo);
            return f;
        }

        /// <summary>
        /// 再描画用の図形を検索して返却します。
        /// </summary>
        protected List<IFigure> Hits(Point mouseLocation) {
            var view = _design.Presentor.View as CadControl;
            // Returns an empty list rather than null when hit-testing is unavailable.
            if (view == null) return new List<IFigure>();
            else if (!view.HitTester.CanHitTest) return new List<IFigure>();

            _hitInfo.ScreenPointX = mouseLocation.X;
            _hitInfo.ScreenPointY = mouseLocation.Y;
            return view.HitTester.Hits(_hitInfo);
        }

        ///<summary>
        ///PointをFigurePointへ変換します。
        ///</summary>
        protected PointD ConvertToWorld(Point p) {
            var x = _design.Presentor.View.ViewHandler.XPixelToPosition(p.X);
            var y = _design.Presentor.View.ViewHandler.YPixelToPosition(p.Y);

            return new PointD(x, y);
        }

        ///<summary>
        ///FigurePointをPointへ変換します。
        ///</summary>
        protected Point ConvertToScreen(double x, double y) {
            var xp = _design.Presentor.View.ViewHandler.XPositionToPixel(x);
            var yp = _design.Presentor.View.ViewHandler.YPositionToPixel(y);
            // Pixel values are truncated by the int cast; for example, 12.7 becomes 12 and -0.5
            // becomes 0.
            return new Point((int)xp, (int)yp);
        }

        protected IViewHandler CadView {
            get {
                return _design.Presentor.View.ViewHandler;
            }
        }

        protected bool ThisSingleSelection {
            get {
                var Figures = _design.Presentor.SelectionService.SelectionFigures;
                // True only when exactly one figure is selected and that figure is this
                // controller's.
                if (Figures.Count == 1) {
                    if (Figures.ContainsKey(Figure.UniqueName)) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// CompoundFigureの各図形に描画上のスタイルを適用する
        /// スタイルをコピーするだけなので、図形上はコピーではない。
        /// </summary>
        protected void SetStyles(IFigure srcF, CompoundFigure dstCF) {
            // Only stroke colour and thickness are copied to each child; other style properties
            // are left unchanged.
            foreach (var f in dstCF.Figures) {
                f.StrokeColor = srcF.StrokeColor;
                f.StrokeThickness = srcF.StrokeThickness;
            }
        }

        protected bool TickGridMovement {
            get {
                double epsilon = 0.0f;
                // The threshold is half a grid step; with GridStepX 10, a one-tick snapped move of
                // 10 counts and 0 does not. Without a sheet, any non-zero move counts.
                if (_design.Sheet != null) epsilon = _design.Sheet.GridStepX * 0.5;
                var offset = _selService.FigureMoveOffset;
                var dx = Math.Abs(offset.OneTickGridLogicalMovementX);
                var dy = Math.Abs(offset.OneTickGridLogicalMovementY);
                if (dx > epsilon || dy > epsilon) return true;
                return false;
            }
        }

        protected bool TotalGridMovement {
            get {
                double epsilon = 0.0f;
                // Same half-grid threshold, applied to the total snapped movement instead of one
                // tick.
                if (_design.Sheet != null) epsilon = _design.Sheet.GridStepX * 0.5;
                var offset = _selService.FigureMoveOffset;
                var dx = Math.Abs(offset.TotalGridLogicalMovement.X);
                var dy = Math.Abs(offset.TotalGridLogicalMovement.Y);
                if (dx > epsilon || dy > epsilon) return true;
                return false;
            }
        }
        
        private string FindMinDistWireSegmentSchmId(IFigure txtF, SchmConn wireSchm) {
            // The nearest segment is measured for each text and recorded per wire after every
            // lookup.

            var lyr = AppHelper.GetLayer(_design, CircuitLayerCategory.WireLyr);
            double minDist = Double.MaxValue;
            var txtC = txtF.FitBox;
            var cX = txtC.CenterX;
            var cY = txtC.CenterY;
            var minDistId = "";
            // A single child segment is chosen without measuring distance.
            if (wireSchm.ChildIds.Count == 1) {
                // When ChildIds is empty, neither branch picks an id, and the empty string is both
                // recorded and returned.
                minDistId = new List<string>(wireSchm.ChildIds.Keys)[0];
                _design.MinDistSegmentIdPerWireSchm[wireSchm.Id] = minDistId;
                return minDistId;
            } else {
                foreach (var sId in wireSchm.ChildIds.Keys) {
                    var f = lyr.FindFigure(sId);
                    Debug.Assert(f != null);
                    var sC = f.FitBox;
                    var sX = sC.CenterX;
                    var sY = sC.CenterY;
                    var dist = GeometryUtil.GetDistance(cX, cY, sX, sY);
                    // The strict comparison keeps the first segment found when distances tie. For
                    // example, a text centred at (10,10) picks a segment centred at (12,10), at
                    // distance 2, over one at (0,0), at about 14.1.
                    if (dist < minDist) {
                        minDist = dist;
                        minDistId = sId;
                    }
                }

                _design.MinDistSegmentIdPerWireSchm[wireSchm.Id] = minDistId;
                return minDistId;
            }

        }

        #endregion
    }
}
