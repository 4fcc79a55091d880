/*
 * Gathers helpers for preparing FBD drawings and the tooling list of a harness design. They cover
 * a wire correction derived from tube annotations, file path and segment angle utilities,
 * placement of clip code text and clip images, path and node collection over the topology, and
 * construction of the aggregated tooling list. Every method is static and keeps no state between
 * calls; each reads the design passed in, or the part database in HarnessAppSettings.PartDB, and
 * returns a new or updated object. MakeToolingMap uses the three overlap checks while it walks the
 * jig, clip, protection and grommet assignments in that order, either raising the counts of a row
 * a check found or appending a new row, so rows created earlier can absorb counts from later
 * passes.
 */
using System.Windows.Forms;
using WiringSystem.Model;
using Lemonade;
using Lemonade.Core;
using ZenbeNex;
// using ZenbeNex.Graph.Figure.Line; (no file declares this namespace)
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using System;
using System.Collections.Generic;
using WiringSystem.Model.Parts;
// using ZenbeNex.Annotation.Text; (no file declares this namespace)
using System.Drawing;
// using ZenbeNex.SpreadSheet.TableInformation; (no file declares this namespace)
// using Lemonade.UIComponent; (no file declares this namespace)
using System.Linq;
using ZenbeNex.View;
// using ZenbeNex.SpreadSheet.VariableTable; (no file declares this namespace)
using ZenbeNex.Util;
// using ZenbeNex.Layer; (no file declares this namespace)
// using ZenbeNex.Graph.Figure.Shape; (no file declares this namespace)
// using ZenbeNex.Annotation.Dimension; (no file declares this namespace)
// using ZenbeNex.Clone; (no file declares this namespace)
// using WiringSystem.Presentor.View; (no file declares this namespace)
// using WiringSystem.Presentor.Interaction; (no file declares this namespace)
// using WiringSystem.Presentor.Action.BoardDimension; (no file declares this namespace)
using System.Text;
// using WiringSystem.Presentor.Command.BoardDimension; (no file declares this namespace)
// using WiringSystem.Presentor.Command.PartAttach.DefaultParts; (no file declares this namespace)
using WiringSystem.Model.Topology;
// using WiringSystem.Presentor.Command.Dimension.Edit; (no file declares this namespace)
// using WiringSystem.Presentor.Command.Dimension.Edit.Change; (no file declares this namespace)
// using WiringSystem.Model.Table; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
// using WiringSystem.Model.Reporting.House.Build; (no file declares this namespace)
// using WiringSystem.Presentor.DataHandling.Manager; (no file declares this namespace)
// using WiringSystem.Model.Reporting.Manufacturing.Build; (no file declares this namespace)
// using WiringSystem.Presentor.DataHandling; (no file declares this namespace)
// using WiringSystem.Model.Reporting.Manufacturing.Harness; (no file declares this namespace)
// using WiringSystem.Model.Reporting.Manufacturing.Tooling; (no file declares this namespace)
// using WiringSystem.Model.Reporting.Module.Harness; (no file declares this namespace)
using MongoDB.Bson;
using WiringSystem.Model.PartAssignments;
using MongoDB.Driver;
// using WiringSystem.Model.Graph.Line; (no file declares this namespace)
// using Lemonade.Resources; (no file declares this namespace)
// using WiringSystem.Model.Reporting; (no file declares this namespace)
// using WiringSystem.Model.Result.Material.Harness; (no file declares this namespace)
// using ZenbeNex.Drawing; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)


namespace WiringSystem.Presentor.Helper
{

    //FBD 관련 Helper 
    public partial class FBDHelper
    {
        #region PM 준비

        //보정 값 
        public static double GetWireCorrectionValue(IHarnessDesign design, string segmentid, double bundleSize)
        {
            // Filled by QueryOneToOneRelationByLineItem from the segment id; each collected id is
            // then looked up in the Others layer, and ids with no figure there are skipped.
            List<string> id = new List<string>();
            IDictionary<string, IOneToOneRelation> oneToOneRelations = design.RelationContainer.OneToOneRelations;
            var segmentFigure = design.GetLayer(HarnessLayerType.Segment).FindFigure(segmentid);

            double sumthickness = 0;

            QueryOneToOneRelationByLineItem(segmentid, oneToOneRelations, id);

             foreach (string othersId in id)
            {
                IFigure findOthersFigure = design.GetLayer(HarnessLayerType.Others).FindFigure(othersId);
                if (findOthersFigure == null) continue;

                CompoundFigure compound = findOthersFigure as CompoundFigure;

                // Only figures of category Fbd take part; for each one, an annotation related to
                // it supplies the tube name text.
                if (findOthersFigure.Category == HarnessFigureCategory.Fbd)
                {
                    // Scans every one-to-one relation for one whose ParentRelationId equals the
                    // FBD compound's UniqueName; the key of that relation is the id of an
                    // annotation figure.
                    foreach (var one in design.RelationContainer.OneToOneRelations)
                    {
                        if (one.Value.ParentRelationId == compound.UniqueName)
                        {
                            var annoFigure = design.GetLayer(HarnessLayerType.Annotation).FindFigure(one.Key);
                            if (annoFigure == null) continue;
                            // The annotation is read as a TextFigure; a null or empty text moves
                            // on to the next relation instead of ending the search.
                            var matTxts = (annoFigure as TextFigure).Text;
                            if(string.IsNullOrEmpty(matTxts))
                            {
                                continue;
                            }
                            // Only the text before the first '(' names the tube: "2.5T(t)" splits
                            // into "2.5T" and "t)", so "2.5T" is looked up; text with no '(' is
                            // used whole.
                            string[] Txts = matTxts.Split('(');//ex)2.5T(t), (2.5, 2.5, 2.5)
                            // Takes the first tube in the part database whose FBDName equals that
                            // prefix; when none matches, this annotation adds nothing, but the
                            // relation loop still stops below.
                            Model.Parts.Tube tubeInfo = HarnessAppSettings.PartDB.Parts<Model.Parts.Tube>(x => x.FBDName.Equals(Txts[0])).FirstOrDefault();
                            if(tubeInfo != null)
                            {
                                // With a single specification, it is used only when its BundleMin
                                // is 0, and bundleSize is not consulted.
                                if (tubeInfo.FBDSpecifications.Count == 1)
                                {
                                    foreach (var ts in tubeInfo.FBDSpecifications)
                                    {
                                        if (ts.BundleMin == 0 && ts.BundleMin == 0)
                                        {
                                            // Thickness is doubled, so a tube thickness of 0.5
                                            // yields 1.0; sumthickness is assigned rather than
                                            // added, so a later FBD figure on the same segment
                                            // replaces an earlier result.
                                            sumthickness = ts.Thickness;
                                            sumthickness *= 2;
                                            break;
                                        }
                                    }
                                }
                                else if (tubeInfo.FBDSpecifications.Count > 1)
                                {
                                    // With several specifications, the first whose inclusive range
                                    // BundleMin..BundleMax holds bundleSize wins: bundleSize 8
                                    // picks a 5..10 entry, and exactly 10 also picks 5..10 when it
                                    // comes before a 10..15 entry.
                                    foreach (var ts in tubeInfo.FBDSpecifications)
                                    {
                                        if (ts.BundleMin <= bundleSize && bundleSize <= ts.BundleMax)
                                        {
                                            sumthickness = ts.Thickness;
                                            sumthickness *= 2;
                                            break;
                                        }
                                    }
                                }
                            }
                            // Only the first annotation relation found for an FBD figure is
                            // examined, whether or not a tube or specification was found for it.
                            break;
                        }
                    }
                }
            }

            // Stays 0 when no FBD figure, annotation, tube or specification matched.
            return sumthickness;
        }

        //파일경로 관리
        public static string SplitFilePath(string dwgSavefilepath)
        {
            // Rebuilds the path without its last backslash-separated part, which gives the
            // containing folder: "C:\a\b.dwg" gives "C:\a", a path ending in a backslash loses
            // only the empty last part, and a path with no backslash gives an empty string.
            StringBuilder strfilepath = new StringBuilder();
            string[] dwgSavefolderPathSplit = dwgSavefilepath.Split('\\');
            // The bound max - 1 excludes the final part; the first part is appended without a
            // separator, so separators are added only between parts.
            for (int i = 0, max = dwgSavefolderPathSplit.Length; i < max - 1; i++)
            {
                if (i == 0)
                {
                    strfilepath.Append(dwgSavefolderPathSplit[i]);
                }
                else
                {
                    strfilepath.Append("\\" + dwgSavefolderPathSplit[i]);
                }
            }
            return strfilepath.ToString();
        }

        //방위각 찾기
        public static double SegmentAngleByNodeId(IHarnessDesign design, string nodeid)
        {
            // The Node layer supplies the two figures whose fit box centers define the angle.
            ILayer nodeLayer = design.GetLayer(HarnessLayerType.Node);
            var node = design.Document.Topologies.FindItem<Node>(nodeid);
            // Only the node's first connected segment decides the angle, even at a node joined to
            // several segments.
            var nodeId = node.ConnectedSegments[0].SegmentId;
            var segmentFigure = design.GetLayer(HarnessLayerType.Segment).FindFigure(nodeId) as SegmentFigure;

            // Returns -1 when the Segment layer has no SegmentFigure for that id or the topology
            // has no matching Segment; GetQuadrantsByAngle maps -1 to 0.
            if (segmentFigure == null)
                return -1;

            else
            {
                var segment = design.Document.Topologies.FindItem<Segment>(segmentFigure.UniqueName);

                if (segment == null)
                    return -1;

                else
                {
                    IFigure start = nodeLayer.FindFigure(segment.StartNodeId);
                    IFigure end = nodeLayer.FindFigure(segment.EndNodeId);

                    // After the swap, start is always the segment's other node and end is the
                    // given node, so the angle is measured from the far end toward nodeid
                    // whichever way the segment is stored.
                    if (nodeid.Equals(start.UniqueName))
                        Lemonade.UsefulUtil.Swap(ref start, ref end);

                    // Uses the centers of the two node figures' fit boxes.
                    var angle = ZenbeNex.Util.GeometryUtil.GetAngle(start.FitBox.CenterX, start.FitBox.CenterY,  end.FitBox.CenterX, end.FitBox.CenterY);

                    return angle;
                }
            }
        }

        //사분면 나누기
        public static int GetQuadrantsByAngle(double angle)
        {
            // Boundary values go to quadrants 1 and 3: 0 and 90 give 1, 180 and 270 give 3, 360
            // gives 4, and 90.5 gives 2; negative values, including -1 from SegmentAngleByNodeId,
            // and values above 360 give 0.
            if (angle >= 0 && angle <= 90) return 1;
            else if (angle > 90 && angle < 180) return 2;
            else if (angle >= 180 && angle <= 270) return 3;
            else if (angle > 270 && angle <= 360) return 4;
            else return 0;
        }

        //결속 코드 텍스트 생성

        public static TextFigure CreateClipSectionCodeText(IHarnessDesign design, IFigure clipF, string text, string tag, string razortype)
        {
            // A null or empty text produces no figure, and the method returns null.
            if (!string.IsNullOrEmpty(text))
            {
                string font = "굴림체";
                // Text height scales with the sheet grid: a grid step of 10 gives height 3.
                var height = design.SheetInformation.GridStepX * 0.3;

                var offset = new Vector2D();
                TextFigure txtF = new TextFigure(text, font, new PointD(0, 0), height) { Category = HarnessFigureCategory.ClipSection, Tag = tag };
                txtF.FillColor = Color.FromArgb(255, 189, 0, 94);
                // Bound boxes are measured before the text's FitBox is read for the offset, since
                // the offset centers the text using its measured size.
                FigureItemUtil.SetTextBoundBoxes(txtF, design.Presentor.View.ViewHandler);

                // The offset first moves the text center onto the clip center. It then shifts the
                // text 11 units toward negative X when razortype contains "_B" (positive X
                // otherwise), and by +21 in Y for ClipSectionA or -21 for ClipSectionB. Any other
                // tag leaves the offset zero, so the text stays at the origin where it was
                // created.
                if (tag == HarnessTags.ClipSectionA)
                {
                    if (razortype.Contains("_B"))
                    {
                        offset = new Vector2D(clipF.FitBox.CenterX - txtF.FitBox.CenterX - 11, clipF.FitBox.CenterY - txtF.FitBox.CenterY + 21);
                    }
                    else
                    {
                        offset = new Vector2D(clipF.FitBox.CenterX - txtF.FitBox.CenterX + 11, clipF.FitBox.CenterY - txtF.FitBox.CenterY + 21);
                    }
                }
                else if (tag == HarnessTags.ClipSectionB)
                {
                    if (razortype.Contains("_B"))
                    {
                        offset = new Vector2D(clipF.FitBox.CenterX - txtF.FitBox.CenterX - 11, clipF.FitBox.CenterY - txtF.FitBox.CenterY - 21);
                    }
                    else
                    {
                        offset = new Vector2D(clipF.FitBox.CenterX - txtF.FitBox.CenterX + 11, clipF.FitBox.CenterY - txtF.FitBox.CenterY - 21);
                    }
                }

                txtF.Move(offset);
                txtF.FillColor = Color.FromArgb(255, 189, 0, 94);
                return txtF;
            }
            else
                return null;
        }



        //결속 부품 개선.

        public static ImageFigure GetClipImageFigure(IFigure clipF, ClipInfo clipinfo)
        {
            // GetImage resolves the clip's ImageId; when it yields no image, no figure is made and
            // null is returned.
            Image image = GetImage(clipinfo.ImageId);
            if (image != null)
            {
                // The image is drawn in a 20 by 25 box whose left edge is 10 units left of the
                // clip center, so it is horizontally centered on the clip, with its Y at the
                // clip's top plus 15.
                ImageFigure imgF = new ImageFigure(image, "",image.Width, image.Height,clipF.FitBox.CenterX - 10, clipF.FitBox.Top + 15, 20, 25);
                imgF.SetBoundBoxes();
                // Tag becomes HarnessTags.ClipImage followed by the clip's internal number in
                // brackets, and ImgResourceID keeps the image id.
                imgF.Tag = HarnessTags.ClipImage + "[" + clipinfo.InternalNumber + "]"; //tag에 지금 이미지 해당 품번 및 정운영표 정보 저장
                imgF.ImgResourceID = clipinfo.ImageId;

                return imgF;
            }
            else
                return null;
        }

        //텍스트 바운드 박스 생성.

        public static TextFigure TextBoundBox(IHarnessDesign design, TextFigure lenTf)
        {
            // Measures the text through the view handler and applies the result as its bounds; the
            // same instance is returned, not a new figure.
            IViewHandler viewHandler = design.Presentor.View.ViewHandler;
            Rectangle2D rect = FigureItemUtil.GetTextBoundBox(lenTf, viewHandler);
            lenTf.SetBoundBoxes(rect);
            return lenTf;
        }

        //다경로 찾기.
        public static Pair<List<string>, List<string>> FindMultiPath(IHarnessDesign design,Node nodeM)
        {
            // Results at index 0 of PathFinder.FindPathAll go into allconnPath, and results at
            // index 1 go into allmarkingPath.
            List<string> allconnPath = new List<string>();
            List<string> allmarkingPath = new List<string>();
            Pair<List<string>, List<string>> returnTrue = new Pair<List<string>, List<string>>();

            // With a null node the pair is returned with its items as the Pair default constructor
            // leaves them.
            if(nodeM != null)
            {
                // A path search starts from the node along each connected segment; segments
                // missing from the topology are skipped.
                foreach (var connM in nodeM.ConnectedSegments)
                {
                    var segment = design.Document.Topologies.FindItem<Segment>(connM.SegmentId);
                    if (segment != null)
                    {
                        var pathResult = PathFinder.FindPathAll(nodeM, segment, design);
                        
                        foreach (var path in pathResult[0])
                        {
                            // Each id is kept once, in first-seen order across all segments, so a
                            // path reached from two segments appears a single time.
                            if (!allconnPath.Contains<object>(path))
                            {
                                allconnPath.Add(path as string);
                            }
                        }

                        foreach(var path in pathResult[1])
                        {
                            if(!allmarkingPath.Contains<object>(path))
                            {
                                allmarkingPath.Add(path as string);
                            }
                        }
                    }
                }

                returnTrue.FirstItem = allconnPath;
                returnTrue.SecondItem = allmarkingPath;
            }
                       

            return returnTrue;
        }

        //세그먼트 리스트 노드 아이디 추출..

        public static List<string> NodeIdListBySegemntIdList(IHarnessDesign design, List<string> segmentIdList)
        {
            List<string> ret = new List<string>();
            List<Segment> segments = new List<Segment>();
            List<string> nodeIdlist = new List<string>();

            // Ids that have no Segment in the topology are dropped.
            foreach(string id in segmentIdList)
            {
                var segment = design.Document.Topologies.FindItem<Segment>(id);
                if(segment != null)
                {
                    segments.Add(segment);
                }
            }

            // Node ids are collected start node first, then end node, for each segment, and each
            // id is kept once: segments S1 (N1, N2) and S2 (N2, N3) give N1, N2, N3. An empty or
            // all-unknown input gives an empty list.
            if(segments.Count != 0)
            {
                foreach(var segment in segments)
                {
                    string startNodeId = segment.StartNodeId;
                    string endNodeId = segment.EndNodeId;

                    if(!nodeIdlist.Contains(startNodeId))
                    {
                        nodeIdlist.Add(startNodeId);
                    }
                    if(!nodeIdlist.Contains(endNodeId))
                    {
                        nodeIdlist.Add(endNodeId);
                    }
                }
                
            }

            return nodeIdlist;
        }

        #region 중복확인

        //연결부 중복 확인.
        private static Pair<bool, ToolingList> ConnOverlapChk(List<ToolingList> toolinglist, ConnectorAssignment connM)
        {
            // Each accessory value starts empty, so an accessory type the connector lacks compares
            // equal only to a row holding an empty string in that field.
            string coverapply = string.Empty;
            string leverapply = string.Empty;
            string clipapply = string.Empty;
            string retainerapply = string.Empty;
            string capapply = string.Empty;
            string etcapply = string.Empty;
            string tap025 = string.Empty;
            string moldingdir = string.Empty;

            // When nothing matches, the result is false with a fresh ToolingList that is not in
            // the list.
            Pair<bool, ToolingList> returnTrue = new Pair<bool, ToolingList>(false, new ToolingList());
            // For each accessory type the last matching assignment wins; assignments that are not
            // DefaultAssignment or have no Type are ignored. The tap terminal field stores the
            // Type itself, so it records only whether such an assignment exists. Hold direction is
            // not collected, so it never separates connector rows.
            foreach (var ainfo in connM.AssociatedPartAssignments)
            {
                var toolM = ainfo.Value.AssignmentItem as DefaultAssignment;
                if (toolM == null || string.IsNullOrEmpty(toolM.Type))
                    continue;

                else
                {
                    if (toolM.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.COVER))
                    {
                        coverapply = toolM.InternalNumber;
                    }
                    else if (toolM.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.LEVER))
                    {
                        leverapply = toolM.InternalNumber;
                    }
                    else if (toolM.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.CLIP))
                    {
                        clipapply = toolM.InternalNumber;
                    }
                    else if (toolM.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.RETAINER))
                    {
                        retainerapply = toolM.InternalNumber;
                    }
                    else if (toolM.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.CAP))
                    {
                        capapply = toolM.InternalNumber;
                    }
                    else if (toolM.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.ETC))
                    {
                        etcapply = toolM.InternalNumber;
                    }
                    else if (toolM.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.TAPTERMINAL025))
                    {
                        tap025 = toolM.Type;
                    }
                    else if (toolM.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.MOLDINGDIRECTION))
                    {
                        moldingdir = toolM.InternalNumber;
                    }
                }
            }

            // A row matches when manufacturer number, internal number, location name and every
            // accessory value agree, and either its ConnectorDirection equals the molding
            // direction, or the connector has no associated assignments and the row carries the
            // "확인 바람" direction set by MakeToolingMap. Type is not compared, so connectors of both
            // jig kinds with equal data share one row. The first matching row is returned.
            foreach (var toollist in toolinglist)
            {
                if (toollist.ManufacturerNumber == connM.ManufactureNumber && toollist.InternalNumber == connM.InternalNumber && toollist.LocationNmae == connM.Name && toollist.CoverApply == coverapply && toollist.LeverApply == leverapply
                    && toollist.ClipApply == clipapply && toollist.RetainerApply == retainerapply && toollist.CapApply == capapply &&
                    toollist.EtcApply == etcapply && toollist.Tap025 == tap025 && (toollist.ConnectorDirection == moldingdir
                    || (connM.AssociatedPartAssignments.Count == 0 && toollist.ConnectorDirection == "확인 바람")))
                {
                    returnTrue.FirstItem = true;
                    returnTrue.SecondItem = toollist;
                    break;
                }
            }

            return returnTrue;
        }

        /// <summary>
        /// Finds the first row whose ManufacturerNumber equals the given number. A null or empty
        /// number never matches, so callers add a new row each time; with no match the pair holds
        /// false and a new ToolingList that is not in the list.
        /// </summary>
        public static Pair<bool, ToolingList> ManufacturNumberOverlapChk(List<ToolingList> toolinglist, string manufacturNumber)
        {
            Pair<bool, ToolingList> returnTrue = new Pair<bool, ToolingList>(false, new ToolingList());
            foreach (var toollist in toolinglist)
            {
                if (string.IsNullOrEmpty(manufacturNumber))
                {
                    continue;
                }
                else
                {

                    if (toollist.ManufacturerNumber.Equals(manufacturNumber))
                    {
                        returnTrue.FirstItem = true;
                        returnTrue.SecondItem = toollist;
                        break;
                    }
                }
            }

            return returnTrue;
        }

        /// <summary>
        /// Finds the first row with this manufacturer number that matches. With no hold direction any
        /// such row matches; otherwise only a row with an equal direction matches, and if none has it
        /// no match is returned so the caller adds a new row.
        /// </summary>
        public static Pair<bool, ToolingList> ClipManufacturNumberOverlapChk(List<ToolingList> toolinglist, string manufacturNumber, string clipdir)
        {
            Pair<bool, ToolingList> returnTrue = new Pair<bool, ToolingList>(false, new ToolingList());
            foreach (var toollist in toolinglist)
            {
                // As in ManufacturNumberOverlapChk, a null or empty manufacturer number skips
                // every row, so each such clip gets its own row.
                if (string.IsNullOrEmpty(manufacturNumber))
                {
                    continue;
                }
                else
                {

                    if (toollist.ManufacturerNumber.Equals(manufacturNumber))
                    {
                        if (clipdir == null || clipdir.Equals(string.Empty)) 
                        {
                            returnTrue.FirstItem = true;
                            returnTrue.SecondItem = toollist;
                            break;
                        }
                        else
                        {
                            if (clipdir.Equals(toollist.HoldDirection))
                            {
                                returnTrue.FirstItem = true;
                                returnTrue.SecondItem = toollist;
                                break;
                            }
                        }
                    }
                }
            }

            return returnTrue;
        }
        #endregion
        #endregion

        /// <summary>
        /// Builds the tooling list from the design's part assignments; each row counts the
        /// assignments it stands for in OrderQuantity and SumofNumber, which are always raised
        /// together.
        /// </summary>
        public static List<ToolingList> MakeToolingMap(IHarnessDesign design)
        {
            var connectorAssignment = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            var jigassignment = design.Document.PartAssignments.GetItems<JigAssignment>();
            var clipassignment = design.Document.PartAssignments.GetItems<ClipAssignment>();
            var grommetassignment = design.Document.PartAssignments.GetItems<GrommetAssignment>();
            var protectionassignment = design.Document.PartAssignments.GetItems<ProtectionAssignment>();
            List<ToolingList> toolinglist = new List<ToolingList>();

            // Indexes the part database's jigs by name; nameless jigs are skipped, and for a
            // duplicate name the first jig is kept. Non-connector jig assignments are counted only
            // when their name, or the assembly name derived from it, is in this index.
            Dictionary<string, Model.Parts.Jig> jigInfo = new Dictionary<string, Model.Parts.Jig>();
            var findJigs = HarnessAppSettings.PartDB.Parts<Model.Parts.Jig>();

            foreach (var jig in findJigs)
            {
                if (string.IsNullOrEmpty(jig.Name))
                {
                    continue;
                }
                else
                {
                    if (!jigInfo.ContainsKey(jig.Name))
                        jigInfo.Add(jig.Name, jig);
                }
            }

            // Jig assignments are handled first, so rows they create can absorb later clip,
            // protection or grommet assignments whose manufacturer number equals a jig name.
            foreach (var jigM in jigassignment)
            {
                // These two jig kinds are tied to a connector, which is found from the jig
                // assignment's Id; one row is kept per distinct connector configuration as judged
                // by ConnOverlapChk, and without a connector the assignment is not counted.
                if (jigM.JigName.Equals("성형지그") || jigM.JigName.Equals("끝단지그"))
                {
                    string shJigName = string.Empty;
                    var connM = FindConnMByNodeId(design, jigM.Id);
                    if (connM != null)
                    {
                        // A jig of kind "SG" found for the same Id supplies SHJigName; otherwise
                        // SHJigName stays empty.
                        var shjigM = FindJigMByJigId(design, jigM.Id, "SG");
                        if (shjigM != null)
                            shJigName = shjigM.JigName;

                        string seriesname = FindSeriesNameByConnM(design, connM);
                        if (string.IsNullOrEmpty(seriesname))
                            seriesname = string.Empty;

                        var connOverlap = ConnOverlapChk(toolinglist, connM);

                        if (connOverlap.FirstItem)
                        {
                            var toollist = connOverlap.SecondItem;
                            toollist.OrderQuantity += 1;
                            toollist.SumofNumber += 1;
                        }

                        else
                        {
                            ToolingList toollist = new ToolingList();
                            toollist.Type = jigM.JigName;
                            toollist.LocationNmae = connM.Name;
                            toollist.SeriesName = seriesname;
                            toollist.ManufacturerNumber = connM.ManufactureNumber;
                            toollist.InternalNumber = connM.InternalNumber;
                            toollist.SHJigName = shJigName;
                            toollist.OrderQuantity = 1;
                            toollist.SumofNumber += 1;
                            // A 성형지그 on a connector without associated assignments gets the "확인
                            // 바람" direction, which ConnOverlapChk accepts as a match for later
                            // such connectors.
                            if (jigM.JigName.Equals("성형지그") && connM.AssociatedPartAssignments.Count == 0)
                                toollist.ConnectorDirection = "확인 바람";

                            // Copies the accessory values that ConnOverlapChk compares, so a later
                            // identical connector finds this row; HoldDirection is also copied,
                            // from the assignment's Description, but is not part of the match.
                            foreach (var attdInfo in connM.AssociatedPartAssignments)
                            {
                                var assignmentItem = attdInfo.Value.AssignmentItem as DefaultAssignment;
                                if (assignmentItem == null)
                                {
                                    continue;
                                }

                                else
                                {
                                    if (string.IsNullOrEmpty(assignmentItem.Type))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        if (assignmentItem.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.COVER))
                                        {
                                            toollist.CoverApply = assignmentItem.InternalNumber;
                                        }
                                        else if (assignmentItem.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.LEVER))
                                        {
                                            toollist.LeverApply = assignmentItem.InternalNumber;
                                        }
                                        else if (assignmentItem.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.CLIP))
                                        {
                                            toollist.ClipApply = assignmentItem.InternalNumber;
                                        }
                                        else if (assignmentItem.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.RETAINER))
                                        {
                                            toollist.RetainerApply = assignmentItem.InternalNumber;
                                        }
                                        else if (assignmentItem.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.CAP))
                                        {
                                            toollist.CapApply = assignmentItem.InternalNumber;
                                        }
                                        else if (assignmentItem.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.ETC))
                                        {
                                            toollist.EtcApply = assignmentItem.InternalNumber;
                                        }
                                        else if (assignmentItem.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.TAPTERMINAL025))
                                        {
                                            toollist.Tap025 = assignmentItem.Type;
                                        }

                                        else if (assignmentItem.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.MOLDINGDIRECTION))
                                        {
                                            toollist.ConnectorDirection = assignmentItem.InternalNumber;
                                        }
                                        else if (assignmentItem.Type.Equals(WiringSystem.Presentor.Helper.HarnessTags.HoldDirection))
                                        {
                                            toollist.HoldDirection = assignmentItem.Description;
                                        }
                                    }
                                }
                            }

                            // The connector's assignment collection is attached to the row as it
                            // is.
                            toollist.AssignmentInfos = connM.AssociatedPartAssignments;
                            toolinglist.Add(toollist);

                        }
                    }
                }
                else
                {
                    // Names containing "FSU" must split on '-' into exactly two parts: "FSU-12"
                    // maps to the assembly jig "SU-12", while "FSU-1-2" or "FSU" alone is skipped.
                    if (jigM.JigName.Contains("FSU"))
                    {
                        string[] splitstring = jigM.JigName.Split('-');
                        if (splitstring.Length != 2)
                            continue;

                        else
                        {
                            Pair<bool, ToolingList> returnTrue = new Pair<bool, ToolingList>();
                            var assy = "SU-" + splitstring[1];
                            if (!string.IsNullOrEmpty(assy))
                            {
                                // The assembly jig is counted only if "SU-" plus the suffix exists
                                // in the part database; the row's series and name come from that
                                // database entry.
                                returnTrue = ManufacturNumberOverlapChk(toolinglist, assy);

                                Model.Parts.Jig jig = null;

                                if (jigInfo.ContainsKey(assy))
                                {
                                    jig = jigInfo[assy];

                                    if (returnTrue.FirstItem)
                                    {
                                        var toollist = returnTrue.SecondItem;
                                        toollist.OrderQuantity += 1;
                                        toollist.SumofNumber += 1;
                                    }

                                    else
                                    {
                                        ToolingList toollist = new ToolingList();
                                        toollist.Type = "조립지그";
                                        toollist.SeriesName = jig.Series;
                                        toollist.ManufacturerNumber = jig.Name;
                                        toollist.OrderQuantity = 1;
                                        toollist.SumofNumber += 1;
                                        toolinglist.Add(toollist);
                                    }
                                }

                                //어셈블리간 연결지그
                                returnTrue = ManufacturNumberOverlapChk(toolinglist, "KPSD");

                                // Each FSU assignment also counts one "KPSD" jig, again only when
                                // that name exists in the part database, so two FSU assignments
                                // give KPSD an order quantity of 2.
                                jig = null;

                                if (jigInfo.ContainsKey("KPSD"))
                                {
                                    jig = jigInfo["KPSD"];
                                    if (returnTrue.FirstItem)
                                    {
                                        var toollist = returnTrue.SecondItem;
                                        toollist.OrderQuantity += 1;
                                        toollist.SumofNumber += 1;
                                    }
                                    else
                                    {
                                        ToolingList toollist = new ToolingList();
                                        toollist.Type = "조립지그";
                                        toollist.SeriesName = jig.Series;
                                        toollist.ManufacturerNumber = jig.Name;
                                        toollist.OrderQuantity = 1;
                                        toollist.SumofNumber += 1;
                                        toolinglist.Add(toollist);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any other jig name is counted only if the part database has it, but a
                        // new row takes its series and name from the assignment rather than from
                        // the database entry.
                        var returnTrue = ManufacturNumberOverlapChk(toolinglist, jigM.JigName);
                        if (jigInfo.ContainsKey(jigM.JigName))
                        {
                            Model.Parts.Jig jig = jigInfo[jigM.JigName];
                            if (returnTrue.FirstItem)
                            {
                                var toollist = returnTrue.SecondItem;
                                toollist.OrderQuantity += 1;
                                toollist.SumofNumber += 1;
                            }

                            else
                            {
                                ToolingList toollist = new ToolingList();
                                toollist.Type = "조립지그";
                                toollist.SeriesName = jigM.JigSeries;
                                toollist.ManufacturerNumber = jigM.JigName;
                                toollist.OrderQuantity = 1;
                                toollist.SumofNumber += 1;
                                toolinglist.Add(toollist);
                            }
                        }
                    }
                }
            }
            // Clips match on manufacturer number together with hold direction, so the same clip
            // with two hold directions yields two rows, while a clip without a hold direction
            // joins the first row with its number.
            foreach (var clipM in clipassignment)
            {
                var returnTrue = ClipManufacturNumberOverlapChk(toolinglist, clipM.ManufactureNumber, clipM.HoldDirection);
                if (returnTrue.FirstItem)
                {
                    var toollist = returnTrue.SecondItem;
                    toollist.OrderQuantity += 1;
                    toollist.SumofNumber += 1;
                }
                else
                {
                    string section = string.Empty;
                    if (!string.IsNullOrEmpty(clipM.Section))
                        section = clipM.Section + "-" + clipM.Section;

                    ToolingList toollist = new ToolingList();
                    toollist.Id = clipM.Id;
                    toollist.Type = "클립 지그";
                    toollist.LocationNmae = "";
                    toollist.PartName = "";
                    // SeriesName joins ClipCode with the section text built above, which is empty
                    // when the clip has no Section.
                    toollist.SeriesName = clipM.ClipCode + section;
                    toollist.InternalNumber = clipM.InternalNumber;
                    toollist.ManufacturerNumber = clipM.ManufactureNumber;
                    toollist.OrderQuantity = 1;
                    toollist.SumofNumber += 1;

                    // HoldDirection is copied only when set, so ClipManufacturNumberOverlapChk can
                    // compare it for later clips.
                    if (clipM.HoldDirection != null)
                        toollist.HoldDirection = clipM.HoldDirection;

                    toolinglist.Add(toollist);

                }
            }

            // Protections match on manufacturer number alone, against every row already in the
            // list, including jig and clip rows.
            foreach (var protectionM in protectionassignment)
            {
                var returnTrue = ManufacturNumberOverlapChk(toolinglist, protectionM.ManufactureNumber);
                if (returnTrue.FirstItem)
                {
                    var toollist = returnTrue.SecondItem;
                    toollist.OrderQuantity += 1;
                    toollist.SumofNumber += 1;
                }

                else
                {
                    ToolingList toollist = new ToolingList();
                    toollist.Id = protectionM.Id;
                    toollist.Type = "프로텍터 지그";
                    toollist.InternalNumber = protectionM.InternalNumber;
                    // Without a manufacturer number the row shows the internal number instead, but
                    // the lookup above used the empty number, so each such protection gets a
                    // separate row.
                    if (string.IsNullOrEmpty(protectionM.ManufactureNumber))
                        toollist.ManufacturerNumber = protectionM.InternalNumber;

                    else
                        toollist.ManufacturerNumber = protectionM.ManufactureNumber;

                    toollist.OrderQuantity = 1;
                    toollist.SumofNumber += 1;
                    toolinglist.Add(toollist);

                }
            }

            // Grommets follow the same rule as protections and match on manufacturer number alone
            // against all earlier rows.
            foreach (var grommetM in grommetassignment)
            {
                var returnTrue = ManufacturNumberOverlapChk(toolinglist, grommetM.ManufactureNumber);
                if (returnTrue.FirstItem)
                {
                    var toollist = returnTrue.SecondItem;
                    toollist.OrderQuantity += 1;
                    toollist.SumofNumber += 1;
                }

                else
                {
                    ToolingList toollist = new ToolingList();
                    toollist.Id = grommetM.Id;
                    toollist.Type = "그로멧 지그";
                    toollist.InternalNumber = grommetM.InternalNumber;
                    // This is the same fallback as for protections: the internal number is shown,
                    // and rows for grommets without a manufacturer number are never merged.
                    if (string.IsNullOrEmpty(grommetM.ManufactureNumber))
                        toollist.ManufacturerNumber = grommetM.InternalNumber;

                    else
                        toollist.ManufacturerNumber = grommetM.ManufactureNumber;

                    toollist.OrderQuantity = 1;
                    toollist.SumofNumber += 1;
                    toolinglist.Add(toollist);

                }
            }

            // Rows are in creation order: jig rows, then clip, protection and grommet rows, with
            // counts merged into earlier rows wherever a check matched.
            return toolinglist;
        }
    }


}
