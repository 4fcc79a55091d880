/*
 * Shows circuit simulation results in a DevExpress grid and links each row back to the schematic
 * views. A constructor stores the shared project, design, entity-manager, library and routing
 * maps, then uses the table type string to pick a fill routine. For voltage-drop and short-current
 * results, that routine builds one row per load path under each power-out pin, adds per-wire rows
 * to a second table the caller passes in, and binds the first table to the grid. Binding raises
 * gc_DataSourceChanged, which, like pressing F5, has ECalculation recompute the calculated cells
 * of every grid row. Double-clicking a row rebuilds the CAD tabs of the enclosing PnlDock for that
 * row's routing. Order matters: _dtType, _PathSwitch and _conductordesignmap must be set before
 * the DataSource assignment that triggers the recompute.
 */
using ZenbeNex;
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views;
using CircuitDesignPackage.Document;
using Simulation.UI;
using System.Collections.Generic;
using Simulation.Function;
using System.Linq;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using Simulation.Table;
using Simulation.Class;
using DevExpress.XtraGrid.Columns;

namespace Simulation.UC
{
    public partial class PnlSimulationGrid : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Passed on to RoutingDesign.GetRoutingDesign when a row is double-clicked.
        /// </summary>
        private IApp _app;
        /// <summary>
        /// Its EntityMgrId names the project entity manager, which is searched when a load or pin
        /// entity is not in its design's own manager.
        /// </summary>
        private ProjectDB _project;
        /// <summary>
        /// Compared against the ConnectionAnaylsisCol DT constants to pick the fill routine in the
        /// constructors and the recompute branch on F5 and on rebinding. The parameterless
        /// constructor leaves it empty.
        /// </summary>
        private string _dtType = "";
        /// <summary>
        /// Designs keyed by the values stored in _pindesignmap and _conductordesignmap. Each design
        /// supplies the ids of its schematic-connection, entity-connection and entity managers
        /// within _ems.
        /// </summary>
        private Dictionary<string, DesignDB> _designs;
        /// <summary>
        /// Entity managers keyed by manager id. Lookups index their Entities by schematic,
        /// connection or entity id.
        /// </summary>
        private Dictionary<string, EntityManager> _ems;
        private Dictionary<string, CircuitSheet> _sheets;
        /// <summary>
        /// Maps a pin's schematic id to the key of its design in _designs. Pins are looked up
        /// through the indexer, so each pin reached that way needs an entry.
        /// </summary>
        private Dictionary<string, string> _pindesignmap;
        private Dictionary<string, string> _emdesignMap;
        /// <summary>
        /// Routing paths for the connection table, keyed by the routing id read from the StartPinId
        /// column on double-click.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _routings;
        /// <summary>
        /// Library data keyed by schematic id: rated voltage for power sources, allowable current
        /// for fuses and wires, and cross-section area for wires and conductors. Each lookup checks
        /// the key first; when it is absent, the cell stays empty or a default is used.
        /// </summary>
        private Dictionary<string, LibInfo> _libInfo;
        /// <summary>
        /// Power-out pin id, then routing start pin id, then the path as object id to object-type
        /// string. The path's enumeration order is read as the order along the circuit: the code
        /// takes its first entry, walks it in reverse, and acts on entries that come after a given
        /// pin.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, string>>> _sroutings;
        /// <summary>
        /// Conductor id to design key, filled by Arrange.GetConductorDesignMap inside
        /// VoltageSetting and ShortCurrentDTSetting. It is null until one of them runs, so the
        /// wire-row loops and the recompute handlers depend on that call coming first.
        /// </summary>
        private Dictionary<string, string> _conductordesignmap;

        /// <summary>
        /// Routing start pin id to the switch id on that path. Built in ShortCurrentDTSetting and
        /// kept so the short-current recompute can pass it to ECalculation later.
        /// </summary>
        private Dictionary<string, string> _PathSwitch;

        /// <summary>
        /// Grid control and its view, created and wired to the handlers below in
        /// InitializeComponent.
        /// </summary>
        public DevExpress.XtraGrid.GridControl gc;
        public DevExpress.XtraGrid.Views.Grid.GridView gv;
        /// <summary>
        /// Builds only the designer layout; no maps or table type are stored and the grid stays
        /// unbound.
        /// </summary>
        public PnlSimulationGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the maps used by the voltage-drop and short-current code but fills no table and
        /// leaves the grid unbound. The ref parameters are copied into fields as references to the
        /// same objects: later changes inside those maps show here, but reassigning the caller's
        /// variable does not.
        /// </summary>
        public PnlSimulationGrid(IApp app, string dtType, Dictionary<string, Dictionary<string, Dictionary<string, string>>> routings, Dictionary<string, LibInfo> libInfo, ref ProjectDB project, ref Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems, Dictionary<string, CircuitSheet> sheets, ref Dictionary<string, string> pindesignmap, ref Dictionary<string, string> emdesignMap)
        {
            InitializeComponent();

            _app = app;
            _project = project;
            _designs = designs;
            _ems = ems;
            _sheets = sheets;
            _pindesignmap = pindesignmap;
            _emdesignMap = emdesignMap;
            _sroutings = routings;
            _libInfo = libInfo;
            _dtType = dtType;
        }
        /// <summary>
        /// Connection-table form: stores the single-level _routings used by the double-click
        /// handler, fills the grid from dt according to the table type, then applies column
        /// visibility and alignment.
        /// </summary>
        public PnlSimulationGrid(IApp app, string dtType, DataTable dt, Dictionary<string, Dictionary<string, string>> routings, ref ProjectDB project, ref Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems, Dictionary<string, CircuitSheet> sheets, ref Dictionary<string, string> pindesignmap, ref Dictionary<string, string> emdesignMap)
        {
            InitializeComponent();

            _app = app;
            _project = project;
            _designs = designs;
            _ems = ems;
            _sheets = sheets;
            _pindesignmap = pindesignmap;
            _emdesignMap = emdesignMap;
            _routings = routings;
            _dtType = dtType;

            if (dtType == ConnectionAnaylsisCol.DTConnection)
                ConnectionDataDTSetting(dt);
            else if (dtType == ConnectionAnaylsisCol.DTConnectionResult)
                ResultDataDTSetting(dt);

            // Runs after the fill because it walks the columns that the fill produced in the view.
            GridViewBaseSetting();
            
        }
        /// <summary>
        /// Result-table form. dt1 gets one row per load path and is bound to the grid. dt2 gets the
        /// per-wire rows and is only filled here, so the caller reads it through its own reference.
        /// </summary>
        public PnlSimulationGrid(IApp app, string dtType, DataTable dt1, ref DataTable dt2, Dictionary<string, Dictionary<string, Dictionary<string, string>>> routings, Dictionary<string, LibInfo> libInfo, ref ProjectDB project, ref Dictionary<string, DesignDB> designs, Dictionary<string, EntityManager> ems, Dictionary<string, CircuitSheet> sheets, ref Dictionary<string, string> pindesignmap, ref Dictionary<string, string> emdesignMap)
        {
            InitializeComponent();

            _app = app;
            _project = project;
            _designs = designs;
            _ems = ems;
            _sheets = sheets;
            _pindesignmap = pindesignmap;
            _emdesignMap = emdesignMap;
            _sroutings = routings;
            _libInfo = libInfo;
            // Set before the fill so that gc_DataSourceChanged, raised when the fill binds the
            // grid, already sees the right type.
            _dtType = dtType;

            // Any other type leaves both tables untouched and the grid unbound; only the column
            // setup below still runs.
            if (dtType == ConnectionAnaylsisCol.DTVoltageDropResult)
                VoltageDropDTSetting(dt1, dt2);
            else if (dtType == ConnectionAnaylsisCol.DTShortCurrentResult)
                ShortCurrentDTSetting(dt1, dt2);
            
            GridViewBaseSetting();

        }
        private void ResultDataDTSetting(DataTable ResultTable)
        {
        }

        /// <summary>
        /// For every path under every power-out pin, adds a voltage-drop row to ResultTable when a
        /// load pin, a load and a ground can all be found. It then adds one WireResultTable row for
        /// each distinct wire on that path, and finally binds ResultTable to the grid.
        /// </summary>
        private void VoltageDropDTSetting(DataTable ResultTable, DataTable WireResultTable)
        {
            foreach (KeyValuePair<string, Dictionary<string, Dictionary<string, string>>> i in _sroutings)
            {
                string poweroutpinid = i.Key;
                // An empty power-out key has no source to compute from and is skipped.
                if (poweroutpinid == "")
                    continue;
                foreach (KeyValuePair<string, Dictionary<string, string>> j in i.Value)
                {
                    string loadpinid = "";
                    string loadid = "";
                    string gndid = "";

                    // The three ids start empty. A path with no ground pin, or no bulb or switch
                    // pin, leaves one of them empty and is skipped by the check below.
                    GetSimuationObjId(ref loadpinid, ref loadid, ref gndid, j.Value);
                    if (poweroutpinid != "" && loadid != "" && gndid != "")
                    {
                        DataRow row = ResultTable.NewRow();
                        row[ConnectionAnaylsisCol.VoltageDropTableCol.PowerOutPinId] = poweroutpinid;
                        row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPinId] = loadpinid;
                        row[ConnectionAnaylsisCol.VoltageDropTableCol.RoutingStartPinId] = j.Key;
                        row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadId] = loadid;
                        row[ConnectionAnaylsisCol.VoltageDropTableCol.EndPinId] = gndid;
                        // Fixed starting values: criteria 0 and correction resistances 0.002 and
                        // 0.01. The wire rows copy the resistances below.
                        row[ConnectionAnaylsisCol.VoltageDropTableCol.VoltageCriteria] = 0;
                        row[ConnectionAnaylsisCol.CorrectionResistance1] = 0.002;
                        row[ConnectionAnaylsisCol.CorrectionResistance2] = 0.01;
                        row[ConnectionAnaylsisCol.VoltageDropTableCol.VoltageCriteria] = 0;

                        // The load name is filled only when the load's device is a Bulb. A Switch
                        // load found by GetSimuationObjId still gets a row, with an empty name.
                        if (_pindesignmap.ContainsKey(loadpinid))
                        {
                            // loadid is the parent schematic id of the load pin, so both ids
                            // resolve in the same design's schematic-connection manager.
                            SchmConn loadpinschmconn = _ems[_designs[_pindesignmap[loadpinid]].SchematicConnMgrId].Entities[loadpinid] as SchmConn;
                            SchmConn loadschmconn = _ems[_designs[_pindesignmap[loadpinid]].SchematicConnMgrId].Entities[loadid] as SchmConn;

                            EntityConn loadpinentityconn = _ems[_designs[_pindesignmap[loadpinid]].EntityConnMgrId].Entities[loadpinschmconn.EntityConnId] as EntityConn;
                            EntityConn loadentityconn = _ems[_designs[_pindesignmap[loadpinid]].EntityConnMgrId].Entities[loadschmconn.EntityConnId] as EntityConn;

                            // The device entity is looked up in the design's entity manager first,
                            // and in the project's manager only when the design lacks it.
                            if (_ems[_designs[_pindesignmap[loadpinid]].EntityMgrId].Entities.ContainsKey(loadentityconn.EntityId))
                            {
                                var loaddesignMgrEntity = _ems[_designs[_pindesignmap[loadpinid]].EntityMgrId].Entities[loadentityconn.EntityId];
                                if (loaddesignMgrEntity is DeviceEntity)
                                {
                                    if ((loaddesignMgrEntity as DeviceEntity).SubType == (int)CircuitDesignPackage.EntityType.Bulb)
                                    {
                                        row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadName] = (loaddesignMgrEntity as DeviceEntity).Name;
                                    }
                                    
                                }
                            }
                            else if (_ems[_project.EntityMgrId].Entities.ContainsKey(loadentityconn.EntityId))
                            {
                                var loadprojectMgrEntity = _ems[_project.EntityMgrId].Entities[loadentityconn.EntityId];
                                if (loadprojectMgrEntity is DeviceEntity)
                                {
                                    if ((loadprojectMgrEntity as DeviceEntity).SubType == (int)CircuitDesignPackage.EntityType.Bulb)
                                    {
                                        row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadName] = (loadprojectMgrEntity as DeviceEntity).Name;
                                    }

                                }
                            }
                        }
                        // Must run before the wire loop. It writes AppliedV and TotalR, which the
                        // wire rows copy, and it rebuilds _conductordesignmap, which the loop
                        // reads for the first time in this method.
                        VoltageSetting(row, "");
                        ResultTable.Rows.Add(row);
                        // Parent wire ids already given a row on this path. Several conductors can
                        // share one parent wire; only the first adds a row.
                        List<string> wires = new List<string>();
                        foreach (KeyValuePair<string, string> k in j.Value)
                        {
                            if (k.Value == RTObjectType.conductor)
                            {

                                // Conductor entries not found in _conductordesignmap are passed
                                // over.
                                if (_conductordesignmap.ContainsKey(k.Key))
                                {
                                    SchmConn wireschm = EntityGetFunction.GetSchmConn(k.Key, "", _designs[_conductordesignmap[k.Key]], _ems);
                                    // A conductor whose schematic type is Wire stands for its
                                    // parent, so the row is built from the parent wire's id and
                                    // entity.
                                    if (wireschm.Type == RTObjectTypeInner.Wire)
                                    {
                                        SchmConn wire = EntityGetFunction.GetSchmConn(wireschm.ParentId, "", _designs[_conductordesignmap[k.Key]], _ems);
                                        if (wires.Contains(wire.Id))
                                        {
                                            continue;
                                        }
                                        EntityConn wireentityconn = EntityGetFunction.GetEntityConn(wire.EntityConnId, "", _designs[_conductordesignmap[k.Key]], _ems);
                                        WireEntity wireentity = EntityGetFunction.GetEntity("", wireentityconn.EntityId, _project, _designs[_conductordesignmap[k.Key]], _ems) as WireEntity;
                                        DataRow wirerow = WireResultTable.NewRow();

                                        wirerow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.PowerOutPinId] = poweroutpinid;
                                        wirerow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.LoadPinId] = loadpinid;
                                        wirerow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.RoutingStartPinId] = j.Key;
                                        wirerow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.LoadId] = loadid;
                                        wirerow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.WireShcmId] = wire.Id;

                                        // LoadName, AppliedV and TotalR are copied from the
                                        // voltage-drop row. They are empty here when
                                        // VoltageSetting found no voltage or no Bulb name was set.
                                        // TotalR becomes the wire's BaseR.
                                        wirerow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.LoadName] = row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadName];
                                        wirerow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.WireName] = wireentity.Name;

                                        wirerow[ConnectionAnaylsisCol.AppliedV] = row[ConnectionAnaylsisCol.AppliedV];
                                        wirerow[ConnectionAnaylsisCol.BaseR] = row[ConnectionAnaylsisCol.TotalR];
                                        wirerow[ConnectionAnaylsisCol.CorrectionResistance1] = row[ConnectionAnaylsisCol.CorrectionResistance1];
                                        wirerow[ConnectionAnaylsisCol.CorrectionResistance2] = row[ConnectionAnaylsisCol.CorrectionResistance2];

                                        // Allowable current comes from the library entry keyed by
                                        // the parent wire id; without one the cell stays empty.
                                        if (_libInfo.ContainsKey(wire.Id))
                                        {
                                            wirerow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.AllowableCurrnet] = _libInfo[wire.Id].AllowableCurrent;
                                        }

                                        WireResultTable.Rows.Add(wirerow);
                                        wires.Add(wire.Id);
                                    }
                                }
                            }
                        }

                    }
                }
            }

            // This assignment raises gc_DataSourceChanged, which recomputes the voltage columns of
            // each row through ECalculation.GetVoltageDropValue and overwrites the values
            // VoltageSetting wrote.
            gc.DataSource = ResultTable;
            gv.BestFitColumns();
            gc.Refresh();
        }

        /// <summary>
        /// For every complete path under every power-out pin, builds a short-current row with: the
        /// source voltage, the normal current from the path's total resistance, the short current
        /// from the resistance up to the path's switch, and that short current as a percent of the
        /// first fuse's rating. It then adds a wire row for each distinct wire after the switch,
        /// and binds ResultTable.
        /// </summary>
        private void ShortCurrentDTSetting(DataTable ResultTable, DataTable WireResultTable)
        {
            Dictionary<string, List<string>> PathFuses = new Dictionary<string, List<string>>();
            // Routing start pin id to the fuse pin ids on that path; only the first is used below.
            PathFuses = Arrange.GetPathFuse(_sroutings, _pindesignmap, _project, _designs, _ems);
             // Stored in a field because both recompute handlers pass it to
             // ECalculation.GetShortCurrentValue.
             _PathSwitch = Arrange.GetPathSwitch(_sroutings, _pindesignmap, _project, _designs, _ems);
            

            // Built before the path loop, which indexes it for the conductors found after the load
            // pin and for the wire rows.
            _conductordesignmap = Arrange.GetConductorDesignMap(_designs, _ems);
            foreach (KeyValuePair<string, Dictionary<string, Dictionary<string, string>>> i in _sroutings)
            {
                string poweroutpinid = i.Key;
                if (poweroutpinid == "")
                    continue;
                foreach (KeyValuePair<string, Dictionary<string, string>> j in i.Value)
                {
                    string loadpinid = "";
                    string loadid = "";
                    string wireshcmid = "";
                    string gndpinid = "";
                    double poweroutvoltage = 0;

                    // Same search as in the voltage-drop table: the load pin is the first bulb or
                    // switch pin met when walking from the ground end.
                    GetSimuationObjId(ref loadpinid, ref loadid,ref gndpinid, j.Value);
                    double SumR = 0;
                    double ShortSumR = 0;
                    if (poweroutpinid != "" && loadid != "" && gndpinid != "")
                    {
                        // ispath turns on once the loop passes the load pin. It turns off at the
                        // first conductor after that pin whose entity is a WireEntity. fusepercent
                        // stays 0 unless a first fuse with library data is found.
                        bool ispath = false;
                        double fusepercent = 0;
                        foreach (KeyValuePair<string, string> k in j.Value)
                        {
                            // The power-out pin's own entry supplies the source voltage, read from
                            // its parent's library data.
                            if (poweroutpinid == k.Key)
                            {
                                SchmConn poweroutpinschmconn = EntityGetFunction.GetSchmConn(k.Key, "", _designs[_pindesignmap[k.Key]], _ems);
                                
                                SchmConn poweroutschmconn = EntityGetFunction.GetSchmConn(poweroutpinschmconn.ParentId, "", _designs[_pindesignmap[k.Key]], _ems);
                                // Without library data for the power source, a fixed 14.5 V is
                                // assumed. This keeps the voltage nonzero, so the break below
                                // fires once the wire after the load pin has also been found.
                                if (_libInfo.ContainsKey(poweroutschmconn.Id))
                                    poweroutvoltage = _libInfo[poweroutschmconn.Id].RatedVoltage;
                                else
                                    poweroutvoltage = 14.5;
                            }

                            // Tested before the load-pin check below, so the load pin's own entry
                            // never counts. Example: for entries P, C1, L, C2, G, where L is the
                            // load pin and C2 maps to a WireEntity, C1 is ignored. wireshcmid
                            // becomes C2's id, and the loop breaks because P already set the
                            // voltage.
                            if (ispath)
                            {
                                if (k.Value == RTObjectType.conductor)
                                {
                                   
                                        SchmConn wireschm = EntityGetFunction.GetSchmConn(k.Key, "", _designs[_conductordesignmap[k.Key]], _ems);
                                        SchmConn wire = EntityGetFunction.GetSchmConn(wireschm.ParentId, "", _designs[_conductordesignmap[k.Key]], _ems);
                                        EntityConn wireentityconn = EntityGetFunction.GetEntityConn(wire.EntityConnId, "", _designs[_conductordesignmap[k.Key]], _ems);
                                        WireEntity wireentity = EntityGetFunction.GetEntity("", wireentityconn.EntityId, _project, _designs[_conductordesignmap[k.Key]], _ems) as WireEntity;
                                        if (wireentity is WireEntity)
                                        {
                                            // The conductor's own schematic id is kept, not its
                                            // parent wire's id; it is the key for the
                                            // cross-section area below.
                                            wireshcmid = wireschm.Id;
                                            ispath = false;
                                        }

                                   
                                    }
                                
                            }

                            if (loadpinid == k.Key)
                            {
                                ispath = true;
                            }

                            // The loop stops once a nonzero voltage is set, which happens on
                            // the power-out pin entry, and the wire after the load pin is found.
                            if (poweroutvoltage != 0 && wireshcmid != "")
                                break;
                        }
                        DataRow row = ResultTable.NewRow();

                        // Total resistance of the whole path; the empty last argument selects no
                        // switch.
                        SumR = Arrange.GetSumResistance(_sroutings, _project, _designs, _ems, _pindesignmap, _conductordesignmap, _libInfo, poweroutpinid, j.Key,"");

                        // Only a path with a switch gets a short-circuit resistance and a ShortId.
                        // Otherwise ShortSumR stays 0 and the ShortId cell stays empty.
                        if (_PathSwitch.ContainsKey(j.Key))
                        {
                          ShortSumR  = Arrange.GetSumResistance(_sroutings, _project, _designs, _ems, _pindesignmap, _conductordesignmap, _libInfo, poweroutpinid, j.Key, _PathSwitch[j.Key]);
                            row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortId] = _PathSwitch[j.Key];
                        }

                        // Cross-section area of the wire found after the load pin, when the
                        // library has an entry for it.
                        if (wireshcmid != "")
                        {
                            if (_libInfo.ContainsKey(wireshcmid))
                                row[ConnectionAnaylsisCol.ShortCurrentTableCol.LoadSQ] = _libInfo[wireshcmid].CrossSectionArea;
                        }

                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.PowerOutPinId] = poweroutpinid;
                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.LoadPinId] = loadpinid;
                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.RoutingStartPinId] = j.Key;


                        // Fixed starting values: criteria 0, correction resistances 0.002 and
                        // 0.01, and a short correction current of 0.85. Each wire row below copies
                        // them.
                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetCriteria] = 0;
                        row[ConnectionAnaylsisCol.CorrectionResistance1] = 0.002;
                        row[ConnectionAnaylsisCol.CorrectionResistance2] = 0.01;
                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCorrectionCurrent] = 0.85;
                        // Unlike the voltage-drop table, any DeviceEntity supplies the load name,
                        // and the load pin's PinEntity name is filled as well. Each is looked up
                        // in the design's entity manager before the project's.
                        if (_pindesignmap.ContainsKey(loadpinid))
                        {
                            SchmConn loadpinschmconn = _ems[_designs[_pindesignmap[loadpinid]].SchematicConnMgrId].Entities[loadpinid] as SchmConn;
                            SchmConn loadschmconn = _ems[_designs[_pindesignmap[loadpinid]].SchematicConnMgrId].Entities[loadid] as SchmConn;

                            EntityConn loadpinentityconn = _ems[_designs[_pindesignmap[loadpinid]].EntityConnMgrId].Entities[loadpinschmconn.EntityConnId] as EntityConn;
                            EntityConn loadentityconn = _ems[_designs[_pindesignmap[loadpinid]].EntityConnMgrId].Entities[loadschmconn.EntityConnId] as EntityConn;

                            if (_ems[_designs[_pindesignmap[loadpinid]].EntityMgrId].Entities.ContainsKey(loadpinentityconn.EntityId))
                            {
                                var loadpindesignMgrEntity = _ems[_designs[_pindesignmap[loadpinid]].EntityMgrId].Entities[loadpinentityconn.EntityId];
                                if (loadpindesignMgrEntity is PinEntity )
                                {
                                    row[ConnectionAnaylsisCol.ShortCurrentTableCol.LoadPin] = (loadpindesignMgrEntity as PinEntity).Name;
                                    
                                }
                            }
                            else if (_ems[_project.EntityMgrId].Entities.ContainsKey(loadpinentityconn.EntityId))
                            {
                                var loadpinprojectMgrEntity = _ems[_project.EntityMgrId].Entities[loadpinentityconn.EntityId];
                                if (loadpinprojectMgrEntity is PinEntity )
                                {
                                    row[ConnectionAnaylsisCol.ShortCurrentTableCol.LoadPin] = (loadpinprojectMgrEntity as PinEntity).Name;
                                }
                            }

                            if (_ems[_designs[_pindesignmap[loadpinid]].EntityMgrId].Entities.ContainsKey(loadentityconn.EntityId))
                            {
                                var loaddesignMgrEntity = _ems[_designs[_pindesignmap[loadpinid]].EntityMgrId].Entities[loadentityconn.EntityId];
                                if (loaddesignMgrEntity is DeviceEntity )
                                {
                                    row[ConnectionAnaylsisCol.ShortCurrentTableCol.LoadName] = (loaddesignMgrEntity as DeviceEntity).Name;
                                    
                                }
                            }
                            else if (_ems[_project.EntityMgrId].Entities.ContainsKey(loadentityconn.EntityId))
                            {
                                var loadprojectMgrEntity = _ems[_project.EntityMgrId].Entities[loadentityconn.EntityId];
                                if (loadprojectMgrEntity is DeviceEntity )
                                {
                                    row[ConnectionAnaylsisCol.ShortCurrentTableCol.LoadName] = (loadprojectMgrEntity as DeviceEntity).Name;
                                }
                            }
                        }
                        // Current from the short-circuit resistance above. When the path has no
                        // switch, this is computed with a resistance of 0.
                        double shortcurrent = ECalculation.GetCurrent_VR(poweroutvoltage, ShortSumR);
                        if (PathFuses.ContainsKey(j.Key))
                        {
                            // Only the first fuse pin listed for the path is used. Its parent
                            // device gives the name and its library entry gives the rating.
                            if (PathFuses[j.Key].Count() != 0)
                            {
                                string fusepinid = PathFuses[j.Key].First();
                                if (_pindesignmap.ContainsKey(fusepinid))
                                {
                                    SchmConn fusepinschmconn = EntityGetFunction.GetSchmConn(fusepinid, "", _designs[_pindesignmap[fusepinid]], _ems);
                                    SchmConn fuseschmconn = EntityGetFunction.GetSchmConn(fusepinschmconn.ParentId, "", _designs[_pindesignmap[fusepinid]], _ems);
                                    EntityConn fuseentityconn = EntityGetFunction.GetEntityConn(fuseschmconn.EntityConnId, "", _designs[_pindesignmap[fusepinid]], _ems);
                                    DeviceEntity fuseentity = EntityGetFunction.GetEntity("", fuseentityconn.EntityId, _project, _designs[_pindesignmap[fusepinid]], _ems) as DeviceEntity;
                                    row[ConnectionAnaylsisCol.ShortCurrentTableCol.FuseName] = fuseentity.Name;

                                    if (_libInfo.ContainsKey(fuseschmconn.Id))
                                    {
                                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.FuseCapacity] = Arrange.SetStringTransfer(_libInfo[fuseschmconn.Id].AllowableCurrent) + Unit.Current;
                                        // Short current as a percent of the fuse rating. Example:
                                        // 30 A through a 15 A fuse gives (30 / 15) * 100 = 200.
                                        fusepercent = (shortcurrent / _libInfo[fuseschmconn.Id].AllowableCurrent) * 100;
                                    }
                                }

                            }
                        }
                        // Normal current from the whole path's resistance. Every value written
                        // below is stored as a string made by Arrange.SetStringTransfer.
                        double orisc = ECalculation.GetCurrent_VR(poweroutvoltage, SumR);
                        row[ConnectionAnaylsisCol.AppliedV] = Arrange.SetStringTransfer(poweroutvoltage);
                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.Currnet] = Arrange.SetStringTransfer(orisc);
                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet] = Arrange.SetStringTransfer(shortcurrent);
                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent] = Arrange.SetStringTransfer(fusepercent);
                        // TotalR holds the short-circuit resistance, not SumR, and the wire rows
                        // copy it as BaseR.
                        row[ConnectionAnaylsisCol.TotalR] = Arrange.SetStringTransfer(ShortSumR);

                        ResultTable.Rows.Add(row);



                        // First holds the switch id, once the path reaches it, and then each wire
                        // id already given a row. Wire rows start only after the entry whose key
                        // equals ShortId, so only wires past the switch are listed. A path with no
                        // switch has an empty ShortId cell (DBNull prints as empty), which matches
                        // only an entry with an empty key.
                        List<string> hassearchpin = new List<string>();
                        foreach (KeyValuePair<string, string> k in j.Value)
                        {
                            if (row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortId].ToString() == k.Key)
                            {
                                hassearchpin.Add(k.Key);
                            }
                            if (k.Value == RTObjectType.conductor && hassearchpin.Count() != 0)
                            {

                                if (_conductordesignmap.ContainsKey(k.Key))
                                {
                                    SchmConn wireschm = EntityGetFunction.GetSchmConn(k.Key, "", _designs[_conductordesignmap[k.Key]], _ems);
                                    if (wireschm.Type == RTObjectTypeInner.Wire)
                                    {
                                        SchmConn wire = EntityGetFunction.GetSchmConn(wireschm.ParentId, "", _designs[_conductordesignmap[k.Key]], _ems);
                                        // A wire already listed for this path is skipped.
                                        if(hassearchpin.Contains(wire.Id))
                                        {
                                            continue;
                                        }
                                        EntityConn wireentityconn = EntityGetFunction.GetEntityConn(wire.EntityConnId, "", _designs[_conductordesignmap[k.Key]], _ems);
                                        WireEntity wireentity = EntityGetFunction.GetEntity("", wireentityconn.EntityId, _project, _designs[_conductordesignmap[k.Key]], _ems) as WireEntity;
                                        DataRow wirerow = WireResultTable.NewRow();


                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.PowerOutPinId] = poweroutpinid;
                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.LoadPinId] = loadpinid;
                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.RoutingStartPinId] = j.Key;
                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.LoadId] = loadid;
                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.WireShcmId] = wire.Id;
                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.WireShcmId] = wire.Id;


                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortId] = row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortId];
                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.LoadName] = row[ConnectionAnaylsisCol.ShortCurrentTableCol.LoadName];
                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.WireName] = wireentity.Name;

                                        wirerow[ConnectionAnaylsisCol.AppliedV] = row[ConnectionAnaylsisCol.AppliedV];
                                        wirerow[ConnectionAnaylsisCol.BaseR] = row[ConnectionAnaylsisCol.TotalR];
                                        wirerow[ConnectionAnaylsisCol.CorrectionResistance1] = row[ConnectionAnaylsisCol.CorrectionResistance1];
                                        wirerow[ConnectionAnaylsisCol.CorrectionResistance2] = row[ConnectionAnaylsisCol.CorrectionResistance2];

                                        // Short correction current and short current come from the
                                        // path row, so all wires on one path share them.
                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCorrectionCurrent] = row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCorrectionCurrent];
                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCurrnet] = row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet];



                                        if (_libInfo.ContainsKey(wire.Id))
                                        {
                                            wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.AllowableCurrnet] = _libInfo[wire.Id].AllowableCurrent;
                                        }

                                        WireResultTable.Rows.Add(wirerow);
                                        hassearchpin.Add(wire.Id);
                                    }
                                }
                            }
                        }

                    }
                }
            }

            // This assignment raises gc_DataSourceChanged, which recomputes current, short
            // current, percent and TotalR for each row through ECalculation.GetShortCurrentValue,
            // using the _PathSwitch built above.
            gc.DataSource = ResultTable;
            gv.BestFitColumns();
            gc.Refresh();
        }

        /// <summary>
        /// Hides every column whose field name contains "Id" or "NotCR" (a case-sensitive match)
        /// and centres the cell text of all columns present when called.
        /// </summary>
        public void GridViewBaseSetting()
        {

            foreach(GridColumn column in gv.Columns)
            {
                if (column.FieldName.Contains("Id") || column.FieldName.Contains("NotCR"))
                    column.Visible = false;

                column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center; 
            }
           
        }
       
            
        /// <summary>
        /// Finds in one path the ground pin id, the load pin id and the load's schematic id, which
        /// is the load pin's parent. The load pin is the first pin met, walking away from the
        /// ground end, whose parent is a Device of subtype Bulb or Switch. Ids that are not found
        /// keep the values the caller passed in.
        /// </summary>
        private void GetSimuationObjId(ref string loadpinid, ref string loadid, ref string gndid, Dictionary<string, string> pins)
        {
            // An empty path leaves all three outputs as they were.
            if (pins.Count() == 0)
                return;

            // Ground first: it is taken from the first entry, and the search walks forward from
            // there.
            if (pins.First().Value == RTObjectType.gndpin)
            {
                gndid = pins.First().Key;
                foreach (KeyValuePair<string, string> k in pins)
                {
                    if (k.Value == RTObjectType.pin)
                    {
                        SchmConn pinschm = EntityGetFunction.GetSchmConn(k.Key, "", _designs[_pindesignmap[k.Key]], _ems);
                        SchmConn pinparentschm = EntityGetFunction.GetSchmConn(pinschm.ParentId, "", _designs[_pindesignmap[k.Key]], _ems);
                        if (pinparentschm.Type == RTObjectTypeInner.Device)
                        {
                            EntityConn entityconn = EntityGetFunction.GetEntityConn(pinparentschm.EntityConnId, "", _designs[_pindesignmap[k.Key]], _ems);
                            DeviceEntity entity = EntityGetFunction.GetEntity("", entityconn.EntityId, _project, _designs[_pindesignmap[k.Key]], _ems) as DeviceEntity;
                            // The Bulb or Switch subtype marks a load. Pins of other devices and
                            // pins whose parent is not a Device are passed over.
                            if (entity.SubType == (int)CircuitDesignPackage.EntityType.Bulb || entity.SubType == (int)CircuitDesignPackage.EntityType.Switch)
                            {
                                loadpinid = k.Key;
                                loadid = (_ems[_designs[_pindesignmap[k.Key]].SchematicConnMgrId].Entities[k.Key] as SchmConn).ParentId;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // Ground not first: walk from the end, skip entries until a ground pin appears,
                // then take the first load pin met after it. Example: P, C1, L1, L2, C2, G
                // reversed gives G as ground and L2 as load pin; L1 is never reached. With no
                // ground pin, no load is searched for.
                foreach (KeyValuePair<string, string> k in pins.Reverse())
                {
                    if (gndid == "")
                    {
                        if (k.Value == RTObjectType.gndpin)
                        {
                            gndid = k.Key;
                        }
                    }
                    else
                    {
                        
                        if (k.Value == RTObjectType.pin)
                        {
                            SchmConn pinschm = EntityGetFunction.GetSchmConn(k.Key, "", _designs[_pindesignmap[k.Key]], _ems);
                            SchmConn pinparentschm = EntityGetFunction.GetSchmConn(pinschm.ParentId, "", _designs[_pindesignmap[k.Key]], _ems);
                            if (pinparentschm.Type == RTObjectTypeInner.Device)
                            {
                                EntityConn entityconn = EntityGetFunction.GetEntityConn(pinparentschm.EntityConnId, "", _designs[_pindesignmap[k.Key]], _ems);
                                DeviceEntity entity = EntityGetFunction.GetEntity("", entityconn.EntityId, _project, _designs[_pindesignmap[k.Key]], _ems) as DeviceEntity;
                                if (entity.SubType == (int)CircuitDesignPackage.EntityType.Bulb || entity.SubType == (int)CircuitDesignPackage.EntityType.Switch)
                                {
                                    loadpinid = k.Key;
                                    loadid = (_ems[_designs[_pindesignmap[k.Key]].SchematicConnMgrId].Entities[k.Key] as SchmConn).ParentId;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills AppliedV, both load-pin voltages, the drop, the wire cross-section and TotalR of a
        /// voltage-drop row. It works from the row's power-out pin and routing start pin. It also
        /// rebuilds _conductordesignmap, which VoltageDropDTSetting reads after this returns.
        /// </summary>
        private void VoltageSetting(DataRow row, string offid)
        {
            Dictionary<string, double> r = new Dictionary<string, double>();
            List<string> Load_pinids = new List<string>();
            double voltage = 0;
            double sumr = 0;
            double SQ = -1;
            List<string> passids = new List<string>();
            string end_pin = row[ConnectionAnaylsisCol.VoltageDropTableCol.EndPinId].ToString();
            string start_port = row[ConnectionAnaylsisCol.VoltageDropTableCol.PowerOutPinId].ToString();
            string start_pin = row[ConnectionAnaylsisCol.VoltageDropTableCol.RoutingStartPinId].ToString();

            // Rebuilt before the early return below, so the map is set even when no voltage is
            // found.
            _conductordesignmap = Arrange.GetConductorDesignMap(_designs, _ems);

            // The source voltage comes from the first path of this power-out pin that lists the
            // pin itself: the library's rated voltage, or else 14.5.
            if (_sroutings.ContainsKey(start_port))
            {
                foreach (KeyValuePair<string, Dictionary<string, string>> k in _sroutings[start_port])
                {
                    foreach (KeyValuePair<string, string> j in k.Value)
                    {
                        if (start_port == j.Key)
                        {
                            SchmConn poweroutpinschmconn = EntityGetFunction.GetSchmConn(j.Key, "", _designs[_pindesignmap[j.Key]], _ems);

                            SchmConn poweroutschmconn = EntityGetFunction.GetSchmConn(poweroutpinschmconn.ParentId, "", _designs[_pindesignmap[j.Key]], _ems);
                            if (_libInfo.ContainsKey(poweroutschmconn.Id))
                                voltage = _libInfo[poweroutschmconn.Id].RatedVoltage;
                            else
                                voltage = 14.5;

                            break;
                        }

                    }
                    // Stops at the first path that yields a nonzero voltage; a library rating of 0
                    // makes the search continue with later paths.
                    if (voltage != 0)
                    {
                        break;
                    }
                }
            }

            // No voltage found: the row's voltage, drop and resistance cells stay blank.
            if (voltage == 0)
                return;

            // Resistance of each element of the path, keyed by id; the empty last argument selects
            // no switch.
            r = Arrange.GetSumResistanceList(_sroutings, _project, _designs, _ems, _pindesignmap, _conductordesignmap, _libInfo, start_port, start_pin, "");

            // The total is a plain sum; for example, 0.01 + 0.02 + 0.005 gives 0.035.
            foreach (double i in r.Values)
            {
                sumr = sumr + i;
            }

            // Walks the same path to collect the pins that belong to the load and the
            // cross-section of its first wire.
            foreach (KeyValuePair<string, string> j in _sroutings[start_port][start_pin])
            {
                if (_pindesignmap.ContainsKey(j.Key))
                {
                    SchmConn schmconn = EntityGetFunction.GetSchmConn(j.Key, "", _designs[_pindesignmap[j.Key]], _ems);
                    // Pins whose parent is the row's load, kept in path order.
                    if (row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadId].ToString() == schmconn.ParentId)
                    {
                        Load_pinids.Add(j.Key);
                    }
                }
                else if (_conductordesignmap.ContainsKey(j.Key))
                {
                    SchmConn wireschm = EntityGetFunction.GetSchmConn(j.Key, "", _designs[_conductordesignmap[j.Key]], _ems);
                    // A conductor with no parent wire is skipped.
                    if (wireschm.ParentId == "")
                    {
                        continue;
                    }
                    SchmConn wire = EntityGetFunction.GetSchmConn(wireschm.ParentId, "", _designs[_conductordesignmap[j.Key]], _ems);

                    EntityConn wireentityconn = EntityGetFunction.GetEntityConn(wire.EntityConnId, "", _designs[_conductordesignmap[j.Key]], _ems);
                    WireEntity wireentity = EntityGetFunction.GetEntity("", wireentityconn.EntityId, _project, _designs[_conductordesignmap[j.Key]], _ems) as WireEntity;

                    if ((wireentity is WireEntity) == false)
                    {
                        continue;
                    }
                    else
                    {
                        // SQ keeps the first area found, read from the library entry keyed by the
                        // conductor id itself. It stays -1 when no wire conductor has one, and
                        // that -1 is written to LoadSQ.
                        if (SQ == -1)
                        {
                            if (_libInfo.ContainsKey(j.Key))
                            {
                                SQ = _libInfo[j.Key].CrossSectionArea;
                            }
                        }
                    }

                }
            }


            // AppliedV is written even when the row has no load; the other cells are written only
            // when LoadId is non-empty.
            row[ConnectionAnaylsisCol.AppliedV] = Arrange.SetStringTransfer(voltage);
            if (row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadId].ToString() != "")
            {
                // GetVoltage receives the element resistances, the source voltage and the load
                // pins, with false for the first load-pin voltage and true for the second. The
                // drop is their difference; for example, 13.9 - 0.4 gives 13.5.
                double loadpin1voltage = ECalculation.GetVoltage(r, voltage, Load_pinids, false);
                double loadpin2voltage = ECalculation.GetVoltage(r, voltage, Load_pinids, true);

                row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin1Voltage] = Arrange.SetStringTransfer(loadpin1voltage);
                row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin2Voltage] = Arrange.SetStringTransfer(loadpin2voltage);
                row[ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop] = Arrange.SetStringTransfer(loadpin1voltage - loadpin2voltage);
                row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadSQ] = Arrange.SetStringTransfer(SQ);
                row[ConnectionAnaylsisCol.TotalR] = Arrange.SetStringTransfer(sumr);
            }
        }


        /// <summary>
        /// Opens the schematic views for the first selected row's routing. It builds CadControl
        /// tabs through RoutingDesign.GetRoutingDesign, records the routing key on the enclosing
        /// FrmInfo, closes every open tab of the enclosing PnlDock, and adds the new tabs.
        /// </summary>
        private void gc_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int[] selectrows = gv.GetSelectedRows();
            // The as cast yields null when the control five parents up is not a FrmInfo; both
            // writes to it below check for that.
            FrmInfo _info = this.Parent.Parent.Parent.Parent.Parent as FrmInfo;
            List<CadControl> res = new List<CadControl>();
            Dictionary<string, CadControl> _resmap = new Dictionary<string, CadControl>();

            // Returns before any tab is touched when no row is selected.
            if (selectrows == null || selectrows.Length == 0)
                return;

            DataRowView v = gv.GetRow(selectrows.First()) as DataRowView;
            DataTable dataTable = gc.DataSource as DataTable;
            // The bound table's columns tell which table is shown: a StartPinId column means the
            // connection table, a RoutingStartPinId column one of the result tables.
            if (dataTable.Columns.Contains(ConnectionAnaylsisCol.ConnectionTableCol.StartPinId))
            {
                string routingid = v[ConnectionAnaylsisCol.ConnectionTableCol.StartPinId].ToString();
                if (_info != null)
                    _info._selectroutingid = routingid;
                // The connection table's path comes from _routings; no conductor map and no ids to
                // mark are passed.
                _resmap = RoutingDesign.GetRoutingDesign(_app, null, _routings[routingid], _pindesignmap, new Dictionary<string, string>(), _ems, _sheets, _designs, false, new List<string>(), "");

            }
            else if (dataTable.Columns.Contains(ConnectionAnaylsisCol.VoltageDropTableCol.RoutingStartPinId))
            {
                string start_pin = v[ConnectionAnaylsisCol.VoltageDropTableCol.RoutingStartPinId].ToString();
                string start_port = v[ConnectionAnaylsisCol.VoltageDropTableCol.PowerOutPinId].ToString();
                List<string> hasusewirepin = new List<string>();
                // In a table with a ShortId column, the cell may hold several ids joined by '@'.
                // They are split and passed on as the ids to mark; for example, a@b gives a and b.
                if (dataTable.Columns.Contains(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortId))
                {
                    string wireschmid = v[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortId].ToString();
                    if (wireschmid != "")
                    {
                        string[] values = wireschmid.Split('@');
                        hasusewirepin.AddRange(values.ToList());
                    }
                }
                // A local map that shadows the field, rebuilt for this call.
                Dictionary<string, string> _conductordesignmap = Arrange.GetConductorDesignMap(_designs, _ems);
                // With no routings for the row's power-out pin, the handler returns and leaves the
                // open tabs as they are.
                if (!_sroutings.ContainsKey(start_port))
                    return;

                // Tables with the WireShcmId column of NormalCircuitAllowableCurrentCol pass that
                // row's wire id as the last argument; other tables pass an empty string.
                if (!dataTable.Columns.Contains(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.WireShcmId))
                    _resmap = RoutingDesign.GetRoutingDesign(_app, _sroutings[start_port], _sroutings[start_port][start_pin], _pindesignmap,_conductordesignmap, _ems, _sheets, _designs, true, hasusewirepin, "");
                else
                    _resmap = RoutingDesign.GetRoutingDesign(_app, _sroutings[start_port], _sroutings[start_port][start_pin], _pindesignmap, _conductordesignmap, _ems, _sheets, _designs, true, hasusewirepin, v[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.WireShcmId].ToString());

                if (_info != null)
                {
                    // The key joins power-out pin, start pin and the first marked id with '@'.
                    // With no marked ids it ends in a bare '@', e.g. P@S@.
                    if (hasusewirepin.Count() == 0)
                        _info._selectroutingid = start_port + "@" + start_pin + "@" ?? "";
                    else
                        _info._selectroutingid = start_port + "@" + start_pin + "@" + hasusewirepin.First();
                }
            }
            

            // The PnlDock is used three parents up when it is there, otherwise four parents up.
            if (this.Parent.Parent.Parent is PnlDock)
            {
                // Closes documents from the last index down, so each close leaves the indices
                // still to visit unchanged. If neither table check above matched, _resmap is empty
                // and the view is left with no tabs.
                for (int b = (this.Parent.Parent.Parent as PnlDock).tabbedView1.Documents.Count - 1; b >= 0; b--)
                {
                    (this.Parent.Parent.Parent as PnlDock).tabbedView1.Controller.Close(
                                        (this.Parent.Parent.Parent as PnlDock).tabbedView1.Documents[b] as
                                            BaseDocument);
                }

                // One tab per CadControl, captioned with the control's Tag.
                foreach (KeyValuePair<string, CadControl> recell in _resmap)
                {
                    (this.Parent.Parent.Parent as PnlDock).AddTabpage(recell.Value, recell.Value.Tag.ToString());
                }

                (this.Parent.Parent.Parent as PnlDock).tabbedView1.EndUpdate();
            }
            else
            {
                for (int b = (this.Parent.Parent.Parent.Parent as PnlDock).tabbedView1.Documents.Count - 1; b >= 0; b--)
                {
                    (this.Parent.Parent.Parent.Parent as PnlDock).tabbedView1.Controller.Close(
                                        (this.Parent.Parent.Parent.Parent as PnlDock).tabbedView1.Documents[b] as
                                            BaseDocument);
                }

                foreach (KeyValuePair<string, CadControl> recell in _resmap)
                {

                    (this.Parent.Parent.Parent.Parent as PnlDock).AddTabpage(recell.Value, recell.Value.Tag.ToString());
                }

                (this.Parent.Parent.Parent.Parent as PnlDock).tabbedView1.EndUpdate();
            }

        }

        private void gv_ShownEditor(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// F5 recomputes the calculated cells of every grid row for the current table type, as
        /// gc_DataSourceChanged does on binding. Here, though, the two wire result types do not
        /// rewrite their Result column.
        /// </summary>
        private void gv_KeyDown(object sender, KeyEventArgs e)
        {

            // Other keys are ignored.
            if (e.KeyCode == Keys.F5)
            {
                if (_dtType == ConnectionAnaylsisCol.DTVoltageDropResult)
                {
                    // i is a view row index, so only the rows the view currently shows are
                    // recomputed.
                    for (int i = 0; i < gv.RowCount; i++)
                    {
                        // Each call returns cell text keyed by column name; every key read below
                        // must be present in the result.
                        Dictionary<string, string> res = ECalculation.GetVoltageDropValue(gv, i, _sroutings, _project, _designs, _pindesignmap, _conductordesignmap, _ems, _libInfo);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin1Voltage], res[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin1Voltage]);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin2Voltage], res[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin2Voltage]);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop], res[ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop]);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.TotalR], res[ConnectionAnaylsisCol.TotalR]);
                        
                    }
                }

                else if (_dtType == ConnectionAnaylsisCol.DTShortCurrentResult)
                {
                    for (int i = 0; i < gv.RowCount; i++)
                    {
                        Dictionary<string, string> res = ECalculation.GetShortCurrentValue(gv, i, _sroutings, _project, _designs, _pindesignmap, _conductordesignmap, _ems, _libInfo, _PathSwitch);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.Currnet], res[ConnectionAnaylsisCol.ShortCurrentTableCol.Currnet]);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet], res[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet]);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent], res[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent]);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.TotalR], res[ConnectionAnaylsisCol.TotalR]);
                    }
                }

                else if (_dtType == ConnectionAnaylsisCol.DTNormalCircuitCurrentResult)
                {
                    for (int i = 0; i < gv.RowCount; i++)
                    {
                        // The wire result tables recompute from the row's own cells alone, without
                        // the routing maps.
                        Dictionary<string, string> res = ECalculation.GetNormalCurrentValue(gv, i);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.TotalR], res[ConnectionAnaylsisCol.TotalR]);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Currnet], res[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Currnet]);
                    }
                }
                else if (_dtType == ConnectionAnaylsisCol.DTShortCircuitCurrentResult)
                {
                    for (int i = 0; i < gv.RowCount; i++)
                    {
                        Dictionary<string, string> res = ECalculation.GetShortCurrentValue(gv, i);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.TotalR], res[ConnectionAnaylsisCol.TotalR]);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCurrnet], res[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCurrnet]);
                    }
                }
            }
        }

        private void PnlSimulationGrid_ControlAdded(object sender, ControlEventArgs e)
        {

        }

        /// <summary>
        /// Runs whenever the grid's data source changes, including the assignment at the end of
        /// each fill routine, and writes recomputed values into every view row. Types other than
        /// the four handled leave the grid as bound.
        /// </summary>
        private void gc_DataSourceChanged(object sender, EventArgs e)
        {
            
            if (_dtType == ConnectionAnaylsisCol.DTVoltageDropResult)
            {
                for (int i = 0; i < gv.RowCount; i++)
                {
                    Dictionary<string, string> res = ECalculation.GetVoltageDropValue(gv, i, _sroutings, _project, _designs, _pindesignmap, _conductordesignmap, _ems, _libInfo);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin1Voltage], res[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin1Voltage]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin2Voltage], res[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin2Voltage]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop], res[ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.TotalR], res[ConnectionAnaylsisCol.TotalR]);

                }
            }

            else if (_dtType == ConnectionAnaylsisCol.DTShortCurrentResult)
            {
                for (int i = 0; i < gv.RowCount; i++)
                {
                    Dictionary<string, string> res = ECalculation.GetShortCurrentValue(gv, i, _sroutings, _project, _designs, _pindesignmap, _conductordesignmap, _ems, _libInfo, _PathSwitch);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.Currnet], res[ConnectionAnaylsisCol.ShortCurrentTableCol.Currnet]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet], res[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent], res[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.TotalR], res[ConnectionAnaylsisCol.TotalR]);
                }
            }

            else if (_dtType == ConnectionAnaylsisCol.DTNormalCircuitCurrentResult)
            {
                for (int i = 0; i < gv.RowCount; i++)
                {
                    Dictionary<string, string> res = ECalculation.GetNormalCurrentValue(gv, i);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.TotalR], res[ConnectionAnaylsisCol.TotalR]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Currnet], res[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Currnet]);
                    // Unlike the F5 path, binding also fills the Result column of the wire tables.
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Result], res[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Result]);
                }
            }
            else if (_dtType == ConnectionAnaylsisCol.DTShortCircuitCurrentResult)
            {
                for (int i = 0; i < gv.RowCount; i++)
                {
                    Dictionary<string, string> res = ECalculation.GetShortCurrentValue(gv, i);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.TotalR], res[ConnectionAnaylsisCol.TotalR]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCurrnet], res[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCurrnet]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.Result], res[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.Result]);
                }
            }
        }
    }
}
