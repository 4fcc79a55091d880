using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Helper; (no file declares this namespace)
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Create.Symbol;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Edit;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// 심볼문구 객체 그리기 도구
    /// </summary>
    public class SymbolTextDrawTool : CreateHarnessTool, IController
    {
        #region Private Fields
        /// <summary>
        /// Notify Graphics 리스트
        /// </summary>
        private List<NoteGraphics> _ngs;

        /// <summary>
        /// 심볼문구의 중심이 될 포인트 정보
        /// </summary>
        private PointD _point = PointD.Empty;
        #endregion

        /// <summary>
        /// Creates a new instance of the SymbolTextDrawTool class.
        /// </summary>
        /// <param name="design">The Circuit Diagram</param>
        public SymbolTextDrawTool(ICircuitDesign design)
            : base(design)
        {
            // The project's own setting is used when there is one; otherwise a default setting is
            // used.
            ProjectSetting setting = design.Project?.Setting ?? new ProjectSetting();
            _ngs = NoteCreator.CreateSymbolFollowText(setting);
        }

        #region Method
        /// <summary>
        /// IController 인터페이스 OnKeyDown 메서드
        /// </summary>
        /// <param name="e">KeyEventArgs 객체</param>
        public void OnKeyDown(KeyEventArgs e)
        {
        }

        /// <summary>
        /// IController 인터페이스 OnMouseDoubleDown 메서드
        /// </summary>
        /// <param name="e">MouseEventArgs 객체</param>
        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        /// <summary>
        /// IController 인터페이스 OnMouseDown 메서드
        /// </summary>
        /// <param name="e">MouseEventArgs 객체</param>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (CreateSymbol()) {
                _design.Presentor.View.RenderAll(true);
                _design.Presentor.View.RestoreSelectionMode();
            }
        }

        /// <summary>
        /// 심볼문구 생성 메서드
        /// </summary>
        /// <returns>값 true</returns>
        private bool CreateSymbol()
        {
            // Only the "Name" attribute is requested, so one name text is created at the cursor.
            var dic = new Dictionary<string, bool>();
            dic.Add("Name", true);

            var creator = new SBDiagramAttributeCreator(_design, dic, _point, true);
            var fg = creator.Do();

            var am = _design.ActionManager;
            // All figures are recorded in one undo transaction, so a single undo removes the whole
            // text placement.
            using (var t = GuiLabs.Undo.Transaction.Create(am)) {
                foreach (var f in fg) {
                    am.RecordAction(f);
                }
            }
            // This always returns true, so every left click re-renders and returns the view to
            // selection mode.
            return true;
        }

        /// <summary>
        /// IController 인터페이스 OnMouseMove 메서드
        /// </summary>
        /// <param name="e">MouseEventArgs 객체</param>
        public void OnMouseMove(MouseEventArgs e)
        {
            // Here the text follows the raw cursor position, with no grid or object snap.
            double pntX = CadView.XPixelToPosition(e.Location.X);
            double pntY = CadView.YPixelToPosition(e.Location.Y);

            _point = new PointD(pntX, pntY);

            _design.Presentor.View.UpdateDynamicView();
        }

        /// <summary>
        /// IController 인터페이스 OnMouseUp 메서드
        /// </summary>
        /// <param name="e">MouseEventArgs 객체</param>
        public void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// SymbolTextDrawTool class의 Redraw 메서드
        /// </summary>
        /// <param name="graphics">Graphics 객체</param>
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            SymbolFollowTextCreator symbolFollowTextCreator = new SymbolFollowTextCreator(_design);
            // The preview is rebuilt on every redraw from the design name at the cursor, matching
            // what CreateSymbol places.
            var text = symbolFollowTextCreator.Create(_design.Name, _point, "GeneralText");
            text.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _drawPen, _brush);
        }

        /// <summary>
        /// SymbolTextDrawTool class의 Update 메서드
        /// </summary>
        public void Update()
        {
        }
        #endregion
    }
}
