// ConnectionDataDTSetting, which the connection-analysis grid calls and no copy of
// PnlSimulationGrid holds, written from its caller and the columns ConnectionAnaylsisCol gives the
// connection table.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using Simulation.Function;
using Simulation.Table;

namespace Simulation.UC
{
    public partial class PnlSimulationGrid
    {
        /// <summary>
        /// One row per traced route: its start pin and the pin marked last, each with the name of
        /// the object that owns it and the pin's own name, then binds the table.
        /// </summary>
        private void ConnectionDataDTSetting(DataTable ConnectionTable)
        {
            foreach (KeyValuePair<string, Dictionary<string, string>> route in _routings)
            {
                string endpinid = route.Value.Where(p => p.Value == RTObjectType.lastpin).Select(p => p.Key).FirstOrDefault() ?? "";

                DataRow row = ConnectionTable.NewRow();
                row[ConnectionAnaylsisCol.ConnectionTableCol.StartPinId] = route.Key;
                row[ConnectionAnaylsisCol.ConnectionTableCol.StartInfo] = OwnerName(route.Key);
                row[ConnectionAnaylsisCol.ConnectionTableCol.StartPin] = EntityName(route.Key);
                row[ConnectionAnaylsisCol.ConnectionTableCol.EndPinid] = endpinid;
                row[ConnectionAnaylsisCol.ConnectionTableCol.EndInfo] = OwnerName(endpinid);
                row[ConnectionAnaylsisCol.ConnectionTableCol.EndPin] = EntityName(endpinid);
                ConnectionTable.Rows.Add(row);
            }

            gc.DataSource = ConnectionTable;
            gv.BestFitColumns();
            gc.Refresh();
        }

        /// <summary>
        /// Name of the entity behind a schematic object of a mapped pin; "" when it has none.
        /// </summary>
        private string EntityName(string schmid)
        {
            DesignDB design = FindDesign(schmid);
            if (design == null) return "";
            SchmConn schm = EntityGetFunction.GetSchmConn(schmid, "", design, _ems);
            if (schm == null || EntityGetFunction.GetEntityConn(schm.EntityConnId, "", design, _ems) == null) return "";
            ICircuitEntity entity = EntityGetFunction.GetEntity(schmid, "", _project, design, _ems);
            return (entity as CircuitDesignPackage.Entity.EntityPack)?.Name ?? "";
        }

        /// <summary>
        /// Name of the entity that owns a pin (its parent schematic object); "" when it has none.
        /// </summary>
        private string OwnerName(string pinid)
        {
            DesignDB design = FindDesign(pinid);
            if (design == null) return "";
            SchmConn pin = EntityGetFunction.GetSchmConn(pinid, "", design, _ems);
            if (pin == null || pin.ParentId == "") return "";
            return EntityName(pin.ParentId);
        }

        /// <summary>
        /// The design whose schematic manager holds the object.
        /// </summary>
        private DesignDB FindDesign(string schmid)
        {
            if (string.IsNullOrEmpty(schmid)) return null;
            if (_pindesignmap.ContainsKey(schmid) && _designs.ContainsKey(_pindesignmap[schmid])) return _designs[_pindesignmap[schmid]];
            return _designs.Values.FirstOrDefault(d => _ems.ContainsKey(d.SchematicConnMgrId) && _ems[d.SchematicConnMgrId].Entities.ContainsKey(schmid));
        }
    }
}
