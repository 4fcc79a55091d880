/*
 * Turns the current harness design into an ordered list of wire-sequence rows. Each row ties a
 * circuit to its revision wire entry, its connector, cavity or joint, and their figures, with the
 * group and part number. Connectors and circuits that carry a group number and are not marked
 * removed are gathered, group codes are sorted numerically, and rows are built group by group.
 * Each group's rows are appended only after that group finishes, so a connector fitted in a later
 * group can list the cavities that earlier groups already wired to it. BigArrange groups by
 * two-character prefixes, while miniArrange uses whole group numbers and adds a second,
 * circuit-driven pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
// using WiringSystem.Model.Diagram; (no file declares this namespace)
// using WiringSystem.Model.Light; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor
{
       /// <summary>
       /// Current Design의 Figure, Model에 대한 컬렉션 정보등을 활용해 (와이어번호, 와이어명, Connector번호, CavityAssignment, Slot번호, Joint번호,...) 등을 
       /// 하나의 구조로 정리해 제조지시서 정보로 활용 리턴함.
       /// </summary>
    public class WiringSequenceInfoArrange
    {

        /// <summary>
        /// The design whose document collections (part assignments, connectivities) and figure
        /// container both arrange passes read. It is set once by the constructor.
        /// </summary>
        IHarnessDesign m_currDesign;
        /// <summary>
        /// Pair of removed figures and part-number output. Only its SecondItem is read, to collect
        /// removed ids in the constructor, and the initializer here is replaced by the constructor
        /// argument.
        /// </summary>
        Lemonade.Pair<RemoveFigureContainer, PartNumberDesingOutput> m_outputDesign = new Lemonade.Pair<RemoveFigureContainer, PartNumberDesingOutput>();
        /// <summary>
        /// Ids of CircuitReference items marked removed in the output. getWAinfo skips any circuit
        /// whose Id is a key here; only the keys are tested.
        /// </summary>
        Dictionary<string, string> m_RemoveCircuitReferenceIds;
        /// <summary>
        /// Ids of ConnectorAssignment items marked removed. getCAinfo tests each figure's
        /// UniqueName against these keys.
        /// </summary>
        Dictionary<string, string> m_RemoveConnectorIds;

        /// <summary>
        /// Revision whose WireList supplies the wire entry of each row, matched by WireName equal
        /// to the circuit name.
        /// </summary>
        Management.Revision m_revision = new Management.Revision();

        /// <summary>
        /// Copied unchanged into partNumber of every row produced.
        /// </summary>
        string m_partNumber = "";

        /// <summary>
        /// Captures the inputs and builds both removed-id dictionaries from
        /// OutputDesign.SecondItem. OutputDesign must therefore be assigned before the two
        /// RmvIdsFromType calls, and its SecondItem must not be null.
        /// </summary>
        public WiringSequenceInfoArrange(IHarnessDesign Currdesign , Management.Revision Revision, 
            Lemonade.Pair<RemoveFigureContainer, PartNumberDesingOutput> OutputDesign, string partNumber)
        {
            m_currDesign = Currdesign;
            m_revision = Revision;
            m_outputDesign = OutputDesign;
            m_RemoveCircuitReferenceIds = m_outputDesign.SecondItem.RmvIdsFromType(typeof(CircuitReference));
            m_RemoveConnectorIds = m_outputDesign.SecondItem.RmvIdsFromType(typeof(ConnectorAssignment));

            m_partNumber = partNumber;
        }

        #region 와이어번호, 와이어명, 컨넥터 번호, main Hole 번호, Connector 부착 위치, Cavity 번호, 슬롯번호, 조인트 번호 ,서브 아셈블리 여부, 특이사항, 차종, 품번
        public List<Management.WireSequenceDATA> BigArrange()
        {
            List<Management.WireSequenceDATA> full = new List<Management.WireSequenceDATA>();
            List<ConnectorAssignment> connIfno = new List<ConnectorAssignment>();
            List<CircuitReference> wireInfo = new List<CircuitReference>();
            List<string> ordergroup = new List<string>();
            List<ConnectorAssignment> existenceConn = new List<ConnectorAssignment>();

            #region

            //CAVITY ID, 같은 번호 여부, CAVITY BACK/FRONT, CAVITY SIZE, CAVITY COLOR, Sealing Plug 컬러/번호, 와이어 시일 번호, 특이사항
            List<IFigure> connnFigure = new List<IFigure>();
            List<IFigure> cavFigure = new List<IFigure>();
            List<IFigure> jointFigure = new List<IFigure>();
            List<IFigure> allCavityFigure = new List<IFigure>();

            #endregion
            #region DB작업
            IList<ConnectorAssignment> connectorModels;
            IList<CavityAssignment> AllCavityAssignment;        //CAVITY ID, 같은 번호 여부, CAVITY BACK/FRONT, CAVITY SIZE, CAVITY COLOR, Sealing Plug 컬러/번호, 와이어 시일 번호, 특이사항
            IList<StripSplitJointAssignment> Alljoint;
            IList<ContactPoint> contactPointModels;
            IList<SlotAssignment> Allslot;
            #endregion

            // Figures decide which connectors are considered. A connector with no figure in the
            // container never enters connIfno, even when the document holds it.
            IEnumerable<IFigure> figures = m_currDesign.Presentor.FigureContainer.AllFigures;

            // connIfno holds connectors that have a figure, are not removed and have a group
            // number. wireInfo holds circuits from the document that are not removed and have a
            // group number.
            connIfno = getCAinfo(figures);      
            wireInfo = getWAinfo();          

            connnFigure = getConnnfig(figures);
            cavFigure = getcavityFig(figures);      
            jointFigure = getJointFig(figures);

            // These model lists come unfiltered from the document. The removed-id filters apply
            // only to connIfno and wireInfo, so the earth-set counts below include every document
            // connector in a set.
            connectorModels = m_currDesign.Document.PartAssignments.GetItems<ConnectorAssignment>();
            AllCavityAssignment = m_currDesign.Document.Connectivities.GetItems<CavityAssignment>();        //CAVITY ID, 같은 번호 여부, CAVITY BACK/FRONT, CAVITY SIZE, CAVITY COLOR, Sealing Plug 컬러/번호, 와이어 시일 번호, 특이사항
            Alljoint = m_currDesign.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
            contactPointModels = m_currDesign.Document.Connectivities.GetItems<ContactPoint>();
            Allslot = m_currDesign.Document.Connectivities.GetItems<SlotAssignment>();

            // Any splash form that is already open is closed first, then the loading panel is
            // shown and given its description. Default is used right after ShowForm, so this
            // relies on ShowForm having created the form.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(WiringSystem.Presentor.Gui.LoadingPanelForm), true, true);
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("System Operation...");

            #region 데이터를 멀티플게시업으로 변경
            // Collects the distinct two-character group prefixes of the gathered connectors; for
            // example, GroupNo values "0312", "0305" and "0101" give "03" and "01". Only
            // connectors feed this list, so circuits whose prefix has no gathered connector form
            // no group and get no row.
            foreach (ConnectorAssignment CA in connIfno)
            {
                if (CA.GroupNo != "")
                {
                    var selectGr = ordergroup.Where(gn => gn == CA.GroupNo.Substring(0, 2)).ToList();
                    if (selectGr.Count() == 0)
                    {
                        ordergroup.Add(CA.GroupNo.Substring(0, 2));
                    }
                }
            }
            // Comparegroup sorts numerically, so "10" comes after "09". This order sets the row
            // order and decides which groups count as earlier when rows are compared later.
            ordergroup.Sort(Comparegroup);

            // Maps each earth-set key to the group in which its multi-earth note is written. The
            // key is a connector name without its last '_' segment; "EARTH_A_1" and "EARTH_A_2"
            // share "EARTH_A", and a bare "EARTH" gets the empty key.
            Dictionary<string, string> ConSameString = new Dictionary<string, string>();
            foreach (ConnectorAssignment CA in connectorModels)
            {
                // Only names whose first '_' segment is exactly "EARTH" take part; "EARTHX_1" and
                // "GND_EARTH_1" do not.
                var conStringList = CA.Name.Split('_');
                if (conStringList.First() == "EARTH")
                {
                    // Rebuilds the name from every segment except the last. i counts the segments
                    // joined so far, and when it reaches Count - 1 the current segment is the last
                    // one and is skipped; "EARTH_A_1" yields "EARTH_A".
                    int i = 0;
                    string conSameString = "";
                    foreach (string s in conStringList)
                    {
                        if (i == conStringList.Count() - 1)
                        {

                        }
                        else
                        {
                            if (conSameString == "")
                            {
                                conSameString = s;
                                i++;
                            }
                            else
                            {
                                conSameString = conSameString + "_" + s;
                                i++;
                            }
                        }
                    }

                    // A connector counts as part of the set only when its own key, the name
                    // without its last '_' segment, equals this key.
                    var conContain = connectorModels.Where(cn => SameEarthSet(cn.Name, conSameString)).ToList();
                    if (conContain.Count() != 0)
                    {
                        // Only the first connector met in a set registers its key, because
                        // Dictionary.Add would throw on a second Add of the same key.
                        var CSS = ConSameString.Where(eca => eca.Key.ToString() == conSameString).ToList();
                        if (CSS.Count() == 0)
                        {
                            // The value is the prefix of the set's greatest GroupNo by string
                            // order. Example: EARTH_A_1 in "0205" and EARTH_A_2 in "0410" sort as
                            // "0410", "0205", giving "04". Only the first element is projected, so
                            // that greatest GroupNo needs at least two characters.
                            var concstr = conContain.OrderByDescending(m => m.GroupNo).Select(m=> m.GroupNo.Substring(0,2));
                            ConSameString.Add(conSameString, concstr.First());
                        }
                    }
                }

            }


            // Per group prefix, FirstItem holds the group's connectors and SecondItem its
            // circuits.
            var ConCavityByGroup = new Dictionary<string, Lemonade.Pair<List<ConnectorAssignment>, List<CircuitReference>>>();
            // Per group prefix, FirstItem holds connectors from numerically smaller prefixes and
            // SecondItem those from numerically larger ones. The group's own connectors are in
            // neither list.
            var LowHighGrConnector = new Dictionary<string, Lemonade.Pair<List<ConnectorAssignment>, List<ConnectorAssignment>>>();

            ordergroup.Sort(Comparegroup);

            List<ConnectorAssignment> selectConnsingle = new List<ConnectorAssignment>();
            List<ConnectorAssignment> selectHighConn = new List<ConnectorAssignment>();
            List<ConnectorAssignment> selectLowConn = new List<ConnectorAssignment>();

            List<CircuitReference> selectWire = new List<CircuitReference>();
            #region Group 번호별 Conn. Wire 정보 리스트 만든후 ConCavityByGroup에 넣음.
            // The stopwatch is stopped and later started again rather than restarted, so each
            // printed elapsed time is cumulative from this point.
            var wftime = System.Diagnostics.Stopwatch.StartNew();
            foreach (var Group in ordergroup) //Group별로 연결
            {
                // The connector list is split three ways for each group: same prefix, smaller
                // prefix (selectHighConn) and larger prefix (selectLowConn). For group "03", a
                // connector in "0101" goes to selectHighConn and one in "0520" goes to
                // selectLowConn.
                selectConnsingle = connIfno.Where(conn => conn.GroupNo.Substring(0, 2).Equals(Group)).ToList();
                selectWire = wireInfo.Where(circuit => circuit.GroupNo.Substring(0, 2).Equals(Group)).ToList();

                selectHighConn = connIfno.Where(conn => Convert.ToDouble(conn.GroupNo.Substring(0, 2)) < Convert.ToDouble(Group)).ToList();
                selectLowConn = connIfno.Where(conn => Convert.ToDouble(conn.GroupNo.Substring(0, 2)) > Convert.ToDouble(Group)).ToList();

                // Add throws on a duplicate key. ordergroup holds each prefix once, so each group
                // is added once.
                ConCavityByGroup.Add(Group, new Lemonade.Pair<List<ConnectorAssignment>, List<CircuitReference>>(selectConnsingle, selectWire));
                LowHighGrConnector.Add(Group, new Lemonade.Pair<List<ConnectorAssignment>, List<ConnectorAssignment>>(selectHighConn, selectLowConn));
            }
            wftime.Stop();
            System.Console.WriteLine("Hana Time......1 : " + wftime.Elapsed);

            #endregion

            // Figures are looked up by id on two layers. Circuit, cavity and slot-cavity figures
            // come from the annotation layer, and connector and joint figures come from the others
            // layer.
            wftime.Start();
            ZenbeNex.ILayer annoLayer = AppHelper.GetLayer(m_currDesign, HarnessLayerType.Annotation);
            ZenbeNex.ILayer others = AppHelper.GetLayer(m_currDesign, HarnessLayerType.Others);

            // Builds one entry per group in ConCavityByGroup key order, filled above in ascending
            // order. Under each group it builds one record for each pair of a contact point and
            // one of its circuit ids whose circuit is in the group, so a circuit on two contact
            // points yields two records. FullData is materialized, but properties built with
            // Where, Select or query syntax stay deferred and rerun their FindHelper calls each
            // time they are enumerated.
            var GroupByConAndCavity =
                     (from m in ConCavityByGroup.Keys
                     select new
                     {
                         // ExistConn is null when the circuit has no connector. Otherwise it holds
                         // the group's own connectors with that connector's Id, and it is empty
                         // when the connector is fitted in another group. LowGroupExistConn and
                         // HighGroupExistConn read the connector's Id, so they are enumerated
                         // below only after Connector is known to be non-null.
                         GroupNo = m,// Group Numbe : visible variable
                         FullData = (from contactPoint in contactPointModels
                                    from cirId in contactPoint.CircuitReferencesID
                                    where ConCavityByGroup[m].SecondItem.Contains(m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId))
                                    select new
                                    {
                                        //고유 : Circuit Assignment ID
                                        CircuitModel = m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId),
                                        //고유 : Circuit Figure ID 
                                        CircuitFigure = annoLayer.FindFigure(cirId),
                                        //고유 : Connector Assignment ID
                                        Connector = FindHelper.GetConnectorModelByCircuitModel(m_currDesign, m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId)),
                                        ExistConn = FindHelper.GetConnectorModelByCircuitModel(m_currDesign, m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId)) != null ? ConCavityByGroup[m].FirstItem.Where(c => c.Id.Equals(FindHelper.GetConnectorModelByCircuitModel(m_currDesign, m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId)).Id)) : null,
                                        // 고유 : Cavity Assignment ID           
                                        SelectCavityModel = AllCavityAssignment.Where(cavity => cavity.ContactPoint.Equals(contactPoint.Id)),
                                        //고유  : Cavity Assignment ID에 따른 Figure ID
                                        SelectCavityFigure = AllCavityAssignment.Where(cavity => cavity.ContactPoint.Equals(contactPoint.Id)).Select(cavity => annoLayer.FindFigure(cavity.Id)),
                                        //고유  : Slot(Contact) Assignment ID 에 따른 Figure ID
                                        AllCavityFigure = FindHelper.GetConnectorModelByCircuitModel(m_currDesign, m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId)) == null ? null : from slot in FindHelper.GetConnectorModelByCircuitModel(m_currDesign, m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId)).SlotAssignments
                                                          from cavity in m_currDesign.Document.Connectivities.FindItem<SlotAssignment>(slot).CavityAssignments
                                                          select annoLayer.FindFigure(cavity),
                                        Wires = from w in m_revision.WireList
                                                where w.WireName.Equals(m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId).CircuitName)
                                                select w,
                                        LowGroupExistConn = from c in LowHighGrConnector[m].FirstItem
                                                       where c.Id.Equals(FindHelper.GetConnectorModelByCircuitModel(m_currDesign, m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId)).Id)
                                                       select c,
                                        HighGroupExistConn = from c in LowHighGrConnector[m].SecondItem
                                                            where c.Id.Equals(FindHelper.GetConnectorModelByCircuitModel(m_currDesign, m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId)).Id)
                                                            select c
                                    }).ToList()
                     }).ToList();

            wftime.Stop();
            System.Console.WriteLine("Hana Time......2 : " + wftime.Elapsed);

            wftime.Start();
            // Groups run in ascending order, and each group's rows reach full only after all of
            // its records are handled. While a group is being built, full therefore holds exactly
            // the earlier groups.
            foreach (var data in GroupByConAndCavity)
            {
                // Collects the earth-set keys that have already received the multi-earth note
                // within this group.
                List<string> divConn = new List<string>();
                List<WireSequenceDATA> twoDimensionData = new List<WireSequenceDATA>();
                foreach (var fData in data.FullData)
                {
                    WireSequenceDATA wiringData = new WireSequenceDATA();
                    
                    List<WireSequenceDATA> wiringDataList = new List<WireSequenceDATA>();

                    IEnumerable<IFigure> cFigure = fData.SelectCavityFigure;
                    IFigure CircuitFigure = fData.CircuitFigure;
                    // fData.Wires must hold at least one revision wire entry named like the
                    // circuit, because First throws on an empty sequence. The same holds for every
                    // branch below.
                    var GetJointModelList = FindHelper.GetJointModelListByCircuitName(m_currDesign, fData.Wires.First().WireName);
                    // This branch covers a connector fitted in this group. The row carries the
                    // connector figure, the first cavity on the contact point with its figure, and
                    // every cavity figure across the connector's slots.
                    if ( fData.ExistConn != null && fData.ExistConn.Count() != 0 && fData.Connector != null)
                    {
                        //일치하는 Connector Figure ID                           
                        var connFigure = others.FindFigure(fData.ExistConn.First().Id);

                        //그룹별로 모아둔 Data에 보관

                        wiringData.drawconnector = fData.Connector;
                        //일체하는 Connector Assignment ID 만 찾기
                        wiringData.wireAssamble = true;
                        wiringData.joint = null;
                        // SelectCavityModel and cFigure must each yield at least one item, which
                        // requires a cavity assignment on this contact point.
                        wiringData.Cavity = fData.SelectCavityModel.First();
                        wiringData.drawWire = fData.CircuitModel;
                        wiringData.wireList = fData.Wires.First();
                        wiringData.partNumber = m_partNumber;
                        wiringData.groupNumber = data.GroupNo;
                        wiringData.connFig = connFigure;
                        wiringData.cavityFig = cFigure.First<IFigure>();
                        wiringData.jointFig = null;
                        wiringData.circuitFig = CircuitFigure;
                        wiringData.allCavityFigure = fData.AllCavityFigure;
                        // An earth connector gets the multi-earth note only in the group stored
                        // for its set in ConSameString.
                        var conStringList = fData.Connector.Name.Split('_');
                        if (conStringList.First() == "EARTH")
                        {
                            int i = 0;
                            string conSameString = "";
                            foreach (string s in conStringList)
                            {
                                if (i == conStringList.Count() - 1)
                                {

                                }
                                else
                                {
                                    if (conSameString == "")
                                    {
                                        conSameString = s;
                                        i++;
                                    }
                                    else
                                    {
                                        conSameString = conSameString + "_" + s;
                                        i++;
                                    }
                                }
                            }

                            // The indexer throws when the key is absent. Keys were registered for
                            // every document connector whose name starts with EARTH, and the same
                            // key derivation is used here.
                            var mchConn = ConSameString[conSameString];
                            if (mchConn != null)
                            {
                                // Example: with EARTH_A_1 in "0205" and EARTH_A_2 in "0410", the
                                // set maps to "04". In group "04" the first EARTH_A wire gets
                                // "(2EA)", and the wires of group "02" get no note.
                                if (data.GroupNo == mchConn)
                                {
                                    var conContain = connectorModels.Where(cn => SameEarthSet(cn.Name, conSameString)).ToList();
                                    // divConn is reset for each group, so within a group only the
                                    // first wire of each earth set gets the "(n EA)" note. The
                                    // count n is the number of connectors in the earth set.
                                    if (divConn.Count() != 0)
                                    {
                                        if (!divConn.Contains(conSameString))
                                        {
                                            divConn.Add(conSameString);
                                            wiringData.EARTHAssembel = "멀티 EARTH체결(" + conContain.Count().ToString() + "EA)";
                                        }
                                    }
                                    else
                                    {
                                        divConn.Add(conSameString);
                                        wiringData.EARTHAssembel = "멀티 EARTH체결(" + conContain.Count().ToString() + "EA)";
                                    }

                                }
                            }
                        }

                        #region full 리스트에 beforDAta 작업



                        // Looks back over earlier groups for rows that used this same connector
                        // without a connector figure. Those are rows written while the connector
                        // belonged to another group.
                        if (full.Count() != 0)
                        {
                            // Example: a wire in group "02" ending at a connector fitted in "04"
                            // was written in "02" with connFig null. When "04" builds its rows for
                            // that connector, the earlier row is found here. drawconnector is
                            // tested for null first because joint rows leave it null.
                            wiringDataList = full.Where(bdata =>
                                            Convert.ToDouble(bdata.groupNumber) < Convert.ToDouble(data.GroupNo)
                                            && bdata.connFig == null
                                            && bdata.drawconnector != null
                                            && bdata.drawconnector.Id == fData.Connector.Id).ToList();
                        }

                        // beforDAta is keyed by cavity figure, and each key holds every earlier
                        // row whose cavity figure has the same UniqueName. Earlier rows in
                        // cavities X, X and Y give two keys: X with two rows and Y with one. The
                        // ContainsKey test keeps a figure from being added twice.
                        if (wiringDataList.Count >= 1)
                        {
                            foreach (var wfig in wiringDataList)
                            {
                                if (wfig != null)
                                {
                                    if (!wiringData.beforDAta.ContainsKey(wfig.cavityFig))
                                    {
                                        var sSelect = wiringDataList.Where(bdata => bdata.cavityFig.UniqueName == wfig.cavityFig.UniqueName).ToList();
                                        wiringData.beforDAta.Add(wfig.cavityFig, sSelect);
                                    }
                                }

                            }
                        }

                        #endregion

                        twoDimensionData.Add(wiringData);


                        #region group에 해당하고 커넥터가 없이 Cavity만 연결된 경우
                    }
                    else if (fData.ExistConn != null && fData.ExistConn.Count() == 0 && fData.Connector != null)
                    {
                        //LowExistConn && HighExistConn 에 만족하는 컨넥터가 있을 경우
                        if (fData.LowGroupExistConn.Count() != 0)
                        {
                            // This branch covers a connector fitted in a numerically smaller
                            // group. The wire is written with wireAssamble false and no connector
                            // figure, and beforDAta and allCavityFigure are cleared. This test
                            // runs before the next one, so a connector found in both smaller and
                            // larger groups takes this branch.
                            wiringData.drawconnector = fData.Connector;
                            wiringData.wireAssamble = false;
                            wiringData.joint = null;
                            wiringData.Cavity = fData.SelectCavityModel.First();
                            wiringData.drawWire = fData.CircuitModel;
                            wiringData.wireList = fData.Wires.First();
                            wiringData.partNumber = m_partNumber;
                            wiringData.groupNumber = data.GroupNo;
                            wiringData.connFig = null;
                            wiringData.cavityFig = cFigure.First<IFigure>();
                            wiringData.jointFig = null;
                            wiringData.circuitFig = CircuitFigure;
                            wiringData.beforDAta = null;
                            wiringData.allCavityFigure = null;
                            wiringData.EARTHAssembel = "";
                            twoDimensionData.Add(wiringData);
                        }
                        else if (fData.HighGroupExistConn.Count() != 0)
                        {
                            // This branch covers a connector fitted in a numerically larger group.
                            // The wire is written with wireAssamble true and no connector figure,
                            // and a later group collects these rows into its beforDAta. Unlike the
                            // previous case, beforDAta is left as created.
                            wiringData.drawconnector = fData.Connector;
                            wiringData.wireAssamble = true;
                            wiringData.joint = null;
                            wiringData.Cavity = fData.SelectCavityModel.First();
                            wiringData.drawWire = fData.CircuitModel;
                            wiringData.wireList = fData.Wires.First();
                            wiringData.partNumber = m_partNumber;
                            wiringData.groupNumber = data.GroupNo;
                            wiringData.connFig = null;
                            wiringData.cavityFig = cFigure.First<IFigure>();
                            wiringData.jointFig = null;
                            wiringData.circuitFig = CircuitFigure;
                            wiringData.allCavityFigure = null;
                            wiringData.EARTHAssembel = "";
                            twoDimensionData.Add(wiringData);
                        }

                        else if (fData.ExistConn.Count() == 0 && fData.Connector.ConnectorNumber == null)
                        {
                            // Reached when the connector is in no gathered group and its
                            // ConnectorNumber is null; the row is then written against the
                            // circuit's joint. The joint list, found by wire name, must not be
                            // empty: its first joint supplies the row's joint and the joint figure
                            // from the others layer. A connector in no group with a
                            // ConnectorNumber, or a circuit with no connector, adds no row.
                            var j = FindHelper.GetJointModelListByCircuitName(m_currDesign, fData.Wires.First().WireName);
                            var jFigure = others.FindFigure(j.First().Id);

                            wiringData.drawconnector = null;
                            wiringData.wireAssamble = true;
                            wiringData.joint = null;
                            wiringData.Cavity = null;
                            wiringData.drawWire = fData.CircuitModel;
                            wiringData.wireList = fData.Wires.First();
                            wiringData.partNumber = m_partNumber;
                            wiringData.groupNumber = data.GroupNo;
                            wiringData.connFig = null;
                            wiringData.cavityFig = null;


                            // jointFig keeps its created value when the others layer has no figure
                            // for the joint.
                            if (jFigure != null)
                            {
                                wiringData.jointFig = jFigure;
                            }
                            // This takes the figure of this wire, which is fData.CircuitFigure.
                            wiringData.circuitFig = CircuitFigure;
                            wiringData.joint = j.First();
                            wiringData.allCavityFigure = null;
                            wiringData.EARTHAssembel = "";
                            twoDimensionData.Add(wiringData);
                        }
                    }
                    #endregion

                }

                full.AddRange(twoDimensionData);
            }
            wftime.Stop();
            System.Console.WriteLine("Hana Time......3 : " + wftime.Elapsed);

            // The wait form gets its final description and is closed before the rows are returned.
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("완료");
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            return full;
            #endregion
        }
        #endregion

        /// <summary>
        /// Follows the same flow as BigArrange, but groups are whole GroupNo values, so "0312" and
        /// "0305" are separate groups. Two passes write into one list: the contact-point pass, then
        /// a circuit-driven pass over ordergroup that resolves models and category-filtered figures
        /// per circuit. Because both passes append to full, the second pass sees the first pass's
        /// rows when it looks back at earlier groups. Every GroupNo must parse as a number for the
        /// sort and the comparisons.
        /// </summary>
        public List<Management.WireSequenceDATA> miniArrange()
        {
            List<Management.WireSequenceDATA> full = new List<Management.WireSequenceDATA>();

            //MSG CONN
            List<ConnectorAssignment> connIfno = new List<ConnectorAssignment>();
            List<CircuitReference> wireInfo = new List<CircuitReference>();
            List<string> ordergroup = new List<string>();
            List<ConnectorAssignment> existenceConn = new List<ConnectorAssignment>();

            //CAVITY ID, 같은 번호 여부, CAVITY BACK/FRONT, CAVITY SIZE, CAVITY COLOR, Sealing Plug 컬러/번호, 와이어 시일 번호, 특이사항
            List<IFigure> connnfig = new List<IFigure>();
            List<IFigure> cavityFig = new List<IFigure>();
            List<IFigure> jointFig = new List<IFigure>();
            List<IFigure> allCavityFigure = new List<IFigure>();
            List<IFigure> circuitFieg = new List<IFigure>();

            IList<ConnectorAssignment> connectorModels;
            IList<CavityAssignment> AllCavityAssignment;        //CAVITY ID, 같은 번호 여부, CAVITY BACK/FRONT, CAVITY SIZE, CAVITY COLOR, Sealing Plug 컬러/번호, 와이어 시일 번호, 특이사항
            IList<StripSplitJointAssignment> Alljoint;
            IList<ContactPoint> contactPointModels;
            IList<SlotAssignment> Allslot;

            IEnumerable<IFigure> figures = m_currDesign.Presentor.FigureContainer.AllFigures;

            connIfno = getCAinfo(figures);      
            wireInfo = getWAinfo();            
            // Besides the model lists, this method keeps figures split by Category. The
            // circuit-driven pass matches them by UniqueName against model ids.
            connnfig = getConnnfig(figures);
            cavityFig = getcavityFig(figures);      
            jointFig = getJointFig(figures);
            circuitFieg = getCircuitFig(figures);

            connectorModels = m_currDesign.Document.PartAssignments.GetItems<ConnectorAssignment>();
            AllCavityAssignment = m_currDesign.Document.Connectivities.GetItems<CavityAssignment>();        //CAVITY ID, 같은 번호 여부, CAVITY BACK/FRONT, CAVITY SIZE, CAVITY COLOR, Sealing Plug 컬러/번호, 와이어 시일 번호, 특이사항
            Alljoint = m_currDesign.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
            contactPointModels = m_currDesign.Document.Connectivities.GetItems<ContactPoint>();
            Allslot = m_currDesign.Document.Connectivities.GetItems<SlotAssignment>();

            #region 데이터를 멀티플게시업으로 변경
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(WiringSystem.Presentor.Gui.LoadingPanelForm), true, true);
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("System Operation...");

            // Collects the distinct whole GroupNo values of the gathered connectors and sorts them
            // numerically; Comparegroup reads "0312" as 312.
            foreach (ConnectorAssignment CA in connIfno)
            {
                if (CA.GroupNo != "")
                {
                    var selectGr = ordergroup.Where(gn => gn == CA.GroupNo).ToList();
                    if (selectGr.Count() == 0)
                    {
                        ordergroup.Add(CA.GroupNo);
                    }
                }
            }
            ordergroup.Sort(Comparegroup);

            // Builds the same earth-set map as BigArrange, except the value is the whole greatest
            // GroupNo by string order, such as "0410" rather than "04". The later comparisons with
            // the group therefore use whole group numbers.
            Dictionary<string, string> ConSameString = new Dictionary<string, string>();
            foreach (ConnectorAssignment CA in connectorModels)
            {
                var conStringList = CA.Name.Split('_');
                if (conStringList.First() == "EARTH")
                {
                    int i = 0;
                    string conSameString = "";
                    foreach (string s in conStringList)
                    {
                        if (i == conStringList.Count() - 1)
                        {

                        }
                        else
                        {
                            if (conSameString == "")
                            {
                                conSameString = s;
                                i++;
                            }
                            else
                            {
                                conSameString = conSameString + "_" + s;
                                i++;
                            }
                        }
                    }

                    var conContain = connectorModels.Where(cn => SameEarthSet(cn.Name, conSameString)).ToList();
                    if (conContain.Count() != 0)
                    {
                        var CSS = ConSameString.Where(eca => eca.Key.ToString() == conSameString).ToList();
                        if (CSS.Count() == 0)
                        {
                            var concstr = conContain.OrderByDescending(m => m.GroupNo);
                            ConSameString.Add(conSameString, concstr.First().GroupNo);
                        }
                    }
                }

            }

            var ConCavityByGroup = new Dictionary<string, Lemonade.Pair<List<ConnectorAssignment>, List<CircuitReference>>>();
            var LowHighGrConnector = new Dictionary<string, Lemonade.Pair<List<ConnectorAssignment>, List<ConnectorAssignment>>>();
        
            ordergroup.Sort(Comparegroup);

            List<ConnectorAssignment> selectConnsingle = new List<ConnectorAssignment>();
            List<ConnectorAssignment> selectHighConn = new List<ConnectorAssignment>();
            List<ConnectorAssignment> selectLowConn = new List<ConnectorAssignment>();

            List<CircuitReference> selectWire = new List<CircuitReference>();
            #region Group 번호별 Conn. Wire 정보 리스트 만든후 ConCavityByGroup에 넣음.
            var wftime = System.Diagnostics.Stopwatch.StartNew();
            foreach (var Group in ordergroup) //Group별로 연결
            {
                // Group is a whole GroupNo here, while each connector and circuit is matched by
                // its first two characters. A record falls in a group only when those two
                // characters equal the whole group value. The smaller/larger split likewise
                // compares a two-character prefix, as a number, with the whole group number.
                selectConnsingle = connIfno.Where(conn => conn.GroupNo.Substring(0, 2).Equals(Group)).ToList();
                selectWire = wireInfo.Where(wire => wire.GroupNo.Substring(0, 2).Equals(Group)).ToList();

                selectHighConn = connIfno.Where(con => Convert.ToDouble(con.GroupNo.Substring(0, 2)) < Convert.ToDouble(Group)).ToList();
                selectLowConn = connIfno.Where(con => Convert.ToDouble(con.GroupNo.Substring(0, 2)) > Convert.ToDouble(Group)).ToList();

                ConCavityByGroup.Add(Group, new Lemonade.Pair<List<ConnectorAssignment>, List<CircuitReference>>(selectConnsingle, selectWire));
                LowHighGrConnector.Add(Group, new Lemonade.Pair<List<ConnectorAssignment>, List<ConnectorAssignment>>(selectHighConn, selectLowConn));
            }
            wftime.Stop();
            System.Console.WriteLine("Hana Time......1 : " + wftime.Elapsed);

            #endregion
            wftime.Start();
            ZenbeNex.ILayer annoLayer = AppHelper.GetLayer(m_currDesign, HarnessLayerType.Annotation);
            ZenbeNex.ILayer others = AppHelper.GetLayer(m_currDesign, HarnessLayerType.Others);

            // Builds the same per-group records as BigArrange, with Joints added: the joint models
            // found by the circuit's name. AllCavityFigure is not built here; rows take the
            // contact point's own cavity figures instead.
            var GroupByConAndCavity =
                     (from m in ConCavityByGroup.Keys
                     select new
                     {
                         GroupNo = m,// Group Numbe : visible variable
                         FullData = (from contactPoint in contactPointModels
                                    from cirId in contactPoint.CircuitReferencesID
                                    where ConCavityByGroup[m].SecondItem.Contains(m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId))
                                    select new
                                    {
                                        //고유 : Circuit Assignment ID
                                        CircuitModel = m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId),
                                        //고유 : Circuit Figure ID 
                                        CircuitFigure = annoLayer.FindFigure(cirId),
                                        //고유 : Connector Assignment ID
                                        Connector = FindHelper.GetConnectorModelByCircuitModel(m_currDesign, m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId)),
                                        ExistConn = FindHelper.GetConnectorModelByCircuitModel(m_currDesign, m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId)) != null ? ConCavityByGroup[m].FirstItem.Where(c => c.Id.Equals(FindHelper.GetConnectorModelByCircuitModel(m_currDesign, m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId)).Id)) : null,                
                                        // 고유 : Cavity Assignment ID               
                                        SelectCavityModel = AllCavityAssignment.Where(cavity => cavity.ContactPoint.Equals(contactPoint.Id)),
                                        //고유  : Cavity Assignment ID에 따른 Figure ID
                                        SelectCavityFigure = AllCavityAssignment.Where(cavity => cavity.ContactPoint.Equals(contactPoint.Id)).Select(cavity => annoLayer.FindFigure(cavity.Id)),
                                        //고유 : Joint BundleID -> Joint Figure ID
                                        Joints = FindHelper.GetJointModelListByCircuitName(m_currDesign, m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId).CircuitName),

                                        Wires = from w in m_revision.WireList
                                                where w.WireName.Equals(m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId).CircuitName)
                                                select w,
                                        LowGroupExistConn = from c in LowHighGrConnector[m].FirstItem
                                                        where c.Id.Equals(FindHelper.GetConnectorModelByCircuitModel(m_currDesign, m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId)).Id)
                                                        select c,
                                        HighGroupExistConn = from c in LowHighGrConnector[m].SecondItem
                                                            where c.Id.Equals(FindHelper.GetConnectorModelByCircuitModel(m_currDesign, m_currDesign.Document.Connectivities.FindItem<CircuitReference>(cirId)).Id)
                                                            select c
                                    }).ToList()
                     }).ToList();
            wftime.Stop();
            System.Console.WriteLine("Hana Time......2 : " + wftime.Elapsed);

            wftime.Start();
            // There is no divConn here, so every row of an earth connector in its set's group gets
            // the multi-earth note, not only the first.
            foreach (var data in GroupByConAndCavity)
            {
                List<WireSequenceDATA> twoDimensionData = new List<WireSequenceDATA>(); //cavityNum제외한 wire Seguence Data
                foreach (var fData in data.FullData)
                {
                    WireSequenceDATA wDC = new WireSequenceDATA(); //wire Seguence Data
                    List<WireSequenceDATA> wfcList = new List<WireSequenceDATA>();
                    IEnumerable<IFigure> cFigure = fData.SelectCavityFigure;
                    IFigure CircuitFigure = fData.CircuitFigure;
                    if (fData.ExistConn != null && fData.ExistConn.Count() != 0 && fData.Connector != null)
                    {
                        //일치하는 Connector Figure ID                           
                        var connFigure = others.FindFigure(fData.ExistConn.First().Id);

                        wDC.drawconnector = fData.Connector;
                        //일체하는 Connector Assignment ID 만 찾기
                        wDC.wireAssamble = true;
                        wDC.joint = null;
                        wDC.Cavity = fData.SelectCavityModel.First();
                        wDC.drawWire = fData.CircuitModel;
                        wDC.wireList = fData.Wires.First();
                        wDC.partNumber = m_partNumber;
                        wDC.groupNumber = data.GroupNo;
                        wDC.connFig = connFigure;
                        wDC.cavityFig = cFigure.First<IFigure>();
                        wDC.jointFig = null;
                        wDC.circuitFig = CircuitFigure;
                        // allCavityFigure holds only the cavity figures of this contact point, not
                        // those of every slot of the connector.
                        wDC.allCavityFigure = fData.SelectCavityFigure;
                        var conStringList = fData.Connector.Name.Split('_');
                        if (conStringList.First() == "EARTH") 
                        {
                            int i = 0;
                            string conSameString = "";
                            foreach (string s in conStringList)
                            {
                                if (i == conStringList.Count() - 1)
                                {

                                }
                                else
                                {
                                    if (conSameString == "")
                                    {
                                        conSameString = s;
                                        i++;
                                    }
                                    else
                                    {
                                        conSameString = conSameString + "_" + s;
                                        i++;
                                    }
                                }
                            }

                            // Throws if the key is absent. The stored value is a whole GroupNo and
                            // is compared with the whole group number in data.GroupNo.
                            var mchConn = ConSameString[conSameString];
                            if (mchConn != null)
                            {
                                if (data.GroupNo == mchConn)
                                {
                                    var conContain = connectorModels.Where(cn => SameEarthSet(cn.Name, conSameString)).ToList();
                                    wDC.EARTHAssembel = "멀티 EARTH체결(" + conContain.Count().ToString() + "EA)";
                                }
                            }
                        }
                        #region full 리스트에 beforDAta 작업
                        
                        if (full.Count() != 0)
                        {
                            // Same look-back as in BigArrange: rows from numerically earlier
                            // groups that have no connector figure and use this connector.
                            wfcList = full.Where(bdata =>
                                            Convert.ToDouble(bdata.groupNumber) < Convert.ToDouble(data.GroupNo)
                                            && bdata.connFig == null
                                            && bdata.drawconnector.Id == fData.Connector.Id).ToList();
                        }

                        if (wfcList.Count >= 1)
                        {
                            foreach (var wfig in wfcList)
                            {
                                if (wfig != null)
                                {
                                    if (!wDC.beforDAta.ContainsKey(wfig.cavityFig))
                                    {
                                        var sSelect = wfcList.Where(bdata => bdata.cavityFig.UniqueName == wfig.cavityFig.UniqueName).ToList();
                                        wDC.beforDAta.Add(wfig.cavityFig, sSelect);
                                    }
                                }

                            }
                        }

                        #endregion

                        twoDimensionData.Add(wDC);


                        #region group에 해당하고 커넥터가 없이 Cavity만 연결된 경우
                    }
                    else if (fData.ExistConn != null && fData.ExistConn.Count() == 0 && fData.Connector != null)
                    {
                        //LowExistConn && HighExistConn 에 만족하는 컨넥터가 있을 경우
                        if (fData.LowGroupExistConn.Count() != 0)
                        {
                            // This branch covers a connector in a numerically smaller group. The
                            // row has the same shape as the matching case in BigArrange, with
                            // wireAssamble false and beforDAta cleared.
                            wDC.drawconnector = fData.Connector;
                            wDC.wireAssamble = false;
                            wDC.joint = null;
                            wDC.Cavity = fData.SelectCavityModel.First();
                            wDC.drawWire = fData.CircuitModel;
                            wDC.wireList = fData.Wires.First();
                            wDC.partNumber = m_partNumber;
                            wDC.groupNumber = data.GroupNo;
                            wDC.connFig = null;
                            wDC.cavityFig = cFigure.First<IFigure>();
                            wDC.jointFig = null;
                            wDC.circuitFig = CircuitFigure;
                            wDC.beforDAta = null;
                            wDC.allCavityFigure = null;
                            wDC.EARTHAssembel = "";
                            twoDimensionData.Add(wDC);
                        }
                        else if (fData.HighGroupExistConn.Count() != 0)
                        {
                            // This branch covers a connector in a numerically larger group. The
                            // row has wireAssamble true and no connector figure, so a later group
                            // can collect it into beforDAta.
                            wDC.drawconnector = fData.Connector;
                            wDC.wireAssamble = true;
                            wDC.joint = null;
                            wDC.Cavity = fData.SelectCavityModel.First();
                            wDC.drawWire = fData.CircuitModel;
                            wDC.wireList = fData.Wires.First();
                            wDC.partNumber = m_partNumber;
                            wDC.groupNumber = data.GroupNo;
                            wDC.connFig = null;
                            wDC.cavityFig = cFigure.First<IFigure>();
                            wDC.jointFig = null;
                            wDC.circuitFig = CircuitFigure;
                            wDC.allCavityFigure = null;
                            wDC.EARTHAssembel = "";
                            twoDimensionData.Add(wDC);
                        }

                        else if (fData.ExistConn.Count() == 0 && fData.Connector == null && fData.Joints != null)
                        {
                            var jFigure = others.FindFigure(fData.Joints.First().Id);

                            wDC.drawconnector = null;
                            wDC.wireAssamble = true;
                            wDC.joint = null;
                            wDC.Cavity = null;
                            wDC.drawWire = fData.CircuitModel;
                            wDC.wireList = fData.Wires.First();
                            wDC.partNumber = m_partNumber;
                            wDC.groupNumber = data.GroupNo;
                            wDC.connFig = null;
                            wDC.cavityFig = null;


                            if (jFigure != null)
                            {
                                wDC.jointFig = jFigure;
                            }
                            wDC.circuitFig = circuitFieg.First<IFigure>();
                            wDC.joint = fData.Joints.First();
                            wDC.allCavityFigure = null;
                            wDC.EARTHAssembel = "";
                            twoDimensionData.Add(wDC);
                        }
                    }
                    #endregion

                }

                full.AddRange(twoDimensionData);
            }
            wftime.Stop();
            System.Console.WriteLine("Hana Time......3 : " + wftime.Elapsed);

            // Repeats the earth-set registration, matching with a substring Contains and
            // two-character prefixes. The CSS check skips keys that are already present, so
            // entries added by the loop above keep their whole-GroupNo values.
            foreach (ConnectorAssignment CA in connectorModels)
            {
                var conStringList = CA.Name.Split('_');
                if (conStringList.First() == "EARTH")
                {
                    int i = 0;
                    string conSameString = "";
                    foreach (string s in conStringList)
                    {
                        if (i == conStringList.Count() - 1)
                        {

                        }
                        else
                        {
                            if (conSameString == "")
                            {
                                conSameString = s;
                                i++;
                            }
                            else
                            {
                                conSameString = conSameString + "_" + s;
                                i++;
                            }
                        }
                    }

                    var conContain = connectorModels.Where(cn => cn.Name.Contains(conSameString)).ToList();
                    if (conContain.Count() != 0)
                    {
                        var CSS = ConSameString.Where(eca => eca.Key.ToString() == conSameString).ToList();
                        if (CSS.Count() == 0)
                        {
                            var concstr = conContain.OrderByDescending(m => m.GroupNo.Substring(0, 2));
                            ConSameString.Add(conSameString, concstr.First().GroupNo.Substring(0, 2));
                        }
                    }
                }
            }

            //Group별 Circuit 기준으로 wire Seguence Data 추가
            foreach (var Group in ordergroup)
            {
                // Circuit-driven pass: for each whole group number, the circuits whose GroupNo
                // equals it exactly are turned into rows one at a time. Connector, cavities and
                // figures are resolved from the model lists and figure lists rather than from
                // per-contact-point records. Groups run in ascending order, and rows are appended
                // after each group.
                var groupConn = connIfno.Where(conn => conn.GroupNo == Group).ToList();
                var groupWire = wireInfo.Where(wire => wire.GroupNo == Group).ToList();
                List<WireSequenceDATA> twoDimensionData = new List<WireSequenceDATA>();
                foreach (CircuitReference cir in groupWire)
                {
                    // existenceConn is reset for each circuit so a connector match from the
                    // previous circuit does not carry over.
                    existenceConn = new List<ConnectorAssignment>();
                    // Connector may be null. The slot and existence lookups below are skipped for
                    // such a circuit, which can only produce a joint row.
                    ConnectorAssignment Connector = FindHelper.GetConnectorModelByCircuitModel(m_currDesign, cir);
                    IList<ContactPoint> cirContectPoint = (from cp in contactPointModels
                                                           from cirID in cp.CircuitReferencesID
                                                           where cirID == cir.Id
                                                           select cp).ToList();
                    // The circuit must lie on at least one contact point, since First throws
                    // otherwise. Only cavities of the first such contact point are used.
                    IList<CavityAssignment> selectCavity = AllCavityAssignment.Where(cav => cav.ContactPoint == cirContectPoint.First().Id).ToList();
                    // A circuit without a connector has no slots here, so the joint case below
                    // can be reached.
                    IList<SlotAssignment> connSlots = Connector == null ? new List<SlotAssignment>() : (from cSlot in Connector.SlotAssignments
                                                       from slot in Allslot
                                                       where slot.Id == cSlot
                                                       select slot).ToList();
                    // Collects every cavity reachable through the connector's slots, resolved by
                    // id and kept only when it is in the document's cavity list. Their figures,
                    // found by UniqueName among all figures, become allCavityFigure of a connector
                    // row.
                    IList<CavityAssignment> AllCavityModels = (from slot in connSlots
                                                               from cavityID in slot.CavityAssignments
                                                               where AllCavityAssignment.Contains(m_currDesign.Document.Connectivities.FindItem<CavityAssignment>(cavityID))
                                                               select m_currDesign.Document.Connectivities.FindItem<CavityAssignment>(cavityID)).ToList();
                    IList<IFigure> slotCavityFigures = (from fig in figures
                                                        from cavity in AllCavityModels
                                                        where fig.UniqueName == cavity.Id
                                                        select fig).ToList();
                    // Joint models for the circuit, found by name. They are used only when the
                    // circuit has no connector.
                    List<StripSplitJointAssignment> jointList = FindHelper.GetJointModelListByCircuitName(m_currDesign, cir.CircuitName);
                    if (Connector != null)
                    {
                        existenceConn = groupConn.Where(conn => Connector.Id == conn.Id).ToList();
                    }
                    // Revision wire entries and circuit figures are matched by exact name and by
                    // id. Each row takes the first of each, so both lists must be non-empty for a
                    // row to be written.
                    IList<Management.WireList> wireLists = m_revision.WireList.Where(wl => wl.WireName == cir.CircuitName).ToList();
                    IList<IFigure> cirFigures = circuitFieg.Where(cc => cc.UniqueName == cir.Id).ToList();

                    // This branch covers a connector fitted in this group. The connector figure is
                    // the first connector-category figure named by the connector Id, and the
                    // cavity figure is the first cavity-category figure named by the first
                    // cavity's Id; if either list is empty, First throws.
                    if (existenceConn.Count() != 0 && Connector != null)
                    {
                        List<WireSequenceDATA> beforList = new List<WireSequenceDATA>();
                        var connFigures = connnfig.Where(co => co.UniqueName == existenceConn.First().Id).ToList();
                        var selectCavityFigures = cavityFig.Where(ca => ca.UniqueName == selectCavity.First().Id).ToList();

                        WireSequenceDATA wDC = new WireSequenceDATA();
                        wDC.drawconnector = Connector;
                        wDC.wireAssamble = true;
                        wDC.joint = null;
                        wDC.Cavity = selectCavity.First();
                        wDC.drawWire = cir;
                        wDC.wireList = wireLists.First();
                        wDC.partNumber = m_partNumber;
                        wDC.groupNumber = Group;
                        wDC.connFig = connFigures.First();
                        wDC.cavityFig = selectCavityFigures.First();
                        wDC.jointFig = null;
                        wDC.circuitFig = cirFigures.First();
                        wDC.allCavityFigure = slotCavityFigures;
                        var conStringList = Connector.Name.Split('_');
                        if (conStringList.First() == "EARTH")
                        {
                            int i = 0;
                            string conSameString = "";
                            foreach (string s in conStringList)
                            {
                                if (i == conStringList.Count() - 1)
                                {

                                }
                                else
                                {
                                    if (conSameString == "")
                                    {
                                        conSameString = s;
                                        i++;
                                    }
                                    else
                                    {
                                        conSameString = conSameString + "_" + s;
                                        i++;
                                    }
                                }
                            }

                            // As in the contact-point pass, the note goes on every row of this
                            // connector when Group equals the set's stored whole GroupNo. The
                            // count covers all document connectors in the set.
                            var mchConn = ConSameString[conSameString];
                            if (mchConn != null)
                            {
                                if (Group == mchConn)
                                {
                                    var conContain = connectorModels.Where(cn => SameEarthSet(cn.Name, conSameString)).ToList();
                                    wDC.EARTHAssembel = "멀티 EARTH체결(" + conContain.Count().ToString() + "EA)";
                                }
                            }
                        }

                        // full holds the contact-point rows of every group plus the circuit-pass
                        // rows of earlier groups. The numeric groupNumber < Group test keeps only
                        // earlier groups. Unlike the first pass, rows are taken whether or not
                        // they have a connector figure.
                        if (full.Count() != 0)
                        {
                            beforList = full.Where(groupdata => Convert.ToDouble(groupdata.groupNumber) < Convert.ToDouble(Group))
                                            .Where(groupdata => groupdata.drawconnector != null && groupdata.drawconnector.Id == Connector.Id).ToList();
                        }

                        if (beforList.Count >= 1)
                        {
                            foreach (var wfig in beforList)
                            {
                                if (wfig != null)
                                {
                                    if (!wDC.beforDAta.ContainsKey(wfig.cavityFig))
                                    {
                                        // Rows that share a cavity are grouped here by the
                                        // figure's DataId rather than its UniqueName.
                                        var sSelect = beforList.Where(bdata => bdata.cavityFig.DataId == wfig.cavityFig.DataId).ToList();
                                        wDC.beforDAta.Add(wfig.cavityFig, sSelect);
                                    }
                                }
                            }
                        }

                        twoDimensionData.Add(wDC);
                    }
                    else if (existenceConn.Count() == 0 && Connector != null)
                    {
                        // The connector exists but is not in this group, so its position is found
                        // by comparing whole group numbers numerically. In group "0305", a
                        // connector in "0201" is a lower-group match and one in "0410" a
                        // higher-group match. If neither is found, the circuit adds no row.
                        var lowGroupConn = connIfno.Where(con => Convert.ToDouble(con.GroupNo) < Convert.ToDouble(Group)).ToList();
                        var highGroupConn = connIfno.Where(con => Convert.ToDouble(con.GroupNo) > Convert.ToDouble(Group)).ToList();
                        var lowGroupExistConn = lowGroupConn.Where(con => con.Id == Connector.Id).ToList();
                        var highGroupExistConn = highGroupConn.Where(con => con.Id == Connector.Id).ToList();
                        var selectCavityFigures = cavityFig.Where(ca => ca.UniqueName == selectCavity.First().Id).ToList();

                        //LowExistConn && HighExistConn 에 만족하는 컨넥터가 있을 경우
                        if (lowGroupExistConn.Count() != 0)
                        {
                            // A lower-group match wins even if the connector also appears in a
                            // higher group. The row has wireAssamble false, no connector figure
                            // and beforDAta cleared.
                            WireSequenceDATA wDC = new WireSequenceDATA();
                            wDC.drawconnector = Connector;
                            wDC.wireAssamble = false;
                            wDC.joint = null;
                            wDC.Cavity = selectCavity.First();
                            wDC.drawWire = cir;
                            wDC.wireList = wireLists.First();
                            wDC.partNumber = m_partNumber;
                            wDC.groupNumber = Group;
                            wDC.connFig = null;
                            wDC.allCavityFigure = null;
                            wDC.cavityFig = selectCavityFigures.First();
                            wDC.jointFig = null;
                            wDC.circuitFig = cirFigures.First();
                            wDC.beforDAta = null;
                            twoDimensionData.Add(wDC);
                        }
                        else if (highGroupExistConn.Count() != 0)
                        {
                            // A higher-group match gives wireAssamble true and no connector
                            // figure. beforDAta and allCavityFigure keep their created values.
                            WireSequenceDATA wDC = new WireSequenceDATA();
                            wDC.drawconnector = Connector;
                            wDC.wireAssamble = true;
                            wDC.joint = null;
                            wDC.Cavity = selectCavity.First();
                            wDC.drawWire = cir;
                            wDC.wireList = wireLists.First();
                            wDC.partNumber = m_partNumber;
                            wDC.groupNumber = Group;
                            wDC.connFig = null;
                            wDC.cavityFig = selectCavityFigures.First();
                            wDC.jointFig = null;
                            wDC.circuitFig = cirFigures.First();
                            twoDimensionData.Add(wDC);
                        }
                    }
                    else if (existenceConn.Count() == 0 && Connector == null && jointList != null)
                    {
                        // Joint row for a circuit without a connector. The first joint supplies
                        // the row's joint, and its figure is looked up among joint-category
                        // figures by UniqueName. jointList must not be empty, since First is
                        // taken.
                        WireSequenceDATA wDC = new WireSequenceDATA();
                        var jFigures = jointFig.Where(jf => jf.UniqueName == jointList.First().Id).ToList();

                        wDC.drawconnector = null;
                        wDC.wireAssamble = true;
                        wDC.joint = null;
                        wDC.Cavity = null;
                        wDC.drawWire = cir;
                        wDC.wireList = wireLists.First();
                        wDC.partNumber = m_partNumber;
                        wDC.groupNumber = Group;
                        wDC.connFig = null;
                        wDC.cavityFig = null;

                        // jointFig stays at its created value when no joint figure carries the
                        // joint's Id.
                        if (jFigures.Count() != 0)
                        {
                            wDC.jointFig = jFigures.First();
                        }
                        wDC.circuitFig = cirFigures.First();
                        wDC.joint = jointList.First();
                        wDC.allCavityFigure = null;
                        twoDimensionData.Add(wDC);
                    }
                }

                full.AddRange(twoDimensionData);
            }

            // The final wait-form description is set, and the form closed, only after both passes.
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("완료");
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            return full;
            #endregion
        }

        /// <summary>
        /// Maps each figure to a connector through its UniqueName. A connector is kept when the
        /// lookup yields one, its id is not in the removed set, and its GroupNo is not empty. The
        /// result follows figure order.
        /// </summary>
        private List<ConnectorAssignment> getCAinfo(IEnumerable<IFigure> figures)
        {
            List<ConnectorAssignment> retany = new List<ConnectorAssignment>();
            foreach (IFigure f in figures)
            {
                ConnectorAssignment c = new ConnectorAssignment();
                c = m_currDesign.Document.PartAssignments.FindItem<ConnectorAssignment>(f.UniqueName);
                if (c != null)
                {
                    if (!m_RemoveConnectorIds.ContainsKey(f.UniqueName))
                    {
                        if (c.GroupNo != "")
                        {
                            Dictionary<string, CavityAssignment> cDict = FindHelper.GetCavityModelMapByConnectorModel(m_currDesign, c);

                            retany.Add(c);
                        }
                    }
                }
            }
            return retany;
        }

        /// <summary>
        /// Reads circuits from the document rather than from figures, so a circuit without a figure
        /// still counts. Removed ids and an empty GroupNo are excluded, and the document order is
        /// kept.
        /// </summary>
        private List<CircuitReference> getWAinfo()
        {
            List<CircuitReference> circuitInfolist = new List<CircuitReference>();
            IList<CircuitReference> circuitInfo = m_currDesign.Document.Connectivities.GetItems<CircuitReference>();
            foreach (CircuitReference c in circuitInfo)
            {
                if (!m_RemoveCircuitReferenceIds.ContainsKey(c.Id))
                {
                    if (c.GroupNo != "")
                    {
                        circuitInfolist.Add(c);
                    }
                }

            }
            return circuitInfolist;
        }

        /// <summary>
        /// 커넥터 번호 (MSG_Conn)와 함께 출력하기위한 커넥터 Figure 정보를 추출하는 함수
        /// </summary>
        /// <param name="figures"></param>
        /// <returns>Connector 형상 정보</returns>
        List<IFigure> getConnnfig(IEnumerable<IFigure> figures)
        {
            // Linear filter over all figures by the Category value -9998, keeping order. The
            // circuit-driven pass matches the result against connector ids by UniqueName.
            List<IFigure> retany = new List<IFigure>();
            foreach (IFigure f in figures)
            {
                if (f.Category == -9998)
                {
                    retany.Add(f);
                }
            }
            return retany;
        }
        /// <summary>
        /// Cavity Number (MSG_Conn)와 함께 출력하기 위한 CavityAssignment(cavity) Figure 정보 리턴하는 함수
        /// </summary>
        /// <param name="figures"> 현재 도면에 존재하는 도형정보</param>
        /// <returns>CavityAssignment(cavity) Figure 정보</returns>
        List<IFigure> getcavityFig(IEnumerable<IFigure> figures)
        {
            // Same filter with Category -9995. The circuit-driven pass matches the result against
            // cavity assignment ids.
            List<IFigure> retany = new List<IFigure>();
            foreach (IFigure f in figures)
            {
                if (f.Category == -9995)
                {
                    retany.Add(f);
                }
            }
            return retany;
        }

        /// <summary>
        /// Keeps figures whose Category is -9990, in figure order. The circuit-driven pass looks up
        /// a joint's figure here by the joint's Id.
        /// </summary>
        List<IFigure> getJointFig(IEnumerable<IFigure> figures)
        {
            List<IFigure> retany = new List<IFigure>();
            foreach (IFigure f in figures)
            {
                if (f.Category == -9990)
                {
                    retany.Add(f);
                }
            }
            return retany;
        }

        /// <summary>
        /// Keeps figures whose Category is -9981, in figure order. Circuit-driven rows find their
        /// circuit figure here by the circuit Id.
        /// </summary>
        List<IFigure> getCircuitFig(IEnumerable<IFigure> figures)
        {
            List<IFigure> retany = new List<IFigure>();
            foreach (IFigure f in figures)
            {
                if (f.Category == -9981)
                {
                    retany.Add(f);
                }
            }
            return retany;
        }

        /// <summary>
        /// DB와 연결되는 와이어 하니스 생성 메인 화면의 오른쪽 테이블 그룹 수로 정렬하는 함수
        /// </summary>
        /// <param name="c1"> 현재 StringA </param>
        /// <param name="c2"> 현재 StringB </param>
        /// <returns>-1, 0, 1 : Group 작은 값순, 같음, 큰값 순</returns>
        int Comparegroup(string c1, string c2)
        {
            double dc1 = Convert.ToDouble(c1);
            double dc2 = Convert.ToDouble(c2);

            if (dc1 < dc2)
                return -1;
            else if (dc1 > dc2)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns true when the name, without its last '_' segment, equals the earth set key.
        /// </summary>
        private static bool SameEarthSet(string name, string key)
        {
            // Cuts the name at its last '_' and compares the front part with the key. "EARTH_A_1"
            // gives "EARTH_A" and matches key "EARTH_A", while "EARTH_A_B_1" gives "EARTH_A_B" and
            // does not. A name without '_' yields the empty string, so it matches only the empty
            // key made from a bare name such as "EARTH".
            int last = name.LastIndexOf('_');
            return (last < 0 ? "" : name.Substring(0, last)) == key;
        }

    }
}
