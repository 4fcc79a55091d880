/*
 * For each entry of connectorMap, looks up the connector housing part and loads its symbol JSON
 * into a BasicFigureContainer. It splits that container into housing figures, Slot-tagged figures
 * and numeric cavity texts, and moves them onto the placed figure's center scaled by dRat. It
 * builds a ConnectorAssignment, SlotAssignment and CavityAssignment records linked through
 * OwnerId, and collects sub-material figures and infos from the part's retainer ids, sub-part ids
 * and conSubMap. Everything for one connector goes into a PartAdditionOnConnector command that is
 * executed before the next entry is handled. The loop reads shared static state of the partial
 * class (connectorMap, iFigureList, dRat, m_Design, unAddConSubMap, conSubMap), so those must be
 * filled before connInsertion runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Report;
// using WiringSystem.Presentor.Settings; (no file declares this namespace)
// using WiringSystem.Presentor.View; (no file declares this namespace)
using WiringSystem.Presentor.CompositeAction;

using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;

using Newtonsoft.Json;
using System.Drawing;
using Lemonade.Mathmatics;

namespace WiringSystem.Presentor.Helper
{
    public partial class ConvertHelper
    {
        /// <summary>
        /// <param name="connectorMap">Key는 FigureName이 Value는 ConnectorAssignment값</param>
        /// </summary>
        private static void connInsertion()
        {
            // Each Key must equal the UniqueName of a figure in iFigureList, which gives the
            // placement, and each Value supplies the assignment fields copied below.
            foreach (var con in connectorMap)
            {
                //삽입할 조건 2)전체 코드값 에서 DXF,데이터베이스를 찾아 json 값을 파싱하여 BasicFigureContainer 에 담는다.

                var connLib = HarnessAppSettings.PartDB.FindPart<ConnectorHousing>(conPart => conPart.InternalNumber ==
                      con.Value.InternalNumber);

                // connLib.SymbolId is used as a symbol-manager id; getBfc returns null when the
                // manager, the symbol or the deserialized container is missing, and the connector
                // is then skipped without any command.
                BasicFigureContainer bfc = getBfc(connLib.SymbolId);

                if (bfc == null) { continue; }

                // The housing list takes every default figure, so the Slot-tagged figures picked
                // out next come from the same DefaultFigures source; cavity texts come from the
                // Annotation layer instead.
                List<IFigure> connFigures = getConnFigures(bfc);

                List<IFigure> slotFigures = getSlotFigures(bfc);

                List<IFigure> cavFigures = getCavityFigures(bfc);

                List<PartAdditionInfo> sInfos = new List<PartAdditionInfo>();

                List<PartAdditionInfo> cInfos = new List<PartAdditionInfo>();

                // 하나의 CompoundFigure로 합치기 전에 Id를 부여

                foreach (IFigure bf in connFigures) bf.UniqueName = System.Guid.NewGuid().ToString();

                // 가상 커넥터 색상 변경 코드
                PartAssignment connAssign = con.Value as PartAssignment;

                // Recoloring happens before grouping so the compound figure is built from the
                // already recolored housing figures.
                changeFigureColor(
                    connFigures,
                    con.Value.IsVirtual,
                    con.Value.IsBeforeCrimp,
                    connAssign.InternalNumber);

                // The housing figures are grouped so they can be moved and measured as one unit.
                CompoundFigure compoundFig = new CompoundFigure(connFigures);

                // The placed figure is found by the map key; if none matches, this connector is
                // skipped after its figures were already loaded and recolored.
                IFigure basicFigure = GetFigureByUniqueName(iFigureList, con.Key);

                if (basicFigure == null) { continue; }
                // The offset moves the compound's center onto the placed figure's center scaled by
                // dRat, e.g. placed center (100, 50), dRat 2 and compound center (30, 10) give dx
                // = 170 and dy = 90.
                double dx = (basicFigure.FitBox.CenterX * dRat) - compoundFig.FitBox.CenterX;
                double dy = (basicFigure.FitBox.CenterY * dRat) - compoundFig.FitBox.CenterY;

                // Bound boxes are refreshed after the move so later FitBox reads use the new
                // position.
                compoundFig.Move(new Vector2D(dx, dy));
                compoundFig.SetBoundBoxes();
                // Cavity texts are not inside the compound, so they get the same offset separately
                // to keep their place relative to the housing.
                foreach (IFigure fig in cavFigures)
                {
                    fig.Move(new Vector2D(dx, dy));
                    fig.SetBoundBoxes();
                }

                // Blank 정보
                // 커넥터가 붙잡고 있는 Cavity 의 Number 를 파악한다.
                var cavs = HarnessAppSettings.PartDB.Parts<Cavity>
                        (cv => cv.ParentConnectorId.Equals(connLib.Id)).GroupBy(g => g.ParentConnectorId).
                        Where(g => g.Count() > 0);

                // Blanks에 추가할 대상이 존재하는 경우에 한한다.
                List<string> Blanks = new List<string>();
                if (cavs != null)
                {
                    Blanks = new List<string>();

                    foreach (var eToC in cavs.Select(cg => cg as EtcPart).Where(etc => etc != null))
                    {
                        Blanks.Add(eToC.InternalNumber);
                    }
                }
                // Assignment - Connector 는 이곳에서만 생성된다.
                ConnectorAssignment assignConn = new ConnectorAssignment()
                {
                    Name = con.Value.Name,
                    OptionExpression = con.Value.OptionExpression
                };
                // PartId links this assignment to the housing part; GetAttachOnCavities uses it
                // below to fetch the housing's cavity parts.
                assignConn.InternalNumber = con.Value.InternalNumber;
                assignConn.ShrinkTubeCode = con.Value.ShrinkTubeCode;
                assignConn.PartId = connLib.Id;
                assignConn.ManufactureNumber = connLib.ManufacturerNumber;
                assignConn.Blanks = Blanks;
                assignConn.Numbering = con.Value.Numbering;

                // This must not be null !!
                // OwnerId 는 실제 ConnectorAssignment Id 이다.
                PartAdditionInfo scon = new PartAdditionInfo()
                {
                    OwnerId = con.Value.ParentConnectorAssignment,
                    AssignmentItem = assignConn,
                    AssignmentFigure = compoundFig
                };

                // Assembler-Cavity ManufacturerNumber 참조
                IList<Cavity> cavities = GetAttachOnCavities(assignConn.PartId);
                // text is reused across both cavity loops, and figCount is the number of numeric
                // annotation texts returned by getCavityFigures.
                TextFigure text = null;
                int figCount = cavFigures.Count;
                int figIdx = 0;
                // The slot-aware path is taken only when the symbol contains at least one figure
                // tagged as Slot; otherwise all cavities are owned directly by the connector.
                if (slotFigures.Count > 0)
                {
                    #region Connector + SlotFigure 가 ConnectorHousing Symbol 파일 안에 존재하는 경우 이곳을 타게 된다.
                    foreach (IFigure sb in slotFigures)
                    {
                        // Each slot figure becomes its own SlotAssignment owned by the connector
                        // assignment, and the figure is kept so cavities can later be matched to
                        // it by UniqueName.
                        sb.StrokeColor = System.Drawing.Color.Green;
                        SlotAssignment slotAssign = new SlotAssignment();
                        slotAssign.ParentAssignmentConnector = assignConn.Id;
                        PartAdditionInfo sinfo = new PartAdditionInfo()
                        {
                            OwnerId = assignConn.Id,
                            AssignmentItem = slotAssign,
                            AssignmentFigure = sb
                        };
                        sInfos.Add(sinfo);
                    }

                    for (int cIdx = 0; cIdx < figCount; cIdx++)
                    {
                        // getCavityFigures keeps only TextFigure items, so this cast yields a text
                        // for every index.
                        text = cavFigures[cIdx] as TextFigure;
                        text.FillColor = System.Drawing.Color.Magenta;
                        // The box is measured from the rendered text through the view handler and
                        // stored on the figure, so the slot intersection test below uses the
                        // text's real extent.
                        Rectangle2D bBox = FigureItemUtil.GetTextBoundBox(text, m_Design.Presentor.View.ViewHandler);
                        text.SetBoundBoxes(bBox);

                        // Assignment-Cavity 는 이곳에서만 생성된다.
                        CavityAssignment assignCavity = new CavityAssignment();

                        // 텍스트 피겨로 부터 속한 Cavity의 이름을 알아내고 getCavityPartId 로 PartId 를 설정한다.
                        // PartId 또한 setPartId 에서 받아온 Part의 Id를 활당 한다.
                        int idx = FindIndexCavityName((cavFigures[cIdx] as TextFigure).Text, cavities);
                        // In the slot path a text whose name matches no cavity part (index 9999)
                        // is dropped entirely: no CavityAssignment and no info are produced for
                        // it.
                        if (idx == 9999)
                        {
                            continue;
                        }
                        else
                        {
                            // The index found by name is turned into the cavity part's id, so the
                            // assignment points at the library cavity.
                            assignCavity.PartId = GetCavityPartId(idx, cavities);
                        }
                        assignCavity.Name = (cavFigures[cIdx] as TextFigure).Text;

                        // If the text overlaps several slots, the first slot in slotFigures order
                        // becomes the parent.
                        if (slotFigures.Any(sf => bBox.Intersect(sf.FitBox)))
                        {
                            //SlotFigure와 겹치는 Cavity 인 경우 cavity는 slotofigure 자식이된다.
                            var conId = slotFigures.First(sf => bBox.Intersect(sf.FitBox)).UniqueName;
                            // sInfos holds one entry per slot figure keyed by that figure, so the
                            // matching slot's assignment id is found through the shared
                            // UniqueName.
                            var slotAssginId = sInfos.First(s => s.AssignmentFigure.UniqueName.Equals(conId)).AssignmentItem.Id;
                            assignCavity.ParentSlotAssignment = slotAssginId;
                            PartAdditionInfo cinfo = new PartAdditionInfo()
                            {
                                OwnerId = slotAssginId,
                                AssignmentItem = assignCavity,
                                AssignmentFigure = text
                            };
                            //슬롯에 붙는것은 슬롯에 붙게끔 나중에 따로 처리한다.
                            cInfos.Add(cinfo);
                        }
                        else
                        {
                            // A cavity text that overlaps no slot is attached straight to the
                            // connector, even though the housing has slots.
                            PartAdditionInfo cinfo = new PartAdditionInfo()
                            {
                                OwnerId = assignConn.Id,
                                AssignmentItem = assignCavity,
                                AssignmentFigure = text
                            };
                            cInfos.Add(cinfo);
                        }
                    }
                    #endregion
                }
                else
                {
                    #region General 커넥터 / SlotFigure 미존재
                    // Unlike the slot path, a text with no matching cavity part still yields a
                    // CavityAssignment here, carrying only the Name and no PartId.
                    for (int cIdx = 0; cIdx < figCount; cIdx++)
                    {
                        text = cavFigures[cIdx] as TextFigure;
                        text.FillColor = System.Drawing.Color.Magenta;
                        Rectangle2D bBox = FigureItemUtil.
                            GetTextBoundBox(text, m_Design.Presentor.View.ViewHandler);
                        text.SetBoundBoxes(bBox);

                        // Assignment-Cavity 는 이곳에서만 생성된다.
                        CavityAssignment assignCavity = new CavityAssignment();

                        int idx = FindIndexCavityName((cavFigures[cIdx] as TextFigure).Text, cavities);
                        if (idx != 9999) {
                            assignCavity.PartId = GetCavityPartId(idx, cavities); }
                        assignCavity.Name = (cavFigures[cIdx] as TextFigure).Text;

                        PartAdditionInfo cinfo = new PartAdditionInfo()
                        {
                            OwnerId = assignConn.Id,
                            AssignmentItem = assignCavity,
                            AssignmentFigure = text
                        };
                        cInfos.Add(cinfo);

                        // One console line is written per cavity text on this path.
                        Console.WriteLine("General 커넥터 / SlotFigure 미존재");
                    }
                    #endregion
                }

                // Sub Part 관련 추가

                List<SubMaterialInfo> subMatInfos = new List<SubMaterialInfo>();
                // subMatFigures and subMatInfos grow together, one compound figure per info entry,
                // so their indexes correspond.
                List<IFigure> subMatFigures = new List<IFigure>();
                
                #region 기본적으로 Retainer에 attach 된 Sub 파트 불러오기 (CMAPPING 과 중복)
                // Retainer ids of the housing part each add one sub-material with quantity 1.
                if (connLib.RetainerIds.Count != 0)
                {
                    foreach (string subID in connLib.RetainerIds)
                    {
                        EtcPart sub = HarnessAppSettings.PartDB.FindPart<EtcPart>(subID);
                        if (sub == null)
                            continue;
                        // When unAddConSubMap has an entry for this connector, only parts whose
                        // internal number is in that list are kept; with no entry, every found
                        // part is kept.
                        if (unAddConSubMap.ContainsKey(con.Key))
                        {
                            if (!unAddConSubMap[con.Key].Contains(sub.InternalNumber))
                                continue;
                        }
                        var table = HarnessAppSettings.HarnessSymbolManagerDB;
                        // Every retainer uses the symbol registered as "SUB_ETC", whatever its
                        // type.
                        var harnessDesignSymbolManager = table.Find<HarnessDesignSymbolManager>(s => s.Name.Equals("SUB_ETC"));
                        if (harnessDesignSymbolManager == null)
                            continue;
                        var symbolMgrId = harnessDesignSymbolManager.SymbolId;
                        var symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(symbolMgrId);
                        if (symbol == null) continue;
                        // The symbol is deserialized again for each part, so every sub-material
                        // gets its own figure instances, and TypeNameHandling.Objects restores
                        // concrete figure types from the stored type names.
                        var subFigureContainer = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content,
                               new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });
                        foreach (IFigure figure in subFigureContainer.DefaultFigures)
                            figure.UniqueName = Guid.NewGuid().ToString();
                        subMatFigures.Add(new CompoundFigure(subFigureContainer.DefaultFigures));
                        var subMatInfo = new SubMaterialInfo();
                        subMatInfo.InternalNumber = sub.InternalNumber;
                        subMatInfo.Qty = 1.0;
                        subMatInfo.Description = sub.Description;
                        // The type comes from the first character of the internal number, e.g.
                        // "R100" gives SUB_RETAINER and "C200" gives SUB_ETC.
                        if (sub.InternalNumber.Substring(0, 1).Equals("R"))
                        {
                            subMatInfo.Type = "SUB_RETAINER";
                        }
                        else
                        {
                            subMatInfo.Type = "SUB_ETC";
                        }
                        subMatInfos.Add(subMatInfo);
                    }
                }
                #endregion

                #region 파츠라이브러리DB에 있는 SubPart 및 Retainer 파트 가져오기(중복 발생)
                // The same steps run over SubPartIds, so a part listed both here and among the
                // retainers is added twice.
                if (connLib.SubPartIds.Count != 0)
                {
                    foreach (string subID in connLib.SubPartIds)
                    {
                        EtcPart sub = HarnessAppSettings.PartDB.FindPart<EtcPart>(subID);
                        if (sub == null)
                            continue;
                        if (unAddConSubMap.ContainsKey(con.Key))
                        {
                            if (!unAddConSubMap[con.Key].Contains(sub.InternalNumber))
                                continue;
                        }
                        var table = HarnessAppSettings.HarnessSymbolManagerDB;
                        var harnessDesignSymbolManager = table.Find<HarnessDesignSymbolManager>(s => s.Name.Equals("SUB_ETC"));
                        if (harnessDesignSymbolManager == null)
                            continue;
                        var symbolMgrId = harnessDesignSymbolManager.SymbolId;
                        var symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(symbolMgrId);
                        if (symbol == null) continue;
                        var subFigureContainer = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content,
                               new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });
                        foreach (IFigure figure in subFigureContainer.DefaultFigures)
                            figure.UniqueName = Guid.NewGuid().ToString();
                        subMatFigures.Add(new CompoundFigure(subFigureContainer.DefaultFigures));
                        var subMatInfo = new SubMaterialInfo();
                        subMatInfo.InternalNumber = sub.InternalNumber;
                        subMatInfo.Qty = 1.0;
                        subMatInfo.Description = sub.Description;
                        if (sub.InternalNumber.Substring(0, 1).Equals("R"))
                        {
                            subMatInfo.Type = "SUB_RETAINER";
                        }
                        else
                        {
                            subMatInfo.Type = "SUB_ETC";
                        }
                        subMatInfos.Add(subMatInfo);
                    }
                }
                #endregion

                // 하드코딩된 Sub Material를 추가할 필요가 있다.
                if (conSubMap.ContainsKey(con.Key))
                {
                    // Each entry is pipe-delimited as type|partId|option|qty, e.g. "T|P1|O|2.5"
                    // gives type T, part P1, option O and quantity 2.5; an empty fourth field
                    // gives quantity 0, and fewer than four fields throws
                    // IndexOutOfRangeException.
                    List<string> subInfoList = conSubMap[con.Key];
                    foreach (string subInfo in subInfoList)
                    {
                        string sType;
                        string[] splitString = subInfo.Split('|');
                        sType = splitString[0];
                        string partId = splitString[1];
                        string option = splitString[2];
                        double qty = 1;
                        if (splitString[3] != null) { qty = splitString[3] == "" ? 0 : Convert.ToDouble(splitString[3]); };
                        var table = HarnessAppSettings.HarnessSymbolManagerDB;
                        // Here the symbol is chosen by the entry's own type name rather than the
                        // fixed "SUB_ETC", and entries whose symbol cannot be found are skipped.
                        var harnessDesignSymbolManager = table.Find<HarnessDesignSymbolManager>(s => s.Name.Equals(sType));
                        if (harnessDesignSymbolManager == null)
                        {
                            continue;
                        }
                        var symbolMgrId = harnessDesignSymbolManager.SymbolId;
                        var symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(symbolMgrId);
                        if (symbol == null)
                        {
                            continue;
                        }
                        var subFigureContainer = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content,
                               new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });
                        foreach (IFigure figure in subFigureContainer.DefaultFigures)
                            figure.UniqueName = Guid.NewGuid().ToString();
                        subMatFigures.Add(new CompoundFigure(subFigureContainer.DefaultFigures));
                        var subMatInfo = new SubMaterialInfo();
                        subMatInfo.Type = sType;
                        subMatInfo.InternalNumber = partId;
                        subMatInfo.Option = option;
                        subMatInfo.Qty = qty;
                        // These entries carry an Option but no Description, unlike the
                        // library-based sub-materials above.
                        subMatInfos.Add(subMatInfo);
                    }
                }

                // The command gets the same scaled center that the housing was moved onto.
                PointD connCenter = new PointD((basicFigure.FitBox.CenterX * dRat), (basicFigure.FitBox.CenterY * dRat));
                // The connector info, slot infos, cavity infos and sub-materials are handed over
                // together, with the connector assignment passed again as the owning
                // PartAssignment.
                PartAdditionOnConnector<Node> command = new PartAdditionOnConnector<Node>(
                    m_Design, scon, sInfos, cInfos, connCenter,
                    subMatFigures, subMatInfos, scon.AssignmentItem as PartAssignment);
                // The command is run immediately, once per connector, inside the loop.
                command.Execute();
            }
        }

        #region BasicFigure ConnectorHousing 파일을 가져오기 위한 함수
        // BasicFigure ConnectorHousing 파일을 가져오기 위한 함수
        private static BasicFigureContainer getBfc(string symbolMgrId)
        {
            #region json 파일 로드 후 Basic FigureContainer 에 넘겨준다.
            // Lookup is two-step: the symbol-manager id gives a SymbolId, and that id gives the
            // stored symbol whose Content is the figure JSON.
            BasicFigureContainer bfc = null;

            var harnessDesignSymbolManager = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(symbolMgrId);

            if (harnessDesignSymbolManager == null) return null;

            var symbolId = harnessDesignSymbolManager.SymbolId;

            var symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(symbolId);

            if (symbol == null) return null;

            // Concrete figure classes are restored from the type names stored in the JSON; a null
            // result stops the load.
            var figureContainer = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });
            if (figureContainer == null) return null;



            // A new CadControl is created on each call to host the container.
            CadControl cadCtrl = new CadControl();
            // SaveFigures gets a new list holding the deserialized default figures, while Layers
            // is assigned from the deserialized container as is.
            bfc = new BasicFigureContainer(cadCtrl)
            {
                SaveFigures = new List<IFigure>(figureContainer.DefaultFigures),
                Layers = figureContainer.Layers
            };
            #endregion
            return bfc;
        }
        #endregion

        #region bfc안의 Connector 로 이루어진 FigureContainer
        /// <summary>
        /// Every default figure is copied, including Slot-tagged ones, so the housing compound
        /// contains the slots as well.
        /// </summary>
        private static List<IFigure> getConnFigures(BasicFigureContainer bfc)
        {
            List<IFigure> figures = new List<IFigure>();

            #region Connector Housing 을 구성하는 FigureContainer 를 figures 에 넣어 준다.
            foreach (IFigure bf in bfc.DefaultFigures)
            {
                figures.Add(bf);
            }
            return figures;
            #endregion
        }
        #endregion

        #region bfc안의 Slot으로 이루어진 FigureContainer
        private static List<IFigure> getSlotFigures(BasicFigureContainer bfc)
        {
            #region Connector Housing 을 구성하는 FigureContainer 를 figures 에 넣어 준다.
            List<IFigure> slotFigures = new List<IFigure>();

            // Only figures with a non-null Tag equal to HarnessTags.Slot count as slots; untagged
            // figures are skipped before Equals is called.
            foreach (IFigure bf in bfc.DefaultFigures.Where
                (bf => bf.Tag != null && bf.Tag.Equals(HarnessTags.Slot)))
            {
                slotFigures.Add(bf);
            }


            return slotFigures;
            #endregion
        }
        #endregion

        #region bfc안의 Cavity로 이루어진 FigureContainer
        private static List<IFigure> getCavityFigures(BasicFigureContainer bfc)
        {
            List<IFigure> figures = new List<IFigure>();
            int parsed = -1;
            // Cavity numbers are read only from a layer named "Annotation".
            var layer = bfc.Layers.Where(lyr => lyr.Name == "Annotation");
            // If there is no such layer, or more than one, the list stays empty and the connector
            // gets no cavity assignments.
            if (layer.Count() == 1)
            {
                // Only integer texts count as cavity numbers, ordered numerically so 2 sorts
                // before 10; non-text figures on that layer are ignored.
                figures = new List<IFigure>(layer.First().Figures.Where(
                    f => f is TextFigure && int.TryParse((f as TextFigure).Text, out parsed)).
                    OrderBy(f => Convert.ToInt32((f as TextFigure).Text)));
            }
            return figures;
        }
        #endregion

        #region 커넥터에 결합된 Cavity들을 리턴(번역엔진)
        /// <summary>
        /// Cavity parts are selected by their ParentConnectorId matching the given housing part id.
        /// </summary>
        private static IList<Cavity> GetAttachOnCavities(string conId)
        {
            var cavities = HarnessAppSettings.PartDB.Parts<Cavity>(c => c.ParentConnectorId.Equals(conId));


            // With zero or one cavity no sorting is needed, and the query result is returned
            // unchanged.
            if (cavities.Count <= 1) return cavities;

            // Sorting is done on a new list copied from the query result before it is returned.
            var sortCavities = new List<Cavity>(cavities);
            sortCavities.Sort(CompareCavity);

            return sortCavities;
        }
        /// <summary>
        /// Cavities are ordered by the Number of their first CavityInfos entry, so each cavity must
        /// have at least one entry.
        /// </summary>
        private static int CompareCavity(Cavity c1, Cavity c2)
        {
            int idx1 = c1.CavityInfos[0].Number;
            int idx2 = c2.CavityInfos[0].Number;

            // Returns -1, 1 or 0 for less, greater or equal; List.Sort is not stable, so cavities
            // with equal numbers may come out in either order.
            if (idx1 < idx2)
                return -1;
            if (idx1 > idx2)
                return 1;
            return 0;
        }
        #endregion
    }
}
