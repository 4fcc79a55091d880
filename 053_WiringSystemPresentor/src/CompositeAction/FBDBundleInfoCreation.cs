/*
 * Rebuilds the bundle labels on a harness drawing as one list of undoable actions. Reading
 * ExecutionItems first queues deletion of every annotation figure tagged as bundle info, together
 * with its relation. Then, for each segment id in the bundle-size map that has both a figure and a
 * topology segment, it queues a red bundle-size label and a blue wire-count label near the
 * segment's center. Both labels are related to the segment figure and fixed to the segment model.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using Lemonade.Core;
using Lemonade.Core.Action;
// using Lemonade.Document; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction
{
    public class FBDBundleInfoCreation : CompositeAction
    {
        /// <summary>
        /// Bundle size per segment id; the value becomes the red label's text.
        /// </summary>
        private Dictionary<string, double> m_segIdBundleSizeMap = new Dictionary<string, double>();
        private Dictionary<string, Dictionary<string, string>> m_segIdcircuitListMap = new Dictionary<string, Dictionary<string, string>>();
        public FBDBundleInfoCreation(IHarnessDesign design, Dictionary<string, double> segIdBundleSizeMap, Dictionary<string, Dictionary<string, string>> segIdcircuitListMap )
            : base(design)
        {
            m_segIdBundleSizeMap = segIdBundleSizeMap;
            m_segIdcircuitListMap = segIdcircuitListMap;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                var etcLayer = m_design.GetLayer(HarnessLayerType.Others);
                var segLayer = m_design.GetLayer(HarnessLayerType.Segment);// 세그먼트 레이어
                var tagLayer = m_design.GetLayer(HarnessLayerType.Annotation);// 주석 레이어
                List<AbstractAction> result = new List<AbstractAction>();
                // Deletions are queued before any creation, so labels from an earlier run are
                // removed before the new ones are added; figures whose Tag is not a string count
                // as untagged and stay.
                foreach (ILayer layer in m_design.Presentor.FigureContainer.Layers)
                {
                    if (layer.Name.Equals("Annotation"))
                    {
                        foreach (IFigure figure in layer.Figures)
                        {                          
                            string ct = "";
                            string str = figure.Tag as string;
                            if (str != null)
                                ct = str;
                            if (ct.Equals(HarnessTags.BundleInfo))//bundleinfo인 애들만 지운다
                            {
                                result.Add(new DeleteFigureOnLayerAction(figure, tagLayer, m_design.Presentor.SelectionService));
                                result.Add(new DeleteOneToOneRelation(m_design.RelationContainer, figure.UniqueName));
                            }
                        }
                    }
                }
                // With a null bundle-size map, only the deletions are returned.
                if (m_segIdBundleSizeMap != null)
                {
                    //m_segIdBundleSizeMap : 세그먼트별 bundlesize
                    foreach (KeyValuePair<string, double> kv in m_segIdBundleSizeMap)
                    {
                        // Segments missing from the segment layer or from the topology are skipped
                        // without a label.
                        IFigure copySeg = segLayer.FindFigure(kv.Key);
                        if (copySeg == null)
                            continue;
                        Segment copyTopoSeg = m_design.Document.Topologies.FindItem<Segment>(copySeg.UniqueName);//copyTopoSeg는 카피할 세그먼트
                        if (copyTopoSeg == null)
                        {
                            continue;
                        }
                        PointD pt = new PointD(copySeg.FitBox.CenterX, copySeg.FitBox.CenterY);
                        // Label heights follow the grid: 1.1 grid steps for the bundle size and
                        // 0.8 for the wire count, so a grid step of 5 gives 5.5 and 4.
                        double sizeViewInM = m_design.SheetInformation.GridStepX * 1.1;
                        TextFigure bundleInfoF = new TextFigure(kv.Value.ToString(), pt, sizeViewInM);
                        bundleInfoF.FillColor = Color.Red;
                        bundleInfoF.Category = (int)FigureCategory.BundleInfo;
                        bundleInfoF.Tag = HarnessTags.BundleInfo;
                        //텍스트 박스 설정
                        bundleInfoF.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(bundleInfoF, m_design.Presentor.View.ViewHandler));
                        // After the bound box is set from the rendered text, the label is moved so
                        // its center sits a quarter of its height below pt.Y in value; a height of
                        // 4 puts the center at pt.Y minus 1.
                        bundleInfoF.Move(new Vector2D(pt.X - bundleInfoF.FitBox.CenterX, pt.Y - bundleInfoF.FitBox.CenterY - bundleInfoF.FitBox.HalfHeight / 2.0));
                        //wire정보
                        int wireCount = m_segIdcircuitListMap[kv.Key].Count;
                        double wireSizeViewInM = m_design.SheetInformation.GridStepX * 0.8;
                        TextFigure wIdentF = new TextFigure(wireCount.ToString(), pt, wireSizeViewInM);
                        wIdentF.FillColor = Color.Blue;
                        wIdentF.Category = (int)FigureCategory.BundleInfo;
                        wIdentF.Tag = HarnessTags.BundleInfo;
                        //텍스트 박스 설정
                        wIdentF.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(wIdentF, m_design.Presentor.View.ViewHandler));
                        // The wire-count center goes to pt.Y plus half the bundle label's height.
                        // With that height at 4, the two centers end up at pt.Y - 1 and pt.Y + 2,
                        // 3 apart.
                        wIdentF.Move(new Vector2D(pt.X - wIdentF.FitBox.CenterX, pt.Y - wIdentF.FitBox.CenterY + bundleInfoF.FitBox.HalfHeight));
       
                        //번들정보 추가
                        CreateFigureOnLayerAction createBundleInfoFig = new CreateFigureOnLayerAction(bundleInfoF, tagLayer, m_design.Presentor.SelectionService);
                        result.Add(createBundleInfoFig);
                        OneToOneRelation b1 = new OneToOneRelation(bundleInfoF.UniqueName, copySeg.UniqueName, "");
                        result.Add(new CreateOneToOneRelation(m_design.RelationContainer, b1));
                        // wire정보 추가
                        CreateFigureOnLayerAction createWireCaptNFig = new CreateFigureOnLayerAction(wIdentF, tagLayer, m_design.Presentor.SelectionService);
                        result.Add(createWireCaptNFig);
                        OneToOneRelation w1 = new OneToOneRelation(wIdentF.UniqueName, copySeg.UniqueName, "");
                        result.Add(new CreateOneToOneRelation(m_design.RelationContainer, w1));

                        // Besides the relations, both labels are recorded as fixings on the
                        // segment model under their BundleInfo category.
                        AddFixingOnTopologyAction attachAction = new AddFixingOnTopologyAction(copyTopoSeg, new AssignmentInfo(bundleInfoF.UniqueName, bundleInfoF.Category));
                        result.Add(attachAction);
                        AddFixingOnTopologyAction attachAction2 = new AddFixingOnTopologyAction(copyTopoSeg, new AssignmentInfo(wIdentF.UniqueName, wIdentF.Category));
                        result.Add(attachAction2);
                    }
                }                
                return result;
            }
        }       
    }
}
