/*
 * Replaces the exterior-material figures of segments with newly generated tape layout figures, as
 * one undoable batch. For each segment id in the bundle-size map, the getter finds the segment
 * figure and its topology record and takes the centres of the two node figures as end points. It
 * then scans the segment's first four part properties for a tapping material that carries an
 * annotation. Depending on the type string, it builds a base-tape or an image figure. It then
 * queues a delete of the old material figure followed by a create of the new one under the same
 * unique name. A progress display stays open while the scan runs.
 */
using WiringSystem.Model;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Util;
using ZenbeNex.Command;
using System;
using System.Collections.Generic;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Helper;
using Lemonade.Core;
// using Lemonade.Utility; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Windows;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Controller.CompositeAction;

namespace WiringSystem.Presentor.CompositeAction
{
    public class MaterialChangeToATapeFigureCreation : CompositeAction
    {

            /// <summary>
            /// Only stored here; the getter reads the bundle-size map instead.
            /// </summary>
            Dictionary<string, Dictionary<string,string> > _segIdcircuitListMap;
            /// <summary>
            /// The keys drive the loop. The values are bundle sizes, calibrated and then passed to
            /// the image variant.
            /// </summary>
            Dictionary<string, double> _segIdBundleSizeMap;
            ILayer _extLyr;
            ILayer _segLyr;
            ILayer _nodelyr;
            /// <summary>
            /// Compared with the TappingMaterial and Image tags; any other value produces no
            /// replacement.
            /// </summary>
            string _type;
        public MaterialChangeToATapeFigureCreation(IHarnessDesign design,Dictionary<string, Dictionary<string, string>> segIdcircuitListMap, Dictionary<string, double> segIdBundleSizeMap,string type)
            : base(design)
        {
            _segIdcircuitListMap = segIdcircuitListMap;
            _segIdBundleSizeMap = segIdBundleSizeMap;
            _extLyr = m_design.GetLayer(HarnessLayerType.ExteriorMaterial);
            _segLyr = m_design.GetLayer(HarnessLayerType.Segment);
            _nodelyr = m_design.GetLayer(HarnessLayerType.Node);
            _type = type;
        }
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> executionItems = new List<AbstractAction>();
               
                Dictionary<string, IFigure> textFigures = new Dictionary<string, IFigure>();
                Dictionary<string, Tube> tubeLibraryMap = FBDHelper.GetTubeLibraryMap();
                string extMat = "";

                ProgressSymbol progressLoading = new ProgressSymbol();
                progressLoading.Show();
                progressLoading.pbc.Properties.Minimum = 0;
                // The bar counts every key, including keys skipped later, so it always ends at the
                // map's count.
                progressLoading.pbc.Properties.Maximum = _segIdBundleSizeMap.Count;
                progressLoading.pbc.Properties.Step = 1;

                string maxValue = _segIdBundleSizeMap.Count.ToString();
                progressLoading.lblProgress.Text = "0" + "/" + maxValue;

                List<string> loadValues = new List<string>() { "Loding.", "Loding..", "Loding...", "Loding....", "Loding....." };
                int limitedValue = loadValues.Count;
                int indexValue = 0;
                int progressEnd = 0;
                // indexValue picks the status text. It advances only when a segment queues a
                // replacement and returns to 0 once it reaches the length of the status list, so
                // the dots cycle.
                foreach (string segId in _segIdBundleSizeMap.Keys)
                {
                    progressEnd++;
                    if (indexValue < limitedValue) { }
                            else
                                indexValue = 0;
                    progressLoading.lblStatus.Text = loadValues[indexValue];
                    progressLoading.pbc.EditValue = progressEnd;
                    progressLoading.lblProgress.Text = progressEnd + "/" + maxValue;
                    progressLoading.Update();

                    IFigure templateMat = null;
                    IFigure matchedMat = null;

                    IFigure materialF = null;

                    double bundleSize = _segIdBundleSizeMap[segId];
                    // A size that calibrates to 0 falls back to 7.
                    bundleSize = FBDHelper.GetCalibrationValue(bundleSize);

                    if (bundleSize == 0) bundleSize = 7;
                    // Segments whose figure or topology record cannot be found are skipped but
                    // still counted in the progress.
                    IFigure seg = _segLyr.FindFigure(segId);
                    if (seg == null) continue;
                    var segment = m_design.Document.Topologies.FindItem<WiringSystem.Model.Topology.Segment>(seg.UniqueName);
                    if (segment == null) continue;

                    IFigure snF_A1 = _nodelyr.FindFigure(segment.StartNodeId);
                    IFigure enF_A1 = _nodelyr.FindFigure(segment.EndNodeId);
                    double ang_A1 = GeometryUtil.GetAngle(snF_A1.FitBox.CenterX, snF_A1.FitBox.CenterY, enF_A1.FitBox.CenterX, enF_A1.FitBox.CenterY);

                    // The box centres of the start and end node figures become the end points of
                    // the generated figure.
                    PointD sn_A1 = new PointD(snF_A1.FitBox.CenterX, snF_A1.FitBox.CenterY);
                    PointD en_A1 = new PointD(enF_A1.FitBox.CenterX, enF_A1.FitBox.CenterY);
                    // Index 0 is handled apart from indices 1 to 3. Properties without a material
                    // name or without an annotation id are skipped.
                    for (int i = 0; i < 4; i++)
                        if (!string.IsNullOrEmpty(segment.PartProperties[i].TappingMaterial.Name))
                        {
                            var extId = segment.PartProperties[i].TappingMaterial.AnnotationId;
                            if (string.IsNullOrEmpty(extId)) continue;
                            // For index 0 the annotation id names the material figure directly on
                            // the exterior layer. The label joins the material and method names
                            // unless they are equal: "T" and "T" give "T", while "T" and "W" give
                            // "TW".
                            if (i == 0)
                            {

                                materialF = _extLyr.FindFigure(extId);
                                if (string.IsNullOrEmpty(segment.PartProperties[i].TappingMaterial.Name) && string.IsNullOrEmpty(segment.PartProperties[i].TappingMethod.Name)) continue;
                                if (segment.PartProperties[i].TappingMaterial.Name == segment.PartProperties[i].TappingMethod.Name)
                                    extMat = segment.PartProperties[i].TappingMaterial.Name;
                                else
                                    extMat = segment.PartProperties[i].TappingMaterial.Name + segment.PartProperties[i].TappingMethod.Name;
                            }
                            else
                            {
                                // For the other indices the annotation is resolved to its material
                                // figure through the one-to-one relations.
                                materialF = GetMaterialFigure(extId);
                                extMat = segment.PartProperties[i].TappingMaterial.Name;
                            }
                            if (!string.IsNullOrEmpty(extMat) && materialF != null)
                            {
                                // Base-tape mode uses the fixed name "A" and zero size. It breaks
                                // out at the first usable property, so later properties are never
                                // considered.
                                if (_type.Equals(HarnessTags.TappingMaterial))
                                {
                                    LayoutUIInfo lys = new LayoutUIInfo();
                                    lys.ImageFigure = false;
                                    FBDTubeCreationInfo fbdTubeCreationInfo = new FBDTubeCreationInfo(sn_A1, en_A1, lys);
                                    IFigure extMaterialFigure = FBDHelper.GetLayOutMaterialFigure("A", fbdTubeCreationInfo, HarnessTags.BaseTape, 0, 0);
                                    if (extMaterialFigure != null)
                                        templateMat = extMaterialFigure;
                                    break;
                                }
                                else if (_type.Equals(HarnessTags.Image))
                                {
                                    // Image mode does not break, so a later property that produces
                                    // a figure replaces the template and target set by an earlier
                                    // one; the last match wins.
                                    LayoutUIInfo lys = new LayoutUIInfo();
                                    lys.ImageFigure = true;
                                    FBDTubeCreationInfo fbdTubeCreationInfo = new FBDTubeCreationInfo(sn_A1, en_A1, lys);
                                    IFigure extMaterialFigure = FBDHelper.GetLayOutMaterialFigure(extMat, fbdTubeCreationInfo, HarnessTags.BaseTape, 0, bundleSize);
                                    if (extMaterialFigure != null)
                                    {
                                        templateMat = extMaterialFigure;
                                        matchedMat = materialF;
                                    }
                                }

                            }
                        }


                    // In image mode the target becomes the figure paired with the chosen template,
                    // not whichever figure was looked up last in the loop.
                    if (matchedMat != null) materialF = matchedMat;
                    // A new figure and a figure to replace are both needed; otherwise the segment
                    // adds nothing.
                    if (templateMat == null || materialF == null) continue;
                    templateMat.Tag = HarnessTags.TappingMaterial;
                    templateMat.Category = (int)ItemCategory.TubeAssignment;
                    // The new figure takes over the old one's unique name, so anything keyed on
                    // that name keeps pointing at the material.
                    templateMat.UniqueName = materialF.UniqueName;
                    // The delete is queued ahead of the create, so on execution the old figure
                    // leaves the exterior layer before its namesake arrives.
                    DeleteFigureOnLayerAction df = new DeleteFigureOnLayerAction(materialF, _extLyr, m_design.Presentor.SelectionService);
                    executionItems.Add(df);

                    CreateFigureOnLayerAction cf = new CreateFigureOnLayerAction(templateMat, _extLyr, m_design.Presentor.SelectionService);
                    executionItems.Add(cf);
                    progressLoading.Update();
                    indexValue++;
                }
                // The display closes once the actions are built; it covers building them, not
                // running them.
                progressLoading.Close();
                return executionItems;
            }
        }

        /// <summary>
        /// Scans the one-to-one relations for a key equal to the annotation id and returns the
        /// first parent figure found on the exterior layer. Returns null when no such figure
        /// exists.
        /// </summary>
        private IFigure GetMaterialFigure(string annoFid)
        {
            var oneToOneRelations = m_design.RelationContainer.OneToOneRelations;
            foreach (var oneRelations in oneToOneRelations)
            {
                if (oneRelations.Key.Equals(annoFid))
                {
                    var name = oneRelations.Value.ParentRelationId;
                    var matF = _extLyr.FindFigure(name);
                    if (matF != null)
                        return matF;
                }
            }
            return null;
        }
    }
}
