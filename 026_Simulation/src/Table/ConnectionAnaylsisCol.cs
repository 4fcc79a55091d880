/*
 * Defines the column names of the simulation tables and builds their schemas. Most names are read
 * from SimulationCol and a few are fixed literals. ColumnSetting compares its dtType argument with
 * the six DT keys and appends that table kind's columns, in a fixed order, to a DataTable the
 * caller supplies. The nested classes group the names by table, while AppliedV, TotalR, BaseR and
 * the two correction resistances sit at the top level because several tables share them. Equal
 * text in two nested classes yields the same column name wherever it is used.
 */
using CircuitDesignPackage.Data;
using System;
using System.Data;

namespace Simulation.Table
{
    public static class ConnectionAnaylsisCol
    {
        /// <summary>
        /// These keys select a table kind in ColumnSetting and take their text from SimulationCol;
        /// if two of them held equal text, only the first matching branch would ever run.
        /// </summary>
        public static readonly string DTConnection = SimulationCol.SimulationCircuitConnection;
        public static readonly string DTConnectionResult = SimulationCol.SimulationCircuitConnectionResult;
        public static readonly string DTVoltageDropResult = SimulationCol.SimulationVoltageDrop;
        public static readonly string DTShortCurrentResult = SimulationCol.SimulationWiringProtecion;
        public static readonly string DTNormalCircuitCurrentResult = SimulationCol.NormalCircuitCurrentResult;
        public static readonly string DTShortCircuitCurrentResult = SimulationCol.ShortCircuitCurrentResult;

        /// <summary>
        /// Shared by the voltage-drop, short-current and both allowable-current tables, which
        /// always add AppliedV, TotalR, CorrectionResistance1 and CorrectionResistance2 in that
        /// relative order.
        /// </summary>
        public static readonly string TotalR = SimulationCol.SimulationTotalResistance;
        /// <summary>
        /// BaseR is the one shared name fixed here as literal text instead of read from
        /// SimulationCol; only the two allowable-current tables add it, between AppliedV and
        /// TotalR.
        /// </summary>
        public static readonly string BaseR = "NotCR";
        public static readonly string AppliedV = SimulationCol.SimulationAppliedVoltage;
        
        public static readonly string CorrectionResistance1 = SimulationCol.SimulationCorrectionResistance1;
        public static readonly string CorrectionResistance2 = SimulationCol.SimulationCorrectionResistance2;


        /// <summary>
        /// Appends columns to table according to dtType and returns nothing; a dtType matching none
        /// of the six keys leaves the table unchanged. Each name goes through
        /// DataColumnCollection.Add(string), which creates a string-typed column, so numeric
        /// results are stored as text. Running it twice on one table, or on a table that already
        /// holds one of these names, throws DuplicateNameException at the first repeated name,
        /// after the columns before it in that call have already been added.
        /// </summary>
        public static void ColumnSetting(string dtType, DataTable table)
        {
            // String == compares ordinally by value, so dtType must match a key exactly, including
            // case.
            if(dtType == DTConnection)
            {
                // Connection table, six columns: the start pin id, start info and start pin, then
                // the matching end-side trio. Add order fixes each column's ordinal position and
                // its default order in a grid.
                table.Columns.Add(ConnectionAnaylsisCol.ConnectionTableCol.StartPinId);
                table.Columns.Add(ConnectionAnaylsisCol.ConnectionTableCol.StartInfo);
                table.Columns.Add(ConnectionAnaylsisCol.ConnectionTableCol.StartPin);
                table.Columns.Add(ConnectionAnaylsisCol.ConnectionTableCol.EndPinid);
                table.Columns.Add(ConnectionAnaylsisCol.ConnectionTableCol.EndInfo);
                table.Columns.Add(ConnectionAnaylsisCol.ConnectionTableCol.EndPin);
            }
            else if(dtType == DTConnectionResult)
            {
                // Connection-result table, five columns, using the same StartPinId text as the
                // connection table.
                table.Columns.Add(ConnectionAnaylsisCol.ResultTableCol.StartPinId);
                table.Columns.Add(ConnectionAnaylsisCol.ResultTableCol.Result);
                table.Columns.Add(ConnectionAnaylsisCol.ResultTableCol.StartInfo);
                table.Columns.Add(ConnectionAnaylsisCol.ResultTableCol.Description);
                table.Columns.Add(ConnectionAnaylsisCol.ResultTableCol.ErrorObjectId);
            }
            else if (dtType == DTVoltageDropResult)
            {
                
                // Voltage-drop table, fifteen columns: five id columns, then the load name, both
                // load pin voltages and LoadSQ, the four shared voltage and resistance columns,
                // and finally the criteria and the drop result.
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.EndPinId);
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.LoadPinId);
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.LoadId);
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.PowerOutPinId);
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.RoutingStartPinId);
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.LoadName);
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin1Voltage);
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin2Voltage);
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.LoadSQ);
                table.Columns.Add(ConnectionAnaylsisCol.AppliedV);
                table.Columns.Add(ConnectionAnaylsisCol.TotalR);
                table.Columns.Add(ConnectionAnaylsisCol.CorrectionResistance1);
                table.Columns.Add(ConnectionAnaylsisCol.CorrectionResistance2);
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.VoltageCriteria);
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop);
            }
            else if (dtType == DTShortCurrentResult)
            {
                
                // Short-current table, twenty columns. The correction current is added before the
                // short current, criteria and percent, although ShortCurrentTableCol declares it
                // after them, so column position comes from this list and not from the nested
                // class.
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.EndPinId);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.DivergingId);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.PowerOutPinId);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.RoutingStartPinId);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.LoadPinId);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortId);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.LoadName);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.LoadPin);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.LoadSQ);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.FuseName);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.FuseCapacity);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.Currnet);
                table.Columns.Add(ConnectionAnaylsisCol.AppliedV);
                table.Columns.Add(ConnectionAnaylsisCol.TotalR);
                table.Columns.Add(ConnectionAnaylsisCol.CorrectionResistance1);
                table.Columns.Add(ConnectionAnaylsisCol.CorrectionResistance2);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCorrectionCurrent);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetCriteria);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent);
            }
            else if(dtType == DTNormalCircuitCurrentResult)
            {
                // Normal-circuit allowable-current table, fifteen columns; along with the
                // short-circuit table, it is the only one with a wire id and wire name, and it
                // places BaseR ahead of TotalR.
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.LoadId);
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.PowerOutPinId);
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.RoutingStartPinId);
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.LoadPinId);
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.WireShcmId);
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.LoadName);
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.WireName);
                table.Columns.Add(ConnectionAnaylsisCol.AppliedV);
                table.Columns.Add(ConnectionAnaylsisCol.BaseR);
                table.Columns.Add(ConnectionAnaylsisCol.TotalR);
                table.Columns.Add(ConnectionAnaylsisCol.CorrectionResistance1);
                table.Columns.Add(ConnectionAnaylsisCol.CorrectionResistance2);
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Currnet);
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.AllowableCurrnet);
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Result);

            }
            else if(dtType == DTShortCircuitCurrentResult)
            {
                // Short-circuit allowable-current table, seventeen columns. It follows the normal
                // layout, adds ShortId after LoadPinId, and replaces the plain current with
                // ShortCorrectionCurrent followed by ShortCurrnet.
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.LoadId);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.PowerOutPinId);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.RoutingStartPinId);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.LoadPinId);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortId);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.WireShcmId);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.LoadName);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.WireName);
                table.Columns.Add(ConnectionAnaylsisCol.AppliedV);
                table.Columns.Add(ConnectionAnaylsisCol.BaseR);
                table.Columns.Add(ConnectionAnaylsisCol.TotalR);
                table.Columns.Add(ConnectionAnaylsisCol.CorrectionResistance1);
                table.Columns.Add(ConnectionAnaylsisCol.CorrectionResistance2);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCorrectionCurrent);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCurrnet);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.AllowableCurrnet);
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.Result);
            }
            
        }
        /// <summary>
        /// StartPinId and ErrorObjectId are fixed literals here; Result, StartInfo and Description
        /// come from SimulationCol.
        /// </summary>
        public static class ResultTableCol
        {
            public static readonly string StartPinId = "StartPinId";
            public static readonly string Result = SimulationCol.SimulationResult;
            public static readonly string StartInfo = SimulationCol.SimulationStartInfo;
            public static readonly string Description = SimulationCol.SimulationDescription;
            public static readonly string ErrorObjectId = "Error Object Id";
        }
        /// <summary>
        /// EndPinid has the same text as EndPinId in the voltage-drop and short-current classes, so
        /// the end pin column carries one header across those tables.
        /// </summary>
        public static class ConnectionTableCol
        {
            public static readonly string StartPinId = "StartPinId";
            public static readonly string StartInfo = SimulationCol.SimulationStartInfo;
            public static readonly string StartPin = SimulationCol.SimulationStartPinConectionInfo;
            public static readonly string EndInfo = SimulationCol.SimulationEndInfo;
            public static readonly string EndPin = SimulationCol.SimulationEndPin;
            public static readonly string EndPinid = "End Pin Id";
        }
        /// <summary>
        /// The id names are literals repeated in the other nested classes, so a load, pin or
        /// routing id column has the same header in every table that carries it.
        /// </summary>
        public static class VoltageDropTableCol
        {
            public static readonly string EndPinId = "End Pin Id";
            public static readonly string LoadPinId = "Load Pin Id";
            public static readonly string LoadId = "Load Id";
            public static readonly string RoutingStartPinId = "Routing Start Pin Id";
            public static readonly string PowerOutPinId = "Power Out Pin Id";
            public static readonly string LoadName = SimulationCol.SimulationLoad;
            public static readonly string LoadPin1Voltage = SimulationCol.SimulationLoadPin1Voltage;
            public static readonly string LoadPin2Voltage = SimulationCol.SimulationLoadPin2Voltage;
            public static readonly string LoadSQ = SimulationCol.SimulationLoadSQ;
            public static readonly string VoltageCriteria = SimulationCol.SimulationVoltageCriteria;
            public static readonly string Voltagedrop = SimulationCol.SimulationVoltageDropResult;
        }
        /// <summary>
        /// LoadName, LoadSQ, Currnet and ShortCorrectionCurrent resolve to the same SimulationCol
        /// values as the like-named fields of the other nested classes.
        /// </summary>
        public static class ShortCurrentTableCol
        {
            public static readonly string EndPinId = "End Pin Id";
            public static readonly string LoadPinId = "Load Pin Id";
            public static readonly string DivergingId = "Diverging Id";
            public static readonly string PowerOutPinId = "Power Out Pin Id";
            public static readonly string RoutingStartPinId = "Routing Start Pin Id";
            public static readonly string ShortId = "Short Id";
            public static readonly string LoadName = SimulationCol.SimulationLoad;
            public static readonly string LoadPin = SimulationCol.SimulationLoadPin;
            public static readonly string LoadSQ = SimulationCol.SimulationLoadSQ;
            public static readonly string FuseName = SimulationCol.SimulationFuseName;
            public static readonly string FuseCapacity = SimulationCol.SimulationFuseCapacity;
            public static readonly string Currnet = SimulationCol.SimulationCurrnet;
            public static readonly string ShortCurrnet = SimulationCol.SimulationShortCurrnet;
            public static readonly string ShortCurrnetCriteria = SimulationCol.SimulationShortCurrnetCriteria;
            public static readonly string ShortCurrnetPercent = SimulationCol.SimulationShortCurrnetPercent;
            public static readonly string ShortCorrectionCurrent = SimulationCol.SimulationCorrectionCurrent;
        }
        /// <summary>
        /// Result here maps to SimulationTotalResult, not to the SimulationResult used by
        /// ResultTableCol.
        /// </summary>
        public static class NormalCircuitAllowableCurrentCol
        {
            public static readonly string LoadPinId = "Load Pin Id";
            public static readonly string LoadId = "Load Id";
            public static readonly string RoutingStartPinId = "Routing Start Pin Id";
            public static readonly string PowerOutPinId = "Power Out Pin Id";
            public static readonly string WireShcmId = "Wire Shcm Id";
            public static readonly string LoadName = SimulationCol.SimulationLoad;
            public static readonly string WireName = SimulationCol.SimulationWireName;
            public static readonly string Currnet = SimulationCol.SimulationCurrnet;
            public static readonly string AllowableCurrnet = SimulationCol.SimulationAllowableCurrnet;
            public static readonly string Result = SimulationCol.SimulationTotalResult;
        }
        /// <summary>
        /// Repeats the normal table's names and adds ShortId, ShortCorrectionCurrent and
        /// ShortCurrnet, but has no plain Currnet field.
        /// </summary>
        public static class ShortCircuitAllowableCurrentCol
        {
            public static readonly string LoadPinId = "Load Pin Id";
            public static readonly string LoadId = "Load Id";
            public static readonly string ShortId = "Short Id";
            public static readonly string RoutingStartPinId = "Routing Start Pin Id";
            public static readonly string PowerOutPinId = "Power Out Pin Id";
            public static readonly string WireShcmId = "Wire Shcm Id";
            public static readonly string LoadName = SimulationCol.SimulationLoad;
            public static readonly string WireName = SimulationCol.SimulationWireName;
            public static readonly string ShortCorrectionCurrent = SimulationCol.SimulationCorrectionCurrent;
            public static readonly string ShortCurrnet = SimulationCol.SimulationShortCurrnet;
            public static readonly string AllowableCurrnet = SimulationCol.SimulationAllowableCurrnet;
            public static readonly string Result = SimulationCol.SimulationTotalResult;
        }
    }
}
