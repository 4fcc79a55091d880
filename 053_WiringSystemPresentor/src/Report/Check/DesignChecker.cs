/*
 * Runs a fixed sequence of design-rule checks over one harness design and reports what they find.
 * The constructor snapshots the revision's part and wire lists and the design's connector, joint
 * and circuit models once; every check then reads these shared fields and appends messages to a
 * single error container keyed by checker type. Check shows a progress panel, runs the checks in
 * order and hands the collected errors to a dialog. From the error counts and the dialog result it
 * decides whether the caller may continue. The checks are not read-only: the joint check can swap
 * and reassign a joint's left and right branch data, and the tube check can overwrite tube widths.
 * Those changes land on the design's own models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSplashScreen;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Bom;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Topology;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using MongoRepository;
using WiringSystem.Model.Parts;
using Lemonade.Core;
using WiringSystem.Presentor.Report.Data;
using WiringSystem.Presentor.Gui;

namespace WiringSystem.Presentor.Report.Check
{
    /// <summary>
    /// Each method appends entries to the shared error container rather than returning results.
    /// Check is the only public entry point and decides pass or fail from the container's contents.
    /// </summary>
    public class DesignChecker
    {
        /// <summary>
        /// The design every check reads; set once in the constructor.
        /// </summary>
        IHarnessDesign _design;
        /// <summary>
        /// Collects every message from all checks, grouped by checker type; Check later shows it
        /// and counts it.
        /// </summary>
        ErrorContainer _ec;
        /// <summary>
        /// One-to-one relations keyed by child id; a relation's ParentRelationId names the model it
        /// is attached to (connector link, tube label, slot fuse).
        /// </summary>
        IDictionary<string, IOneToOneRelation> _otos;
        /// <summary>
        /// Part lists of the current revision; only the first entry is used for option validation,
        /// and an empty list disables several checks.
        /// </summary>
        IList<PartList> _partList;
        /// <summary>
        /// Wire list of the current revision; circuits are matched to it by WireName against
        /// CircuitName.
        /// </summary>
        IList<WireList> _wireList;
        /// <summary>
        /// All connector assignments of the document, captured at construction time.
        /// </summary>
        IList<ConnectorAssignment> _ConnModels;
        /// <summary>
        /// All strip/split joint assignments, walked by CheckJoint.
        /// </summary>
        IList<StripSplitJointAssignment> _JointModels;
        /// <summary>
        /// All circuit references, walked by CheckWire.
        /// </summary>
        IList<CircuitReference> _CirModels;

        /// <summary>
        /// Reads every model collection once, so changes to the document made after construction
        /// are not seen by the checks.
        /// </summary>
        public DesignChecker(IHarnessDesign dgn)
        {
            _design = dgn;
            _ec = new ErrorContainer();
            _otos = _design.RelationContainer.OneToOneRelations;

            Revision version = HarnessProjectHelper.GetRevision(_design);
            _partList = version.PartList;
            _wireList = version.WireList;

            _ConnModels = _design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            _JointModels = _design.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
            _CirModels = _design.Document.Connectivities.GetItems<CircuitReference>();
        }

        /// <summary>
        /// Returns true to let the caller proceed. With no errors it returns true at once.
        /// Otherwise the dialog is shown and its OK result decides, except that when _errStop is
        /// set any error of a blocking type forces false.
        /// </summary>
        public bool Check(bool _errStop)
        {
            // Closes any wait form already open so that ShowForm below does not start a second
            // one.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Drawing check");
            SplashScreenManager.Default.SetWaitFormDescription("Project check...");

            // The checks run strictly in this order; CheckJoint may rewrite joint branch data
            // before the later checks run.
            CheckProject();

            SplashScreenManager.Default.SetWaitFormDescription("Connection check...");
            CheckConnectorLink();

            SplashScreenManager.Default.SetWaitFormDescription("Retainner check...");
            CheckConnRetainner();

            SplashScreenManager.Default.SetWaitFormDescription("Node check...");
            CheckNodeLink();

            SplashScreenManager.Default.SetWaitFormDescription("Joint check...");
            CheckJoint();

            SplashScreenManager.Default.SetWaitFormDescription("Tube check...");
            CheckTube();

            SplashScreenManager.Default.SetWaitFormDescription("Wire check...");
            CheckWire();

            SplashScreenManager.Default.SetWaitFormDescription("Option check...");
            CheckOptionString();

            SplashScreenManager.Default.SetWaitFormDescription("Fuse & relay check...");
            CheckFuseRelay();

            SplashScreenManager.CloseForm();

            // Every checker type adds to its own list, so the total is the sum over all of them.
            int nTotalErrorCount = _ec._Errors.Values.Sum(l => l.Count);

            // Only these ten checker types count as blocking. WireInfo, ConnectorRetainer,
            // ShieldStrip, DuplicateBranch, JointLinkSwap, JointBranch, JointReverse and FuseRelay
            // only raise the total. The indexer relies on the container holding a list for each
            // type, even an empty one.
            int nRealError =
              _ec._Errors[CheckerType.Connector].Count +
              _ec._Errors[CheckerType.ConnectorLink].Count +
              _ec._Errors[CheckerType.NodeLink].Count +
              _ec._Errors[CheckerType.Option].Count +
              _ec._Errors[CheckerType.NotFoundWire].Count +
              _ec._Errors[CheckerType.JointConnection].Count +
              _ec._Errors[CheckerType.JointSubBranch].Count +
              _ec._Errors[CheckerType.PartList].Count +
              _ec._Errors[CheckerType.ERPCode].Count +
              _ec._Errors[CheckerType.WirePair].Count;


            // Example: two ConnectorRetainer errors and nothing else give total 2 and real 0. The
            // dialog appears, and the result is its OK state whether or not _errStop is set.
            if (nTotalErrorCount > 0)
            {
                FrmBomError fe = new FrmBomError();
                fe.SetErrInfoInListView(_ec._Errors);
                fe.ShowDialog();

                // With _errStop, one blocking error returns false even if the user pressed OK.
                if (_errStop)
                {
                    if (nRealError > 0)
                        return false;
                    else
                        return fe.DialogResult == System.Windows.Forms.DialogResult.OK;

                }
                else
                    return fe.DialogResult == System.Windows.Forms.DialogResult.OK;
            }
            else
                return true;
        }

        /// <summary>
        /// Checks that the project and section found for this design carry an ERP code, and that
        /// the revision has at least one part list.
        /// </summary>
        void CheckProject()
        {
            // A missing project and a project with an empty ERP code give the same ERPCode error;
            // only the name part differs, being blank when the project is null.
            Project proj = HarnessProjectHelper.GetProjectByDesignId(_design.Id);
            if (proj == null || string.IsNullOrEmpty(proj.ERPCode))
            {
                _ec.AddError(CheckerType.ERPCode, "Project : " + (proj == null ? "" : proj.Name), "ERP 차종코드를 등록하세요.");
            }

            // The section item is handled the same way as the project, under the same ERPCode
            // type.
            SectionItem section = HarnessProjectHelper.GetSectionItemByDesignId(_design.Id);
            if (section == null || string.IsNullOrEmpty(section.ERPCode))
            {
                _ec.AddError(CheckerType.ERPCode, "SectionItem : " + (section == null ? "" : section.Name), "ERP 그룹코드를 등록하세요.");
            }


            // An empty part list is reported here; CheckOptionString and the last step of
            // CheckWire also stop early on it.
            if (_partList.Count == 0)
            {
                _ec.AddError(CheckerType.PartList, "품번 미등록", "Part List를 등록하세요.");
            }

        }

        /// <summary>
        /// For each connector, first checks that its part still exists in the library and that it
        /// has a one-to-one relation. Where the relation has no parent, it reports a link error and
        /// compares each wired cavity with the wire list's endpoints.
        /// </summary>
        void CheckConnectorLink()
        {
            foreach (ConnectorAssignment m in _ConnModels)
            {
                // A null lookup means the library no longer holds the part; the connector gets a
                // Connector error and no further checks.
                var partInfo = PartLibHelper.Connector(m);
                if (partInfo == null)
                {
                    _ec.AddError(CheckerType.Connector, m.Name + "(" + m.InternalNumber + ")", "라이브러리에서 삭제된 자재입니다.");
                    continue;
                }

                // A connector without any relation entry gets a ConnectorLink error only, with no
                // cavity comparison.
                if (!_otos.ContainsKey(m.Id))
                {
                    _ec.AddError(CheckerType.ConnectorLink, m.Name + "(" + m.InternalNumber + ")", "링크 연결을 확인하세요.");
                    continue;
                }

                IOneToOneRelation oto = _otos[m.Id];
                // A relation with a parent id counts as linked, so nothing more is checked for
                // that connector.
                if (!string.IsNullOrEmpty(oto.ParentRelationId))
                {
                    continue;
                }
                else
                {
                    // An unlinked relation is reported, and then every circuit on every cavity is
                    // checked against the wire list.
                    _ec.AddError(CheckerType.ConnectorLink, m.Name + "(" + m.InternalNumber + ")", "링크 연결을 확인하세요.");
                    foreach (string slotAssignmentId in m.SlotAssignments)
                    {
                        SlotAssignment slotModel = _design.Document.Connectivities.FindItem<SlotAssignment>(slotAssignmentId);
                        if (slotModel == null) continue;

                        foreach (string cavAssignmentId in slotModel.CavityAssignments)
                        {
                            CavityAssignment cavModel = _design.Document.Connectivities.FindItem<CavityAssignment>(cavAssignmentId);
                            if (cavModel == null) continue;
                            ContactPoint tpModel = _design.Document.Connectivities.FindItem<ContactPoint>(cavModel.ContactPoint);
                            if (cavModel == null || tpModel == null) continue;

                            foreach (string cirAssignmentId in tpModel.CircuitReferencesID)
                            {
                                CircuitReference cir = _design.Document.Connectivities.FindItem<CircuitReference>(cirAssignmentId);
                                if (cir == null) continue;

                                // Circuits missing from the wire list are skipped here; CheckWire
                                // reports those separately.
                                if (!_wireList.Any(w => w.WireName == cir.CircuitName)) continue;

                                var hw = _wireList.Where(w => w.WireName.Equals(cir.CircuitName));
                                var wire = hw.First();
                                // Example: connector "C1", cavity "3" gives key "C1+3". The error
                                // fires only when neither the From nor the To end of the first
                                // wire with that name equals that key.
                                if (wire.FromConnectorId + "+" + wire.FromPinId != m.Name + "+" + cavModel.Name
                                    && wire.ToConnectorId + "+" + wire.ToPinId != m.Name + "+" + cavModel.Name)
                                {
                                    _ec.AddError(CheckerType.WireInfo, cir.CircuitName, "와이어 연결정보가 도면과 다릅니다. [Conn:" + m.Name + ",Pin:" + cavModel.Name + "]");
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each real connector, gathers the retainer parts its housing lists and checks them
        /// against the associated default assignments. It reports the retainers still unmatched.
        /// </summary>
        void CheckConnRetainner()
        {
            foreach (ConnectorAssignment assignment in _ConnModels)
            {
                // Virtual connectors have no physical housing and are skipped.
                if (assignment.IsVirtual)
                    continue;

                // The housing is looked up by part id in the part database; a missing housing is
                // reported under Connector.
                ConnectorHousing housing = HarnessAppSettings.PartDB.FindPart<ConnectorHousing>(assignment.PartId);
                if (housing == null)
                {
                    _ec.AddError(CheckerType.Connector, assignment.InternalNumber, "라이브러리에 등록되지 않은 커넥터입니다.");
                    continue;
                }
                // Holds internal numbers of the housing's retainer parts, one entry per retainer
                // id, so repeats are kept.
                var reminders = new List<string>();
                // Becomes false once any retainer is matched; after that, no missing-retainer
                // error is raised for this connector.
                bool bError = true;
                foreach (string id in housing.RetainerIds)
                {
                    EtcPart part = HarnessAppSettings.PartDB.FindPart<EtcPart>(id);
                    if (part == null)
                    {
                        _ec.AddError(CheckerType.Connector, assignment.InternalNumber, "커넥터에 연결된 자재를 찾을 수 없습니다. 커넥터 라이브러리를 정리해주세요.");
                        continue;
                    }

                    // Only parts whose internal number starts with "R" count as retainers; this
                    // needs a non-empty internal number.
                    if (!part.InternalNumber.Substring(0, 1).Equals("R")) continue;
                    reminders.Add(part.InternalNumber);
                }
                // Housings with no retainer parts need nothing more.
                if (reminders.Count() == 0) continue;

                // Each DefaultAssignment whose Type2 matches removes one list entry per unit of
                // Qty. Example: list [R1, R1, R2] and Type2 R1 with Qty 2 leaves [R2].
                foreach (AssignmentInfo asmInfo in assignment.AssociatedPartAssignments.Values)
                {
                    DefaultAssignment da = asmInfo.AssignmentItem as DefaultAssignment;
                    if (da == null) continue;

                    // List.Remove drops only the first match, so looping Qty times consumes that
                    // many copies.
                    for (int i = 1; i <= da.Qty; i++)
                    {
                        if (reminders.Contains(da.Type2))
                        {
                            reminders.Remove(da.Type2);
                            bError = false;
                        }
                    }
                }

                // Example: list [R1, R2] and a match on R1 leaves [R2] with bError false, so
                // nothing is reported. Had nothing matched, both R1 and R2 would be reported.
                if (!bError)
                    continue;

                foreach (var rem in reminders)
                {
                    _ec.AddError(CheckerType.ConnectorRetainer, assignment.InternalNumber + "(" + rem + ")", "리테이너가 누락되었습니다.");
                }
            }
        }

        /// <summary>
        /// Flags node circles that share an exact centre with another node circle on the node
        /// layer.
        /// </summary>
        void CheckNodeLink()
        {
            ILayer nodeLayer = _design.GetLayer(HarnessLayerType.Node);
            List<ICircle> nodCircles = new List<ICircle>();

            // The first pass collects the circle of every node, so the second pass can count
            // coincident centres.
            foreach (var node in _design.Document.Topologies.GetItems<Node>())
            {
                ICircle nodeCircle = nodeLayer.FindFigure(node.Id) as ICircle;
                nodCircles.Add(nodeCircle);
            }

            // Each node sharing a position is reported on its own. Example: nodes A and B both at
            // (10,20) give count 2 for each, so two NodeLink errors carry the same coordinates.
            foreach (var node in _design.Document.Topologies.GetItems<Node>())
            {
                ICircle nodeCircle = nodeLayer.FindFigure(node.Id) as ICircle;
                // Centres are compared with exact equality, so circles even slightly apart are not
                // counted together.
                var count = nodCircles.Count(c => c.CenterX == nodeCircle.CenterX && c.CenterY == nodeCircle.CenterY);
                if (count > 1)
                    _ec.AddError(CheckerType.NodeLink, "X:" + nodeCircle.CenterX.ToString() + ",Y:" + nodeCircle.CenterY.ToString(), "노드 연결이 끊겼습니다. 해당위치의 노드를 확인하세요.");

            }
        }


        /// <summary>
        /// Validates every option-expression text figure in the drawing against the first part
        /// list's registered options.
        /// </summary>
        void CheckOptionString()
        {
            // Without a part list there is nothing to validate against.
            if (_partList.Count == 0) return;

            // Tags are compared through Equals, so only figures whose tag equals the
            // OptionExpression tag are taken; each is treated as a TextFigure.
            var query = _design.Presentor.FigureContainer.AllFigures.Where(f => f.Tag != null && f.Tag.Equals(HarnessTags.OptionExpression));
            foreach (var nodeOpt in query)
            {
                TextFigure fig = nodeOpt as TextFigure;
                // ContainsOption returns an empty string when all options are known; otherwise the
                // returned text goes into the error message.
                var br = _partList[0].ContainsOption(fig.Text);
                if (string.IsNullOrEmpty(br)) continue;
                _ec.AddError(CheckerType.Option, fig.Text, "등록되지 않은 옵션이 사용되었습니다.(" + br + ")");
            }



        }

        /// <summary>
        /// Runs four wire-list checks in one method: twist colours and twist formulas with missing
        /// library wires, SUB-flag consistency within pairs, shield strip lengths, and whether each
        /// circuit is registered and has valid options.
        /// </summary>
        void CheckWire()
        {


            // Twist formulas come from the BOM database, keyed by material code and cross-section
            // area.
            List<TwistFomula> fomulaList = HarnessAppSettings.BomManagerDB.Items<TwistFomula>().ToList();
            // Pair-and-colour keys already seen, used to find two twist wires of one pair sharing
            // a colour.
            List<string> twistCheck1 = new List<string>();
            // Material and size messages already reported, so a missing formula is reported once
            // per combination.
            List<string> twistCheck2 = new List<string>();
            // Groups wires by PairId for the SUB-consistency pass.
            Dictionary<string, List<WireList>> wirePair = new Dictionary<string, List<WireList>>();

            //1. Twist : 색상 중복 검토
            //           계산식 등록
            //2. PairNo : 동일 Pair 단 묶음의 SUB 체크 유시 여부
            //3. 회로번호 없음
            foreach (WireList wire in _wireList)
            {
                // Only wires whose type is exactly "Twist" go through the colour and formula
                // checks.
                if (wire.Wiretype == "Twist")
                {
                    // Example: pair "P1" with colour "R" gives key "P1|R". A second red wire in P1
                    // produces the error on its occurrence.
                    string twist = wire.PairId + "|" + wire.Color;
                    if (twistCheck1.Contains(twist))
                    {
                        _ec.AddError(CheckerType.WireInfo, "PairNo:" + wire.PairId, "트위스트 와이어 색상이 동일함.");
                    }
                    twistCheck1.Add(twist);

                    // Materials containing "XXX" or "ZZZ" skip the formula lookup, though they
                    // still join the pair grouping and the library check below.
                    if (wire.Material.Contains("XXX") || wire.Material.Contains("ZZZ")) continue;

                    // A formula must match both material and area exactly; a match with an empty
                    // fomula_Dri counts as missing.
                    TwistFomula ft = fomulaList.FirstOrDefault(t => t.MaterialCode == wire.Material && t.CrossSectionArea == wire.CrossSectionAreaVal);
                    if (ft == null || string.IsNullOrEmpty(ft.fomula_Dri))
                    {
                        var msg = wire.Material + " " + wire.CrossSectionAreaVal.ToString("0.00");
                        // The message text doubles as the dedup key. Example: material M, area 0.5
                        // gives "M 0.50", which is reported only the first time.
                        if (!twistCheck2.Contains(msg))
                        {
                            _ec.AddError(CheckerType.WireInfo, msg, "트위스트 계산식(권수) 미등록, 관련팀 내용 통보 바랍니다.");
                        }
                        twistCheck2.Add(msg);
                    }
                }

                // Only wires with a PairId join a pair group; twist and non-twist wires are
                // grouped alike.
                if (!string.IsNullOrEmpty(wire.PairId))
                {
                    if (!wirePair.ContainsKey(wire.PairId)) wirePair.Add(wire.PairId, new List<WireList>());
                    wirePair[wire.PairId].Add(wire);
                }

                // A wire with no internal number, or one containing "?", counts as unregistered
                // unless it is marked SUB.
                if ((string.IsNullOrEmpty(wire.InternalNumber) || wire.InternalNumber.Contains("?")) && !wire.Sub)
                {
                    _ec.AddError(CheckerType.NotFoundWire, "회로번호 :" + wire.WireName, "라이브러리에 등록되지 않은 와이어입니다.");
                }

            }

            //2. 
            foreach (var wire in wirePair.Values)
            {
                // The first wire's SUB flag is the reference. The first differing wire gives one
                // WirePair error, and the break stops further reports for that pair.
                bool bChk = wire[0].Sub;
                foreach (WireList w in wire)
                {
                    if (w.Sub != bChk)
                    {
                        _ec.AddError(CheckerType.WirePair, "PairNo:" + w.PairId, "Pair 묶음중 SUB체크가 다른 와이어가 존재합니다.");
                        break;
                    }
                }
            }

            //3. Split Strip 값 체크
            foreach (CircuitReference cir in _CirModels.Where(c => c.CircuitName.Contains("#")))
            {
                // Only circuits whose name contains "#" are checked; a zero strip length is
                // reported, and the message says a default of 50 mm applies.
                if (cir.StripLength == 0) _ec.AddError(CheckerType.ShieldStrip, cir.CircuitName, "실드탈피 누락. 기본값(50mm)으로 설정됩니다.");
            }


            //4. 회로별 검토
            if (_partList.Count == 0) return;
            // Each circuit must appear in the wire list. Circuits that do appear have their option
            // expression checked against the first part list.
            foreach (CircuitReference cir in _CirModels)
            {
                // Matching is an exact string comparison of WireName against CircuitName.
                var hw = _wireList.Where(wire => wire.WireName.Equals(cir.CircuitName));
                if (hw.Count() == 0)
                {
                    _ec.AddError(CheckerType.NotFoundWire, cir.CircuitName, "와이어리스트에 등록되지 않은 회로번호입니다.");
                }
                else
                {
                    // Circuits without an option expression have nothing to validate.
                    if (string.IsNullOrEmpty(cir.OptionExpression.Content))
                        continue;

                    // As in CheckOptionString, a non-empty return names the unregistered option.
                    var br = _partList[0].ContainsOption(cir.OptionExpression.Content);
                    if (string.IsNullOrEmpty(br))
                        continue;

                    _ec.AddError(CheckerType.Option, cir.CircuitName, "등록되지 않은 옵션이 사용되었습니다.(" + br + ")");
                }
            }


        }

        /// <summary>
        /// For each joint: finds branches listed twice and locates its segment. It re-aligns the
        /// left and right branch data with the drawing, checks from-to direction for non-box joints
        /// and checks the wire-size and SUB rules against the main circuit. This method can modify
        /// the joint models.
        /// </summary>
        void CheckJoint()
        {
            ILayer annoLayer = _design.GetLayer(HarnessLayerType.Annotation);

            foreach (var jointModel in _JointModels)
            {
                // Only the joint's first slot is examined; its cavities lead to the contact points
                // whose circuit ids are the branches.
                SlotAssignment jointSlot = _design.Document.Connectivities.FindItem<SlotAssignment>(jointModel.SlotAssignments[0]);

                // Resolves cavity ids to cavity models and then to contact points, in cavity
                // order.
                var comktpList = (from cva in jointSlot.CavityAssignments
                                  select _design.Document.Connectivities.FindItem<CavityAssignment>(cva))
                    .Select(cv => _design.Document.Connectivities.FindItem<ContactPoint>(cv.ContactPoint));

                // Every circuit id seen across this joint's contact points. Its first entry later
                // locates the label that decides left or right.
                List<string> jntBranchCheck = new List<string>();
                foreach (ContactPoint cmpModel in comktpList)
                {
                    // The error label is the main circuit, or the first circuit on the current
                    // contact point when the joint has no main circuit.
                    string _msgCol = jointModel.MainCircuit;
                    if (string.IsNullOrEmpty(_msgCol))
                    {
                        CircuitReference cirModel = _design.Document.Connectivities.FindItem<CircuitReference>(cmpModel.CircuitReferencesID[0]);
                        _msgCol = cirModel.CircuitName;
                    }

                    // A circuit id already seen on an earlier contact point gives one
                    // DuplicateBranch error; the break stops checking the rest of that contact
                    // point.
                    foreach (string jid in cmpModel.CircuitReferencesID)
                    {
                        if (jntBranchCheck.Contains(jid))
                        {
                            _ec.AddError(CheckerType.DuplicateBranch, _msgCol, "조인트 가지선이 비정상적으로 입력 되었습니다.");
                            break;
                        }
                        jntBranchCheck.Add(jid);
                    } 
                }


                // The joint's drawn figure is expected to be a compound figure holding a polyline;
                // it is used for the side test below.
                var jntFigure = _design.Presentor.FigureContainer.FindFigure(jointModel.Id);
                // Looks up the segment that joins the two branch head nodes.
                var seg = FindHelper.GetSegmentModelByFromToNodeID(_design, jointModel.LeftJointInfo.HeadNodeId, jointModel.RightJointInfo.HeadNodeId);

                // Example: main "M1", left [A], right [B] gives "M1+A,B,"; this label names the
                // joint in the errors below.
                string _overMsg = "";
                if (!string.IsNullOrEmpty(jointModel.MainCircuit)) _overMsg += jointModel.MainCircuit + "+";
                foreach (var cc in jointModel.LeftJointInfo.CircuitNames)
                {
                    _overMsg += cc + ",";
                }
                foreach (var cc in jointModel.RightJointInfo.CircuitNames)
                {
                    _overMsg += cc + ",";
                }

                // Without a segment, neither the orientation test nor the remaining checks run for
                // this joint.
                if (seg == null)
                {
                    _ec.AddError(CheckerType.JointConnection, _overMsg, "조인트 연결 Error - 세그먼트를 찾을 수 없습니다.");
                    continue;
                }

                bool isExChanged = false;
                // Takes the first polyline inside the compound figure as the joint's outline.
                var comp = jntFigure as CompoundFigure;
                PolylineFigure pline = null;
                foreach (var fig in comp.Figures)
                {
                    PolylineFigure pf = fig as PolylineFigure;
                    if (pf == null) continue;
                    pline = pf;
                    break;
                }

                // Points 2 and 5 of the outline act as the left and right reference points for the
                // side test.
                PointD mp6 = pline.GetPointAt(2);
                PointD mp7 = pline.GetPointAt(5);
                // The annotation figure whose id equals the first branch circuit id is taken as a
                // text label. Its text is compared with the branch circuit names.
                IFigure hf = annoLayer.FindFigure(jntBranchCheck[0]);
                TextFigure tf = hf as TextFigure;
                string leftCircuitName = tf.Text;
                var leftDist = GeometryUtil.GetDistance(mp6, new PointD(hf.FitBox.CenterX, hf.FitBox.CenterY));
                var rightDist = GeometryUtil.GetDistance(mp7, new PointD(hf.FitBox.CenterX, hf.FitBox.CenterY));
                // The label is on the left when it is nearer point 2 than point 5; a tie counts as
                // right.
                bool isLeft = leftDist < rightDist;
                // If the label sits on one side but its circuit is listed under the other side's
                // circuit names, the two sides' data are exchanged.
                if (isLeft && jointModel.RightJointInfo.CircuitNames.Contains(leftCircuitName) ||
                    !isLeft && jointModel.LeftJointInfo.CircuitNames.Contains(leftCircuitName))
                {
                    isExChanged = true;

                    // The swap assigns copies built from the SplitJointInfo constructor, not the
                    // existing objects.
                    var tempInfo = new SplitJointInfo(jointModel.LeftJointInfo);
                    var tempInfo2 = new SplitJointInfo(jointModel.RightJointInfo);

                    jointModel.LeftJointInfo = tempInfo2;
                    jointModel.RightJointInfo = tempInfo;
                }


                //역방향 재설정...
                var _naList = getJntConnectedNodeList(seg, pline);
                // getJntConnectedNodeList returns the segment's node names in left-then-right
                // order. Head node ids are reassigned only when both match that order in reverse;
                // any other mismatch is left as it is.
                if (jointModel.LeftJointInfo.HeadNodeId.Equals(_naList[1])
                    && jointModel.RightJointInfo.HeadNodeId.Equals(_naList[0]))
                {
                    jointModel.LeftJointInfo.HeadNodeId = _naList[0];
                    jointModel.RightJointInfo.HeadNodeId = _naList[1];
                }

                // The swap is reported as JointLinkSwap, which does not count as a blocking error
                // in Check.
                if (isExChanged)
                    _ec.AddError(CheckerType.JointLinkSwap, _overMsg, "조인트 역방향 재설정. 조인트 지선 방향을 확인하세요.");


                // Everything below needs a main circuit, so joints without one stop here.
                if (string.IsNullOrEmpty(jointModel.MainCircuit))
                    continue;

                //from-to 구성 체크
                if (!jointModel.IsBoxJoint)
                {
                    // The head nodes are fetched after any swap and reassignment above, so they
                    // match the current left and right data.
                    Node leftNode = _design.Document.Topologies.FindItem<Node>(jointModel.LeftJointInfo.HeadNodeId);
                    Node rightNode = _design.Document.Topologies.FindItem<Node>(jointModel.RightJointInfo.HeadNodeId);

                    // The first cavity of the joint is used as the reference; FindHelper then
                    // excludes this cavity when it collects other references of each circuit.
                    CavityAssignment cavAssign = _design.GetCavityModelMapByConnectorModel(jointModel).Values.First();

                    foreach (string cir in jointModel.LeftJointInfo.CircuitNames)
                    {
                        bool isAfterFrTo = true;
                        // Collects the other references of this circuit, away from the joint's own
                        // cavity; if there are none the from-to check fails with a JointBranch
                        // error.
                        var cirAssignList = FindHelper.GetCircuitModelMapByCircuitNameWithoutCavityID(_design, cir, cavAssign.Id);

                        CircuitReference testPlan = _design.GetCircuitModelMapByCavityModel(cavAssign)
                            .Where(c => c.Value.CircuitName == cir).First().Value;

                        if (cirAssignList.Count == 0)
                        {
                            _ec.AddError(CheckerType.JointBranch, cir, "From-to 구성 실패. 회로 객체 부족.");
                            continue;
                        }

                        // A left branch counts as correct as soon as one reference lies at least
                        // as close to the left node as to the right one. An error appears only
                        // when every reference is farther from the left node.
                        foreach (CircuitReference item in cirAssignList.Values)
                        {
                            double l1 = _design.GetLengthByJointNodeToCircuit(jointModel, leftNode, item);
                            double l2 = _design.GetLengthByJointNodeToCircuit(jointModel, rightNode, item);
                            // Example: lengths 120 to the left node and 80 to the right for every
                            // reference means no break, so JointReverse is reported.
                            if (l1 <= l2)
                            {
                                isAfterFrTo = false;
                                break;
                            }
                        }
                        // The JointReverse error is per circuit, labelled with the circuit name.
                        if (isAfterFrTo)
                        {
                            _ec.AddError(CheckerType.JointReverse, cir, "조인트 역방향 연결. 조인트 지선 방향을 확인하세요.");
                        }
                    }

                    // The right branches use the mirrored test: any reference at least as close to
                    // the right node clears the circuit.
                    foreach (string cir in jointModel.RightJointInfo.CircuitNames)
                    {
                        bool isAfterFrTo = true;
                        var cirAssignList = FindHelper.GetCircuitModelMapByCircuitNameWithoutCavityID(_design, cir, cavAssign.Id);

                        CircuitReference testPlan = _design.GetCircuitModelMapByCavityModel(cavAssign)
                            .Where(c => c.Value.CircuitName == cir).First().Value;

                        if (cirAssignList.Count == 0)
                        {
                            _ec.AddError(CheckerType.JointBranch, cir, "From-to 구성 실패. 회로 객체 부족.");
                            continue;
                        }

                        foreach (CircuitReference item in cirAssignList.Values)
                        {
                            double l1 = _design.GetLengthByJointNodeToCircuit(jointModel, leftNode, item);
                            double l2 = _design.GetLengthByJointNodeToCircuit(jointModel, rightNode, item);
                            // A tie counts as correct on both sides, since both comparisons are
                            // inclusive.
                            if (l1 >= l2)
                            {
                                isAfterFrTo = false;
                                break;
                            }
                        }
                        if (isAfterFrTo)
                        {
                            _ec.AddError(CheckerType.JointReverse, cir, "조인트 역방향 연결. 조인트 지선 방향을 확인하세요.");
                        }
                    }
                }

                // The main circuit must be in the wire list for the size and SUB rules; if it is
                // not, the node existence checks below are skipped too.
                var wire = _wireList.Where(w => w.WireName.Equals(jointModel.MainCircuit)).FirstOrDefault();
                if (wire == null)
                {
                    continue;
                }

                // Wire Specification Check
                double ReferenceValue = wire.CrossSectionAreaVal;
                // Both sides' branch circuits are passed together to the rule checks, with the
                // main wire's cross-section area as the reference.
                List<string> cirList = new List<string>();
                cirList.AddRange(jointModel.LeftJointInfo.CircuitNames);
                cirList.AddRange(jointModel.RightJointInfo.CircuitNames);
                string Xwire = "";
                double XwireVal = 0;

                // On failure the rule fills Xwire and XwireVal with the offending branch and its
                // size, and both appear in the message at one decimal.
                if (DesignRuleChecker.jointBranchSQCheck(_wireList, cirList, ReferenceValue, ref Xwire, ref XwireVal))
                {
                    _ec.AddError(CheckerType.JointBranch, wire.WireName, "ES-SPEC(91101-00) Over. Main:" + wire.WireName + "(" + String.Format("{0:0.0}", ReferenceValue) + ")+Branch:" + Xwire + "(" + String.Format("{0:0.0}", XwireVal) + ")");
                }

                // Reports branches whose SUB flag conflicts with the main wire's; Xwire is reused
                // to carry the offending branch.
                if (DesignRuleChecker.SUBjointBranchCheck(_wireList, cirList, wire.Sub, ref Xwire))
                {
                    _ec.AddError(CheckerType.JointSubBranch, wire.WireName, "SUB 와이어에 일반와이어가 조인트 연결되었습니다. " + wire.WireName + "+" + Xwire);
                }


                // Each head node missing from the topology gives its own JointConnection error, so
                // both missing give two.
                if (_design.Document.Topologies.FindItem<Node>(jointModel.LeftJointInfo.HeadNodeId) == null)
                {
                    _ec.AddError(CheckerType.JointConnection, wire.WireName, "조인트 연결 Error - 노드점을 찾을 수 없습니다.");
                }
                if (_design.Document.Topologies.FindItem<Node>(jointModel.RightJointInfo.HeadNodeId) == null)
                {
                    _ec.AddError(CheckerType.JointConnection, wire.WireName, "조인트 연결 Error - 노드점을 찾을 수 없습니다.");
                }
            }
        }


        /// <summary>
        /// Copies widths written in tube annotation labels into the tube assignments.
        /// </summary>
        void CheckTube()
        {
            IList<TubeAssignment> models = _design.Document.PartAssignments.GetItems<TubeAssignment>();
            IDictionary<string, IOneToOneRelation> relations = _design.RelationContainer.OneToOneRelations;


            ILayer annotationLayer = _design.GetLayer(HarnessLayerType.Annotation);
            foreach (TubeAssignment tube in models)
            {
                // Only relations whose parent is this tube are scanned. The first label that
                // parses ends the loop for that tube.
                foreach (IOneToOneRelation rel in relations.Values.Where(or => or.ParentRelationId.Equals(tube.Id)))
                {
                    IFigure findFig = annotationLayer.FindFigure(rel.Id);
                    // The annotation figure found by the relation's id must carry a tag; labels
                    // tagged other than Expression are ignored.
                    if (findFig.Tag.ToString() != HarnessTags.Expression) continue;
                    var textFig = findFig as TextFigure;
                    var strWidth = textFig.Text;
                    // Labels with "~" are skipped, and the search goes on to the next relation.
                    if (strWidth.Contains("~")) continue;
                    // The width is the text before the first "%", or before the first "x" when no
                    // "%" is present. Example: "12x300" gives 12 and "8%" gives 8.
                    char sp = strWidth.Contains("%") ? '%' : 'x';
                    var lx = Convert.ToDouble(strWidth.Split(sp)[0]);

                    // Only tubes whose width is already positive are overwritten; a zero or
                    // negative width stays as it is.
                    if (tube.Width > 0) tube.Width = lx;
                    break;
                }
            }
        }


        /// <summary>
        /// For each fuse/relay slot drawn on the Others layer, checks that a slot carrying circuits
        /// has a part attached. It also checks that no option combination turns on a fuse while
        /// leaving every circuit off.
        /// </summary>
        void CheckFuseRelay()
        {
            //slotId, ConnectorID

            Dictionary<string, string> slotToConn = new Dictionary<string, string>();
            // Maps slot unique names to the owning connector's name; Add requires each slot name
            // to be unique.
            ILayer etcLayer = _design.GetLayer(HarnessLayerType.Others);
            IList<CavityAssignment> cavities = _design.Document.Connectivities.GetItems<CavityAssignment>();

            // Only compound figures of category -9998 are examined; their slot-tagged children
            // become the slots.
            foreach (IFigure fig in etcLayer.Figures)
            {
                if (fig.Category != -9998) continue;

                CompoundFigure cf = fig as CompoundFigure;
                if (cf == null) continue;

                foreach (IFigure f in cf.Figures)
                {
                    if (f.Tag == null) continue;
                    if (!HarnessTags.Slot.Equals(f.Tag as string)) continue;

                    // The connector assignment is found by the parent figure's unique name, so
                    // that name must equal an assignment id.
                    var model = _design.Document.PartAssignments.FindItem<ConnectorAssignment>(fig.UniqueName);
                    slotToConn.Add(f.UniqueName, model.Name);
                }
            }

            // Per slot: collect its circuits and fuse/relay parts, gather every option token they
            // use, then test each option case.
            foreach (var slotToConnItem in slotToConn)
            {

                var slotModel = _design.Document.Connectivities.FindItem<SlotAssignment>(slotToConnItem.Key);
                if (slotModel == null) continue;


                Dictionary<string, CircuitReference> cirList = new Dictionary<string, CircuitReference>();
                Dictionary<string, EtcAssignment> fuseRelayList = new Dictionary<string, EtcAssignment>();
                List<string> optString = new List<string>();

                // Cavities belong to the slot through ParentSlotAssignment; contact points without
                // circuits add nothing.
                foreach (var cav in cavities.Where(c => c.ParentSlotAssignment == slotToConnItem.Key))
                {
                    var cont = _design.Document.Connectivities.FindItem<ContactPoint>(cav.ContactPoint);
                    if (cont == null) continue;
                    if (cont.CircuitReferencesID.Count == 0) continue;

                    foreach (string cirId in cont.CircuitReferencesID)
                    {
                        var cModel = _design.Document.Connectivities.FindItem<CircuitReference>(cirId);
                        if (cModel == null) continue;

                        // Add needs each circuit id to appear only once among the slot's cavities.
                        cirList.Add(cirId, cModel);

                        if (string.IsNullOrEmpty(cModel.OptionExpression.Content))
                            continue;


                        // Brackets are removed and "*", "+", "-" become separators. Example:
                        // "(A+B)*C-D" becomes "A|B|C|D", giving tokens A, B, C, D, each collected
                        // once.
                        string optStr = cModel.OptionExpression.Content;
                        optStr = optStr.Replace("(", "");
                        optStr = optStr.Replace(")", "");
                        optStr = optStr.Replace("*", "|");
                        optStr = optStr.Replace("+", "|");
                        optStr = optStr.Replace("-", "|");
                        string[] exitem = optStr.Split('|');
                        foreach (var item in exitem)
                        {
                            if (string.IsNullOrEmpty(item)) continue;
                            if (optString.Contains(item)) continue;
                            optString.Add(item);


                        }

                    }
                }

                // A slot with no circuits is not checked.
                if (cirList.Count == 0) continue;

                // Relations whose parent is the slot are its attached parts; a slot with circuits
                // but none attached is reported with its first circuit's name.
                if (!_otos.Any(o => o.Value.ParentRelationId == slotToConnItem.Key))
                {
                    _ec.AddError(CheckerType.FuseRelay, slotToConnItem.Value, "퓨즈/릴레이가 연결되지 않은 슬롯이 존재합니다.[" + cirList.Values.First().CircuitName + "]");
                    continue;
                }

                // Each relation key is looked up as an EtcAssignment; keys that do not resolve are
                // skipped.
                foreach (var fuse in _otos.Where(o => o.Value.ParentRelationId == slotToConnItem.Key))
                {
                    var fuseRelayModel = _design.Document.PartAssignments.FindItem<EtcAssignment>(fuse.Key);
                    if (fuseRelayModel == null) continue;

                    fuseRelayList.Add(fuseRelayModel.Id, fuseRelayModel);

                    if (string.IsNullOrEmpty(fuseRelayModel.OptionExpression.Content))
                        continue;


                    string optStr = fuseRelayModel.OptionExpression.Content;
                    optStr = optStr.Replace("(", "");
                    optStr = optStr.Replace(")", "");
                    optStr = optStr.Replace("*", "|");
                    optStr = optStr.Replace("+", "|");
                    optStr = optStr.Replace("-", "|");
                    string[] exitem = optStr.Split('|');
                    foreach (var item in exitem)
                    {
                        if (string.IsNullOrEmpty(item)) continue;
                        if (optString.Contains(item)) continue;
                        optString.Add(item);

                    }
                }

                // PartListOfCases builds option cases from the collected tokens; each case is
                // tested against every circuit and fuse expression.
                PartListOfCases pc = new PartListOfCases(optString, new List<string>());
                var partList = pc.getCases();
                // A case that passes at least one fuse/relay but no circuit is reported, and the
                // break keeps it to one error per slot.
                foreach (var pl in partList)
                {
                    int wireCnt = 0;
                    int fuseCnt = 0;

                    foreach (var cir in cirList.Values)
                    {
                        if (pl.Pass(cir.OptionExpression.Content, true))
                            wireCnt++;
                    }

                    foreach (var fr in fuseRelayList.Values)
                    {
                        if (pl.Pass(fr.OptionExpression.Content, true))
                            fuseCnt++;
                    }

                    // Example: if in some case only the fuse's expression passes, wireCnt is 0 and
                    // fuseCnt 1, which raises the error.
                    if (wireCnt == 0 && fuseCnt > 0)
                    {
                        _ec.AddError(CheckerType.FuseRelay, slotToConnItem.Value, "슬롯의 퓨즈/릴레이 옵션이 잘못 연결되었습니다.[" + cirList.Values.First().CircuitName + "]");
                        break;
                    }

                }
            }
        }

        /// <summary>
        /// Returns the segment's start and end node names, ordered left first as judged at the part
        /// of the segment nearest the joint outline's first point. The result always has exactly
        /// two entries.
        /// </summary>
        List<string> getJntConnectedNodeList(Segment seg, PolylineFigure jntPline)
        {
            List<string> rList = new List<string>();

            ILayer segLayer = _design.GetLayer(HarnessLayerType.Segment);
            ILayer nodeLayer = _design.GetLayer(HarnessLayerType.Node);

            // The segment's figure and the joint outline's first point p1 drive the nearest-piece
            // search.
            IFigure segFig = segLayer.FindFigure(seg.Id);
            PointD p1 = jntPline.GetPointAt(0);

            // A segment figure without poly points is treated as a straight line between its two
            // node centres.
            IPolyPoint pp = AppHelper.GetPolyPoint(segFig);

            PointD l1p4Basic = new PointD(); ;
            PointD l1p5Basic = new PointD();
            PointD np5 = new PointD();
            PointD np6 = new PointD();

            IFigure startNode = nodeLayer.FindFigure(seg.StartNodeId);
            IFigure endNode = nodeLayer.FindFigure(seg.EndNodeId);

            // In the straight case the node centres are compared directly, and the left one goes
            // first.
            if (pp == null)
            {
                np5 = new PointD(startNode.FitBox.CenterX, startNode.FitBox.CenterY);
                np6 = new PointD(endNode.FitBox.CenterX, endNode.FitBox.CenterY);

                if (isFirstIsLeft(np5, np6)) { rList.Add(startNode.UniqueName); rList.Add(endNode.UniqueName); }
                else { rList.Add(endNode.UniqueName); rList.Add(startNode.UniqueName); }
            }
            else
            {
                // j is passed both as the offset width for the fallback polygon and as the limit
                // argument to changeNearDist.
                int j = 70;

                int numOfPoints = pp.NumOfPoints;

                double nearP5p66DistanceBasic = double.MaxValue;
                double nearP5p66Distance = double.MaxValue;
                int iPasic = 0;

                // Tests each consecutive point pair of the segment; changeNearDist decides whether
                // the perpendicular distance from p1 replaces the best so far.
                for (int i = 0; i < numOfPoints - 1; i++)
                {
                    int a4 = i;

                    l1p4Basic = pp.GetPointAt(a4);
                    l1p5Basic = pp.GetPointAt(a4 + 1);

                    double newDistance = GetPerpendicularDistanceJNT(l1p4Basic.X, l1p4Basic.Y, l1p5Basic.X, l1p5Basic.Y, p1.X, p1.Y);

                    // An accepted piece becomes the candidate np5 to np6 directly.
                    if (AppHelper.changeNearDist(newDistance, nearP5p66DistanceBasic, l1p4Basic.X, l1p4Basic.Y, l1p5Basic.X, l1p5Basic.Y, p1.X, p1.Y, j))
                    {
                        nearP5p66DistanceBasic = newDistance;
                        np5 = pp.GetPointAt(i);
                        np6 = pp.GetPointAt(i + 1);
                    }
                    else
                    {
                        // For a piece that is not accepted, builds a polygon offset by j around it
                        // and tests two of its edges, points 0 to 3 and 1 to 2, against p1.
                        PointD[] newPathPoints0 = new PointD[2];

                        newPathPoints0[0].X = l1p4Basic.X;
                        newPathPoints0[0].Y = l1p4Basic.Y;
                        newPathPoints0[1].X = l1p5Basic.X;
                        newPathPoints0[1].Y = l1p5Basic.Y;

                        PointD[] newPointD = GeometryUtil.CreateOffsettedPolygon(newPathPoints0, j);
                        PolylineFigure pf = new PolylineFigure(newPointD, true);
                        IPolyPoint newPP = AppHelper.GetPolyPoint(pf);

                        int numOfOffsetPoints = newPP.NumOfPoints;

                        // Only i2 values 0 and 1 do any work; other loop iterations are ignored.
                        for (int i2 = 0; i2 < numOfOffsetPoints - 1; i2++)
                        {
                            if (i2 == 0 || i2 == 1)
                            {
                                // i2 0 pairs with point 3 and i2 1 with point 2.
                                int i3 = i2 == 0 ? 3 : 2;

                                PointD p5B = newPP.GetPointAt(i2);
                                PointD p6B = newPP.GetPointAt(i3);

                                double newDistance2 = GetPerpendicularDistanceJNT(p5B.X, p5B.Y, p6B.X, p6B.Y, p1.X, p1.Y);

                                if (AppHelper.changeNearDist(newDistance2, nearP5p66Distance, p5B.X, p5B.Y, p6B.X, p6B.Y, p1.X, p1.Y, j))
                                {
                                    nearP5p66Distance = newDistance2;
                                    iPasic = i;
                                }
                            }
                        }
                    }
                }

                // The offset-polygon result iPasic is used only when no direct piece was ever
                // accepted.
                if (nearP5p66DistanceBasic == double.MaxValue)
                {
                    np5 = pp.GetPointAt(iPasic);
                    np6 = pp.GetPointAt(iPasic + 1);
                }

                // If the chosen piece runs left to right and the polyline starts at the start
                // node, the order is start then end. Each flip, in piece direction or in starting
                // node, reverses it.
                if (isFirstIsLeft(np5, np6))
                {
                    // isSamePosition compares the start node's centre with the polyline's first
                    // point after rounding to whole units.
                    if (isSamePosition(startNode.FitBox, pp.GetPointAt(0)))
                    {
                        rList.Add(startNode.UniqueName); rList.Add(endNode.UniqueName);
                    }
                    else
                    {
                        rList.Add(endNode.UniqueName); rList.Add(startNode.UniqueName);
                    }
                }
                else
                {
                    if (isSamePosition(startNode.FitBox, pp.GetPointAt(0)))
                    {
                        rList.Add(endNode.UniqueName); rList.Add(startNode.UniqueName);
                    }
                    else
                    {
                        rList.Add(startNode.UniqueName); rList.Add(endNode.UniqueName);
                    }
                }

            }
            return rList;
        }
        /// <summary>
        /// Returns the absolute distance from (jx, jy) to the line through the two points. Vertical
        /// and horizontal lines use the plain coordinate difference instead of the library formula.
        /// </summary>
        double GetPerpendicularDistanceJNT(double sx, double sy, double ex, double ey, double jx, double jy)
        {
            double newDistance = 0d;
            // Example: a vertical line at x 3 and a joint at x 1 give -2, returned as 2. When both
            // coordinates match, the y difference wins because it is assigned last.
            if (sx == ex || sy == ey)
            {
                if (sx == ex) newDistance = (jx - sx);
                if (sy == ey) newDistance = (jy - sy);
            }
            else
            { newDistance = GeometryUtil.GetPerpendicularDistance(sx, sy, ex, ey, jx, jy); }

            // Negative results are flipped to positive.
            if (newDistance < 0) return newDistance * -1d;
            else return newDistance;
        }

        /// <summary>
        /// True when both centres round to the same whole numbers. Example: 10.4 and 9.6 both round
        /// to 10 and match, while 10.4 and 10.6 do not.
        /// </summary>
        bool isSamePosition(IRectangle2D iRectangle2D, PointD pointD)
        {
            // Math.Round uses banker's rounding here, so 2.5 rounds to 2 and 3.5 to 4.
            if (Math.Round(iRectangle2D.CenterX, 0) == Math.Round(pointD.X, 0) && Math.Round(iRectangle2D.CenterY, 0) == Math.Round(pointD.Y, 0)) return true;
            else return false;
        }
        /// <summary>
        /// Orders two points as left first: by X, or by Y when the X values differ by less than
        /// 0.0001.
        /// </summary>
        bool isFirstIsLeft(PointD p_1, PointD p_2)
        {
            // Example: (5, 1) and (5.00005, 3) have nearly equal X values, so Y decides and the
            // result is true.
            if (GeometryUtil.AreEqual(p_1.X, p_2.X, 0.0001))
            {
                return p_1.Y < p_2.Y;
            }
            else
            {
                return p_1.X < p_2.X;
            }
        }
    }
}
