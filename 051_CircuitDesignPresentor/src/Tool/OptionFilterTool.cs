/*
 * Recolors a set of filtered schematic figures to a common gray, lets the user brighten or darken
 * that color with the plus and minus keys, and restores the original colors on Escape or Dispose.
 * Do builds one color action per figure it finds (font color for text, line color for everything
 * else), executes them, and refreshes the brightness note. Each key step changes the shared color
 * and the level counter, rewrites the note, and re-applies every action with the new color by
 * undoing and re-executing it. The note list must hold at least three entries, because the entry
 * at index 2 carries the brightness level.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
// using ZenbeNex.SelectionControl; (no file declares this namespace)
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Paths; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
using System;

namespace CircuitDesignPresentor.Tool
{
    /// <summary>
    /// 배선도 조회필터링 툴
    /// </summary>
    public class OptionFilterTool : BaseDrawTool, 
        ZenbeNex.Controller.IController,
        IDisposable
    {
        #region PRIVATE MEMBER VARIABLES
        private readonly ICircuitDesign _diagram;              // 배선도 객체
        private readonly IEnumerable<string> _filteredSchmIds; // 필터링 대상 schm 객체아이디 set
        private Color _chgColor;

        private List<IAction> _ats; // 배선도 객체들에 대한 action list
        private List<NoteGraphics> _ngs; // 연결대상 정보를 갖는 note 객체들에 대한 list
        private string _orgBrightnessNodeContent;
        private const int BRIGHTNESSLEVEL_NOTE_IDX = 2;
        private int _brightnessLevel = 0;
        #endregion PRIVATE MEMBER VARIABLES

        #region CONSTRUCTOR
        public OptionFilterTool(ICircuitDesign diagram, IEnumerable<string> filteredSchmIds, 
            List<NoteGraphics> ngs)
            : base(
                diagram.Presentor.SelectionService,
                diagram.Presentor.FigureContainer,
                diagram.Presentor.View
                )
        {
            _diagram = diagram;
            _chgColor = Color.LightSlateGray;
            _filteredSchmIds = filteredSchmIds;
            _ngs = ngs;
            // The note's original text is captured once, so each update replaces the level suffix
            // instead of appending to it; fewer than three notes makes this index throw.
            _orgBrightnessNodeContent = _ngs[BRIGHTNESSLEVEL_NOTE_IDX].Content;
        }
        #endregion CONSTRUCTOR

        #region IMPLEMENTS IController INTERFACE
        public void OnMouseDown(MouseEventArgs e)
        {
        }
        public void OnMouseDoubleDown(MouseEventArgs e) { }
        public void OnMouseMove(MouseEventArgs e)
        {
        }
        public void OnMouseUp(MouseEventArgs e)
        {
        }
        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Undo();
            }

            // The note and the actions are refreshed even when SetStrokeColor rejects the step, in
            // which case they show the unchanged level and color.
            if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Oemplus)
            {
                SetStrokeColor(true, 25);
                UpdateNoteGraphics();
                ResetStrokeColors();
                
            }

            if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)
            {
                SetStrokeColor(false, 25);
                UpdateNoteGraphics();
                ResetStrokeColors();
            }
        }
        public void Update() { }

        // 배선도 객체들에 대한 리스트뷰 그리기 함수
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs); ;
        }
        #endregion IMPLEMENTS IController INTERFACE

        #region PRIVATE FUNCTIONS
        // 필터링 대상에 대한 action list 생성 함수
        private List<IAction> GetActions()
        {
            List<IFigure> targetFigures = new List<IFigure>();
            List<IAction> actions = new List<IAction>();
            // Ids whose figure cannot be found are skipped silently, so the action list can be
            // shorter than the id list.
            foreach (string id in _filteredSchmIds)
            {
                IFigure f = CircuitFindHelper.FindFigure(_diagram, id);
                if (f == null)
                    continue;

                targetFigures.Add(f);
            }

            foreach (IFigure tar in targetFigures)
            {
                IText text = tar as IText;
                if (text != null)
                {
                    actions.Add(new ChangeFontColorAction(text, _chgColor));
                }
                else
                {
                    actions.Add(new ChangeLineColorAction(tar, _chgColor));
                }
            }

            return actions;
        }

        // action 객체들 실행함수
        public void Do()
        {
            // Each call rebuilds _ats from the current id list and replaces the previous list.
            _ats = GetActions();

            // 배선도 객체들에 대한 Exe()
            foreach (IAction at in _ats)
            {
                at.Execute();
            }
            UpdateNoteGraphics();
            
            // 배선도 객체들 리스트뷰 그리기
            m_view.RenderAll(true);
        }

        public void SetStrokeColor(bool up, int step)
        {
            // Every channel moves by the same amount, and the step is applied only if all three
            // stay within 0..255. Starting from LightSlateGray (119,136,153), four up steps reach
            // blue 253 and a fifth (278) is rejected, so the level peaks at 4; four down steps
            // take red to 19 and a fifth (-6) is rejected, so the level bottoms out at -4.
            int chgValue = up == true ? step : -step;
            int chgR = _chgColor.R + chgValue;
            int chgG = _chgColor.G + chgValue;
            int chgB = _chgColor.B + chgValue;

            if (chgR >= 0 && chgG >= 0 && chgB >= 0)
            {
                if (chgR <= 255 && chgG <= 255 && chgB <= 255)
                {
                    if (up == true) _brightnessLevel++; else _brightnessLevel--;
                    // FromArgb with three components gives a fully opaque color.
                    _chgColor = Color.FromArgb(chgR, chgG, chgB);
                }
            }
        }

        private void UpdateNoteGraphics()
        {
            NoteGraphics note = _ngs[BRIGHTNESSLEVEL_NOTE_IDX] as NoteGraphics;
            // The level is appended as a signed number, so the note shows the original text
            // followed by, for example, 2 or -1.
            note.Content = _orgBrightnessNodeContent + _brightnessLevel;
        }

        public void ResetStrokeColors()
        {
            // 필터링 대상이 없는 경우 여기서 반환됨
            if (_ats == null || _ats.Count == 0) return;

            // 필터링 대상에 대한 설정 색깔 재설정
            foreach (IAction at in _ats)
            {
                // Only line and font color actions receive the new color; any other action type is
                // re-run unchanged below.
                ChangeLineColorAction lineAt = at as ChangeLineColorAction;
                if (lineAt != null)
                {
                    lineAt.NewColor = _chgColor;
                }
                else
                {
                    ChangeFontColorAction textAt = at as ChangeFontColorAction;
                    if (textAt != null)
                        textAt.NewColor = _chgColor;
                }
            }

            // 이미 실행된 action 들을 되돌린 뒤 새 색깔로 다시 실행
            foreach (IAction at in _ats)
            {
                // Undoing before re-executing lets each action apply the new color from the state
                // it started with; this depends on the actions having already been executed by Do.
                at.UnExecute();
                at.Execute();
            }
            m_view.RenderAll(true);
        }
        #endregion PRIVATE FUNCTIONS



        #region IMPLEMENTS IDisposable INTERFACE
        // 모든 action에 대한 undo() 수행
        private void Undo()
        {
            CadControl cadCon = m_view as CadControl; // 닫은 시점에 m_view는 CADControl이 아님
            if (cadCon != null)
            {
                // If the canvas is a CadControl with no off-screen bitmap, the whole undo is
                // skipped and the figures keep the filter colors.
                if (cadCon.OffScreenBitmap == null) return;
            }
            if (_ats == null) return;
            foreach (IAction at in _ats)
            {
                at.UnExecute();
            }
            m_view.RenderAll(true);
        }
        void IDisposable.Dispose()
        {
            // Disposing the tool restores the figures' colors through the same path as the Escape
            // key.
            Undo();
        }
        #endregion IMPLEMENTS IDisposable INTERFACE
    }
}
