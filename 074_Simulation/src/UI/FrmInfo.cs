/*
 * Runs two circuit analyses over the form's project and designs and shows the results as grid tabs
 * in the docked panel. Both entry methods fetch every entity manager and sheet over the message
 * service and build the manager-to-design and pin-to-design maps. They then pick ordered start
 * pins and trace each one through the routing functions, skipping any pin already reached by an
 * earlier trace. The connection analysis shows a single routing table. The simulation also prunes
 * paths, loads electrical, physical and other library data for the routed objects from the
 * database, and shows four result grids. Maps and managers live in public fields so the grid
 * panels can receive them by reference.
 */
namespace Simulation.UI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;
    using CircuitDesignPackage.Data;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Entity;
    using CircuitDesignPresentor.Network;
    using CircuitDesignPresentor.IO;
    using CircuitDesignPresentor.Helper.Library;
    using DevExpress.XtraSplashScreen;
    using Lemonade.Mathmatics;
    using NetDataPkg;
    using NetDataPkg.LibBaseData;
    using LibBaseData = NetDataPkg.LibBaseData;
    using CircuitDesignPresentor.Gui;
    using CommPackage;
    using System.Data;
    using DevExpress.XtraEditors;
    using DevExpress.XtraBars;
    using Simulation.UC;
    using Simulation.Table;
    using Simulation.Function;

    public partial class FrmInfo : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Project whose entity manager is fetched first and also serves as the fallback source of
        /// library ids for entities a design's own manager lacks.
        /// </summary>
        public ProjectDB _project;
        /// <summary>
        /// Designs keyed by design key. Each value names its schematic-connection,
        /// entity-connection and entity manager ids, which are the keys used to index _ems. It must
        /// be set before either analysis runs, because GetEntityManager counts it.
        /// </summary>
        public Dictionary<string, DesignDB> _designs;
        /// <summary>
        /// Every fetched entity manager, keyed by document id; rebuilt at the start of each
        /// analysis.
        /// </summary>
        public Dictionary<string, EntityManager> _ems;
        /// <summary>
        /// Circuit sheets unpacked from the design loads, keyed by sheet id. Each analysis resets
        /// it to an empty dictionary before GetEntityManager adds to it, so the sheets from an
        /// earlier run are not kept.
        /// </summary>
        public Dictionary<string, CircuitSheet> _sheets;
        /// <summary>
        /// Maps a schematic pin id to its design key. Most lookups chain through it, pin id to
        /// design to manager id to manager to entity.
        /// </summary>
        public Dictionary<string, string> _pindesignmap;
        /// <summary>
        /// Conductor-to-design map, built only by CircuitSimulation and passed to the load routing
        /// and to path pruning.
        /// </summary>
        public Dictionary<string, string> _conductordesignmap;
        public Dictionary<string, string> _emdesignMap;
        /// <summary>
        /// Simulation result with three levels: output pin id, then path key, then pin key mapped
        /// to its routing object type string. It is stored only after the result grids are built.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, string>>> _routings;
        /// <summary>
        /// The three library data maps are keyed by schematic connection id and are filled by
        /// CircuitSimulation before the result grids read them.
        /// </summary>
        public Dictionary<string, LibBaseData.ElectricalData> _electricaldata = new Dictionary<string, LibBaseData.ElectricalData>();
        public Dictionary<string, LibBaseData.PhysicalData> _physicaldata = new Dictionary<string, LibBaseData.PhysicalData>();
        public Dictionary<string, LibBaseData.ETCData> _etcdata = new Dictionary<string, LibBaseData.ETCData>();
        public string _selectroutingid;
        public IApp _app;

        #region 기본 ##########################################################################################
        /// <summary>
        /// Builds the menus and dock panel, then keeps the caller's function type in Tag.
        /// </summary>
        public FrmInfo(string functiontype)
        {
            InitializeComponent();
            this.Tag = functiontype;
        }

        #endregion 기본 ##########################################################################################

        #region 회로 시뮬레이션 ##########################################################################################
        /// <summary>
        /// Traces connections from each candidate pin and shows them in one grid. It returns an
        /// empty string on success or a short reason on failure; failures before the splash is
        /// shown only return a reason, without a message box. The steps must run in this order,
        /// because the pin-to-design map needs the managers and the pin selection needs that map.
        /// </summary>
        public string CircuitConnectionAnaylsis()
        {
            // Start pin id mapped to the routing dictionary that FIndPinBaseRouting returned for
            // it.
            Dictionary<string, Dictionary<string, string>> routings = new Dictionary<string, Dictionary<string, string>>();
            // Ids already reached by some earlier trace; a candidate found here is not traced
            // again.
            List<string> checkids = new List<string>();
            this._sheets = new Dictionary<string, CircuitSheet>();
            // A null result means a message send returned nothing, and that ends the run as well
            // as an empty one.
            _ems = GetEntityManager();
            if (_ems == null || _ems.Count() == 0) return "Not Entity Manager";
            _emdesignMap = Arrange.GetEMDesignsMap(_designs);
            if (_emdesignMap == null || _emdesignMap.Count() == 0) return "Not Entity Manager, Design Map";
            _pindesignmap = Arrange.GetPinDesignMap(_designs, _ems);
            if (_pindesignmap == null || _pindesignmap.Count() == 0) return "Not Pin, Design Map";

            // Pins come back in priority order, so the pins that come first become the start
            // points and swallow the pins they reach.
            List<string> pins = GetArrnagePin();
            if (pins == null || pins.Count() == 0) return "Not Get Routing Pin";
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Circuit Routing..." + Environment.NewLine + "(0 / " + pins.Count() + ")");
            int index = 1;
            // Example: for pins [A, B, C], if the trace from A returns keys {A, B}, then checkids
            // becomes [A, B]. B is skipped and C is traced next, so routings ends with the keys A
            // and C.
            foreach (var id in pins)
            {
                // The counter advances only when a pin is actually traced, so the shown count
                // counts traced pins and can stay below the total while pins are being skipped.
                SplashScreenManager.Default.SetWaitFormDescription("Circuit Routing..." + Environment.NewLine + "(" + index + " / " + pins.Count() + ")");
                if (routings.ContainsKey(id)) continue;
                if (checkids.Contains(id)) continue;

                // A pin without a design entry cannot resolve its design, so it is skipped rather
                // than allowed to fail the indexer on the next line.
                if (!_pindesignmap.ContainsKey(id)) continue;
                var dict = Function.CircuitRouting.FIndPinBaseRouting(id, _project, _designs[_pindesignmap[id]], _designs, _ems, _emdesignMap, _pindesignmap);
                // Every key of the trace, the start pin included, is marked as checked, and
                // Distinct keeps the list from growing with repeats.
                checkids.AddRange(dict.Keys.ToList());
                checkids = checkids.Distinct().ToList();
                // The empty entry is replaced at once by the returned dictionary; the Add still
                // throws if the key already exists, which the check above prevents.
                routings.Add(id, new Dictionary<string, string>());
                routings[id] = dict;
                index++;
            }
            // No pin produced a trace, so the splash is closed before the message box appears and
            // the grid is never built.
            if (routings.Count() == 0)
            {
                SplashScreenManager.CloseForm();
                DevExpress.XtraEditors.XtraMessageBox.Show("Not Routing");
                return "Not Routing";
            }

            CircuitConectionSetting(routings);
            SplashScreenManager.CloseForm();
            return "";
        }
        /// <summary>
        /// Runs the load routing simulation: picks load-side start pins, traces each one, groups
        /// the traces by the output pin they lead back to, then prunes them, loads library data and
        /// builds the four result grids. It returns an empty string on success. Each failure shows
        /// a message box and returns the same text. Unlike the connection analysis, it also needs
        /// the conductor-to-design map.
        /// </summary>
        public string CircuitSimulation()
        {
            // Output pin id mapped to path key, and path key mapped to a pin key and its routing
            // object type.
            Dictionary<string, Dictionary<string, Dictionary<string, string>>> routings = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
            this._sheets = new Dictionary<string, CircuitSheet>();
            List<string> checkids = new List<string>();
            _ems = GetEntityManager();
            if (_ems == null || _ems.Count() == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Not Entity Manager");
                return "Not Entity Manager";
            }
            _emdesignMap = Arrange.GetEMDesignsMap(_designs);
            if (_emdesignMap == null || _emdesignMap.Count() == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Not Entity Manager, Design Map");
                return "Not Entity Manager, Design Map";
            }
            _pindesignmap = Arrange.GetPinDesignMap(_designs, _ems);
            if (_pindesignmap == null || _pindesignmap.Count() == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Not Pin, Design Map");
                return "Not Pin, Design Map";
            }
            _conductordesignmap = Arrange.GetConductorDesignMap(_designs, _ems);
            if (_conductordesignmap == null || _conductordesignmap.Count() == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Not Conductor, Design Map");
                return "Not Conductor, Design Map";
            }

            List<string> pins = GetMinusdpin();
            if (pins == null || pins.Count() == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Not Get Routing Pin");
                return "Not Get Routing Pin";
            }

            // Closes a splash that is still visible from elsewhere before this method opens its
            // own.
            if(DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
            {
                if(DevExpress.XtraSplashScreen.SplashScreenManager.Default.IsSplashFormVisible) DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            }

            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Circuit Routing..." + Environment.NewLine + "(0 / " + pins.Count() + ")");
            int index = 1;
            // Each pin passes a chain of checks before it is traced. It needs a known design, must
            // not yet be a routing key, and must not already be checked. Its parent connection
            // must be a symbol whose entity is a device. Wiring device pins are traced only on
            // throw-out switches.
            foreach (var id in pins)
            {
                SplashScreenManager.Default.SetWaitFormDescription("Circuit Routing..." + Environment.NewLine + "(" + index + " / " + pins.Count() + ")");
                // Both the map entry and the design must exist, because the lookups below index
                // straight into them.
                if (!_pindesignmap.ContainsKey(id)) continue;
                if (!_designs.ContainsKey(_pindesignmap[id])) continue;
                if (routings.ContainsKey(id)) continue;
                if (checkids.Contains(id)) continue;
                // Resolves the pin three ways: schematic connection to entity connection to pin
                // entity, then the parent schematic connection to its entity connection and device
                // entity.
                var schconn = _ems[_designs[_pindesignmap[id]].SchematicConnMgrId].Entities[id] as SchmConn;
                var entityconn = _ems[_designs[_pindesignmap[id]].EntityConnMgrId].Entities[schconn.EntityConnId] as EntityConn;
                var pinentity = _ems[_designs[_pindesignmap[id]].EntityMgrId].Entities[entityconn.EntityId] as PinEntity;
                var parentinschconn = _ems[_designs[_pindesignmap[id]].SchematicConnMgrId].Entities[schconn.ParentId] as SchmConn;
                if (parentinschconn.Type != (int)SchmConn.ConnectivityType.Symbol) continue;
                var parentinentityconn = _ems[_designs[_pindesignmap[id]].EntityConnMgrId].Entities[parentinschconn.EntityConnId] as EntityConn;
                var deviceentity = _ems[_designs[_pindesignmap[id]].EntityMgrId].Entities[parentinentityconn.EntityId] as DeviceEntity;

                // A parent whose entity is not a DeviceEntity gives null from the cast and is
                // skipped.
                if (deviceentity == null)continue;
                if(pinentity.SubType == (int)PinEntity.SubTypes.WiringDevicePin)
                {
                    if (deviceentity.SubType != (int)DeviceEntity.SubTypes.ThrowOutSwitch) continue;
                }

                // The index advances for every pin that reaches this trace, whether or not the
                // trace yields an output pin.
                var dict = CircuitRouting.FindLoadPinBaseRouting(id, _project, _designs, _ems, _pindesignmap, _conductordesignmap);
                string outpin = "";
                string inpin = "";
                // Scans every pin of every path in enumeration order. inpin becomes the last
                // in-pin seen, and outpin becomes the last out-pin seen before the first in-pin.
                // Example: for P1 out, P2 out, P3 in, P4 out, outpin is P2, and P4 is ignored
                // because inpin is already set. inpin is not reset between paths.
                foreach (var path in dict)
                {
                    foreach(var pin in path.Value)
                    {
                        if (pin.Value == RTObjectType.inpin)
                        {
                            inpin = pin.Key;
                        }
                        if (pin.Value == RTObjectType.outpin &&inpin == "")
                        {
                            outpin = pin.Key;
                        }
                    }
                }
                // When no out-pin comes before the first in-pin, the trace is dropped, and none of
                // its ids are marked, so those pins can still start their own trace.
                if (outpin != "")
                {
                    foreach (var path in dict)
                    {
                        // Path and pin keys are split at '@', and only the part before the first
                        // '@' is marked as checked.
                        var pns = path.Key.Split(new char[] { '@' });
                        checkids.Add(pns.First());
                        foreach (var pin in path.Value)
                        {
                            var greenbox = pin.Key.Split(new char[] { '@' });
                            checkids.Add(greenbox.First());
                        }
                    }
                    // Traces that lead to the same output pin are merged under that key. A path
                    // key already present keeps its first pin dictionary, and only new path keys
                    // are added.
                    if (!routings.ContainsKey(outpin))
                    {
                        routings.Add(outpin, new Dictionary<string, Dictionary<string, string>>());
                        routings[outpin] = dict;
                    }
                    else
                    {
                        foreach (var path in dict)
                        {
                            var pns = path.Key.Split(new char[] { '@' });
                            checkids.Add(pns.First());
                            if (!routings[outpin].ContainsKey(path.Key))
                            {
                                routings[outpin].Add(path.Key, path.Value);
                                foreach(var pin in path.Value)
                                {
                                    var pns1 = pin.Key.Split(new char[] { '@' });
                                    checkids.Add(pns1.First());
                                }

                            
                            }
                        }
                    }
                    checkids = checkids.Distinct().ToList();
                }
                index++;

            }
            // No trace reached an output pin, so nothing is pruned or shown and the splash is
            // closed before the message box.
            if(routings.Count() == 0)
            {
                SplashScreenManager.CloseForm();
                DevExpress.XtraEditors.XtraMessageBox.Show("Not Routing");
                return "Not Routing";
            }
            SplashScreenManager.Default.SetWaitFormDescription("Circuit Path Arranging");
            // Each output pin's paths are handed to Removepath together with the maps this run
            // just built.
            foreach (var route in routings)
            {
                Arrange.Removepath(route.Value, _project, _designs, _ems, _pindesignmap, _conductordesignmap);
            }

            SplashScreenManager.Default.SetWaitFormDescription("Calculating ...");
            // The library data must be loaded before CircuitVAResultSetting, which passes these
            // fields to the result panels.
            _electricaldata = GetElectricalDatas(routings);
            _physicaldata = GetWirePhysicalDatas(routings);
            _etcdata = GetWireETCDatas(routings);

            CircuitVAResultSetting(routings);

            // Stored last, so _routings changes only after a run that reached the result grids.
            _routings = routings;

            SplashScreenManager.CloseForm();
            return "";
        }

        /// <summary>
        /// Builds one connection grid from the start pin routings and adds it as a tab. It then
        /// hides the File, Criteria and View menus, so none of their report, criteria or background
        /// commands can be reached from this form.
        /// </summary>
        public void CircuitConectionSetting(Dictionary<string, Dictionary<string, string>> routings)
        {
            DataTable ndt = new DataTable();
            DataTable cndt = new DataTable();

            // Adds the connection columns to the empty table before the panel receives it.
            Table.ConnectionAnaylsisCol.ColumnSetting(Table.ConnectionAnaylsisCol.DTConnection, ndt);

            // The project, designs and both maps go in by reference, so the panel can replace them
            // in these fields.
            var pns = new Simulation.UC.PnlSimulationGrid(_app, Table.ConnectionAnaylsisCol.DTConnection, ndt, routings, ref _project, ref _designs, _ems, _sheets, ref _pindesignmap, ref _emdesignMap);

            this.Text = SimulationCol.SimulationRoutingInformation;

            ucDock1.AddTabpage(pns, "Start Pin Conection Info");
            bsi_file.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            bsi_Criteria.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            bsi_View.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }
        /// <summary>
        /// Builds four result grids, voltage drop, short current, normal circuit current and short
        /// circuit current, and adds them to the dock panel keyed by table name. It then hides only
        /// the View menu, so the File and Criteria commands stay available.
        /// </summary>
        public void CircuitVAResultSetting(Dictionary<string, Dictionary<string, Dictionary<string, string>>> routings)
        {
            DataTable vdt = new DataTable(ConnectionAnaylsisCol.DTVoltageDropResult);
            DataTable sdt = new DataTable(ConnectionAnaylsisCol.DTShortCurrentResult);
            DataTable ndt = new DataTable(ConnectionAnaylsisCol.DTNormalCircuitCurrentResult);
            DataTable cndt = new DataTable(ConnectionAnaylsisCol.DTShortCircuitCurrentResult);
            Dictionary<string, Simulation.UC.PnlSimulationGrid> pnlsgrids = new Dictionary<string, PnlSimulationGrid>();

            // Each table gets its column set by name before any panel sees it.
            Table.ConnectionAnaylsisCol.ColumnSetting(Table.ConnectionAnaylsisCol.DTVoltageDropResult, vdt);
            Table.ConnectionAnaylsisCol.ColumnSetting(Table.ConnectionAnaylsisCol.DTShortCurrentResult, sdt);
            Table.ConnectionAnaylsisCol.ColumnSetting(Table.ConnectionAnaylsisCol.DTNormalCircuitCurrentResult, ndt);
            Table.ConnectionAnaylsisCol.ColumnSetting(Table.ConnectionAnaylsisCol.DTShortCircuitCurrentResult, cndt); 


            // The normal and short circuit current tables go by reference into the voltage drop
            // and short current panels. The same two table objects later become the data sources
            // of the other two grids.
            var vpns = new Simulation.UC.PnlSimulationGrid(_app, Table.ConnectionAnaylsisCol.DTVoltageDropResult, vdt, ref ndt, routings, _electricaldata, _physicaldata, ref _project, ref _designs, _ems, _sheets, ref _pindesignmap, ref _emdesignMap);
            var spns = new Simulation.UC.PnlSimulationGrid(_app, Table.ConnectionAnaylsisCol.DTShortCurrentResult, sdt, ref cndt, routings, _electricaldata, _physicaldata, ref _project, ref _designs, _ems, _sheets, ref _pindesignmap, ref _emdesignMap);
            // These two panels are built without a table. Their grids are bound afterwards to the
            // tables shared with the first two panels.
            var nrpns = new Simulation.UC.PnlSimulationGrid(_app, Table.ConnectionAnaylsisCol.DTNormalCircuitCurrentResult,  routings, _electricaldata, _physicaldata, ref _project, ref _designs, _ems, _sheets, ref _pindesignmap, ref _emdesignMap);
            var crpns = new Simulation.UC.PnlSimulationGrid(_app, Table.ConnectionAnaylsisCol.DTShortCircuitCurrentResult, routings,  _electricaldata, _physicaldata, ref _project, ref _designs, _ems, _sheets, ref _pindesignmap, ref _emdesignMap);
            nrpns.gc.DataSource = ndt;
            crpns.gc.DataSource = cndt;
            // Runs after DataSource is assigned, so the base grid settings are applied to grids
            // that already have their tables.
            nrpns.GridViewBaseSetting();
            crpns.GridViewBaseSetting();


            // The keys are the table names, so adding the same name twice would throw; all four
            // names here are used once each.
            pnlsgrids.Add(Table.ConnectionAnaylsisCol.DTVoltageDropResult, vpns);
            pnlsgrids.Add(Table.ConnectionAnaylsisCol.DTNormalCircuitCurrentResult, nrpns);
            pnlsgrids.Add(Table.ConnectionAnaylsisCol.DTShortCurrentResult, spns);
            pnlsgrids.Add(Table.ConnectionAnaylsisCol.DTShortCircuitCurrentResult, crpns);

            this.Text = SimulationCol.SimulationVoltageDrop_WiringProtecion;
            ucDock1.AddTabpage(pnlsgrids);
            bsi_View.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }

        /// <summary>
        /// Collects entity managers in two stages, the project's managers first and then each
        /// design's diagram load, and adds the design's sheets to _sheets as it goes. A null
        /// response to any send makes the whole result null, and the managers gathered so far are
        /// discarded. For a repeated document id, the first manager that came in is kept.
        /// </summary>
        private Dictionary<string, EntityManager> GetEntityManager()
        {
            var datas = new Dictionary<string, EntityManager>();
            // With no project, only the per-design stage runs.
            if (_project != null)
            {
                NetMessage netmsg = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.CircuitDesigner.ToString());
                NetMsgSetter.SetNetMsgForProjectMgrEntities(this._project, netmsg);
                MessageSender sender = new MessageSender(netmsg);
                NetMessage response1 = sender.Send(true);
                if (response1 == null) return null;

                // Null queries are skipped. In this stage the content is unpacked before the
                // duplicate check, so a repeated id is still unpacked and then dropped.
                foreach (NetQuery query in response1.Queries)
                {
                    if (query == null) continue;
                    List<SzLargeDoc>.Enumerator enumerator2 = query.LargeDocs.GetEnumerator();
                    while (enumerator2.MoveNext())
                    {
                        SzLargeDoc current = enumerator2.Current;
                        var entitymanager = MsgPackSzrUtil.Unpack<EntityManager>(current.Content);
                        if (!datas.ContainsKey((current).Id))
                            datas.Add((current).Id, entitymanager);
                    }
                }
            }

            // _designs must not be null here, because Count() is called on it directly.
            if (_designs.Count() > 0)
            {
                foreach (var des in _designs.Values)
                {
                    NMCDiagramLoad load = new NMCDiagramLoad(des, false, false);
                    NetMessage netmsg = load.Create();
                    MessageSender sender = new MessageSender(netmsg);
                    var response = sender.Send(true);
                    if (response == null) return null;


                    foreach (NetQuery query in response.Queries)
                    {
                        List<SzLargeDoc>.Enumerator enumerator2 = query.LargeDocs.GetEnumerator();
                        while (enumerator2.MoveNext())
                        {
                            SzLargeDoc current = enumerator2.Current;
                            // Here the unpack waits until the id is known to be new.
                            if (!datas.ContainsKey(current.Id))
                            {
                                var entitymanager = MsgPackSzrUtil.Unpack<EntityManager>(current.Content);
                                datas.Add((current).Id, entitymanager);
                            }
                        }
                        // Small documents are unpacked as circuit sheets, and the first sheet seen
                        // for an id is kept.
                        foreach (SzSmallDoc doc3 in query.SmallDocs)
                        {
                            if (!_sheets.ContainsKey(doc3.Id))
                            {
                                var schconn = MsgPackSzrUtil.Unpack<CircuitSheet>(doc3.Content);
                                _sheets.Add(doc3.Id, schconn);
                            }
                        }
                    }
                }
            
            }
            return datas;
        }

        /// <summary>
        /// Returns every Pin or SymbolPin schematic connection once, ordered by four passes. The
        /// first pass takes pins on symbols whose device is a throw-out switch. The second takes
        /// pins whose parent is a sheet, the third pins whose parent is Ref2, and the last all
        /// remaining Pin and SymbolPin entries. The connection analysis traces them in this order,
        /// so earlier groups become the start points.
        /// </summary>
        private List<string> GetArrnagePin()
        {
            List<string> ids = new List<string>();
            foreach (var ems in _ems)
            {
                if (ems.Value.Entities.Count() == 0) continue;
                // Only a manager whose first entity is a SchmConn is taken as a
                // schematic-connection manager. The cast in the foreach below then expects every
                // entity in it to be a SchmConn.
                var schconn = ems.Value.Entities.First().Value as SchmConn;
                if (schconn == null) continue;
                foreach (SchmConn sch in ems.Value.Entities.Values)
                {
                    // The parent must exist in the same manager and be a symbol; the design's
                    // other managers are then reached through _pindesignmap.
                    if (sch.Type == (int)SchmConn.ConnectivityType.Pin || sch.Type == (int)SchmConn.ConnectivityType.SymbolPin)
                    {
                        if (!ems.Value.Entities.ContainsKey(sch.ParentId)) continue;
                        if ((ems.Value.Entities[sch.ParentId] as SchmConn).Type != (int)SchmConn.ConnectivityType.Symbol) continue;

                        if (!_pindesignmap.ContainsKey(sch.Id)) continue;
                        if (!_designs.ContainsKey(_pindesignmap[sch.Id])) continue;
                        // Goes from the pin's entity connection to its parent's entity connection,
                        // then to the device entity.
                        var entityconnpin = _ems[_designs[_pindesignmap[sch.Id]].EntityConnMgrId].Entities[sch.EntityConnId] as EntityConn;
                        var parentinentityconn = _ems[_designs[_pindesignmap[sch.Id]].EntityConnMgrId].Entities[entityconnpin.ParentId] as EntityConn;
                        if (!_ems[_designs[_pindesignmap[sch.Id]].EntityMgrId].Entities.ContainsKey(parentinentityconn.EntityId)) continue;
                        var deviceentity = _ems[_designs[_pindesignmap[sch.Id]].EntityMgrId].Entities[parentinentityconn.EntityId] as DeviceEntity;
                        if (deviceentity == null) continue;
                        if (deviceentity.SubType != (int)DeviceEntity.SubTypes.ThrowOutSwitch) continue;


                        // ids.Contains keeps each id once across all four passes, at the cost of a
                        // linear search per add.
                        if (!ids.Contains(sch.Id))
                            ids.Add(sch.Id);
                    }
                }
            }
            foreach (var ems in _ems)
            {
                if (ems.Value.Entities.Count() == 0) continue;
                var schconn = ems.Value.Entities.First().Value as SchmConn;
                if (schconn == null) continue;
                foreach (SchmConn sch in ems.Value.Entities.Values)
                {
                    if (sch.Type == (int)SchmConn.ConnectivityType.Pin)
                    {
                        if (!ems.Value.Entities.ContainsKey(sch.ParentId)) continue;
                        // The second and third passes take only Pin type, not SymbolPin, and do
                        // not look at the device.
                        if ((ems.Value.Entities[sch.ParentId] as SchmConn).Type != (int)SchmConn.ConnectivityType.Sheet) continue;

                        if (!ids.Contains(sch.Id))
                            ids.Add(sch.Id);
                    }
                }
            }
            foreach (var ems in _ems)
            {
                if (ems.Value.Entities.Count() == 0) continue;
                var schconn = ems.Value.Entities.First().Value as SchmConn;
                if (schconn == null) continue;
                foreach (SchmConn sch in ems.Value.Entities.Values)
                {
                    if (sch.Type == (int)SchmConn.ConnectivityType.Pin)
                    {
                        if (!ems.Value.Entities.ContainsKey(sch.ParentId)) continue;
                        if ((ems.Value.Entities[sch.ParentId] as SchmConn).Type != (int)SchmConn.ConnectivityType.Ref2) continue;

                        if (!ids.Contains(sch.Id))
                            ids.Add(sch.Id);
                    }
                }
            }
            // This pass adds every remaining Pin or SymbolPin, so the full result holds all of
            // them and only the order depends on the earlier passes.
            foreach (var ems in _ems)
            {
                if (ems.Value.Entities.Count() == 0) continue;
                var schconn = ems.Value.Entities.First().Value as SchmConn;
                if (schconn == null) continue;
                foreach (SchmConn sch in ems.Value.Entities.Values)
                {
                    if (sch.Type == (int)SchmConn.ConnectivityType.Pin || sch.Type == (int)SchmConn.ConnectivityType.SymbolPin)
                    {
                        if (!ids.Contains(sch.Id))
                            ids.Add(sch.Id);
                    }
                }
            }
            return ids;
        }
        /// <summary>
        /// Selects the load-side start pins for the simulation. Only Pin or SymbolPin entries under
        /// a symbol with a DeviceEntity qualify. On a throw-out switch it takes wiring device pins
        /// and any pin whose name is "-". On other devices it takes terminal pins only. Nothing
        /// here removes duplicate ids; the routing loop skips repeats.
        /// </summary>
        private List<string> GetMinusdpin()
        {
            List<string> ids = new List<string>();
            foreach (var ems in _ems)
            {
                if (ems.Value.Entities.Count() == 0) continue;
                var schconn = ems.Value.Entities.First().Value as SchmConn;
                if (schconn == null) continue;
                foreach (SchmConn sch in ems.Value.Entities.Values)
                {
                    if (sch.Type == (int)SchmConn.ConnectivityType.Pin || sch.Type == (int)SchmConn.ConnectivityType.SymbolPin)
                    {
                        if (!ems.Value.Entities.ContainsKey(sch.ParentId)) continue;
                        if ((ems.Value.Entities[sch.ParentId] as SchmConn).Type != (int)SchmConn.ConnectivityType.Symbol) continue;

                        if (!_pindesignmap.ContainsKey(sch.Id)) continue;
                        if (!_designs.ContainsKey(_pindesignmap[sch.Id])) continue;
                        var entityconnpin = _ems[_designs[_pindesignmap[sch.Id]].EntityConnMgrId].Entities[sch.EntityConnId] as EntityConn;
                        var parentinentityconn = _ems[_designs[_pindesignmap[sch.Id]].EntityConnMgrId].Entities[entityconnpin.ParentId] as EntityConn;
                        // This cast is not null-checked; its SubType and Name are read below.
                        var pinentity = _ems[_designs[_pindesignmap[sch.Id]].EntityMgrId].Entities[entityconnpin.EntityId] as PinEntity;
                        if (!_ems[_designs[_pindesignmap[sch.Id]].EntityMgrId].Entities.ContainsKey(parentinentityconn.EntityId)) continue;
                        var deviceentity = _ems[_designs[_pindesignmap[sch.Id]].EntityMgrId].Entities[parentinentityconn.EntityId] as DeviceEntity;
                        if (deviceentity == null) continue;

                        if(deviceentity.SubType == (int)DeviceEntity.SubTypes.ThrowOutSwitch)
                        {
                            if(pinentity.SubType == (int)PinEntity.SubTypes.WiringDevicePin)
                            {
                                ids.Add(sch.Id);
                            }
                            else
                            {
                                if (pinentity.Name == "-")
                                {
                                    ids.Add(sch.Id);
                                }
                            }
                        }
                        else
                        {
                            if(pinentity.SubType == (int)PinEntity.SubTypes.TerminalPin)
                            {
                                ids.Add(sch.Id);
                            }
                        }
                    }
                }
            }

            // Ids keep the order of the managers and their entities.
            return ids;
        }

        /// <summary>
        /// Builds electrical library data keyed by schematic connection id. It maps each schematic
        /// connection of every design to a library id through its entity connection, falling back
        /// to its parent entry. It collects the library ids of the parents of the routed ids and
        /// fetches those in one database call. Then every mapped connection whose library id came
        /// back gets that data.
        /// </summary>
        private Dictionary<string, LibBaseData.ElectricalData> GetElectricalDatas(Dictionary<string, Dictionary<string, Dictionary<string, string>>> routings)
        {
            Dictionary<string, LibBaseData.ElectricalData> electricsldata = new Dictionary<string, LibBaseData.ElectricalData>();
            List<string> ids = new List<string>();
            Dictionary<string, string> sldatamap = new Dictionary<string, string>();
            Dictionary<string, string> sldesignmap = new Dictionary<string, string>();
            List<string> dbids = new List<string>();

            // Gathers output pin ids, path keys and pin keys once each; ids.Contains keeps the
            // list free of repeats.
            foreach (var start in routings)
            {
                if (!ids.Contains(start.Key)) ids.Add(start.Key);
                foreach (var path in start.Value)
                {
                    if (!ids.Contains(path.Key)) ids.Add(path.Key);
                    foreach (var pin in path.Value)
                    {
                        if (!ids.Contains(pin.Key)) ids.Add(pin.Key);
                    }
                }
            }

            foreach (var des in _designs)
            {
                EntityManager schematicconnectionmanager = _ems[des.Value.SchematicConnMgrId];
                EntityManager entityconnectionmanager = _ems[des.Value.EntityConnMgrId];
                EntityManager entitymanager = _ems[des.Value.EntityMgrId];
                // The project manager is looked up on every design so entities missing from the
                // design's entity manager can still be resolved there.
                EntityManager projentitymanager = _ems[_project.EntityMgrId];

                foreach (SchmConn schConn in schematicconnectionmanager.Entities.Values)
                {
                    // Records which design owns each connection; the first design that lists an id
                    // keeps it.
                    if (!sldesignmap.ContainsKey(schConn.Id)) sldesignmap.Add(schConn.Id, des.Key);
                    // The library id comes from the design entity if present, otherwise from the
                    // project entity. Empty library ids are not recorded, and a connection keeps
                    // its first library id.
                    if (entityconnectionmanager.Entities.ContainsKey(schConn.EntityConnId))
                    {
                        var eid = (entityconnectionmanager.Entities[schConn.EntityConnId] as EntityConn).EntityId;
                        if (entitymanager.Entities.ContainsKey(eid))
                        {
                            if (!sldatamap.ContainsKey(schConn.Id))
                            {
                                var libid = GetLibid(entitymanager.Entities[eid]);
                                if (libid != "")
                                    sldatamap.Add(schConn.Id, libid);
                            }
                        }
                        else
                        {
                            if (projentitymanager.Entities.ContainsKey(eid))
                            {
                                if (!sldatamap.ContainsKey(schConn.Id))
                                {
                                    var libid = GetLibid(projentitymanager.Entities[eid]);
                                    if (libid != "")
                                        sldatamap.Add(schConn.Id, libid);
                                }
                            }
                        }
                    }
                    else if (entityconnectionmanager.Entities.ContainsKey(schConn.ParentId))
                    {
                        // When the connection has no entity connection of its own, the parent id
                        // is looked up in the entity connection manager instead, and the library
                        // id is resolved through that entry.
                        var inentity = entityconnectionmanager.Entities[schConn.ParentId] as SchmConn;
                        if (entityconnectionmanager.Entities.ContainsKey(inentity.EntityConnId))
                        {
                            var eid = (entityconnectionmanager.Entities[inentity.EntityConnId] as EntityConn).EntityId;
                            if (entitymanager.Entities.ContainsKey(eid))
                            {
                                if (!sldatamap.ContainsKey(schConn.Id))
                                {
                                    var libid = GetLibid(entitymanager.Entities[eid]);
                                    if (libid != "")
                                        sldatamap.Add(schConn.Id, libid);
                                }
                            }
                            else
                            {
                                if (projentitymanager.Entities.ContainsKey(eid))
                                {
                                    if (!sldatamap.ContainsKey(schConn.Id))
                                    {
                                        var libid = GetLibid(projentitymanager.Entities[eid]);
                                        if (libid != "")
                                            sldatamap.Add(schConn.Id, libid);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            foreach (var id in ids)
            {
                // For an id that the design map does not know, this default instance stays in
                // place and only its own Id is looked up in sldatamap.
                SchmConn inschConn = new SchmConn();
                if (sldesignmap.ContainsKey(id))
                {
                    var schConn = _ems[_designs[sldesignmap[id]].SchematicConnMgrId].Entities[id] as SchmConn;
                    // The parent connection is used, so for a pin the database ids come from its
                    // parent's library entry.
                    inschConn = _ems[_designs[sldesignmap[id]].SchematicConnMgrId].Entities[schConn.ParentId] as SchmConn;
                }
                if (sldatamap.ContainsKey(inschConn.Id))
                {
                    if (!dbids.Contains(sldatamap[inschConn.Id]))
                        dbids.Add(sldatamap[inschConn.Id]);
                }
            }

            // One database call for all collected library ids; the returned dictionary is keyed by
            // library id.
            var eldatas = DBCommand.GetElectricalDatas(dbids);

            // Fills data for every mapped connection, routed or not, whose library id was fetched.
            // Example: if pin P1's parent S1 maps to library L, then L is fetched, and both S1 and
            // any other connection mapped to L receive the same data.
            foreach (var sl in sldatamap)
            {
                if (!electricsldata.ContainsKey(sl.Key))
                {
                    if (eldatas.ContainsKey(sl.Value))
                    {
                        electricsldata.Add(sl.Key, eldatas[sl.Value]);
                    }
                }
            }




            return electricsldata;
        }
        /// <summary>
        /// Builds physical library data keyed by wire id. Only Wire-type schematic connections are
        /// mapped, and each wire takes its library id from its parent connection's entity. Unlike
        /// the electrical lookup, the routed ids are matched against the wires directly, not
        /// through their parents.
        /// </summary>
        private Dictionary<string, LibBaseData.PhysicalData> GetWirePhysicalDatas(Dictionary<string, Dictionary<string, Dictionary<string, string>>> routings)
        {
            Dictionary<string, LibBaseData.PhysicalData> physicalsldata = new Dictionary<string, LibBaseData.PhysicalData>();
            List<string> ids = new List<string>();
            Dictionary<string, string> sldatamap = new Dictionary<string, string>();
            Dictionary<string, string> sldesignmap = new Dictionary<string, string>();
            List<string> dbids = new List<string>();

            foreach (var start in routings)
            {
                if (!ids.Contains(start.Key)) ids.Add(start.Key);
                foreach (var path in start.Value)
                {
                    if (!ids.Contains(path.Key)) ids.Add(path.Key);
                    foreach (var pin in path.Value)
                    {
                        if (!ids.Contains(pin.Key)) ids.Add(pin.Key);
                    }
                }
            }

            foreach (var des in _designs)
            {
                EntityManager schematicconnectionmanager = _ems[des.Value.SchematicConnMgrId];
                EntityManager entityconnectionmanager = _ems[des.Value.EntityConnMgrId];
                EntityManager entitymanager = _ems[des.Value.EntityMgrId];
                EntityManager projentitymanager = _ems[_project.EntityMgrId];

                foreach (SchmConn schConn in schematicconnectionmanager.Entities.Values)
                {
                    var eid = "";
                    // Only wires get a design entry and a library id here.
                    if (schConn.Type != (int)SchmConn.ConnectivityType.Wire) continue;
                    if (!sldesignmap.ContainsKey(schConn.Id)) sldesignmap.Add(schConn.Id, des.Key);
                    // The entity connection comes from the wire's parent; a wire whose parent is
                    // not in the manager keeps the initial eid.
                    if (schematicconnectionmanager.Entities.ContainsKey(schConn.ParentId))
                        eid = (schematicconnectionmanager.Entities[schConn.ParentId] as SchmConn).EntityConnId;
                    if (entityconnectionmanager.Entities.ContainsKey(eid))
                    {
                        var entityid = (entityconnectionmanager.Entities[eid] as EntityConn).EntityId;
                        if (entitymanager.Entities.ContainsKey(entityid))
                        {
                            if (!sldatamap.ContainsKey(schConn.Id))
                            {
                                var libid = GetLibid(entitymanager.Entities[entityid]);
                                if (libid != "")
                                    sldatamap.Add(schConn.Id, libid);
                            }
                        }
                        else
                        {
                            if (projentitymanager.Entities.ContainsKey(entityid))
                            {
                                if (!sldatamap.ContainsKey(schConn.Id))
                                {
                                    var libid = GetLibid(projentitymanager.Entities[entityid]);
                                    if (libid != "")
                                        sldatamap.Add(schConn.Id, libid);
                                }
                            }
                        }
                    }
                }
            }

            // Only routed ids that are themselves mapped wires contribute library ids to the
            // query.
            foreach (var id in ids)
            {
                if (sldatamap.ContainsKey(id))
                {
                    if (!dbids.Contains(sldatamap[id]))
                        dbids.Add(sldatamap[id]);
                }
            }

            var phdatas = DBCommand.GetPhysicalDatas(dbids);

            // Every mapped wire whose library id came back gets the data, including wires that no
            // route contains.
            foreach (var sl in sldatamap)
            {
                if (!physicalsldata.ContainsKey(sl.Key))
                {
                    if (phdatas.ContainsKey(sl.Value))
                    {
                        physicalsldata.Add(sl.Key, phdatas[sl.Value]);
                    }
                }
            }




            return physicalsldata;
        }
        /// <summary>
        /// Same steps as GetWirePhysicalDatas, but it fetches the ETC library data for the routed
        /// wires. The result is stored in _etcdata, and the result grids built here are not handed
        /// it.
        /// </summary>
        private Dictionary<string, LibBaseData.ETCData> GetWireETCDatas(Dictionary<string, Dictionary<string, Dictionary<string, string>>> routings)
        {
            Dictionary<string, LibBaseData.ETCData> etcsldata = new Dictionary<string, LibBaseData.ETCData>();
            List<string> ids = new List<string>();
            Dictionary<string, string> sldatamap = new Dictionary<string, string>();
            Dictionary<string, string> sldesignmap = new Dictionary<string, string>();
            List<string> dbids = new List<string>();

            foreach (var start in routings)
            {
                if (!ids.Contains(start.Key)) ids.Add(start.Key);
                foreach (var path in start.Value)
                {
                    if (!ids.Contains(path.Key)) ids.Add(path.Key);
                    foreach (var pin in path.Value)
                    {
                        if (!ids.Contains(pin.Key)) ids.Add(pin.Key);
                    }
                }
            }

            foreach (var des in _designs)
            {
                EntityManager schematicconnectionmanager = _ems[des.Value.SchematicConnMgrId];
                EntityManager entityconnectionmanager = _ems[des.Value.EntityConnMgrId];
                EntityManager entitymanager = _ems[des.Value.EntityMgrId];
                EntityManager projentitymanager = _ems[_project.EntityMgrId];

                foreach (SchmConn schConn in schematicconnectionmanager.Entities.Values)
                {
                    var eid = "";
                    if (schConn.Type != (int)SchmConn.ConnectivityType.Wire) continue;
                    if (!sldesignmap.ContainsKey(schConn.Id)) sldesignmap.Add(schConn.Id, des.Key);
                    if (schematicconnectionmanager.Entities.ContainsKey(schConn.ParentId))
                        eid = (schematicconnectionmanager.Entities[schConn.ParentId] as SchmConn).EntityConnId;
                    if (entityconnectionmanager.Entities.ContainsKey(eid))
                    {
                        var entityid = (entityconnectionmanager.Entities[eid] as EntityConn).EntityId;
                        if (entitymanager.Entities.ContainsKey(entityid))
                        {
                            if (!sldatamap.ContainsKey(schConn.Id))
                            {
                                var libid = GetLibid(entitymanager.Entities[entityid]);
                                if (libid != "")
                                    sldatamap.Add(schConn.Id, libid);
                            }
                        }
                        else
                        {
                            if (projentitymanager.Entities.ContainsKey(entityid))
                            {
                                if (!sldatamap.ContainsKey(schConn.Id))
                                {
                                    var libid = GetLibid(projentitymanager.Entities[entityid]);
                                    if (libid != "")
                                        sldatamap.Add(schConn.Id, libid);
                                }
                            }
                        }
                    }
                }
            }

            foreach (var id in ids)
            {
                if (sldatamap.ContainsKey(id))
                {
                    if (!dbids.Contains(sldatamap[id]))
                        dbids.Add(sldatamap[id]);
                }
            }

            // Keyed by library id like the other lookups; the local name is reused from the
            // physical-data method.
            var phdatas = DBCommand.GetETCDatas(dbids);

            foreach (var sl in sldatamap)
            {
                if (!etcsldata.ContainsKey(sl.Key))
                {
                    if (phdatas.ContainsKey(sl.Value))
                    {
                        etcsldata.Add(sl.Key, phdatas[sl.Value]);
                    }
                }
            }




            // Empty when no routed wire mapped to a library id that the database returned.
            return etcsldata;
        }
        #endregion 회로 시뮬레이션 ##########################################################################################

    }
}
