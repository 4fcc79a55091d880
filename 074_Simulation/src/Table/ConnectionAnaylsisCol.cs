/*
 * Defines the column names for the simulation result tables and builds the column set of a
 * DataTable for each table kind. The outer string fields serve two purposes: the DT… fields are
 * keys that identify which table is being built, and the resistance and voltage fields are columns
 * shared by several tables. Each nested class holds the columns specific to one table.
 * ColumnSetting matches the key against those fields and adds that table's columns, in a fixed
 * order, to the table it is given. Callers can then fill and read rows through the same constants
 * rather than through literal text.
 */
using CircuitDesignPackage.Data;
using System;
using System.Data;

namespace Simulation.Table
{
    /// <summary>
    /// These fields are static readonly rather than const, so each value is copied from
    /// SimulationCol when this class is first used, and none of them can be referenced in a switch
    /// case or an attribute.
    /// </summary>
    public static class ConnectionAnaylsisCol
    {
        /// <summary>
        /// The DT… fields are keys that ColumnSetting compares against its dtType argument, not
        /// column names; a caller must pass one of these values for any columns to be added.
        /// </summary>
        public static readonly string DTConnection = SimulationCol.SimulationCircuitConnection;
        public static readonly string DTConnectionResult = SimulationCol.SimulationCircuitConnectionResult;
        public static readonly string DTVoltageDropResult = SimulationCol.SimulationVoltageDrop;
        /// <summary>
        /// The key for the short current table takes its text from
        /// SimulationCol.SimulationWiringProtecion, so a caller holding that SimulationCol value
        /// selects the same branch as one using this field.
        /// </summary>
        public static readonly string DTShortCurrentResult = SimulationCol.SimulationWiringProtecion;

        /// <summary>
        /// These two keys select the normal circuit and short circuit allowable current tables,
        /// which are built from the NormalCircuitAllowableCurrentCol and
        /// ShortCircuitAllowableCurrentCol classes further down.
        /// </summary>
        public static readonly string DTNormalCircuitCurrentResult = SimulationCol.NormalCircuitCurrentResult;
        public static readonly string DTShortCircuitCurrentResult = SimulationCol.ShortCircuitCurrentResult;

        /// <summary>
        /// TotalR, AppliedV and the two correction resistances are used in the voltage drop table
        /// and all three current tables. Renaming one of them changes the column name in each of
        /// those tables together.
        /// </summary>
        public static readonly string TotalR = SimulationCol.SimulationTotalResistance;
        /// <summary>
        /// BaseR is the one shared column whose name is a literal here instead of coming from
        /// SimulationCol. Only the normal circuit and short circuit current tables add it.
        /// </summary>
        public static readonly string BaseR = "NotCR";
        public static readonly string AppliedV = SimulationCol.SimulationAppliedVoltage;
        public static readonly string CorrectionResistance1 = SimulationCol.SimulationCorrectionResistance1;

        public static readonly string CorrectionResistance2 = SimulationCol.SimulationCorrectionResistance2;

        /// <summary>
        /// Columns of the connection result table, which is built when dtType equals
        /// DTConnectionResult.
        /// </summary>
        public static class ResultTableCol
        {
            /// <summary>
            /// This holds the same text as ConnectionTableCol.StartPinId, so rows in the connection
            /// table and in this result table both carry their start pin id under the name
            /// "StartPinId".
            /// </summary>
            public static readonly string StartPinId = "StartPinId";
            public static readonly string Result = SimulationCol.SimulationResult;
            public static readonly string StartInfo = SimulationCol.SimulationStartInfo;
            public static readonly string Description = SimulationCol.SimulationDescription;
            /// <summary>
            /// This column name is a literal that contains spaces, so code that reads the column
            /// must pass exactly "Error Object Id".
            /// </summary>
            public static readonly string ErrorObjectId = "Error Object Id";
        }

        /// <summary>
        /// Columns of the connection table, which is built when dtType equals DTConnection. The
        /// start columns come first and the end columns follow.
        /// </summary>
        public static class ConnectionTableCol
        {
            public static readonly string StartPinId = "StartPinId";
            public static readonly string StartInfo = SimulationCol.SimulationStartInfo;
            public static readonly string StartPin = SimulationCol.SimulationStartPinConectionInfo;
            public static readonly string EndInfo = SimulationCol.SimulationEndInfo;
            public static readonly string EndPin = SimulationCol.SimulationEndPin;
            /// <summary>
            /// Its text matches the EndPinId fields in the voltage drop and short current classes,
            /// although the field name differs in case.
            /// </summary>
            public static readonly string EndPinid = "End Pin Id";
        }

        /// <summary>
        /// These columns belong to the voltage drop table. The applied voltage and resistance
        /// columns are not declared here; ColumnSetting takes them from the outer class.
        /// </summary>
        public static class VoltageDropTableCol
        {
            /// <summary>
            /// The id columns here are literals, and the same literals are repeated in the other
            /// nested classes. Within one table each name must be distinct, because
            /// DataColumnCollection.Add throws a DuplicateNameException when a name is repeated.
            /// </summary>
            public static readonly string EndPinId       = "End Pin Id";
            public static readonly string LoadPinId = "Load Pin Id";
            public static readonly string LoadId = "Load Id";           
            public static readonly string RoutingStartPinId = "Routing Start Pin Id";
            public static readonly string PowerOutPinId = "Power Out Pin Id";
            public static readonly string LoadName       = SimulationCol.SimulationLoad;
            public static readonly string LoadPin1Voltage = SimulationCol.SimulationLoadPin1Voltage;
            public static readonly string LoadPin2Voltage = SimulationCol.SimulationLoadPin2Voltage;
            public static readonly string LoadSQ          = SimulationCol.SimulationLoadSQ;
            public static readonly string VoltageCriteria = SimulationCol.SimulationVoltageCriteria;
            public static readonly string Voltagedrop     = SimulationCol.SimulationVoltageDropResult;
        }

        /// <summary>
        /// These columns belong to the short current table, which ColumnSetting builds for
        /// DTShortCurrentResult. Of all the tables it has the most fuse and criteria columns.
        /// </summary>
        public static class ShortCurrentTableCol
        {
            public static readonly string EndPinId = "End Pin Id";
            public static readonly string LoadPinId = "Load Pin Id";
            /// <summary>
            /// DivergingId is declared only in this class, and it is added second in this table,
            /// after EndPinId.
            /// </summary>
            public static readonly string DivergingId = "Diverging Id";
            public static readonly string PowerOutPinId = "Power Out Pin Id";
            public static readonly string RoutingStartPinId = "Routing Start Pin Id";
            /// <summary>
            /// ShortId has the same text here as in ShortCircuitAllowableCurrentCol, so both short
            /// tables name their short id column "Short Id".
            /// </summary>
            public static readonly string ShortId = "Short Id";
            public static readonly string LoadName      = SimulationCol.SimulationLoad;
            public static readonly string LoadPin       = SimulationCol.SimulationLoadPin;
            public static readonly string LoadSQ         = SimulationCol.SimulationLoadSQ;
            public static readonly string FuseName      = SimulationCol.SimulationFuseName;
            public static readonly string FuseCapacity  = SimulationCol.SimulationFuseCapacity;
            public static readonly string Currnet       = SimulationCol.SimulationCurrnet;
            public static readonly string ShortCurrnet  = SimulationCol.SimulationShortCurrnet;
            public static readonly string ShortCurrnetCriteria = SimulationCol.SimulationShortCurrnetCriteria;
            public static readonly string ShortCurrnetPercent = SimulationCol.SimulationShortCurrnetPercent;
            public static readonly string ShortCorrectionCurrent = SimulationCol.SimulationCorrectionCurrent;
        }

        /// <summary>
        /// These columns belong to the normal circuit allowable current table, which is built for
        /// DTNormalCircuitCurrentResult. This class has no short or correction current columns.
        /// </summary>
        public static class NormalCircuitAllowableCurrentCol
        {
            public static readonly string LoadPinId = "Load Pin Id";
            public static readonly string LoadId = "Load Id";
            public static readonly string RoutingStartPinId = "Routing Start Pin Id";
            public static readonly string PowerOutPinId = "Power Out Pin Id";
            /// <summary>
            /// WireShcmId is declared only in this class and in the short circuit class, so only
            /// those two tables contain a wire id column.
            /// </summary>
            public static readonly string WireShcmId = "Wire Shcm Id";
            public static readonly string LoadName = SimulationCol.SimulationLoad;
            public static readonly string WireName = SimulationCol.SimulationWireName;
   
            public static readonly string Currnet = SimulationCol.SimulationCurrnet;
         
            public static readonly string AllowableCurrnet = SimulationCol.SimulationAllowableCurrnet;
            /// <summary>
            /// Result takes SimulationTotalResult, not the SimulationResult used by ResultTableCol,
            /// so the two result columns can have different names.
            /// </summary>
            public static readonly string Result = SimulationCol.SimulationTotalResult;
        }

        /// <summary>
        /// These columns belong to the short circuit allowable current table. The class repeats the
        /// normal circuit set and adds ShortId, ShortCorrectionCurrent and ShortCurrnet.
        /// </summary>
        public static class ShortCircuitAllowableCurrentCol
        {
            public static readonly string LoadPinId = "Load Pin Id";
            public static readonly string LoadId = "Load Id";
            /// <summary>
            /// ShortId is the one id column that the normal circuit class lacks, and ColumnSetting
            /// adds it between LoadPinId and WireShcmId.
            /// </summary>
            public static readonly string ShortId = "Short Id";
            public static readonly string RoutingStartPinId = "Routing Start Pin Id";
            public static readonly string PowerOutPinId = "Power Out Pin Id";
            public static readonly string WireShcmId = "Wire Shcm Id";
            public static readonly string LoadName = SimulationCol.SimulationLoad;
            public static readonly string WireName = SimulationCol.SimulationWireName;
            public static readonly string ShortCorrectionCurrent = SimulationCol.SimulationCorrectionCurrent;
            public static readonly string ShortCurrnet = SimulationCol.SimulationShortCurrnet;
            public static readonly string AllowableCurrnet = SimulationCol.SimulationAllowableCurrnet;
            /// <summary>
            /// ShortCircuitAllowableCurrentCol.Result has the same name as the Result column of the
            /// normal circuit table, so code can read the pass or fail column of either table
            /// through the same text.
            /// </summary>
            public static readonly string Result = SimulationCol.SimulationTotalResult;

        }


        /// <summary>
        /// ColumnSetting adds columns to the given table according to dtType. Each
        /// Columns.Add(string) call creates a column of type string, so every value in these tables
        /// is stored as text. If dtType matches no key, including when it is null, the method
        /// returns without changing the table. Because the columns are added without any check for
        /// existing ones, calling it twice on the same table throws a DuplicateNameException at the
        /// first repeated name. The table must not be null when a key matches.
        /// </summary>
        public static void ColumnSetting(string dtType, DataTable table)
        {
            // The == operator on strings compares their text, so any string with a key's value
            // selects its branch. The checks run in order, so if two keys ever held the same text,
            // the earlier branch would win.
            if (dtType == ConnectionAnaylsisCol.DTConnection)
            {

                ////계통해석 결과표 컬럼
                //결선결과
                table.Columns.Add(ConnectionAnaylsisCol.ConnectionTableCol.StartPinId);
                // The position of each column comes from the order of the Add calls, not from the
                // order of the fields in ConnectionTableCol; the end pin id column is added before
                // the end info column.
                table.Columns.Add(ConnectionAnaylsisCol.ConnectionTableCol.StartInfo);
                table.Columns.Add(ConnectionAnaylsisCol.ConnectionTableCol.StartPin);
                table.Columns.Add(ConnectionAnaylsisCol.ConnectionTableCol.EndPinid);
                table.Columns.Add(ConnectionAnaylsisCol.ConnectionTableCol.EndInfo);
                table.Columns.Add(ConnectionAnaylsisCol.ConnectionTableCol.EndPin);

                // Each branch returns as soon as its columns are added, so one call never builds
                // the columns of two tables.
                return;
            }

            // This branch adds five columns: the start pin id, the result, the start info, the
            // description and the error object id.
            if (dtType == ConnectionAnaylsisCol.DTConnectionResult)
            {
                //결선결과
                table.Columns.Add(ConnectionAnaylsisCol.ResultTableCol.StartPinId);
                table.Columns.Add(ConnectionAnaylsisCol.ResultTableCol.Result);
                table.Columns.Add(ConnectionAnaylsisCol.ResultTableCol.StartInfo);
                table.Columns.Add(ConnectionAnaylsisCol.ResultTableCol.Description);
                // The error object id column is added last, so its position in this table is
                // always the fifth column.
                table.Columns.Add(ConnectionAnaylsisCol.ResultTableCol.ErrorObjectId);

                return;
            }

            // Fifteen columns are added in this order: five id columns, then the load name, two
            // pin voltages, the load SQ and the shared applied voltage, then the shared total and
            // correction resistances, and finally the criteria and the voltage drop value.
            if (dtType == ConnectionAnaylsisCol.DTVoltageDropResult)
            {
                //전압강하
                // 부하단자
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.EndPinId);
                //부하(관리자)
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.LoadPinId);
                //부하(관리자)
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.LoadId);
                //전원단자
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.PowerOutPinId);
                //라우팅 시작 단자
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.RoutingStartPinId);

                //부하 명 
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.LoadName);
                //부하 단자 1 전압
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin1Voltage);
                //부하 단자 2 전압
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin2Voltage);
                //부하 SQ
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.LoadSQ);
                //인가전압
                table.Columns.Add(ConnectionAnaylsisCol.AppliedV);

                //총 저항
                table.Columns.Add(ConnectionAnaylsisCol.TotalR);
                //보정저항1
                table.Columns.Add(ConnectionAnaylsisCol.CorrectionResistance1);
                //보정저항2
                table.Columns.Add(ConnectionAnaylsisCol.CorrectionResistance2);
                //전압 기준값
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.VoltageCriteria);
                //전압 강하값
                table.Columns.Add(ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop);

                // Returning here stops the short current and current table checks from being
                // tested as well.
                return;
            }

            // Twenty columns are added: six ids, starting with EndPinId and DivergingId; then the
            // load name, pin, SQ and the fuse name and capacity; then the current, the shared
            // applied voltage and the resistances; and finally the correction current, the short
            // current and the two criteria columns.
            if (dtType == ConnectionAnaylsisCol.DTShortCurrentResult)
            {
                //단락전류
                //종단 점멸기 단자
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.EndPinId);
                //분기부 단자
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.DivergingId);
                //전원단자
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.PowerOutPinId);
                //라우팅 시작 단자
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.RoutingStartPinId);
                //부하(관리자)
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.LoadPinId);
                //단락(관리자)
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortId);

                //부하명
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.LoadName);
                //부하단자
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.LoadPin);
                //부하 SQ
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.LoadSQ);
                //과전류 차단기 명칭
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.FuseName);
                //과전류 차단기 용량
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.FuseCapacity);
                //선정된 단락보호장치의 허용전류 (전부하전류)
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.Currnet);
                //인가전압
                table.Columns.Add(ConnectionAnaylsisCol.AppliedV);
                //총 저항
                table.Columns.Add(ConnectionAnaylsisCol.TotalR);
                //보정저항1
                table.Columns.Add(ConnectionAnaylsisCol.CorrectionResistance1);
                //보정저항2
                table.Columns.Add(ConnectionAnaylsisCol.CorrectionResistance2);
                //보정전류값
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCorrectionCurrent);
                //단락보호장치 전류
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet);
                //Criteria (셴)
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetCriteria);
                //Criteria (%)
                table.Columns.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent);
                
                // The percent criteria column is added last, so it is the twentieth column of the
                // short current table.
                return;
            }

            // Fifteen columns are added. LoadId comes first here, while LoadPinId follows the
            // routing start pin. The shared block here includes BaseR between the applied voltage
            // and the total resistance.
            if (dtType == ConnectionAnaylsisCol.DTNormalCircuitCurrentResult)
            {
                //정상회로전류
                //부하(관리자)
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.LoadId);
                //전원단자
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.PowerOutPinId);
                //라우팅 시작 단자
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.RoutingStartPinId);
                
                //부하(관리자)
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.LoadPinId);
                
                //전선(관리자)
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.WireShcmId);

                //부하명
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.LoadName);
                //전선 명
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.WireName);
               
                //인가전압
                table.Columns.Add(ConnectionAnaylsisCol.AppliedV);
                //기본 저항
                table.Columns.Add(ConnectionAnaylsisCol.BaseR);
                //총 저항
                table.Columns.Add(ConnectionAnaylsisCol.TotalR);
                //보정저항1
                table.Columns.Add(ConnectionAnaylsisCol.CorrectionResistance1);
                //보정저항2
                table.Columns.Add(ConnectionAnaylsisCol.CorrectionResistance2);

                //부하 전류
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Currnet);
                //허용전류
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.AllowableCurrnet);
                //결과
                table.Columns.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Result);

                // The normal circuit table ends with the load current, the allowable current and
                // the result, in that order.
                return;
            }

            // Seventeen columns are added. The order follows the normal circuit branch, with
            // ShortId after LoadPinId and with the correction and short currents in place of the
            // load current, before the allowable current and the result.
            if (dtType == ConnectionAnaylsisCol.DTShortCircuitCurrentResult)
            {
                //단락회로전류
                //부하(관리자)
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.LoadId);
                //전원단자
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.PowerOutPinId);
                //라우팅 시작 단자
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.RoutingStartPinId);

                //부하(관리자)
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.LoadPinId);
                //단락(관리자)
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortId);

                //전선(관리자)
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.WireShcmId);

                //부하명
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.LoadName);
                //전선 명
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.WireName);

                //인가전압
                table.Columns.Add(ConnectionAnaylsisCol.AppliedV);
                //기본 저항
                table.Columns.Add(ConnectionAnaylsisCol.BaseR);
                //총 저항
                table.Columns.Add(ConnectionAnaylsisCol.TotalR);
                //보정저항1
                table.Columns.Add(ConnectionAnaylsisCol.CorrectionResistance1);
                //보정저항2
                table.Columns.Add(ConnectionAnaylsisCol.CorrectionResistance2);
                //보정 전류값
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCorrectionCurrent);
                //전원 전류
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCurrnet);
                //허용전류
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.AllowableCurrnet);
                //결과
                table.Columns.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.Result);

                // The last branch also returns, so an unmatched dtType simply reaches the end of
                // the method with the table unchanged.
                return;
            }
        }

    }
}
