using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Helper; (no file declares this namespace)
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Create.Symbol;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Create.Text.Symbol;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Gui.Symbol;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// 심볼핀 객체 그리기 도구
    /// </summary>
    public class SymbolPinDrawTool : CreateHarnessTool, IController
    {
        #region Private Fields
        /// <summary>
        /// 캐드 컨트롤
        /// </summary>
        private CadControl _cadCon;

        /// <summary>
        /// 고스트 핀 도형 리스트
        /// </summary>
        private List<IFigure> _ghostPinFigs;

        /// <summary>
        /// Notify Graphics 리스트
        /// </summary>
        private List<NoteGraphics> _ngs;

        /// <summary>
        /// 심볼핀 생성 팝업
        /// </summary>
        private PnlSymbolPinPopup _popup;

        /// <summary>
        /// 기본 심볼 문서 객체
        /// </summary>
        private SymbolDocument _cacheSymDoc;

        /// <summary>
        /// 고스트 핀을 표현할 포인트
        /// </summary>
        private PointD _point = PointD.Empty;
        #endregion

        /// <summary>
        /// Creates a new instance of the SymbolPinDrawTool class.
        /// </summary>
        /// <param name="design">The Circuit Diagram</param>
        public SymbolPinDrawTool(ICircuitDesign design)
            : base(design)
        {
            // The cast result is used without a check, so design.Presentor must be a CadControl or
            // the constructor will fail.
            _cadCon = design.Presentor as CadControl;
            _ghostPinFigs = new List<IFigure>();

            ProjectSetting setting = new ProjectSetting();
            _ngs = NoteCreator.CreateSymbolPin(setting);

            _popup = new PnlSymbolPinPopup(design);
            // The pin popup is hosted as a child control of the CAD control so it appears over the
            // drawing.
            _cadCon.Controls.Add(_popup);

            // A default symbol document is used when the design has none, so Redraw and
            // SetGhostFigure always have one to read.
            _cacheSymDoc = new SymbolDocument();

            if (design.SymDocument != null) {
                _cacheSymDoc = new SymbolDocument(design.SymDocument);
            }
        }

        #region Method
        /// <summary>
        /// IController 인터페이스 OnMouseDown 메서드
        /// </summary>
        /// <param name="e">MouseEventArgs 객체</param>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            CreatorSymbolPin();

            _cadCon.View.RenderAll(true);
        }

        /// <summary>
        /// IController 인터페이스 OnMouseDoubleDown 메서드
        /// </summary>
        /// <param name="e">MouseEventArgs 객체</param>
        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        /// <summary>
        /// IController 인터페이스 OnMouseMove 메서드
        /// </summary>
        /// <param name="e">MouseEventArgs 객체</param>
        public void OnMouseMove(MouseEventArgs e)
        {
            _snapController.Check(e.Location);

            // Unlike the hole tool, only a Ctrl grid snap is applied here; an object snap point is
            // applied only when pins are created.
            _point = GetPoint(e.Location);
            SetGhostFigure(_point);

            _cadCon.View.UpdateDynamicView();
        }

        /// <summary>
        /// IController 인터페이스 OnMouseUp 메서드
        /// </summary>
        /// <param name="e">MouseEventArgs 객체</param>
        public void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// IController 인터페이스 OnKeyDown 메서드
        /// </summary>
        /// <param name="e">KeyEventArgs 객체</param>
        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) {
                if (_popup == null)
                    return;

                // After Escape the popup is null; Redraw and CreatorSymbolPin check for that
                // before calling it.
                _popup.DestroyPopup();
                _popup = null;
            }
        }

        /// <summary>
        /// 업데이트
        /// </summary>
        public void Update()
        {
        }

        /// <summary>
        /// SymbolPinDrawTool class의 Redraw 메서드
        /// </summary>
        /// <param name="graphics">Graphics 객체</param>
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            // The document is fetched again on each redraw so that the ghost pin names count up
            // from the popup's current state.
            // After Escape there is no popup to fetch it from, so the counter is put back after
            // drawing.
            if (_popup != null)
                _cacheSymDoc = _popup.UpdatedSymDoc();
            int pinsBefore = _cacheSymDoc.NumOfPinCreated;

            foreach (var ghostPinFig in _ghostPinFigs) {
                // The pin counter is increased once per ghost pin, so the preview names follow the
                // numbers the new pins would get.
                _cacheSymDoc.IncreasePin();

                ghostPinFig.HighlightDraw(graphics, CadView, _drawPen, null);

                // For example, prefix "P" with a count of 3 gives the name "P3" and the number
                // text "3".
                string pinName = _cacheSymDoc.PrefixPinName + _cacheSymDoc.NumOfPinCreated;
                string pinNumberName = _cacheSymDoc.NumOfPinCreated.ToString();

                SymbolPinTextCreator symbolPinTextCreator = new SymbolPinTextCreator(_design, null, ghostPinFig.FitBox, Direction.Horizon);
                IFigure nameText = symbolPinTextCreator.Create(pinName, "Name");
                IFigure numText = symbolPinTextCreator.Create(pinNumberName, "Number");

                if (nameText != null)
                    nameText.HighlightDraw(graphics, CadView, _drawPen, _brush);
                if (numText != null)
                    numText.HighlightDraw(graphics, CadView, _drawPen, _brush);
            }
            _cacheSymDoc.NumOfPinCreated = pinsBefore;

            DrawSnapPoint(graphics, _point);
            DrawCrossHair(graphics, _point);
        }

        /// <summary>
        /// SymbolPinDrawTool class의 Initialize 메서드 재정의
        /// </summary>
        protected override void Initialize()
        {
        }

        /// <summary>
        /// SymbolPinDrawTool class의 GetPoint 메서드
        /// </summary>
        /// <param name="mouseLocation">마우스 위치</param>
        /// <returns>PointD 형식의 Start Point</returns>
        private PointD GetPoint(System.Drawing.Point mouseLocation)
        {
            double pntX = CadView.XPixelToPosition(mouseLocation.X);
            double pntY = CadView.YPixelToPosition(mouseLocation.Y);
            bool gridSnapCheck = (Control.ModifierKeys & Keys.Control) == Keys.Control;

            if (gridSnapCheck) {
                var grid = Grid;
                var verticalGrid = Grid;

                pntX = GeometryUtil.SnapToGrid(pntX, grid);
                pntY = GeometryUtil.SnapToGrid(pntY, verticalGrid);
            }

            return new PointD(pntX, pntY);
        }

        /// <summary>
        /// SymbolPinDrawTool class의 SetGhostFigure 메서드
        /// </summary>
        /// <param name="point">첫번째 핀 좌표</param>
        private void SetGhostFigure(PointD point)
        {
            // The list is rebuilt on every move; the first pin is always at the cursor, even with
            // no popup.
            _ghostPinFigs = new List<IFigure>();
            _ghostPinFigs.Add(new PixelCircleFigure(point, CircuitAppSettings.PinPixelRadius));

            if (_popup == null)
                return;
            _cacheSymDoc = _popup.UpdatedSymDoc();

            int pinCount = _popup.PinCount();
            bool isHorizon = _popup.IsHorizon();

            // The loop adds pinCount-1 more pins one grid step apart, to the right when horizontal
            // and downwards (decreasing Y) otherwise.
            for (int i = 1; pinCount > i; i++) {
                if (isHorizon) {
                    double gap = _cacheSymDoc.Sheet.GridStepX;

                    // point is a parameter copy, so moving it here does not change _point.
                    point.X += gap;

                    _ghostPinFigs.Add(new PixelCircleFigure(point, CircuitAppSettings.PinPixelRadius));
                } else {
                    double gap = _cacheSymDoc.Sheet.GridStepX;

                    point.Y -= gap;

                    _ghostPinFigs.Add(new PixelCircleFigure(point, CircuitAppSettings.PinPixelRadius));
                }
            }
        }

        /// <summary>
        /// SymbolPinDrawTool class의 CreatorSymbolPin 메서드
        /// </summary>
        private void CreatorSymbolPin()
        {
            if (_ghostPinFigs == null || _ghostPinFigs.Count == 0 || _popup == null)
                return;

            _cacheSymDoc = _popup.UpdatedSymDoc();

            EntityType pintype = _popup.PinType();

            // Only the first pin is moved onto the snap point; the other ghost pins keep their
            // grid offsets from the cursor.
            if (_snapController.ExistSnapPoint) {
                var first = _ghostPinFigs[0] as PixelCircleFigure;
                first.CenterX = _snapController.SnapPointX;
                first.CenterY = _snapController.SnapPointY;
            }

            var symbolPinCreator = new SymbolPinCreator(_design, _ghostPinFigs, pintype, _cacheSymDoc);
            // The popup is refreshed only when creation succeeds, so its pin numbering moves on
            // only when pins were really added.
            if (symbolPinCreator.Do()) {
                _popup.Refresh();
            }
        }
        #endregion
    }
}
