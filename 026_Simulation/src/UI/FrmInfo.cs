/*
 * Runs two analyses over a project's circuit designs, a connection analysis and a voltage-drop and
 * current simulation, and shows the results as grid tabs in ucDock1. The caller must set _project,
 * _designs and _app first. Each analysis reloads the entity managers and diagram sheets from the
 * server through GetEntityManager and rebuilds the id-to-design maps with Arrange. It then picks
 * candidate start pins and routes from each one through CircuitRouting, skipping pins that an
 * earlier route already reached. The routes go to PnlSimulationGrid panels. Both analyses return
 * an empty string on success, or a short message naming the first step that produced nothing.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using MongoRepository;
using NetDataAccess;
using NetDataPkg;
using NetDataPkg.NewLibData;
using Simulation.Table;
using Simulation.Class;
using Simulation.UC;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.IO;
using AccessConfigService;
using CircuitDesignPackage.Data;
using CommPackage;
using Simulation.Function;
using DevExpress.XtraSplashScreen;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Gui;
using Wire = NetDataPkg.NewLibData.Wire;

namespace Simulation.UI
{
    public partial class FrmInfo : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Library data keyed by schematic connection id and filled by GetLibDatas. It is never
        /// cleared here, so an id that already has an entry keeps it across later simulations.
        /// </summary>
        public Dictionary<String, Class.LibInfo> _libInfo = new Dictionary<string, Class.LibInfo>();

        /// <summary>
        /// Must be assigned before either analysis runs. GetEntityManager reads _project for
        /// project-level managers and enumerates _designs for per-design managers and sheets.
        /// </summary>
        public ProjectDB _project;
        public Dictionary<string, DesignDB> _designs;
        /// <summary>
        /// Entity managers keyed by document id. A design points into this map through its
        /// SchematicConnMgrId, EntityConnMgrId and EntityMgrId, and the project through its
        /// EntityMgrId.
        /// </summary>
        public Dictionary<string, EntityManager> _ems;
        /// <summary>
        /// Diagram sheets keyed by document id. Each analysis resets this map before calling
        /// GetEntityManager, which fills it as a side effect.
        /// </summary>
        public Dictionary<string, CircuitSheet> _sheets;
        /// <summary>
        /// Maps a schematic pin id to the key of its design in _designs. Every per-pin lookup goes
        /// through this map to reach that design's three entity managers.
        /// </summary>
        public Dictionary<string, string> _pindesignmap;
        public Dictionary<string, string> _conductordesignmap;
        public Dictionary<string, string> _emdesignMap;

        /// <summary>
        /// Result of the last successful CircuitSimulation. The outer key is a start (out) pin id,
        /// the middle key a route point key, and the inner map goes from element id to an
        /// RTObjectType tag.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, string>>> _routings;
        public string _selectroutingid;

        /// <summary>
        /// Passed unchanged to every PnlSimulationGrid that this form creates.
        /// </summary>
        public IApp _app;

        /// <summary>
        /// The function type string is kept only in the form's Tag.
        /// </summary>
        public FrmInfo(string functiontype)
        {
            InitializeComponent();

            Tag = functiontype;
        }

        /// <summary>
        /// Runs in a fixed order: managers, the entity-manager-to-design map, the pin-to-design
        /// map, candidate pins, routing, then the result panel. Each step returns as soon as its
        /// output is null or empty. These early returns show no message box; only the no-routes
        /// case at the end also shows one.
        /// </summary>
        public string CircuitConnectionAnaylsis()
        {
          
            Dictionary<string, Dictionary<string, string>> routings = new Dictionary<string, Dictionary<string, string>>();

            // Holds ids already reached by an earlier route. A pin in this list does not start a
            // new route, so each connected group is routed once. For example, with candidates A, B
            // and C, if A's route reaches B, then B is skipped and C is routed.
            List<string> dellists = new List<string>();

            _sheets = new Dictionary<string, CircuitSheet>();

            _ems = GetEntityManager();

            if (_ems == null || _ems.Count() == 0) return "Not Entity Manager";

            _emdesignMap = Simulation.Function.Arrange.GetEMDesignsMap(_designs);

            if (_emdesignMap == null || _emdesignMap.Count() == 0) return "Not Entity Manager, Design Map";

            _pindesignmap = Simulation.Function.Arrange.GetPinDesignMap(_designs, _ems);

            if (_pindesignmap == null || _pindesignmap.Count() == 0) return "Not Pin, Design Map";

            // Despite its name, this holds the ordered candidate start pins from GetArrnagePin,
            // not errors.
            List<string> errors = GetArrnagePin();

            if (errors == null || errors.Count() == 0) return "Not Get Routing Pin";

            // The progress form opens only after every precondition has passed, so the early
            // returns above have nothing to close.
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Circuit Routing..." + Environment.NewLine + "(0 / " + errors.Count() + ")");

            int progress = 1;
            foreach (string pinid in errors)
            {
                // The counter advances only for pins that are routed. When pins are skipped, the
                // number shown stays below the total.
                SplashScreenManager.Default.SetWaitFormDescription("Circuit Routing..." + Environment.NewLine + "(" + progress + " / " + errors.Count() + ")");

                if (routings.ContainsKey(pinid)) continue;

                if (dellists.Contains(pinid)) continue;
                if (!_pindesignmap.ContainsKey(pinid)) continue;

                // The route's keys are the ids reachable from this pin. The pin's own design is
                // passed alongside the full design and manager maps.
                Dictionary<string, string> route = Simulation.Function.CircuitRouting.FIndPinBaseRouting(pinid, _project, _designs[_pindesignmap[pinid]], _designs, _ems, _emdesignMap, _pindesignmap);

                // The list is re-deduplicated after each route. Contains on a list is a linear
                // scan, so the skip checks slow down as more of the circuit is covered.
                dellists.AddRange(route.Keys.ToList());
                dellists = dellists.Distinct().ToList();

                // Adding cannot throw, because the key was checked above. The placeholder is
                // replaced at once by the route.
                routings.Add(pinid, new Dictionary<string, string>());
                routings[pinid] = route;


                progress++;
            }

            if (routings.Count() == 0)
            {
                SplashScreenManager.CloseForm();
                DevExpress.XtraEditors.XtraMessageBox.Show("Not Routing");
                return "Not Routing";
            }

            // Every candidate pin has been processed at this point, so the panel receives all the
            // routes at once.
            CircuitConectionSetting(routings);


            SplashScreenManager.CloseForm();
            return "";

        }

        /// <summary>
        /// Follows the same pipeline as the connection analysis, with these differences. It also
        /// requires a conductor-to-design map. It takes its start pins from GetMinusdpin. It groups
        /// routes by their out pin. It prunes paths with Arrange.Removepath. It loads library data
        /// before building the result tabs. Every failure here also shows a message box.
        /// </summary>
        public string CircuitSimulation()
        {

            Dictionary<string, Dictionary<string, Dictionary<string, string>>> routings = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();

            _sheets = new Dictionary<string, CircuitSheet>();

            List<string> dellists = new List<string>();

            _ems = GetEntityManager();

            if (_ems == null || _ems.Count() == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Not Entity Manager");
                return "Not Entity Manager";
            }


            _emdesignMap = Simulation.Function.Arrange.GetEMDesignsMap(_designs);

            if (_emdesignMap == null || _emdesignMap.Count() == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Not Entity Manager, Design Map");
                return "Not Entity Manager, Design Map";
            }

            _pindesignmap = Simulation.Function.Arrange.GetPinDesignMap(_designs, _ems);

            if (_pindesignmap == null || _pindesignmap.Count() == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Not Pin, Design Map");
                return "Not Pin, Design Map";
            }

            _conductordesignmap = Simulation.Function.Arrange.GetConductorDesignMap(_designs, _ems);

            if (_conductordesignmap == null || _conductordesignmap.Count() == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Not Conductor, Design Map");
                return "Not Conductor, Design Map";
            }

            List<string> errors = GetMinusdpin();

            if (errors == null || errors.Count() == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Not Get Routing Pin");
                return "Not Get Routing Pin";
            }

            // Closes any progress form that is still open before opening a new one, so only one is
            // visible.
            if (SplashScreenManager.Default != null)
            {
                if (SplashScreenManager.Default.IsSplashFormVisible) SplashScreenManager.CloseForm();
            }
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Circuit Routing..." + Environment.NewLine + "(0 / " + errors.Count() + ")");
            
            int progress = 1;
            foreach(string pinid in errors)
            {
                SplashScreenManager.Default.SetWaitFormDescription("Circuit Routing..." + Environment.NewLine + "(" + progress + " / " + errors.Count() + ")");

                // Pins without a known design, or whose design is not loaded, are skipped before
                // any entity lookup.
                if (!_pindesignmap.ContainsKey(pinid)) continue;
                if (!_designs.ContainsKey(_pindesignmap[pinid])) continue;

                if (routings.ContainsKey(pinid)) continue;

                if (dellists.Contains(pinid)) continue;

                // Resolves the pin in three hops: from the schematic pin to its entity connection,
                // then to the PinEntity, all within the pin's design managers. The device is
                // reached through the schematic parent of the pin.
                SchmConn schpin = _ems[_designs[_pindesignmap[pinid]].SchematicConnMgrId].Entities[pinid] as SchmConn;
                EntityConn entitypin = _ems[_designs[_pindesignmap[pinid]].EntityConnMgrId].Entities[schpin.EntityConnId] as EntityConn;
                PinEntity pinent = _ems[_designs[_pindesignmap[pinid]].EntityMgrId].Entities[entitypin.EntityId] as PinEntity;

                SchmConn schdevice = _ems[_designs[_pindesignmap[pinid]].SchematicConnMgrId].Entities[schpin.ParentId] as SchmConn;

                // Only pins whose schematic parent is a device connector are routed.
                if (schdevice.Type != (int)EntityConnType.Device_Con) continue;

                EntityConn entitydevice = _ems[_designs[_pindesignmap[pinid]].EntityConnMgrId].Entities[schdevice.EntityConnId] as EntityConn;
                DeviceEntity devicement = _ems[_designs[_pindesignmap[pinid]].EntityMgrId].Entities[entitydevice.EntityId] as DeviceEntity;

                if (devicement == null) continue;

                // A DevicePin starts a route only when its device is a PowerUnit. Pins of other
                // subtypes, such as the ground pins GetMinusdpin selects, pass this check.
                if (pinent.SubType == (int)CircuitDesignPackage.EntityType.DevicePin)
                {
                    if (devicement.SubType != (int)CircuitDesignPackage.EntityType.PowerUnit) continue;
                }

                // Each route maps a point key to that point's elements, and each element is tagged
                // with an RTObjectType.
                Dictionary<string, Dictionary<string, string>> route = Simulation.Function.CircuitRouting.FindLoadPinBaseRouting(pinid, _project, _designs, _ems, _pindesignmap, _conductordesignmap);

                string outpin = "";
                string inpin = "";

                // inpin ends as the last inpin seen. outpin is updated only while no inpin has
                // appeared yet, so it is the last outpin before the first inpin. For example, with
                // X (outpin), Y (outpin), Z (inpin), W (outpin), outpin ends as Y and inpin as Z.
                foreach (var rts in route)
                {
                    foreach (var rt in rts.Value)
                    {
                        if (rt.Value == Simulation.Function.RTObjectType.inpin) inpin = rt.Key;
                        if (rt.Value == Simulation.Function.RTObjectType.outpin && inpin == "") outpin = rt.Key;
                    }
                }

                // A route with no outpin before its first inpin is dropped. Its ids are not
                // marked, so they can still start later routes.
                if (outpin != "")
                {
                    foreach (var rts in route)
                    {
                        // Keys may carry a suffix after '@'. Only the part before the first '@' is
                        // marked, to match the plain pin ids in the candidate list. For example,
                        // "p1@2" marks "p1".
                        string[] addpoints = rts.Key.Split('@');
                        dellists.Add(addpoints.First());

                        foreach (var rt in rts.Value)
                        {
                            string[] idarrary = rt.Key.Split('@');
                            dellists.Add(idarrary.First());
                        }
                    }

                    // Routes that share an out pin are merged into one group. A new point key is
                    // added with its elements. A point key already in the group keeps the element
                    // set it got first.
                    if (!routings.ContainsKey(outpin))
                    {
                        routings.Add(outpin, new Dictionary<string, Dictionary<string, string>>());
                        routings[outpin] = route;
                    }
                    else
                    {
                        // In the merge branch, every point key is marked. Element ids are marked
                        // again only for the points newly added.
                        foreach (var rts in route)
                        {
                            string[] addpoints = rts.Key.Split('@');
                            dellists.Add(addpoints.First());

                            if (!routings[outpin].ContainsKey(rts.Key))
                            {
                                routings[outpin].Add(rts.Key, rts.Value);
                                foreach (var rt in rts.Value)
                                {
                                    string[] idarrary = rt.Key.Split('@');
                                    dellists.Add(idarrary.First());
                                }
                            }
                        }
                    }

                    // Deduplicates once per kept route, after all of that route's ids have been
                    // appended.
                    dellists = dellists.Distinct().ToList();
                }

                progress++;
            }

            // The progress form is open at this point, so it must be closed before the message box
            // appears.
            if (routings.Count() == 0)
            {
                SplashScreenManager.CloseForm();
                DevExpress.XtraEditors.XtraMessageBox.Show("Not Routing");
                return "Not Routing";
            }

            SplashScreenManager.Default.SetWaitFormDescription("Circuit Path Arranging");
            // Each out-pin group's dictionary is passed to Removepath as the same object. Any
            // edits Removepath makes therefore carry into the library lookup and the result
            // panels.
            foreach(var route in routings)
            {
                Simulation.Function.Arrange.Removepath(route.Value, _project, _designs, _ems, _pindesignmap, _conductordesignmap);
            }

            SplashScreenManager.Default.SetWaitFormDescription("Calculating ...");

            // Runs one pass per library collection. Each pass adds only ids that have no _libInfo
            // entry yet, so when a serial number appears in more than one collection, the earlier
            // pass wins.
            GetLibDatas<Device>(routings, CollectionNames.Device, _libInfo);
            GetLibDatas<Wire>(routings, CollectionNames.Wire, _libInfo);
            GetLibDatas<Connector>(routings, CollectionNames.Connector, _libInfo);

            CircuitVAResultSetting(routings);

            // Stored only after the result panels are built. Any early return leaves the previous
            // value in place.
            _routings = routings;
            SplashScreenManager.CloseForm();
            return "";
        }

        /// <summary>
        /// Builds one empty table with the connection-analysis columns. It then hands the table,
        /// the routes, the maps and the sheets to a single grid panel and docks that panel as one
        /// tab. The File, Criteria and View menus are all hidden for this view.
        /// </summary>
        public void CircuitConectionSetting(Dictionary<string, Dictionary<string, string>> routings)
        {
            DataTable dtconnection = new DataTable();
            DataTable dt = new DataTable();

            ConnectionAnaylsisCol.ColumnSetting(ConnectionAnaylsisCol.DTConnection, dtconnection);

            // The ref arguments point at the form's own fields. Any reassignment the panel's
            // constructor makes to those parameters replaces the form's fields.
            PnlSimulationGrid ucroutingConnection = new PnlSimulationGrid(_app, ConnectionAnaylsisCol.DTConnection, dtconnection, routings, ref _project, ref _designs, _ems, _sheets, ref _pindesignmap, ref _emdesignMap);

            Text = SimulationCol.SimulationRoutingInformation;

            ucDock1.AddTabpage(ucroutingConnection, "Start Pin Conection Info");

            bsi_file.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            bsi_Criteria.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            bsi_View.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;


        }
        
        /// <summary>
        /// Creates four result tabs keyed by table name. The voltage-drop and short-current panels
        /// each receive a second table by ref: dtnormalcircuit and dtshortcircuit. Those same
        /// tables then become the data sources of the normal-circuit and short-circuit panels. The
        /// two tabs therefore show whatever the first two panels wrote into them.
        /// </summary>
        public void CircuitVAResultSetting(Dictionary<string, Dictionary<string, Dictionary<string, string>>> routings)
        {
            DataTable dtvoltagedrop = new DataTable(ConnectionAnaylsisCol.DTVoltageDropResult);
            // The local named for normal current is created with the short-current table name. The
            // same name is its key in the tab map below.
            DataTable dtnormalcurrent = new DataTable(ConnectionAnaylsisCol.DTShortCurrentResult);
            
            DataTable dtnormalcircuit = new DataTable(ConnectionAnaylsisCol.DTNormalCircuitCurrentResult);
            DataTable dtshortcircuit = new DataTable(ConnectionAnaylsisCol.DTShortCircuitCurrentResult);

            Dictionary<string, PnlSimulationGrid> netdata = new Dictionary<string, PnlSimulationGrid>();

            ConnectionAnaylsisCol.ColumnSetting(ConnectionAnaylsisCol.DTVoltageDropResult, dtvoltagedrop);
            ConnectionAnaylsisCol.ColumnSetting(ConnectionAnaylsisCol.DTShortCurrentResult, dtnormalcurrent);

            ConnectionAnaylsisCol.ColumnSetting(ConnectionAnaylsisCol.DTNormalCircuitCurrentResult, dtnormalcircuit);
            ConnectionAnaylsisCol.ColumnSetting(ConnectionAnaylsisCol.DTShortCircuitCurrentResult, dtshortcircuit);


            PnlSimulationGrid ucroutingVoltagedrop = new PnlSimulationGrid(_app, ConnectionAnaylsisCol.DTVoltageDropResult, dtvoltagedrop, ref dtnormalcircuit, routings, _libInfo, ref _project, ref _designs, _ems, _sheets, ref _pindesignmap, ref _emdesignMap);
            PnlSimulationGrid ucroutingShortcurrent = new PnlSimulationGrid(_app, ConnectionAnaylsisCol.DTShortCurrentResult, dtnormalcurrent, ref dtshortcircuit, routings, _libInfo, ref _project, ref _designs, _ems, _sheets, ref _pindesignmap, ref _emdesignMap);
            

            PnlSimulationGrid ucroutingNormalCircuit = new PnlSimulationGrid(_app, ConnectionAnaylsisCol.DTNormalCircuitCurrentResult, routings, _libInfo, ref _project, ref _designs, _ems, _sheets, ref _pindesignmap, ref _emdesignMap);
            PnlSimulationGrid ucroutingShortCircuit = new PnlSimulationGrid(_app, ConnectionAnaylsisCol.DTShortCircuitCurrentResult, routings, _libInfo, ref _project, ref _designs, _ems, _sheets, ref _pindesignmap, ref _emdesignMap);

            // Bound only after the first two panels have been constructed with these tables. View
            // setup runs after the binding.
            ucroutingNormalCircuit.gc.DataSource = dtnormalcircuit;
            ucroutingShortCircuit.gc.DataSource = dtshortcircuit;

            ucroutingNormalCircuit.GridViewBaseSetting();
            ucroutingShortCircuit.GridViewBaseSetting();

            // Tabs are added in this order: voltage drop, normal circuit, short current, short
            // circuit.
            netdata.Add(ConnectionAnaylsisCol.DTVoltageDropResult, ucroutingVoltagedrop);
            netdata.Add(ConnectionAnaylsisCol.DTNormalCircuitCurrentResult, ucroutingNormalCircuit);

            netdata.Add(ConnectionAnaylsisCol.DTShortCurrentResult, ucroutingShortcurrent);
            netdata.Add(ConnectionAnaylsisCol.DTShortCircuitCurrentResult, ucroutingShortCircuit);

            Text = SimulationCol.SimulationVoltageDrop_WiringProtecion;

            ucDock1.AddTabpage(netdata);

            // Only the View menu is hidden here; File and Criteria stay available for this view.
            bsi_View.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

        }

        /// <summary>
        /// Collects managers from two sources. The first is the project's own managers, fetched
        /// when _project is set. The second is each design's diagram load, which returns both
        /// entity managers and diagram sheets. Entries are keyed by document id, and the first
        /// entry for an id wins. A null server result, or a diagram load with a negative handshake,
        /// makes the method return null, and callers treat that as "no managers". With no project
        /// and no designs, it returns an empty map.
        /// </summary>
        private Dictionary<string, EntityManager> GetEntityManager()
        {
            Dictionary<string, EntityManager> ems = new Dictionary<string, EntityManager>();

            if (_project != null)
            {
                NetMessage reqMsg1 = new NetMessage(AccessConfiguration.User);
                NetMsgSetter.SetNetMsgForProjectMgrEntities(reqMsg1, _project, Apps.Group.ToString());
                MessageSender sender1 = new MessageSender(reqMsg1);
                NetMessage result1 = sender1.Send();
                
                if (result1 == null) return null;

                foreach (NetQuery q in result1.Queries)
                {
                    foreach (var doc in q.BsonDocuments)
                    {
                        // Each BSON document deserializes to an SzDoc. Its Content holds a
                        // MessagePack payload, which MsgPackSzrUtil unpacks into the actual
                        // object.
                        SzDoc szDoc = MongoDB.Bson.Serialization.BsonSerializer.Deserialize<SzDoc>(doc);

                        if (szDoc == null)
                        {
                            continue;
                        }

                        EntityManager em = MsgPackSzrUtil.Unpack<EntityManager>(szDoc.Content);
                        if (!ems.ContainsKey(szDoc.Id)) ems.Add(szDoc.Id, em);
                    }
                } 
            }

            if (_designs.Count() != 0)
            {
                foreach (var design in _designs.Values)
                {
                    NMCDiagramLoad diagram = new NMCDiagramLoad(design, false, false);
                    var reqMsg = diagram.Create();
                    var sender = new MessageSender(reqMsg);
                    var result = sender.Send();

                    // One failed design ends the whole load and discards the managers already
                    // collected.
                    if (result == null || result.Handshake < 0) return null;

                    foreach (var q in result.Queries)
                    {
                        foreach (var doc in q.BsonDocuments)
                        {
                            // The query's collection name decides whether the payload is an entity
                            // manager or a diagram sheet. Documents from other collections are
                            // ignored.
                            if (q.CollectionName.Equals(CollectionNames.EntityManager.ToString()))
                            {
                                SzDoc szDoc = MongoDB.Bson.Serialization.BsonSerializer.Deserialize<SzDoc>(doc);

                                if (szDoc == null)
                                {
                                    continue;
                                }

                                EntityManager em = MsgPackSzrUtil.Unpack<EntityManager>(szDoc.Content);
                                if (!ems.ContainsKey(szDoc.Id)) ems.Add(szDoc.Id, em);
                            }

                            if (q.CollectionName.Equals(CollectionNames.Diagram.ToString()))
                            {
                                SzDoc szDoc = MongoDB.Bson.Serialization.BsonSerializer.Deserialize<SzDoc>(doc);

                                if (szDoc == null)
                                {
                                    continue;
                                }

                                CircuitSheet cadsheet = MsgPackSzrUtil.Unpack<CircuitSheet>(szDoc.Content);
                                // Sheets go straight into the form's field rather than into the
                                // returned map.
                                if (!_sheets.ContainsKey(szDoc.Id)) _sheets.Add(szDoc.Id, cadsheet);
                            }
                        }
                    }
                }
            }

            return ems;
        }

        /// <summary>
        /// Gathers candidate start pins in four passes, and each pin is listed at most once. The
        /// passes collect, in order: D_Con1/D_Con2 pins of PowerUnit devices, D_Con1 pins under
        /// wire connectors, D_Con1 pins under voltage connectors, and finally every remaining
        /// D_Con1/D_Con2 pin. The order matters because the routing loop skips pins that earlier
        /// routes reached, so earlier categories start routes first.
        /// </summary>
        private List<string> GetArrnagePin()
        {
            List<string> pins = new List<string>();

            // 소모기기, 분전반
            foreach (var em in _ems)
            {
                if (em.Value.Entities.Count() == 0) continue;

                // A manager is scanned only if its first entity is a SchmConn. The remaining
                // entities are then cast directly.
                var symbol = em.Value.Entities.First().Value as SchmConn;
                if (symbol == null) continue;

                foreach (var entity in em.Value.Entities.Values)
                {
                    SchmConn schpin = (SchmConn)entity;

                    if (schpin.Type == (int)EntityConnType.D_Con1 || schpin.Type == (int)EntityConnType.D_Con2)
                    {
                        // The schematic parent must be in the same manager and must be a
                        // Device_Con. The pin must also map to a loaded design.
                        if (!em.Value.Entities.ContainsKey(schpin.ParentId)) continue;
                        if ((em.Value.Entities[schpin.ParentId] as SchmConn).Type != (int)EntityConnType.Device_Con) continue;
                        if (!_pindesignmap.ContainsKey(schpin.Id)) continue;
                        if (!_designs.ContainsKey(_pindesignmap[schpin.Id])) continue;

                        // The device is found through the pin's entity connection parent, not the
                        // schematic parent. A device entity not in the design's entity manager is
                        // skipped.
                        EntityConn node = _ems[_designs[_pindesignmap[schpin.Id]].EntityConnMgrId].Entities[schpin.EntityConnId] as EntityConn;

                        EntityConn device = _ems[_designs[_pindesignmap[schpin.Id]].EntityConnMgrId].Entities[node.ParentId] as EntityConn;
                        if (!_ems[_designs[_pindesignmap[schpin.Id]].EntityMgrId].Entities.ContainsKey(device.EntityId)) continue;
                        DeviceEntity devicement = _ems[_designs[_pindesignmap[schpin.Id]].EntityMgrId].Entities[device.EntityId] as DeviceEntity;
                        if (devicement == null) continue;
                        // Only pins of PowerUnit devices qualify in this pass.
                        if ((devicement as DeviceEntity).SubType != (int)CircuitDesignPackage.EntityType.PowerUnit) continue;

                        if (!pins.Contains(schpin.Id)) pins.Add(schpin.Id);
                    }
                }
            }

            // 간선시작점
            foreach (var em in _ems)
            {
                if (em.Value.Entities.Count() == 0) continue;

                var symbol = em.Value.Entities.First().Value as SchmConn;
                if (symbol == null) continue;

                foreach (var entity in em.Value.Entities.Values)
                {
                    SchmConn schpin = (SchmConn)entity;

                    // This pass takes only D_Con1 pins, and only those whose schematic parent is a
                    // wire connector.
                    if (schpin.Type == (int)EntityConnType.D_Con1)
                    {
                        if (em.Value.Entities.ContainsKey(schpin.ParentId))
                        {
                            if ((em.Value.Entities[schpin.ParentId] as SchmConn).Type == (int)EntityConnType.Wire_Con)
                            {
                                if (!pins.Contains(schpin.Id)) pins.Add(schpin.Id);
                            }
                        }
                    }
                }
            }

            // 교류수전(외부 전기 설비 끝)
            foreach (var em in _ems)
            {
                if (em.Value.Entities.Count() == 0) continue;

                var symbol = em.Value.Entities.First().Value as SchmConn;
                if (symbol == null) continue;

                foreach (var entity in em.Value.Entities.Values)
                {
                    SchmConn schpin = (SchmConn)entity;

                    if (schpin.Type == (int)EntityConnType.D_Con1)
                    {
                        if (em.Value.Entities.ContainsKey(schpin.ParentId))
                        {
                            // This pass uses the same test with a voltage connector as the parent.
                            if ((em.Value.Entities[schpin.ParentId] as SchmConn).Type == (int)EntityConnType.Voltage_Con)
                            {
                                if (!pins.Contains(schpin.Id)) pins.Add(schpin.Id);
                            }
                        }
                    }
                }
            }
            
            // 끊긴 포인트
            foreach (var em in _ems)
            {
                if (em.Value.Entities.Count() == 0) continue;

                var symbol = em.Value.Entities.First().Value as SchmConn;
                if (symbol == null) continue;

                foreach (var entity in em.Value.Entities.Values)
                {
                    SchmConn schpin = (SchmConn)entity;

                    // This pass has no parent check. Any D_Con1 or D_Con2 pin not already listed
                    // is appended last.
                    if (schpin.Type == (int)EntityConnType.D_Con1 || schpin.Type == (int)EntityConnType.D_Con2)
                    {
                        if (!pins.Contains(schpin.Id)) pins.Add(schpin.Id);
                    }
                }
            }
            

            return pins;
        }
        
        /// <summary>
        /// Selects the simulation's start pins in a single pass over the pins under device
        /// connectors. For a PowerUnit device, a pin qualifies if its subtype is DevicePin or its
        /// name is "-". For any other device, a pin qualifies only if its subtype is Ground. There
        /// is no duplicate check; the routing loop's own skip checks cover repeats.
        /// </summary>
        private List<string> GetMinusdpin()
        {
            List<string> pins = new List<string>();

            // 분전반
            foreach (var em in _ems)
            {
                if (em.Value.Entities.Count() == 0) continue;

                var symbol = em.Value.Entities.First().Value as SchmConn;
                if (symbol == null) continue;

                foreach (var entity in em.Value.Entities.Values)
                {
                    SchmConn schpin = (SchmConn)entity;

                    if (schpin.Type == (int)EntityConnType.D_Con1 || schpin.Type == (int)EntityConnType.D_Con2)
                    {
                        if (!em.Value.Entities.ContainsKey(schpin.ParentId)) continue;
                        if ((em.Value.Entities[schpin.ParentId] as SchmConn).Type != (int)EntityConnType.Device_Con) continue;
                        if (!_pindesignmap.ContainsKey(schpin.Id)) continue;
                        if (!_designs.ContainsKey(_pindesignmap[schpin.Id])) continue;

                        // The node, device and pin lookups run before the device's presence in the
                        // entity manager is tested. The PinEntity is read straight from the node's
                        // EntityId.
                        EntityConn node = _ems[_designs[_pindesignmap[schpin.Id]].EntityConnMgrId].Entities[schpin.EntityConnId] as EntityConn;
                        EntityConn device = _ems[_designs[_pindesignmap[schpin.Id]].EntityConnMgrId].Entities[node.ParentId] as EntityConn;
                        PinEntity pinent = _ems[_designs[_pindesignmap[schpin.Id]].EntityMgrId].Entities[node.EntityId] as PinEntity;

                        if (!_ems[_designs[_pindesignmap[schpin.Id]].EntityMgrId].Entities.ContainsKey(device.EntityId)) continue;

                        DeviceEntity devicement = _ems[_designs[_pindesignmap[schpin.Id]].EntityMgrId].Entities[device.EntityId] as DeviceEntity;
                        if (devicement == null) continue;

                        // The device's subtype decides which pin test applies, so a Ground pin of
                        // a PowerUnit does not qualify unless it is a DevicePin or named "-".
                        if (devicement.SubType == (int)CircuitDesignPackage.EntityType.PowerUnit)
                        {
                            if (pinent.SubType == (int)CircuitDesignPackage.EntityType.DevicePin)
                            {
                                pins.Add(schpin.Id);
                            }
                            else if (pinent.Name == "-")
                            {
                                pins.Add(schpin.Id);
                            }
                        }
                        else if(pinent.SubType == (int)CircuitDesignPackage.EntityType.Ground)
                        {
                            pins.Add(schpin.Id);
                        }
                    }
                }
            }
            
            return pins;
        }

        private List<string> GetErrorSymbol()
        {
            List<string> pins = new List<string>();
            
            // 분전반
            foreach (var em in _ems)
            {
                if (em.Value.Entities.Count() == 0) continue;

                var symbol = em.Value.Entities.First().Value as SchmConn;
                if (symbol == null) continue;

                foreach (var entity in em.Value.Entities.Values)
                {
                    SchmConn schpin = (SchmConn)entity;

                    if (schpin.Type == (int)EntityConnType.D_Con1 || schpin.Type == (int)EntityConnType.D_Con2)
                    {
                        if (!em.Value.Entities.ContainsKey(schpin.ParentId)) continue;
                        if ((em.Value.Entities[schpin.ParentId] as SchmConn).Type != (int)EntityConnType.Device_Con) continue;
                        if (!_pindesignmap.ContainsKey(schpin.Id))
                        {
                            EntityConn node = _ems[_designs[_pindesignmap[schpin.Id]].EntityConnMgrId].Entities[schpin.EntityConnId] as EntityConn;
                            EntityConn device = _ems[_designs[_pindesignmap[schpin.Id]].EntityConnMgrId].Entities[node.ParentId] as EntityConn;
                            PinEntity pinent = _ems[_designs[_pindesignmap[schpin.Id]].EntityMgrId].Entities[node.EntityId] as PinEntity;
                        }
                    }
                }
            }
            
            return pins;
        }

        /// <summary>
        /// Fills outlibinfo with library records from one collection. It first indexes, for every
        /// design's schematic connections, the owning design key and a library serial number. The
        /// entity is looked up in the design's entity manager first, then in the project's. When a
        /// connection has no entity connection, its schematic parent's is used. It then loads the
        /// whole collection and adds a LibInfo for each indexed id whose serial number the
        /// collection holds.
        /// </summary>
        private void GetLibDatas<T>(Dictionary<string, Dictionary<string, Dictionary<string, string>>> routings, CollectionNames collectionName, Dictionary<string, LibInfo> outlibinfo) where T : class, MongoRepository.IEntity
        {
            List<string> ids = new List<string>();
            Dictionary<string, string> designids = new Dictionary<string, string>();
            Dictionary<string, string> libids = new Dictionary<string, string>();
            List<string> libseriallist = new List<string>();

            // Gathers every id that appears in the routes: the out pins, the point keys and the
            // element ids.
            foreach (var rts in routings)
            {
                if (!ids.Contains(rts.Key)) ids.Add(rts.Key);

                foreach (var route in rts.Value)
                {
                    if (!ids.Contains(route.Key)) ids.Add(route.Key);

                    foreach(var rt in route.Value)
                    {
                        if (!ids.Contains(rt.Key)) ids.Add(rt.Key);
                    }
                }
            }

            foreach(var design in  _designs)
            {
                // Every design's three managers and the project's entity manager must be in _ems,
                // or the indexer throws.
                EntityManager schmansamgr = _ems[design.Value.SchematicConnMgrId];
                EntityManager entityansamgr = _ems[design.Value.EntityConnMgrId];
                EntityManager entitymgr = _ems[design.Value.EntityMgrId];
                EntityManager projectentitymgr = _ems[_project.EntityMgrId];

                foreach(var sch in schmansamgr.Entities.Values)
                {
                    SchmConn schpin = (SchmConn)sch;
                    if (!designids.ContainsKey(schpin.Id)) designids.Add(schpin.Id, design.Key);

                    string entityconnid;

                    // If the connection has its own entity connection, the serial number comes
                    // from that entity. Otherwise it falls back to the schematic parent's entity
                    // connection.
                    if (entityansamgr.Entities.ContainsKey(schpin.EntityConnId))
                    {
                        string entityid = (entityansamgr.Entities[schpin.EntityConnId] as EntityConn).EntityId;
                        if (entitymgr.Entities.ContainsKey(entityid))
                        {
                            if (!libids.ContainsKey(schpin.Id))
                            {
                                string libserialnumber = GetLibid(entitymgr.Entities[entityid]);
                                // An empty serial number is not stored, so that id gets no library
                                // record in any pass.
                                if (libserialnumber != "") libids.Add(schpin.Id, libserialnumber);
                            }
                        }
                        else if (projectentitymgr.Entities.ContainsKey(entityid))
                        {
                            if (!libids.ContainsKey(schpin.Id))
                            {
                                string libserialnumber = GetLibid(projectentitymgr.Entities[entityid]);
                                if (libserialnumber != "") libids.Add(schpin.Id, libserialnumber);
                            }
                        }
                    }
                    else
                    {
                        if (schmansamgr.Entities.ContainsKey(schpin.ParentId) )
                        {
                            SchmConn schdeivce = schmansamgr.Entities[schpin.ParentId] as SchmConn;
                            if (entityansamgr.Entities.ContainsKey(schdeivce.EntityConnId))
                            {
                                string entityid = (entityansamgr.Entities[schdeivce.EntityConnId] as EntityConn).EntityId;
                                if (entitymgr.Entities.ContainsKey(entityid))
                                {
                                    if (!libids.ContainsKey(schpin.Id))
                                    {
                                        string libserialnumber = GetLibid(entitymgr.Entities[entityid]);
                                        if (libserialnumber != "") libids.Add(schpin.Id, libserialnumber);
                                    }
                                }
                                else if (projectentitymgr.Entities.ContainsKey(entityid))
                                {
                                    if (!libids.ContainsKey(schpin.Id))
                                    {
                                        string libserialnumber = GetLibid(projectentitymgr.Entities[entityid]);
                                        if (libserialnumber != "") libids.Add(schpin.Id, libserialnumber);
                                    }
                                }
                            }
                        }
                    }

                    entityconnid = "";

                    // For counter connectors, the parent's entity supplies the serial number only
                    // when the connection's own lookup stored nothing. Entries already present are
                    // kept.
                    if ((EntityConnType)schpin.Type == EntityConnType.Symbol_InCounter_Con)
                    {
                        if (!designids.ContainsKey(schpin.Id)) designids.Add(schpin.Id, design.Key);

                        if (schmansamgr.Entities.ContainsKey(schpin.ParentId)) entityconnid = (schmansamgr.Entities[schpin.ParentId] as SchmConn).EntityConnId;
                        if (entityansamgr.Entities.ContainsKey(entityconnid))
                        {
                            string entityid = (entityansamgr.Entities[entityconnid] as EntityConn).EntityId;
                            if (entitymgr.Entities.ContainsKey(entityid))
                            {
                                if (!libids.ContainsKey(schpin.Id))
                                {
                                    string libserialnumber = GetLibid(entitymgr.Entities[entityid]);
                                    if (libserialnumber != "") libids.Add(schpin.Id, libserialnumber);
                                }
                            }
                            else if (projectentitymgr.Entities.ContainsKey(entityid))
                            {
                                if (!libids.ContainsKey(schpin.Id))
                                {
                                    string libserialnumber = GetLibid(projectentitymgr.Entities[entityid]);
                                    if (libserialnumber != "") libids.Add(schpin.Id, libserialnumber);
                                }
                            }
                        }
                    }
                }
            }

            // Repeats the counter-connector lookup over every design, under the same keep-existing
            // rule.
            foreach (var design in _designs)
            {
                EntityManager schmansamgr = _ems[design.Value.SchematicConnMgrId];
                EntityManager entityansamgr = _ems[design.Value.EntityConnMgrId];
                EntityManager entitymgr = _ems[design.Value.EntityMgrId];
                EntityManager projectentitymgr = _ems[_project.EntityMgrId];

                foreach (var sch in schmansamgr.Entities.Values)
                {
                    SchmConn schpin = (SchmConn)sch;

                    string entityconnid = "";

                    if ((EntityConnType)schpin.Type == EntityConnType.Symbol_InCounter_Con)
                    {
                        if (!designids.ContainsKey(schpin.Id)) designids.Add(schpin.Id, design.Key);

                        if (schmansamgr.Entities.ContainsKey(schpin.ParentId)) entityconnid = (schmansamgr.Entities[schpin.ParentId] as SchmConn).EntityConnId;
                        if (entityansamgr.Entities.ContainsKey(entityconnid))
                        {
                            string entityid = (entityansamgr.Entities[entityconnid] as EntityConn).EntityId;
                            if (entitymgr.Entities.ContainsKey(entityid))
                            {
                                if (!libids.ContainsKey(schpin.Id))
                                {
                                    string libserialnumber = GetLibid(entitymgr.Entities[entityid]);
                                    if (libserialnumber != "") libids.Add(schpin.Id, libserialnumber);
                                }
                            }
                            else if (projectentitymgr.Entities.ContainsKey(entityid))
                            {
                                if (!libids.ContainsKey(schpin.Id))
                                {
                                    string libserialnumber = GetLibid(projectentitymgr.Entities[entityid]);
                                    if (libserialnumber != "") libids.Add(schpin.Id, libserialnumber);
                                }
                            }
                        }
                    }
                }
            }
            
            // For each routed id with a known design, the serial number of its schematic parent is
            // collected into libseriallist. An id without a design leaves schid as a blank
            // SchmConn.
            foreach (string id in ids)
            {
                SchmConn schid = new SchmConn();

                if (designids.ContainsKey(id))
                {
                    SchmConn me = _ems[_designs[designids[id]].SchematicConnMgrId].Entities[id] as SchmConn;
                    schid = _ems[_designs[designids[id]].SchematicConnMgrId].Entities[me.ParentId] as SchmConn;
                }

                if(libids.ContainsKey(schid.Id))
                {
                    if (!libseriallist.Contains(libids[schid.Id])) libseriallist.Add(libids[schid.Id]);
                }
            }

            string dbname = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.CircuitDesign.ToString());
            // Loads the whole collection of type T, which is then looked up by the serial numbers
            // gathered above.
            Dictionary<string, T> insymgr2 = NetObjGetter.FindDocuments<T>(dbname, collectionName);

            foreach (var lib in libids)
            {
                // Existing entries are never replaced, so across the three calls the first
                // collection that contains a serial number decides the record.
                if (!outlibinfo.ContainsKey(lib.Key))
                {
                    if (insymgr2.ContainsKey(lib.Value))
                    {
                        // The runtime type of the library object chooses which LibInfo setter
                        // fills the record. Wire here is the NetDataPkg library type.
                        if (insymgr2[lib.Value] is Device)
                        {
                            LibInfo info = new LibInfo();
                            info.SetDevice((insymgr2[lib.Value] as Device));
                            outlibinfo.Add(lib.Key, info);
                        }
                        else if (insymgr2[lib.Value] is Connector)
                        {
                            LibInfo info = new LibInfo();
                            info.SetConnector((insymgr2[lib.Value] as Connector));
                            outlibinfo.Add(lib.Key, info);
                        }
                        else if (insymgr2[lib.Value] is Wire)
                        {
                            LibInfo info = new LibInfo();
                            info.SetWire((insymgr2[lib.Value] as Wire));
                            outlibinfo.Add(lib.Key, info);
                        }
                    }
                }
            }
        }


    }
}
