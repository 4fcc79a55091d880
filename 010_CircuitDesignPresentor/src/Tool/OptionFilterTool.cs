/*
 * Recolors a set of filtered schematic figures toward the view's surface color and lets the user
 * tune that color's brightness from the keyboard. Do builds one color-change action per figure it
 * finds: font color for texts, line color for everything else. It executes the actions and
 * renders. The plus and minus keys step the color by 25 on each channel, refresh the brightness
 * note, and reapply every action with the new color. Escape and Dispose both unexecute the
 * actions. The note graphics are drawn on each redraw, and the third one shows its original text
 * followed by the current brightness level.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ZenbeNex;
using ZenbeNex.Controller;
// using Lemonade.Collections; (no file declares this namespace)
using ZenbeNex.Kernel;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Tool
{
    public class OptionFilterTool : BaseDrawTool, IController, IDisposable
    {
        readonly ICircuitDesign _diagram;
        readonly IEnumerable<string> _filteredSchmIds;

        /// <summary>
        /// Index into _ngs of the note that shows the brightness level; the constructor reads it,
        /// so the list must hold at least three entries.
        /// </summary>
        const int BRIGHTNESSLEVEL_NOTE_IDX = 2;

        /// <summary>
        /// Starts as the view's surface color and then moves in equal steps on R, G and B together.
        /// </summary>
        private Color _chgColor;
        /// <summary>
        /// Null until Do runs; Undo and ResetStrokeColors return early while it is null.
        /// </summary>
        private List<IAction> _ats = null;
        private List<NoteGraphics> _ngs = null;
        /// <summary>
        /// Captured once so each update replaces the level suffix instead of appending to it.
        /// </summary>
        private string _orgBrightnessNodeContent;

        /// <summary>
        /// Counts accepted steps, +1 for each lighter step and -1 for each darker one; a rejected
        /// step leaves it unchanged.
        /// </summary>
        private int _brightnessLevel = 0;

        public OptionFilterTool(ICircuitDesign diagram, IEnumerable<string> filteredSchmIds, List<NoteGraphics> ngs)
            : base(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, diagram.Presentor.View)
        {
            _diagram = diagram;
            _chgColor = diagram.Presentor.View.SurfaceColor;
            _filteredSchmIds = filteredSchmIds;
            _ngs = ngs;
            _orgBrightnessNodeContent = _ngs[BRIGHTNESSLEVEL_NOTE_IDX].Content;
        }

        #region Implemenattion of IController

        public void OnMouseDown(MouseEventArgs e) { }

        public void OnMouseDoubleDown(MouseEventArgs e) { }

        public void OnMouseMove(MouseEventArgs e) { }

        public void OnMouseUp(MouseEventArgs e) { }

        public void OnKeyDown(KeyEventArgs e) 
        {
            // Escape is checked separately from the other keys; it reverts the colors but does not
            // dispose the tool.
            if (e.KeyCode == Keys.Escape)
            {
                Undo();
            }

            // The keypad plus key and the main-keyboard plus key both lighten.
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

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
        }

        #endregion

        /// <summary>
        /// Schematic ids with no figure in the diagram are skipped, so there can be fewer actions
        /// than ids.
        /// </summary>
        private List<IAction> GetActions()
        {
            List<IFigure> figures = new List<IFigure>();
            foreach (string schmId in _filteredSchmIds)
            {
                IFigure fig = CircuitFindHelper.FindFigure(_diagram, schmId);
                if (fig == null) continue;

                figures.Add(fig);
            }

            List<IAction> actions = new List<IAction>();
            foreach (IFigure fig in figures)
            {
                IText text = fig as IText;
                if (text != null)
                {
                    actions.Add(new ChangeFontColorAction(text, _chgColor));
                }
                else
                {
                    actions.Add(new ChangeLineColorAction(fig, _chgColor));
                }
            }

            return actions;
        }

        public void Do()
        {
            // The actions are kept in _ats so later brightness steps and Undo work on the same
            // instances.
            _ats = GetActions();

            foreach(IAction a in _ats)
            {
                a.Execute();
            }

            UpdateNoteGraphics();
            m_view.RenderAll(true);
        }

        /// <summary>
        /// Adds step to R, G and B, or subtracts it when up is false, and rejects the whole step if
        /// any channel would leave 0..255. Example: a surface of (240,240,240) stepped up by 25
        /// gives 265, so the color and level stay unchanged; stepped down it gives (215,215,215)
        /// and level -1. The new color is fully opaque.
        /// </summary>
        public void SetStrokeColor(bool up, int step)
        {
            int colorStep = up ? step : -step;

            int r = _chgColor.R + colorStep;
            int g = _chgColor.G + colorStep;
            int b = _chgColor.B + colorStep;

            if (r < 0 || g < 0 || b < 0) return;
            if (r > 255 || g > 255 || b > 255) return;

            if (up)
                _brightnessLevel++;
            else
                _brightnessLevel--;

            _chgColor = Color.FromArgb(r, g, b);
        }

        private void UpdateNoteGraphics()
        {
            NoteGraphics ng = _ngs[BRIGHTNESSLEVEL_NOTE_IDX];
            ng.Content = _orgBrightnessNodeContent + _brightnessLevel.ToString();
        }

        /// <summary>
        /// Writes _chgColor into each action's NewColor, then unexecutes and executes each action
        /// again, so the figures take the new color without new actions being created.
        /// </summary>
        public void ResetStrokeColors()
        {
            if (_ats == null || _ats.Count == 0) return;

            foreach (IAction a in _ats)
            {
                ChangeLineColorAction lca = a as ChangeLineColorAction;
                if (lca != null)
                {
                    lca.NewColor = _chgColor;
                }
                else
                {
                    ChangeFontColorAction fca = a as ChangeFontColorAction;
                    if (fca != null) fca.NewColor = _chgColor;
                }
            }

            // Each action is unexecuted and executed again so that its updated NewColor is
            // applied.
            foreach (IAction a in _ats)
            {
                a.UnExecute();
                a.Execute();
            }

            m_view.RenderAll(true);
        }

        private void Undo()
        {
            // When the view is a CadControl with no off-screen bitmap, nothing is reverted.
            CadControl cc = m_view as CadControl;
            if (cc != null)
            {
                if (cc.OffScreenBitmap == null) return;
            }

            if (_ats == null) return;

            foreach (IAction a in _ats)
            {
                a.UnExecute();
            }

            m_view.RenderAll(true);
        }

        #region Implementation of IDisposable

        /// <summary>
        /// Disposing reverts the colors through the same path as the Escape key.
        /// </summary>
        void IDisposable.Dispose()
        {
            Undo();
        }

        #endregion
    }
}
