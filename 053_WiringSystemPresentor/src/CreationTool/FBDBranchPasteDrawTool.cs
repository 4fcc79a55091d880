/*
 * Builds a movable preview of copies of chosen branch segments, their nodes and their length and
 * tapping annotations, then pastes the copies into a target design on a left click. The
 * constructor gets node ids from the segment ids and calls MakeBranchFigure. That method copies
 * each model item and its figure under fresh ObjectId values and rewires the copies to each other
 * through old-to-new id maps. It then groups all copied figures into one compound figure. Mouse
 * moves drag that compound by its fit-box centre, Redraw highlights it under a mode banner, and a
 * left click hands the copied lists to FBDBranchPasteDrawCreation and returns the view to
 * selection mode.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex.Controller;
using ZenbeNex.Command;
using Lemonade.Core;

using WW.Cad.Model;

using WiringSystem.Model;
// using WiringSystem.Model.Constraints; (no file declares this namespace)
// using WiringSystem.Model.Types; (no file declares this namespace)
using WiringSystem.Model.Topology;
// using WiringSystem.Model.HarnessBoards; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor;
using WiringSystem.Presentor.CompositeAction;
// using WiringSystem.Presentor.Gui.GridView; (no file declares this namespace)
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    public class FBDBranchPasteDrawTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Compound of every copied figure; OnMouseMove and Redraw act on it, so it is built by
        /// MakeBranchFigure in the constructor, before any mouse event arrives.
        /// </summary>
        IFigure m_branchCompundF = null;

        /// <summary>
        /// Segment ids chosen for copying, plus the node ids derived from them in the constructor;
        /// both refer to items in _copydesign, not in the target design.
        /// </summary>
        List<string> m_segmentIdList = null;
        List<string> m_nodeIdList = null;

        /// <summary>
        /// Originals found in _copydesign, in the order of the id lists; ids with no model item are
        /// left out.
        /// </summary>
        List<Segment> m_segmentMList = null;
        List<Node> m_nodeMList = null;

        List<IFigure> m_segmentFList = null;
        List<IFigure> m_nodeFList = null;

        /// <summary>
        /// Model copies with fresh ids; these and the matching figure copies below are what the
        /// paste action receives.
        /// </summary>
        List<Segment> m_copySegmentMList = null;
        List<Node> m_copyNodeMList = null;

        List<IFigure> m_copySegmentFList = null;
        List<IFigure> m_copyNodeFList = null;

        /// <summary>
        /// Map an original node or segment id to its copy's id, so copied segments and nodes can be
        /// pointed at each other instead of at the originals.
        /// </summary>
        Dictionary<string, string> m_nodeIdMap = null;
        Dictionary<string, string> m_segmentIdMap = null;
        /// <summary>
        /// Maps each newly generated annotation id on a copied segment back to the original
        /// annotation id, so the original annotation figure can be found and copied in a later
        /// pass.
        /// </summary>
        Dictionary<string, string> m_segProperty = null;

        /// <summary>
        /// Copied tube assignments and their figures, both keyed by the original assignment id;
        /// Dictionary.Add throws if the same key is added twice.
        /// </summary>
        Dictionary<string, TubeAssignment> m_tappingMatMList = null;
        Dictionary<string, IFigure> m_tappingMatFList = null;

        /// <summary>
        /// Every copied figure, used to build the compound preview; m_segmentSubMatFList holds only
        /// the annotation and tapping figures among them.
        /// </summary>
        List<IFigure> m_copyBranchFList = null;

        List<IFigure> m_segmentSubMatFList = null;

        /// <summary>
        /// Last mouse position in CAD coordinates, written by SetPoint in OnMouseMove.
        /// </summary>
        PointD m_movePoint = new PointD(0.0, 0.0);

        /// <summary>
        /// Design the branch is copied from; the base class Design is the one pasted into.
        /// </summary>
        IHarnessDesign _copydesign = null;
        public FBDBranchPasteDrawTool(IHarnessDesign copydesign, IHarnessDesign design, List<string> segmentIdList)
            : base(design)
        {
            _copydesign = copydesign;
            m_segmentIdList = segmentIdList;
            // The node id list has to exist before MakeBranchFigure runs, because that method
            // copies nodes from it.
            m_nodeIdList = FBDHelper.NodeIdListBySegemntIdList(_copydesign, m_segmentIdList);
            MakeBranchFigure();
        }

        #region IController 멤버



        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The counter is raised before CanDraw is read, so the check already counts this
                // click.
                IncreaseClickCounter();

                if (CanDraw)
                {
                    CompositeAction.FBDBranchPasteDrawCreation action = new FBDBranchPasteDrawCreation(_copydesign, Design, m_copySegmentMList, m_copyNodeMList, m_copySegmentFList, m_copyNodeFList, m_segProperty, m_segmentSubMatFList, m_tappingMatMList, m_tappingMatFList);
                    action.Execute();
                }
                // Renders and leaves paste mode after every left click, whether or not anything
                // was pasted, so the tool acts on a single click.
                Design.Presentor.View.RenderAll(true);
                Design.Presentor.View.RestoreSelectionMode();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            SetPoint(e.Location, ref m_movePoint);
            // Moves by the gap between the mouse and the fit-box centre so the preview stays
            // centred on the cursor; e.g. a centre at (10, 10) and a mouse at (15, 12) give a move
            // of (5, 2).
            if (m_branchCompundF != null)
                m_branchCompundF.Move(new Vector2D(m_movePoint.X - m_branchCompundF.FitBox.CenterX, m_movePoint.Y - m_branchCompundF.FitBox.CenterY));
            // Only the dynamic layer is repainted, which calls Redraw to show the preview at its
            // new place.
            Design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            if (m_branchCompundF != null)
                m_branchCompundF.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);

            string text1 = "[Branch Paste Mode]";
            string text2 = "Cancle : ESC";

            System.Drawing.Font font = GraphicsFactory.GetFont("Arial");
            // Scaling by 15 puts the second line's y of 1.2 at 18 pixels below the first;
            // ResetTransform after the strings keeps later drawing unscaled.
            graphics.ScaleTransform(15.0f, 15.0f);
            graphics.DrawString(text1, font, Brushes.White, 0.0f, 0.0f);
            graphics.DrawString(text2, font, Brushes.White, 0.0f, 1.2f);
            graphics.ResetTransform();
        }

        #endregion

        protected override void Initialize()
        {
        }
        public override bool CanDraw
        {
            get
            {
                return m_clickCounter >= -1;
            }
        }


        /// <summary>
        /// Recreates every list and map, then fills them in four passes. It copies segments and
        /// renews their annotation ids, copies nodes, rewires ids between the copies, and finally
        /// copies the annotation and tapping figures. Calling it again replaces all earlier
        /// results.
        /// </summary>
        public void MakeBranchFigure()
        {
            m_segmentFList = new List<IFigure>();
            m_segmentMList = new List<Segment>();

            m_nodeFList = new List<IFigure>();
            m_nodeMList = new List<Node>();

            m_copySegmentFList = new List<IFigure>();
            m_copySegmentMList = new List<Segment>();

            m_copyNodeFList = new List<IFigure>();
            m_copyNodeMList = new List<Node>();

            m_segmentIdMap = new Dictionary<string, string>();
            m_nodeIdMap = new Dictionary<string, string>();

            m_segProperty = new Dictionary<string, string>();

            m_tappingMatMList = new Dictionary<string, TubeAssignment>();
            m_tappingMatFList = new Dictionary<string, IFigure>();
            
            m_copyBranchFList = new List<IFigure>();
            m_segmentSubMatFList = new List<IFigure>();

            foreach (string segmentId in m_segmentIdList)
            {
                // Model and figure are looked up separately by the same id; a segment with no
                // model item is skipped entirely.
                Segment segment = _copydesign.Document.Topologies.FindItem<Segment>(segmentId);
                IFigure figure = _copydesign.Presentor.FigureContainer.FindFigure(segmentId);
                if (segment != null)
                {
                    m_segmentMList.Add(segment);
                    if (figure != null) m_segmentFList.Add(figure);

                    Segment tSegment = segment.Copy() as Segment;
                    // A new ObjectId string gives the copy an id distinct from the original's.
                    tSegment.Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();

                    // Each tapping material and tapping method annotation id is swapped for a
                    // fresh one, and m_segProperty records new to old so the matching figures can
                    // be copied in the last pass.
                    foreach (var pp in tSegment.PartProperties)
                    {
                        if (!string.IsNullOrEmpty(pp.TappingMaterial.AnnotationId))
                        {
                            string oldAnnotationId = pp.TappingMaterial.AnnotationId;
                            string newAnnotationId = MongoDB.Bson.ObjectId.GenerateNewId().ToString();

                            m_segProperty.Add(newAnnotationId, oldAnnotationId);
                            pp.TappingMaterial.AnnotationId = newAnnotationId;
                        }
                        if (!string.IsNullOrEmpty(pp.TappingMethod.AnnotationId))
                        {
                            string oldAnnotationId = pp.TappingMethod.AnnotationId;
                            string newAnnotationId = MongoDB.Bson.ObjectId.GenerateNewId().ToString();

                            m_segProperty.Add(newAnnotationId, oldAnnotationId);
                            pp.TappingMethod.AnnotationId = newAnnotationId;
                        }
                    }
                    // The virtual length annotation is taken from the first part property only.
                    if (!string.IsNullOrEmpty(tSegment.PartProperties[0].VirtualLength.AnnotationId))
                    {
                        string oldAnnotationId = tSegment.PartProperties[0].VirtualLength.AnnotationId;
                        string newAnnotationId = MongoDB.Bson.ObjectId.GenerateNewId().ToString();

                        m_segProperty.Add(newAnnotationId, oldAnnotationId);
                        tSegment.PartProperties[0].VirtualLength.AnnotationId = newAnnotationId;
                    }

                    // The copy carries over no assignments from the original; tube assignments are
                    // copied separately into m_tappingMatMList.
                    tSegment.AssignmentMap.Clear();

                    IFigure tSegmentF = figure.Copy();
                    // The figure copy is renamed to the model copy's id so the two pair up by id.
                    tSegmentF.UniqueName = tSegment.Id;

                    m_copySegmentMList.Add(tSegment);
                    m_copySegmentFList.Add(tSegmentF);

                    m_copyBranchFList.Add(tSegmentF);

                    // Dictionary.Add throws if the same segment id appears twice in the input
                    // list.
                    m_segmentIdMap.Add(segment.Id, tSegment.Id);
                }
            }

            foreach (string nodeId in m_nodeIdList)
            {
                Node node = _copydesign.Document.Topologies.FindItem<Node>(nodeId);
                IFigure figure = _copydesign.Presentor.FigureContainer.FindFigure(nodeId);
                if (node != null)
                {
                    m_nodeMList.Add(node);
                    if (figure != null) m_nodeFList.Add(figure);

                    // Nodes are copied the same way as segments but carry no annotation ids.
                    Node tNode = node.Copy() as Node;
                    tNode.Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
                    tNode.AssignmentMap.Clear();

                    m_copyNodeMList.Add(tNode);

                    IFigure tNodeF = figure.Copy();
                    tNodeF.UniqueName = tNode.Id;

                    m_copyNodeFList.Add(tNodeF);

                    m_copyBranchFList.Add(tNodeF);

                    m_nodeIdMap.Add(node.Id, tNode.Id);
                }
            }

            // Only ends whose node was copied are redirected; an end at a node outside the copied
            // set keeps its original id.
            foreach (Segment item in m_copySegmentMList)
            {
                if (m_nodeIdMap.ContainsKey(item.StartNodeId))
                    item.StartNodeId = m_nodeIdMap[item.StartNodeId];
                if (m_nodeIdMap.ContainsKey(item.EndNodeId))
                    item.EndNodeId = m_nodeIdMap[item.EndNodeId];
            }

            // Points each copied node's segment links at the copied segment ids and drops links to
            // segments that were not copied; e.g. links to s1 and s9 with only s1 copied become a
            // single link to s1's copy.
            foreach (Node item in m_copyNodeMList)
            {
                // Segment ids are read from item and the mapped ones written into this copy at the
                // same index; unmapped ids are removed only after the loop, so indices stay
                // aligned while it runs.
                Node tNode = item.Copy() as Node;

                int cnt1 = tNode.ConnectedSegments.Count;

                List<string> nullList = new List<string>();

                for (int i = 0; i < cnt1; i++)
                {
                    string segId = item.ConnectedSegments[i].SegmentId;
                    if (m_segmentIdMap.ContainsKey(segId))
                    {
                        tNode.ConnectedSegments[i].SegmentId = m_segmentIdMap[segId];
                    }
                    else
                    {
                        nullList.Add(segId);
                    }
                }

                foreach (string segId in nullList)
                {
                    tNode.RemoveSegmentConnection(segId);
                }

                item.ConnectedSegments = tNode.ConnectedSegments;
            }

            foreach (Segment item in m_copySegmentMList)
            {
                //part length
                string segPropertyId = item.PartProperties[0].VirtualLength.AnnotationId;
                // Only ids regenerated in the first pass are in the map, so the original length
                // annotation figure is found by the old id and its copy takes the new id, marked
                // as a branch part with the virtual length tag.
                if (m_segProperty.ContainsKey(segPropertyId))
                {
                    string oriSegpropertyId = m_segProperty[segPropertyId];
                    IFigure figure = _copydesign.Presentor.FigureContainer.FindFigure(oriSegpropertyId);
                    if (figure != null)
                    {
                        IFigure tFigure = figure.Copy();
                        tFigure.UniqueName = segPropertyId;
                        tFigure.Category = HarnessFigureCategory.BranchPart;
                        tFigure.Tag = HarnessTags.VirtualLength;

                        m_copyBranchFList.Add(tFigure);
                        m_segmentSubMatFList.Add(tFigure);
                    }
                }

                //TappingMaterial & TappingMethod
                for (int i = 0; i < 4; i++)
                {
                    // Four part property slots are read, so each copied segment needs at least
                    // four; an empty tapping material id moves on to the next slot, so that slot's
                    // tapping method is not checked either.
                    string pp1Id = item.PartProperties[i].TappingMaterial.AnnotationId;
                    if (string.IsNullOrEmpty(pp1Id))
                        continue;

                    if (m_segProperty.ContainsKey(pp1Id))
                    {
                        // In slot 0 the tube assignment is looked up by the original annotation
                        // figure's name and copied under the new annotation id, so the copied
                        // figure and assignment share one id.
                        if (i == 0)
                        {
                            string oriPp1Id = m_segProperty[pp1Id];
                            IFigure figure1 = _copydesign.Presentor.FigureContainer.FindFigure(oriPp1Id);
                            if (figure1 != null)
                            {
                                TubeAssignment assignment = _copydesign.Document.PartAssignments.FindItem<TubeAssignment>(figure1.UniqueName);
                                if (assignment != null)
                                {
                                    TubeAssignment tA = assignment.Copy() as TubeAssignment;
                                    tA.Id = pp1Id;

                                    IFigure tFigure = figure1.Copy();
                                    tFigure.UniqueName = tA.Id;
                                    tFigure.Tag = HarnessTags.TappingMaterial;
                                    tFigure.Category = (int)FigureCategory.TappingMaterial;

                                    m_tappingMatMList.Add(assignment.Id, tA);
                                    m_tappingMatFList.Add(assignment.Id, tFigure);

                                    m_copyBranchFList.Add(tFigure);
                                    m_segmentSubMatFList.Add(tFigure);
                                }
                            }
                        }
                        else
                        {
                            // In the other slots the figure is copied as a tapping material
                            // annotation, and the parent id of its one-to-one relation leads to a
                            // tube assignment figure that is copied as well.
                            string oriPpId = m_segProperty[pp1Id];
                            IFigure figure1 = _copydesign.Presentor.FigureContainer.FindFigure(oriPpId);
                            if (figure1 != null)
                            {
                                IFigure tFigure = figure1.Copy();
                                tFigure.UniqueName = pp1Id;
                                tFigure.Tag = HarnessTags.TappingMaterialAnnotation;
                                tFigure.Category = HarnessFigureCategory.BranchPart;

                                m_copyBranchFList.Add(tFigure);
                                m_segmentSubMatFList.Add(tFigure);

                                if (_copydesign.RelationContainer.OneToOneRelations.ContainsKey(figure1.UniqueName))
                                {
                                    string oriFigureId = _copydesign.RelationContainer.OneToOneRelations[figure1.UniqueName].ParentRelationId;
                                    if (!string.IsNullOrEmpty(oriFigureId))
                                    {
                                        IFigure relFigure = _copydesign.Presentor.FigureContainer.FindFigure(oriFigureId);
                                        if (relFigure != null)
                                        {
                                            TubeAssignment assignment = _copydesign.Document.PartAssignments.FindItem<TubeAssignment>(oriFigureId);
                                            // The ContainsKey check lets several annotations share
                                            // one parent assignment while it is copied only once,
                                            // under a fresh id.
                                            if (assignment != null && !m_tappingMatMList.ContainsKey(assignment.Id))
                                            {
                                                TubeAssignment tA = assignment.Copy() as TubeAssignment;
                                                tA.Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();

                                                IFigure tFigure1 = relFigure.Copy();
                                                tFigure1.UniqueName = tA.Id;
                                                tFigure1.Tag = HarnessTags.TappingMaterial;
                                                tFigure1.Category = (int)FigureCategory.TappingMaterial;

                                                m_tappingMatMList.Add(assignment.Id, tA);
                                                m_tappingMatFList.Add(assignment.Id, tFigure1);

                                                m_copyBranchFList.Add(tFigure1);
                                                m_segmentSubMatFList.Add(tFigure1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Tapping method figures found by the original id are copied under the new
                    // annotation id.
                    string pp2Id = item.PartProperties[i].TappingMethod.AnnotationId;
                    if (string.IsNullOrEmpty(pp2Id))
                        continue;
                    if (m_segProperty.ContainsKey(pp2Id))
                    {
                        string oriPp2Id = m_segProperty[pp2Id];
                        IFigure figure2 = _copydesign.Presentor.FigureContainer.FindFigure(oriPp2Id);
                        if (figure2 != null)
                        {
                            IFigure tFigure = figure2.Copy();
                            tFigure.UniqueName = pp2Id;
                            tFigure.Tag = HarnessTags.TappingMaterial;
                            tFigure.Category = (int)FigureCategory.TappingMaterial;

                            m_copyBranchFList.Add(tFigure);
                            m_segmentSubMatFList.Add(tFigure);
                        }
                    }
                }  
            }

            // SetBoundBoxes computes the fit box that OnMouseMove centres on the cursor.
            CompoundFigure cFigure = null;
            cFigure = new CompoundFigure(m_copyBranchFList);
            cFigure.SetBoundBoxes();

            m_branchCompundF = cFigure;
        }
    }
}
