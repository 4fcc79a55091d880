/*
 * Builds tooling (jig) and purchased-part lists from a harness design's part assignments, and
 * holds the lookup, selection, trim and geometry helpers that go with them. The list builders read
 * typed assignments from the design document and merge rows that share a connector or manufacturer
 * number, counting repeats in OrderQuantity and SumofNumber. Most lookups work on the design's
 * one-to-one relation map: some find items that share a parent relation id with a given id, others
 * find the direct children of a node id. The remaining helpers handle parent-selection checks,
 * trimming a line at its intersections with other figures, walking unbranched segment paths,
 * finding an ancestor control, reordering figures, computing reversed segment angles and fetching
 * a two-figure angle selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade.Core;
using WiringSystem.Presentor;
using ZenbeNex;
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)
using System.Windows.Forms;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using ZenbeNex.Util;
// using WiringSystem.Model.Assignments; (no file declares this namespace)
using WiringSystem.Model.Topology;
using WiringSystem.Model.Parts;
// using WiringSystem.Interface; (no file declares this namespace)
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Model.Parts.Persistence; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.CreationTool;
using WiringSystem.Presentor.CompositeAction;

namespace WiringSystem.Presentor.Helper
{
    public partial class FBDHelper
    {
        #region 지그 리스트 만들기

        /// <summary>
        /// 치구리스트 만들기
        /// </summary>
        public static List<ToolingList> MakeGToolingMap(IHarnessDesign design)
        {
            // Each assignment type is read once here. The loops below handle jigs first, then
            // clips, protections and grommets, so rows in the returned list appear in that order.
            IList<ConnectorAssignment> data1 = design.Document.PartAssignments.GetItems<ConnectorAssignment>();     //  커넥터 어쌤 리스트
            IList<JigAssignment> data2 = design.Document.PartAssignments.GetItems<JigAssignment>();                //  지그  어쌤 리스트
            IList<ClipAssignment> data3 = design.Document.PartAssignments.GetItems<ClipAssignment>();               //  클립  어쌤 리스트
            IList<GrommetAssignment> data4 = design.Document.PartAssignments.GetItems<GrommetAssignment>();         //  그로멧 어쌤 리스트
            IList<ProtectionAssignment> data5 = design.Document.PartAssignments.GetItems<ProtectionAssignment>();  //  프로텍션 어쌤 리스트 
            List<ToolingList> tooling = new List<ToolingList>();                                                    //  치구리스트 반환값
            // Part-DB jigs are keyed by name. Jigs with an empty name are skipped, and when two
            // jigs share a name the first one read is kept.
            Dictionary<string, Jig> jigdbMap = new Dictionary<string, Jig>();                                       //  지그 DB 
            IList<Jig> jigParts = HarnessAppSettings.PartDB.Parts<Jig>();
            foreach (Jig tempJig in jigParts)
            {
                if (String.IsNullOrEmpty(tempJig.Name))// 이름이 없는 경우
                    continue;
                if (!jigdbMap.ContainsKey(tempJig.Name))// 맵에 이미 다른 지그가 등록되어있지 않다면 (중복 방지)
                    jigdbMap.Add(tempJig.Name, tempJig);
            }

            // 1. 지그 매니저 가져오기
            foreach (JigAssignment jig in data2)
            {
                // 성형지그, 끝단지그인지 판단
                if (jig.JigName.Equals("성형지그") || jig.JigName.Equals("끝단지그"))
                {

                    // 2. 성형 지그에 연결된 커넥터 어쌤 가져오기
                    ConnectorAssignment connM = null;   // 커넥터 매니져
                    // Stays empty when no sibling jig whose name contains "SG" is found, so the
                    // row's SHJigName is blank.
                    string sh = string.Empty;           // 성형 지그명

                    // 2-1 성형지그와 매칭되는 커넥터 가져오기
                    connM = FindConnMByNodeId(design, jig.Id);

                    // A jig with no connector under the same parent produces no row.
                    if (connM != null)
                    {
                        // 2-2 성형 지그 이름 가져오기 
                        var sgjig = FindJigMByJigId(design, jig.Id, "SG");
                        if (sgjig != null)
                            sh = sgjig.JigName;

                        // Read from an annotation text figure tagged SeriesName that is linked to
                        // the connector. The result is empty when no such figure exists.
                        string seriesName = FindSeriesNameByConnM(design, connM);
                        if (String.IsNullOrEmpty(seriesName))
                            seriesName = string.Empty;

                        // check overlap
                        var overlapchk = ConnOverlapChk(tooling, connM);
                        if (overlapchk.FirstItem)// 중복 체크가 되었을 경우
                        {
                            ToolingList tempTooling = overlapchk.SecondItem;
                            // A repeat adds one to both counters. For example, a second jig on an
                            // already listed connector raises OrderQuantity and SumofNumber from 1
                            // to 2.
                            tempTooling.OrderQuantity = tempTooling.OrderQuantity + 1;
                            tempTooling.SumofNumber = tempTooling.SumofNumber + 1;
                        }
                        else// 중복체크가 되지 않았을 경우
                        {
                            ToolingList tempTooling = new ToolingList();
                            tempTooling.Type = jig.JigName;
                            tempTooling.LocationNmae = connM.Name;
                            tempTooling.SeriesName = seriesName;
                            tempTooling.ManufacturerNumber = connM.ManufactureNumber;
                            tempTooling.InternalNumber = connM.InternalNumber;
                            tempTooling.SHJigName = sh;
                            tempTooling.OrderQuantity = 1;
                            // Adds one to the value the new row starts with, so a fresh row counts
                            // this first jig.
                            tempTooling.SumofNumber = tempTooling.SumofNumber + 1;
                            // A molding jig whose connector has no associated parts gets this
                            // placeholder text. Because the loop below then has nothing to read,
                            // the placeholder is what stays in the row.
                            if (jig.JigName.Equals("성형지그") && connM.AssociatedPartAssignments.Count == 0)
                                tempTooling.ConnectorDirection = "확인 바람";
                            // Each associated DefaultAssignment is routed to a column by its Type.
                            // A later entry of the same Type overwrites an earlier one. Most
                            // columns take InternalNumber, the tap-terminal column takes the Type
                            // text itself, hold direction takes Description, and a
                            // molding-direction entry replaces ConnectorDirection.
                            foreach (KeyValuePair<string, AssignmentInfo> data in connM.AssociatedPartAssignments)
                            {
                                DefaultAssignment defaultMapping = data.Value.AssignmentItem as DefaultAssignment;
                                if (defaultMapping == null)
                                    continue;

                                if (String.IsNullOrEmpty(defaultMapping.Type))
                                    continue;
                                if (defaultMapping.Type.Equals(HarnessTags.COVER))
                                    tempTooling.CoverApply = defaultMapping.InternalNumber;
                                else if (defaultMapping.Type.Equals(HarnessTags.LEVER))
                                    tempTooling.LeverApply = defaultMapping.InternalNumber;
                                else if (defaultMapping.Type.Equals(HarnessTags.CLIP))
                                    tempTooling.ClipApply = defaultMapping.InternalNumber;
                                else if (defaultMapping.Type.Equals(HarnessTags.RETAINER))
                                    tempTooling.RetainerApply = defaultMapping.InternalNumber;
                                else if (defaultMapping.Type.Equals(HarnessTags.CAP))
                                    tempTooling.CapApply = defaultMapping.InternalNumber;
                                else if (defaultMapping.Type.Equals(HarnessTags.ETC))
                                    tempTooling.EtcApply = defaultMapping.InternalNumber;
                                else if (defaultMapping.Type.Equals(HarnessTags.TAPTERMINAL025))
                                    tempTooling.Tap025 = defaultMapping.Type;
                                else if (defaultMapping.Type.Equals(HarnessTags.MOLDINGDIRECTION))
                                    tempTooling.ConnectorDirection = defaultMapping.InternalNumber;
                                else if (defaultMapping.Type.Equals(HarnessTags.HoldDirection))
                                    tempTooling.HoldDirection = defaultMapping.Description;
                            }
                            // The row keeps the connector's associated assignments alongside the
                            // flattened columns.
                            tempTooling.AssignmentInfos = connM.AssociatedPartAssignments;
                            tooling.Add(tempTooling);
                        }
                    }
                }
            }
            // Clips are merged by manufacturer number against every row built so far, including
            // the jig rows above.
            foreach (ClipAssignment item in data3)
            {
                var x = ManufacturNumberOverlapChk(tooling, item.ManufactureNumber);
                if (x.FirstItem)
                {
                    var temp2 = x.SecondItem;
                    temp2.OrderQuantity = temp2.OrderQuantity + 1;
                    temp2.SumofNumber = temp2.SumofNumber + 1;
                }
                else
                {
                    string temp = string.Empty;
                    // With a section, SeriesName becomes ClipCode + Section + "-" + Section. For
                    // example, code "C1" and section "A" give "C1A-A"; without a section it is
                    // just "C1".
                    if (!string.IsNullOrEmpty(item.Section))
                        temp = item.Section + "-" + item.Section;
                    ToolingList tl = new ToolingList();
                    tl.Id = item.Id;
                    tl.Type = "클립 지그";
                    // Clip rows have no location or part name.
                    tl.LocationNmae = "";
                    tl.PartName = "";
                    tl.SeriesName = item.ClipCode + temp;
                    tl.InternalNumber = item.InternalNumber;
                    tl.ManufacturerNumber = item.ManufactureNumber;
                    tl.OrderQuantity = 1;
                    tl.SumofNumber = tl.SumofNumber + 1;
                    if (item.HoldDirection != null) 
                        tl.HoldDirection = item.HoldDirection;
                    tooling.Add(tl);                    
                }
            }
            // Protections merge on their raw ManufactureNumber. A new row whose manufacturer
            // number is empty falls back to InternalNumber for the stored value only, not for the
            // merge lookup.
            foreach (ProtectionAssignment item in data5)
            {
                var x = ManufacturNumberOverlapChk(tooling, item.ManufactureNumber);
                if (x.FirstItem) // 중복 되었을경우
                {
                    var temp = x.SecondItem;
                    temp.OrderQuantity = temp.OrderQuantity + 1;
                    temp.SumofNumber = temp.SumofNumber + 1;
                }
                else // 중복 안되었을 경우
                {
                    ToolingList tl = new ToolingList();
                    tl.Id = item.Id;
                    tl.Type = "프로텍터 지그";
                    tl.InternalNumber = item.InternalNumber;
                    if (item.HoldDirection != null) 
                        tl.HoldDirection = item.HoldDirection;
                    // An empty manufacturer number is replaced by the internal number, so the
                    // column is filled whenever an internal number exists.
                    if (String.IsNullOrEmpty(item.ManufactureNumber))
                        tl.ManufacturerNumber = item.InternalNumber;
                    else
                        tl.ManufacturerNumber = item.ManufactureNumber;
                    tl.OrderQuantity = 1;
                    tl.SumofNumber = tl.SumofNumber + 1;
                    tooling.Add(tl);
                }
            }
            // Grommets follow the same merge-or-add rule and the same manufacturer-number fallback
            // as protections.
            foreach (GrommetAssignment item in data4)
            {
                var x = ManufacturNumberOverlapChk(tooling, item.ManufactureNumber);
                if (x.FirstItem)// 중복 되었을경우
                {
                    var temp = x.SecondItem;
                    temp.OrderQuantity = temp.OrderQuantity + 1;
                    temp.SumofNumber = temp.SumofNumber + 1;
                }
                else // 중복 안되었을경우
                {  
                    ToolingList tl = new ToolingList();
                    tl.Id = item.Id;
                    tl.Type = "그로멧 지그";
                    tl.InternalNumber = item.InternalNumber;
                    if (item.HoldDirection != null) 
                        tl.HoldDirection = item.HoldDirection;
                    if (String.IsNullOrEmpty(item.ManufactureNumber))
                        tl.ManufacturerNumber = item.InternalNumber;
                    else
                        tl.ManufacturerNumber = item.ManufactureNumber;
                    tl.OrderQuantity = 1;
                    tl.SumofNumber = tl.SumofNumber + 1;
                    tooling.Add(tl);
                }
            }
            // Rows are in the order jig, clip, protection, grommet, each in the order its
            // assignments were read.
            return tooling;
        }

        /// <summary>
        /// 상용품 리스트 만들기
        /// </summary>
        public static List<ToolingList> MakeCCJToolingList(IHarnessDesign design, Dictionary<string, ConnectorHousing> connDBMap,
            Dictionary<string, EtcPart> etcDBMap)
        {
            // tempData is keyed by connector Id so a repeated Id adds no second row. data keeps
            // the rows in the order the connectors were read.
            Dictionary<string, ToolingList> tempData = new Dictionary<string, ToolingList>();
            List<ToolingList> data = new List<ToolingList>();
            // Unlike the jig list, every connector gets its own row, with both counters fixed at
            // 1.
            IList<ConnectorAssignment> conns = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            foreach (ConnectorAssignment conn in conns)
            {
                    if (!tempData.ContainsKey(conn.Id))
                    {
                        ToolingList tl = new ToolingList();
                        tl.Type = "Connector";
                        tl.LocationNmae = conn.Name;
                        tl.InternalNumber = conn.InternalNumber;
                        tl.ManufacturerNumber = conn.ManufactureNumber;
                        tl.OrderQuantity = 1;
                        tl.SumofNumber = 1;

                        // The connector's own SeriesName takes priority. The annotation lookup
                        // runs only when that value is empty, and an empty lookup result leaves
                        // SeriesName at its default.
                        if (!String.IsNullOrEmpty(conn.SeriesName))
                            tl.SeriesName = conn.SeriesName;
                        else
                        {
                            string seriesName = FindSeriesNameByConnM(design, conn);
                            if (!String.IsNullOrEmpty(seriesName))
                                tl.SeriesName = seriesName;
                        }

                        tl.AssignmentInfos = conn.AssociatedPartAssignments;
                        foreach (KeyValuePair<string, AssignmentInfo> data2 in conn.AssociatedPartAssignments)
                        {
                            DefaultAssignment defaultMapping = data2.Value.AssignmentItem as DefaultAssignment;
                            if (defaultMapping == null)
                                continue;
                            // Entries lacking a Type or an InternalNumber are skipped, so the
                            // etc-part lookup below always has a key.
                            if (String.IsNullOrEmpty(defaultMapping.Type))
                                continue;
                            if (String.IsNullOrEmpty(defaultMapping.InternalNumber))
                                continue;
                            if (defaultMapping.Type.Equals(HarnessTags.LEVER))
                            {
                                // Lever, cover and clip columns prefer the manufacturer number
                                // found in etcDBMap for the internal number, and fall back to the
                                // internal number when the lookup returns empty.
                                var manufcturerNumber = FindManufcturerNumberByEtcMap(etcDBMap, defaultMapping.InternalNumber);
                                if (!String.IsNullOrEmpty(manufcturerNumber))
                                    tl.LeverApply = manufcturerNumber;
                                else
                                    tl.LeverApply = defaultMapping.InternalNumber;
                            }
                            if (defaultMapping.Type.Equals(HarnessTags.COVER))
                            {
                                var manufcturerNumber = FindManufcturerNumberByEtcMap(etcDBMap, defaultMapping.InternalNumber);
                                if (!String.IsNullOrEmpty(manufcturerNumber))
                                    tl.CoverApply = manufcturerNumber;
                                else
                                    tl.CoverApply = defaultMapping.InternalNumber;
                            }
                            if (defaultMapping.Type.Equals(HarnessTags.CLIP))
                            {
                                var manufcturerNumber = FindManufcturerNumberByEtcMap(etcDBMap, defaultMapping.InternalNumber);
                                if (!String.IsNullOrEmpty(manufcturerNumber))
                                    tl.ClipApply = manufcturerNumber;
                                else
                                    tl.ClipApply = defaultMapping.InternalNumber;
                            }

                            // Unlike the jig list, a molding-direction entry blanks
                            // ConnectorDirection here instead of copying a value into it.
                            if (defaultMapping.Type.Equals(HarnessTags.MOLDINGDIRECTION))
                                tl.ConnectorDirection = "";
                        }
                        // JigSpecification is filled only when the connector's PartId is present
                        // in connDBMap; otherwise it keeps the row's default.
                        if (connDBMap.ContainsKey(conn.PartId))
                        {
                            ConnectorHousing temp = connDBMap[conn.PartId];
                            tl.JigSpecification = temp.JigSpecification;
                        }
                        tempData.Add(conn.Id, tl);
                        data.Add(tl);
                    }
                }
            return data;
        }

        #endregion

        #region 검색

        /// <summary>
        ///  NodeId를 기준으로 커넥터 매니져 찾기
        /// </summary>
        public static ConnectorAssignment FindConnMByNodeId(IHarnessDesign design, string id)
        {
            // 1. 모든 OneToOneRelation집합을 가져온다
            IDictionary<string, IOneToOneRelation> data1 = design.RelationContainer.OneToOneRelations;

            // 2. 찾고자 하는 Key(Id)가 data1에 있는지 확인
            if (data1.ContainsKey(id))
            {
                // 3. parentId를 가져옴 
                string parentId = data1[id].ParentRelationId;

                // 4. parentId에 해당되는 아이템들(id)을 찾는다
                if (!String.IsNullOrEmpty(parentId))
                {
                    // Scans the whole relation map linearly. The first entry, in enumeration
                    // order, that shares the parent id and is a connector assignment wins, and the
                    // id's own entry is included in the scan.
                    foreach (KeyValuePair<string, IOneToOneRelation> element in data1)
                    {
                        // 5. parentId가 일치 하는 커넥터를 찾는다
                        if (element.Value.ParentRelationId == parentId)
                        {
                            var connM = design.Document.PartAssignments.FindItem<ConnectorAssignment>(element.Key);
                            if (connM != null)
                                return connM;
                        }
                    }
                }
            }
            // Null when the id has no relation, its parent id is empty, or no connector shares its
            // parent.
            return null;
        }

        /// <summary>
        /// ClipId를 기준으로 지그 매니져 찾기
        /// </summary>
        public static JigAssignment FindJigMByClipId(IHarnessDesign design, string id)
        {
            // 1. 모든 OneToOneRelation집합을 가져온다
            IDictionary<string, IOneToOneRelation> data1 = design.RelationContainer.OneToOneRelations;

            // 2. 찾고자 하는 Key(Id)가 data1에 있는지 확인
            if (data1.ContainsKey(id))
            {
                // 3. parentId를 가져옴 
                string parentId = data1[id].ParentRelationId;

                // Same sibling scan as the connector search, but it returns jig assignments and
                // exits early when there is no parent id.
                if (String.IsNullOrEmpty(parentId))
                    return null;

                // 4. parentId에 해당되는 아이템들(id)을 찾는다
                foreach (KeyValuePair<string, IOneToOneRelation> element in data1)
                {
                    // 5. parentId가 일치 하는 지그를 찾는다
                    if (element.Value.ParentRelationId == parentId)
                    {
                        var jigM = design.Document.PartAssignments.FindItem<JigAssignment>(element.Key);
                        if (jigM != null)
                            return jigM;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sibling jig search narrowed by name. The first jig under the same parent whose JigName
        /// contains jigName (an ordinal, case-sensitive substring test) is returned; otherwise the
        /// result is null.
        /// </summary>
        private static JigAssignment FindJigMByJigId(IHarnessDesign design, string jigid, string jigName)
        {
            // 1. 모든 OneToOneRelation집합을 가져온다
            IDictionary<string, IOneToOneRelation> data1 = design.RelationContainer.OneToOneRelations;

            // 2. 찾고자 하는 Key(Id)가 data1에 있는지 확인
            if (data1.ContainsKey(jigid))
            {
                // 3. parentId를 가져옴 
                string parentId = data1[jigid].ParentRelationId;

                // 4. parentId에 해당되는 아이템들(id)을 찾는다
                if (!String.IsNullOrEmpty(parentId))
                {
                    foreach (KeyValuePair<string, IOneToOneRelation> element in data1)
                    {
                        // 5. parentId가 일치 하는 지그를 찾는다
                        if (element.Value.ParentRelationId == parentId)
                        {
                            var jigM = design.Document.PartAssignments.FindItem<JigAssignment>(element.Key);
                            if (jigM != null)
                            {
                                if (jigM.JigName.Contains(jigName))
                                    return jigM;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Searches direct children of nodeid, i.e. relations whose parent id equals nodeid, rather
        /// than siblings. The first child jig whose JigSeries contains jigSeries is returned.
        /// </summary>
        private static JigAssignment FindJigMByNodeIdAndJigSeries(IHarnessDesign design, string nodeid, string jigSeries)
        {
            IDictionary<string, IOneToOneRelation> data1 = design.RelationContainer.OneToOneRelations;
            foreach (KeyValuePair<string, IOneToOneRelation> element in data1)
            {
                if (element.Value.ParentRelationId == nodeid)
                {
                    var jigM = design.Document.PartAssignments.FindItem<JigAssignment>(element.Key);
                    if (jigM != null)
                    {
                        if (jigM.JigSeries.Contains(jigSeries))
                            return jigM;
                    }
                    else if (jigM == null)
                    {
                        // For a child that is not a jig, a figure with the same key whose Tag text
                        // contains "Check" yields a new empty JigAssignment. The caller receives a
                        // non-null result even though no jig exists.
                        var fg = design.Presentor.FigureContainer.FindFigure(element.Key);
                        if (fg != null)
                        {
                            if (fg.Tag != null)
                            {
                                if (fg.Tag.ToString().Contains("Check"))
                                    return new JigAssignment();
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Direct-child search like the one above, matched on JigName instead of JigSeries and
        /// without the figure-tag fallback.
        /// </summary>
        private static JigAssignment FindJigMByNodeIdAndJigName(IHarnessDesign design, string nodeid, string jigName)
        {
            IDictionary<string, IOneToOneRelation> data1 = design.RelationContainer.OneToOneRelations;
            foreach (KeyValuePair<string, IOneToOneRelation> element in data1)
            {
                if (element.Value.ParentRelationId == nodeid)
                {
                    var jigM = design.Document.PartAssignments.FindItem<JigAssignment>(element.Key);
                    if (jigM != null)
                    {
                        if (jigM.JigName.Contains(jigName))
                            return jigM;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Walks the connector's linked annotation text ids on the Annotation layer.
        /// </summary>
        private static string FindSeriesNameByConnM(IHarnessDesign design, ConnectorAssignment connM)
        {
            string str = string.Empty;
            if (design.RelationContainer.OneToOneRelations.ContainsKey(connM.Id))
            {
                IEnumerable<string> list = design.RelationContainer.OneToOneRelations[connM.Id].AnnotationTextIds;
                foreach (string element in list)
                {
                    // The loop does not stop at a match, so if several linked texts carry the
                    // SeriesName tag, the last one found supplies the result.
                    IFigure figure = AppHelper.GetLayer(design, HarnessLayerType.Annotation).FindFigure(element);
                    if (figure != null)
                    {
                        if (figure.Tag.Equals(HarnessTags.SeriesName))
                            str = (figure as TextFigure).Text;
                    }
                }
            }
            return str;
        }

        #endregion

        #region 선택시 자식만 선택되는 로직

        /// <summary>
        /// 선택된 도형의 부모가 선택된경우 해당 도형은 선택하지 않음.
        /// </summary>
        public static bool SelectParentFigureCheck(IHarnessDesign design, IFigure figure)
        {
            // Figures with no relation entry return false. Otherwise the result is whether the
            // figure's parent id is currently selected, so a child whose parent is selected can be
            // left out of the selection.
            bool check = false;

            IRelationContainer rel = design.RelationContainer;
            if (rel.OneToOneRelations.ContainsKey(figure.UniqueName))
            {
                IOneToOneRelation oneToone = rel.OneToOneRelations[figure.UniqueName];
                string parentId = oneToone.ParentRelationId;
                if (AppHelper.Selected(design.Presentor.SelectionService, parentId))
                    return true;
                else
                    return false;
            }
            return check;
        }
        #endregion

        #region 트림 선분테스트

        /// <summary>
        /// Trims line tf at the points where it meets the figures in bfs, removing the piece around
        /// the clicked point. It acts only when bfs is non-empty and tf is an FBD2DLine segment.
        /// </summary>
        public static void test(IHarnessDesign design, List<IFigure> bfs, IFigure tf, HitTestInfo hitinfo)
        {
            List<IFigure> tList = new List<IFigure>();

            int count = bfs.Count();
            SegmentFigure segfig = tf as SegmentFigure;
            if (count > 0)
            {
                // trim
                if (segfig.Category == harness_category.FBD2DLine)
                {
                    List<ParameterData> paramList = new List<ParameterData>();
                    // Each point is stored with its parameter along the segment: start as 0, end
                    // as 1, the click point projected onto the line, and every intersection.
                    // Sorting by that parameter then puts the click between its nearest cut
                    // points.
                    PointD clickPoint = segfig.NearPoint(hitinfo.WorldPointX,hitinfo.WorldPointY);
                    double clickPoint_Param = GeometryUtil.GetLineSegmentParameter(segfig, clickPoint);
                    paramList.Add(new ParameterData() { ParameterPoint = new PointD(segfig.X1, segfig.Y1), ParameterName = "StartPoint", ParameterValue = 0 });
                    paramList.Add(new ParameterData() { ParameterPoint = new PointD(segfig.X2, segfig.Y2), ParameterName = "EndPoint", ParameterValue = 1 });
                    paramList.Add(new ParameterData() { ParameterPoint = clickPoint, ParameterName = "ClickPoint", ParameterValue = clickPoint_Param });

                    for (int i = 0; i < count; i++)
                    {
                        List<PointD> intPoints = new List<PointD>();
                        Intersectors.Intersect(bfs[i], segfig, intPoints);
                        // If any one boundary figure does not intersect the line, the whole method
                        // returns without trimming, even when other figures do intersect.
                        if (intPoints.Count == 0)
                            return;
                        foreach (PointD p in intPoints)
                        {
                            double intsetcPoint_Param = GeometryUtil.GetLineSegmentParameter(segfig, p);       // 교차지점 파라미터값
                            paramList.Add(new ParameterData() { ParameterPoint = p, ParameterName = "Intersection", ParameterValue = intsetcPoint_Param });
                        }
                    }

                    paramList.Sort((x, y) => x.ParameterValue.CompareTo(y.ParameterValue));

                    // Case with no cut before the click. Sorted 0, 0.2 click, 0.5 cut, 1 keeps a
                    // segment from the 0.5 point (index 2) to the end.
                    if (paramList[1].ParameterName == "ClickPoint")// 시작점과 클릭포인트 사이에 교차지점이 없을 경우
                    {
                        SegmentFigure tsegfig = new SegmentFigure(paramList[2].ParameterPoint, paramList[paramList.Count - 1].ParameterPoint);
                        tList.Add(tsegfig);
                        FBDTrimAction command = new FBDTrimAction(design, tList, segfig);
                        command.Execute();
                    }
                    else if (paramList[paramList.Count - 2].ParameterName == "ClickPoint")// 끝점과 클릭포인트 사이에 교차지점이 없을 경우
                    {
                        SegmentFigure tsegfig = new SegmentFigure(paramList[0].ParameterPoint, paramList[paramList.Count - 3].ParameterPoint);
                        tList.Add(tsegfig);
                        FBDTrimAction command = new FBDTrimAction(design, tList, segfig);
                        command.Execute();
                    }
                    else // 클릭포인트 양쪽에 교차지점이 있을 경우
                    {
                        // Case with cuts on both sides. Sorted 0, 0.3, 0.5 click, 0.7, 1 keeps two
                        // segments, from 0 to 0.3 and from 0.7 to 1. The click's neighbours i-1
                        // and i+1 are its nearest cut points.
                        for (int i = 0; i < paramList.Count; i++)
                        {
                            if (paramList[i].ParameterName == "ClickPoint")
                            {
                                SegmentFigure tsegfig1 = new SegmentFigure(paramList[0].ParameterPoint, paramList[i - 1].ParameterPoint);
                                SegmentFigure tsegfig2 = new SegmentFigure(paramList[i + 1].ParameterPoint, paramList[paramList.Count - 1].ParameterPoint);
                                tList.Add(tsegfig1);
                                tList.Add(tsegfig2);
                                // FBDTrimAction receives the kept pieces and the original segment,
                                // and break stops after the click point is handled.
                                FBDTrimAction command = new FBDTrimAction(design, tList, segfig);
                                command.Execute();
                                break;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 브랜치 경로검색
        /// <summary>
        /// 클립테스트용
        /// </summary>
        public static void FindBranchPath(IHarnessDesign design, ref List<string> segIdList, string nodeId)
        {
            // Collects segment ids into segIdList, which is shared by ref across the recursion,
            // walking outward from nodeId. The walk stops at unknown nodes and at branch nodes
            // with more than two connected segments.
            Node node = design.Document.Topologies.FindItem<Node>(nodeId);
            if (node == null)
                return;
            // A branch node adds nothing itself, so the path ends at the segment that reached it.
            // A start node with more than two segments returns an empty addition.
            if (node.ConnectedSegments.Count > 2)
            {
                return;
            }
            else
            {
                foreach (SegmentAttachInfo sa in node.ConnectedSegments)
                {
                    string segId = sa.SegmentId;

                    // Segments already in the list are skipped. Each segment is added before the
                    // walk recurses, so a closed loop of segments ends once every segment is
                    // listed.
                    if (!segIdList.Contains(segId))
                    {

                        Segment seg = design.Document.Topologies.FindItem<Segment>(segId);

                        if (seg == null)
                        {
                            continue;
                        }

                        if (!segIdList.Contains(segId))
                            segIdList.Add(segId);

                        // Steps to the segment's other end. A segment whose start and end are both
                        // this node leads nowhere further.
                        if (seg.StartNodeId != nodeId)
                        {
                            FindBranchPath(design, ref segIdList, seg.StartNodeId);
                        }
                        else if (seg.EndNodeId != nodeId)
                        {
                            FindBranchPath(design, ref segIdList, seg.EndNodeId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ChildId로 커넥터 매니져 찾기
        /// </summary>
        public static ConnectorAssignment FindConnectorMByChildid(IHarnessDesign design, string childid)
        {
            IDictionary<string, IOneToOneRelation> data = design.RelationContainer.OneToOneRelations;

            // Starts as an empty ConnectorAssignment, so a failed search returns that object
            // rather than null.
            ConnectorAssignment connM = new ConnectorAssignment();

            // Walks up the parent chain. The id itself is returned as a connector if it is one;
            // otherwise the search repeats on its ParentRelationId, stopping when an id is null or
            // absent from the relation map.
            if (childid != null && data.ContainsKey(childid))
            {
                IOneToOneRelation relation = data[childid];
                ConnectorAssignment result = design.Document.PartAssignments.FindItem<ConnectorAssignment>(childid);
                if (result != null)
                {
                    connM = result;
                }
                else
                {
                    connM = FindConnectorMByChildid(design, relation.ParentRelationId);
                }
            }

            return connM;
        }
        #endregion

        // 현제 컨트롤 기준으로 부모를 반환해준다.
        public static Control FindParentControl(Control control)
        {
            // Climbs Parent links until a control with the name compared here is found. The
            // control passed in must sit inside such a control, because the climb has no stop at
            // the top of the tree.
            Control parent = control.Parent;

            if (parent.Name == "TalrimexFBDEditor")
            {
                return parent;
            }
            else
            {
                parent = FindParentControl(control.Parent);
                return parent;
            }
        }

        public static List<IFigure> ChangeOrderFigures(CadControl cadcontrol)
        {
            // Splits figures into two groups while keeping each group's original order. Figures
            // whose Tag text contains "DimAligned" or "DonutFigure" go last. For example, [line,
            // dim, circle] becomes [line, circle, dim].
            var allfigures = cadcontrol.FigureContainer.AllFigures;
            List<IFigure> ChangeList = new List<IFigure>();
            List<IFigure> nochangeList = new List<IFigure>();
            // Every figure in the container is treated as a BaseFigure here.
            foreach (BaseFigure fgr in allfigures)
            {
                if (fgr.Tag != null)// 치수선이나 도넛 도형이라면 순서 변경 시킨다.(치수선,도넛의 경우 뒤엎는게 좀더 보기 좋음.)
                {
                    if (fgr.Tag.ToString().Contains("DimAligned") || fgr.Tag.ToString().Contains("DonutFigure"))
                    {
                        ChangeList.Add(fgr);
                        continue;
                    }
                }
                nochangeList.Add(fgr);
            }
            nochangeList.AddRange(ChangeList);
            return nochangeList;
        }

        public static List<double> GetSegmentsAngle(IHarnessDesign design, Node nodeM)
        {
            // Returns one reversed direction per connected segment. The angle from (X1,Y1) to
            // (X2,Y2) is turned by 180 and wrapped below 360: 90 gives 270, and 200 gives 380 -
            // 360 = 20.
            List<double> angleResult = new List<double>();
            if (nodeM != null)
            {
                foreach (SegmentAttachInfo tempSegList in nodeM.ConnectedSegments)
                {
                    SegmentFigure sagfig = AppHelper.GetLayer(design, HarnessLayerType.Segment).FindFigure(tempSegList.SegmentId) as SegmentFigure;
                    double angle = GeometryUtil.GetAngle(sagfig.X1, sagfig.Y1, sagfig.X2, sagfig.Y2);
                    // Angles of 0 or less, or of 360 or more, are skipped, so the result can hold
                    // fewer values than the node has segments.
                    if (angle > 0 && angle < 360)
                    {
                        double temp = angle + 180;
                        if (temp >= 360)
                        {
                            temp = temp - 360;
                            angleResult.Add(temp);
                        }
                        else
                        {
                            angleResult.Add(angle + 180);
                        }
                    }
                }
            }
            return angleResult;
        }


        public static List<IFigure> GetAngleFigureBydesign(IHarnessDesign design)
        {
            List<IFigure> figList = new List<IFigure>();
            // Needs exactly two selected figures, both angle or line figures. Any other count or
            // category returns null, and the pair comes back in the selection's enumeration order.
            var data1 = design.Presentor.SelectionService.SelectionFigures;

            if (data1.Count != 2)
                return null;

            foreach (KeyValuePair<string, IFigure> element in data1)
            {
                if (element.Value.Category == harness_category.FBD2DAngle || element.Value.Category == harness_category.FBD2DLine)
                {
                    figList.Add(element.Value);
                }
                else
                {
                    return null;
                }
            }
            return figList;
        }
    }
}
