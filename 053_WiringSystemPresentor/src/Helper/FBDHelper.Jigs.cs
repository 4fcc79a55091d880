/*
 * Supports placing jigs on a harness drawing by reading the design's topology, relations and
 * figures and producing angles, checks, figures and queued actions. Node and segment lookups turn
 * node figure centres into angles and anchor points, and yes/no checks decide from connector, wire
 * and part data whether an end jig or a forming jig applies. The figure factories draw jig
 * outlines sized from connector housing data in a CacheDB, falling back to fixed sizes when that
 * data is zero or too small. Part-DB lookups choose a jig by name, series or bundle range.
 * JigExecutionItems then turns a chosen jig figure into undoable actions that the caller runs
 * later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using Lemonade.Mathmatics;
using System.Drawing;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Util;
using WiringSystem.Model.Topology;
using Lemonade.Core;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Model;
using WiringSystem.Model.Parts;
using GuiLabs.Undo;
using WiringSystem.Presentor.SingleAction;
using WiringSystem.Model.Connectivity;

namespace WiringSystem.Presentor.Helper
{
    public partial class FBDHelper
    {

        /// <summary>
        /// Maps node id to a pair of an angle and an anchor point, one entry per node that carries
        /// a clip, found through the one-to-one relations.
        /// </summary>
        public static Dictionary<string,Pair<double,PointD>> GetNodeAngleMapByClipInfo(IHarnessDesign design)
        {
            // One dictionary serves two lookups: finding each clip's parent node, and finding the
            // figures whose parent is the clip.
            IDictionary<string, IOneToOneRelation> oto = design.RelationContainer.OneToOneRelations;
            Dictionary<string, Pair<double, PointD>> dict = new Dictionary<string, Pair<double, PointD>>();
            IList<ClipAssignment> clipcassi = design.Document.PartAssignments.GetItems<ClipAssignment>();
            ILayer nodelayer = AppHelper.GetLayer(design, HarnessLayerType.Node);
            ILayer seglayer = AppHelper.GetLayer(design, HarnessLayerType.Segment);
            foreach (ClipAssignment clip in clipcassi)
            {
                if (oto.ContainsKey(clip.Id))
                {
                    // The clip relation's parent id is read as a node id, so clips with no parent,
                    // or whose parent is not a Node, are skipped.
                    string parentnodeid = oto[clip.Id].ParentRelationId;
                    if (string.IsNullOrEmpty(parentnodeid)) continue;

                    double angle = 0;
                    Node nodem = design.Document.Topologies.FindItem<Node>(parentnodeid);
                    if (nodem == null) continue;
                    IFigure nodef = nodelayer.FindFigure(nodem.Id);

                    //seg
                    SegmentAttachInfo attach = nodem.ConnectedSegments[0];
                    // Only the node's first connected segment sets the angle, and that angle is
                    // kept only for two-segment nodes further down.
                    Segment seg = design.Document.Topologies.FindItem<Segment>(attach.SegmentId);
                    
                   
                    if (seg == null) continue;
                   IFigure segstartf= nodelayer.FindFigure(seg.StartNodeId);
                   IFigure segendf=nodelayer.FindFigure(seg.EndNodeId);
                     // After this swap the "end" figure is always the current node, so the angle
                     // points from the far node into this node whichever end of the segment it
                     // sits on.
                     if (nodem.Id.Equals(segstartf.UniqueName))
                        UsefulUtil.Swap(ref segstartf, ref segendf);
                   angle= GeometryUtil.GetAngle(segstartf.FitBox.CenterX,segstartf.FitBox.CenterY,segendf.FitBox.CenterX,segendf.FitBox.CenterY);
                    //clip
                   PointD ppp = new PointD(nodef.FitBox.CenterX, nodef.FitBox.CenterY);
                    // The anchor starts at the node figure's centre and is replaced by the centre
                    // of a filled circle inside a clip-category compound figure. When several
                    // relations point at the clip, the last one that has such a circle wins.
                    foreach (IOneToOneRelation or in  oto.Values.Where(or=>or.ParentRelationId.Equals(clip.Id)))
                    {
                      IFigure clipf=  design.Presentor.FigureContainer.FindFigure(or.Id);
                      if (clipf != null)
                      {
                          if (clipf.Category == HarnessCategoryConstant.CLIP_CATEGORY)
                          {
                              CompoundFigure cfigure = clipf as CompoundFigure;
                              if (cfigure == null) continue;
                              foreach (IFigure figure in cfigure.Figures)
                              {
                                  FillCircleFigure fcf = figure as FillCircleFigure;
                                  if (fcf != null)
                                  {
                                      ppp = new PointD(fcf.FitBox.CenterX, fcf.FitBox.CenterY);
                                      break;
                                  }
                              }

                          }
                      }
                    }

                    // A node with exactly two segments, as in a pass-through point, keeps the
                    // segment angle. Any other count stores 0.
                    if (nodem.ConnectedSegments.Count == 2)
                    {
                        // If several clips share a node, the first one processed fixes that node's
                        // entry.
                        if (!dict.ContainsKey(nodem.Id))
                        {
                            Pair<double, PointD> pair = new Pair<double, PointD>(angle , ppp );
                            dict.Add(nodem.Id, pair);
                        }
                    }
                    else
                    {
                        if (!dict.ContainsKey(nodem.Id))
                        {
                            Pair<double, PointD> pair = new Pair<double, PointD>(0 , ppp);
                            dict.Add(nodem.Id, pair);
                        }
                    }
                }
            }
            return dict;
        }

        /// <summary>
        /// Builds a grey circuit-check jig symbol at the origin and returns it with the holder
        /// depth. The caller can use the depth to offset the connector.
        /// </summary>
        public static Pair<IFigure,double> GetCircuitCheckJigSymbol(ConnectorHousing connDB, CircuitCheckList ccl)
        {
            Pair<IFigure, double> figure = new Pair<IFigure,double>();
            double width = 0;
            double height = 0;
            double depth = 0;
            // The flags are tested in a fixed order (slide, NCY, lever, socket, box), so the first
            // true flag picks which housing dimensions are used.
            if (ccl.Fulldetails.CircuitCheckjig_slide)
            {
                width = connDB.ConnectorSize.BackHoldSlide.Width;
                height = connDB.ConnectorSize.BackHoldSlide.Height;
                depth = connDB.ConnectorSize.BackHoldSlide.Depth;
            }
            else if (ccl.Fulldetails.CircuitCheckjig_ncy)
            {
                width = connDB.ConnectorSize.FrontHoldNCY.Width;
                height = connDB.ConnectorSize.FrontHoldNCY.Height;
                depth = connDB.ConnectorSize.FrontHoldNCY.Depth;
            }
            else if (ccl.Fulldetails.CircuitCheckjig_lever)
            {
                width = connDB.ConnectorSize.FrontHoldLever.Width;
                height = connDB.ConnectorSize.FrontHoldLever.Height;
                depth = connDB.ConnectorSize.FrontHoldLever.Depth;
            }
            else if (ccl.Fulldetails.CircuitCheckjig_socket)
            {
                width = connDB.ConnectorSize.Socket.Width;
                height = connDB.ConnectorSize.Socket.Height;
                depth = connDB.ConnectorSize.Socket.Depth;
            }
            else if(ccl.Fulldetails.CircuitCheckjig_box)
            {
                width = connDB.ConnectorSize.Box.Width;
                height = connDB.ConnectorSize.Box.Height;
                depth = connDB.ConnectorSize.Box.Depth;
            }
            // If width or height is zero, all three dimensions fall back to 30 × 130 with depth
            // 30. A depth of zero with nonzero width and height is kept as zero.
            if (width == 0 || height == 0)
            {
                width = 30;
                height = 130;
                depth = 30;
            }

            List<IFigure> figures = new List<IFigure>();
            // Corners run clockwise from the origin: top-left, top-right, bottom-right,
            // bottom-left in drawing coordinates.
            PointD[] ps = new PointD[] { new PointD(0, 0), new PointD(width, 0),new PointD(width,height),new PointD(0,height)};

            PolylineFigure squre = new PolylineFigure(ps, true);
            if (squre != null) figures.Add(squre);
            // Four mounting holes of radius 4.2 sit 5.2 in from the sides, 7 down from the top
            // corners and 5.2 up from the bottom corners.
            CircleFigure CF1 = new CircleFigure(ps[0].X+5.2,ps[0].Y+7,4.2);
            CircleFigure CF2 = new CircleFigure(ps[1].X-5.2,ps[1].Y+7,4.2);
            CircleFigure CF3 = new CircleFigure(ps[2].X-5.2,ps[2].Y-5.2,4.2);
            CircleFigure CF4 = new CircleFigure(ps[3].X+5.2,ps[3].Y-5.2,4.2);
            if (CF1 != null)  figures.Add(CF1);
            if (CF2 != null) figures.Add(CF2);
            if (CF3 != null) figures.Add(CF3);
            if (CF4 != null) figures.Add(CF4);

            // A full-width line drawn 14 below the top edge.
            SegmentFigure segf = new SegmentFigure(new PointD(ps[0].X, ps[0].Y + 14), new PointD(ps[1].X, ps[1].Y + 14));
            if (segf != null) figures.Add(segf);
            // The depth line extends 15 beyond each side. With the fallback depth of 30 it spans x
            // = −15 to 45 at y = 30.
            SegmentFigure segf2 = new SegmentFigure(new PointD(ps[0].X-15, ps[0].Y + depth), new PointD(ps[1].X+15, ps[1].Y + depth));
            if (segf2 != null) figures.Add(segf2);

            foreach (IFigure f in figures)
            {
                // Every part is drawn in the same light grey, including the outline.
                f.StrokeColor = Color.FromArgb(191,191,191);
            }

         CompoundFigure compoundfigure = new CompoundFigure(figures);
            if (compoundfigure != null)
            {
                compoundfigure.Tag = "ConnectorCircuitCheckJig";
                // The depth goes out as the second item so the caller gets the size the line was
                // drawn at.
                figure = new Pair<IFigure, double>(compoundfigure, depth);

                if (figure.FirstItem != null) return figure;
            }
            return null;
        }

        /// <summary>
        /// Returns true when any child figure of the given parent id carries exactly this tag.
        /// Children with a null tag are ignored.
        /// </summary>
        public static bool CreateCheck(IHarnessDesign design,string id,string tag)
        {
            List<IFigure> figures = FindHelper.GetChildFigureListByParentId(design, id);
            foreach (IFigure figure in figures)
            {
                if (figure.Tag == null) continue;
                else if (figure.Tag.Equals(tag)) return true;
            }
            return false;
        }

        /// <summary>
        /// Lists the direction angles of the node's segments, reversed by 180°, skipping
        /// axis-aligned ones. The result can be empty.
        /// </summary>
        public static List<double> GetSegmentAngleListByNodeM(IHarnessDesign  design, string nodeid)
        {
            List<double> liangle = new List<double>();
            Node nodem = design.Document.Topologies.FindItem<Node>(nodeid);
            foreach (SegmentAttachInfo attach in nodem.ConnectedSegments)
            {
                Segment seg = design.Document.Topologies.FindItem<Segment>(attach.SegmentId);
                if (seg != null)
                {
                    string startnodeid = seg.StartNodeId;
                    string endnodeid = seg.EndNodeId;
                    // When the node sits at the segment's end the ids are swapped, so the angle is
                    // always measured from this node toward the other node before it is reversed.
                    if (attach.Position == Position.End) UsefulUtil.Swap<string>(ref  startnodeid, ref  endnodeid);
                    IFigure startF = design.Presentor.FigureContainer.FindFigure(startnodeid);
                    IFigure endF = design.Presentor.FigureContainer.FindFigure(endnodeid);
                    if( startF != null && endF != null)
                    {
                     double angle=   GeometryUtil.GetAngle(new PointD(startF.FitBox.CenterX,startF.FitBox.CenterY),new PointD(endF.FitBox.CenterX,endF.FitBox.CenterY));
                     double isrotang = 0;
                     bool isrot = double.TryParse(angle.ToString(), out isrotang);
                     if (isrot)
                     {
                         // Angles exactly on an axis (0, 90, 180, 270, 360) are dropped. Only
                         // slanted segments produce entries.
                         if (angle == 0 || angle == 90 || angle == 180 || angle == 270 || angle == 360) continue;
                     // Reverses the direction and wraps it into range: 45 becomes 225, and 300
                     // becomes 480 − 360 = 120.
                     angle = angle + 180;
                     if (angle > 360) angle = angle - 360;
                     // Angles are compared exactly, so two segments at the same slant add one
                     // entry.
                     if (!liangle.Contains(angle)) liangle.Add(angle);
                     }
                    }
                }
            }
            return liangle;
        }

        /// <summary>
        /// Decides whether an end jig applies. A group of connectors must first agree on internal
        /// number and series, and then any one connector meeting a size, cavity or terminal
        /// condition is enough.
        /// </summary>
        public static bool EndJigCheck(IHarnessDesign design, List<ConnectorAssignment> connMList, CacheDB cacheDB)
        {
            // Every ordered pair is compared. A different internal number, or the same number with
            // a different series name, ends the check with false.
            if (connMList.Count > 1)
            {
                for (int i = 0; i < connMList.Count; i++)
                {
                    for (int j = 0; j < connMList.Count; j++)
                    {
                        if (i == j) continue;
                        else if (connMList[i].InternalNumber.Equals(connMList[j].InternalNumber))
                        {
                            if (!connMList[i].SeriesName.Equals(connMList[j].SeriesName)) return false;
                        }
                        else return false;
                    }
                }
            }

            // For each connector, three conditions are tried in order, and the first one met
            // returns true.
            foreach (ConnectorAssignment ca in connMList)
            {
                Dictionary<string, CircuitReference> crefmap = FindHelper.GetCircuitModelMapByConnectorId(design, ca.Id);
                foreach (KeyValuePair<string, CircuitReference> kv in crefmap)
                {
                    string wirename = kv.Value.CircuitName;
                    if (string.IsNullOrEmpty(wirename)) continue;
                    foreach(WiringSystem.Presentor.Management.WireTreeItem WTitem in design.WireTreelist)
                    {
                        if (WTitem.WireName.Equals(wirename)) {
                            if (string.IsNullOrEmpty(WTitem.CSA)) continue;
                            if (Convert.ToDouble(WTitem.CSA) >= 3) return true;
                        }
                    }
                }

                if (cacheDB.connMap.ContainsKey(ca.PartId))
                {
                    ConnectorHousing conndb = cacheDB.connMap[ca.PartId];
                    // Housings with 40 or more cavities qualify. Connectors whose part id is not
                    // cached skip this test.
                    if (conndb.NumberOfCavities >= 40) return true;
                }

                // An associated default assignment of the 0.25 tap-terminal type also qualifies.
                foreach (KeyValuePair<string, AssignmentInfo> kv in ca.AssociatedPartAssignments)
                {
                    DefaultAssignment da = kv.Value.AssignmentItem as DefaultAssignment;
                    if (da == null) continue;
                    else if (da.Type.Equals(HarnessTags.TAPTERMINAL025)) return true;
                }
            }
            return false;
        }


        /// <summary>
        /// True as soon as any connector in the list has an associated default assignment of the
        /// molding-direction type.
        /// </summary>
        public static bool FormingJigCheck(IHarnessDesign design, List<ConnectorAssignment> connMList, CacheDB cacheDB)
        {

            foreach (ConnectorAssignment ca in connMList)
            {
                foreach (KeyValuePair<string, AssignmentInfo> kv in ca.AssociatedPartAssignments)
                {
                    DefaultAssignment da = kv.Value.AssignmentItem as DefaultAssignment;
                    if (da == null) continue;
                    else if (da.Type.Equals(HarnessTags.MOLDINGDIRECTION)) return true;
                }
            }
            return false;
        }





        /// <summary>
        /// Builds a two-rectangle end-jig outline from the first connector's housing data and
        /// places it against the node. Returns null if the node figure or the cached housing is
        /// missing.
        /// </summary>
        public static CompoundFigure GetEndJigFigure(IHarnessDesign design, List<ConnectorAssignment> connMList, CacheDB cacheDB,string nodeid)
        {

            IFigure nodef = design.Presentor.FigureContainer.FindFigure(nodeid);
            if (nodef == null ) return null;
            // Only the first connector sizes the jig, so the list must have at least one entry.
            ConnectorAssignment ca = connMList[0];
            if (ca == null) return null;
            else if (cacheDB.connMap.ContainsKey(ca.PartId))
            {
                List<IFigure> figures = new List<IFigure>();
                ConnectorHousing conndb = cacheDB.connMap[ca.PartId];
                double height = conndb.ConnectorSize.FormingEndJig.Height;
                double width = conndb.ConnectorSize.FormingEndJig.Width;
                Color color= Color.White;
                double offset = 5;
                // Sizes that are missing or under 20 on either side are replaced by 50 × 40 and
                // drawn in blue, which marks the fallback.
                if (height == 0 || width == 0 || height <20|| width < 20)
                {
                    height = 40;
                    width = 50;
                    color = Color.Blue;
                }
                PointD[] outpolyline = new PointD[] { new PointD(0, 0), new PointD(width, 0), new PointD(width, height), new PointD(0, height) };
                // The inner rectangle is inset by the offset on every side. For 50 × 40 it runs
                // from (5, 5) to (45, 35).
                PointD[] inpolyline = new PointD[] { new PointD(0+offset, 0+offset), new PointD(width-offset, 0+offset), new PointD(width-offset, height-offset), new PointD(0+offset, height-offset) };

                PolylineFigure oulineF =  new PolylineFigure(outpolyline,true);
                oulineF.StrokeColor = color;
                oulineF.SetBoundBoxes();
                figures.Add(oulineF)  ;

                PolylineFigure inlineF = new PolylineFigure(inpolyline,true);
                inlineF.StrokeColor = color;
                inlineF.SetBoundBoxes();
                figures.Add(inlineF);


                CompoundFigure endjig = new CompoundFigure(figures);
                endjig.SetBoundBoxes();

                if (nodef != null && endjig != null)
                {
                    // After the move the outline's left edge sits 5 left of the node centre, so
                    // the node lies on the inner rectangle's left edge, centred vertically.
                    Vector2D v = new Vector2D(nodef.FitBox.CenterX - endjig.FitBox.Left - offset, nodef.FitBox.CenterY - endjig.FitBox.CenterY);
                    endjig.Move(v);

                }
                endjig.Tag = "끝단지그";
                return endjig;
            }
            else return null;
        }


        /// <summary>
        /// Builds a single-rectangle forming-jig outline from the first connector's housing data
        /// and places it at the node. Returns null when the node figure or cached housing is
        /// missing.
        /// </summary>
        public static CompoundFigure GetFormingEndJigFigure(IHarnessDesign design, List<ConnectorAssignment> connMList, CacheDB cacheDB, string nodeid)
        {

            IFigure nodef = design.Presentor.FigureContainer.FindFigure(nodeid);
            if (nodef == null) return null;
            ConnectorAssignment ca = connMList[0];
            if (ca == null) return null;
            else if (cacheDB.connMap.ContainsKey(ca.PartId))
            {
                List<IFigure> figures = new List<IFigure>();
                ConnectorHousing conndb = cacheDB.connMap[ca.PartId];
                double height = conndb.ConnectorSize.FormingEndJig.Height;
                double width = conndb.ConnectorSize.FormingEndJig.Width;
                Color color =Color.White ;
                // Unlike the end jig, only zero sizes fall back here, to 60 × 40 in blue. A
                // 15-wide housing value is kept as it is.
                if (height == 0 || width == 0)
                {
                    height = 40;
                    width = 60;
                    color = Color.Blue;
                }
                PointD[] polyline = new PointD[] { new PointD(0, 0), new PointD(width, 0), new PointD(width,height), new PointD(0,height)};

                PolylineFigure squareF =  new PolylineFigure(polyline,true);
                squareF.StrokeColor = color;
                squareF.SetBoundBoxes();
                figures.Add(squareF);
   
                CompoundFigure carrierjig = new CompoundFigure(figures);
                carrierjig.SetBoundBoxes();

                if (nodef != null && carrierjig != null)
                {
                    // The rectangle's left edge is placed exactly on the node centre, with its
                    // vertical centre level with the node.
                    Vector2D v = new Vector2D(nodef.FitBox.CenterX - carrierjig.FitBox.Left , nodef.FitBox.CenterY - carrierjig.FitBox.CenterY);
                    carrierjig.Move(v);

                }
                carrierjig.Tag = "성형지그";
                return carrierjig;
            }
            else return null;
        }

        /// <summary>
        /// 지그 콤보박스에 표현하기 위한 지그 map 만들어줌
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, Jig> GetJigDBMap()
        {
            Dictionary<string, Jig> dict = new Dictionary<string, Jig>();
            IList<Jig> jiglist = HarnessAppSettings.PartDB.Parts<Jig>();
            foreach (Jig jg in jiglist)
            {
                if (!string.IsNullOrEmpty(jg.Name))
                {
                    // Jigs with an empty name are skipped, and when names repeat the first one
                    // read from the part DB stays.
                    if (!dict.ContainsKey(jg.Name)) dict.Add(jg.Name, jg);
                }
            }
            return dict;
        }
        /// <summary>
        /// Returns every jig in the map whose series equals the given text, in the map's
        /// enumeration order.
        /// </summary>
        public static List<Jig> GetJIgDBListByJigSeries(Dictionary<string, Jig> jigMap,string jigSeries)
        {
            List<Jig> ji = new List<Jig>();
            foreach (KeyValuePair<string, Jig> kv in jigMap)
            {
                if (kv.Value.Series.Equals(jigSeries)) ji.Add(kv.Value);
            }
            return ji;
        }
        /// <summary>
        /// Scans the values for an exact name match and returns null when none is found.
        /// </summary>
        public static Jig GetJIgDBByJigName(Dictionary<string, Jig> jigMap,string jigName)
        {
            foreach (KeyValuePair<string, Jig> kv in jigMap)
            {
                if (kv.Value.Name.Equals(jigName)) return kv.Value;
            }
            return null;
        }



        /// <summary>
        /// Picks the first SG-named jig whose single bundle range contains the segment's bundle
        /// size and returns its figure tagged with the jig name. Returns null when nothing matches
        /// or the segment has no recorded size.
        /// </summary>
        public static Pair<Jig, CompoundFigure> GetSGJigFigure(IHarnessDesign design,List<Jig> jigDBList,Dictionary<string,double> segIdBundleSizeMap,
            string segmentid)
        {

            Pair<Jig, CompoundFigure> jigpair = null;
            foreach (Jig jig in jigDBList)
            {
                if (string.IsNullOrEmpty(jig.Name)) continue;
                if (!jig.Name.Contains("SG")) continue;
                // Jigs with zero or several ranges, or a range of 0–0, cannot be matched and are
                // passed over.
                if (jig.BundleRangeList.Count != 1) continue;
                string jigname = string.Empty;
                double jigmin = jig.BundleRangeList[0].Minimum;
                double jigmax = jig.BundleRangeList[0].Maximum;
                if (jigmin == 0 && jigmax == 0) continue;
                if (segIdBundleSizeMap.ContainsKey(segmentid))
                {
                    double bundlesize = segIdBundleSizeMap[segmentid];
                    // Both bounds are inclusive: a range of 10–15 accepts bundle sizes 10, 12 and
                    // 15.
                    if (jigmin <= bundlesize && bundlesize <= jigmax) jigname = jig.Name;
                    if (!string.IsNullOrEmpty(jigname))
                    {
                        jigpair = GetJigFigureByJigName(design, jigname, false);
                        // If the matched jig yields no figure, the search stops and null is
                        // returned rather than trying later jigs.
                        if (jigpair.SecondItem == null) break;
                        jigpair.SecondItem.Tag = jigname;
                        return jigpair;
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Appends the actions that place a jig at a node to executionItems without running them.
        /// When nodeF is null nothing is appended.
        /// </summary>
        public static void JigExecutionItems(IHarnessDesign design,Jig jigDB,CompoundFigure jigF,double rotAngle,Node nodeM,
            IFigure nodeF,PointD rotatePt,ref List<AbstractAction> executionItems)
            {
            ILayer otherlayer  = AppHelper.GetLayer(design, HarnessLayerType.Others);
            ILayer annolayer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            IDictionary<string, IOneToOneRelation> oto = design.RelationContainer.OneToOneRelations;

             

            if (nodeF != null)
            {
                JigAssignment jigassi = new JigAssignment()
                {
                    Category =HarnessCategoryConstant.JIG_ASSIGNENT_CATEGORY,
                    JigSeries = jigDB.Series,
                    JigName = jigDB.Name,
                    ParentNodeid = nodeF.UniqueName
                };
                // Only positive angles rotate, about rotatePt. RotateAt's result replaces jigF, so
                // all later settings apply to the rotated figure.
                if(rotAngle>0 ) jigF=jigF.RotateAt(rotAngle, new PointD(rotatePt.X, rotatePt.Y)) as CompoundFigure;
                jigF.SetBoundBoxes();
                jigF.Category =HarnessCategoryConstant.JIG_ASSIGNENT_CATEGORY;
                jigF.Tag = jigDB.Name;
                // The figure takes the new assignment's id as its unique name, and the relation
                // and fixing below refer to the jig through that id.
                jigF.UniqueName = jigassi.Id;
                // Records rotAngle only if the figure's own rotation angle is still 0 after the
                // step above.
                if (jigF.RotationAngle == 0) jigF.RotationAngle = rotAngle;

                // Queue order matters when run: the assignment comes first, then the figure on the
                // Others layer, then the figure-to-node relation, then the fixing.
                executionItems.Add(new CreatePartAssignmentAction(design,  jigassi));

                CreateFigureOnLayerAction figureaction = new CreateFigureOnLayerAction(jigF, otherlayer, design.Presentor.SelectionService);
                executionItems.Add(figureaction);
                OneToOneRelation ootor = new OneToOneRelation( jigF.UniqueName, nodeF.UniqueName, "");
                executionItems.Add(new Lemonade.Core.Action.CreateOneToOneRelation(design.RelationContainer, ootor));
                if (nodeM != null)
                {
                    // The fixing is recorded on the node's topology only when the node model is
                    // supplied.
                    AddFixingOnTopologyAction addfixing = new AddFixingOnTopologyAction(nodeM, new AssignmentInfo(jigF.UniqueName, jigF.Category));
                    executionItems.Add(addfixing);
                }
            }
        }


    }
}
