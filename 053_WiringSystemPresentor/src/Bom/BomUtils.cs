/*
 * Groups the circuits of several part-number designs into shared virtual part numbers and writes
 * them to a COMMON output folder. Generate asks CreatePath for that folder. SetVtPart then builds
 * a wire sub list per design, folds multicore head nodes into single union nodes, and merges equal
 * circuit structures across designs into UniteCircuitPattern records that carry one bit per design
 * using them. Patterns with identical bit patterns are gathered into one VirtualPartNumber and
 * their totals are computed. The group used by every design moves to the front, and all groups are
 * named from the five code strings. The resulting m_vtParts list goes to a modal progress form
 * that produces the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lemonade;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Management;
using MongoDB.Bson;
using System.Diagnostics;
using DevExpress.XtraPrinting;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Helper;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using System.IO;



namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Record for one distinct circuit structure found among the designs. SequenceNumber is the
    /// unique id given during matching, and HeadCircuitUnionNode and TotalCircuit describe the
    /// structure. PartNumber, PartNumberIndex and MidSubOutput come from the first design it was
    /// found in. PartNumberUseBitPattern has one bit per design, set for each design that contains
    /// an equal structure.
    /// </summary>
    public class UniteCircuitPattern
    {
        public UniteCircuitPattern(int sequenceNum, string headCircuitName)
        {
            SequenceNumber = sequenceNum;
            HeadCircuitName = headCircuitName;
           
        }

        public int SequenceNumber
        {
            get;
            set;
        }
        public int PartNumberIndex
        {
            get;
            set;
        }
        public int TotalCircuit
        {
            get;
            set;
        }
        public string HeadCircuitName
        {
            get;
            set;
        }
        public string PartNumber
        {
            get;
            set;
        }
        public CircuitUnionNode HeadCircuitUnionNode
        {
            get;
            set;
        }
        public Lemonade.BitPattern PartNumberUseBitPattern
        {
            get;
            set;
        }
        public WireSubListMidOutput MidSubOutput
        {
            get;
            set;
        }
    }



    /// <summary>
    /// Group of UniteCircuitPattern records that share the same design-usage bit pattern.
    /// CreateVirtualPartNumbers fills the map and PresentBitPatternString.
    /// ReadyToWriteVirtualPartNumbers fills the totals, head names, per-name sub lists and present
    /// items, and ReorderVirtualPartNumbers sets Name.
    /// </summary>
    public class VirtualPartNumber
    {
        public VirtualPartNumber()
        {
            UniteCircuitPatternMap = new Dictionary<int, UniteCircuitPattern>();
            MidSubListByCircuitNameMap = new Dictionary<string, WireSubListMidOutput>();
        }

        public string Name
        {
            get;
            set;
        }
        public string PresentBitPatternString
        {
            get;
            set;
        }
        /// <summary>
        /// Keys by SequenceNumber, so adding the same pattern twice is ignored and returns false.
        /// CreateVirtualPartNumbers relies on this when a pattern was already added ahead of its
        /// own turn in the outer loop.
        /// </summary>
        public bool AddUniteCircuitPattern(UniteCircuitPattern ucp)
        {
            if (!UniteCircuitPatternMap.ContainsKey(ucp.SequenceNumber))
            {
                UniteCircuitPatternMap.Add(ucp.SequenceNumber, ucp);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Returns a new list on each call, so adding to or removing from it does not change the
        /// group.
        /// </summary>
        public List<UniteCircuitPattern> UniteCircuitePatterns
        {
            get
            {
                 return new List<UniteCircuitPattern>(UniteCircuitPatternMap.Values);
            }
        }

        /// <summary>
        /// Linear scan using ordinal, case-sensitive string equality; a pattern with a null
        /// HeadCircuitName would throw here.
        /// </summary>
        public bool ContainsHeadCircuit(string circuitName)
        {
            foreach (UniteCircuitPattern ucp in UniteCircuitPatternMap.Values)
            {
                if (ucp.HeadCircuitName.Equals(circuitName))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The argument is matched against the SequenceNumber keys, not against circuit names.
        /// </summary>
        public bool ContainsUnitCircuitPattern(int circuitId)
        {
            if (UniteCircuitPatternMap.ContainsKey(circuitId))
            {
                return true;
            }
            return false;
        }
        private Dictionary<int, UniteCircuitPattern> UniteCircuitPatternMap
        {
            get;
            set;
        }
        public int TotalCircuitCount
        {
            get;
            set;
        }
        public List<string> HeadCircuitNames
        {
            get;
            set;
        }
        public WireSubListMidOutput PresentMidSubList
        {
            get;
            set;
        }
        public UniteCircuitPattern PresentUniteCircuitPattern
        {
            get;
            set;
        }
        public Dictionary<string, WireSubListMidOutput> MidSubListByCircuitNameMap
        {
            get;
            set;
        }

    }

    public class CommonExclusiveSubGen
    {
        private IHarnessDesign m_orgDesign;
        private List<Lemonade.Pair<RemoveFigureContainer, PartNumberDesingOutput>> m_outputDesigns;
        private Revision m_revision;
        /// <summary>
        /// Assigned by SetVtPart and stays null until then; Generate passes this field, not a
        /// local, to the progress form.
        /// </summary>
        public List<VirtualPartNumber> m_vtParts;
        /// <summary>
        /// When false, GetUnitCircuitPatternMap continues past incomplete circuits without asking.
        /// The value is also passed on to the progress form.
        /// </summary>
        public bool showDialog = true;

        /// <summary>
        /// The five codes are passed unchanged to PartLibHelper when the virtual part numbers are
        /// named.
        /// </summary>
        private string m_c1 = "";
        private string m_c2 = "";
        private string m_c3 = "";
        private string m_c4 = "";
        private string m_c5 = "";


        public CommonExclusiveSubGen(IHarnessDesign orgDesign, Revision revision, List<Lemonade.Pair<RemoveFigureContainer, PartNumberDesingOutput>> outputDesigns,
            string c1, string c2, string c3, string c4, string c5)
        {
            m_orgDesign = orgDesign;
            m_revision = revision;
            m_outputDesigns = outputDesigns;

            m_c1 = c1;
            m_c2 = c2;
            m_c3 = c3;
            m_c4 = c4;
            m_c5 = c5;
        }
        public void Generate()
        {
            // An empty path means the user declined or a file deletion failed, and nothing else
            // runs.
            String commonUniquePath = CreatePath();
            if (string.IsNullOrEmpty(commonUniquePath))
            {
                return;
            }

            // Closes any wait form left open so that only the one shown next is active.
            if ((object)SplashScreenManager.Default != null)
            {
                SplashScreenManager.CloseForm();
            }
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("결속패턴 분석중...");

            List<VirtualPartNumber> vtParts = SetVtPart();
            // A null result means the revision was missing or the user stopped on incomplete
            // circuits. Both of those paths already close the wait form before returning.
            if (vtParts == null)
            {
                return;
            }
            if ((object)SplashScreenManager.Default != null)
            {
                SplashScreenManager.CloseForm();
            }

            // The progress form runs modally, so Generate returns only after the form is closed.
            CommonExclusiveGenProgressForm progress =
            new CommonExclusiveGenProgressForm(m_orgDesign, m_revision, m_outputDesigns,m_vtParts, commonUniquePath,showDialog);
            progress.ShowDialog();
            
           

        }
        /// <summary>
        /// Returns the design's COMMON folder for this revision; an empty string tells Generate to
        /// stop.
        /// </summary>
        public String CreatePath()
        {
            String folderPath = DirectoryHelper.CreateFolder(m_orgDesign.Id, "COMMON",
                                                            null, m_revision, null, null, null, null);
            if (Directory.Exists(folderPath))
            {
                String[] filePaths = Directory.GetFiles(folderPath);
                // Only a folder that already holds files triggers the prompt; a missing or empty
                // folder is returned as it is.
                if (filePaths.Length != 0)
                {
                    DialogResult result =
                    XtraMessageBox.Show("The file exists at the specified path.\r\nDo you want to delete and create new the existing file?\r\n\r\nOk: Delete and create new, Cancel: Use existing file",
                        "Exist file check (Common-Unique)",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    // OK deletes every file in the folder, while Cancel clears the path so that
                    // Generate stops.
                    if (result == DialogResult.OK)
                    {
                        Boolean success = true;
                        String errorMessage = "";
                        // Deletion stops at the first file that fails, so earlier files stay
                        // deleted and later ones remain. The message of that failure is shown and
                        // the path is cleared.
                        foreach (String filePath in filePaths)
                        {
                            try
                            {
                                File.Delete(filePath);
                            }
                            catch (System.ArgumentException ae)
                            {
                                errorMessage = ae.Message;
                                success = false;
                                break;
                            }
                            catch (System.IO.DirectoryNotFoundException dnfe)
                            {
                                errorMessage = dnfe.Message;
                                success = false;
                                break;
                            }
                            catch (System.IO.IOException ioe)
                            {
                                errorMessage = ioe.Message;
                                success = false;
                                break;
                            }
                            catch (System.NotSupportedException nse)
                            {
                                errorMessage = nse.Message;
                                success = false;
                                break;
                            }
                            catch (System.UnauthorizedAccessException uae)
                            {
                                errorMessage = uae.Message;
                                success = false;
                                break;
                            }
                            catch (System.Exception e)
                            {
                                errorMessage = e.Message;
                                success = false;
                                break;
                            }
                        }
                        if (!success)
                        {
                            folderPath = "";
                            XtraMessageBox.Show(errorMessage);
                        }


                    }
                    else
                    {
                        folderPath = "";
                    }
                }

            }
            return folderPath;
        }
        /// <summary>
        /// Runs three steps in a fixed order: create the groups, fill their totals and find the
        /// all-designs group index, then sort and name. The sort needs the totals from the second
        /// step, and the reorder needs the index found before any element moves.
        /// </summary>
        public List<VirtualPartNumber> SetVtPart()
        {

            //<FileNAme, Unique Circuit List) 맵
            Dictionary<string, List<UniteCircuitPattern>> uniteCircuitPatternMap = GetUnitCircuitPatternMap();
            if (uniteCircuitPatternMap == null)
            {
                return null;
            }


            int numOfPartNumbers = m_outputDesigns.Count;
            // -1 means no group is used by every design.
            int commonVtPartIdx = -1;


            m_vtParts = CreateVirtualPartNumbers(numOfPartNumbers, uniteCircuitPatternMap);
            ReadyToWriteVirtualPartNumbers(m_vtParts, numOfPartNumbers, ref commonVtPartIdx);
            ReorderVirtualPartNumbers(m_vtParts, commonVtPartIdx);



            return m_vtParts;
            
        }
        
        //(FileNAme, Unique Circuit List) 맵 생성
        private Dictionary<string, List<UniteCircuitPattern>> GetUnitCircuitPatternMap()
        {
            // Builds one wire sub list per design and checks them for connection errors. It then
            // matches circuits across designs by name and structure. The result maps each head
            // circuit name to the distinct structures seen under that name, each carrying a bit
            // per design.
            int numOfPartNumbers = m_outputDesigns.Count;

            // The revision is read from the design itself rather than from m_revision. A missing
            // revision closes the wait form and ends the run.
            Revision revision = HarnessProjectHelper.GetRevision(m_orgDesign);
            if (revision == null)
            {
                if ((object)SplashScreenManager.Default != null)
                {
                    SplashScreenManager.CloseForm();
                }
                XtraMessageBox.Show("Revision이 존재하지 않습니다.", "에러", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return null;
            }
            Dictionary<string, int> partIdxMap = new Dictionary<string, int>();
            List<WireSubListMidOutput> midSubOutputList = new List<WireSubListMidOutput>();

            for (int i = 0; i < numOfPartNumbers; i++)
            {
                // Part numbers must differ, because Dictionary.Add throws on a repeated key. The
                // map turns a part number back into its bit index.
                partIdxMap.Add(m_outputDesigns[i].SecondItem.PartNumber, i);
                WireSubListBuilder wslBuilder = new WireSubListBuilder(m_orgDesign, m_outputDesigns[i], revision);
                wslBuilder.EnableErrorReportUI = false;
                midSubOutputList.Add(wslBuilder.Build());
            }
            //부분 회로 오류 체크
            bool completeCircuits = true;
            // A null sub list or any wire connection error marks the set incomplete, and the first
            // one found ends the scan.
            foreach (WireSubListMidOutput midSub in midSubOutputList)
            {
                if (midSub == null)
                {
                    completeCircuits = false;
                    break;
                }
                if (midSub.WireConnectionErrors.Count > 0)
                {
                    completeCircuits = false;
                    break;
                }

            }
            // With showDialog false the run continues silently; answering No closes the wait form
            // and returns null.
            if (!completeCircuits && showDialog)
            {
                if (XtraMessageBox.Show("불완전한 회로가 존재하는 품번도가 존재합니다. \n무시하고 계속 진행하시겠습니까?", "진행 여부", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    if ((object)SplashScreenManager.Default != null)
                    {
                        SplashScreenManager.CloseForm();
                    }
                    return null;
                }
            }
            



            // Counter that gives each new pattern its SequenceNumber, unique across all names and
            // designs.
            int uniqueCircuitIdPseudo = 0;
            Dictionary<string, List<UniteCircuitPattern>> uniteCircuitPatternMap = new Dictionary<string, List<UniteCircuitPattern>>();
            for (int partIdx = 0; partIdx < numOfPartNumbers; partIdx++)
            {
                WireSubListMidOutput midSub = midSubOutputList[partIdx];
                // Designs whose builder returned null contribute no circuits and set no bits.
                if (midSub == null)
                {
                    continue;
                }

                //멀티코어 Headnode를 단일 CircuitUnionNode로 합침 
                RefinementHeadCircuitUnionNodes(midSub);

                List<CircuitUnionNode> cuns = midSub.SortedCircuitUnionNodes;
                String partNumber = m_outputDesigns[partIdx].SecondItem.PartNumber;
                foreach (CircuitUnionNode cun in cuns)
                {
                    List<DoubleLinkNode<WireList>> lQNodes = new List<DoubleLinkNode<WireList>>(cun);

                    bool isSameCunFind = false;
                    bool isExistName = false;
                    List<UniteCircuitPattern> sameCunList = null;

                    // Only patterns under the same circuit name are compared. Each one with the
                    // same node count and equal members gets this design's bit, and the loop does
                    // not stop at the first match. For example, with three designs, a circuit
                    // found equal in designs 0 and 2 ends with bits 0 and 2 set.
                    if (uniteCircuitPatternMap.ContainsKey(cun.CircuitName))
                    {
                        sameCunList = uniteCircuitPatternMap[cun.CircuitName];
                        foreach (UniteCircuitPattern headCunPostions in sameCunList)
                        {

                            List<DoubleLinkNode<WireList>> lQNodes2 = new List<DoubleLinkNode<WireList>>(headCunPostions.HeadCircuitUnionNode);
                            if (headCunPostions.TotalCircuit == lQNodes.Count && IsSameUniteCircuits(lQNodes, lQNodes2))
                            {
                                isSameCunFind = true;
                                headCunPostions.PartNumberUseBitPattern.SetBit(partIdxMap[partNumber]);
                            }
                        }
                    }
                    else
                    {
                        // isExistName is true when the name is new. The new list is stored in the
                        // map only when a pattern is actually added to it below.
                        isExistName = true;
                        sameCunList = new List<UniteCircuitPattern>();
                    }

                    // When no equal structure is found, the union becomes a new pattern. It takes
                    // its part number, index and sub list from this design and starts with only
                    // this design's bit set.
                    if (!isSameCunFind)
                    {
                        UniteCircuitPattern headCunPostions = new UniteCircuitPattern(uniqueCircuitIdPseudo, cun.CircuitName);
                        headCunPostions.MidSubOutput = midSub;
                        headCunPostions.TotalCircuit = lQNodes.Count;
                        headCunPostions.HeadCircuitUnionNode = cun;
                        headCunPostions.HeadCircuitName = cun.CircuitName;
                        headCunPostions.PartNumber = partNumber;
                        headCunPostions.PartNumberIndex = partIdx;
                        
                        headCunPostions.PartNumberUseBitPattern = new Lemonade.BitPattern(numOfPartNumbers);
                        headCunPostions.PartNumberUseBitPattern.SetBit(partIdxMap[partNumber]);
                        sameCunList.Add(headCunPostions);
                        uniqueCircuitIdPseudo++;

                        if (isExistName)
                        {
                            uniteCircuitPatternMap.Add(cun.CircuitName, sameCunList);
                        }

                    }

                }
            }
            return uniteCircuitPatternMap;
        }
        /// <summary>
        /// Rewrites midSub.SortedCircuitUnionNodes so that the members of a multicore group hang
        /// off one representative node. Absorbed nodes are recorded in checkLinkedMap and dropped
        /// from the list, while the representative keeps its place.
        /// </summary>
        private void RefinementHeadCircuitUnionNodes(WireSubListMidOutput midSub)
        {
            //멀티코어 Headnode를 단일 CircuitUnionNode로 합침 
            List<CircuitUnionNode> suns = midSub.SortedCircuitUnionNodes;
            Dictionary<string, int> checkLinkedMap = new Dictionary<string, int>();
            List<CircuitUnionNode> newSuns = new List<CircuitUnionNode>();
            foreach (CircuitUnionNode sun in suns)
            {
                // Nodes already absorbed into an earlier representative are skipped.
                if (checkLinkedMap.ContainsKey(sun.CircuitName))
                {
                    continue;
                }


                List<string> memberNames = new List<string>();
                MulticoreCategory multicoreCatg = GetMulticoreCatg(sun, midSub.WireReferencer, out memberNames);
                // Nodes with no multicore category are left untouched.
                if (multicoreCatg == MulticoreCategory.None)
                {
                    continue;
                }
                List<string> sunMemberNames = MulticoreMemberNames(multicoreCatg, memberNames, midSub);
                List<CircuitUnionNode> memberSuns = new List<CircuitUnionNode>();
                // Names missing from CircuitUnionNodeMap are skipped; for each name found, that
                // node's FirstNode is taken as the member.
                foreach (String name in sunMemberNames)
                {
                    if (!midSub.CircuitUnionNodeMap.ContainsKey(name))
                    {
                        continue;
                    }
                    CircuitUnionNode cun = midSub.CircuitUnionNodeMap[name];
                    CircuitUnionNode memeberSun = cun.FirstNode as CircuitUnionNode;
                    memberSuns.Add(memeberSun);

                }
                int memSunCount = memberSuns.Count;
                List<int> indexList = new List<int>();

                // The representative is the first member, unless a later member carries the
                // current node's name. In that case the last such member is chosen, and every
                // member with that name is left unattached.
                CircuitUnionNode rep = memberSuns[0];
                if (!rep.CircuitName.Equals(sun.CircuitName))
                {
                    for (int i = 1; i < memSunCount; i++)
                    {
                        if (memberSuns[i].CircuitName.Equals(sun.CircuitName))
                        {
                            indexList.Add(i);
                            rep = memberSuns[i];
                        }
                    }
                }
                // Every other member not yet absorbed is attached after the representative's last
                // node and marked. This keeps it from being attached twice or treated as a head
                // later.
                for (int i = 0; i < memSunCount; i++)
                {
                    if (indexList.Contains(i) || memberSuns[i] == rep)
                    {
                        continue;
                    }

                    CircuitUnionNode memberSun = memberSuns[i];
                    if (checkLinkedMap.ContainsKey(memberSun.CircuitName))
                    {
                        continue;
                    }
                    checkLinkedMap.Add(memberSun.CircuitName, 0);
                    rep.AttachAtLastRear(memberSun);
                }
            }
            // This second pass keeps the original order and drops only the absorbed names.
            foreach (CircuitUnionNode sun in suns)
            {
                if (checkLinkedMap.ContainsKey(sun.CircuitName))
                {
                    continue;
                }
                newSuns.Add(sun);
            }
            midSub.SortedCircuitUnionNodes = newSuns;

        }
        /// <summary>
        /// Expands each member name into the core names of its cable, using the lookup maps of the
        /// wire reference info; these map indexers throw if a name is missing. Shield and Highvolt
        /// both go through ShieldMulticoreMemberNames, while Twist and Hybrid read the twist and
        /// hybrid maps directly. The same name may be added more than once.
        /// </summary>
        private List<string> MulticoreMemberNames(MulticoreCategory catg, List<String> memberNames, WireSubListMidOutput midSub)
        {
            List<String> memList = new List<String>();
            string twistMainName = "";
            WireReferenceInfo refInfo = midSub.WireReferencer;
            foreach (string name in memberNames)
            {
                switch (catg)
                {
                    case MulticoreCategory.Shield:
                        memList.AddRange(ShieldMulticoreMemberNames(catg, name, midSub));
                        break;
                    case MulticoreCategory.Twist:
                        twistMainName = refInfo.TwistPairCoreNameToMainCoreNameMap[name];
                        memList.AddRange(refInfo.Twists[twistMainName].PairWires);
                        break;
                    case MulticoreCategory.Hybrid:
                        twistMainName = refInfo.HybridCableRootMap[name];
                        memList.AddRange(refInfo.HybridCables[twistMainName]);
                        break;
                    case MulticoreCategory.Highvolt:
                        memList.AddRange(ShieldMulticoreMemberNames(catg, name, midSub));
                        break;
                }
            }
            return memList;
        }
        /// <summary>
        /// Finds the main core of the member's shield group, through the shield map for Shield and
        /// through the percent-core map otherwise. It returns those pair wires that exist in this
        /// sub list. A main name absent from Shields gives an empty list.
        /// </summary>
        private List<string> ShieldMulticoreMemberNames(MulticoreCategory catg, string memberName, WireSubListMidOutput midSub)
        {


            List<String> memList = new List<String>();
            
            string shieldMainName = "";
            
            WireReferenceInfo refInfo = midSub.WireReferencer;

            List<String> shieldMemberNames = new List<string>();

           
            if(catg == MulticoreCategory.Shield)
            shieldMainName = refInfo.ShieldPairCoreNameToMainCoreNameMap[memberName];
            else
            shieldMainName = refInfo.PercentCoreNameToMainCoreNameMap[memberName];
            
            if (refInfo.Shields.ContainsKey(shieldMainName))
            {
                foreach (string shieldMemberName in refInfo.Shields[shieldMainName].PairWires)
                {
                    if (midSub.CircuitUnionNodeMap.ContainsKey(shieldMemberName))
                        shieldMemberNames.Add(shieldMemberName);
                }
            }



            return shieldMemberNames;
        }
        private MulticoreCategory GetMulticoreCatg(CircuitUnionNode cun, WireReferenceInfo wri, out List<String> memberNames)
        {
            memberNames = new List<string>();
            MulticoreCategory mcat = GetMulticoreCatg(cun, wri);
            if (mcat != MulticoreCategory.None)
            {
                return MulticoreCategory.None;
            }
            List<DoubleLinkNode<WireList>> listNodes = new List<DoubleLinkNode<WireList>>(cun);

            if (listNodes.Count == 1)
            {
                return mcat;
            }

            // For a union of several nodes, collects the names of the children that have a
            // multicore category, and the category of the last such child is returned. When no
            // child qualifies, memberNames holds only the node's own name.
            foreach (DoubleLinkNode<WireList> lNode in listNodes)
            {
                CircuitUnionNode mCun = lNode as CircuitUnionNode;
                MulticoreCategory childMcat = GetMulticoreCatg(mCun, wri);
                if (childMcat != MulticoreCategory.None)
                {
                    memberNames.Add(mCun.CircuitName);
                    mcat = childMcat;
                }

            }
            if (memberNames.Count == 0)
            {
                memberNames.Add(cun.CircuitName);
            }
            return mcat;
        }
        /// <summary>
        /// Checks shield, twist, hybrid and percent-core membership in that order, so a name in
        /// several families gets the first match; a null node gives None.
        /// </summary>
        private MulticoreCategory GetMulticoreCatg(CircuitUnionNode cun, WireReferenceInfo wri)
        {
            if (cun == null)
                return MulticoreCategory.None;
            if (wri.IsShieldFamily(cun.CircuitName))
            {
                return MulticoreCategory.Shield;
            }
            else if (wri.IsTwistFamily(cun.CircuitName))
            {
                return MulticoreCategory.Twist;
            }
            else if (wri.IsHybridMember(cun.CircuitName))
            {
                return MulticoreCategory.Hybrid;
            }
            else if (wri.IsPercentCore(cun.CircuitName))
            {
                return MulticoreCategory.Highvolt;
            }

            return MulticoreCategory.None;
        }

        /// <summary>
        /// Flattens all patterns, then groups them by NumOfTurnOnBits and, within that, by the key
        /// string of their bit pattern. Each VirtualPartNumber therefore holds patterns used by
        /// exactly the same designs. For example, with three designs, patterns keyed for designs
        /// {0,2} and {1,2} both have two bits set and share a count bucket, but they land in two
        /// groups.
        /// </summary>
        private List<VirtualPartNumber> CreateVirtualPartNumbers(int numOfPartNumbers, Dictionary<string, List<UniteCircuitPattern>> uniteCircuitPatternMap)
        {
            //Unique 회로 리스트 합치기 
            List<UniteCircuitPattern> uniqueCircuitPatterns = new List<UniteCircuitPattern>();
            foreach (KeyValuePair<string, List<UniteCircuitPattern>> pair in uniteCircuitPatternMap)
            {

                uniqueCircuitPatterns.AddRange(pair.Value);
            }

            int uniqueCircuitCount = uniqueCircuitPatterns.Count;

            int degree = uniqueCircuitCount - 1;
            //회로 개수별로 분할
            Dictionary<int, List<VirtualPartNumber>> turnOnCountVtMap = new Dictionary<int, List<VirtualPartNumber>>();
            // Keys are generated once per pattern and reused by both loops.
            Dictionary<int, String> keyCache = new Dictionary<int, string>();
            for (int i = 0; i < uniqueCircuitCount; i++)
            {

                keyCache.Add(i, uniqueCircuitPatterns[i].PartNumberUseBitPattern.GenerateKey());
            }
            for (int idx = 0; idx < uniqueCircuitCount; idx++)
            {
              
                
                UniteCircuitPattern presentUcp = uniqueCircuitPatterns[idx];
                int ucpCount = presentUcp.PartNumberUseBitPattern.NumOfTurnOnBits;
                String presentKey = keyCache[idx];



                if (!turnOnCountVtMap.ContainsKey(ucpCount))
                {
                    VirtualPartNumber vp = new VirtualPartNumber();
                    vp.PresentBitPatternString = presentKey;
                    vp.AddUniteCircuitPattern(presentUcp);
                    turnOnCountVtMap.Add(ucpCount, new List<VirtualPartNumber>() { vp });

                }
                else
                {
                    List<VirtualPartNumber> vtParts = turnOnCountVtMap[ucpCount];
                    bool isSameKeyExist = false;

                    foreach (VirtualPartNumber vp in vtParts)
                    {
                        if (vp.PresentBitPatternString.Equals(presentKey))
                        {
                            vp.AddUniteCircuitPattern(presentUcp);
                            isSameKeyExist = true;
                            break;
                        }
                    }
                    if (!isSameKeyExist)
                    {
                        VirtualPartNumber vp = new VirtualPartNumber();
                        vp.PresentBitPatternString = presentKey;
                        vp.AddUniteCircuitPattern(presentUcp);
                        vtParts.Add(vp);
                    }
                }

                //회로 개수가 같고 비트패턴이 일치한는 유니크 회로 취합
                for (int idx2 = idx + 1; idx2 < uniqueCircuitCount; idx2++)
                {
                    // Later patterns with an equal bit pattern are added to the same group ahead
                    // of their own turn. When the outer loop reaches them, AddUniteCircuitPattern
                    // finds the SequenceNumber already present and ignores them.
                    UniteCircuitPattern ucp2 = uniqueCircuitPatterns[idx2];

                    if (presentUcp.PartNumberUseBitPattern.Equals(ucp2.PartNumberUseBitPattern))
                    {
                        List<VirtualPartNumber> vtParts = turnOnCountVtMap[ucpCount];
                        String key = keyCache[idx2];
                        foreach (VirtualPartNumber vp in vtParts)
                        {
                            if (vp.PresentBitPatternString.Equals(key))
                            {
                                vp.AddUniteCircuitPattern(ucp2);
                                break;
                            }
                        }

                    }
                }
            }



            // Groups are flattened bucket by bucket; the final order is set later by
            // ReorderVirtualPartNumbers.
            List<VirtualPartNumber> vtParts1 = new List<VirtualPartNumber>();
            foreach (KeyValuePair<int, List<VirtualPartNumber>> pair in turnOnCountVtMap)
            {
                vtParts1.AddRange(pair.Value);
            }
            return vtParts1;
        }
        /// <summary>
        /// Fills each group's totals, head names, per-name sub list map and present items. It also
        /// records in commonVtPartIdx the index of the first group used by every design.
        /// </summary>
        private void ReadyToWriteVirtualPartNumbers(List<VirtualPartNumber> vtParts, int numOfPartNumbers,ref int commonVtPartIdx)
        {
            //결속회로 중 공통회로 코드 
            Lemonade.BitPattern allRun = new Lemonade.BitPattern(numOfPartNumbers);
            // With three designs allRun has bits 0, 1 and 2 set, so only a group whose patterns
            // appear in all three matches it.
            for (int i = 0; i < numOfPartNumbers; i++)
            {
                allRun.SetBit(i);
            }
            int vtPartCount = vtParts.Count;
            for (int idx = 0; idx < vtPartCount; idx++)
            {
                VirtualPartNumber vtPart = vtParts[idx];
                List<UniteCircuitPattern> ucps = vtPart.UniteCircuitePatterns;
                //각 결속시트를 쓰기 위해 준비
                int totalCircuitCount = 0;

                List<String> headCircuitNames = new List<string>();
                foreach (UniteCircuitPattern ucp in ucps)
                {
                    totalCircuitCount += ucp.TotalCircuit;
                    headCircuitNames.Add(ucp.HeadCircuitName);
                    // Dictionary.Add throws if two patterns in one group share a head circuit
                    // name. Each pattern's sub list is stamped with the part number it came from.
                    vtPart.MidSubListByCircuitNameMap.Add(ucp.HeadCircuitName, ucp.MidSubOutput);
                    ucp.MidSubOutput.PartNumber = ucp.PartNumber;
                }
                // Groups are always created holding one pattern, so the first pattern stands for
                // the group and its bit pattern is the group's bit pattern.
                if (ucps.Count > 0)
                {
                    vtPart.PresentMidSubList = ucps[0].MidSubOutput;
                    vtPart.PresentUniteCircuitPattern = ucps[0];
                    //commonClass 
                    if (commonVtPartIdx == -1)
                    {
                        if (ucps[0].PartNumberUseBitPattern.Equals(allRun))
                        {
                            commonVtPartIdx = idx;
                        }
                    }
                }

                vtPart.TotalCircuitCount = totalCircuitCount;
                vtPart.HeadCircuitNames = headCircuitNames;
            }
        }
        /// <summary>
        /// Moves the all-designs group out and sorts the rest by total circuit count, largest
        /// first. It then puts that group back at index 0 and names it with
        /// MakeCommonVirtualPartNumber, while the rest get MakeVirtualPartNumber with numbers from
        /// 1. For four groups with one common group, the names use the common form and then 1, 2
        /// and 3.
        /// </summary>
        private void ReorderVirtualPartNumbers(List<VirtualPartNumber> vtParts, int commonVtPartIdx)
        {
            //정렬 후 이름 붙이고 Export View 준비 
            VirtualPartNumber commonVtPart = null;
            if (commonVtPartIdx >= 0)
            {
                commonVtPart = vtParts[commonVtPartIdx];
                vtParts.RemoveAt(commonVtPartIdx);
            }


            // List.Sort is not stable, so groups with equal totals may end up in any order.
            vtParts.Sort(CompareVirtualPartNumber);

            if (commonVtPart != null)
            {
                vtParts.Insert(0, commonVtPart);
            }


            int vtPartCount = vtParts.Count;
            if (vtPartCount > 0)
            {
                int idx = 0;
                int no = 1;
                if (commonVtPart != null)
                {
                    vtParts[0].Name = PartLibHelper.MakeCommonVirtualPartNumber(m_c1, m_c2, m_c3, m_c4, m_c5);
                    idx = 1;


                }

                for (int i = idx; i < vtPartCount; i++)
                {
                    vtParts[i].Name = PartLibHelper.MakeVirtualPartNumber(m_c1, m_c2, m_c3, m_c4, m_c5, no);
                    no++;
                }
            }

        }
        /// <summary>
        /// Orders by TotalCircuitCount in descending order: the larger total returns -1 and comes
        /// first.
        /// </summary>
        private int CompareVirtualPartNumber(VirtualPartNumber vp0, VirtualPartNumber vp1)
        {

            if (vp0.TotalCircuitCount > vp1.TotalCircuitCount)
            {
                return -1;
            }
            else if (vp0.TotalCircuitCount < vp1.TotalCircuitCount)
            {

                return 1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// Two unions match when they have the same number of nodes and every node of the first has
        /// an equally named node in the second that Equals it. Node order does not matter.
        /// </summary>
        private bool IsSameUniteCircuits(List<DoubleLinkNode<WireList>> cuns1, List<DoubleLinkNode<WireList>> cuns2)
        {
            if (cuns1.Count != cuns2.Count)
            {
                return false;
            }
            int num = cuns1.Count;
            Dictionary<String, CircuitUnionNode> cuns2Dic = ToDic(cuns2);
            for (int i = 0; i < num; i++)
            {
                CircuitUnionNode c1 = cuns1[i] as CircuitUnionNode;
                Debug.Assert(c1 != null);


                if (!cuns2Dic.ContainsKey(c1.CircuitName))
                {
                    return false;
                }
                CircuitUnionNode c2 = cuns2Dic[c1.CircuitName];

                if (!c1.Equals(c2))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Every node must be a CircuitUnionNode with a distinct name, since a repeated name makes
        /// Dictionary.Add throw. Debug.Assert checks the cast only in debug builds.
        /// </summary>
        private Dictionary<String, CircuitUnionNode> ToDic(List<DoubleLinkNode<WireList>> cuns)
        {
            Dictionary<String, CircuitUnionNode> dic = new Dictionary<string, CircuitUnionNode>();
            foreach (DoubleLinkNode<WireList> cun in cuns)
            {
                CircuitUnionNode c = cun as CircuitUnionNode;
                Debug.Assert(c != null);
                dic.Add(c.CircuitName, c);
            }

            return dic;
        }
    }
}
