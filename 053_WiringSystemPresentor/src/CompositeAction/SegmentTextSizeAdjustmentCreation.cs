/*
 * Shrinks the part-number labels of short segments so they fit. The getter visits every figure on
 * the segment layer that is also a topology segment with a virtual length of at most 30. For each
 * tapping material after the first part property, it checks the material's annotation label. If
 * that label is a text figure of category -9982 and is wider than the length, it queues a geometry
 * change to a copy scaled to 75%.
 */
using WiringSystem.Presentor.Helper;
using GuiLabs.Undo;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Command;
using Lemonade.Mathmatics;

namespace WiringSystem.Presentor.CompositeAction
{
    public class SegmentTextSizeAdjustmentCreation:CompositeAction
    {
        #region Public Constructor
        public SegmentTextSizeAdjustmentCreation(IHarnessDesign design)
            : base(design)
        {
        }
        #endregion
        #region Public  properties
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                
                List<AbstractAction> executionItems = new List<AbstractAction>();
                var layer=m_design.GetLayer(HarnessLayerType.Segment);
                var oneToOneRelations = m_design.RelationContainer.OneToOneRelations;
                TextFigure partNumFigure = null;
                foreach (var figure in layer.Figures)
                { 
                var segment=m_design.Document.Topologies.FindItem<WiringSystem.Model.Topology.Segment>(figure.UniqueName);
              if(segment==null)
                  continue;
              // The first part property's virtual length is the yardstick; segments longer than 30
              // are left alone.
              var serviedLength=segment.PartProperties[0].VirtualLength.Value.Component;
              if (serviedLength > 30) continue ;
              for(int l=1;l<segment.PartProperties.Count; l++)
              {
                  var id = segment.PartProperties[l].TappingMaterial.AnnotationId;
                  if (string.IsNullOrEmpty(id)) continue;
                  var text = m_design.Presentor.FigureContainer.FindFigure(id);
                  if (text == null) continue;
                // partNumFigure is reset per label, so a label of another category is skipped.
                partNumFigure = null;
                if( text.Category==-9982)
                    partNumFigure =  text as TextFigure;
                if (partNumFigure == null) continue;
               
                var width=partNumFigure.FitBox.Width;
                if (width > serviedLength)
                { 
                  var textClone=  partNumFigure.Copy();
                  textClone.UniqueName = partNumFigure.UniqueName;
                  // The copy keeps the label's unique name and is scaled about its top centre, so
                  // the top edge stays put. A label 28 wide on a segment 20 long becomes 21 wide,
                  // and a single pass scales it only once even if it still overflows.
                  textClone=textClone.ScaleAt(0.75,new PointD(partNumFigure.FitBox.CenterX,partNumFigure.FitBox.Top)) as TextFigure;
                  textClone.SetBoundBoxes();
                  ChangeGeometryAction cga = new ChangeGeometryAction(partNumFigure,textClone);
                  executionItems.Add(cga);
                
                }
                  
              }
                }
                return executionItems;
            }
        }
        #endregion
    }
}
