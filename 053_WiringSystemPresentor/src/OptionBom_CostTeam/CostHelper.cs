/*
 * Static helpers for cost work on harness designs: they read part cost codes from the part
 * database, write edited codes back, and move data between DataTables, typed lists, grid views,
 * SAP RFC tables and zipped JSON byte arrays. GetAllCostDB and GetConnectorCostDB flatten part
 * collections into CostDBGridItem rows, each tagged with a category string. DbUpdate takes those
 * same category strings to choose which collection it writes to, and GetAllCostDBMap,
 * GetNoneLibraryEtcMat and SetHousingCostCode build on the flattened rows. GetByteArrByDataTable
 * and GetDataTableByByteArr are an inverse pair that share CompressString and UnCompress.
 * GetSapRfcFunction returns an invoked remote function whose tables GetDataTableFromRFCTable can
 * turn into grid data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WiringSystem.Model;
// using WiringSystem.Presentor.OptionBom.CostTeam; (no file declares this namespace)
// using ZenbeNex.UI; (no file declares this namespace)
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Gui.Cost_UI;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.Gui.Dbg_UI; (no file declares this namespace)
using ZenbeNex;
// using Lemonade.Collections; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Schema.DbSchema; (no file declares this namespace)
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json;
using Ionic.Zip;
using System.IO;
using System.Data;

using MongoDB.Bson;
using WiringSystem.Presentor.Management;
using SAP.Middleware.Connector;
using NPOI.HSSF.Model;
using System.Diagnostics;
using NPOI.SS.Formula.PTG;
using NPOI.HSSF.Util;
using ZenbeNex.Kernel;
using WW.Cad.Model.Entities;
// using Lemonade.Relation; (no file declares this namespace)
using WiringSystem.Presentor.OptionBom;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
// using WiringSystem.Presentor.Tender_UI; (no file declares this namespace)

namespace WiringSystem.Presentor.OptionBom_CostTeam
{
    public static class CostHelper
    {
        /// <summary>
        /// Builds one new T per row and copies every column whose name exactly matches a public
        /// property name. Properties with no matching column keep their default value, and columns
        /// with no matching property are ignored.
        /// </summary>
        public static List<T> DataTableToList<T>(DataTable dt)
        {
            // The column names are collected once, and List.Contains then compares them by exact,
            // case-sensitive string equality.
            var columnNames = dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            var properties = typeof(T).GetProperties();
            return dt.AsEnumerable().Select(row =>
            {
                // T has no new() constraint, so a T without a public parameterless constructor
                // fails here at run time rather than at compile time.
                var objT = Activator.CreateInstance<T>();
                foreach (var pro in properties)
                {
                    if (columnNames.Contains(pro.Name))
                    {
                        var objRow = row[pro.Name];
                        // A database null becomes a CLR null before SetValue. The cell value must
                        // otherwise already have the property's type, because no conversion is
                        // attempted.
                        if (objRow == DBNull.Value)
                            objRow = null;
                        pro.SetValue(objT, objRow, null);
                    }
                }
                return objT;
            }).ToList();
        }

        /// <summary>
        /// Converts an <see cref="IList{T}"/> to a <see cref="DataTable"/>.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="list">The list.</param>
        /// <returns></returns>
        public static DataTable ListToDataTable<T>(IList<T> list)
        {
            // Every property that TypeDescriptor reports for T becomes one column, in descriptor
            // order and with the property's own type. Each list item then becomes one row.
            PropertyDescriptorCollection props =
                TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();
            for (int i = 0; i < props.Count; i++)
            {
                PropertyDescriptor prop = props[i];
                table.Columns.Add(prop.Name, prop.PropertyType);
            }
            // One values buffer is reused for all rows. Rows.Add copies the array's contents into
            // the new row, so overwriting the buffer for the next item leaves earlier rows intact.
            object[] values = new object[props.Count];
            foreach (T item in list)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = props[i].GetValue(item);
                }
                table.Rows.Add(values);
            }
            return table;
        }

        /// <summary>
        /// Returns true for the same codes that GetRealCostOutMaterial prices: the eleven exact
        /// tape and band names, plus any code containing CSPAD, SPAD or VSHEET. venCode must not be
        /// null, because the substring tests call ToUpper on it.
        /// </summary>
        public static bool isOutMaterialForRealCost(string venCode)
        {
            // These comparisons are exact and case-sensitive. Only the substring tests below
            // ignore case.
            if (venCode == "TAPE(JOINT)" ||
                venCode == "TAPE(PVC)" ||
                venCode == "TAPE(묶음)" ||
                venCode == "TAPE(종이)" ||
                venCode == "TAPE(PAPER)" ||
                venCode == "TAPE(내열)" ||
                venCode == "TAPE(PE)" ||
                venCode == "TAPE(양면)" ||
                venCode == "고무밴드" ||
                venCode == "고무밴드(소)" ||
                venCode == "고무밴드(대)"
                )
            {
                return true;
            }
            else if (venCode.ToUpper().Contains("CSPAD") || venCode.ToUpper().Contains("SPAD") ||
                venCode.ToUpper().Contains("VSHEET"))
            {
                // Because "CSPAD" contains "SPAD", the SPAD test alone would already catch CSPAD
                // codes. Either way the result is true.
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the real-cost figure as text for the material codes accepted by
        /// isOutMaterialForRealCost. Fixed codes map to fixed strings, and pad and sheet codes are
        /// computed from the number after their prefix. Any other code gives "".
        /// </summary>
        public static string GetRealCostOutMaterial(string venCode)
        {
            if (venCode == "TAPE(JOINT)")
                return "2";
            else if (venCode == "TAPE(PVC)")
                return "10.76";
            else if (venCode == "TAPE(묶음)")
                return "10.76";
            else if (venCode == "TAPE(종이)")
                return "10.76";
            else if (venCode == "TAPE(PAPER)")
                return "10.76";
            else if (venCode == "TAPE(내열)")
                return "36.45";
            else if (venCode == "TAPE(PE)")
                return "77.2";
            else if (venCode == "TAPE(양면)")
                return "0";
            else if (venCode == "고무밴드")
                return "3";
            else if (venCode == "고무밴드(소)")
                return "3";
            else if (venCode == "고무밴드(대)")
                return "3";
            else if (venCode.ToUpper().Contains("CSPAD"))
            {
                // The CSPAD test must stay ahead of the SPAD test, since "CSPAD-…" also contains
                // "SPAD". Example: "cspad-20" becomes "CSPAD-20", the prefix is removed to leave
                // "20", and 42.3 * 20 / 10.0 = 84.6. A remainder that is not a number makes
                // ObjToDouble return 0, which gives "0".
                double num1 = ObjToDouble(venCode.ToUpper().Replace("CSPAD-", ""));
                double m1 = 42.3; 

                double d = m1 * num1 / 10.0;

                return d.ToString();
            }
            else if (venCode.ToUpper().Contains("SPAD"))
            {
                // Example: "SPAD-5" leaves "5", and 24.4 * 5 / 10.0 = 12.2. The prefix is removed
                // with its dash, so a code such as "SPAD5" parses as "SPAD5" and yields 0.
                double num1 = ObjToDouble(venCode.ToUpper().Replace("SPAD-", ""));
                double m1 = 24.4;
                
                double d = m1 * num1 / 10.0;

                return d.ToString();
            }
            else if (venCode.ToUpper().Contains("VSHEET"))
            {
                // Example: "VSHEET-10" gives 18.6 * 10 / 10.0 = 18.6. d.ToString() uses the
                // current culture, so the decimal separator follows the machine settings.
                double num1 = ObjToDouble(venCode.ToUpper().Replace("VSHEET-", ""));
                double m1 = 18.6;

                double d = m1 * num1 / 10.0;

                return d.ToString();
            }
            else
            {
                // Unknown codes yield an empty string, not "0", so callers can tell that no price
                // applies.
                return "";
            }
        }

        /// <summary>
        /// Rounds the value to an integer and left-pads a single character with "0". Example: 7.2
        /// gives "07", and 12 gives "12".
        /// </summary>
        public static string GetStrTwoDigitNum(double val)
        {
            // Convert.ToInt32 rounds halves to the even neighbour, so 2.5 gives "02" and 3.5 gives
            // "04". A negative single digit such as -5 is already two characters long and gets no
            // padding.
            int pos1Int = Convert.ToInt32(val);
            string xStr = pos1Int.ToString();
            if (xStr.Length == 1)
            {
                xStr = "0" + xStr;
            }
            return xStr;
        }

        /// <summary>
        /// Copies an RFC table into a DataTable of string columns, one column per element, then
        /// renames known SAP field names to Korean headers and moves ten of them to the front.
        /// </summary>
        public static DataTable GetDataTableFromRFCTable(IRfcTable myrfcTable)
        {
            var dataTable = new DataTable();
            int count = 0;
            // The element metadata gives each column's name. Every column is left untyped, so it
            // holds strings.
            for (count = 0; count <= myrfcTable.ElementCount - 1; count++)
            {
                RfcElementMetadata metadata = myrfcTable.GetElementMetadata(count);
                dataTable.Columns.Add(metadata.Name);

            }

            foreach (IRfcStructure row in myrfcTable)
            {
                DataRow thisrow = dataTable.NewRow();
                for (count = 0; count <= myrfcTable.ElementCount - 1; count++)
                {
                    RfcElementMetadata metadata = myrfcTable.GetElementMetadata(count);
                    // Each cell is read with GetString, so every value arrives as text whatever
                    // its RFC type.
                    thisrow[metadata.Name] = row.GetString(metadata.Name);
                }
                dataTable.Rows.Add(thisrow);
            }
            // A rename happens only when the field is present, so tables with other layouts pass
            // through with only the names they share renamed.
            if (dataTable.Columns.Contains("LIFNR"))
                dataTable.Columns["LIFNR"].ColumnName = "공급업체";
            if (dataTable.Columns.Contains("LIFNX"))
                dataTable.Columns["LIFNX"].ColumnName = "공급업체명";
            if (dataTable.Columns.Contains("MATNR"))
                dataTable.Columns["MATNR"].ColumnName = "자재";
            if (dataTable.Columns.Contains("MAKTX"))
                dataTable.Columns["MAKTX"].ColumnName = "자재내역";
            if (dataTable.Columns.Contains("EKORG"))
                dataTable.Columns["EKORG"].ColumnName = "구매조직";
            if (dataTable.Columns.Contains("WERKS"))
                dataTable.Columns["WERKS"].ColumnName = "플랜트";
            if (dataTable.Columns.Contains("ESOKZ"))
                dataTable.Columns["ESOKZ"].ColumnName = "정보범주";
            if (dataTable.Columns.Contains("EKGRP"))
                dataTable.Columns["EKGRP"].ColumnName = "그룹구매_담당";
            if (dataTable.Columns.Contains("WEBRE"))
                dataTable.Columns["WEBRE"].ColumnName = "GR기준IV";
            if (dataTable.Columns.Contains("MWSKZ"))
                dataTable.Columns["MWSKZ"].ColumnName = "세금코드";
            if (dataTable.Columns.Contains("KSCHL"))
                dataTable.Columns["KSCHL"].ColumnName = "조건유형";
            if (dataTable.Columns.Contains("NETPR"))
                dataTable.Columns["NETPR"].ColumnName = "단가";
            if (dataTable.Columns.Contains("WAERS"))
                dataTable.Columns["WAERS"].ColumnName = "통화";
            if (dataTable.Columns.Contains("PEINH"))
                dataTable.Columns["PEINH"].ColumnName = "가격단위";
            if (dataTable.Columns.Contains("KMEIN"))
                dataTable.Columns["KMEIN"].ColumnName = "구매단위";
            if (dataTable.Columns.Contains("DATAB"))
                dataTable.Columns["DATAB"].ColumnName = "효력시작일";
            if (dataTable.Columns.Contains("DATBI"))
                dataTable.Columns["DATBI"].ColumnName = "효력종료일";
            if (dataTable.Columns.Contains("URZZT"))
                dataTable.Columns["URZZT"].ColumnName = "유무상구분";
            if (dataTable.Columns.Contains("KOSRT"))
                dataTable.Columns["KOSRT"].ColumnName = "단가구분";
            if (dataTable.Columns.Contains("IDNLF"))
                dataTable.Columns["IDNLF"].ColumnName = "업체자재번호";
            if (dataTable.Columns.Contains("MINBM"))
                dataTable.Columns["MINBM"].ColumnName = "최소오더수량";
            if (dataTable.Columns.Contains("Y_IDNLF"))
                dataTable.Columns["Y_IDNLF"].ColumnName = "원메이커자재";
            if (dataTable.Columns.Contains("Y_LIFNR"))
                dataTable.Columns["Y_LIFNR"].ColumnName = "원메이커업체";
            if (dataTable.Columns.Contains("Y_NAME1"))
                dataTable.Columns["Y_NAME1"].ColumnName = "원메이커자재내역";
            if (dataTable.Columns.Contains("MENGE"))
                dataTable.Columns["MENGE"].ColumnName = "입고수량";

            // A table with no elements returns here, before the reordering below would look up
            // missing columns.
            if (dataTable.Columns.Count == 0)
                return dataTable;

            // Once the table has any columns, all ten renamed columns below must exist. A missing
            // one leaves Columns[...] null, and SetOrdinal then throws. Setting positions 0
            // through 9 in sequence leaves exactly this order at the front.
            dataTable.Columns["자재"].SetOrdinal(0);
            dataTable.Columns["공급업체"].SetOrdinal(1);
            dataTable.Columns["공급업체명"].SetOrdinal(2);
            dataTable.Columns["자재내역"].SetOrdinal(3);
            dataTable.Columns["단가구분"].SetOrdinal(4);
            dataTable.Columns["단가"].SetOrdinal(5);
            dataTable.Columns["통화"].SetOrdinal(6);
            dataTable.Columns["가격단위"].SetOrdinal(7);
            dataTable.Columns["구매단위"].SetOrdinal(8);
            dataTable.Columns["입고수량"].SetOrdinal(9);

            return dataTable;
        }

        /// <summary>
        /// Finds the TalrimexCode for a vendor code. Wire items are searched first by Standard,
        /// then housing items by VenCode, and "" is returned when nothing matches. Both lists must
        /// be non-null.
        /// </summary>
        public static string GetTalrimexCodeByQuarirenVenCode(string quarirenVenCode, List<WireOptionBomItem> wireList, List<HsgOptionBomItem> hsgList)
        {
            if (string.IsNullOrEmpty(quarirenVenCode))
            {
                return "";
            }

            string retCode = "";
            // The first wire whose Standard equals the code and whose TalrimexCode is non-empty
            // wins immediately.
            foreach (WireOptionBomItem item in wireList)
            {
                if (item.Standard == quarirenVenCode && !string.IsNullOrEmpty(item.TalrimexCode))
                {
                    return item.TalrimexCode;
                }
            }

            // Among housings, a TalrimexCode that differs from the vendor code itself is
            // preferred. A code equal to the vendor code is only remembered, and the last such one
            // is returned if nothing better turns up. Example: for code "A" with items A→A and
            // then A→B, the result is "B".
            foreach (HsgOptionBomItem item in hsgList)
            {
                if (item.VenCode == quarirenVenCode && !string.IsNullOrEmpty(item.TalrimexCode))
                {
                    if (quarirenVenCode != item.TalrimexCode)
                    {
                        return item.TalrimexCode;
                    }
                    retCode = item.TalrimexCode;
                }
            }

            return retCode;
        }

        /// <summary>
        /// Connects through the SAP .NET connector, calls a remote function for one plant over the
        /// last 90 days, and returns the invoked function so that callers can read its output
        /// tables. Connection or call errors are not caught here.
        /// </summary>
        public static IRfcFunction GetSapRfcFunction()
        {
            IRfcFunction retF = null;
            // The MessageServerService value given here is the same service name that
            // UpdateWindowsServiceFile looks for in the Windows services file.
            RfcConfigParameters clientP = new RfcConfigParameters();
            clientP.Add(RfcConfigParameters.Name, "CEP");
            clientP.Add(RfcConfigParameters.MessageServerHost, "sap-msg.example");
            clientP.Add(RfcConfigParameters.LogonGroup, "IF_PUBLIC");
            clientP.Add(RfcConfigParameters.Client, "100");
            clientP.Add(RfcConfigParameters.User, "<SAP_USER>");
            clientP.Add(RfcConfigParameters.Password, "<SAP_PASSWORD>");
            clientP.Add(RfcConfigParameters.Language, "KO");
            clientP.Add(RfcConfigParameters.MessageServerService, "sapmsCEP");
            clientP.Add(RfcConfigParameters.SystemNumber, "10");
                        
            // 클라이언트 정보를 이용하여 목적지를 찾는 부분
            RfcDestination dest = RfcDestinationManager.GetDestination(clientP);
            // The repository supplies the function metadata that CreateFunction needs.
            RfcRepository repo = dest.Repository;

            retF = repo.CreateFunction("ZMMF_SEND_INFORECORD");
            retF.SetValue("i_werks", "1510");

            string sDate;
            string eDate;
            // The date window runs from 90 days before today to today, both as yyyyMMdd. Example:
            // a run on the 100th day of a year sends the 10th day as the start.
            DateTime dt = DateTime.Now;
            dt = dt.AddDays(-90);
            sDate = dt.ToString("yyyyMMdd");
            dt = DateTime.Now;
            eDate = dt.ToString("yyyyMMdd");

            retF.SetValue("i_fdatum", sDate);
            retF.SetValue("i_tdatum", eDate);

            // One row is appended to the IT_DATA input table, and its MATNR is set before the
            // call.
            IRfcTable it_data = retF.GetTable("IT_DATA");
            it_data.Append();
            it_data.SetValue("MATNR", "111");

            // Invoke is synchronous. Once it returns, retF holds the output parameters and tables.
            retF.Invoke(dest);
            return retF;
        }

        /// <summary>
        /// Returns false when the services file is missing or already has the exact line
        /// "sapmsCEP&lt;TAB&gt;3600/tcp". Otherwise it launches SAPbatch.bat from the executable's
        /// folder with elevation and returns true.
        /// </summary>
        public static bool UpdateWindowsServiceFile()
        {
            // The services file sits under the system directory in drivers\etc.
            string winPath = System.Environment.SystemDirectory + @"\drivers\etc";
            if (Directory.Exists(winPath) == false)
            {
                return false;
            }
            var serviceP = winPath + @"\services";
            if (File.Exists(serviceP) == false)
            {
                return false;
            }

            string[] lines = File.ReadAllLines(serviceP);
            // The comparison is against whole lines and is exact, so a line with spaces instead of
            // a tab or with a trailing comment does not count as present.
            if (lines.Contains("sapmsCEP\t3600/tcp"))
            {
                return false;
            }


            // The batch file is looked up beside the running executable, not in the working
            // directory.
            FileInfo fileInfo = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
            string exeLocation = fileInfo.Directory.FullName;

            var batchFName = @"\SAPbatch.bat";

            ProcessStartInfo info = new ProcessStartInfo();
            info.CreateNoWindow = true;
            info.FileName = "cmd.exe";
            info.Arguments = "/C \"" + exeLocation + batchFName + "\"";
            // The runas verb asks Windows for elevation, which editing the services file requires.
            // WaitForExit blocks until the batch file finishes.
            info.Verb = "runas"; //means need administrator
            try
            {
                // the next process will excute as admin privilege
                Process.Start(info).WaitForExit();
            }
            catch (Exception)
            {
                // Any failure to start the process, including a declined elevation prompt, is only
                // written to the console, and the method still returns true.
                Console.WriteLine("exception ocurred.");
            }

            return true;
        }

        /// <summary>
        /// Collects every distinct material code used in the design, including sub-materials,
        /// template materials and circuit materials. It returns the codes not found among the
        /// library's TalrimexCodes, in the order they were first seen.
        /// </summary>
        public static List<string> GetNoneLibraryEtcMat(IHarnessDesign design)
        {
            // Gathers codes into codeList first, deduplicating with a linear Contains check so
            // that first-seen order is kept. Only then are they compared against the database
            // codes.
            List<string> noneLibraryCodeList = new List<string>();

            // GetAllCostDB reads every part collection, so this call is the expensive part of the
            // method.
            BindingList<CostDBGridItem> allCostDB = GetAllCostDB();

            var defAssignLst = design.Document.PartAssignments.GetItems<DefaultAssignment>();
            var etcAssignLst = design.Document.PartAssignments.GetItems<EtcAssignment>();
            var protAssignLst = design.Document.PartAssignments.GetItems<ProtectionAssignment>();
            var grommetAssignLst = design.Document.PartAssignments.GetItems<GrommetAssignment>();
            var optionTapeAssignLst = design.Document.PartAssignments.GetItems<OptionTapeAssignment>();
            var tempAssignLst = design.Document.PartAssignments.GetItems<TemplateAssignment>();
            var circuitItems = design.Document.Connectivities.GetItems<CircuitReference>();

            List<string> codeList = new List<string>();

            // For plain assignments, GetCodeByPartModel supplies one code each and empty codes are
            // skipped.
            foreach (DefaultAssignment model in defAssignLst)
            {
                string realIntNumber = GetCodeByPartModel(model);

                if (string.IsNullOrEmpty(realIntNumber))
                    continue;

                if (codeList.Contains(realIntNumber) == false)
                    codeList.Add(realIntNumber);
            }

            foreach (EtcAssignment model in etcAssignLst)
            {
                string realIntNumber = GetCodeByPartModel(model);

                if (string.IsNullOrEmpty(realIntNumber))
                    continue;

                if (codeList.Contains(realIntNumber) == false)
                    codeList.Add(realIntNumber);
            }

            foreach (ProtectionAssignment model in protAssignLst)
            {
                string realIntNumber = GetCodeByPartModel(model);

                if (string.IsNullOrEmpty(realIntNumber))
                    continue;

                if (codeList.Contains(realIntNumber) == false)
                    codeList.Add(realIntNumber);

                // Because of the continue above, sub-materials are only collected when the
                // assignment's own code is non-empty. An assignment with an empty code contributes
                // no sub-materials either.
                if (model.SubMaterials == null)
                    continue;

                foreach (string subMatIntNumber in model.SubMaterials)
                {
                    if (string.IsNullOrEmpty(subMatIntNumber))
                        continue;

                    if (codeList.Contains(subMatIntNumber) == false)
                        codeList.Add(subMatIntNumber);
                }

            }

            foreach (GrommetAssignment model in grommetAssignLst)
            {
                string realIntNumber = GetCodeByPartModel(model);

                if (string.IsNullOrEmpty(realIntNumber))
                    continue;

                if (codeList.Contains(realIntNumber) == false)
                    codeList.Add(realIntNumber);

                if (model.SubMaterials == null)
                    continue;

                foreach (string subMatIntNumber in model.SubMaterials)
                {
                    if (string.IsNullOrEmpty(subMatIntNumber))
                        continue;

                    if (codeList.Contains(subMatIntNumber) == false)
                        codeList.Add(subMatIntNumber);
                }
            }

            foreach (OptionTapeAssignment model in optionTapeAssignLst)
            {
                string realIntNumber = GetCodeByPartModel(model);

                if (string.IsNullOrEmpty(realIntNumber))
                    continue;

                if (codeList.Contains(realIntNumber) == false)
                    codeList.Add(realIntNumber);

                if (model.SubMaterials == null)
                    continue;

                foreach (string subMatIntNumber in model.SubMaterials)
                {
                    if (string.IsNullOrEmpty(subMatIntNumber))
                        continue;

                    if (codeList.Contains(subMatIntNumber) == false)
                        codeList.Add(subMatIntNumber);
                }
            }

            // Templates and circuits have no main code of their own. Only the non-empty entries in
            // their material lists are added.
            foreach (TemplateAssignment model in tempAssignLst)
            {
                if (model.MaterialList == null)
                    continue;

                foreach (RevisionMaterial matTemp in model.MaterialList)
                {
                    if (string.IsNullOrEmpty(matTemp.InternalNumber))
                        continue;

                    if (codeList.Contains(matTemp.InternalNumber) == false)
                        codeList.Add(matTemp.InternalNumber);
                }
            }

            foreach (CircuitReference model in circuitItems)
            {
                if (model.Materials == null)
                    continue;

                foreach (string intNum in model.Materials)
                {
                    if (string.IsNullOrEmpty(intNum))
                        continue;

                    if (codeList.Contains(intNum) == false)
                        codeList.Add(intNum);
                }
            }

            // The lookup compares against TalrimexCode exactly, so codes that differ only in case
            // count as not in the library.
            List<string> dbCodeList = allCostDB.Select(p => p.TalrimexCode).ToList();

            foreach (string matCode in codeList)
            {
                if (dbCodeList.Contains(matCode) == false)
                    noneLibraryCodeList.Add(matCode);
            }

            return noneLibraryCodeList;
        }

        /// <summary>
        /// Prefers InternalNumber and falls back to PartNumber when InternalNumber is null or
        /// empty. Example: an InternalNumber of "" with a PartNumber of "P1" gives "P1".
        /// </summary>
        private static string GetCodeByPartModel(PartAssignment model)
        {
            string retCode = model.PartNumber;

            if (string.IsNullOrEmpty(model.InternalNumber) == false)
                retCode = model.InternalNumber;

            return retCode;
        }

        /// <summary>
        /// Looks up a housing by database id and returns its CostCode, or "" when no housing has
        /// that id.
        /// </summary>
        public static string GetHousingCostCode(string dbId)
        {
            ConnectorHousing conn_Hsg = HarnessAppSettings.PartDB.FindPart<ConnectorHousing>(dbId);
            if (conn_Hsg == null)
                return "";

            return conn_Hsg.CostCode;
        }

        /// <summary>
        /// Same as GetHousingCostCode(IHarnessDesign), except that only housings whose stored
        /// CostCode is exactly the empty string are returned. The result is keyed by
        /// InternalNumber.
        /// </summary>
        public static Dictionary<string, CostCodes> GetHousingCostCode_NoneSetting(IHarnessDesign design)
        {
            Cursor.Current = Cursors.WaitCursor;
            var connCodeMap = new Dictionary<string, CostCodes>();

            var connAssignLst = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            List<string> InternalNameLst = connAssignLst.Select(p => p.InternalNumber).ToList();

            // Query.EQ with "" matches only documents that store an empty string, not documents
            // whose CostCode field is missing or null.
            IMongoQuery query = Query.And(
                Query.In("InternalNumber", new BsonArray(InternalNameLst)),
                Query.EQ("CostCode", "")
                );
            IMongoFields field = Fields.Include(
                "InternalNumber",
                "CostCode",
                "CostNote",
                "CostCodeB",
                "CostNoteB",
                "CostCodeH",
                "CostNoteH"
                );
            // The projection loads only the listed fields, so the other properties of each
            // returned ConnectorHousing keep their defaults.
            List<ConnectorHousing> result = HarnessAppSettings.PartDB.FindQuery<ConnectorHousing>(query, field);
            foreach (ConnectorHousing Item in result)
            {
                // When several housings share an InternalNumber, the first one returned by the
                // query is kept.
                if (connCodeMap.ContainsKey(Item.InternalNumber))
                    continue;
                connCodeMap.Add(Item.InternalNumber,
                    new CostCodes
                    {
                        CostCode = Item.CostCode,
                        CostNote = Item.CostNote
                        , CostCodeB = Item.CostCodeB
                        , CostNoteB = Item.CostNoteB
                        , CostCodeH = Item.CostCodeH
                        , CostNoteH = Item.CostNoteH
                    });
            }
            Cursor.Current = Cursors.Default;
            return connCodeMap;
        }

        /// <summary>
        /// Maps each InternalNumber used by the design's connector assignments to the six cost
        /// fields stored on the matching housings. Internal numbers with no housing in the database
        /// are simply absent from the map.
        /// </summary>
        public static Dictionary<string, CostCodes> GetHousingCostCode(IHarnessDesign design)
        {
            Cursor.Current = Cursors.WaitCursor;
            var connCodeMap = new Dictionary<string, CostCodes>();

            var connAssignLst = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            List<string> InternalNameLst = connAssignLst.Select(p => p.InternalNumber).ToList();

            IMongoQuery query = Query.In("InternalNumber", new BsonArray(InternalNameLst));
            IMongoFields field = Fields.Include(
                "InternalNumber",
                "CostCode",
                "CostNote",
                "CostCodeB",
                "CostNoteB",
                "CostCodeH",
                "CostNoteH"
                );
            List<ConnectorHousing> result = HarnessAppSettings.PartDB.FindQuery<ConnectorHousing>(query, field);
            foreach (ConnectorHousing Item in result)
            {
                if (connCodeMap.ContainsKey(Item.InternalNumber))
                    continue;
                connCodeMap.Add(Item.InternalNumber,
                    new CostCodes
                    {
                        CostCode = Item.CostCode,
                        CostNote = Item.CostNote
                        , CostCodeB = Item.CostCodeB
                        , CostNoteB = Item.CostNoteB
                        , CostCodeH = Item.CostCodeH
                        , CostNoteH = Item.CostNoteH
                    });
            }
            Cursor.Current = Cursors.Default;
            return connCodeMap;
        }

        /// <summary>
        /// Picks the connector cost rows whose TalrimexCode is a key of connCodeMap, then opens a
        /// CompareDbCostCode window with them and the map. The window is shown non-modally, so this
        /// method returns before the user acts.
        /// </summary>
        public static void SetHousingCostCode(string user, Dictionary<string, CostCodes> connCodeMap)
        {
            Cursor.Current = Cursors.WaitCursor;
            var dbItemList = GetConnectorCostDB();

            var applyItemList = new List<CostDBGridItem>();

            // The keys of a dictionary are unique, so each database row is added at most once,
            // even though every key is checked.
            foreach (var dpItem in dbItemList)
            {
                foreach (var kv in connCodeMap)
                {
                    if (dpItem.TalrimexCode == kv.Key)
                    {
                        applyItemList.Add(dpItem);
                    }
                }
            }
            Cursor.Current = Cursors.Default;
            // The user name and the new codes are passed on to the window. Any writing back to the
            // database happens from there, not here.
            CompareDbCostCode compCode = new CompareDbCostCode(user, applyItemList, connCodeMap);
            compCode.labelControl2.Text = @"CostCode : 'BOX'하우징 → 와이어길이 +150";
            compCode.Show();
        }

        /// <summary>
        /// Writes the six cost fields onto one part and saves it. DbCategory must be one of the
        /// category strings that GetAllCostDB attaches to its rows, and any other value does
        /// nothing. The part must exist, because the fields are set on the result of FindPart
        /// without a null check.
        /// </summary>
        public static void DbUpdate(string DbCategory, string DbId, string costCode, string costNote, string costCodeB, string costNoteB, string costCodeH, string costNoteH)
        {
            if (DbCategory == "ConnectorHousing")
            {
                // Each branch repeats the same read, assign and update steps on a different
                // collection type, so adding a category means adding a branch here and a matching
                // loop in GetAllCostDB.
                var part = HarnessAppSettings.PartDB.FindPart<ConnectorHousing>(DbId);
                part.CostCode = costCode;
                part.CostNote = costNote;
                part.CostCodeB = costCodeB;
                part.CostNoteB = costNoteB;
                part.CostCodeH = costCodeH;
                part.CostNoteH = costNoteH;
                HarnessAppSettings.PartDB.UpdatePart<ConnectorHousing>(part as ConnectorHousing);
            }
            else if (DbCategory == "GeneralTerminal")
            {
                var part = HarnessAppSettings.PartDB.FindPart<GeneralTerminal>(DbId);
                part.CostCode = costCode;
                part.CostNote = costNote;
                part.CostCodeB = costCodeB;
                part.CostNoteB = costNoteB;
                part.CostCodeH = costCodeH;
                part.CostNoteH = costNoteH;
                HarnessAppSettings.PartDB.UpdatePart<GeneralTerminal>(part);
            }
            else if (DbCategory == "CavitySeal")
            {
                var part = HarnessAppSettings.PartDB.FindPart<CavitySeal>(DbId);
                part.CostCode = costCode;
                part.CostNote = costNote;
                part.CostCodeB = costCodeB;
                part.CostNoteB = costNoteB;
                part.CostCodeH = costCodeH;
                part.CostNoteH = costNoteH;
                HarnessAppSettings.PartDB.UpdatePart<CavitySeal>(part);
            }
            else if (DbCategory == "Tape")
            {
                var part = HarnessAppSettings.PartDB.FindPart<Tape>(DbId);
                part.CostCode = costCode;
                part.CostNote = costNote;
                part.CostCodeB = costCodeB;
                part.CostNoteB = costNoteB;
                part.CostCodeH = costCodeH;
                part.CostNoteH = costNoteH;
                HarnessAppSettings.PartDB.UpdatePart<Tape>(part);
            }
            else if (DbCategory == "EtcPart")
            {
                var part = HarnessAppSettings.PartDB.FindPart<EtcPart>(DbId);
                part.CostCode = costCode;
                part.CostNote = costNote;
                part.CostCodeB = costCodeB;
                part.CostNoteB = costNoteB;
                part.CostCodeH = costCodeH;
                part.CostNoteH = costNoteH;
                HarnessAppSettings.PartDB.UpdatePart<EtcPart>(part);
            }
            else if (DbCategory == "FuseRelay")
            {
                var part = HarnessAppSettings.PartDB.FindPart<FuseRelay>(DbId);
                part.CostCode = costCode;
                part.CostNote = costNote;
                part.CostCodeB = costCodeB;
                part.CostNoteB = costNoteB;
                part.CostCodeH = costCodeH;
                part.CostNoteH = costNoteH;
                HarnessAppSettings.PartDB.UpdatePart<FuseRelay>(part);
            }
            else if (DbCategory == "ShrinkTube")
            {
                var part = HarnessAppSettings.PartDB.FindPart<ShrinkTube>(DbId);
                part.CostCode = costCode;
                part.CostNote = costNote;
                part.CostCodeB = costCodeB;
                part.CostNoteB = costNoteB;
                part.CostCodeH = costCodeH;
                part.CostNoteH = costNoteH;
                HarnessAppSettings.PartDB.UpdatePart<ShrinkTube>(part);
            }
        }

        /// <summary>
        /// Returns the first stored PartList of the design whose PartNumber equals strPn exactly,
        /// or null when there is none.
        /// </summary>
        public static PartList GetPartnumberByStrPartnumber(string designId, string strPn)
        {
            PartList retPart = null;
            IList<PartList> partListLst = FindHelper.GetDbPartListByIHarnessDesignId(designId);
                
            foreach (PartList part in partListLst)
            {
                if (part.PartNumber == strPn)
                {
                    retPart = part;
                    break;
                }
            }
            return retPart;
        }

        /// <summary>
        /// Copies the grid view's visible columns into a DataTable, using each column's FieldName
        /// and ColumnType. Hidden columns are left out.
        /// </summary>
        public static DataTable GetDataTableByGridView(GridView gridView)
        {
            var dt = new DataTable();
            foreach (var colView in gridView.VisibleColumns)
            {
                dt.Columns.Add(((GridColumn)colView).FieldName, ((GridColumn)colView).ColumnType);
            }
            // Indexes 0 to DataRowCount - 1 are used as row handles for the view's data rows, so
            // the table follows the view's current filtering and sorting, and group rows are not
            // included.
            for (int i = 0; i < gridView.DataRowCount; i++)
            {
                DataRow dr = dt.NewRow();
                foreach (var colView in gridView.VisibleColumns)
                {
                    dr[((GridColumn)colView).FieldName] = gridView.GetRowCellValue(i, (GridColumn)colView);
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        public static double ObjToDouble(object obj)
        {
            if (obj == null)
                return 0;
            double retVel = 0;
            try
            {
                string obj2 = obj.ToString();
                if (string.IsNullOrEmpty(obj2))
                    return retVel;

                // Every '%' is removed, wherever it appears in the text.
                obj2 = obj2.Replace("%", "");
                retVel = Convert.ToDouble(obj2);
            }
            catch
            {
            }
            return retVel;
        }

        /// <summary>
        /// Inverse of GetByteArrByDataTable: the bytes are unzipped to JSON text and deserialized
        /// as a DataTable. No type names are read back.
        /// </summary>
        public static DataTable GetDataTableByByteArr(byte[] byteArr)
        {
            DataTable obj1 = JsonConvert.DeserializeObject<DataTable>(CostHelper.UnCompress(byteArr), new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.None });
            return obj1;
        }

        /// <summary>
        /// The table is serialized to indented JSON, then packed by CompressString into a single
        /// zip entry.
        /// </summary>
        public static byte[] GetByteArrByDataTable(DataTable dt)
        {
            string str = Newtonsoft.Json.JsonConvert.SerializeObject(dt, Newtonsoft.Json.Formatting.Indented, new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.Objects });
            byte[] sCompress = CompressString(str);
            return sCompress;
        }

        /// <summary>
        /// Reads the first entry of a zip held in memory and returns its content decoded as UTF-8.
        /// A null input gives "", and an archive with no entries also gives "". Only the first
        /// entry is read.
        /// </summary>
        public static string UnCompress(byte[] byteData)
        {
            if (byteData == null)
                return "";
            StringBuilder sb = new StringBuilder();
            using (MemoryStream fis = new MemoryStream())
            {
                fis.Position = 0;
                // After Write, the memory stream sits at its end, so the reader is moved back to
                // position 0 before the first entry is read.
                fis.Write(byteData, 0, byteData.Length);
                fis.Flush();
                using (ZipInputStream gzipIn = new ZipInputStream(fis, true))
                {
                    gzipIn.Position = 0;
                    ZipEntry entry = gzipIn.GetNextEntry();
                    if (entry != null)
                    {
                        // The entry's recorded uncompressed size decides the path. Content under
                        // 20480 bytes is read into one buffer of exactly that size.
                        int maxDataLength = (int)entry.UncompressedSize;
                        if (maxDataLength < 20480)
                        {
                            byte[] outPut = new byte[maxDataLength];
                            gzipIn.Read(outPut, 0, (int)(maxDataLength));
                            sb.Append(Encoding.UTF8.GetString(outPut, 0, maxDataLength));
                        }
                        else
                        {
                            // Larger content is read in 20480-byte chunks until the running total
                            // reaches the recorded size.
                            int inpDataLength = 0;
                            long iTotalSize = 0;

                            byte[] outPut = new byte[20480];
                            // A stateful Decoder is used because a UTF-8 character can be split
                            // across two chunks. The decoder keeps the leading bytes until the
                            // rest arrive, where Encoding.GetString on each chunk would corrupt
                            // the character.
                            Decoder decoder = Encoding.UTF8.GetDecoder();
                            char[] chars = new char[Encoding.UTF8.GetMaxCharCount(20480)];
                            do
                            {
                                inpDataLength = gzipIn.Read(outPut, 0, 20480);
                                iTotalSize += inpDataLength;
                                int charCount = decoder.GetChars(outPut, 0, inpDataLength, chars, 0);
                                sb.Append(chars, 0, charCount);
                            }
                            while (iTotalSize < maxDataLength);
                        }
                    }
                    gzipIn.Close();
                }
            }
            return sb.ToString();

        }

        /// <summary>
        /// Encodes the string as UTF-8 and stores it as a single zip entry named "CAD" in a memory
        /// stream, then returns the archive bytes. UnCompress reads the same layout back.
        /// </summary>
        public static byte[] CompressString(string str)
        {
            byte[] outByte = null;
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            using (MemoryStream ms = new MemoryStream())
            {
                // The zip stream leaves the memory stream open, so ms is still usable after
                // zip.Close.
                using (var zip = new ZipOutputStream(ms, true))
                {
                    zip.PutNextEntry("CAD");
                    zip.Write(bytes, 0, bytes.Length);
                    zip.Flush();
                    zip.Close();
                }

                // ToArray runs after the zip stream is closed, because closing is what writes the
                // archive's trailing directory. Reading the bytes earlier would give an incomplete
                // archive.
                outByte = ms.ToArray();
            }
            return outByte;
        }

        /// <summary>
        /// Gathers the materials for one part number from the cost tables. The part's row in
        /// pnCostDt marks with "1" the column names that apply, and matching "…소요량" and "…금액"
        /// columns of each material row are summed. Example: with marked columns "A" and "C", a row
        /// holding A소요량 = 2, B소요량 = 3, C소요량 = 1 and A금액 = 100 gives 소요량 3 and 금액 100. Returns an
        /// empty list when the part number is absent.
        /// </summary>
        public static List<PnMatData> GetMatListByPartnumber(DataTable matCostDt, DataTable pnCostDt, DataTable hsgBomDt, string partnumber)
        {
            var retList = new List<PnMatData>();
            bool pnBool = false;
            int pnIdx = 0;

            // The row is matched on the "P/NO" column, and the first exact match wins.
            foreach (DataRow dr in pnCostDt.Rows)
            {
                pnIdx++;
                if (string.IsNullOrEmpty(dr["P/NO"].ToString()))
                    continue;

                if (dr["P/NO"].ToString() == partnumber)
                {
                    pnBool = true;
                    // The index is taken with IndexOf, which replaces the running counter, since
                    // the counter is one ahead of the row index at the match.
                    pnIdx = pnCostDt.Rows.IndexOf(dr);
                    break;
                }
            }

            if (pnBool == false)
                return retList;

            List<string> pnList = new List<string>();
            DataRow pnRow = pnCostDt.Rows[pnIdx];

            // Only cells whose text is exactly "1" mark a column name as applying to this part
            // number.
            foreach (DataColumn pnColumn in pnCostDt.Columns)
            {
                string pnName = pnColumn.ColumnName;
                if (string.IsNullOrEmpty(pnRow[pnName].ToString()))
                    continue;

                if (pnRow[pnName].ToString() == "1")
                {
                    pnList.Add(pnName);
                }
            }

            // Material rows with an empty MATCHCODE are skipped entirely.
            foreach (DataRow matRow in matCostDt.Rows)
            {
                if (string.IsNullOrEmpty(matRow["MATCHCODE"].ToString()))
                    continue;
                double allcalc = 0;
                double allAmount = 0;

                foreach (DataColumn calcColumn in matCostDt.Columns)
                {
                    string calcName = calcColumn.ColumnName;
                    // The suffix is removed with Replace to recover the marked column name. A
                    // value that does not convert to double is skipped and adds nothing.
                    if (calcName.Contains("소요량"))
                    {
                        if (pnList.Contains(calcName.Replace("소요량", "")))
                        {
                            string allCalcStr = matRow[calcName].ToString();
                            if (string.IsNullOrEmpty(allCalcStr) == false)
                            {
                                try
                                {
                                    allcalc += System.Convert.ToDouble(matRow[calcName]);
                                }
                                catch
                                {

                                }
                            }
                        }

                    }
                    // A column name can contain both suffixes. The two checks are independent, so
                    // such a column would feed both sums.
                    if (calcName.Contains("금액"))
                    {
                        if (pnList.Contains(calcName.Replace("금액", "")))
                        {
                            string allAmountStr = matRow[calcName].ToString();
                            if (string.IsNullOrEmpty(allAmountStr) == false)
                            {
                                try
                                {
                                    allAmount += System.Convert.ToDouble(matRow[calcName]);
                                }
                                catch
                                {

                                }
                            }
                        }

                    }

                }

                // Materials whose summed 소요량 is zero are left out, even if their 금액 sum is
                // non-zero.
                if (allcalc == 0)
                    continue;

                PnMatData pnMat = new PnMatData();
                pnMat.순위1 = matRow["순위1"].ToString();
                pnMat.순위2 = matRow["순위2"].ToString();
                pnMat.순위3 = matRow["순위3"].ToString();
                pnMat.품명1 = matRow["품명1"].ToString();
                pnMat.품명2 = matRow["품명2"].ToString();
                pnMat.규격 = matRow["규격"].ToString();
                pnMat.MATCHCODE = matRow["MATCHCODE"].ToString();
                pnMat.단위 = matRow["단위"].ToString();
                pnMat.적출국 = matRow["적출국"].ToString();
                pnMat.FOB단가 = matRow["FOB단가"].ToString();
                pnMat.통화 = matRow["통화"].ToString();
                pnMat.적용환율 = matRow["적용환율"].ToString();
                pnMat.LDC율 = matRow["LDC율"].ToString();
                pnMat.관세율 = matRow["관세율"].ToString();
                pnMat.관세 = matRow["관세"].ToString();
                pnMat.단가 = matRow["단가"].ToString();
                pnMat.소요량 = allcalc;
                pnMat.금액 = allAmount;
                pnMat.YURACODE = "";

                retList.Add(pnMat);

            }

            // YURACODE is filled from the first hsgBomDt row whose VenCode equals the material's
            // MATCHCODE, and stays "" when no row matches.
            foreach (PnMatData pnMat in retList)
            {
                foreach (DataRow dr in hsgBomDt.Rows)
                {
                    if (pnMat.MATCHCODE == dr["VenCode"].ToString())
                    {
                        pnMat.YURACODE = dr["TalrimexCode"].ToString();
                        break;
                    }
                }
            }

            return retList;
        }

        // 텍스트 피규어
        public static ZenbeNex.IFigure ChangeTextFigure(IHarnessDesign design, TextFigure txtF, string changeStr)
        {
            // Builds a copy of a text figure with new text, scaled so that its fitted width equals
            // the original's. Returns null for a null figure, for empty original or new text, or
            // when the figure's Category is a defined ItemCategory value.
            if (txtF == null)
                return null;

            if (string.IsNullOrEmpty(txtF.Text))
                return null;
            if (string.IsNullOrEmpty(changeStr))
                return null;

            // Enum.IsDefined checks the raw value against ItemCategory's named members. Only
            // figures whose category is not a named member go on to be rebuilt.
            if (Enum.IsDefined(typeof(ItemCategory), txtF.Category))
                return null;

            // The bounding boxes are computed in the design's view, so FitBox reflects the text as
            // that view renders it.
            ZenbeNex.Kernel.FigureItemUtil.SetTextBoundBoxes(txtF, design.Presentor.View.ViewHandler);
            double oriWidth = txtF.FitBox.Width;
            double oriHeight = txtF.FitBox.Height;
            var changeTextFigure = txtF.Copy() as TextFigure;

            changeTextFigure.Text = changeStr;

            ZenbeNex.Kernel.FigureItemUtil.SetTextBoundBoxes(changeTextFigure, design.Presentor.View.ViewHandler);

            // The scale is the ratio of the original width to the new width. Example: original
            // text 40 wide and new text 50 wide gives 0.8, shrinking the copy about its (X, Y)
            // point. Both branches apply the same uniform scale.
            double scaleRate = oriWidth / changeTextFigure.FitBox.Width;
            if (scaleRate < 1)
            {
                changeTextFigure = changeTextFigure.ScaleAt(scaleRate, new PointD(changeTextFigure.X, changeTextFigure.Y)) as TextFigure;
            }
            else
            {
                changeTextFigure = changeTextFigure.ScaleAt(scaleRate, new PointD(changeTextFigure.X, changeTextFigure.Y)) as TextFigure;
            }

            // The boxes are recomputed after scaling, so the returned figure's FitBox matches its
            // new size.
            ZenbeNex.Kernel.FigureItemUtil.SetTextBoundBoxes(changeTextFigure, design.Presentor.View.ViewHandler);

            return changeTextFigure;
        }

        /// <summary>
        /// Fills the item's six cost fields from the database row that shares its TalrimexCode. A
        /// field is overwritten only when the database value is non-empty, so existing item values
        /// survive blank database entries.
        /// </summary>
        public static void GetCostCodeAndCostNote(Dictionary<string, CostDBGridItem> costDBMap, ref HsgOptionBomItem item)
        {
            // A null key would make ContainsKey throw, so items without a TalrimexCode are left
            // untouched.
            if (item.TalrimexCode == null)
                return;
            if (costDBMap.ContainsKey(item.TalrimexCode))
            {
                if (string.IsNullOrEmpty(costDBMap[item.TalrimexCode].CostCode) == false)
                {
                    item.CostCode = costDBMap[item.TalrimexCode].CostCode;
                }
                if (string.IsNullOrEmpty(costDBMap[item.TalrimexCode].CostNote) == false)
                {
                    item.CostNote = costDBMap[item.TalrimexCode].CostNote;
                }
                if (string.IsNullOrEmpty(costDBMap[item.TalrimexCode].CostCodeB) == false)
                {
                    item.CostCodeB = costDBMap[item.TalrimexCode].CostCodeB;
                }
                if (string.IsNullOrEmpty(costDBMap[item.TalrimexCode].CostNoteB) == false)
                {
                    item.CostNoteB = costDBMap[item.TalrimexCode].CostNoteB;
                }
                if (string.IsNullOrEmpty(costDBMap[item.TalrimexCode].CostCodeH) == false)
                {
                    item.CostCodeH = costDBMap[item.TalrimexCode].CostCodeH;
                }
                if (string.IsNullOrEmpty(costDBMap[item.TalrimexCode].CostNoteH) == false)
                {
                    item.CostNoteH = costDBMap[item.TalrimexCode].CostNoteH;
                }

                // VenCode is replaced with the manufacturer number only when it is "" or "-". A
                // real vendor code is never overwritten.
                if (string.IsNullOrEmpty(costDBMap[item.TalrimexCode].ManufacturerNumber) == false)
                {
                    if (item.VenCode == "" || item.VenCode == "-")
                    {
                        item.VenCode = costDBMap[item.TalrimexCode].ManufacturerNumber;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one entry per non-empty TalrimexCode from GetAllCostDB. On duplicates, a row with
        /// a CostCode beats one without. When both rows have a code, or neither does, a row with a
        /// ManufacturerNumber beats one without. Otherwise the first row seen is kept. Example:
        /// rows (CostCode "", Mfr "X") and then (CostCode "C", Mfr "") give the second row.
        /// </summary>
        public static Dictionary<string, CostDBGridItem> GetAllCostDBMap()
        {
            Dictionary<string, CostDBGridItem> retMap = new Dictionary<string, CostDBGridItem>();

            BindingList<CostDBGridItem> costDb = GetAllCostDB();
            for (int i = 0; i < costDb.Count; i++)
            {
                // Rows with a null or empty TalrimexCode are dropped from the map.
                if (string.IsNullOrEmpty(costDb[i].TalrimexCode) == false)
                {
                    if (retMap.ContainsKey(costDb[i].TalrimexCode) == false)
                    {
                        retMap.Add(costDb[i].TalrimexCode, costDb[i]);
                    }
                    else
                    {
                        // Only the empty string counts as missing here. A null CostCode compares
                        // unequal to "" and is treated like a filled one.
                        if (retMap[costDb[i].TalrimexCode].CostCode == "" && costDb[i].CostCode != "")
                        {
                            retMap[costDb[i].TalrimexCode] = costDb[i];
                        }
                        else if (retMap[costDb[i].TalrimexCode].CostCode == "" && costDb[i].CostCode == "")
                        {
                            // When both rows lack a code, a row that adds a ManufacturerNumber
                            // takes over the entry.
                            if (retMap[costDb[i].TalrimexCode].ManufacturerNumber == "" &&
                                costDb[i].ManufacturerNumber != "")
                            {
                                retMap[costDb[i].TalrimexCode] = costDb[i];
                            }
                        }
                        else if (retMap[costDb[i].TalrimexCode].CostCode != "" && costDb[i].CostCode != "")
                        {
                            if (retMap[costDb[i].TalrimexCode].ManufacturerNumber == "" &&
                                costDb[i].ManufacturerNumber != "")
                            {
                                retMap[costDb[i].TalrimexCode] = costDb[i];
                            }
                        }
                    }
                }
            }

            return retMap;
        }

        /// <summary>
        /// Lists every connector housing as a cost grid row tagged "ConnectorHousing", skipping
        /// those whose SubType is "Earth". Unlike GetAllCostDB, the manufacturer name is left ""
        /// because no cooperation lookup is made.
        /// </summary>
        public static BindingList<CostDBGridItem> GetConnectorCostDB()
        {
            var gridItems = new BindingList<CostDBGridItem>();
           
            IMongoFields field = Fields.Include(
                "SubType",
                "InternalNumber",
                "Description",
                "ManufacturerInfoId",
                "ManufacturerNumber",
                "OEMNumber",
                "Weight",
                "CostCode",
                "CostNote",
                "CostCodeB",
                "CostNoteB",
                "CostCodeH",
                "CostNoteH"
                );
            
            // Query.Null applies no filter, so the whole housing collection is loaded, limited to
            // the projected fields.
            List<ConnectorHousing> conHouseItems = HarnessAppSettings.PartDB.FindQuery<ConnectorHousing>(Query.Null, field);

            int index = 0;
            foreach (var item in conHouseItems)
            {
                // SubType is in this projection only so that this test can see it.
                if (item.SubType == "Earth")
                    continue;

                index++;
                var gridItem = new CostDBGridItem
                    (
                        item.Id,
                        item.InternalNumber,
                        item.Description,
                        "",
                        item.ManufacturerNumber,
                        item.OEMNumber,
                        item.Weight.ToString(),
                        "",
                        item.CostCode,
                        item.CostNote,
                        item.CostCodeB,
                        item.CostNoteB,
                        item.CostCodeH,
                        item.CostNoteH,
                        "ConnectorHousing"
                    );
                gridItems.Add(gridItem);
            }
            return gridItems;
        }

        /// <summary>
        /// Loads every part from seven collections and turns each into a cost grid row, in this
        /// order: housings, terminals, seals, tapes, shrink tubes, fuses and relays, then other
        /// parts. The last argument of each row is the category string that DbUpdate dispatches on.
        /// </summary>
        public static BindingList<CostDBGridItem> GetAllCostDB()
        {
            var gridItems = new BindingList<CostDBGridItem>();

            IMongoFields field = Fields.Include(
                "InternalNumber",
                "Description",
                "ManufacturerInfoId",
                "ManufacturerNumber",
                "OEMNumber",
                "Weight",
                "CostCode",
                "CostNote",
                "CostCodeB",
                "CostNoteB",
                "CostCodeH",
                "CostNoteH"
                );

            // One projection serves all seven collections. It omits SubType, so no Earth filtering
            // is possible here.
            List<ConnectorHousing> conHouseItems = HarnessAppSettings.PartDB.FindQuery<ConnectorHousing>(Query.Null, field);
            List<GeneralTerminal> genTermItems = HarnessAppSettings.PartDB.FindQuery<GeneralTerminal>(Query.Null, field);
            List<CavitySeal> cavSealItems = HarnessAppSettings.PartDB.FindQuery<CavitySeal>(Query.Null, field);
            List<Tape> tapeItems = HarnessAppSettings.PartDB.FindQuery<Tape>(Query.Null, field);
            List<ShrinkTube> shrinkItems = HarnessAppSettings.PartDB.FindQuery<ShrinkTube>(Query.Null, field);
            List<FuseRelay> fuseItems = HarnessAppSettings.PartDB.FindQuery<FuseRelay>(Query.Null, field);
            List<EtcPart> etcItems = HarnessAppSettings.PartDB.FindQuery<EtcPart>(Query.Null, field);
            
            // Cooperation records supply the manufacturer names that each row shows.
            IList<Cooperation> cooperationList = HarnessAppSettings.LibraryManagementDB.Items<Cooperation>();

            // ToDictionary throws if two cooperations share an Id, so their Ids must be unique.
            Dictionary<string, Cooperation> map = cooperationList.ToDictionary(cooperation => cooperation.Id);

            int index = 0;
            foreach (var item in conHouseItems)
            {
                index++;
                var gridItem = new CostDBGridItem
                    (
                        item.Id,
                        item.InternalNumber,
                        item.Description,
                        GetManufacturerByManufacturerInfoId(map, item.ManufacturerInfoId),
                        item.ManufacturerNumber,
                        item.OEMNumber,
                        item.Weight.ToString(),
                        "",
                        item.CostCode,
                        item.CostNote,
                        item.CostCodeB,
                        item.CostNoteB,
                        item.CostCodeH,
                        item.CostNoteH,
                        "ConnectorHousing"
                    );
                gridItems.Add(gridItem);
            }

            foreach (var item in genTermItems)
            {
                index++;
                var gridItem = new CostDBGridItem
                    (
                        item.Id,
                        item.InternalNumber,
                        item.Description,
                        GetManufacturerByManufacturerInfoId(map, item.ManufacturerInfoId),
                        item.ManufacturerNumber,
                        item.OEMNumber,
                        item.Weight.ToString(),
                        "",
                        item.CostCode,
                        item.CostNote,
                        item.CostCodeB,
                        item.CostNoteB,
                        item.CostCodeH,
                        item.CostNoteH,
                        "GeneralTerminal"
                    );
                gridItems.Add(gridItem);
            }

            foreach (var item in cavSealItems)
            {
                index++;
                var gridItem = new CostDBGridItem
                    (
                        item.Id,
                        item.InternalNumber,
                        item.Description,
                        GetManufacturerByManufacturerInfoId(map, item.ManufacturerInfoId),
                        item.ManufacturerNumber,
                        item.OEMNumber,
                        item.Weight.ToString(),
                        "",
                        item.CostCode,
                        item.CostNote,
                        item.CostCodeB,
                        item.CostNoteB,
                        item.CostCodeH,
                        item.CostNoteH,
                        "CavitySeal"
                    );
                gridItems.Add(gridItem);
            }

            foreach (var item in tapeItems)
            {
                index++;
                var gridItem = new CostDBGridItem
                    (
                        item.Id,
                        item.InternalNumber,
                        item.Description,
                        GetManufacturerByManufacturerInfoId(map, item.ManufacturerInfoId),
                        item.ManufacturerNumber,
                        item.OEMNumber,
                        item.Weight.ToString(),
                        "",
                        item.CostCode,
                        item.CostNote,
                        item.CostCodeB,
                        item.CostNoteB,
                        item.CostCodeH,
                        item.CostNoteH,
                        "Tape"
                    );
                gridItems.Add(gridItem);
            }
            foreach (var item in shrinkItems)
            {
                index++;
                var gridItem = new CostDBGridItem
                    (
                        item.Id,
                        item.InternalNumber,
                        item.Description,
                        GetManufacturerByManufacturerInfoId(map, item.ManufacturerInfoId),
                        item.ManufacturerNumber,
                        item.OEMNumber,
                        item.Weight.ToString(),
                        "",
                        item.CostCode,
                        item.CostNote,
                        item.CostCodeB,
                        item.CostNoteB,
                        item.CostCodeH,
                        item.CostNoteH,
                        "ShrinkTube"
                    );
                gridItems.Add(gridItem);
            }
            foreach (var item in fuseItems)
            {
                index++;
                var gridItem = new CostDBGridItem
                    (
                        item.Id,
                        item.InternalNumber,
                        item.Description,
                        GetManufacturerByManufacturerInfoId(map, item.ManufacturerInfoId),
                        item.ManufacturerNumber,
                        item.OEMNumber,
                        item.Weight.ToString(),
                        "",
                        item.CostCode,
                        item.CostNote,
                        item.CostCodeB,
                        item.CostNoteB,
                        item.CostCodeH,
                        item.CostNoteH,
                        "FuseRelay"
                    );
                gridItems.Add(gridItem);
            }
            foreach (var item in etcItems)
            {
                index++;
                var gridItem = new CostDBGridItem
                    (
                        item.Id,
                        item.InternalNumber,
                        item.Description,
                        GetManufacturerByManufacturerInfoId(map, item.ManufacturerInfoId),
                        item.ManufacturerNumber,
                        item.OEMNumber,
                        item.Weight.ToString(),
                        "",
                        item.CostCode,
                        item.CostNote,
                        item.CostCodeB,
                        item.CostNoteB,
                        item.CostCodeH,
                        item.CostNoteH,
                        "EtcPart"
                    );
                gridItems.Add(gridItem);
            }

            return gridItems;
        }


        /// <summary>
        /// Returns the cooperation's Name for the id, or "" when the id is null or not in the map.
        /// </summary>
        private static string GetManufacturerByManufacturerInfoId(Dictionary<string, Cooperation> map, string manufacturerInfoId)
        {
            if (manufacturerInfoId != null && map.ContainsKey(manufacturerInfoId))
                return map[manufacturerInfoId].Name;
            else return "";
        }
    }
}
