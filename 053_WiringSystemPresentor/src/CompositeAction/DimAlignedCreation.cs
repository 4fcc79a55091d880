/*
 * Builds the undoable steps that swap a drawn figure and its text for new ones. When a compound
 * figure is given and an old figure is set, it first queues the deletion of one text figure tagged
 * as that figure's aligned-dimension text, then the deletion of the old figure itself. It then
 * queues the creation of the new text figure and the compound figure. Deletions always come before
 * creations, and nothing is queued when no compound figure is given.
 */
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Util;
using WiringSystem.Presentor.Helper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// For Tube Dimension Textfigure or tappingmaterial text figure Created This class would be helpful while copying the figure/s
    /// </summary>
    public class DimAlignedCreation : CompositeAction
    {
        /// <summary>
        /// Figure created last; when null the whole action list stays empty.
        /// </summary>
        private IFigure m_compoundF;
        /// <summary>
        /// Figure being replaced; when null nothing is deleted and only the two creations are
        /// queued.
        /// </summary>
        private IFigure m_figure;
        private TextFigure m_textF;

        /// <summary>
        /// Created DimAlignedCreation instance
        /// </summary>
        /// <param name="design"></param>
        /// <param name="compoundF"></param>
        /// <param name="txtF"></param>
        /// <param name="figure"></param>
        public DimAlignedCreation(IHarnessDesign design, IFigure compoundF, TextFigure txtF, IFigure figure)
            : base(design)
        {
            this.m_compoundF = compoundF;
            this.m_textF = txtF;
            this.m_figure = figure;
        }

        /// <summary>
        /// Executed items if alignment is updated such as Vertical to Horizontal or viceversa
        /// </summary>
        public override IEnumerable<GuiLabs.Undo.AbstractAction> ExecutionItems
        {
            get
            {
                List<GuiLabs.Undo.AbstractAction> actionList = new List<GuiLabs.Undo.AbstractAction>();
                //Its for Tubedimension Figure
                ILayer extLyr = AppHelper.GetLayer(m_design, HarnessLayerType.ExteriorMaterial);
                // With no compound figure the list is returned empty, so neither deletions nor the
                // text creation happen.
                if (m_compoundF != null)
                {
                    if (m_figure != null)
                    {
                        IEnumerable<IFigure> figs = m_design.Presentor.FigureContainer.AllFigures;
                        foreach (IFigure txtF in figs)
                        {
                            TextFigure txtFig = txtF as ZenbeNex.TextFigure;
                            if (txtFig == null)
                                continue;
                            if (txtF.Tag == null)
                                continue;

                            // A tag such as "DimAligned/Tube12" splits into two parts; it matches
                            // when the first part contains "DimAligned" and the second equals the
                            // old figure's unique name "Tube12". A tag with three parts, such as
                            // "DimAligned/A/B", is never matched.
                            string[] strlst = txtF.Tag.ToString().Split('/');
                            if (strlst.Length == 2)
                                if (strlst[0].Contains("DimAligned"))
                                    if (strlst[1]==m_figure.UniqueName)
                                    {
                                        actionList.Add(new DeleteFigureAction(txtF
                                                        , m_design.Presentor.FigureContainer
                                                        , m_design.Presentor.SelectionService));
                                        // Only the first matching text figure is deleted; any
                                        // further figures with the same tag stay.
                                        break;
                                    }

                        }
                        // The old figure's deletion is queued after its label's deletion.
                        actionList.Add(new DeleteFigureAction(m_figure, m_design.Presentor.FigureContainer
                                                                       , m_design.Presentor.SelectionService));

                    }
                    actionList.Add(new CreateFigureAction(m_textF, m_design.Presentor.FigureContainer
                                                                        , m_design.Presentor.SelectionService));
                    actionList.Add(new CreateFigureAction(m_compoundF, m_design.Presentor.FigureContainer
                                                                        , m_design.Presentor.SelectionService));

                }
                return actionList;
            }
        }
    }
}
