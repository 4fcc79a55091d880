/*
 * Puts template part-number labels around a template figure as one undoable batch. The constructor
 * builds a bold white text of the given string in a fixed font, at size 25, at the origin. On each
 * read the getter first queues deletes for every figure in the container tagged as a template part
 * number. It then places four copies of the text at the template's top left, top right, bottom
 * left and bottom right, and queues their creation.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using System;
using System.Collections.Generic;
using System.Drawing;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CompositeAction
{
    public class TemplatePartNumberCreation : CompositeAction
    {
        #region Private Fields
        string _txt;
            IFigure _templateF;
        /// <summary>
        /// Stays at the origin and is never moved itself. Only its copies are moved, so the offsets
        /// are always computed from this fixed box.
        /// </summary>
        TextFigure _partNumTxtF = null;
        #endregion

        #region public Constructor
        public TemplatePartNumberCreation(IHarnessDesign design, IFigure templateF, string txt)
            : base(design)
        {
            _txt = txt;
            _templateF = templateF;
            _partNumTxtF = new TextFigure(_txt, "굴림체" ,new Lemonade.Mathmatics.PointD(0, 0), 25);
            _partNumTxtF.FillColor = Color.White;
            _partNumTxtF.FontStyle = System.Drawing.FontStyle.Bold;
            
            _partNumTxtF.Tag = HarnessTags.TemplatePartNumber;
        }
        #endregion

        #region Public Properties
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> execuationItems = new List<AbstractAction>();
                var templatePartNumAnnotationLayer = m_design.GetLayer(HarnessLayerType.Annotation);

                var allFigures = m_design.Presentor.FigureContainer.AllFigures;
                var figureContainer = m_design.Presentor.FigureContainer;
                var selectionService = m_design.Presentor.SelectionService;

                // Figures without a tag are skipped. The scan runs before the new copies exist, so
                // only earlier labels are deleted.
                foreach(IFigure annotationF in allFigures)
                if (annotationF.Tag == null) continue;
                else if ((annotationF.Tag).Equals(HarnessTags.TemplatePartNumber))
                        execuationItems.Add(new DeleteFigureAction(annotationF,figureContainer, selectionService));

                IFigure partNumber1 = _partNumTxtF.Copy();
                IFigure partNumber2 = _partNumTxtF.Copy();
                IFigure partNumber3 = _partNumTxtF.Copy();
                IFigure partNumber4 = _partNumTxtF.Copy();



                // Left copies are centred a quarter of the template width left of its centre.
                // Right copies end a quarter width right of the centre, less 180. For a template
                // 800 wide centred at x 1000, the left centres land at 800 and the right edges at
                // 1020.
                double templateTotalWidth = _templateF.FitBox.Width;
                double templateTotalHeight = _templateF.FitBox.Height;

                // The top pair has its top edge set to the template's top minus 35; the bottom
                // pair has its bottom edge set to the template's bottom plus 13.
                Lemonade.Mathmatics.Vector2D translationLP = new Lemonade.Mathmatics.Vector2D(
                    _templateF.FitBox.CenterX - partNumber1.FitBox.CenterX - templateTotalWidth/4,
                    _templateF.FitBox.Top - partNumber1.FitBox.Top -35); //Anchored On BoundaryBox

                Lemonade.Mathmatics.Vector2D translationRP = new Lemonade.Mathmatics.Vector2D(
                    _templateF.FitBox.CenterX - partNumber2.FitBox.Right + templateTotalWidth/4 - 180,
                    _templateF.FitBox.Top - partNumber2.FitBox.Top - 35); //Anchored On BoundaryBox

                Lemonade.Mathmatics.Vector2D translationLD = new Lemonade.Mathmatics.Vector2D(
                    _templateF.FitBox.CenterX - partNumber3.FitBox.CenterX - templateTotalWidth/4,
                    _templateF.FitBox.Bottom - partNumber3.FitBox.Bottom + 13); //Anchored On BoundaryBox

                Lemonade.Mathmatics.Vector2D translationRD = new Lemonade.Mathmatics.Vector2D(
                    _templateF.FitBox.CenterX - partNumber4.FitBox.Right + templateTotalWidth/4 - 180,
                    _templateF.FitBox.Bottom - partNumber4.FitBox.Bottom + 13); //Anchored On BoundaryBox

                partNumber1.Move(translationLP);
                partNumber2.Move(translationRP);
                partNumber3.Move(translationLD);
                partNumber4.Move(translationRD);

                // The creations follow all the deletes, so the old labels are removed before the
                // four new ones are added.
                execuationItems.Add(new CreateFigureAction(partNumber1, figureContainer, selectionService));
                execuationItems.Add(new CreateFigureAction(partNumber2, figureContainer, selectionService));
                execuationItems.Add(new CreateFigureAction(partNumber3, figureContainer, selectionService));
                execuationItems.Add(new CreateFigureAction(partNumber4, figureContainer, selectionService));
                return execuationItems;
            }
        }
        #endregion
    }

}
