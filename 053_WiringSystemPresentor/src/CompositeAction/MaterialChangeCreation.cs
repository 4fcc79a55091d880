/*
 * Rebuilds the exterior-material figures of each segment whose key is in the bundle-size map, and
 * returns them as undoable actions without drawing anything itself. For each segment, the main
 * bundle comes from part property 0 and layers 1 to 3 from their annotation ids. For every figure
 * built it queues a move of the segment's virtual-length label, then the deletion of the old
 * material figure and the creation of the new one on the exterior layer. _type picks the
 * tapping-material or image way of building the layer figures. A progress window is shown for as
 * long as the getter runs, so each read of ExecutionItems repeats all of this work.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ZenbeNex;
using WiringSystem.Presentor;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Controller.CompositeAction;
// using Lemonade.Relation; (no file declares this namespace)
using Lemonade.Core;
using DevExpress.XtraVerticalGrid;
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Gui.FBD_UI;
// using ZenbeNex.Handler.Listener; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex.Util;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
// using ZenbeNex.Corner; (no file declares this namespace)
// using ZenbeNex.Chamfer; (no file declares this namespace)
// using ZenbeNex.GeometryExtenstion; (no file declares this namespace)
// using ZenbeNex.Point; (no file declares this namespace)
using ZenbeNex.Command;
// using ZenbeNex.Command.Actions; (no file declares this namespace)
// using ZenbeNex.Util.Action; (no file declares this namespace)

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// Current Placed Material Figure Name changed by User, reflect here.
    /// </summary>
    public class MaterialChangeCreation : CompositeAction
    {
        /// <summary>
        /// Key SegmentID and Value dictionary key with CircuitID and Value with wireGauge for Segment
        /// </summary>
        Dictionary<string, Dictionary<string, string>> _segIdcircuitListMap;
        /// <summary>
        /// Segment id to bundle size; its keys drive the loop and its count is the progress bar's
        /// maximum.
        /// </summary>
        private Dictionary<string, double> _segIdBundleSizeMap;
        /// <summary>
        /// Layer where old material figures are deleted and new ones are created; it is also
        /// searched by GetMaterialFigure.
        /// </summary>
        private ILayer _extLyr;
        private ILayer _segLyr;
        private ILayer _nodelyr;
        /// <summary>
        /// Compared with HarnessTags.TappingMaterial and HarnessTags.Image. Any other value skips
        /// both mode branches, so the shared swap code reuses whatever figure an earlier step left
        /// in PLAfigure.
        /// </summary>
        private string _type;

        /// <summary>
        /// The layers are looked up once here, so the design must already hold the exterior,
        /// segment and node layers when the object is built.
        /// </summary>
        public MaterialChangeCreation(IHarnessDesign design, Dictionary<string, Dictionary<string, string>> segIdcircuitListMap,
            Dictionary<string, double> segIdBundleSizeMap, string type)
            : base(design)
        {
            _segIdcircuitListMap = segIdcircuitListMap;
            _segIdBundleSizeMap = segIdBundleSizeMap;
            _extLyr = AppHelper.GetLayer(m_design, HarnessLayerType.ExteriorMaterial);
            _segLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
            _nodelyr = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
            _type = type;
        }

        /// <summary>
        /// Executed items 
        /// </summary>
        public override IEnumerable<GuiLabs.Undo.AbstractAction> ExecutionItems
        {
            get
            {
                List<GuiLabs.Undo.AbstractAction> actionList = new List<GuiLabs.Undo.AbstractAction>();
                Dictionary<string, Tube> tbLibMap = FBDHelper.GetTubeLibraryMap();
                // Relations keyed by id; in image mode these are searched for the text figure tied
                // to an old material figure.
                IDictionary<string, Lemonade.Core.IOneToOneRelation> onetoOneRelationDic = this.m_design.RelationContainer.OneToOneRelations;
                ILayer annoLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                // Material label text; each main bundle and each layer overwrites it before use.
                string plaLayStr = "";
                
                //Progress Bar Loading status Updation
                ProgressSymbol ps = new ProgressSymbol();
                ps.Show();

                ps.pbc.Properties.Minimum = 0;
                // The bar counts segments, including those skipped below, because the counter
                // moves before any skip.
                ps.pbc.Properties.Maximum = _segIdBundleSizeMap.Count;
                ps.pbc.Properties.Step = 1;
                string count = _segIdBundleSizeMap.Count.ToString();
                ps.lblProgress.Text = "0" + "/" + count;

                // Status texts shown in turn; index b wraps to 0 once it reaches the list's count
                // of 5.
                List<string> lstStatus = new List<string>(new string[5] { "Loding.", "Loding..", "Loding...", "Loding....", "Loding....." });

                int statCount = lstStatus.Count;
                int b = 0, cntComplt = 0;                
                //factor of text Sep
                double Sep = 1.2, sepValue = 5;

                foreach (string segId in _segIdBundleSizeMap.Keys)
                {
                    cntComplt += 1;                   
                    if(b>= statCount)
                    {
                        b = 0;
                    }
                    ps.lblStatus.Text = lstStatus[b];
                    ps.pbc.EditValue = cntComplt;
                    ps.lblProgress.Text = cntComplt+"/"+count;
                    ps.Update();
                    
                    IFigure PLAfigure = null; IFigure exMatFig = null;
                    double Th = 0;
                    double bundleSize = _segIdBundleSizeMap[segId];
                    //Actual Calibration Value
                    bundleSize =FBDHelper.GetCalibrationValue(bundleSize);
                    if (bundleSize == 0)
                        bundleSize = 7;

                    // Segments with no figure on the segment layer, no model segment, or no part
                    // properties are skipped without any action.
                    IFigure segF = _segLyr.FindFigure(segId);
                    if (segF == null)
                        continue;
                    Segment seg = m_design.Document.Topologies.FindItem<Segment>(segF.UniqueName);
                    if (seg == null || seg.PartProperties.Count == 0)
                        continue;

                    //Main Bundle                   
                    IFigure stNodeF = this._nodelyr.FindFigure(seg.StartNodeId);
                    IFigure endNodeF = this._nodelyr.FindFigure(seg.EndNodeId);
                    double ang = GeometryUtil.GetAngle(stNodeF.FitBox.CenterX, stNodeF.FitBox.CenterY,
                                        endNodeF.FitBox.CenterX, endNodeF.FitBox.CenterY);
                    // The new figure runs between the centres of the fit boxes of the two end-node
                    // figures.
                    PointD start = new PointD(stNodeF.FitBox.CenterX, stNodeF.FitBox.CenterY);
                    PointD End = new PointD(endNodeF.FitBox.CenterX, endNodeF.FitBox.CenterY);

                    // Equal names are used once; otherwise they are joined without a separator,
                    // e.g. material "TB" and method "X" give "TBX".
                    if (seg.PartProperties[0].TappingMaterial.Name == seg.PartProperties[0].TappingMethod.Name)
                        plaLayStr = seg.PartProperties[0].TappingMaterial.Name;
                    else
                        plaLayStr = seg.PartProperties[0].TappingMaterial.Name + seg.PartProperties[0].TappingMethod.Name;


                    //VirtualLEngth parsed
                    string vLen = seg.PartProperties[0].VirtualLength.Value.Component.ToString();
                    // The suffix is added only for a non-empty name other than "NONE", e.g. length
                    // 120 and "TB" give "120-TB".
                    if (!string.IsNullOrEmpty(plaLayStr))
                        if (!plaLayStr.Equals("NONE"))
                            vLen = vLen + "-" + plaLayStr;

                    //Material With TM as TB
                    if (!string.IsNullOrEmpty(seg.PartProperties[0].TappingMaterial.AnnotationId))
                    {
                        // The old main-bundle figure is searched in the whole container. If it is
                        // missing, the continue skips the rest of this segment, layers 1 to 3
                        // included.
                        exMatFig = m_design.Presentor.FigureContainer.FindFigure(seg.PartProperties[0].TappingMaterial.AnnotationId);
                        if (exMatFig == null)
                            continue;
                        LayoutUIInfo info = new LayoutUIInfo();
                        info.ImageFigure = true;
                        FBDTubeCreationInfo fbdp = new FBDTubeCreationInfo(start, End, info);
                        // The main bundle is always built as an image figure sized by the
                        // calibrated bundle.
                        IFigure fig = FBDHelper.GetLayOutMaterialFigure(plaLayStr,fbdp, HarnessTags.BaseTape, 0, bundleSize);
                        PLAfigure = fig;
                        if (PLAfigure != null && exMatFig != null)
                        {
                            //Layout Text editing
                            TextFigure tf = FBDHelper.RearrangeVitualLengthText(m_design, segF as ZenbeNex.Kernel.ILineSegment, vLen, (bundleSize / 2) + Sep);
                            string annoFog = seg.PartProperties[0].VirtualLength.AnnotationId;
                            IFigure segLabel = annoLyr.FindFigure(annoFog);
                            // A missing label also skips the rest of this segment, because this
                            // continue belongs to the segment loop.
                            if (segLabel == null)
                                continue;
                            actionList.Add(new ChangeGeometryAction(segLabel, tf));
                            // The new figure takes the old figure's unique name, together with the
                            // tapping-material tag and a fixed category. The delete is queued
                            // before the create that reuses the name.
                            PLAfigure.Tag = HarnessTags.TappingMaterial; PLAfigure.Category = -9973; PLAfigure.UniqueName = exMatFig.UniqueName;
                            DeleteFigureOnLayerAction delFEV = new DeleteFigureOnLayerAction(exMatFig, _extLyr, m_design.Presentor.SelectionService);
                            actionList.Add(delFEV);
                            CreateFigureOnLayerAction createPLA = new CreateFigureOnLayerAction(PLAfigure, _extLyr, m_design.Presentor.SelectionService);
                            actionList.Add(createPLA);
                        }                        
                    }
                    //Main Bundle End

                    for (int i = 1; i < 4; i++)
                    {
                        //Layout
                        string strAnnFigID = seg.PartProperties[i].TappingMaterial.AnnotationId;
                        if (string.IsNullOrEmpty(strAnnFigID))
                            continue;

                        if (!string.IsNullOrEmpty(seg.PartProperties[i].TappingMaterial.Name))
                        {
                            // A layer with no material name is skipped.
                            exMatFig = GetMaterialFigure(strAnnFigID);
                            plaLayStr = seg.PartProperties[i].TappingMaterial.Name;
                        }
                        else
                            continue;
                        if (string.IsNullOrEmpty(plaLayStr) || exMatFig == null)
                            continue;


                        // In tapping-material mode, each layer that yields a figure goes on to the
                        // shared label and swap code below.
                        if (_type.Equals(HarnessTags.TappingMaterial))
                        {
                            // Tapping mode builds a non-image figure from the segment's layout
                            // diameters, with the fixed text "A" and size 0.
                            Layoutinfo lInfo = FBDHelper.GetLayoutInfo(m_design, segId);
                            LayoutUIInfo info1 = new LayoutUIInfo();
                            info1.ImageFigure = false;
                            info1.Diameter1 = lInfo.Diameter1; info1.Diameter2 = lInfo.Diameter2; info1.Diameter3 = lInfo.Diameter3;
                            FBDTubeCreationInfo fbdp = new FBDTubeCreationInfo(start, End, info1);
                            IFigure fig = FBDHelper.GetLayOutMaterialFigure("A", fbdp, HarnessTags.BaseTape, 0, 0);
                            if (fig == null)
                                continue;
                            PLAfigure = fig;
                            // Each layer appends only its own diameter when that diameter is
                            // positive, e.g. layer 2 with Diameter2 3.5 turns "TB" into
                            // "TB(Φ3.5)".
                            if (i == 1)
                                if (info1.Diameter1 > 0)
                                    plaLayStr = plaLayStr + "(Φ" + info1.Diameter1 + ")";
                            if (i == 2)
                                if (info1.Diameter2 > 0)
                                    plaLayStr = plaLayStr + "(Φ" + info1.Diameter2 + ")";
                            if (i == 3)
                                if (info1.Diameter3 > 0)
                                    plaLayStr = plaLayStr + "(Φ" + info1.Diameter3 + ")";
                        }
                        else if (_type.Equals(HarnessTags.Image))
                        {
                            //Layout reading
                            Layoutinfo lInfo = FBDHelper.GetLayoutInfo(m_design, segId);
                            LayoutUIInfo info1 = new LayoutUIInfo();
                            info1.ImageFigure = true;
                            info1.Diameter1 = lInfo.Diameter1; info1.Diameter2 = lInfo.Diameter2; info1.Diameter3 = lInfo.Diameter3;
                            FBDTubeCreationInfo fbdp = new FBDTubeCreationInfo(start, End, info1);
                            IFigure fig = FBDHelper.GetLayOutMaterialFigure(plaLayStr, fbdp, HarnessTags.BaseTape, 0, bundleSize);
                            if (fig == null)
                                continue;
                            PLAfigure = fig;
                            // Th grows by the bundle size for each image layer that builds a
                            // figure, so the texts stack outward. With bundle 7 the offsets are
                            // -8.5, -12 and -15.5 for three layers in a row.
                            Th += bundleSize;
                            if (i == 1)
                                if (info1.Diameter1 > 0)
                                    plaLayStr = plaLayStr + "(Φ" + info1.Diameter1 + ")";
                            if (i == 2)
                                if (info1.Diameter2 > 0)
                                    plaLayStr = plaLayStr + "(Φ" + info1.Diameter2 + ")";
                            if (i == 3)
                                if (info1.Diameter3 > 0)
                                    plaLayStr = plaLayStr + "(Φ" + info1.Diameter3 + ")";

                            TextFigure tf = FBDHelper.RearrangeMatLengthText(m_design, segF as ZenbeNex.Kernel.ILineSegment, plaLayStr, -((Th / 2) + sepValue));

                            //RelationContainer
                            foreach (KeyValuePair<string, Lemonade.Core.IOneToOneRelation> onetoOneRelationItem in onetoOneRelationDic)
                            {
                                if (onetoOneRelationItem.Value.ParentRelationId.Equals(exMatFig.UniqueName))
                                {
                                    IFigure exMatFigAbv = m_design.Presentor.FigureContainer.FindFigure(onetoOneRelationItem.Value.Id);
                                    if(exMatFigAbv ==null)
                                        continue;
                                    actionList.Add(new ChangeGeometryAction(exMatFigAbv, tf));
                                    break;
                                }
                            }
                        }
                        // Shared by both modes: the virtual-length label is moved again for every
                        // layer swapped, with the same offset as the main bundle.
                        if (PLAfigure != null && exMatFig != null)
                        {
                            //Layout Text editing
                            TextFigure tf1 = FBDHelper.RearrangeVitualLengthText(m_design, segF as ZenbeNex.Kernel.ILineSegment, vLen, bundleSize / 2 + Sep);
                            string annoFog = seg.PartProperties[0].VirtualLength.AnnotationId;
                            IFigure segLabel = annoLyr.FindFigure(annoFog);
                            // Here continue moves on to the next layer, not the next segment.
                            if (segLabel == null)
                                continue;
                            actionList.Add(new ChangeGeometryAction(segLabel, tf1));

                            PLAfigure.Tag = HarnessTags.TappingMaterial; PLAfigure.Category = -9973; PLAfigure.UniqueName = exMatFig.UniqueName;
                            DeleteFigureOnLayerAction delFEV = new DeleteFigureOnLayerAction(exMatFig, _extLyr, m_design.Presentor.SelectionService);
                            actionList.Add(delFEV);
                            CreateFigureOnLayerAction createPLA = new CreateFigureOnLayerAction(PLAfigure, _extLyr, m_design.Presentor.SelectionService);
                            actionList.Add(createPLA);

                            // b advances only when a swap is queued, so the status text changes
                            // per queued swap rather than per segment.
                            ps.Update();
                            b++;
                        }
                    }
                }
                // The window closes after every segment is handled, just before the list is
                // returned.
                ps.Close();
                return actionList;
            }
        }
        /// <summary>
        /// Scans the relations for the key equal to the annotation id and returns its parent figure
        /// if that figure is on the exterior layer. It returns null when the key is absent or the
        /// parent is not on that layer.
        /// </summary>
        private IFigure GetMaterialFigure(string annoFid)
        {            
            IDictionary<string, Lemonade.Core.IOneToOneRelation> onetoOneRelationDic = this.m_design.RelationContainer.OneToOneRelations;
            foreach (KeyValuePair<string, Lemonade.Core.IOneToOneRelation> onetoOneRelationItem in onetoOneRelationDic)
            {
                if (onetoOneRelationItem.Key.Equals(annoFid))
                {
                    IFigure exMatFig = _extLyr.FindFigure(onetoOneRelationItem.Value.ParentRelationId);
                    if (exMatFig != null)
                        return exMatFig;                    
                }
            }
            return null;
        }
    }
}
