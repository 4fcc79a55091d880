/*
 * Fills one DevExpress grid with circuit-simulation results and, on a double-click, opens the
 * schematic pages of the selected route. The constructor that is called, together with dtType,
 * decides which table builder runs. The voltage-drop and short-current builders walk every route
 * in the nested routing map and use GetSimuationObjId to find each route's load pin, load and
 * ground. They write one result row per complete route into the first table and one row per
 * distinct wire into the second, then bind the first table to the grid. Binding raises
 * gc_DataSourceChanged, which recalculates derived cells row by row through ECalculation, and
 * pressing F5 repeats most of that. The routing maps, the design lookups and the conductor and
 * switch maps built during setup are shared state that the recalculation and double-click handlers
 * read later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Simulation.Function;
using Simulation.Table;
using NetDataPkg.LibBaseData;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using ZenbeNex;
using Simulation.UI;
// using Lemonade.Mathmatics.Geometry; (no file declares this namespace)
using CircuitDesignPackage;
using DevExpress.XtraGrid.Columns;
namespace Simulation.UC
{
    public partial class PnlSimulationGrid : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Host application object, used here only as an argument when routing design pages are
        /// built on double-click.
        /// </summary>
        private IApp _app;
        /// <summary>
        /// Project database whose EntityMgrId gives the fallback entity manager, searched when an
        /// entity is not in the design's own entity manager.
        /// </summary>
        private ProjectDB _project;
        /// <summary>
        /// Designs keyed by the values stored in _pindesignmap and _conductordesignmap; each design
        /// supplies SchematicConnMgrId, EntityConnMgrId and EntityMgrId, which are keys into _ems.
        /// </summary>
        private Dictionary<string, DesignDB> _designs;
        /// <summary>
        /// Entity managers keyed by manager id; resolving a schematic connection to its entity goes
        /// through three of them: schematic connection, then entity connection, then entity.
        /// </summary>
        private Dictionary<string, EntityManager> _ems;
        /// <summary>
        /// Circuit sheets, passed through unchanged to the routing design builder on double-click.
        /// </summary>
        private Dictionary<string, CircuitSheet> _sheets;

        /// <summary>
        /// Maps a pin's schematic id to its design key; GetSimuationObjId and VoltageSetting index
        /// _designs with it without a ContainsKey check, so every pin they visit must be present
        /// here or a KeyNotFoundException is thrown.
        /// </summary>
        private Dictionary<string, string> _pindesignmap;
        private Dictionary<string, string> _emdesignMap;
        /// <summary>
        /// Flat routing map used only by the connection table's double-click: route id to the
        /// route's ordered entries.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _routings;
        /// <summary>
        /// Electrical data keyed by schematic connection id; RatedVoltage is read for power-out
        /// devices, and AllowableCurrent for wires and fuses.
        /// </summary>
        private Dictionary<string, NetDataPkg.LibBaseData.ElectricalData> _electricaldata;
        /// <summary>
        /// Physical data keyed by conductor schematic id; only CSA is read from it.
        /// </summary>
        private Dictionary<string, NetDataPkg.LibBaseData.PhysicalData> _physicaldata;
        /// <summary>
        /// Nested routing map: power-out pin id, then routing start pin id (the route key), then
        /// the route's entries, each an id mapped to an RTObjectType value; the enumeration order
        /// of the innermost dictionary is treated as the order along the route.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, string>>> _sroutings;
        /// <summary>
        /// No constructor sets this map: VoltageSetting and ShortCurrentDTSetting assign it, so it
        /// stays null until one of them has run, and the recalculation handlers pass it on as it
        /// stands.
        /// </summary>
        private Dictionary<string, string> _conductordesignmap;
        /// <summary>
        /// Route key to switch id, assigned only in ShortCurrentDTSetting; its row builder and the
        /// short-current recalculation read it.
        /// </summary>
        private Dictionary<string, string> _PathSwitch;

        

        /// <summary>
        /// Table kind, compared against ConnectionAnaylsisCol constants to choose the table builder
        /// and the recalculation branch in gc_DataSourceChanged and gv_KeyDown.
        /// </summary>
        private string _dtType = "";
        /// <summary>
        /// Used by the designer: all lookup fields stay null and no table is built.
        /// </summary>
        public PnlSimulationGrid()
        {
            InitializeComponent();
        }
        

        /// <summary>
        /// Stores the voltage and short-current state but builds no table and leaves the grid
        /// unbound; GridViewBaseSetting is public, so it can be applied after a caller binds data.
        /// </summary>
        public PnlSimulationGrid( IApp app, string dtType,Dictionary<string, Dictionary<string, Dictionary<string, string>>> routings
            , Dictionary<string, ElectricalData> electricaldata, Dictionary<string, PhysicalData> phyicaldata, ref ProjectDB project, ref Dictionary<string, DesignDB> designs
            , Dictionary<string, EntityManager> ems, Dictionary<string, CircuitSheet> sheets, ref Dictionary<string, string> pindesignmap, ref Dictionary<string, string> emdesignMap)
        {
            // InitializeComponent must run first because it creates gc and gv and wires
            // gc_DataSourceChanged, which fires inside the table builders.
            InitializeComponent();
            _app = app;
            // The ref parameters are only read: each field keeps the object passed in, so a caller
            // later reassigning its own variable does not change what this panel uses.
            _project = project;
            _designs = designs;
            _ems = ems;
            _sheets = sheets;
            _pindesignmap = pindesignmap;
            _emdesignMap = emdesignMap;
            _sroutings = routings;

            _electricaldata = electricaldata;
            _physicaldata = phyicaldata;

            _dtType = dtType;
        }
        /// <summary>
        /// Variant for the connection tables: it takes the flat routing map and no electrical or
        /// physical data, so _sroutings, _electricaldata and _physicaldata stay null.
        /// </summary>
        public PnlSimulationGrid(IApp app, string dtType,DataTable dt,Dictionary<string, Dictionary<string, string>> routings
            ,ref ProjectDB project, ref Dictionary<string, DesignDB> designs
            , Dictionary<string, EntityManager> ems, Dictionary<string, CircuitSheet> sheets, ref Dictionary<string, string> pindesignmap, ref Dictionary<string, string> emdesignMap)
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

            // ConnectionDataDTSetting and ResultDataDTSetting are picked by table kind; any other
            // dtType builds nothing but still gets the column settings below.
            if (dtType == ConnectionAnaylsisCol.DTConnection) ConnectionDataDTSetting(dt);
            else if (dtType == ConnectionAnaylsisCol.DTConnectionResult) ResultDataDTSetting(dt);

            // Runs after the builder has bound the table, so the grid's populated columns are the
            // ones hidden and centred.
            GridViewBaseSetting();
        }

        /// <summary>
        /// Variant for the voltage-drop and short-current results: dt1 receives one row per
        /// complete route and is bound to the grid, while dt2 receives one row per wire along those
        /// routes.
        /// </summary>
        public PnlSimulationGrid(IApp app, string dtType, DataTable dt1,ref DataTable dt2, Dictionary<string, Dictionary<string, Dictionary<string, string>>> routings
            , Dictionary<string, ElectricalData> electricaldata, Dictionary<string, PhysicalData> phyicaldata, ref ProjectDB project, ref Dictionary<string, DesignDB> designs
            , Dictionary<string, EntityManager> ems, Dictionary<string, CircuitSheet> sheets, ref Dictionary<string, string> pindesignmap, ref Dictionary<string, string> emdesignMap)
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

            _electricaldata = electricaldata;
            _physicaldata = phyicaldata;

            _dtType = dtType;

            // The builder selected here both fills the tables and binds dt1, so
            // gc_DataSourceChanged recalculates rows before this constructor returns.
            if (dtType == ConnectionAnaylsisCol.DTVoltageDropResult) VoltageDropDTSetting(dt1,dt2);
            else if (dtType == ConnectionAnaylsisCol.DTShortCurrentResult) ShortCurrentDTSetting(dt1,dt2);

            // Column visibility and alignment are applied after binding so they cover the bound
            // table's columns.
            GridViewBaseSetting();
        }

        private void ResultDataDTSetting(DataTable ResultTable)
        { 
          
        }

        /// <summary>
        /// For each route, writes one voltage-drop row and then one row for each distinct wire met
        /// along that route; VoltageSetting fills the row's voltages and resistances.
        /// </summary>
        private void VoltageDropDTSetting(DataTable ResultTable,DataTable WireResultTable)
        {
            foreach (var dic in _sroutings)
            {
                String startpinid = dic.Key;
                // Routes stored under an empty power-out pin id are ignored.
                if (startpinid == "") continue;
                foreach (var route in dic.Value)
                {
                    String strLoadPinId = "";
                    String strLoadId = "";
                    String strGndId = "";
                    // The three ids stay empty when the route has no ground pin or no pin on a
                    // device of LOAD subtype.
                    this.GetSimuationObjId(ref strLoadPinId, ref strLoadId, ref strGndId, route.Value);

                    // Only routes with a power-out pin, a load and a ground get any row, so
                    // incomplete routes leave no trace in either table.
                    if (startpinid!="" && strLoadId!="" && strGndId!="")
                    {
                        
                        DataRow row = ResultTable.NewRow();
                        row[ConnectionAnaylsisCol.VoltageDropTableCol.PowerOutPinId] = startpinid;
                        row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPinId] = strLoadPinId;
                        row[ConnectionAnaylsisCol.VoltageDropTableCol.RoutingStartPinId] = route.Key;
                        row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadId] = strLoadId;
                        row[ConnectionAnaylsisCol.VoltageDropTableCol.EndPinId] = strGndId;

                        row[ConnectionAnaylsisCol.VoltageDropTableCol.VoltageCriteria] = 0;
                        // Fixed starting values for the two correction resistances; every wire row
                        // of this route copies them from here.
                        row[ConnectionAnaylsisCol.CorrectionResistance1] = 0.002;
                        row[ConnectionAnaylsisCol.CorrectionResistance2] = 0.010;

                        row[ConnectionAnaylsisCol.VoltageDropTableCol.VoltageCriteria] = 0;

                        // Finds the load's name by resolving strLoadId from its schematic
                        // connection to its entity connection and then to its entity.
                        if (_pindesignmap.ContainsKey(strLoadPinId))
                        {
                            
                            // The entity is looked up in the design's entity manager first and in
                            // the project's only when it is missing there; the name is set only
                            // for a DeviceEntity of LOAD subtype, otherwise the cell keeps its
                            // default.
                            DesignDB design = _designs[_pindesignmap[strLoadPinId]];
                            EntityManager em = (EntityManager)_ems[design.SchematicConnMgrId];
                            EntityManager entem = (EntityManager)_ems[design.EntityConnMgrId];
                            SchmConn conn = em.Entities[strLoadPinId] as SchmConn;
                            SchmConn endconn = em.Entities[strLoadId] as SchmConn;
                            EntityConn entconn = entem.Entities[conn.EntityConnId] as EntityConn;
                            EntityConn entendconn = entem.Entities[endconn.EntityConnId] as EntityConn;

                            //設備
                            if (_ems[design.EntityMgrId].Entities.ContainsKey(entendconn.EntityId))
                            {
                                ICircuitEntity enentity = _ems[design.EntityMgrId].Entities[entendconn.EntityId];
                                if (enentity is DeviceEntity && ((PinContainerEntity)(enentity as DeviceEntity)).SubType == (int)DeviceCategoryDef.LOAD)
                                {
                                    row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadName] = ((EntityPack)(enentity as DeviceEntity)).Name;
                                }
                            }
                            else if (_ems[_project.EntityMgrId].Entities.ContainsKey(entendconn.EntityId))
                            {
                                ICircuitEntity enentity = _ems[_project.EntityMgrId].Entities[entendconn.EntityId];
                                if (enentity is DeviceEntity && ((PinContainerEntity)(enentity as DeviceEntity)).SubType == (int)DeviceCategoryDef.LOAD)
                                {
                                    row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadName] = ((EntityPack)(enentity as DeviceEntity)).Name;
                                }
                            }
                        }

                        // VoltageSetting reads the three ids written above, so it must come after
                        // them; it also assigns _conductordesignmap before any early return, and
                        // the conductor loop below depends on that.
                        this.VoltageSetting(row, "");//計算路徑補起始pin電壓

                        // The row is added before the wire loop; each wire row copies LoadName,
                        // AppliedV, TotalR and the correction resistances from it.
                        ResultTable.Rows.Add(row);
                        // Wire ids already written for this route, so a wire with several
                        // conductors on the route gets only one row.
                        List<string> conductorids = new List<string>();
                        foreach (var pin in route.Value)
                        {

                            if (pin.Value == RTObjectType.conductor)
                            {
                                // Conductors with no design entry are skipped without a row.
                                if (_conductordesignmap.ContainsKey(pin.Key))
                                {
                                    DesignDB design = _designs[_conductordesignmap[pin.Key]];
                                    SchmConn conn = Simulation.Function.EntityGetFunction.GetSchmConn(pin.Key,"",design,_ems);

                                    // Only general conductors are listed; the wire is the
                                    // conductor's parent schematic connection.
                                    if (conn.Type == (int)SchmConnTypeDef.CONDUCTOR_GENERAL)
                                    {
                                        SchmConn windconn = Simulation.Function.EntityGetFunction.GetSchmConn(conn.ParentId, "", design, _ems);
                                        // Example: conductors c1 and c2 both under wire W1 produce
                                        // one row for W1; when c2 is reached, W1 is already in the
                                        // list.
                                        if (conductorids.Contains(windconn.Id)) continue;
                                        EntityConn entconn = Simulation.Function.EntityGetFunction.GetEntityConn(windconn.EntityConnId, "", design, _ems);

                                        WireEntity wire = Simulation.Function.EntityGetFunction.GetEntity("", entconn.EntityId, _project, design, _ems) as WireEntity;

                                        DataRow wirerow = WireResultTable.NewRow();

                                        wirerow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.PowerOutPinId] = startpinid;
                                        wirerow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.LoadPinId] = strLoadPinId;
                                        wirerow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.RoutingStartPinId] = route.Key;
                                        wirerow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.LoadId] = strLoadId;
                                        wirerow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.WireShcmId] = windconn.Id;

                                        wirerow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.LoadName] = row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadName];
                                        wirerow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.WireName] = wire.Name;

                                        wirerow[ConnectionAnaylsisCol.AppliedV] = row[ConnectionAnaylsisCol.AppliedV];
                                        // The wire row's base resistance is the whole route's
                                        // total resistance; if VoltageSetting returned early, both
                                        // cells hold the table's default value.
                                        wirerow[ConnectionAnaylsisCol.BaseR] = row[ConnectionAnaylsisCol.TotalR];

                                        wirerow[ConnectionAnaylsisCol.CorrectionResistance1] = row[ConnectionAnaylsisCol.CorrectionResistance1];
                                        wirerow[ConnectionAnaylsisCol.CorrectionResistance2] = row[ConnectionAnaylsisCol.CorrectionResistance2];

                                        // The allowable current is filled only when electrical
                                        // data exists for the wire, otherwise the cell keeps its
                                        // default.
                                        if (_electricaldata.ContainsKey(windconn.Id))
                                        {
                                            wirerow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.AllowableCurrnet] = _electricaldata[windconn.Id].AllowableCurrent;
                                        }

                                        WireResultTable.Rows.Add(wirerow);
                                       

                                        conductorids.Add(windconn.Id);
                                    }
                                }
                            }
                        }
                    }
                }
                
            }


            // Assigning the data source raises gc_DataSourceChanged, which recalculates each row
            // using the maps set above.
            gc.DataSource = ResultTable;
            gv.BestFitColumns();
            gc.Refresh();

        }

        /// <summary>
        /// For each complete route, writes a short-current row using the power-out device's rated
        /// voltage, the route's resistances, its switch and its first fuse, then one row for each
        /// wire after the switch.
        /// </summary>
        private void ShortCurrentDTSetting(DataTable ResultTable, DataTable WireResultTable)
        {
            Dictionary<string, List<string>> pathFuse = new Dictionary<string, List<string>>();
            pathFuse = Simulation.Function.Arrange.GetPathFuse(_sroutings, _pindesignmap, _project, _designs, _ems);
            // _PathSwitch must be set before the table is bound below, because
            // gc_DataSourceChanged passes it to ECalculation.
            _PathSwitch = Simulation.Function.Arrange.GetPathSwitch( _sroutings, _pindesignmap, _project, _designs, _ems);

            // Rebuilt here because, on this path, VoltageSetting never runs to set it.
            _conductordesignmap = Simulation.Function.Arrange.GetConductorDesignMap(_designs, _ems);
            foreach (var dic in _sroutings)
            {
                String startpinid = dic.Key;


                if (startpinid == "") continue;
                foreach (var route in dic.Value)
                {
                    String strLoadPinId = "";
                    String strLoadId = "";
                    String strGndId = "";
                    String strFuseId = "";

                    double strDevicevoltage = 0; //電器額定電壓

                    // Like the voltage-drop builder, this fills the three ids in place and leaves
                    // them empty when the route is incomplete.
                    this.GetSimuationObjId(ref strLoadPinId, ref strLoadId, ref strGndId, route.Value);

                   
                    // sum2 stays 0 unless the route has a switch entry; sum1 stays 0 unless a fuse
                    // with electrical data is found.
                    double sum1 = 0;
                    double sum2 = 0;
                    if (startpinid != "" && strLoadId != "" && strGndId != "")
                    {
                        // The flag is raised on reaching the load pin, and the next conductor that
                        // resolves to a WireEntity is recorded in strFuseId.
                        bool boolean = false;
                        double resistance=0;
                        foreach (var pin in route.Value)
                        {
                            // The rated voltage belongs to the start pin's parent device; 14.5 is
                            // used when there is no electrical data for it.
                            if (startpinid == pin.Key)
                            {
                                SchmConn conn = Simulation.Function.EntityGetFunction.GetSchmConn(pin.Key, "", _designs[_pindesignmap[pin.Key]], _ems);
                                SchmConn SchmDevice = Simulation.Function.EntityGetFunction.GetSchmConn(conn.ParentId, "", _designs[_pindesignmap[pin.Key]], _ems);
                                if (_electricaldata.ContainsKey(SchmDevice.Id))
                                    strDevicevoltage = _electricaldata[SchmDevice.Id].RatedVoltage;
                                else strDevicevoltage = 14.5;//預設資料中找不到該設備時使用
                            }
                            if (boolean)
                            {
                                if (pin.Value == RTObjectType.conductor)
                                {
                                    SchmConn conn = Simulation.Function.EntityGetFunction.GetSchmConn(pin.Key, "", _designs[_conductordesignmap[pin.Key]], _ems);
                                    SchmConn wireconn = Simulation.Function.EntityGetFunction.GetSchmConn(conn.ParentId, "", _designs[_conductordesignmap[pin.Key]], _ems);
                                    EntityConn entconn = Simulation.Function.EntityGetFunction.GetEntityConn(wireconn.EntityConnId, "", _designs[_conductordesignmap[pin.Key]], _ems);

                                    WireEntity wire = Simulation.Function.EntityGetFunction.GetEntity("", entconn.EntityId, _project, _designs[_conductordesignmap[pin.Key]], _ems) as WireEntity;

                                    if (wire != null)
                                    {
                                        strFuseId = conn.Id;//線的shcmid
                                        boolean = false;
                                    }
                                }
                                
                            }

                            // The flag is raised after the conductor check, so the load pin's own
                            // entry is never taken as the wire.
                            if (strLoadPinId == pin.Key)
                            {
                                
                                boolean = true;
                            }

                            // The scan stops on the first entry for which a rated voltage has been
                            // set.
                            if (strDevicevoltage != 0) { break; }
                        }

                        DataRow row = ResultTable.NewRow();

                        // Resistance of the route, computed with an empty last argument; current2
                        // is derived from it.
                        resistance = Simulation.Function.Arrange.GetSumResistance(_sroutings, _project,_designs,_ems,_pindesignmap,_conductordesignmap,_electricaldata,_physicaldata, startpinid, route.Key, "");

                        // Only routes listed in _PathSwitch get the switch-specific resistance
                        // sum2 and a ShortId.
                        if (_PathSwitch.ContainsKey(route.Key))
                        {
                            sum2 = Simulation.Function.Arrange.GetSumResistance(_sroutings, _project, _designs, _ems, _pindesignmap, _conductordesignmap, _electricaldata, _physicaldata, startpinid, route.Key, _PathSwitch[route.Key]);
                            row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortId] = _PathSwitch[route.Key];
                        }

                        // LoadSQ is filled only when a conductor was recorded and physical data
                        // holds its cross-section.
                        if (strFuseId != "")
                        {
                            if (_physicaldata.ContainsKey(strFuseId))
                                row[ConnectionAnaylsisCol.ShortCurrentTableCol.LoadSQ] = _physicaldata[strFuseId].CSA;

                        }

                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.PowerOutPinId] = startpinid;
                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.LoadPinId] = strLoadPinId;
                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.RoutingStartPinId] = route.Key;

                        // Fixed starting criterion and corrections; every wire row copies the
                        // correction values from this row.
                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetCriteria] = 0;

                        row[ConnectionAnaylsisCol.CorrectionResistance1] = 0.002;
                        row[ConnectionAnaylsisCol.CorrectionResistance2] = 0.010;
                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCorrectionCurrent] = 0.85;

                        // The load pin's name comes from its PinEntity and the load's name from
                        // its DeviceEntity, each looked up in the design's entity manager first
                        // and then in the project's; unlike the voltage-drop table, any device
                        // subtype supplies LoadName.
                        if (_pindesignmap.ContainsKey(strLoadPinId))
                        {
                            SchmConn loadpinconn = ((SchmConn)((EntityManager)_ems[_designs[_pindesignmap[strLoadPinId]].SchematicConnMgrId]).Entities[strLoadPinId]);
                            SchmConn loadconn = ((SchmConn)((EntityManager)_ems[_designs[_pindesignmap[strLoadPinId]].SchematicConnMgrId]).Entities[strLoadId]);

                            EntityConn loadpinentconn = ((EntityConn)((EntityManager)_ems[_designs[_pindesignmap[strLoadPinId]].EntityConnMgrId]).Entities[loadpinconn.EntityConnId]);
                            EntityConn loadentconn = ((EntityConn)((EntityManager)_ems[_designs[_pindesignmap[strLoadPinId]].EntityConnMgrId]).Entities[loadconn.EntityConnId]);

                            if (_ems[_designs[_pindesignmap[strLoadPinId]].EntityMgrId].Entities.ContainsKey(loadpinentconn.EntityId))
                            {
                                ICircuitEntity enentity = _ems[_designs[_pindesignmap[strLoadPinId]].EntityMgrId].Entities[loadpinentconn.EntityId];
                                if (enentity is PinEntity)
                                {
                                    row[ConnectionAnaylsisCol.ShortCurrentTableCol.LoadPin] = ((EntityPack)(enentity as PinEntity)).Name;

                                }
                            }
                            else if (_ems[_project.EntityMgrId].Entities.ContainsKey(loadpinentconn.EntityId))
                            {
                                ICircuitEntity enentity = _ems[_project.EntityMgrId].Entities[loadpinentconn.EntityId];
                                if (enentity is PinEntity)
                                {

                                    row[ConnectionAnaylsisCol.ShortCurrentTableCol.LoadPin] = ((EntityPack)(enentity as PinEntity)).Name;

                                }
                            }

                            if (_ems[_designs[_pindesignmap[strLoadPinId]].EntityMgrId].Entities.ContainsKey(loadentconn.EntityId))
                            {
                                ICircuitEntity enentity = _ems[_designs[_pindesignmap[strLoadPinId]].EntityMgrId].Entities[loadentconn.EntityId];
                                if (enentity is DeviceEntity)
                                {
                                    row[ConnectionAnaylsisCol.ShortCurrentTableCol.LoadName] = ((EntityPack)(enentity as DeviceEntity)).Name;

                                }
                            }
                            else if (_ems[_project.EntityMgrId].Entities.ContainsKey(loadentconn.EntityId))
                            {
                                ICircuitEntity enentity = _ems[_project.EntityMgrId].Entities[loadentconn.EntityId];
                                if (enentity is DeviceEntity)
                                {
                                    row[ConnectionAnaylsisCol.ShortCurrentTableCol.LoadName] = ((EntityPack)(enentity as DeviceEntity)).Name;

                                }
                            }

                        }

                        // Short-circuit current from the rated voltage and sum2, so a route
                        // without a switch passes 0 resistance.
                        double current1 = Simulation.Function.ECalculation.GetCurrent_VR(strDevicevoltage, sum2);

                        // Only the first fuse listed for the route is used.
                        if (pathFuse.ContainsKey(route.Key))
                        {
                            if (pathFuse[route.Key].Count() != 0)
                            {
                                string fuseshcm = pathFuse[route.Key].First();

                                if (_pindesignmap.ContainsKey(fuseshcm))
                                {
                                    SchmConn schm = Simulation.Function.EntityGetFunction.GetSchmConn(fuseshcm, "", _designs[_pindesignmap[fuseshcm]], _ems);

                                    SchmConn schm2 = Simulation.Function.EntityGetFunction.GetSchmConn(schm.ParentId, "", _designs[_pindesignmap[fuseshcm]], _ems);
                                    EntityConn entconn = Simulation.Function.EntityGetFunction.GetEntityConn(schm2.EntityConnId, "", _designs[_pindesignmap[fuseshcm]], _ems);

                                    DeviceEntity dev = Simulation.Function.EntityGetFunction.GetEntity("", entconn.EntityId, _project, _designs[_pindesignmap[fuseshcm]], _ems) as DeviceEntity;

                                    // The fuse name comes from the device that owns the fuse pin:
                                    // pin, then parent schematic connection, then entity
                                    // connection, then entity.
                                    row[ConnectionAnaylsisCol.ShortCurrentTableCol.FuseName] = ((EntityPack)dev).Name;

                                    if (_electricaldata.ContainsKey(schm2.Id))
                                    {
                                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.FuseCapacity] = Simulation.Function.Arrange.SetStringTransfer(_electricaldata[schm2.Id].AllowableCurrent) + Simulation.Function.Unit.Current;

                                        // Short current as a percentage of the fuse rating; for
                                        // example, 400 A against a 20 A fuse gives 2000; a zero
                                        // rating gives infinity or NaN, since this is double
                                        // division.
                                        sum1 = current1 / _electricaldata[schm2.Id].AllowableCurrent * 100;
                                    }
                                    
                                }
                            }
                        }

                        // Current over the route's resistance at the rated voltage.
                        double current2 = Simulation.Function.ECalculation.GetCurrent_VR(strDevicevoltage, resistance);

                        row[ConnectionAnaylsisCol.AppliedV] = Simulation.Function.Arrange.SetStringTransfer(strDevicevoltage);
                        

                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.Currnet] = Simulation.Function.Arrange.SetStringTransfer(current2);
                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet] = Simulation.Function.Arrange.SetStringTransfer(current1);
                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent] = Simulation.Function.Arrange.SetStringTransfer(sum1);
                        // TotalR holds sum2, the switch-specific resistance, not the route
                        // resistance used for current2.
                        row[ConnectionAnaylsisCol.TotalR] = Simulation.Function.Arrange.SetStringTransfer(sum2);
                        




                        // The row is added before the wire loop, which copies ShortId, LoadName,
                        // voltage, resistances, corrections and short current from it.
                        ResultTable.Rows.Add(row);
                        // This list both marks that the switch has been passed and holds the wire
                        // ids already written.
                        List<string> conductorids = new List<string>();


                        foreach (var pin in route.Value)
                        {
                            // The list gets its first entry only when the scan reaches the entry
                            // whose id equals ShortId; an empty ShortId matches no entry, so no
                            // wire rows are written.
                            if (row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortId].ToString() == pin.Key)
                            {
                                conductorids.Add(pin.Key);
                            }


                            if (pin.Value == RTObjectType.conductor )
                            {
                                
                                // Conductors met before the switch are skipped, so only wires
                                // after it get rows.
                                if (conductorids.Count()==0) continue;//沒遇到短路設備無法計算
                                if (_conductordesignmap.ContainsKey(pin.Key))
                                {
                                    DesignDB design = _designs[_conductordesignmap[pin.Key]];

                                    SchmConn conn = Simulation.Function.EntityGetFunction.GetSchmConn(pin.Key, "", design, _ems);

                                    if (conn.Type == (int)SchmConnTypeDef.CONDUCTOR_GENERAL)
                                    {
                                        SchmConn windconn = Simulation.Function.EntityGetFunction.GetSchmConn(conn.ParentId, "", design, _ems);
                                        // Skips a wire already written for this route, and also
                                        // the switch id itself.
                                        if (conductorids.Contains(windconn.Id)) continue;

                                        EntityConn entconn = Simulation.Function.EntityGetFunction.GetEntityConn(windconn.EntityConnId, "", design, _ems);

                                        WireEntity wire = Simulation.Function.EntityGetFunction.GetEntity("", entconn.EntityId, _project, design, _ems) as WireEntity;

                                        DataRow wirerow = WireResultTable.NewRow();

                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.PowerOutPinId] = startpinid;
                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.LoadPinId] = strLoadPinId;
                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.RoutingStartPinId] = route.Key;

                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.LoadId] = strLoadId;
                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.WireShcmId] = windconn.Id;

                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.WireShcmId] = windconn.Id;
                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortId] = row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortId];
                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.LoadName] = row[ConnectionAnaylsisCol.ShortCurrentTableCol.LoadName];
                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.WireName] = wire.Name;

                                        wirerow[ConnectionAnaylsisCol.AppliedV] = row[ConnectionAnaylsisCol.AppliedV];
                                        wirerow[ConnectionAnaylsisCol.BaseR] = row[ConnectionAnaylsisCol.TotalR];
                                        wirerow[ConnectionAnaylsisCol.CorrectionResistance1] = row[ConnectionAnaylsisCol.CorrectionResistance1];
                                        wirerow[ConnectionAnaylsisCol.CorrectionResistance2] = row[ConnectionAnaylsisCol.CorrectionResistance2];

                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCorrectionCurrent] = row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCorrectionCurrent];

                                        wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCurrnet] = row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet];


                                        if (_electricaldata.ContainsKey(windconn.Id))
                                        {
                                            wirerow[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.AllowableCurrnet] = _electricaldata[windconn.Id].AllowableCurrent;
                                        }

                                        WireResultTable.Rows.Add(wirerow);

                                        conductorids.Add(windconn.Id);
                                    }
                                }

                                

                            }
                        }
                    }
                }

            }


            // Binding raises gc_DataSourceChanged, which recalculates the short-current cells with
            // _PathSwitch.
            gc.DataSource = ResultTable;
           
            
            gv.BestFitColumns();
           
            gc.Refresh();
        }

       

        /// <summary>
        /// Hides every column whose field name contains "Id" or "NotCR" (an ordinal, case-sensitive
        /// test) and centres all cell text.
        /// </summary>
        public void GridViewBaseSetting()
        {
            foreach (GridColumn column in gv.Columns)
            {
                // Example: "LoadPinId" and "WireShcmId" are hidden, "LoadName" stays visible; an
                // "id" in lower case would not hide a column.
                if (column.FieldName.Contains("Id") ||column.FieldName.Contains("NotCR")) column.Visible = false;
                column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            }
        }
        /// <summary>
        /// Finds a route's ground pin, load pin and load by going through the entries in dictionary
        /// order; the ref arguments are changed only when a match is found.
        /// </summary>
        private void GetSimuationObjId(ref string loadpinid,ref string loadid,ref string gndid,Dictionary<string, string> pins)
        {
            // An empty route leaves all three outputs unchanged.
            if (pins.Count() == 0) return;
            // When the route starts at a ground pin, that entry is the ground and the scan goes
            // forward to the first load pin.
            if (pins.First().Value == RTObjectType.gndpin)
            {
                gndid = pins.First().Key;
                foreach (var pin in pins)
                {
                    if (pin.Value == RTObjectType.pin)
                    {
                        // The pin's parent schematic connection decides the test: it must be of
                        // PIN_LINE_POINT type, and its entity must be a DeviceEntity of LOAD
                        // subtype.
                        SchmConn conn = Simulation.Function.EntityGetFunction.GetSchmConn(pin.Key,"",_designs[_pindesignmap[pin.Key]],_ems);
                        SchmConn windconn = Simulation.Function.EntityGetFunction.GetSchmConn(conn.ParentId, "", _designs[_pindesignmap[pin.Key]], _ems);

                        if (windconn.Type == (int)SchmConnTypeDef.PIN_LINE_POINT)
                        {
                            EntityConn entconn = Simulation.Function.EntityGetFunction.GetEntityConn(windconn.EntityConnId, "", _designs[_pindesignmap[pin.Key]], _ems);
                            
                            DeviceEntity devicent = Simulation.Function.EntityGetFunction.GetEntity("", entconn.EntityId, _project, _designs[_pindesignmap[pin.Key]], _ems) as DeviceEntity;
                            if (devicent != null && ((PinContainerEntity)devicent).SubType == (int)DeviceCategoryDef.LOAD)
                            {
                                loadpinid = pin.Key;
                                // The load id is the pin's parent schematic id, read straight from
                                // the schematic connection manager.
                                loadid = (_ems[_designs[_pindesignmap[pin.Key]].SchematicConnMgrId].Entities[pin.Key] as SchmConn).ParentId;
                                break;
                            }
                        }
                        
                    }
                }
            }
            else
            {
                // Otherwise the route is scanned from its end: the last ground pin is taken first,
                // and only entries before it are tested as load pins.
                foreach (var pin in pins.Reverse())
                {
                    // Until a ground is found, pins are not tested, so a route without a ground
                    // pin leaves all outputs empty.
                    if (gndid == "")
                    {
                        if (pin.Value == RTObjectType.gndpin)
                        {
                            gndid = pin.Key;
                        }
                    }
                    else
                    {
                        if (pin.Value == RTObjectType.pin)
                        {
                            SchmConn conn = Simulation.Function.EntityGetFunction.GetSchmConn(pin.Key, "", _designs[_pindesignmap[pin.Key]], _ems);
                            SchmConn windconn = Simulation.Function.EntityGetFunction.GetSchmConn(conn.ParentId, "", _designs[_pindesignmap[pin.Key]], _ems);

                            if (windconn.Type == (int)SchmConnTypeDef.PIN_LINE_POINT)
                            {
                                EntityConn entconn = Simulation.Function.EntityGetFunction.GetEntityConn(windconn.EntityConnId, "", _designs[_pindesignmap[pin.Key]], _ems);
                                DeviceEntity devicent = Simulation.Function.EntityGetFunction.GetEntity("", entconn.EntityId, _project, _designs[_pindesignmap[pin.Key]], _ems) as DeviceEntity;
                                if (devicent != null && ((PinContainerEntity)devicent).SubType == (int)DeviceCategoryDef.LOAD)
                                {
                                    loadpinid = pin.Key;
                                    loadid = (_ems[_designs[_pindesignmap[pin.Key]].SchematicConnMgrId].Entities[pin.Key] as SchmConn).ParentId;
                                    break;
                                }
                            }

                        }
                    }
                }
            }


        }

        /// <summary>
        /// Fills AppliedV, both load pin voltages, the drop, LoadSQ and TotalR of a voltage-drop
        /// row from its PowerOutPinId, RoutingStartPinId and LoadId.
        /// </summary>
        private void VoltageSetting(DataRow row,string offid)
        {
            Dictionary<string, double> pathlist = new Dictionary<string, double>();
            List<string> pins = new List<string>();
             double voltage = 0;
             double resistance = 0;

             // -1 means no cross-section found yet; it is written out as -1 when no conductor on
             // the route has physical data.
             double wireSQ = -1;//第一線號截面積

             string endpinid = row[ConnectionAnaylsisCol.VoltageDropTableCol.EndPinId].ToString();

             string startpinid = row[ConnectionAnaylsisCol.VoltageDropTableCol.PowerOutPinId].ToString();
             string routingstartpinid = row[ConnectionAnaylsisCol.VoltageDropTableCol.RoutingStartPinId].ToString();

             // Rebuilt on each call, and always before the early return below, so the caller's
             // wire loop can use it.
             _conductordesignmap = Simulation.Function.Arrange.GetConductorDesignMap(_designs, _ems);

            // The rated voltage is taken from the first route under this power-out pin that
            // contains the pin itself, using the pin's parent device.
            if (_sroutings.ContainsKey(startpinid))
            {
                foreach (var pathline in _sroutings[startpinid])
                {
                    foreach (var pin in pathline.Value)
                    {
                        if (startpinid == pin.Key)
                        {
                            SchmConn conn = Simulation.Function.EntityGetFunction.GetSchmConn(pin.Key, "", _designs[_pindesignmap[pin.Key]], _ems);
                            SchmConn deviceconn = Simulation.Function.EntityGetFunction.GetSchmConn(conn.ParentId, "", _designs[_pindesignmap[pin.Key]], _ems);

                            if (_electricaldata.ContainsKey(deviceconn.Id))
                                voltage = _electricaldata[deviceconn.Id].RatedVoltage;
                            else voltage = 14.5;//預設資料中找不到該設備時使用

                            break;
                        }
                    }
                    // Stops at the first route that gave a voltage; since a missing entry defaults
                    // to 14.5, this is the first route containing the pin.
                    if (voltage != 0) break;
                }
            }

            // With no voltage found, the row is left without any computed cells.
            if (voltage == 0) return;

            // Resistance per route element; their sum becomes TotalR, and the whole list goes to
            // GetVoltage.
            pathlist = Simulation.Function.Arrange.GetSumResistanceList(_sroutings, _project, _designs, _ems, _pindesignmap, _conductordesignmap, _electricaldata, _physicaldata, startpinid, routingstartpinid,"");
            foreach (var p in pathlist.Values)
            {
                resistance += p;
            }

            // Collects the route's pins whose parent is the row's load, and looks for the first
            // wire conductor's cross-section.
            foreach (var pin in _sroutings[startpinid][routingstartpinid])
            {
                if (_pindesignmap.ContainsKey(pin.Key))
                {
                    SchmConn entendconn = Simulation.Function.EntityGetFunction.GetSchmConn(pin.Key, "", _designs[_pindesignmap[pin.Key]], _ems);

                    // Example: with LoadId L5, pins whose parent schematic id is L5 are collected,
                    // and pins of other devices are ignored.
                    if (row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadId].ToString() == entendconn.ParentId)
                    {
                        pins.Add(pin.Key);
                    }
                }
                else
                {
                    if (_conductordesignmap.ContainsKey(pin.Key))
                    {
                        SchmConn conn = Simulation.Function.EntityGetFunction.GetSchmConn(pin.Key, "", _designs[_conductordesignmap[pin.Key]], _ems);
                        // A conductor without a parent, or one whose parent is not a wire entity,
                        // is passed over.
                        if (conn.ParentId == "") continue;
                        SchmConn parentconn = Simulation.Function.EntityGetFunction.GetSchmConn(conn.ParentId, "", _designs[_conductordesignmap[pin.Key]], _ems);
                        EntityConn entconn = Simulation.Function.EntityGetFunction.GetEntityConn(parentconn.EntityConnId, "", _designs[_conductordesignmap[pin.Key]], _ems);
                        WireEntity wire = Simulation.Function.EntityGetFunction.GetEntity("", entconn.EntityId, _project, _designs[_conductordesignmap[pin.Key]], _ems) as WireEntity;
                        if (wire == null) continue;
                        

                        // Only the first wire conductor that has physical data sets the
                        // cross-section; later ones are ignored.
                        if (wireSQ == -1)
                        {
                            if (_physicaldata.ContainsKey(pin.Key))
                            {
                                wireSQ = _physicaldata[pin.Key].CSA;
                                
                            }
 
                        }
                    }

                    
                }
            }

            row[ConnectionAnaylsisCol.AppliedV] = Simulation.Function.Arrange.SetStringTransfer(voltage);

            // When there is no load id, only AppliedV is written.
            if (row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadId].ToString() != "")
            {
                double voltage1 = Simulation.Function.ECalculation.GetVoltage(pathlist, voltage, pins, false);
                double voltage2 = Simulation.Function.ECalculation.GetVoltage(pathlist, voltage, pins, true);
                row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin1Voltage] = Simulation.Function.Arrange.SetStringTransfer(voltage1);
                row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin2Voltage] = Simulation.Function.Arrange.SetStringTransfer(voltage2);
                // The drop is the first load pin's voltage minus the second's; for example, 13.8
                // and 0.3 give 13.5.
                row[ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop] = Simulation.Function.Arrange.SetStringTransfer(voltage1-voltage2);
                row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadSQ] = Simulation.Function.Arrange.SetStringTransfer(wireSQ);
                row[ConnectionAnaylsisCol.TotalR] = Simulation.Function.Arrange.SetStringTransfer(resistance);

                

            }
        }

        /// <summary>
        /// Opens the schematic pages of the selected row's route in the dock's tabs and records the
        /// selected route id on the host form.
        /// </summary>
        private void gc_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int[] row = gv.GetSelectedRows();
            // The host form is expected exactly five parents up; when it is not there, the routing
            // pages still open but no selection id is stored.
            FrmInfo frm = this.Parent.Parent.Parent.Parent.Parent as FrmInfo;

            List<CadControl> pointcads = new List<CadControl>();
            Dictionary<string, CadControl> routingdesignlist = new Dictionary<string, CadControl>();


            // Without a selected row, nothing happens.
            if (row == null || row.Length == 0) return;
            DataRowView selectedrow = gv.GetRow(row.First()) as DataRowView;
            DataTable dt = gc.DataSource as DataTable;
            // Connection tables are recognised by their StartPinId column, and the route is read
            // from the flat routing map.
            if (dt.Columns.Contains(ConnectionAnaylsisCol.ConnectionTableCol.StartPinId))
            {
                    string routingid = selectedrow[ConnectionAnaylsisCol.ConnectionTableCol.StartPinId].ToString();
                    if (frm != null) frm._selectroutingid = routingid;
                    // Connection routes are built with no conductor map and no highlighted ids.
                    routingdesignlist = Simulation.Function.RoutingDesign.GetRoutingDesign(_app, null, _routings[routingid], _pindesignmap, new Dictionary<string, string>(), _ems, _sheets, _designs, false, new List<string>(), "");
            }
            else if (dt.Columns.Contains(ConnectionAnaylsisCol.VoltageDropTableCol.RoutingStartPinId))
            {
                string startpin = selectedrow[ConnectionAnaylsisCol.VoltageDropTableCol.RoutingStartPinId].ToString();
                string routingpowerout = selectedrow[ConnectionAnaylsisCol.VoltageDropTableCol.PowerOutPinId].ToString();
                List<string> selpins = new List<string>();
                // Only short-current tables have ShortId; several ids may be joined with '@', and
                // each becomes a pin to highlight.
                if (dt.Columns.Contains(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortId))
                {
                    string shortid = selectedrow[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortId].ToString();
                    if (shortid != "")
                    {
                        string[] ids = shortid.Split('@');
                        selpins.AddRange(ids.ToList());
                    }
                }


                Dictionary<string, string> conpindic = Simulation.Function.Arrange.GetConductorDesignMap(_designs, _ems);

                // A power-out pin missing from the nested map ends the handler before any tabs are
                // closed.
                if (!_sroutings.ContainsKey(routingpowerout)) return;

                // Wire tables pass the row's wire id along, so the builder can single out that
                // wire.
                if (dt.Columns.Contains(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.WireShcmId))
                    routingdesignlist = Simulation.Function.RoutingDesign.GetRoutingDesign(_app, _sroutings[routingpowerout], _sroutings[routingpowerout][startpin], _pindesignmap, conpindic, _ems, _sheets, _designs, true, selpins, selectedrow[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.WireShcmId].ToString());
                else
                    routingdesignlist = Simulation.Function.RoutingDesign.GetRoutingDesign(_app, _sroutings[routingpowerout], _sroutings[routingpowerout][startpin], _pindesignmap, conpindic, _ems, _sheets, _designs, true, selpins, "");


                // Example: power-out P1, route R3 and highlighted S7 give "P1@R3@S7"; with nothing
                // highlighted, the id is "P1@R3@".
                if (frm != null)
                {
                    if (selpins.Count() == 0)
                        frm._selectroutingid = routingpowerout + "@" + startpin + "@";
                    else frm._selectroutingid = routingpowerout + "@" + startpin + "@" + selpins.First();
                }

            }

            // The dock is looked for three parents up first; otherwise it is taken as four parents
            // up.
            if (this.Parent.Parent.Parent as PnlDock != null)
            { 
                // Documents are closed from the last index to the first, so closing one does not
                // shift the ones still to be closed.
                for (int i = (this.Parent.Parent.Parent as PnlDock).tabbedView1.Documents.Count - 1; i >= 0; i--)
                {
                    (this.Parent.Parent.Parent as PnlDock).tabbedView1.Controller.Close((this.Parent.Parent.Parent as PnlDock).tabbedView1.Documents[i]);
                }

                // One tab is added per design page, titled with the control's Tag.
                foreach (var design in routingdesignlist)
                {
                    (this.Parent.Parent.Parent as PnlDock).AddTabpage(design.Value, design.Value.Tag.ToString());
                }
                (this.Parent.Parent.Parent as PnlDock).tabbedView1.EndUpdate();
            }
            else
            {
                for (int i = (this.Parent.Parent.Parent.Parent as PnlDock).tabbedView1.Documents.Count - 1; i >= 0; i--)
                {
                    (this.Parent.Parent.Parent.Parent as PnlDock).tabbedView1.Controller.Close((this.Parent.Parent.Parent.Parent as PnlDock).tabbedView1.Documents[i]);
                }

                foreach (var design in routingdesignlist)
                {
                    (this.Parent.Parent.Parent.Parent as PnlDock).AddTabpage(design.Value, design.Value.Tag.ToString());
                }
                (this.Parent.Parent.Parent.Parent as PnlDock).tabbedView1.EndUpdate();
            }
        }

        private void gv_ShownEditor(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// F5 recalculates the derived cells of every row for the current table kind; unlike
        /// gc_DataSourceChanged, it does not rewrite the Result column of the two wire tables.
        /// </summary>
        private void gv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // The voltage-drop and short-current recalculations take the full routing state;
                // the two wire-table kinds take only the view and row index.
                if (_dtType == ConnectionAnaylsisCol.DTVoltageDropResult)
                {
                    for (int i = 0; i < gv.RowCount; i++)
                    {
                        Dictionary<string, string> dic = Simulation.Function.ECalculation.GetVoltageDropValue(gv, i, _sroutings, _project, _designs, _pindesignmap, _conductordesignmap, _ems, _electricaldata, _physicaldata);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin1Voltage], dic[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin1Voltage]);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin2Voltage], dic[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin2Voltage]);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop], dic[ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop]);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.TotalR], dic[ConnectionAnaylsisCol.TotalR]);
                        
                    }
                }
                else if (_dtType == ConnectionAnaylsisCol.DTShortCurrentResult)
                {
                    for (int i = 0; i < gv.RowCount; i++)
                    {
                        Dictionary<string, string> dic = Simulation.Function.ECalculation.GetShortCurrentValue(gv, i, _sroutings, _project, _designs, _pindesignmap, _conductordesignmap, _ems, _electricaldata, _physicaldata, _PathSwitch);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.Currnet], dic[ConnectionAnaylsisCol.ShortCurrentTableCol.Currnet]);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet], dic[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet]);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent], dic[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent]);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.TotalR], dic[ConnectionAnaylsisCol.TotalR]);
                        
                    }
                }
                else if (_dtType == ConnectionAnaylsisCol.DTNormalCircuitCurrentResult)
                {
                    // Normal-circuit wire rows get their total resistance and current
                    // recalculated.
                    for (int i = 0; i < gv.RowCount; i++)
                    {
                        Dictionary<string, string> dic = Simulation.Function.ECalculation.GetNormalCurrentValue(gv, i);

                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.TotalR], dic[ConnectionAnaylsisCol.TotalR]);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Currnet], dic[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Currnet]);
                    }
                }
                else if (_dtType == ConnectionAnaylsisCol.DTShortCircuitCurrentResult)
                {
                    for (int i = 0; i < gv.RowCount; i++)
                    {
                        Dictionary<string, string> dic = Simulation.Function.ECalculation.GetShortCurrentValue(gv, i);

                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.TotalR], dic[ConnectionAnaylsisCol.TotalR]);
                        gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCurrnet], dic[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCurrnet]);
                    }
                }

               
            }
        }

        private void PnlSimulationGrid_ControlAdded(object sender, ControlEventArgs e)
        {
           

        }

        /// <summary>
        /// Runs whenever the grid's data source changes, including inside the table builders, and
        /// writes ECalculation's results into each row's derived cells.
        /// </summary>
        private void gc_DataSourceChanged(object sender, EventArgs e)
        {
            // Voltage-drop rows get both load pin voltages, the drop and the total resistance
            // rewritten.
            if (_dtType == ConnectionAnaylsisCol.DTVoltageDropResult)
            {
                for (int i = 0; i < gv.RowCount; i++)
                {
                    Dictionary<string, string> dic = Simulation.Function.ECalculation.GetVoltageDropValue(gv, i, _sroutings, _project, _designs, _pindesignmap, _conductordesignmap, _ems, _electricaldata, _physicaldata);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin1Voltage], dic[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin1Voltage]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin2Voltage], dic[ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin2Voltage]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop], dic[ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.TotalR], dic[ConnectionAnaylsisCol.TotalR]);

                }
            }
            else if (_dtType == ConnectionAnaylsisCol.DTShortCurrentResult)
            {
                // The short-current branch reads _PathSwitch, which ShortCurrentDTSetting sets
                // before binding.
                for (int i = 0; i < gv.RowCount; i++)
                {
                    Dictionary<string, string> dic = Simulation.Function.ECalculation.GetShortCurrentValue(gv, i, _sroutings, _project, _designs, _pindesignmap, _conductordesignmap, _ems, _electricaldata, _physicaldata, _PathSwitch);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.Currnet], dic[ConnectionAnaylsisCol.ShortCurrentTableCol.Currnet]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet], dic[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent], dic[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.TotalR], dic[ConnectionAnaylsisCol.TotalR]);

                }
            }
            else if (_dtType == ConnectionAnaylsisCol.DTNormalCircuitCurrentResult)
            {
                // Wire tables also get a Result cell, which the F5 handler leaves as it is.
                for (int i = 0; i < gv.RowCount; i++)
                {
                    Dictionary<string, string> dic = Simulation.Function.ECalculation.GetNormalCurrentValue(gv, i);

                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.TotalR], dic[ConnectionAnaylsisCol.TotalR]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Currnet], dic[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Currnet]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Result], dic[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Result]);

                }
            }
            else if (_dtType == ConnectionAnaylsisCol.DTShortCircuitCurrentResult)
            {

                // Short-circuit wire rows get their total resistance, short current and result
                // rewritten.
                for (int i = 0; i < gv.RowCount; i++)
                {
                    Dictionary<string, string> dic = Simulation.Function.ECalculation.GetShortCurrentValue(gv, i);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.TotalR], dic[ConnectionAnaylsisCol.TotalR]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCurrnet], dic[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCurrnet]);
                    gv.SetRowCellValue(i, gv.Columns[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.Result], dic[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.Result]);

                }
            }
        }
    }
}
