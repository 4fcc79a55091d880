/*
 * Reads the first sheet of Excel workbooks with NPOI and turns rows into several kinds of
 * application records, DataTables or user lists. Each reader opens its file read-only and gets the
 * workbook format from the extension through Workbook. It then walks rows from a fixed start row
 * until the first row NPOI reports as missing, so a gap in the sheet ends the read. Cell values
 * are taken as their ToString text, and an absent cell reads as an empty string. The private wire
 * helpers derive pair numbers and wire types from material text, with pair numbering carried
 * across calls in a map passed in by the caller.
 */
using System.Collections.Generic;
using System.IO;
using System.Data;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NetDataPkg;
using NetDataAccess;
using NetDataPkg.LibBaseData;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Manager.List;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Report.Compare;
using CircuitDesignPresentor.Helper.Library;
// using NetDataPkg.Physics; (no file declares this namespace)
// using NetDataPkg.Geometry; (no file declares this namespace)
// using NetDataPkg.Mathmatics; (no file declares this namespace)
using System;
using Lemonade.Mathmatics;
using System.Linq;
// using NetDataPkg.Geometry.Algorithm; (no file declares this namespace)
// using CollectionHelper; (no file declares this namespace)
using CircuitDesignPresentor.Network;
using AccessConfigService;
namespace CircuitDesignPresentor.Helper
{
    /// <summary>
    /// All members are static and there are no fields, so each call works only on its own file and
    /// arguments.
    /// </summary>
    public class ExcelUploader
    {
        /// <summary>
        /// Only ".xls", in any letter case, is read as Excel 97-2003. Every other extension is tried
        /// as xlsx. A parse failure returns null.
        /// </summary>
        private static IWorkbook Workbook(FileStream fs, string fileExtension)
        {
            if (fileExtension.Equals(".xls", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    HSSFWorkbook hssWookBook97;                   //Excel 97~2003
                    hssWookBook97 = new HSSFWorkbook(fs);
                    return hssWookBook97;
                }
                catch (Exception e) { return null; }
            }
            else
            {
                //Excel 2007 이상 후 버전.
                XSSFWorkbook xsWookBook2007;
                try { xsWookBook2007 = new XSSFWorkbook(fs); }
                catch (Exception e) { return null; }
                return xsWookBook2007;
            }
        }
        /// <summary>
        /// Lists files under a fixed root. When the root has any subdirectory, only the files
        /// directly inside each subdirectory are returned and files in the root itself are left
        /// out. With no subdirectories the root's own files are returned, and a missing root gives
        /// an empty list, never null.
        /// </summary>
        private static List<string> GetFilesInDirectory()
        {
            List<string> files = new List<string>();

            const string root = @"S:\DRARIREL(라이브러리)테스트"; ;
            var di = new DirectoryInfo(root);
            if (!di.Exists) return files;

            if (di.GetDirectories().Count() != 0)
            {
                foreach (var d in di.GetDirectories())
                {
                    foreach (var file in d.GetFiles())
                    {
                        // Each path is assembled as text from the root, the subdirectory and the
                        // file name joined by backslashes.
                        var p = root + @"\" + d + @"\" + file.Name;
                        files.Add(p);
                    }
                }
            }
            else
            {
                foreach (var file in di.GetFiles())
                {
                    var p = root + @"\" + file.Name;
                    files.Add(p);
                }
            }
            return files;
        }
        /// <summary>
        /// Fills the given map from sheet type names to library types, with several names
        /// collapsing into one type; for example all four tube names become "Tube". Add throws on a
        /// key already present, so the map must not hold any of these keys beforehand.
        /// </summary>
        private static void SetDrarirelLibType(Dictionary<string, string> types)
        {
            types.Add("BRACKET", "Bracket");
            types.Add("SOCKET HOUSING", "Housing");
            types.Add("SOCEKT HOLDER", "Housing");
            types.Add("SOCEKT", "Housing");
            types.Add("COVER-TERMINAL", "Housing");
            types.Add("CONNECTOR", "Housing");
            types.Add("CONNECTOR COVER", "Connector Cover");
            types.Add("CLIP", "Clip");
            types.Add("WIRE", "Wire");
            types.Add("WIRE SEAL", "Seal");
            types.Add("TUBE", "Tube");
            types.Add("RESIN TUBE", "Tube");
            types.Add("PVC TUBE", "Tube");
            types.Add("HEAT SHRINK TUBE", "Tube");
            types.Add("TAPE", "Tape");
            types.Add("HEAT TAPE", "Tape");
            types.Add("TERMINAL", "Terminal");
            types.Add("SEAL", "Seal");
            types.Add("BULB", "Bulb");
            types.Add("LABEL", "Label");
            types.Add("RETAINER", "Retainer");
            types.Add("GROMMET", "Exterior");
            types.Add("PROTECTOR", "Exterior");
        }
        /// <summary>
        /// 특정 폴더 안의 엑셀파일들을 Import합니다.
        /// </summary>
        public static List<LibraryInfo> UploadExcelAboutBomList()
        {
            //디렉토리 안 파일 가져오기
            List<string> paths = GetFilesInDirectory();
            if (paths == null) return null;
            // An empty directory listing returns null rather than an empty list.
            if (paths.Count == 0) return null;

            //라이브러리 타입 셋팅
            Dictionary<string, string> libTypeMap = new Dictionary<string, string>();
            SetDrarirelLibType(libTypeMap);

            //전체 Data 가져옴.
            Dictionary<string, LibraryBasis> mapAll = DBCommand.GetAllLibraryBasisToMap();
            List<ColorCodeElement> colorElements = DBCommand.GetColors();
            Dictionary<string, string> colorMap = new Dictionary<string, string>();
            // Used as a set of known colour abbreviations, with a duplicate abbreviation from the
            // database kept once; wire rows are accepted only if their colour token is in it.
            foreach (var ce in colorElements)
            {
                if (colorMap.ContainsKey(ce.Abbreviation)) continue;
                colorMap.Add(ce.Abbreviation, ce.Abbreviation);
            }

            char[] charSeparator = new char[] { ' ' };

            // Parts read across all files, keyed by part number, so the first row seen for a part
            // number wins and later duplicates in the same or later files are dropped.
            Dictionary<string, LibraryInfo> map = new Dictionary<string, LibraryInfo>();
            foreach (string path in paths)
            {
                //filePath
                string filePath = path;
                //fileExtention
                string fileExtension = Path.GetExtension(filePath);

                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    IWorkbook workbook = Workbook(fs, fileExtension);
                    // A file that fails to parse is skipped and the import goes on with the next
                    // path.
                    if (workbook == null)
                    {
                        continue;
                    }

                    var sheet = workbook.GetSheetAt(0);
                    // 1048576 is the row limit of an xlsx sheet; in practice the loop ends at the
                    // first missing row.
                    var rowCount = 1048576;
                    // Reading starts at index 0, so a header row is processed too and is dropped
                    // only if its cells fail the checks below.
                    for (var ix = 0; ix < rowCount; ++ix)
                    {
                        var dataRow = sheet.GetRow(ix);
                        if (dataRow == null) { break; }

                        // Columns used: 3 type name, 4 part number, 5 description, 6 manufacturer,
                        // 7 unit, and 10 cavity count for housings.
                        string typeName = dataRow.GetCell(3) != null ? dataRow.GetCell(3).ToString() : string.Empty;
                        if (string.IsNullOrEmpty(typeName)) continue;
                        string partNo = dataRow.GetCell(4) != null ? dataRow.GetCell(4).ToString() : string.Empty;
                        if (string.IsNullOrEmpty(partNo)) continue;
                        if (partNo == "-") continue;
                        var brand = dataRow.GetCell(6) != null ? dataRow.GetCell(6).ToString() : string.Empty;
                        var unit = dataRow.GetCell(7) != null ? dataRow.GetCell(7).ToString() : string.Empty;
                        var desc = dataRow.GetCell(5) != null ? dataRow.GetCell(5).ToString() : string.Empty;
                        if (mapAll.ContainsKey(partNo)) continue;
                        if (map.ContainsKey(partNo)) continue;
                        LibraryInfo lib = new LibraryInfo();
                        // Type names not in the map become "ETC" and get no subtype.
                        lib.LibBase.Type = libTypeMap.ContainsKey(typeName) ? libTypeMap[typeName] : "ETC";
                        lib.LibBase.PARTNo = partNo;
                        lib.LibBase.Manufacturer = brand;
                        lib.LibBase.Description = desc;
                        // Every child record takes the new LibBase Id, so all parts of one library
                        // entry share a single identifier.
                        lib.PhysicalData.Id = lib.LibBase.Id;
                        lib.ElectricalData.Id = lib.LibBase.Id;
                        lib.EtcData.Id = lib.LibBase.Id;
                        lib.RelationData.Id = lib.LibBase.Id;
                        foreach (var cavityData in lib.CavityDatas)
                            cavityData.ParentId = lib.LibBase.Id;
                        foreach (var pin in lib.PinDatas)
                            pin.ParentId = lib.LibBase.Id;

                        lib.PhysicalData.Unit = unit;
                        if (libTypeMap.ContainsKey(typeName))
                        {
                            // Housing rows get subtype "Plug" and need an integer in column 10;
                            // Convert.ToInt32 throws on blank or non-numeric text, and that
                            // exception leaves this method.
                            if (libTypeMap[typeName] == "Housing")
                            {
                                lib.LibBase.SubType = "Plug";
                                string cavityNum = dataRow.GetCell(10) != null ? dataRow.GetCell(10).ToString() : string.Empty;
                                lib.EtcData.CavityNum = Convert.ToInt32(cavityNum);
                            }
                            if (libTypeMap[typeName] == "Exterior")
                            {
                                if (typeName == "GROMMET")
                                    lib.LibBase.SubType = "Grommet";
                                if (typeName == "PROTECTOR")
                                    lib.LibBase.SubType = "Protector";
                            }
                        }

                        // Non-wire parts reuse the part number as serial number, while wire parts
                        // leave SerialNo untouched and are parsed from the part number instead.
                        if (typeName != "WIRE")
                        {
                            lib.LibBase.SerialNo = partNo;
                        }
                        else if (typeName == "WIRE")
                        {
                            // A wire part number is split on single spaces into material, CSA and
                            // colour. For example "M1 0.5 B" gives material "M1", CSA 0.5 and
                            // colour "B", and is kept only if "B" is a known colour. Consecutive
                            // spaces produce empty tokens.
                            string[] spratedValues = partNo.Split(charSeparator);
                            string material = spratedValues.IsValidIndex(0) ? spratedValues[0] : string.Empty;
                            string csa = spratedValues.IsValidIndex(1) ? spratedValues[1] : string.Empty;
                            string color = spratedValues.IsValidIndex(2) ? spratedValues[2] : string.Empty;

                            // A missing token, an unknown colour, or a CSA that is not a number
                            // under the current culture drops the whole row, because each continue
                            // skips the map.Add below.
                            if (string.IsNullOrEmpty(material) || string.IsNullOrEmpty(csa) || string.IsNullOrEmpty(color)) continue;
                            if (!colorMap.ContainsKey(color)) continue;

                            lib.EtcData.Material = material;

                            try
                            {
                                lib.PhysicalData.CSA = Convert.ToDouble(csa);
                            }
                            catch (Exception)
                            {
                                continue;
                            }

                            lib.EtcData.Color = color;
                        }
                        // This Add cannot hit a duplicate because the part number was checked
                        // against map above.
                        map.Add(partNo, lib);
                    }
                }
            }

            List<LibraryInfo> libInfos = new List<LibraryInfo>(map.Values);
            return libInfos;
        }
        private static bool ExistDataInLibrary(string partNo)
        {
            bool result = false;

            return result;
        }

        /// <summary>
        /// Reads BOM comparison rows from row 1 on, so row 0 is treated as a header. Columns 0 to 4
        /// give part number, description, manufacturer, quantity and unit, all kept as text. A null
        /// or empty path returns null.
        /// </summary>
        public static List<CompareBom> GetBomExcel(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;

            //리턴 선언
            List<CompareBom> list = new List<CompareBom>();

            //filePath
            string filePath = path;
            //fileExtention
            string fileExtension = Path.GetExtension(filePath);

            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                IWorkbook workbook = Workbook(fs, fileExtension);

                var sheet = workbook.GetSheetAt(0);
                var rowCount = 1048576;
                for (var ix = 1; ix < rowCount; ++ix)
                {
                    var dataRow = sheet.GetRow(ix);
                    if (dataRow == null) { break; }
                    // A row with no first cell is skipped, but a first cell holding empty text
                    // still produces an entry.
                    if (dataRow.GetCell(0) == null) { continue; }
                    string partNumber = dataRow.GetCell(0) != null ? dataRow.GetCell(0).ToString() : string.Empty;
                    string desc = dataRow.GetCell(1) != null ? dataRow.GetCell(1).ToString() : string.Empty;
                    string manu = dataRow.GetCell(2) != null ? dataRow.GetCell(2).ToString() : string.Empty;
                    string qty = dataRow.GetCell(3) != null ? dataRow.GetCell(3).ToString() : string.Empty;
                    string unit = dataRow.GetCell(4) != null ? dataRow.GetCell(4).ToString() : string.Empty;
                    CompareBom bom = new CompareBom
                    {
                        PartNumber = partNumber,
                        Description = desc,
                        Manufacturer = manu,
                        Qty = qty,
                        Unit = unit,
                    };
                    list.Add(bom);
                }
            }
            return list;
        }

        /// <summary>
        /// Reads connectors from row 1 on, using the column indices in ExcelConnectorCol. A row
        /// needs a first cell and a non-empty name to be kept; a null or empty path returns null.
        /// </summary>
        public static List<ConnectorData> UploadExcelAboutConnectorList(string excelPath)
        {
            if (string.IsNullOrEmpty(excelPath)) return null;

            List<ConnectorData> connectors = new List<ConnectorData>();

            //filePath
            string filePath = excelPath;
            //fileExtention
            string fileExtension = Path.GetExtension(filePath);

            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                IWorkbook workbook = Workbook(fs, fileExtension);

                var sheet = workbook.GetSheetAt(0);
                var rowCount = 1048576;
                bool isOn = false;
                for (var ix = 1; ix < rowCount; ++ix)
                {
                    isOn = false;
                    var dataRow = sheet.GetRow(ix);
                    if (dataRow == null) { break; }

                    var celldata = dataRow.GetCell(0);
                    if (celldata != null) isOn = true;

                    if (!isOn) continue;

                    string harness = dataRow.GetCell(ExcelConnectorCol.ColIdxHarn) != null ? dataRow.GetCell(ExcelConnectorCol.ColIdxHarn).ToString() : string.Empty;
                    string name = dataRow.GetCell(ExcelConnectorCol.ColIdxName) != null ? dataRow.GetCell(ExcelConnectorCol.ColIdxName).ToString() : string.Empty;
                    // The part-number column fills Series on the connector.
                    string series = dataRow.GetCell(ExcelConnectorCol.ColIdxPartNumber) != null ? dataRow.GetCell(ExcelConnectorCol.ColIdxPartNumber).ToString() : string.Empty;
                    string quarirenNo = dataRow.GetCell(ExcelConnectorCol.ColIdxQuarirenPartNumber) != null ? dataRow.GetCell(ExcelConnectorCol.ColIdxQuarirenPartNumber).ToString() : string.Empty;
                    string vendorPartNo = dataRow.GetCell(ExcelConnectorCol.ColIdxVendorPartNumber) != null ? dataRow.GetCell(ExcelConnectorCol.ColIdxVendorPartNumber).ToString() : string.Empty;
                    if (string.IsNullOrEmpty(name)) continue;
                    ConnectorData connector = new ConnectorData
                    {
                        Harness = harness,
                        Name = name,
                        Series = series,
                        QUARIRENPartNumber = quarirenNo,
                        VendorPartNumber = vendorPartNo
                    };
                    connectors.Add(connector);
                }
            }
            return connectors;
        }

        /// <summary>
        /// Fills a table shaped by GetWireCodeDataTable, one row per sheet row from index 2 on, so
        /// the first two rows are treated as headers. Rows without a first cell or with an empty
        /// code are skipped, and every value is stored as text.
        /// </summary>
        public static DataTable UploadExcelAboutWireCode(string excelPath)
        {
            if (string.IsNullOrEmpty(excelPath)) return null;

            DataTable result = GetWireCodeDataTable();

            //filePath
            string filePath = excelPath;
            //fileExtention
            string fileExtension = Path.GetExtension(filePath);

            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                IWorkbook workbook = Workbook(fs, fileExtension);

                var sheet = workbook.GetSheetAt(0);
                var rowCount = 1048576;
                bool isOn = false;
                int defaultRow = 2;
                for (var ix = defaultRow; ix < rowCount; ++ix)
                {
                    isOn = false;
                    var dataRow = sheet.GetRow(ix);
                    if (dataRow == null) { break; }

                    var celldata = dataRow.GetCell(0);
                    if (celldata != null) isOn = true;

                    if (!isOn) continue;

                    string code = dataRow.GetCell(ExcelWireCodeCol.ColIdxCode) != null ? dataRow.GetCell(ExcelWireCodeCol.ColIdxCode).ToString() : string.Empty;
                    if (string.IsNullOrEmpty(code)) continue;
                    string desc = dataRow.GetCell(ExcelWireCodeCol.ColIdxDesc) != null ? dataRow.GetCell(ExcelWireCodeCol.ColIdxDesc).ToString() : string.Empty;
                    string unit = dataRow.GetCell(ExcelWireCodeCol.ColIdxUnit) != null ? dataRow.GetCell(ExcelWireCodeCol.ColIdxUnit).ToString() : string.Empty;
                    string mat = dataRow.GetCell(ExcelWireCodeCol.ColIdxMaterial) != null ? dataRow.GetCell(ExcelWireCodeCol.ColIdxMaterial).ToString() : string.Empty;
                    string csa = dataRow.GetCell(ExcelWireCodeCol.ColIdxCSA) != null ? dataRow.GetCell(ExcelWireCodeCol.ColIdxCSA).ToString() : string.Empty;
                    string color = dataRow.GetCell(ExcelWireCodeCol.ColIdxColor) != null ? dataRow.GetCell(ExcelWireCodeCol.ColIdxColor).ToString() : string.Empty;
                    string minOD = dataRow.GetCell(ExcelWireCodeCol.ColIdxMinOutSideDiameter) != null ? dataRow.GetCell(ExcelWireCodeCol.ColIdxMinOutSideDiameter).ToString() : string.Empty;
                    string maxOD = dataRow.GetCell(ExcelWireCodeCol.ColIdxMaxOutSideDiameter) != null ? dataRow.GetCell(ExcelWireCodeCol.ColIdxMaxOutSideDiameter).ToString() : string.Empty;

                    DataRow dr = result.NewRow();
                    dr[CodeCol.WireCode] = code;
                    dr[CommonCol.Description] = desc;
                    dr[CommonCol.Unit] = unit;
                    dr[CommonCol.Material] = mat;
                    dr[CommonCol.CSA] = csa;
                    // The colour text is split into codes at each uppercase ASCII letter after the
                    // first character, so "BkRd" becomes "Bk,Rd" and "WB" becomes "W,B"; lowercase
                    // letters, digits and other characters stay with the code before them.
                    var colorMark = color.ToArray();
                    string processingColor = string.Empty;
                    for (int i = 0; i < colorMark.Length; i++)
                    {
                        if (!colorMark.IsValidIndex(i)) continue;
                        if (i != 0)
                        {
                            if (IsUpper(colorMark[i]))
                                processingColor += "," + colorMark[i];
                            else
                                processingColor += colorMark[i];
                        }
                        else
                            processingColor += colorMark[i];
                    }
                    dr[CommonCol.Color] = processingColor;
                    dr[CommonCol.MinOutSideDiameter] = minOD;
                    dr[CommonCol.MaxOutSideDiameter] = maxOD;
                    result.Rows.Add(dr);
                }
            }
            return result;
        }

        /// <summary>
        /// True only for ASCII capitals A to Z, the characters strictly between '@' and '[';
        /// non-ASCII letters count as not uppercase.
        /// </summary>
        private static bool IsUpper(char c)
        {
            return '@' < c && '[' > c;
        }

        public static DataTable UploadExcelAboutWireList(string excelPath)
        {
            return null;
        }
        /// <summary>
        /// Column names come from CodeCol and CommonCol, so rows filled in UploadExcelAboutWireCode
        /// must use the same constants as indexers.
        /// </summary>
        private static DataTable GetWireCodeDataTable()
        {
            DataTable result = new DataTable()
            {
                Columns =
                {
                    CodeCol.WireCode,
                    CommonCol.Description, CommonCol.Unit, CommonCol.Material, CommonCol.CSA, CommonCol.Color,
                    CommonCol.MinOutSideDiameter, CommonCol.MaxOutSideDiameter,
                },
            };
            return result;
        }
        /// <summary>
        /// Sixteen wire-list columns added by name, which gives each one the DataTable default type
        /// of string.
        /// </summary>
        private static DataTable GetWireListDataTable()
        {
            DataTable result = new DataTable()
            {
                Columns =
                {
                    "Harn","Wire","Squa","Color","Mat","FromConnector","Pin1","T1","ToConnector","Pin2","T2","Option",
                    "Pair","WireType","FromConnId","ToConnId"
                },
            };
            return result;
        }

        /// <summary>
        /// Collects the distinct, non-empty materials of the "Wire" ETC records as a set keyed by
        /// itself; a null result from DBCommand gives an empty map.
        /// </summary>
        private static Dictionary<string, string> GetWireMaterials()
        {
            Dictionary<string, ETCData> values = DBCommand.GetETCDatas("Wire");
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (values != null)
                foreach (var etc in values.Values)
                {
                    if (string.IsNullOrEmpty(etc.Material)) continue;
                    if (result.ContainsKey(etc.Material)) continue;
                    result.Add(etc.Material, etc.Material);
                }
            return result;
        }

        /// <summary>
        /// Assigns a two-digit pair number to wire material text, keeping the numbering in pairMap
        /// across calls. Text that does not split into at least two pieces on any of _ / - ; : " .
        /// gets an empty string.
        /// </summary>
        private static string GetWirePairNo(Dictionary<string, FromToInfo> pairMap, string wireMat,
            string fromConn, string toConn)
        {
            if (string.IsNullOrEmpty(wireMat)) return string.Empty;
            string pairNo = string.Empty;
            char[] seps = { '_', '/', '-', ';', ':', '"', '.' };
            var wireItems = wireMat.Split(seps);
            int sepItemCnt = wireItems.Length;

            if (sepItemCnt < 2) return string.Empty;

            if (pairMap.ContainsKey(wireMat))
            {
                bool isMatch = false;
                FromToInfo fromToInfo = pairMap[wireMat];
                // A repeat of a known material shares its number when either stored connector
                // equals either connector of this wire.
                if (fromToInfo.FromConnector.Equals(fromConn) ||
                    fromToInfo.FromConnector.Equals(toConn) ||
                    fromToInfo.ToConnector.Equals(fromConn) ||
                    fromToInfo.ToConnector.Equals(toConn))
                    isMatch = true;


                if (isMatch) pairNo = pairMap[wireMat].No.ToString();
                else
                {
                    //키가 중복되는 경우 && 커넥터 정보도 다른 경우
                    string mapKeyForCh = wireMat + fromConn + toConn;
                    string mapKeyForCh2 = wireMat + toConn + fromConn;
                    if (pairMap.ContainsKey(mapKeyForCh))
                        pairNo = pairMap[mapKeyForCh].No.ToString();
                    else if (pairMap.ContainsKey(mapKeyForCh2))
                        pairNo = pairMap[mapKeyForCh2].No.ToString();
                    else
                    {
                        pairMap.Add(wireMat + fromConn + toConn, new FromToInfo { FromConnector = fromConn, ToConnector = toConn });
                        // Numbers come from the map's size after the Add, so with three entries
                        // present the new one is numbered 4. The first entry for the material
                        // counts the extra pairing in DupCnt.
                        pairMap[wireMat + fromConn + toConn].No = pairMap.Count;
                        pairNo = pairMap.Count.ToString();
                        pairMap[wireMat].DupCnt++;
                    }
                }
            }
            else
            {
                pairMap.Add(wireMat, new FromToInfo { FromConnector = fromConn, ToConnector = toConn });
                pairMap[wireMat].No = pairMap.Count;
                pairNo = pairMap.Count.ToString();
            }
            // PadLeft gives "01" for 1 and leaves numbers of two or more digits unchanged.
            var noText = pairNo.ToString().PadLeft(2, '0');
            return noText;
        }

        /// <summary>
        /// Splits the wire text on every known material name and checks the last piece: "BS" in it
        /// gives "ShieldCore" and "T" gives "Twist", with "T" winning when both appear because it
        /// is checked second. With material "M1", "M1BS" splits into "" and "BS" and yields
        /// "ShieldCore"; text holding no material name stays one piece and yields an empty string.
        /// </summary>
        private static string GetWireType(string wireMat, Dictionary<string, string> matMap)
        {
            if (matMap == null) return string.Empty;
            if (matMap.Count == 0) return string.Empty;
            if (string.IsNullOrEmpty(wireMat)) return string.Empty;

            List<string> keys = new List<string>(matMap.Keys);

            //와이어 타입
            string wireType = string.Empty;
            string[] delimiter = keys.ToArray();
            string[] items = wireMat.Split(delimiter, StringSplitOptions.None);

            int itemCnt = items.Length;
            if (itemCnt < 2) return string.Empty;

            string material = items[itemCnt - 1];
            if (string.IsNullOrEmpty(material)) return string.Empty;

            if (material.Contains("BS")) wireType = "ShieldCore";
            if (material.Contains("T")) wireType = "Twist";

            return wireType;
        }

        /// <summary>
        /// Row 0 is a title row whose text from column 2 onward names each option. Every later row
        /// with a first cell becomes a PartNumber whose option is true only when its cell text is
        /// exactly "○". A null or empty path returns null.
        /// </summary>
        public static List<PartNumber> UploadExcelAboutPartNumber(string excelPath)
        {
            if (string.IsNullOrEmpty(excelPath)) return null;

            List<PartNumber> result = new List<PartNumber>();

            //filePath
            string filePath = excelPath;
            //fileExtention
            string fileExtension = Path.GetExtension(filePath);

            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                IWorkbook workbook = Workbook(fs, fileExtension);

                var sheet = workbook.GetSheetAt(0);
                var rowCount = 1048576;
                bool isOn = false;
                var rowTitle = sheet.GetRow(0);
                for (var ix = 1; ix < rowCount; ++ix)
                {
                    isOn = false;
                    var dataRow = sheet.GetRow(ix);
                    if (dataRow == null) { break; }

                    var celldata = dataRow.GetCell(0);
                    if (celldata != null) isOn = true;

                    if (!isOn) continue;

                    PartNumber pn = new PartNumber();
                    pn.PartNo = dataRow.GetCell(PartNumberCol.ColIdxPartNo) != null ? dataRow.GetCell(PartNumberCol.ColIdxPartNo).ToString() : string.Empty;
                    pn.Description = dataRow.GetCell(PartNumberCol.ColIdxDesc) != null ? dataRow.GetCell(PartNumberCol.ColIdxDesc).ToString() : string.Empty;

                    // LastCellNum is one past the last cell index, so the loop covers every title
                    // column; blank titles are skipped, and a missing cell in the row counts as
                    // false.
                    for (int iy = 2; iy < rowTitle.LastCellNum; iy++)
                    {
                        string key = rowTitle.GetCell(iy) != null ? rowTitle.GetCell(iy).ToString() : string.Empty;
                        if (string.IsNullOrEmpty(key)) continue;
                        string value = dataRow.GetCell(iy) != null ? dataRow.GetCell(iy).ToString() : string.Empty;
                        if (value == "○")
                            pn.Options.Add(key, true);
                        else
                            pn.Options.Add(key, false);
                    }

                    result.Add(pn);
                }
            }
            return result;
        }

        /// <summary>
        /// Fills the caller's two lists with one user and one detail record per accepted row, added
        /// in the same order so index i of each list refers to the same id. Rows start at 1 and
        /// need an id, a password of at least six characters and a name.
        /// </summary>
        public static void UploadExcelAboutUser(string excelPath, List<SzUser> us, List<SzUserDtl> uds)
        {
            //filePath
            string filePath = excelPath;
            //fileExtention
            string fileExtension = Path.GetExtension(filePath);

            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                IWorkbook workbook = Workbook(fs, fileExtension);

                var sheet = workbook.GetSheetAt(0);
                var rowCount = 1048576;
                bool isOn = false;
                for (var ix = 1; ix < rowCount; ++ix)
                {
                    isOn = false;
                    var dataRow = sheet.GetRow(ix);
                    if (dataRow == null) { break; }

                    var celldata = dataRow.GetCell(0);
                    if (celldata != null) isOn = true;

                    if (!isOn) continue;

                    string id = dataRow.GetCell(ExcelUserCol.ColIdxId) != null ? dataRow.GetCell(ExcelUserCol.ColIdxId).ToString() : string.Empty;
                    string pw = dataRow.GetCell(ExcelUserCol.ColIdxPw) != null ? dataRow.GetCell(ExcelUserCol.ColIdxPw).ToString() : string.Empty;
                    string name = dataRow.GetCell(ExcelUserCol.ColIdxName) != null ? dataRow.GetCell(ExcelUserCol.ColIdxName).ToString() : string.Empty;
                    string phone = dataRow.GetCell(ExcelUserCol.ColIdxPhone) != null ? dataRow.GetCell(ExcelUserCol.ColIdxPhone).ToString() : string.Empty;
                    string email = dataRow.GetCell(ExcelUserCol.ColIdxEmail) != null ? dataRow.GetCell(ExcelUserCol.ColIdxEmail).ToString() : string.Empty;
                    if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(pw) || string.IsNullOrEmpty(name)) continue;
                    if (pw.Length < 6) continue;

                    NetDataAccess.SzUser u = new NetDataAccess.SzUser()
                    {
                        Id = id,
                        Password = NetObjUtil.EncryptPassword(pw),
                        Domain = AccessConfiguration.Domain,
                        Name = name,
                        Phone = phone,
                        Email = email,
                        RegisteredDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    };
                    // Only the id is set on the detail record here.
                    NetDataPkg.SzUserDtl ud = new NetDataPkg.SzUserDtl()
                    {
                        Id = id,
                    };
                    us.Add(u);
                    uds.Add(ud);
                }
            }
        }
    }
}
