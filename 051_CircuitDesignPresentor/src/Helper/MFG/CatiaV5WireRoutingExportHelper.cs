/*
 * Builds a routing export by adding connectors, splices and wires to a CatiaObjToIXF object
 * created around a Harness named after the design, relating each wire to its two end pins, and
 * then calling SaveToFile. Two constructors do all the work. One reads flat manufacturing
 * connector and wire rows. The other walks a design's entities and uses the private search helpers
 * to find, through connectivity records, which part owns each pin and where each wire ends. Both
 * add endpoint objects first, then wires, then relations, and failed relations are shown in a
 * yes/no dialog before saving.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using MongoRepository;
using NetDataPkg.NewLibData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Helper.MFG
{
    public class CatiaV5WireRoutingExportHelper
    {
        /// <summary>
        /// Pairs one connector or splice entity with the pins found to belong to it. The second
        /// constructor fills it, and SearchConnectedPin reads the pin list back by position.
        /// </summary>
        private class CircuitEntryAndPin
        {
            public CircuitDesignPackage.Document.ICircuitEntity ConnectorEntity { get; set; }
            public List<PinEntity> PinEntity { get; set; }

            public CircuitEntryAndPin(CircuitDesignPackage.Document.ICircuitEntity entity)
            {
                this.ConnectorEntity = entity;
                this.PinEntity = new List<PinEntity>();
            }

            /// <summary>
            /// Called after every single add, so the pin list is always in comparer order.
            /// SearchConnectedPin turns a connector pin's list index into its pin number when the
            /// pin has none.
            /// </summary>
            public void SortPin()
            {
                this.PinEntity.Sort(new newComparer());
            }

            class newComparer : IComparer<PinEntity>
            {
                /// <summary>
                /// Two numbered pins (Number other than -1) are ordered by number. If either pin is
                /// unnumbered, shorter names come first and equal lengths fall back to string
                /// comparison. For example, "A2" sorts before "A10" because it has 2 characters
                /// against 3, which keeps numeric suffixes in natural order.
                /// </summary>
                public int Compare(PinEntity x, PinEntity y)
                {
                    if ((x.Number != -1) && (y.Number != -1))
                        return x.Number - y.Number;
                    else
                    {
                        if (x.Name.Length == y.Name.Length)
                            return x.Name.CompareTo(y.Name);
                        else
                            return x.Name.Length - y.Name.Length;
                    }
                }
            }
        }

        /// <summary>
        /// Holds one wire entity and the entities its connectivity ends resolve to. Only the first
        /// two entries are later used, as the from and to ends.
        /// </summary>
        private class CircuitEntryWire
        {
            public CircuitDesignPackage.Document.ICircuitEntity WireEntity { get; set; }
            public List<CircuitDesignPackage.Document.ICircuitEntity> PinEntity { get; set; }

            public CircuitEntryWire(CircuitDesignPackage.Document.ICircuitEntity entity)
            {
                this.WireEntity = entity;
                this.PinEntity = new List<CircuitDesignPackage.Document.ICircuitEntity>();
            }
        }

        /// <summary>
        /// Works from flat rows in three passes over the data: connectors with a resolved cavity
        /// count, then every named wire, then one relation per wire row. All of it is added to a
        /// single export object, which is saved unless the user declines after errors.
        /// </summary>
        public CatiaV5WireRoutingExportHelper(string desingName, IEnumerable<MFGConnectorData> connectorList, IEnumerable<MFGWireData> wireList)
        {
            // Collects one readable line per failed relation, for the confirmation dialog at the
            // end.
            List<String> templist = new List<string>();

            // Called before any Harness or export object is created in both constructors.
            CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5.EntryPoint.Initialize();
            CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5.CatiaObjToIXF.Harness ihl =
                new CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5.CatiaObjToIXF.Harness(desingName);
            CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5.CatiaObjToIXF CbyObj = new CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5.CatiaObjToIXF(ihl);

            foreach (MFGConnectorData conn in connectorList)
            {
                // A connector without a name is still added, under the empty string.
                string name = "";
                string pn = "";
                if ((conn.Name != null) && (!conn.Name.Equals("")))
                    name = conn.Name;
                // The QUARIREN part number takes priority. The vendor part number is used only
                // when it is null or empty.
                if ((conn.QUARIRENPartNumber != null) && (!conn.QUARIRENPartNumber.Equals("")))
                    pn = conn.QUARIRENPartNumber;
                else
                    pn = conn.VendorPartNumber;

                // The cavity count is resolved in stages. It comes first from the library entry
                // keyed by Libraryid. If none of Libraryid, DesignId or Id is a key, it comes from
                // a scan by part number. If the count is still 0, it comes from the highest pin id
                // used by this connector's wire rows.
                int pinNum = 0;
                if (MFGMemCachedLib.LibConn.ContainsKey(conn.Libraryid))
                {
                    pinNum = MFGMemCachedLib.LibConn[conn.Libraryid].NumberOfCavities;
                }
                else
                {
                    if (MFGMemCachedLib.LibConn.ContainsKey(conn.DesignId))
                    {

                    }
                    else
                    {
                        if (MFGMemCachedLib.LibConn.ContainsKey(conn.Id))
                        {
                            
                        }
                        else
                        {
                            // Takes the first library connector, in dictionary enumeration order,
                            // whose PartNumber equals the QUARIREN part number. For each entry the
                            // vendor part number is tried only when the QUARIREN one does not
                            // match it.
                            foreach (KeyValuePair<string, Connector> kvp in MFGMemCachedLib.LibConn)
                            {
                                Connector connector = kvp.Value;
                                if (!string.IsNullOrEmpty(conn.QUARIRENPartNumber) && conn.QUARIRENPartNumber.Equals(connector.PartNumber))
                                {
                                    pinNum = connector.NumberOfCavities;
                                    break;
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(conn.VendorPartNumber) && conn.VendorPartNumber.Equals(connector.PartNumber))
                                    {
                                        pinNum = connector.NumberOfCavities;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                         

                // A count of 0 means no library match, or a library entry reporting 0 cavities.
                // For example, rows where "J1" is FROM_CONNECTOR with PIN_ID1 "3" and TO_CONNECTOR
                // with PIN_ID2 "7" give maxNum 7.
                if (pinNum == 0)
                {
                    int maxNum = 0;
                    foreach (MFGWireData wire in wireList)
                    {
                        String wname = wire.WIRE;
                        String fromConnector = wire.FROM_CONNECTOR;
                        String toConnector = wire.TO_CONNECTOR;

                        if (name.Equals(fromConnector) && !string.IsNullOrEmpty(wire.PIN_ID1))
                        {
                            // Pin ids must parse as integers here. A non-numeric PIN_ID1 on a
                            // matching row throws; an empty one is skipped.
                            int temp = int.Parse(wire.PIN_ID1);
                            if (maxNum < temp)
                                maxNum = int.Parse(wire.PIN_ID1);
                        }

                        if (name.Equals(toConnector) && !string.IsNullOrEmpty(wire.PIN_ID2))
                        {
                            // PIN_ID2 follows the same rule as PIN_ID1: it is parsed as an
                            // integer, so a non-numeric value on a matching row throws.
                            if (maxNum < int.Parse(wire.PIN_ID2))
                                maxNum = int.Parse(wire.PIN_ID2);
                        }
                    }

                    // With no matching rows, or only pin ids of 0 or less, the connector is added
                    // with 0 cavities.
                    if (maxNum > 0)
                        pinNum = maxNum;
                }



                CbyObj.AddConnector(name, pn, pinNum);
            }

            // Every row with a wire name adds a wire, with empty text for a missing length or
            // color. The part number is always empty here.
            foreach (MFGWireData wire in wireList)
            {
                string name = "";
                string length = "";
                string color = "";
                string pn = "";

                if ((wire.WIRE != null) && (!wire.WIRE.Equals("")))
                    name = wire.WIRE;

                if ((wire.Len != null) && (!wire.Len.Equals("")))
                    length = wire.Len;

                if ((wire.COL != null) && (!wire.COL.Equals("")))
                    color = wire.COL;

                if (name.Equals("")) continue;

                CbyObj.AddWire(name, length, color, pn);
            }

            // Pin ids default to 0 when empty and otherwise must parse as integers. A row is
            // related only when it has a wire name and both connector names.
            foreach (MFGWireData wire in wireList)
            {
                string wName = "";
                string fConn = "";
                int fPin = 0;
                string tConn = "";
                int tPin = 0;


                if ((wire.WIRE != null) && (!wire.WIRE.Equals("")))
                    wName = wire.WIRE;

                if ((wire.FROM_CONNECTOR != null) && (!wire.FROM_CONNECTOR.Equals("")))
                    fConn = wire.FROM_CONNECTOR;

                if ((wire.TO_CONNECTOR != null) && (!wire.TO_CONNECTOR.Equals("")))
                    tConn = wire.TO_CONNECTOR;

                if ((wire.PIN_ID1 != null) && (!wire.PIN_ID1.Equals("")))
                    fPin = int.Parse(wire.PIN_ID1);

                if ((wire.PIN_ID2 != null) && (!wire.PIN_ID2.Equals("")))
                    tPin = int.Parse(wire.PIN_ID2);


                if ((wName.Equals("")) || (fConn.Equals("")) || (tConn.Equals("")))
                    continue;

                // When RelationWire returns false, each end is described by its ObjectType in the
                // export object, or by "Not Exists" when the name is unknown there. An end that is
                // itself a wire gets the extra note.
                Boolean hh = CbyObj.RelationWire(wName, fConn, tConn, fPin, tPin);

                if (hh == false)
                {
                    string tmpType1 = (CbyObj.getObjectByName(fConn) == null ? "Not Exists" : CbyObj.getObjectByName(fConn).ObjectType);
                    string tmpType2 = (CbyObj.getObjectByName(tConn) == null ? "Not Exists" : CbyObj.getObjectByName(tConn).ObjectType);
                    string tmpErr = "";
                    if (tmpType1.Equals("Wire") || tmpType2.Equals("Wire"))
                        tmpErr = " Wire-to-wire connections are not permitted";

                    templist.Add("wire : " + wName + ", " + fConn + "(" + tmpType1 + ") - " + tConn + "(" + tmpType2 + ")" + tmpErr);
                    continue;
                }

            }

            // The loop adds a line before it checks the counter, so up to 11 failure lines are
            // shown. For example, 15 failures give 11 lines followed by "Number of occurrences
            // :15".
            if (templist.Count > 0)
            {
                String tmpStr = "";
                int cnt = 0;
                foreach (string s in templist)
                {
                    tmpStr += (s + "\r\n");
                    cnt++;
                    if (cnt > 10)
                        break;
                }

                tmpStr += ("Number of occurrences :" + templist.Count + "\r\n");
                tmpStr += "\r\nDo you want to proceed?";

                MessageBoxButtons msgBoxBtn = MessageBoxButtons.YesNo;
                DialogResult dsAnswer = DevExpress.XtraEditors.XtraMessageBox.Show(tmpStr, "Export Error", msgBoxBtn, System.Windows.Forms.MessageBoxIcon.Question);

                // Any answer but Yes leaves the constructor without calling SaveToFile.
                if (dsAnswer != DialogResult.Yes) return;

            }

            // A false result only shows a message. Nothing is thrown and nothing is retried.
            bool sucess = CbyObj.SaveToFile();
            if (sucess == false)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("lack of data", "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        /// <summary>
        /// Works from the design's entities in stages. Entities are sorted by type, pins are
        /// attached to their owning connector or splice, and wire ends are resolved. The export is
        /// then built in the same order as the row-based constructor, with a wait form shown while
        /// this runs.
        /// </summary>
        public CatiaV5WireRoutingExportHelper(string desingName, CircuitDesignPackage.Document.ICircuitDesign ActiveDesign, CircuitDesignPackage.Document.EntityManager EntityMgr)
        {

            CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5.EntryPoint.Initialize();

            // Any wait form already open is closed first, then a new one is shown.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading));
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Please wait...");

            // Only the list field is ever assigned, at the next list setup, and that happens
            // before the struct is passed by ref to SearchConnectedPin.
            EntrySet setList;

            List<CircuitDesignPackage.Document.ICircuitEntity> PinList = new List<CircuitDesignPackage.Document.ICircuitEntity>();
            List<CircuitDesignPackage.Document.ICircuitEntity> SpliceList = new List<CircuitDesignPackage.Document.ICircuitEntity>();
            List<CircuitDesignPackage.Document.ICircuitEntity> ConnectorList = new List<CircuitDesignPackage.Document.ICircuitEntity>();
            List<CircuitDesignPackage.Document.ICircuitEntity> WireList = new List<CircuitDesignPackage.Document.ICircuitEntity>();

            setList.circuitEntryAndPins = new List<CircuitEntryAndPin>();
            List<CircuitEntryWire> circuitEntryAndPins = new List<CircuitEntryWire>();

            // Pins are held back until their owners exist. Splices and connectors each get a pin
            // group, and wires get an end list. Entities of any other type are ignored.
            foreach (string key in EntityMgr.Entities.Keys)
            {
                CircuitDesignPackage.Document.ICircuitEntity entity = EntityMgr.Entities[key];
                if (entity is CircuitDesignPackage.Entity.PinEntity)
                {
                    PinList.Add(entity as CircuitDesignPackage.Entity.PinEntity);
                }
                else if (entity is CircuitDesignPackage.Entity.SpliceEntity)
                {
                    SpliceList.Add(entity as CircuitDesignPackage.Entity.SpliceEntity);
                    setList.circuitEntryAndPins.Add(new CircuitEntryAndPin(entity));
                }
                else if (entity is CircuitDesignPackage.Entity.ConnectorEntity)
                {
                    ConnectorList.Add(entity as CircuitDesignPackage.Entity.ConnectorEntity);
                    setList.circuitEntryAndPins.Add(new CircuitEntryAndPin(entity));
                }
                else if (entity is CircuitDesignPackage.Entity.WireEntity)
                {
                    WireList.Add(entity as CircuitDesignPackage.Entity.WireEntity);
                    circuitEntryAndPins.Add(new CircuitEntryWire(entity));
                }
            }


            // Each pin's parent comes from SearchObject. A pin is added to the group whose entity
            // id matches that parent. A null parent, or a parent that is neither connector nor
            // splice, leaves the pin unattached.
            foreach (PinEntity pin in PinList)
            {
                List<CircuitDesignPackage.Document.ICircuitEntity> temp = SearchObject(ActiveDesign, pin.Id, "Pin");

                if (temp.Count > 0)
                {
                    CircuitDesignPackage.Document.ICircuitEntity parent = SearchObject(ActiveDesign, pin.Id, "Pin")[0];

                    if (parent is CircuitDesignPackage.Entity.ConnectorEntity)
                    {
                        foreach (CircuitEntryAndPin aPart in setList.circuitEntryAndPins)
                        {
                            if (parent.Id.Equals(aPart.ConnectorEntity.Id))
                            {
                                aPart.PinEntity.Add(pin);
                                // Sorting after each add keeps positions stable for
                                // SearchConnectedPin's index-based fallback numbering.
                                aPart.SortPin();
                                break;
                            }
                        }

                    }
                    else if (parent is CircuitDesignPackage.Entity.SpliceEntity)
                    {
                        foreach (CircuitEntryAndPin aPart in setList.circuitEntryAndPins)
                        {
                            if (parent.Id.Equals(aPart.ConnectorEntity.Id))
                            {
                                aPart.PinEntity.Add(pin);
                                aPart.SortPin();
                                break;
                            }
                        }
                    }


                }
            }


            // SearchObject returns null unless at least two ends resolve. Such wires keep an empty
            // list and are skipped without a message when relations are built.
            foreach (CircuitEntryWire aWire in circuitEntryAndPins)
            {
                List<CircuitDesignPackage.Document.ICircuitEntity> searchResult = SearchObject(ActiveDesign, aWire.WireEntity.Id, "Wire");
                if (searchResult == null)
                    continue;
                foreach (CircuitDesignPackage.Document.ICircuitEntity ace in searchResult)
                {
                    aWire.PinEntity.Add(ace);
                }

            }

            CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5.CatiaObjToIXF.Harness ihl =
                new CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5.CatiaObjToIXF.Harness(desingName);
            CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5.CatiaObjToIXF CbyObj = new CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5.CatiaObjToIXF(ihl);


            // A connector's cavity count starts as the number of attached pins and is replaced by
            // column 6 of its library row when that column exists. Splices are added with name and
            // part number only.
            foreach(CircuitEntryAndPin aPart in setList.circuitEntryAndPins)
            {
                string name = "";
                string pn = "";
                int pinNum = 0;
                if (aPart.ConnectorEntity is CircuitDesignPackage.Entity.ConnectorEntity)
                {
                    CircuitDesignPackage.Entity.ConnectorEntity tempConnector = aPart.ConnectorEntity as CircuitDesignPackage.Entity.ConnectorEntity;
                    name = tempConnector.Name;
                    pinNum = aPart.PinEntity.Count;

                    // LstDtDr yields a table and row pair for the library id. Column 2 of the row
                    // is read as the part number, and the "as string" cast gives null for a
                    // non-string value.
                    Lemonade.Pair<System.Data.DataTable, System.Data.DataRow> partinfo = MemCachedPartLib.LstDtDr(tempConnector.LibraryId);
                    if (partinfo != null)
                        if (partinfo.SecondItem.ItemArray.Length > 2)
                            pn = (partinfo.SecondItem.ItemArray[2] as string);
                    if (partinfo != null)
                        if (partinfo.SecondItem.ItemArray.Length > 6)
                            pinNum = (int)partinfo.SecondItem.ItemArray[6];

                    CbyObj.AddConnector(name, pn, pinNum);

                }
                else if (aPart.ConnectorEntity is CircuitDesignPackage.Entity.SpliceEntity)
                {
                    CircuitDesignPackage.Entity.SpliceEntity tempSplice = aPart.ConnectorEntity as CircuitDesignPackage.Entity.SpliceEntity;
                    name = tempSplice.Name;
                    Lemonade.Pair<System.Data.DataTable, System.Data.DataRow> partinfo = MemCachedPartLib.LstDtDr(tempSplice.LibraryId);
                    if (partinfo != null)
                        if (partinfo.SecondItem.ItemArray.Length > 2)
                            pn = (partinfo.SecondItem.ItemArray[2] as string);
                    pinNum = aPart.PinEntity.Count;

                    CbyObj.AddSplice(name, pn);


                }
            }

            foreach (CircuitEntryWire aWire in circuitEntryAndPins)
            {
                string name = "";
                string wireColor = "";
                string wireLen = "";
                string pn = "";

                // Each wire is added with its entity color, name and length, with the length
                // turned into text by concatenation. The part number stays empty.
                CircuitDesignPackage.Entity.WireEntity wireEntity = aWire.WireEntity as CircuitDesignPackage.Entity.WireEntity;

                wireColor = wireEntity.Color;
                name = wireEntity.Name;
                wireLen = wireEntity.Length + "";

                CbyObj.AddWire(name, wireLen, wireColor, pn);


            }

            // Runs once every connector, splice and wire has been added, and before the first
            // RelationWire call.
            CbyObj.SyncCataiaID();

            List<String> templist = new List<string>();
            // A wire is related only when it has at least two resolved ends. The first two ends
            // give the from and to owner names and pin numbers.
            foreach (CircuitEntryWire aWire in circuitEntryAndPins)
            {
                CircuitDesignPackage.Entity.WireEntity tempWire = aWire.WireEntity as CircuitDesignPackage.Entity.WireEntity;
                List<CircuitDesignPackage.Document.ICircuitEntity> connectedList = aWire.PinEntity;

                if (connectedList.Count > 1)
                {
                    CircuitDesignPackage.Document.ICircuitEntity pinA = connectedList[0];
                    CircuitDesignPackage.Document.ICircuitEntity pinB = connectedList[1];
                    string fromP = "";
                    string toP = "";
                    // SearchConnectedPin leaves the number unchanged when the pin is not found.
                    // The -1 start therefore fails the "greater than 0" test, and the wire is
                    // reported instead of related.
                    int fromPin = -1;
                    int toPin = -1;

                    SearchConnectedPin(pinA.Id, ref fromP, ref fromPin, ref setList);
                    SearchConnectedPin(pinB.Id, ref toP, ref toPin, ref setList);

                    // Both owners must be found and both pin numbers must be positive. A numbered
                    // connector pin 0 resolves but fails here.
                    if ((!fromP.Equals("")) && (!toP.Equals("")) && (fromPin > 0) && (toPin > 0))
                    {
                        Boolean hh = CbyObj.RelationWire(tempWire.Name, fromP, toP, fromPin, toPin);

                        if (hh == false)
                        {
                            string tmpType1 = (CbyObj.getObjectByName(fromP) == null ? "Not Exists" : CbyObj.getObjectByName(fromP).ObjectType);
                            string tmpType2 = (CbyObj.getObjectByName(toP) == null ? "Not Exists" : CbyObj.getObjectByName(toP).ObjectType);
                            string tmpErr = "";
                            if (tmpType1.Equals("Wire") || tmpType2.Equals("Wire"))
                                tmpErr = " Wire-to-wire connections are not permitted";

                            templist.Add("wire : " + tempWire.Name + ", " + fromP + "(" + tmpType1 + ") - " + toP + "(" + tmpType2 + ")" + tmpErr);
                        }

                    }
                    else
                    {
                        // Here at least one end was not resolved, or has a pin number below 1. The
                        // message shows the unresolved end with an empty name.
                        string tmpType1 = (CbyObj.getObjectByName(fromP) == null ? "Not Exists" : CbyObj.getObjectByName(fromP).ObjectType);
                        string tmpType2 = (CbyObj.getObjectByName(toP) == null ? "Not Exists" : CbyObj.getObjectByName(toP).ObjectType);
                        string tmpErr = "";
                        if (tmpType1.Equals("Wire") || tmpType2.Equals("Wire"))
                            tmpErr = " Wire-to-wire connections are not permitted";

                        templist.Add("wire : " + tempWire.Name + ", " + fromP + "(" + tmpType1 + ") - " + toP + "(" + tmpType2 + ")" + tmpErr);
                    }




                }

            }

            // The wait form is closed before any dialog is shown.
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();



            // Builds the same capped error summary and Yes/No prompt as the row-based constructor.
            if (templist.Count > 0)
            {
                String tmpStr = "";
                int cnt = 0;
                foreach (string s in templist)
                {
                    tmpStr += (s + "\r\n");
                    cnt++;
                    if (cnt > 10)
                        break;
                }

                tmpStr += ("Number of occurrences :" + templist.Count + "\r\n");
                tmpStr += "\r\nDo you want to proceed?";

                MessageBoxButtons msgBoxBtn = MessageBoxButtons.YesNo;
                DialogResult dsAnswer = DevExpress.XtraEditors.XtraMessageBox.Show(tmpStr, "Export Error", msgBoxBtn, System.Windows.Forms.MessageBoxIcon.Question);

                if (dsAnswer != DialogResult.Yes) return;

            }

            // Reached only with no failures or after Yes. A false result again just shows "lack of
            // data".
            bool sucess = CbyObj.SaveToFile();
            if (sucess == false)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("lack of data", "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        /// <summary>
        /// For "Pin", returns a one-item list holding the pin's parent, which may be null. The
        /// parent comes from ParentEntityId when it is set and otherwise from the connectivity
        /// records. For "Wire", returns at least two end entities. An unknown id, a type mismatch,
        /// fewer than two ends or any other gbn value gives null.
        /// </summary>
        private List<CircuitDesignPackage.Document.ICircuitEntity> SearchObject(CircuitDesignPackage.Document.ICircuitDesign ActiveDesign, String entityID, String gbn)
        {
            SearchContext SearchObj;

            SearchObj.ActiveDesign = ActiveDesign;

            if (gbn.Equals("Pin"))
            {
                CircuitDesignPackage.Entity.PinEntity PinEntity = SearchEntity(entityID, ref SearchObj) as CircuitDesignPackage.Entity.PinEntity;
                if (PinEntity != null)
                {

                    if ((PinEntity.ParentEntityId != null) && (!PinEntity.ParentEntityId.Equals("")))
                    {
                        string parentID = PinEntity.ParentEntityId;
                        CircuitDesignPackage.Document.ICircuitEntity ParentEntity = SearchEntity(parentID, ref SearchObj);

                        return new List<CircuitDesignPackage.Document.ICircuitEntity>() { ParentEntity };
                    }
                    else
                    {
                        CircuitDesignPackage.Document.ICircuitEntity ParentEntity = SearchEntByPin(entityID, ref SearchObj);

                        return new List<CircuitDesignPackage.Document.ICircuitEntity>() { ParentEntity };
                    }

                }
                else
                    return null;
            }
            else if (gbn.Equals("Wire"))
            {
                CircuitDesignPackage.Entity.WireEntity WireEntity = SearchEntity(entityID, ref SearchObj) as CircuitDesignPackage.Entity.WireEntity;

                if (WireEntity != null)
                {
                    List<CircuitDesignPackage.Document.ICircuitEntity> searchResult = SearchEntWire(entityID, ref SearchObj);
                    if (searchResult != null && searchResult.Count > 1)
                        return searchResult;
                }
                return null;
            }
            else
                return null;
        }

        private object searchObjectRec(CircuitDesignPackage.Document.ICircuitDesign ActiveDesign, String entityID)
        {

            return null;
        }

        /// <summary>
        /// Looks up the schematic object for the key and its parent, then maps the object's
        /// connectivity record to an entity, or falls back to the parent's record. It writes the
        /// resulting entity type, or "Unkonw", to debug output, followed by a fixed marker line.
        /// </summary>
        private void PrintParent(CircuitDesignPackage.Document.ICircuitDesign ActiveDesign, CircuitDesignPackage.Document.EntityManager EntityMgr, String key)
        {
            CircuitDesignPackage.Connectivity.SchmConn SearchSchmObj = CircuitDesignPackage.FindQueries.Schm(ActiveDesign, key);
            CircuitDesignPackage.Connectivity.SchmConn parentSchmConn = CircuitDesignPackage.FindQueries.Schm(ActiveDesign, SearchSchmObj.ParentId);

            CircuitDesignPackage.Connectivity.EntityConn searchResult = CircuitDesignPackage.FindQueries.EntCvtyBySchmId(ActiveDesign, SearchSchmObj.Id);
            CircuitDesignPackage.Connectivity.EntityConn presult = CircuitDesignPackage.FindQueries.EntCvtyBySchmId(ActiveDesign, SearchSchmObj.ParentId);

            CircuitDesignPackage.Document.ICircuitEntity SearInfo = null;
            if (searchResult != null)
                SearInfo = EntityMgr.Entities[searchResult.EntityId];
            else if (presult != null)
                SearInfo = EntityMgr.Entities[presult.EntityId];

            if (SearInfo is CircuitDesignPackage.Entity.WireEntity)
            {
                System.Diagnostics.Debug.WriteLine("Wire");
            }
            else if (SearInfo is CircuitDesignPackage.Entity.ConnectorEntity)
            {
                System.Diagnostics.Debug.WriteLine("Connector");
            }
            else if (SearInfo is CircuitDesignPackage.Entity.SpliceEntity)
            {
                System.Diagnostics.Debug.WriteLine("Splice");
            }
            else if (SearInfo is CircuitDesignPackage.Entity.PinEntity)
            {
                System.Diagnostics.Debug.WriteLine("Pin");
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("Unkonw");
            }
            System.Diagnostics.Debug.WriteLine("ttt");
        }

        public void Save()
        {

        }

        public void Save(String path)
        {

        }

        /// <summary>
        /// Searches every pin group for the pin id. A connector pin gives its Number when that is
        /// -1 or more, otherwise its 1-based position in the sorted list; for example, an
        /// unnumbered pin at index 2 gives pin 3. A splice pin gives its Number, with -1 mapped to
        /// 1. The first match returns, and no match sets conName to "" without touching pinNum.
        /// </summary>
        private static void SearchConnectedPin(string pinID, ref string conName, ref int pinNum, ref EntrySet setList)
        {
            foreach (CircuitEntryAndPin aPart in setList.circuitEntryAndPins)
            {
                if (aPart.ConnectorEntity is CircuitDesignPackage.Entity.ConnectorEntity)
                {
                    CircuitDesignPackage.Entity.ConnectorEntity tempConnector = aPart.ConnectorEntity as CircuitDesignPackage.Entity.ConnectorEntity;
                    List<PinEntity> tempPinEntity = aPart.PinEntity;

                    for (int pp = 0; pp < tempPinEntity.Count; pp++)
                    {
                        CircuitDesignPackage.Entity.PinEntity tempPin = tempPinEntity[pp];
                        if (tempPin.Id.Equals(pinID))
                        {
                            conName = tempConnector.Name;
                            if (tempPin.Number > -1)
                                pinNum = tempPin.Number;
                            else
                                pinNum = pp + 1;

                            return;
                        }
                    }


                }
                else if (aPart.ConnectorEntity is CircuitDesignPackage.Entity.SpliceEntity)
                {
                    CircuitDesignPackage.Entity.SpliceEntity tempConnector = aPart.ConnectorEntity as CircuitDesignPackage.Entity.SpliceEntity;
                    List<PinEntity> tempPinEntity = aPart.PinEntity;


                    foreach (CircuitDesignPackage.Entity.PinEntity tempPin in tempPinEntity)
                    {
                        if (tempPin.Id.Equals(pinID))
                        {
                            conName = tempConnector.Name;
                            pinNum = tempPin.Number; ;
                            if (pinNum == -1)
                                pinNum = 1;
                            return;
                        }

                    }


                }
                
            }
            conName = "";
        }

        /// <summary>
        /// Looks the id up in the document's entity manager and returns null when it is not a key.
        /// </summary>
        private static CircuitDesignPackage.Document.ICircuitEntity SearchEntity(String SearchEndityID, ref SearchContext SearchObj)
        {
            if (SearchObj.ActiveDesign.CDocument.EntityMgr.Entities.ContainsKey(SearchEndityID))
                return SearchObj.ActiveDesign.CDocument.EntityMgr.Entities[SearchEndityID];
            else
                return null;
        }

        private static CircuitDesignPackage.Connectivity.EntityConn SearchEntity_notPinID(String SearchEndityKey, ref SearchContext SearchObj)
        {
            return SearchObj.ActiveDesign.CDocument.EntityConnMgr.Entities[SearchEndityKey] as CircuitDesignPackage.Connectivity.EntityConn;
        }


        /// <summary>
        /// Finds the first connectivity record whose EntityId equals the given pin id. It follows
        /// that record's ParentId to the parent record and returns the entity named by the parent's
        /// EntityId. It returns null if no record matches.
        /// </summary>
        private static CircuitDesignPackage.Document.ICircuitEntity SearchEntByPin(String SearchEndityID, ref SearchContext SearchObj)
        {
            foreach (string stg in SearchObj.ActiveDesign.CDocument.EntityConnMgr.Entities.Keys)
            {
                CircuitDesignPackage.Connectivity.EntityConn tempEnt = SearchObj.ActiveDesign.CDocument.EntityConnMgr.Entities[stg] as CircuitDesignPackage.Connectivity.EntityConn;
                if ((tempEnt.EntityId != null) && (!tempEnt.EntityId.Equals("")))
                {
                    if (tempEnt.EntityId.Equals(SearchEndityID))
                    {
                        CircuitDesignPackage.Connectivity.EntityConn parentEnt = SearchObj.ActiveDesign.CDocument.EntityConnMgr.Entities[tempEnt.ParentId] as CircuitDesignPackage.Connectivity.EntityConn;

                        if (SearchObj.ActiveDesign.CDocument.EntityConnMgr.Entities.ContainsKey(parentEnt.Id))
                        {
                            CircuitDesignPackage.Connectivity.EntityConn parentEnn = SearchObj.ActiveDesign.CDocument.EntityConnMgr.Entities[tempEnt.ParentId] as CircuitDesignPackage.Connectivity.EntityConn;

                            if (parentEnn != null)
                            {
                                return SearchEntity(parentEnt.EntityId, ref SearchObj);
                            }

                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gathers the end entities of every connectivity record for the wire. Each MatchIds value
        /// that is a connectivity key is mapped to its record's entity, and ids with no entity are
        /// dropped. The result keeps MatchIds enumeration order.
        /// </summary>
        private static List<CircuitDesignPackage.Document.ICircuitEntity> SearchEntWire(String SearchEndityID, ref SearchContext SearchObj)
        {
            List<CircuitDesignPackage.Document.ICircuitEntity> retList = new List<CircuitDesignPackage.Document.ICircuitEntity>();

            foreach (string stg in SearchObj.ActiveDesign.CDocument.EntityConnMgr.Entities.Keys)
            {
                CircuitDesignPackage.Connectivity.EntityConn tempEnt = SearchObj.ActiveDesign.CDocument.EntityConnMgr.Entities[stg] as CircuitDesignPackage.Connectivity.EntityConn;
                if ((tempEnt.EntityId != null) && (!tempEnt.EntityId.Equals("")))
                {
                    if (tempEnt.EntityId.Equals(SearchEndityID))
                    {
                        foreach (string pKey in tempEnt.MatchIds.Values)
                        {
                            if (SearchObj.ActiveDesign.CDocument.EntityConnMgr.Entities.ContainsKey(pKey))
                            {
                                CircuitDesignPackage.Connectivity.EntityConn pettConn = SearchObj.ActiveDesign.CDocument.EntityConnMgr.Entities[pKey] as CircuitDesignPackage.Connectivity.EntityConn;

                                CircuitDesignPackage.Document.ICircuitEntity temp = SearchEntity(pettConn.EntityId, ref SearchObj);
                                if (temp != null)
                                    retList.Add(temp);
                            }

                        }
                    }
                }
            }

            // Fewer than two resolved ends count as no result, which SearchObject and the caller
            // treat as an unconnected wire.
            if (retList.Count > 1)
                return retList;
            else
                return null;
        }

        /// <summary>
        /// Wraps the pin group list so SearchConnectedPin can receive it by ref. LayoutKind.Auto
        /// leaves field layout to the runtime.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        struct EntrySet
        {
            public List<CircuitEntryAndPin> circuitEntryAndPins;
        }

        /// <summary>
        /// Carries the active design through the static search helpers, which reach its document's
        /// entity and connectivity managers.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        struct SearchContext
        {
            public CircuitDesignPackage.Document.ICircuitDesign ActiveDesign;
        }
    }
}
