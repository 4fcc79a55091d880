/*
 * Builds a harness export from one build's report data and saves it as an XML file named after the
 * current circuit document. Each constructor shows a wait form and loads a ReportDocument. It
 * sorts the report's model and shared entities into connectors, splices, wires, pins and
 * connectivity records, then pairs each connector or splice with its pins and each wire with the
 * pins it meets. A CatiaObjToIXF harness first receives every connector, splice and wire, then
 * SyncCataiaID runs, and then each wire is related to two owner pins that Find resolves. Relations
 * that cannot be made become error lines, which ShowResult lists before asking whether to save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui.Report;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using NetDataPkg.NewLibData;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using NetDataPkg;
using AccessConfigService;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5;
using MongoRepository;
// using CircuitDesignPackage.Entity.Module; (no file declares this namespace)
using DevExpress.XtraSplashScreen;

namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// All of the work happens inside the constructors, so creating an instance runs the export,
    /// its dialogs and the save; no state is kept in fields.
    /// </summary>
    public class CatiaV5WireRoutingExportHelper2
    {  
        /// <summary>
        /// Exports the active design. The build name and design ids are worked out from the open
        /// project map and the wire database rather than passed in.
        /// </summary>
        public CatiaV5WireRoutingExportHelper2(CircuitDesignPackage.Document.IApp _app)
        {
            #region waitform show
            // Any wait form already open is closed before this one is shown. The finally block
            // closes it again on every exit path, including the early returns below.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading));
            try
            {
                SplashScreenManager.Default.SetWaitFormDescription("Please wait...");
                #endregion

                // Holds connectors and splices, each with the pins found under it. It is filled
                // while entities are classified, and Find later searches it to turn a pin id into
                // an owner name and pin number.
                List<CircuitEntryAndPin> circuitEntryAndPins = new List<CircuitEntryAndPin>();
                List<string> errors = new List<string>();
                // The harness and its writer are named after the current circuit document, the
                // same name ShowResult later uses for the XML file.
                CatiaObjToIXF.Harness circuitHarness = new CatiaObjToIXF.Harness((_app.Project.PDB as CircuitDocument).Name);
                CatiaObjToIXF circuitHarnessIxf = new CatiaObjToIXF(circuitHarness);

                #region get wire buildlist
                // With no open projects there is nothing to export, and the constructor returns
                // before any database read.
                Dictionary<string, ProjectDB> prjectMap = _app.ProjectTree.OpenProjectMap();
                if (prjectMap == null || prjectMap.Count == 0)
                {
                    return;
                }

                // prjName starts empty, so it always becomes the last key of the non-empty map.
                string prjName = "";
                if (String.IsNullOrEmpty(prjName))
                {
                    prjName = prjectMap.Keys.Last<string>();
                }

                if (!prjectMap.ContainsKey(prjName))
                {
                    return;
                }

                // The project is taken by the active design's project id, not by prjName. The
                // dictionary indexer throws KeyNotFoundException if that id is not among the open
                // projects.
                ProjectDB curProject = prjectMap[_app.ActiveDesign.Project.Id];
                // Build lists are read from the wire application's database for the current access
                // domain, using the project's BuildListIds.
                String wireDbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Wire.ToString());
                Dictionary<string, BuildListDB> buildListMap = NetObjGetter.FindDocuments<BuildListDB>(wireDbName, CollectionNames.Design, curProject.BuildListIds);
                bool isModified = false;
                Dictionary<string, DesignDB> designMap = NetObjGetter.FindDocuments<DesignDB>(wireDbName, CollectionNames.Design, curProject.Id, "DesignDB", out isModified);
                // After this loop buildName holds the name of the last build list enumerated; with
                // lists named A, B, A in that order it ends as A.
                String buildName = "";
                foreach (KeyValuePair<String, BuildListDB> pair in buildListMap)
                {
                    BuildListDB buildListDB = pair.Value;
                    buildName = buildListDB.Name;
                }

                // Design ids are gathered from every build list that has that name. In the A, B, A
                // case the ids of both A lists are merged, duplicates included.
                List<String> designIds = new List<String>();
                foreach (KeyValuePair<String, BuildListDB> pair in buildListMap)
                {
                    BuildListDB buildListDB = pair.Value;
                    if (buildListDB.Name.Equals(buildName))
                    {
                        foreach (String elem in buildListDB.DesignIds)
                        {
                            designIds.Add(elem);
                        }
                    }
                }
            
                // The four report types are passed with the build to ReportDocument.
                // ReportFindHelper.GetReportDocument fills it, and the code below reads its
                // ModelMap, shared entities and connector and wire libraries.
                List<ReportType> reportTypes = new List<ReportType>();
                reportTypes.Add(ReportType.WireSchematic);
                reportTypes.Add(ReportType.ConnectorSchematic);
                reportTypes.Add(ReportType.ConnectorBOM);
                reportTypes.Add(ReportType.WireBOM);

                // An empty build name means no build list was found or the last one has an empty
                // name, and no design ids means nothing to report. Both end the export silently,
                // with the wait form closed by the finally block.
                if (buildName.Equals("")) return;
                if (designIds.Count == 0) return;
                ReportDocument rptDoc = new ReportDocument(_app, curProject.Id, buildName, designIds, reportTypes);
                ReportFindHelper.GetReportDocument(rptDoc);
                #endregion

                #region get project entities

                // Library entries are keyed by library id. ConnectorLibs supplies cavity counts
                // and part numbers, and WireLibs supplies fallback colors in the export step.
                Dictionary<string, ObjectDocument> connSchmMap = rptDoc.ConnSchmMap;
                Dictionary<string, Connector> connectorLibs = rptDoc.ConnectorLibs;

                Dictionary<string, ObjectDocument> wireSchmMap = rptDoc.WireSchmMap;
                Dictionary<string, Wire> wireLibs = rptDoc.WireLibs;

                Dictionary<string, ICircuitEntity> sharedEntity = rptDoc.SharedEntyMgr.Entities;

                List<ICircuitEntity> pinEntities = new List<ICircuitEntity>();
                List<ICircuitEntity> spliceEntities = new List<ICircuitEntity>();
                List<ICircuitEntity> connectorEntities = new List<ICircuitEntity>();
                List<ICircuitEntity> wireEntities = new List<ICircuitEntity>();
                List<ICircuitEntity> connectivityEntities = new List<ICircuitEntity>();

                List<CircuitEntryWire> circuitEntryWire = new List<CircuitEntryWire>();

                // Every entity of every model is sorted by its runtime type. Connectors and
                // splices open a CircuitEntryAndPin, wires open a CircuitEntryWire, pins and
                // EntityConn records are kept as lookup lists, and devices and any other type are
                // skipped. An entity that matches more than one branch lands only in the first.
                foreach (String modelID in rptDoc.ModelMap.Keys)
                {
                    EntityManager eMgr = rptDoc.ModelMap[modelID];

                    foreach (String entityID in eMgr.Entities.Keys)
                    {
                        ICircuitEntity entity = eMgr.Entities[entityID];
                        if (entity is ConnectorEntity)
                        {
                            connectorEntities.Add(entity as ConnectorEntity);
                            circuitEntryAndPins.Add(new CircuitEntryAndPin(entity));    
                        }
                        else if (entity is WireEntity)
                        {
                            wireEntities.Add(entity as WireEntity);
                            circuitEntryWire.Add(new CircuitEntryWire(entity)); 
                        }
                        else if (entity is PinEntity)
                        {
                            pinEntities.Add(entity as PinEntity);
                        }
                        else if (entity is SpliceEntity)
                        {
                            spliceEntities.Add(entity as SpliceEntity);
                            circuitEntryAndPins.Add(new CircuitEntryAndPin(entity));
                        }
                        else if (entity is DeviceEntity)
                        {
                        }
                        else if (entity is CircuitDesignPackage.Connectivity.EntityConn)
                        {
                            connectivityEntities.Add(entity);
                        }
                    }
                }
                //share
                foreach (String entityID in sharedEntity.Keys)
                {
                    ICircuitEntity entity = sharedEntity[entityID];
                    if (entity is ConnectorEntity)
                    {
                        connectorEntities.Add(entity as ConnectorEntity);
                        circuitEntryAndPins.Add(new CircuitEntryAndPin(entity));
                    }
                    else if (entity is WireEntity)
                    {
                        wireEntities.Add(entity as WireEntity);
                        circuitEntryWire.Add(new CircuitEntryWire(entity));
                    }
                    else if (entity is PinEntity)
                    {
                        pinEntities.Add(entity as PinEntity);
                    }
                    else if (entity is SpliceEntity)
                    {
                        spliceEntities.Add(entity as SpliceEntity);
                        circuitEntryAndPins.Add(new CircuitEntryAndPin(entity));
                    }
                }

                // Each connector or splice gets the pins listed as children of its connectivity
                // record. The list is re-sorted after every addition, so once the loop ends the
                // pins are in newComparer order, which Find relies on for pins without a number.
                foreach(CircuitEntryAndPin item in circuitEntryAndPins)
                {
                    List<ICircuitEntity> childIds = SearchObjectChild(connectivityEntities, pinEntities, (item.ConnectorEntity as ICircuitEntity).Id);
                    foreach (ICircuitEntity spliceEntity in childIds)
                    {
                        if(spliceEntity is PinEntity)
                        {
                            item.PinEntity.Add((spliceEntity as PinEntity));
                            item.SortPin();
                        }
                    }
                }

                // Each wire gets the pins its connectivity record matches, in the order the
                // MatchIds keys enumerate. Only the first two are used when the wire is related.
                foreach (CircuitEntryWire item in circuitEntryWire)
                {
                    List<ICircuitEntity> child = SearchObjectMathch(connectivityEntities, pinEntities, (item.WireEntity as ICircuitEntity).Id);
                    if (child == null) continue;
                    foreach (ICircuitEntity spliceEntity in child)
                    {
                        item.PinEntity.Add(spliceEntity);
                    }
                }
            
                #endregion

                #region export

                // Connectors and splices are added to the harness before any wire, and every
                // object before any relation. RelationWire later refers to these objects by name.
                foreach(CircuitEntryAndPin cAp in circuitEntryAndPins)
                {
                    string connectorName = "";
                    string partNumber = "";
                    int pinCount = 0;
                    if(cAp.ConnectorEntity is ConnectorEntity)
                    {
                        ConnectorEntity connectorEntity = (cAp.ConnectorEntity as ConnectorEntity);
                        connectorName = connectorEntity.Name;
                        // A connector with a library entry takes its cavity count and part number
                        // from it, so a 12-cavity part gives 12 even if only 3 pins are wired.
                        // Without an entry, the count is the number of pins collected above and
                        // the part number stays empty.
                        if (connectorLibs.ContainsKey(connectorEntity.LibraryId))
                        {
                            Connector conObj = connectorLibs[connectorEntity.LibraryId];
                            pinCount = conObj.NumberOfCavities;
                            partNumber = conObj.PartNumber;
                        }
                        else
                        {
                            pinCount = cAp.PinEntity.Count;
                        }
                        circuitHarnessIxf.AddConnector(connectorName, partNumber, pinCount);
                    }
                    else if (cAp.ConnectorEntity is SpliceEntity)
                    {
                        SpliceEntity spliceEntity = (cAp.ConnectorEntity as SpliceEntity);
                        connectorName = spliceEntity.Name;
                        pinCount = cAp.PinEntity.Count;
                        circuitHarnessIxf.AddSplice(connectorName, partNumber);
                    }
                }
                // Wire color comes from the entity, falling back to the library color name when
                // the entity's color is empty. The length is turned into text by string
                // concatenation, and the wire function is always passed empty.
                foreach (CircuitEntryWire cAp in circuitEntryWire)
                {
                    string WireName = "";
                    string colorName = "";
                    string length = "";
                    string wireFunction = "";
                    WireEntity wireEntity = (cAp.WireEntity as WireEntity);
                    colorName = wireEntity.Color;
                    WireName = wireEntity.Name;
                    length = wireEntity.Length + "";

                    if (colorName.Equals(""))
                    {
                        if (wireLibs.ContainsKey(wireEntity.LibraryId))
                        {
                            Wire wireObj = wireLibs[wireEntity.LibraryId];
                            colorName = wireObj.Color.Name;
                        }
                    }
                    circuitHarnessIxf.AddWire(WireName, length, colorName, wireFunction);
                }
            
                // Runs after every connector, splice and wire has been added and before the first
                // RelationWire call.
                circuitHarnessIxf.SyncCataiaID();

                // Only wires matched to at least two pins are related; a wire with zero or one
                // matched pin produces neither a relation nor an error line.
                foreach (CircuitEntryWire cAp in circuitEntryWire)
                {
                    WireEntity repWireEntity = cAp.WireEntity as WireEntity;
                    List<ICircuitEntity> circuitEntities = cAp.PinEntity;
                    if(circuitEntities.Count > 1)
                    {
                        ICircuitEntity pinEntity1 = circuitEntities[0];
                        ICircuitEntity pinEntity2 = circuitEntities[1];
                        string connName1 = "";
                        string connName2 = "";
                        int pin1 = -1;
                        int pin2 = -1;

                        // Find leaves the name empty and the pin number at -1 when the pin belongs
                        // to no connector or splice, and either case keeps RelationWire from being
                        // called.
                        Find(pinEntity1.Id, ref connName1, ref pin1, ref circuitEntryAndPins);
                        Find(pinEntity2.Id, ref connName2, ref pin2, ref circuitEntryAndPins);

                        bool resRel = false;
                        // Both ends must resolve to a named owner and a positive pin number. A pin
                        // whose stored Number is 0 resolves to 0 and so fails this check.
                        if (connName1 != "" && connName2 != "" && pin1 > 0 && pin2 > 0)
                        {
                            resRel = circuitHarnessIxf.RelationWire(repWireEntity.Name, connName1, connName2, pin1, pin2);
                        }
                        // A skipped or failed relation is recorded with the wire name and both end
                        // names for ShowResult.
                        if(resRel == false)
                        {
                            errors.Add(GetRelationError(circuitHarnessIxf, repWireEntity.Name, connName1, connName2));
                        }
                    }
                }
                #endregion

                #region waipform close
                // The wait form is closed before ShowResult opens its dialogs; the finally block
                // closes it again only if one is still registered.
                SplashScreenManager.CloseForm();
                #endregion

                ShowResult(circuitHarnessIxf, errors, (_app.Project.PDB as CircuitDocument).Name);
            }
            finally
            {
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();
            }
        }

        //This is a function for all routing export
        public CatiaV5WireRoutingExportHelper2(CircuitDesignPackage.Document.IApp app, ProjectDB project, string buildName, List<string> designIds)
        {
            // EntryPoint.Initialize runs before the wait form and any data access. This
            // constructor takes the project, build name and design ids from the caller and does no
            // empty checks, so empty values are passed on to ReportDocument as given.
            EntryPoint.Initialize();

            #region waitform show
            // Same wait-form handling as the other constructor: close any open form, show the
            // loading panel, and rely on finally to close it on every exit.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading));
            try
            {
                SplashScreenManager.Default.SetWaitFormDescription("Please wait...");
                #endregion
                List<CircuitEntryAndPin> circuitEntryAndPins = new List<CircuitEntryAndPin>();
                List<string> errors = new List<string>();
                #region Init value

                // The harness is named after the current circuit document, not after the project
                // passed in.
                CatiaObjToIXF.Harness circuitHarness = new CatiaObjToIXF.Harness((app.Project.PDB as CircuitDocument).Name);
                CatiaObjToIXF circuitHarnessIxf = new CatiaObjToIXF(circuitHarness);

                #endregion
            
                #region get wire buildlist
                String wireDbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Wire.ToString());
            
                bool isModified = false;
                Dictionary<string, DesignDB> designMap = NetObjGetter.FindDocuments<DesignDB>(wireDbName, CollectionNames.Design, project.Id, "DesignDB", out isModified);
            

                List<ReportType> reportTypes = new List<ReportType>();
                reportTypes.Add(ReportType.WireSchematic);
                reportTypes.Add(ReportType.ConnectorSchematic);
                reportTypes.Add(ReportType.ConnectorBOM);
                reportTypes.Add(ReportType.WireBOM);

                // The report is built for exactly the build name and design ids supplied by the
                // caller.
                ReportDocument rptDoc = new ReportDocument(app, project.Id, buildName, designIds, reportTypes);
                ReportFindHelper.GetReportDocument(rptDoc);
                #endregion

                #region get project entities

                Dictionary<string, ObjectDocument> connSchmMap = rptDoc.ConnSchmMap;
                Dictionary<string, Connector> connectorLibs = rptDoc.ConnectorLibs;

                Dictionary<string, ObjectDocument> wireSchmMap = rptDoc.WireSchmMap;
                Dictionary<string, Wire> wireLibs = rptDoc.WireLibs;

                // A project without shared entities (a Logic project reads none) has no manager for them.
                Dictionary<string, ICircuitEntity> sharedEntity = rptDoc.SharedEntyMgr == null ? new Dictionary<string, ICircuitEntity>() : rptDoc.SharedEntyMgr.Entities;

                List<ICircuitEntity> pinEntities = new List<ICircuitEntity>();
                List<ICircuitEntity> spliceEntities = new List<ICircuitEntity>();
                List<ICircuitEntity> connectorEntities = new List<ICircuitEntity>();
                List<ICircuitEntity> wireEntities = new List<ICircuitEntity>();
                List<ICircuitEntity> connectivityEntities = new List<ICircuitEntity>();

                List<CircuitEntryWire> circuitEntryWire = new List<CircuitEntryWire>();

                // Entities are classified as in the other constructor. Connectors and splices open
                // a CircuitEntryAndPin, wires open a CircuitEntryWire, pins and EntityConn records
                // become lookup lists, and devices are skipped.
                foreach (String modelID in rptDoc.ModelMap.Keys)
                {
                    EntityManager eMgr = rptDoc.ModelMap[modelID];

                    foreach (String entityID in eMgr.Entities.Keys)
                    {
                        ICircuitEntity entity = eMgr.Entities[entityID];
                        if (entity is ConnectorEntity)
                        {
                            connectorEntities.Add(entity as ConnectorEntity);
                            circuitEntryAndPins.Add(new CircuitEntryAndPin(entity));
                        }
                        else if (entity is WireEntity)
                        {
                            wireEntities.Add(entity as WireEntity);
                            circuitEntryWire.Add(new CircuitEntryWire(entity));
                        }
                        else if (entity is PinEntity)
                        {
                            pinEntities.Add(entity as PinEntity);
                        }
                        else if (entity is SpliceEntity)
                        {
                            spliceEntities.Add(entity as SpliceEntity);
                            circuitEntryAndPins.Add(new CircuitEntryAndPin(entity));
                        }
                        else if (entity is DeviceEntity)
                        {
                        }
                        else if (entity is CircuitDesignPackage.Connectivity.EntityConn)
                        {
                            connectivityEntities.Add(entity);
                        }
                    }
                }
                //share
                foreach (String entityID in sharedEntity.Keys)
                {
                    ICircuitEntity entity = sharedEntity[entityID];
                    if (entity is ConnectorEntity)
                    {
                        connectorEntities.Add(entity as ConnectorEntity);
                        circuitEntryAndPins.Add(new CircuitEntryAndPin(entity));
                    }
                    else if (entity is WireEntity)
                    {
                        wireEntities.Add(entity as WireEntity);
                        circuitEntryWire.Add(new CircuitEntryWire(entity));
                    }
                    else if (entity is PinEntity)
                    {
                        pinEntities.Add(entity as PinEntity);
                    }
                    else if (entity is SpliceEntity)
                    {
                        spliceEntities.Add(entity as SpliceEntity);
                        circuitEntryAndPins.Add(new CircuitEntryAndPin(entity));
                    }
                }

                // Pins are attached and the list is re-sorted after each addition, leaving each
                // entry's pins in newComparer order for Find.
                foreach (CircuitEntryAndPin item in circuitEntryAndPins)
                {
                    List<ICircuitEntity> childIds = SearchObjectChild(connectivityEntities, pinEntities, (item.ConnectorEntity as ICircuitEntity).Id);
                    foreach (ICircuitEntity spliceEntity in childIds)
                    {
                        if (spliceEntity is PinEntity)
                        {
                            item.PinEntity.Add((spliceEntity as PinEntity));
                            item.SortPin();
                        }
                    }
                }

                // Wire ends come from the MatchIds of the wire's connectivity record; only the
                // first two found are related later.
                foreach (CircuitEntryWire item in circuitEntryWire)
                {
                    List<ICircuitEntity> child = SearchObjectMathch(connectivityEntities, pinEntities, (item.WireEntity as ICircuitEntity).Id);
                    if (child == null) continue;
                    foreach (ICircuitEntity spliceEntity in child)
                    {
                        item.PinEntity.Add(spliceEntity);
                    }
                }

                #endregion
                #region export

                // Objects go into the harness in the same order as the other constructor:
                // connectors and splices, then wires, then SyncCataiaID, then relations.
                foreach (CircuitEntryAndPin cAp in circuitEntryAndPins)
                {
                    string connectorName = "";
                    string partNumber = "";
                    int pinCount = 0;
                    if (cAp.ConnectorEntity is ConnectorEntity)
                    {
                        ConnectorEntity connectorEntity = (cAp.ConnectorEntity as ConnectorEntity);
                        connectorName = connectorEntity.Name;
                        // The library's cavity count and part number are used when an entry
                        // exists. Otherwise the collected pin count is used and the part number
                        // stays empty.
                        if (connectorLibs.ContainsKey(connectorEntity.LibraryId))
                        {
                            Connector conObj = connectorLibs[connectorEntity.LibraryId];
                            pinCount = conObj.NumberOfCavities;
                            partNumber = conObj.PartNumber;
                        }
                        else
                        {
                            pinCount = cAp.PinEntity.Count;
                        }

                        circuitHarnessIxf.AddConnector(connectorName, partNumber, pinCount);
                    }
                    else if (cAp.ConnectorEntity is SpliceEntity)
                    {
                        SpliceEntity spliceEntity = (cAp.ConnectorEntity as SpliceEntity);
                        connectorName = spliceEntity.Name;
                        pinCount = cAp.PinEntity.Count;
                        circuitHarnessIxf.AddSplice(connectorName, partNumber);
                    }
                }
                foreach (CircuitEntryWire cAp in circuitEntryWire)
                {
                    string WireName = "";
                    string colorName = "";
                    string length = "";
                    string wireFunction = "";
                    WireEntity wireEntity = (cAp.WireEntity as WireEntity);
                    colorName = wireEntity.Color;
                    WireName = wireEntity.Name;
                    length = wireEntity.Length + "";

                    // Falls back to the library color only when the entity's color is the empty
                    // string.
                    if (colorName.Equals(""))
                    {
                        if (wireLibs.ContainsKey(wireEntity.LibraryId))
                        {
                            Wire wireObj = wireLibs[wireEntity.LibraryId];
                            colorName = wireObj.Color.Name;
                        }
                    }
                    circuitHarnessIxf.AddWire(WireName, length, colorName, wireFunction);
                }

                // Sits between adding objects and relating wires, as in the other constructor.
                circuitHarnessIxf.SyncCataiaID();

                foreach (CircuitEntryWire cAp in circuitEntryWire)
                {
                    WireEntity repWireEntity = cAp.WireEntity as WireEntity;
                    List<ICircuitEntity> circuitEntities = cAp.PinEntity;
                    // Wires with fewer than two matched pins are passed over without an error.
                    if (circuitEntities.Count > 1)
                    {
                        ICircuitEntity pinEntity1 = circuitEntities[0];
                        ICircuitEntity pinEntity2 = circuitEntities[1];
                        string connName1 = "";
                        string connName2 = "";
                        int pin1 = -1;
                        int pin2 = -1;

                        Find(pinEntity1.Id, ref connName1, ref pin1, ref circuitEntryAndPins);
                        Find(pinEntity2.Id, ref connName2, ref pin2, ref circuitEntryAndPins);

                        bool resRel = false;
                        // Both ends need an owner name and a pin number above zero before
                        // RelationWire is tried; otherwise the wire goes straight to the error
                        // list.
                        if (connName1 != "" && connName2 != "" && pin1 > 0 && pin2 > 0)
                        {
                            resRel = circuitHarnessIxf.RelationWire(repWireEntity.Name, connName1, connName2, pin1, pin2);
                        }
                        if (resRel == false)
                        {
                            errors.Add(GetRelationError(circuitHarnessIxf, repWireEntity.Name, connName1, connName2));
                        }
                    }
                }
                #endregion



                #region waipform close
                // Closed before ShowResult opens its dialogs.
                SplashScreenManager.CloseForm();
                #endregion

                ShowResult(circuitHarnessIxf, errors, (app.Project.PDB as CircuitDocument).Name);
            }
            finally
            {
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();
            }
        }

        /// <summary>
        /// Builds one error line for a wire that could not be related. Each end name is looked up
        /// in the harness and shown with its ObjectType, or with Not Exists when the lookup returns
        /// null. If either end is a Wire object, a note that wire-to-wire connections are not
        /// permitted is appended. For wire W1 from J1 to a J2 that was never added, the line is
        /// wire : W1, J1(T) - J2(Not Exists), where T is the type the harness reports for J1.
        /// </summary>
        private static string GetRelationError(CatiaObjToIXF circuitHarnessIxf, string wireName, string connName1, string connName2)
        {
            string type1 = circuitHarnessIxf.getObjectByName(connName1) == null ? "Not Exists" : circuitHarnessIxf.getObjectByName(connName1).ObjectType;
            string type2 = circuitHarnessIxf.getObjectByName(connName2) == null ? "Not Exists" : circuitHarnessIxf.getObjectByName(connName2).ObjectType;
            string reason = "";
            if (type1.Equals("Wire") || type2.Equals("Wire"))
                reason = " Wire-to-wire connections are not permitted";
            return "wire : " + wireName + ", " + connName1 + "(" + type1 + ") - " + connName2 + "(" + type2 + ")" + reason;
        }

        /// <summary>
        /// Shows the errors, if any, and then saves the harness. With errors, the message lists the
        /// leading error lines and the total count, then asks Yes/No; any answer other than Yes
        /// returns without saving. With no errors, or after Yes, the harness is saved as
        /// documentName plus .xml and the outcome is reported.
        /// </summary>
        private static void ShowResult(CatiaObjToIXF circuitHarnessIxf, List<string> errors, string documentName)
        {
            if (errors.Count > 0)
            {
                string str = "";
                int count = 0;
                foreach (string s in errors)
                {
                    str += s + "\r\n";
                    count++;
                    // The counter is checked after each append, so the loop stops on the eleventh
                    // error. With 15 errors, 11 lines are listed, followed by Number of
                    // occurrences :15.
                    if (count > 10)
                    {
                        break;
                    }
                }
                str += "Number of occurrences :" + errors.Count + "\r\n";
                str += "\r\nDo you want to proceed?";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result;
                result = DevExpress.XtraEditors.XtraMessageBox.Show(str, "Export Error", buttons, MessageBoxIcon.Question);
                if (result != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
            }

            // SaveToFileWithDefaultFileName gets only the file name; its boolean result decides
            // which message is shown.
            string saveFileName = documentName + ".xml";
            bool saveres = circuitHarnessIxf.SaveToFileWithDefaultFileName(saveFileName);

            if (!saveres)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Failed to save", "Save");
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Save Complete", "Save");
            }
        }

        /// <summary>
        /// Finds the pins a wire meets. The first connectivity record whose EntityId is the wire id
        /// supplies its MatchIds keys. Each key is the Id of another connectivity record, whose
        /// EntityId is then looked up among the pins. Pins come back in MatchIds order, a key with
        /// no record or no pin adds nothing, and a wire without a record gives an empty list rather
        /// than null. The foreach casts each item to EntityConn, so the connectivity list must hold
        /// only EntityConn entries.
        /// </summary>
        private List<ICircuitEntity> SearchObjectMathch(List<ICircuitEntity> connnectvityEntityList, List<ICircuitEntity> PinEntityList, string wireID)
        {
            List<ICircuitEntity> Obj = new List<ICircuitEntity>();
            List<string> pinID = new List<string>();
            foreach (CircuitDesignPackage.Connectivity.EntityConn connlist in connnectvityEntityList)
            {
                if (connlist.EntityId.Equals(wireID))
                {
                    foreach (string point in connlist.MatchIds.Keys)
                    {
                        pinID.Add(point);
                    }
                    // Only the first record for the wire is used; any later record with the same
                    // EntityId is ignored.
                    break;
                }
            }
            foreach (string point in pinID)
            {
                foreach (CircuitDesignPackage.Connectivity.EntityConn connlist in connnectvityEntityList)
                {
                    if (connlist.Id.Equals(point))
                    {
                        foreach (ICircuitEntity pinlist in PinEntityList)
                        {
                            if (pinlist.Id.Equals(connlist.EntityId))
                            {
                                Obj.Add(pinlist);
                            }
                        }
                        // Stops at the first record with this Id. Every pin with the matching Id
                        // is added, so a pin present twice in the list is added twice.
                        break;
                    }
                }
            }

            return Obj;
        }

        /// <summary>
        /// Finds the pins under a connector or splice. Unlike SearchObjectMathch, it reads ChildIds
        /// and does not stop at the first record, so the children of every record whose EntityId is
        /// connId are collected. Each child id is resolved to a connectivity record and then to the
        /// pin with that record's EntityId.
        /// </summary>
        private List<ICircuitEntity> SearchObjectChild(List<ICircuitEntity> connnectvityEntityList, List<ICircuitEntity> PinEntityList, string connId)
        {
            List<ICircuitEntity> Obj = new List<ICircuitEntity>();
            List<string> childID = new List<string>();
            foreach (CircuitDesignPackage.Connectivity.EntityConn connlist in connnectvityEntityList)
            {
                if (connlist.EntityId.Equals(connId))
                {
                    foreach (string Ckey in connlist.ChildIds.Keys)
                    {
                        childID.Add(Ckey);
                    }
                }
            }
            // A connector record with children c1 and c2, whose records point at pins P1 and P2,
            // returns [P1, P2]; a child id with no record is skipped.
            foreach (string Clist in childID)
            {
                foreach (CircuitDesignPackage.Connectivity.EntityConn connlist in connnectvityEntityList)
                {
                    if (connlist.Id.Equals(Clist))
                    {
                        foreach (ICircuitEntity pinlist in PinEntityList)
                        {
                            if (pinlist.Id.Equals(connlist.EntityId))
                            {
                                Obj.Add(pinlist);
                            }
                        }
                        break;
                    }
                }
            }

            return Obj;
        }

        /// <summary>
        /// Resolves a pin id to the name of the connector or splice that holds it and to a pin
        /// number, scanning entries in list order and returning at the first hit. For a connector,
        /// the pin's Number is used when it is above -1; otherwise its 1-based position in the
        /// sorted pin list is used, so an unnumbered pin at index 2 gives 3. For a splice, a Number
        /// of -1 becomes 1.
        /// </summary>
        private static void Find(string pinID, ref string conName, ref int pinNum, ref List<CircuitEntryAndPin> circuitEntryAndPins)
        {
            foreach (CircuitEntryAndPin item in circuitEntryAndPins)
            {
                if (item.ConnectorEntity is ConnectorEntity)
                {
                    ConnectorEntity connectorEntity = (item.ConnectorEntity as ConnectorEntity);
                    List<PinEntity> pins = item.PinEntity;
                    for(int i = 0; i < pins.Count; i++)
                    {
                        PinEntity pin = pins[i];
                        if (pin.Id.Equals(pinID))
                        {
                            conName = connectorEntity.Name;
                            if (pin.Number > -1)
                                pinNum = pin.Number;
                            else
                                pinNum = i + 1;
                            return;
                        }
                    }
                }
                else if (item.ConnectorEntity is SpliceEntity)
                {
                    SpliceEntity spliceEntity = (item.ConnectorEntity as SpliceEntity);
                    
                    List<PinEntity> pins = item.PinEntity;
                    foreach (PinEntity pin in pins)
                    {
                        if (pin.Id.Equals(pinID))
                        {
                            conName = spliceEntity.Name;
                            pinNum = pin.Number;
                            if (pinNum == -1) pinNum = 1;
                            return;
                        }
                    }
                }
            }
           
            // No owner was found, so the name is cleared and pinNum keeps the caller's value,
            // which is -1 in both constructors.
            conName = "";
        }

        
        #region Class
        /// <summary>
        /// Pairs a connector or splice entity with the pins found under it. ConnectorEntity holds
        /// either kind, and Find and the export step tell them apart by type.
        /// </summary>
        private class CircuitEntryAndPin
        {
            public ICircuitEntity ConnectorEntity { get; set; }
            public List<PinEntity> PinEntity { get; set; }

            public CircuitEntryAndPin(ICircuitEntity entity)
            {
                this.ConnectorEntity = entity;
                this.PinEntity = new List<PinEntity>();
            }

            /// <summary>
            /// Called after each pin is added, so the list stays ordered by newComparer throughout.
            /// </summary>
            public void SortPin()
            {
                this.PinEntity.Sort(new newComparer());
            }

            // Sort by pin number, otherwise by name length and then by name
            private class newComparer : IComparer<PinEntity>
            {
                /// <summary>
                /// When both pins have a number other than -1 they are ordered by number. Otherwise
                /// they are ordered by name length, then by string comparison of equal-length
                /// names, so A2 comes before A10 and A10 before A11. A numbered pin compared with
                /// an unnumbered one also falls to the name rule.
                /// </summary>
                public int Compare(PinEntity x, PinEntity y)
                {
                    if (x.Number != -1 && y.Number != -1) return x.Number - y.Number;
                    else
                    {
                        if (x.Name.Length == y.Name.Length) return x.Name.CompareTo(y.Name);
                        else return x.Name.Length - y.Name.Length;
                    }
                }
            }
        }

        /// <summary>
        /// Pairs a wire entity with the pins its connectivity record matches; the first two pins
        /// are the ends passed to RelationWire.
        /// </summary>
        private class CircuitEntryWire
        {
            public ICircuitEntity WireEntity { get; set; }
            public List<ICircuitEntity> PinEntity { get; set; }

            public CircuitEntryWire(ICircuitEntity entity)
            {
                this.WireEntity = entity;
                this.PinEntity = new List<ICircuitEntity>();
            }
        }
        #endregion
    }
}
