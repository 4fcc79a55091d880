/*
 * Sets either the stroke color or the fill color of the figures that were selected when the
 * command was built, as one undoable step. The constructor snapshots the selection into a list.
 * Run walks that list, keeps only primitive figures, and looks each one up again in the figure
 * container by unique name. It then builds a stroke or fill action depending on ColorType. All
 * actions are recorded inside a single transaction, and the view is redrawn.
 */
using System.Collections.Generic;
using ZenbeNex;
using System.Drawing;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using CircuitDesignPresentor.Action;
using ZenbeNex.Command;
using CircuitDesignPackage.Data;
using CircuitDesignPackage;

namespace CircuitDesignCommands
{
    public class ChangeColorCommand : CircuitCommand
    {
        private IDictionary<string, IFigure> m_selectionFigures;
        /// <summary>
        /// Copy of the selection values taken in the constructor, so changes to the selection after
        /// construction do not change which figures Run visits.
        /// </summary>
        private IList<IFigure> m_copySelectionFigures;
        private Color m_strokeColor;
        private Color m_fillColor;
        private ChangeColorType m_colorType;

        public ChangeColorCommand(ICircuitDesign design, Color strokeColor, Color fillColor)
            : base(design)
        {
            _design = design;
            m_strokeColor = strokeColor;
            m_fillColor = fillColor;
            m_selectionFigures = _design.Presentor.SelectionService.SelectionFigures;
            m_copySelectionFigures = new List<IFigure>(m_selectionFigures.Values);
        }

        /// <summary>
        /// Chooses the branch in Run, so set it before calling Run; a value other than Stroke or
        /// Fill builds no actions at all.
        /// </summary>
        public ChangeColorType ColorType
        {
            set => m_colorType = value;
            get => m_colorType;
        }

        public override bool Run()
        {
            if (m_copySelectionFigures.Count == 0)
                return false;

            List<IAction> actions = new List<IAction>();

            foreach (IFigure figure in m_copySelectionFigures)
            {
                if (figure == null)
                    continue;

                if (!AppHelper.IsPrimitiveFigure(figure))
                    continue;
                
                var searchedFigure = _design.Presentor.FigureContainer.FindFigure(figure.UniqueName);

                if (ColorType == ChangeColorType.Stroke)
                {
                    ChangeStrokeColorAction action =
                        new ChangeStrokeColorAction(searchedFigure, m_strokeColor);
                    actions.Add(action);
                }
                else if (ColorType == ChangeColorType.Fill)
                {
                    // In fill mode, only figures that implement IFillFigure get an action; the
                    // others are skipped silently.
                    IFillFigure fillFigure = searchedFigure as IFillFigure;
                    if (fillFigure != null)
                    {
                        ChangeFillColorAction action =
                            new ChangeFillColorAction(searchedFigure, m_fillColor);
                        actions.Add(action);
                    }
                }
            }

            using (Transaction tr = Transaction.Create(_design.ActionManager))
            {
                foreach (IAction action in actions)
                {
                    _design.ActionManager.RecordAction(action);
                }
            }

            // render
            _design.Presentor.View.RenderAll(true);
            return true;
        }
    }
}
