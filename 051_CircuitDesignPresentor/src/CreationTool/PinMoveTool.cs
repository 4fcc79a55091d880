/*
 * Lets the user choose a new position for a pin on a device symbol. The constructor asks
 * PinPositionMover for candidate ghost pin positions. It then builds a collision checker over
 * enlarged copies of the candidates that the pin does not already sit on. Each mouse move runs the
 * checker at the cursor's CAD point, so Redraw can outline the candidate under the cursor. A left
 * click either raises CollisionOccured with the checker, when a candidate is hit, or returns the
 * view to selection mode. A pin that IsMovablePin rejects gets no checker and no drawing, so
 * clicks and redraws do nothing for it.
 */
using CircuitDesignPresentor.ExtendFigure;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using ZenbeNex.Controller;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// マウス操作を通じて、ピン位置を移動させるためのコントローラクラスです
    /// </summary>
    public class PinMoveTool : IController
    {
        #region public
        /// <summary>
        /// 干渉した際に発動するイベントです
        /// </summary>
        /// <param name="collCheck">当たり判定インスタンス</param>
        public delegate void CollisionOccurHandler(ICollisionChecker collCheck);

        /// <summary>
        /// 干渉した際に発動するイベントです
        /// </summary>
        public event CollisionOccurHandler CollisionOccured;

        /// <summary>
        /// 動かすフィギュアを受け取ります
        /// </summary>
        /// <param name="design">図面データ</param>
        /// <param name="f">フィギュア</param>
        public PinMoveTool(ICircuitDesign design, IFigure f)
        {
            _design = design;
            _figure = f;

            // Candidate positions are taken from the figure as it stands when the tool is built
            // and are set nowhere else, so one tool instance serves one pin.
            Update.PinPositionMover pm = new Update.PinPositionMover(_design, _figure);
            _ghostPinPositions = pm.GetGhostPinPositionList();

            //コリジョンチェッカーの準備
            SetCollisionChecker();

            _pen = CircuitDesignPresentor.GraphicsConfig.GraphicsConfigHelper.GetPen(255, Color.LimeGreen, 1.5f);
            // The collision outline pen is read from the project settings by ID, while the
            // candidates use the fixed green pen above.
            _collPen = CircuitDesignPresentor.GraphicsConfig.GraphicsConfigHelper.GetPen(_design.Project.Setting, "CircuitCollisionPenID");

            //ピン配置を移動の案内文
            _ngs = CircuitDesignPresentor.Edit.NoteCreator.MovePin(_design.Project.Setting);
        }

        /// <summary>
        /// コリジョンチェッカーインスタンスをセットします
        /// </summary>
        private void SetCollisionChecker()
        {
            // _collCheck stays null when the pin cannot move or there are no candidates;
            // OnMouseDown and OnMouseMove test for null and then skip all collision work.
            if (!IsMovablePin() || _ghostPinPositions == null) return;

            PinFigure pin = _figure as PinFigure;
            if (pin == null) return;

            // The pin's current centre is used to leave out the candidate the pin already
            // occupies, so clicking where the pin is gives no hit.
            PointD pd = new PointD(pin.CenterX, pin.CenterY);

            //コリジョンチェック用フィギュアの作成
            List<IFigure> figs = new List<IFigure>();
            foreach (PinFigure pf in _ghostPinPositions)
            {
                if (!Helper.CircuitCheckHelper.IsPointInPinFigure(_design, pf, pd))
                {
                    PointD cen = new PointD(pf.CenterX, pf.CenterY);
                    // Hit targets are 1.5 times the candidate radius, e.g. radius 2 gives a target
                    // radius of 3, so a click near a ghost still counts.
                    double r = pf.Radius * 1.5;

                    figs.Add(new PinFigure(cen, r));
                }
            }

            _collCheck =
                new CollisionChecker<PinFigure>
                    (_design.Presentor.View, _design.Presentor.SelectionService, null, figs);
        }

        /// <summary>
        /// キーダウン時に処理を行います
        /// </summary>
        /// <param name="e">キーイベントパラメータ</param>
        public void OnKeyDown(KeyEventArgs e)
        {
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
            // Only the left button acts; any other button leaves the tool as it is.
            if (e.Button != MouseButtons.Left) return;

            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);

            PointD cadPoint = new PointD();
            // Screen pixels are converted to drawing coordinates before testing, because the
            // candidate figures are in CAD space.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref cadPoint);

            if (_collCheck != null)
            {
                _collCheck.Execute(cadPoint);

                // On a hit, handlers receive the checker itself and can read the hit figure from
                // it; this method does not move the pin, so any move is left to the handlers.
                if (_collCheck.Success)
                {
                    if (CollisionOccured != null)
                        CollisionOccured(_collCheck);
                }
                else
                {
                    // A click outside every candidate returns the view to selection mode.
                    _design.Presentor.View.RestoreSelectionMode();
                }
            }
        }

        /// <summary>
        /// マウスムーブ時に処理を行います
        /// </summary>
        /// <param name="e">マウスイベントパラメータ</param>
        public void OnMouseMove(MouseEventArgs e)
        {
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);

            PointD cadPoint = new PointD();
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref cadPoint);

            // Running the checker on every move keeps Success and CollisionFigure in step with the
            // cursor, and Redraw reads both to outline the candidate under it.
            if (_collCheck != null)
                _collCheck.Execute(cadPoint);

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
            // For a pin that cannot be moved, not even the guide note is drawn.
            if (!IsMovablePin()) return;

            CircuitDesignPresentor.Edit.EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_ghostPinPositions != null)
            {
                foreach (PinFigure pf in _ghostPinPositions)
                {
                    IFigure f = (IFigure)pf;

                    // Every candidate is outlined with the fixed green pen.
                    f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _pen, null);
                }
            }

            // The hit candidate is drawn over the others with the collision pen, using the
            // enlarged figure from the checker, so its outline shows larger than the ghost beneath
            // it.
            if (_collCheck != null && _collCheck.Success)
                _collCheck.CollisionFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _collPen, null);

        }
        /// <summary>
        /// アップデートイベントメソッドです
        /// </summary>
        public void Update()
        {
        }

        /// <summary>
        /// 描画できるかどうか判断するプロパティです
        /// </summary>
        public bool CanDraw
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region private
        private CircuitDesignPackage.Document.ICircuitDesign _design;
        private IFigure _figure;
        private List<CircuitDesignPresentor.ExtendFigure.PinFigure> _ghostPinPositions;

        private ICollisionChecker _collCheck;

        private Pen _pen;
        private Pen _collPen;

        private List<CircuitDesignPresentor.Edit.NoteGraphics> _ngs;

        /// <summary>
        /// 移動可能なピン図形かを判定するメソッドです
        /// </summary>
        /// <returns>trueだと移動可能、falseだと移動不可</returns>
        private bool IsMovablePin()
        {
            // The figure is matched to its schematic record by UniqueName; a figure with no
            // record, or with a record that is not a pin, is not movable.
            SchmConn schm = FindQueries.Schm(_design, _figure.UniqueName);
            if (schm == null) return false;
            else if (schm.Type != (int)EntityType.Schm_Pin) return false;

            // A pin is movable only when its parent record is a device or one of the listed device
            // type or device text entries; any other parent, or no parent, gives false.
            SchmConn pSchm = FindQueries.Schm(_design, schm.ParentId);
            if (pSchm == null) return false;
            else if (pSchm.Type == (int)EntityType.Schm_Device ||
                     pSchm.Type == (int)EntityType.Schm_Device_Type ||
                     pSchm.Type == (int)EntityType.Schm_Device_Type_MainText ||
                     pSchm.Type == (int)EntityType.Schm_Device_Type_SubText ||
                     pSchm.Type == (int)EntityType.Schm_Device_Type_UserText)
            {
                return true;
            }
            return false;

        }
        #endregion

    }
}
