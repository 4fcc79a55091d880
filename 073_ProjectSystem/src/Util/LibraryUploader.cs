/*
 * Imports spreadsheet part catalogs into a MongoDB-backed parts library. One path walks category
 * folders of catalog exports and reads each sheet's header row to find known columns. It parses
 * unit-bearing text into numbers and sends LibraryInfo records in batches to the DATAPORTAL domain
 * through DBCommand. The other path reads a "Part" sheet, and for main parts a "Wire" sheet, then
 * builds records keyed by part and serial number and links housings to terminals, seals and
 * accessories looked up in the database. It then compares with stored records to split new parts
 * from revised ones, and parse failures are collected in exception maps instead of stopping the
 * import.
 */
using MongoDB.Bson;
using MongoDB.Driver;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using System.IO;
using DevExpress.XtraSplashScreen;
using CircuitDesignPresentor.Gui;
using CircuitDesignPackage.Data;
using Lemonade;
using CircuitDesignPresentor.Helper.Library;
using LocalizationPackage;
using Localization;
using CircuitDesignPresentor.Network;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using System.Text.RegularExpressions;

namespace ProjectSystem.Util
{
    /// <summary>
    /// An instance carries state between calls: the flush buffers, the attachment lookup maps,
    /// ExceptionMaps and the wire carry-over values in WirePartNo. Reusing one instance therefore
    /// carries WirePartNo values and ExceptionMaps entries from one file into the next.
    /// </summary>
    public class LibraryUploader
    {
        /// <summary>
        /// Sentinel returned by ExtractNumber when no number can be read, and stored by
        /// GetPartLibraryInfo as the cavity count of a housing whose count cell is not an integer.
        /// Callers compare against it and record the raw text as an exception; for cavities,
        /// validation rejects the part because the value is below zero.
        /// </summary>
        const int ERROR_NUMBER_CODE = -9999;

        // excel
        Application application;
        /// <summary>
        /// In the shown code these Excel interop handles are only set to null in the constructor;
        /// spreadsheets are read through NPOI's IWorkbook via the Workbook helper.
        /// </summary>
        Workbook workbook;
        Worksheet worksheet;
        Range range;

        // mongodb
        MongoCollection<BsonDocument> _libraryCollection;
        /// <summary>
        /// These collections are used by SaveBsonDocuments for direct batch inserts and are
        /// assigned in UploadExcelFileDataAndStoreDirectlyInDatabase, so that assignment must have
        /// run before SaveBsonDocuments reaches its flush threshold.
        /// </summary>
        MongoCollection<BsonDocument> _physicalCollection;
        MongoCollection<BsonDocument> _electricalCollection;
        MongoCollection<BsonDocument> _etcCollection;
        MongoCollection<BsonDocument> _relationCollection;
        MongoCollection<BsonDocument> _revisionCollection;

        /// <summary>
        /// Pending LibraryInfo records from the folder import. SaveLibraryInfos appends to it and
        /// flushes it at 1000 entries, the upload loop flushes whatever remains after each file,
        /// and each flush replaces it with a new list.
        /// </summary>
        List<LibraryInfo> _lis;

        /// ------------------
        /// for bulk insert.
        /// ------------------
        List<BsonDocument> _libraryDocuments;
        /// <summary>
        /// Per-collection document buffers filled in step by SaveBsonDocuments. The entry at the
        /// same position in each list describes the same part and shares its _id, and all six lists
        /// are inserted and replaced together once the library buffer reaches 100000.
        /// </summary>
        List<BsonDocument> _physicalDocuments;
        List<BsonDocument> _electricalDocuments;
        List<BsonDocument> _etcDocuments;
        List<BsonDocument> _relationDocuments;
        List<BsonDocument> _revisionDocuments;

        /// <summary>
        /// Existing Terminal, Seal and ETC library entries, reloaded from the database at the start
        /// of each GetMainpartdataFromFile call; SetAttachMap looks up the attachment cells of
        /// housing rows here to resolve ids and revisions.
        /// </summary>
        Dictionary<string, NetDataPkg.LibBaseData.LibraryBasis> TerminalMaps = new Dictionary<string, NetDataPkg.LibBaseData.LibraryBasis>();
        Dictionary<string, NetDataPkg.LibBaseData.LibraryBasis> SealMaps = new Dictionary<string, NetDataPkg.LibBaseData.LibraryBasis>();
        Dictionary<string, NetDataPkg.LibBaseData.LibraryBasis> EtcMaps = new Dictionary<string, NetDataPkg.LibBaseData.LibraryBasis>();

        /// <summary>
        /// Maps a Korean color name to its color code; the constructor fills it once through
        /// SetColorMap, and Getcolor turns each listed name into its Abbreviation.
        /// </summary>
        Dictionary<string, NetDataPkg.ColorCodeElement> ColorMap = new Dictionary<string, NetDataPkg.ColorCodeElement>();
        /// <summary>
        /// Unresolved attachments per housing. The outer key is the housing's SerialNo; the inner
        /// key is the attachment cell text, with the attachment kind (Terminal, WireSeal, BlankSeal
        /// or ETC) as its value. GetMainpartdataFromFile creates the outer entry before
        /// SetAttachMap indexes it.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> _exceptionMaps = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Exposed so a caller can read or replace the collected entries; nothing in this class
        /// clears them between imports.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> ExceptionMaps { get => _exceptionMaps; set => _exceptionMaps = value; }

        /// <summary>
        /// Last seen Material, CSA, AWG and Color cells of the Wire sheet, under keys "0" to "3".
        /// SetWireLibraryInfo overwrites a key only when its cell is present, so a row with a blank
        /// cell reuses the previous wire row's value when its part number is built.
        /// </summary>
        Dictionary<string, string> WirePartNo = new Dictionary<string, string>();

        /// <summary>
        /// Typed zero values written into the placeholder fields of the BSON documents built by
        /// SaveBsonDocuments.
        /// </summary>
        double doubleZero = 0;
        int intZero = 0;
        /// <summary>
        /// First column index scanned in a header row for known column names.
        /// </summary>
        int NPIStartIndex = 0;
        /// <summary>
        /// First data row of a folder-import sheet; row 0 is the header row that is read into
        /// columnIndexMap.
        /// </summary>
        int StartIndex = 1;

        /// <summary>
        /// Seeds the four WirePartNo keys with empty strings so SetWireLibraryInfo can read them
        /// before any wire row has set them, then fills ColorMap. ColorMap already exists here
        /// because field initializers run before the constructor body.
        /// </summary>
        public LibraryUploader()
        {
            WirePartNo.Add(0.ToString(), string.Empty);
            WirePartNo.Add(1.ToString(), string.Empty);
            WirePartNo.Add(2.ToString(), string.Empty);
            WirePartNo.Add(3.ToString(), string.Empty);
            SetColorMap();
            application = null;
            workbook = null;
            worksheet = null;
            range = null;
            _lis = new List<LibraryInfo>();

            _libraryDocuments = new List<BsonDocument>();
            _physicalDocuments = new List<BsonDocument>();
            _electricalDocuments = new List<BsonDocument>();
            _etcDocuments = new List<BsonDocument>();
            _relationDocuments = new List<BsonDocument>();
            _revisionDocuments = new List<BsonDocument>();
        }

        /// <summary>
        /// Imports every spreadsheet found under the four category folders straight into the
        /// DATAPORTAL library. The top-level key of fileMap becomes the record type and the
        /// subfolder name becomes the subtype. Each file's header row is mapped to column indices,
        /// and every data row with non-empty partno and serialno values becomes one LibraryInfo.
        /// Records go through SaveLibraryInfos in batches of 1000, with a final flush after each
        /// file.
        /// </summary>
        public void UploadExcelFileDataAndStoreDirectlyInDatabase()
        {
            // The database host and port are those of access.ini's [Database] section, the store the middleware uses.
            AccessConfigService.AccessInfo dbAccess = AccessConfigService.AccessConfiguration.GetAccessInfo(AccessConfigService.ServerDefines.Database);
            // Only host and port are placed here; GetDatabase adds credentials, and the name after
            // the slash is what MongoUrl later reports as the database name.
            string mongodbPath = "mongodb://" + dbAccess.IP + ":" + dbAccess.Port.ToString();
            string endPath1 = "/";
            string libraryPath = mongodbPath + endPath1 + "DATAPORTAL_library";
            string revisionPath = mongodbPath + endPath1 + "DATAPORTAL_revision";

            // Two handles on the same server: the library collections live in DATAPORTAL_library
            // and the revision collection in DATAPORTAL_revision.
            MongoDatabase _mongoDataBaseLibraryForUpload = GetDatabase(libraryPath);
            MongoDatabase _mongoDataBaseRevisionForUpload = GetDatabase(revisionPath);

            // Raw cell texts that failed to parse, deduplicated by using the text as both key and
            // value. Cost failures go to cableExceptionMap, numeric measurements to
            // housingExceptionMap, temperatures to lowHighExceptionMap, and colors, through
            // Getcolor, to colorExceptionMap.
            Dictionary<string, string> housingExceptionMap = new Dictionary<string, string>();
            Dictionary<string, string> cableExceptionMap = new Dictionary<string, string>();
            Dictionary<string, string> colorExceptionMap = new Dictionary<string, string>();
            Dictionary<string, string> lowHighExceptionMap = new Dictionary<string, string>();

            // Subtype name to file paths for each part type. The two cable folders share one map,
            // so subfolders with the same name in both merge into one subtype list.
            Dictionary<string, List<string>> housingFileMap = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> cableFileMap = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> etcFileMap = new Dictionary<string, List<string>>();

            SetFileMapInDirectory("커넥터", housingFileMap);
            SetFileMapInDirectory("케이블 조립품", cableFileMap);
            SetFileMapInDirectory("케이블, 전선", cableFileMap);
            SetFileMapInDirectory("케이블, 전선 - 관리", etcFileMap);

            // The outer key is written into each record as its type: Housing, Cable or ETC.
            Dictionary<string, Dictionary<string, List<string>>> fileMap = new Dictionary<string, Dictionary<string, List<string>>>();
            fileMap.Add("Housing", housingFileMap);
            fileMap.Add("Cable", cableFileMap);
            fileMap.Add("ETC", etcFileMap);

            // The collections are assigned here for SaveBsonDocuments; the SaveLibraryInfos path
            // used below writes through DBCommand instead.
            _libraryCollection = _mongoDataBaseLibraryForUpload.GetCollection<BsonDocument>("LibraryBasis");
            _physicalCollection = _mongoDataBaseLibraryForUpload.GetCollection<BsonDocument>("PhysicalData");
            _electricalCollection = _mongoDataBaseLibraryForUpload.GetCollection<BsonDocument>("ElectricalData");
            _etcCollection = _mongoDataBaseLibraryForUpload.GetCollection<BsonDocument>("ETCData");
            _relationCollection = _mongoDataBaseLibraryForUpload.GetCollection<BsonDocument>("RelationData");
            _revisionCollection = _mongoDataBaseRevisionForUpload.GetCollection<BsonDocument>("Revision");

            // Row values are declared once outside the loops and reset at the start of every row,
            // so a value never carries over from one row to the next.
            string extension = string.Empty;
            Dictionary<string, int> columnIndexMap = new Dictionary<string, int>();
            object cell = null;
            bool isObsolete = true;

            string id = string.Empty;
            string symbolId = string.Empty;
            string etc = string.Empty;
            string partno = string.Empty;
            string serialno = string.Empty;
            string manufacturer = string.Empty;
            string description = string.Empty;
            string color = string.Empty;
            string awg = string.Empty;

            int cavityno = 0;

            double cost = 0;
            double length = 0;
            double width = 0;
            double depth = 0;
            double diameter = 0;
            double lowtemperature = 0;
            double hightemperature = 0;
            double currentrating = 0;
            double ratedvoltage = 0;

            bool isSuccessConvert = false;

            foreach (string type in fileMap.Keys)
            {
                foreach (string subtype in fileMap[type].Keys)
                {
                    foreach (string filePath in fileMap[type][subtype])
                    {
                        // The stream is opened read-only and disposed once the sheet is processed;
                        // the batch flush after the using block runs with the file already closed.
                        using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                        {
                            // A fresh map per file with every index at -1, so columns found in one
                            // file's header never apply to another file.
                            columnIndexMap = GetColumnIndexMap();
                            extension = Path.GetExtension(filePath);

                            // create Workbook object from excel file
                            IWorkbook workbook = Workbook(file, extension);
                            // Extensions other than .xls and .xlsx yield null and the file is
                            // skipped; continue leaves the using block, so the stream is still
                            // disposed.
                            if (workbook == null) continue;

                            // get Worksheet from workbook
                            ISheet sheet = workbook.GetSheetAt(0);
                            // Only the first sheet of each file is read.
                            if (sheet == null) continue;

                            // The scan runs up to the row limit of an .xlsx sheet. GetRow returns
                            // null for rows that do not exist and those are skipped, so sheets
                            // with gaps are handled at the cost of visiting every index.
                            int maximumRow = 1048576;

                            // Row 0 is the header. Each cell whose text exactly matches a key of
                            // columnIndexMap records its column index; unknown headers are
                            // ignored, and a header that repeats keeps its rightmost column.
                            IRow firstRow = sheet.GetRow(0);
                            int cellCount = firstRow.Cells.Count;
                            for (int j = NPIStartIndex; j < cellCount; j++)
                            {
                                cell = firstRow.GetCell(j);
                                if (cell == null) continue;

                                string stringCell = cell.ToString();

                                if (columnIndexMap.ContainsKey(stringCell)) columnIndexMap[stringCell] = j;
                            }

                            for (int i = StartIndex; i < maximumRow; i++)
                            {
                                IRow row = sheet.GetRow(i);
                                if (row == null) continue;

                                // Every row gets a new GUID as its id, so each row yields its own
                                // record even when its part numbers repeat within or across files.
                                id = Guid.NewGuid().ToString();

                                // isObsolete defaults to true and becomes false only when the
                                // status column is present and reads "활성".
                                isObsolete = true;

                                symbolId = string.Empty;
                                etc = string.Empty;
                                partno = string.Empty;
                                serialno = string.Empty;
                                manufacturer = string.Empty;
                                description = string.Empty;
                                color = string.Empty;
                                awg = string.Empty;

                                cavityno = 0;

                                cost = 0;
                                length = 0;
                                width = 0;
                                depth = 0;
                                diameter = 0;
                                lowtemperature = 0;
                                hightemperature = 0;
                                currentrating = 0;
                                ratedvoltage = 0;

                                // Each block below reads a column only if its header was found; a
                                // missing cell leaves the value that was reset above.
                                if (ValidColumnIndex(columnIndexMap, "규격서"))
                                {
                                    cell = row.GetCell(columnIndexMap["규격서"]);
                                    if (cell != null) symbolId = cell.ToString();
                                }

                                if (ValidColumnIndex(columnIndexMap, "사진"))
                                {
                                    cell = row.GetCell(columnIndexMap["사진"]);
                                    if (cell != null) etc = cell.ToString();
                                }

                                if (ValidColumnIndex(columnIndexMap, "Digi-Key 부품 번호"))
                                {
                                    cell = row.GetCell(columnIndexMap["Digi-Key 부품 번호"]);
                                    if (cell != null) partno = cell.ToString();
                                }

                                if (ValidColumnIndex(columnIndexMap, "제조업체 부품 번호"))
                                {
                                    cell = row.GetCell(columnIndexMap["제조업체 부품 번호"]);
                                    if (cell != null) serialno = cell.ToString();
                                }

                                if (ValidColumnIndex(columnIndexMap, "제조업체"))
                                {
                                    cell = row.GetCell(columnIndexMap["제조업체"]);
                                    if (cell != null) manufacturer = cell.ToString();
                                }

                                if (ValidColumnIndex(columnIndexMap, "제품 요약"))
                                {
                                    cell = row.GetCell(columnIndexMap["제품 요약"]);
                                    if (cell != null) description = cell.ToString();
                                }

                                // double.TryParse sets cost to 0 when the text does not parse, and
                                // the text goes to cableExceptionMap whatever the part type.
                                if (ValidColumnIndex(columnIndexMap, "단가 (KRW)"))
                                {
                                    cell = row.GetCell(columnIndexMap["단가 (KRW)"]);
                                    if (cell != null)
                                    {
                                        isSuccessConvert = double.TryParse(cell.ToString(), out cost);
                                        if (!isSuccessConvert)
                                        {
                                            if (!cableExceptionMap.ContainsKey(cell.ToString())) cableExceptionMap.Add(cell.ToString(), cell.ToString());
                                        }
                                    }
                                }

                                if (ValidColumnIndex(columnIndexMap, "부품 현황"))
                                {
                                    cell = row.GetCell(columnIndexMap["부품 현황"]);
                                    if (cell != null)
                                    {
                                        if (cell.ToString() == "활성") isObsolete = false;
                                        else isObsolete = true;
                                    }
                                }

                                // Both current headers write currentrating, so when a sheet has
                                // both the later block wins. ExtractNumber runs in rating mode:
                                // "500mA" has no decimal, reduces to 500 and is scaled by 0.001 to
                                // 0.5, while "2.5A" matches the decimal pattern and stays 2.5.
                                if (ValidColumnIndex(columnIndexMap, "전류 정격(A)"))
                                {
                                    cell = row.GetCell(columnIndexMap["전류 정격(A)"]);
                                    if (cell != null)
                                    {
                                        currentrating = ExtractNumber(cell.ToString(), false, true);

                                        if (currentrating == ERROR_NUMBER_CODE)
                                        {
                                            if (!housingExceptionMap.ContainsKey(cell.ToString())) housingExceptionMap.Add(cell.ToString(), cell.ToString());
                                        }
                                    }
                                }

                                if (ValidColumnIndex(columnIndexMap, "전류"))
                                {
                                    cell = row.GetCell(columnIndexMap["전류"]);
                                    if (cell != null)
                                    {
                                        currentrating = ExtractNumber(cell.ToString(), false, true);

                                        if (currentrating == ERROR_NUMBER_CODE)
                                        {
                                            if (!housingExceptionMap.ContainsKey(cell.ToString())) housingExceptionMap.Add(cell.ToString(), cell.ToString());
                                        }
                                    }
                                }

                                // Three voltage headers write ratedvoltage in this order, so the
                                // last one present wins. No unit scaling applies: "250V" has its
                                // non-digits removed and becomes 250.
                                if (ValidColumnIndex(columnIndexMap, "전압 정격"))
                                {
                                    cell = row.GetCell(columnIndexMap["전압 정격"]);
                                    if (cell != null)
                                    {
                                        ratedvoltage = ExtractNumber(cell.ToString(), false, false);

                                        if (ratedvoltage == ERROR_NUMBER_CODE)
                                        {
                                            if (!housingExceptionMap.ContainsKey(cell.ToString())) housingExceptionMap.Add(cell.ToString(), cell.ToString());
                                        }
                                    }
                                }

                                if (ValidColumnIndex(columnIndexMap, "전압 - 정격"))
                                {
                                    cell = row.GetCell(columnIndexMap["전압 - 정격"]);
                                    if (cell != null)
                                    {
                                        ratedvoltage = ExtractNumber(cell.ToString(), false, false);

                                        if (ratedvoltage == ERROR_NUMBER_CODE)
                                        {
                                            if (!housingExceptionMap.ContainsKey(cell.ToString())) housingExceptionMap.Add(cell.ToString(), cell.ToString());
                                        }
                                    }
                                }

                                if (ValidColumnIndex(columnIndexMap, "전압"))
                                {
                                    cell = row.GetCell(columnIndexMap["전압"]);
                                    if (cell != null)
                                    {
                                        ratedvoltage = ExtractNumber(cell.ToString(), false, false);

                                        if (ratedvoltage == ERROR_NUMBER_CODE)
                                        {
                                            if (!housingExceptionMap.ContainsKey(cell.ToString())) housingExceptionMap.Add(cell.ToString(), cell.ToString());
                                        }
                                    }
                                }

                                // Lengths are read in length mode. "5m" has one 'm' and is scaled
                                // by 1000 to 5000, "30cm" is scaled by 10 to 300, and "100mm" has
                                // two 'm' matches and stays 100, so stored lengths end up in
                                // millimetres.
                                if (ValidColumnIndex(columnIndexMap, "길이"))
                                {
                                    cell = row.GetCell(columnIndexMap["길이"]);
                                    if (cell != null)
                                    {
                                        length = ExtractNumber(cell.ToString(), true, false);

                                        if (length == ERROR_NUMBER_CODE)
                                        {
                                            if (!housingExceptionMap.ContainsKey(cell.ToString())) housingExceptionMap.Add(cell.ToString(), cell.ToString());
                                        }
                                    }
                                }

                                // Text containing '~' is read as a low~high range once "°C" is
                                // removed: "-40°C ~ 85°C" becomes "-40 ~ 85", giving -40 and 85. A
                                // single value goes only to hightemperature through ExtractNumber,
                                // e.g. "125°C" gives 125, and lowtemperature stays 0.
                                if (ValidColumnIndex(columnIndexMap, "작동 온도"))
                                {
                                    cell = row.GetCell(columnIndexMap["작동 온도"]);
                                    if (cell != null)
                                    {
                                        string stringCell = cell.ToString();
                                        string ctrim = stringCell.Replace("°C", string.Empty);

                                        if (stringCell.Contains('~'))
                                        {
                                            string[] tempvalues = ctrim.Split(new char[] { '~' });

                                            if (tempvalues.ElementAtOrDefault(0) != null)
                                            {
                                                string value = tempvalues[0].Trim();
                                                isSuccessConvert = double.TryParse(value, out lowtemperature);

                                                // TryParse sets the bound to 0 on failure; the raw
                                                // cell is recorded once, even when both halves of
                                                // the range fail.
                                                if (!isSuccessConvert)
                                                {
                                                    if (!lowHighExceptionMap.ContainsKey(cell.ToString())) lowHighExceptionMap.Add(cell.ToString(), cell.ToString());
                                                }
                                            }

                                            if (tempvalues.ElementAtOrDefault(1) != null)
                                            {
                                                string value = tempvalues[1].Trim();
                                                isSuccessConvert = double.TryParse(value, out hightemperature);

                                                if (!isSuccessConvert)
                                                {
                                                    if (!lowHighExceptionMap.ContainsKey(cell.ToString())) lowHighExceptionMap.Add(cell.ToString(), cell.ToString());
                                                }
                                            }
                                        }
                                        else
                                        {
                                            hightemperature = ExtractNumber(ctrim, false, false);

                                            if (hightemperature == ERROR_NUMBER_CODE)
                                            {
                                                if (!lowHighExceptionMap.ContainsKey(cell.ToString())) lowHighExceptionMap.Add(cell.ToString(), cell.ToString());
                                            }
                                        }
                                    }
                                }

                                // Three color headers write the same variable, so when several are
                                // present "재킷 색상" overrides "하우징 색상", which overrides "색상".
                                if (ValidColumnIndex(columnIndexMap, "색상"))
                                {
                                    cell = row.GetCell(columnIndexMap["색상"]);
                                    if (cell != null)
                                    {
                                        color = Getcolor(cell, colorExceptionMap);
                                    }
                                }

                                if (ValidColumnIndex(columnIndexMap, "하우징 색상"))
                                {
                                    cell = row.GetCell(columnIndexMap["하우징 색상"]);
                                    if (cell != null)
                                    {
                                        color = Getcolor(cell, colorExceptionMap);
                                    }
                                }

                                if (ValidColumnIndex(columnIndexMap, "재킷 색상"))
                                {
                                    cell = row.GetCell(columnIndexMap["재킷 색상"]);
                                    if (cell != null)
                                    {
                                        color = Getcolor(cell, colorExceptionMap);
                                    }
                                }

                                // cavityno also comes from two headers, and the later one wins.
                                // int.TryParse sets it to 0 when the text is not a whole number,
                                // and no exception entry is recorded.
                                if (ValidColumnIndex(columnIndexMap, "접점 개수"))
                                {
                                    cell = row.GetCell(columnIndexMap["접점 개수"]);
                                    if (cell != null)
                                    {
                                        isSuccessConvert = int.TryParse(cell.ToString(), out cavityno);
                                    }
                                }

                                if (ValidColumnIndex(columnIndexMap, "핀 개수"))
                                {
                                    cell = row.GetCell(columnIndexMap["핀 개수"]);
                                    if (cell != null)
                                    {
                                        isSuccessConvert = int.TryParse(cell.ToString(), out cavityno);
                                    }
                                }

                                // Width, depth and diameter use the same length scaling as the
                                // length column.
                                if (ValidColumnIndex(columnIndexMap, "폭"))
                                {
                                    cell = row.GetCell(columnIndexMap["폭"]);
                                    if (cell != null)
                                    {
                                        width = ExtractNumber(cell.ToString(), true, false);

                                        if (width == ERROR_NUMBER_CODE)
                                        {
                                            if (!housingExceptionMap.ContainsKey(cell.ToString())) housingExceptionMap.Add(cell.ToString(), cell.ToString());
                                        }
                                    }
                                }

                                if (ValidColumnIndex(columnIndexMap, "깊이"))
                                {
                                    cell = row.GetCell(columnIndexMap["깊이"]);
                                    if (cell != null)
                                    {
                                        depth = ExtractNumber(cell.ToString(), true, false);

                                        if (depth == ERROR_NUMBER_CODE)
                                        {
                                            if (!housingExceptionMap.ContainsKey(cell.ToString())) housingExceptionMap.Add(cell.ToString(), cell.ToString());
                                        }
                                    }
                                }

                                // The gauge is kept as text, without parsing.
                                if (ValidColumnIndex(columnIndexMap, "전선 게이지"))
                                {
                                    cell = row.GetCell(columnIndexMap["전선 게이지"]);
                                    if (cell != null) awg = cell.ToString();
                                }

                                if (ValidColumnIndex(columnIndexMap, "재킷(절연) 지름"))
                                {
                                    cell = row.GetCell(columnIndexMap["재킷(절연) 지름"]);
                                    if (cell != null)
                                    {
                                        diameter = ExtractNumber(cell.ToString(), true, false);

                                        if (diameter == ERROR_NUMBER_CODE)
                                        {
                                            if (!housingExceptionMap.ContainsKey(cell.ToString())) housingExceptionMap.Add(cell.ToString(), cell.ToString());
                                        }
                                    }
                                }

                                /// 모든 데이터가 기입되는 경우 Unique 한 id 를 생성하기 위해서 껴넣었다.
                                if (string.IsNullOrEmpty(id)) continue;

                                // Rows missing either number are dropped, and everything parsed
                                // for them is discarded.
                                if (string.IsNullOrEmpty(partno)) continue;
                                if (string.IsNullOrEmpty(serialno)) continue;

                                // Values that could not be parsed are stored as 0, like missing columns.
                                if (currentrating == ERROR_NUMBER_CODE) currentrating = 0;
                                if (ratedvoltage == ERROR_NUMBER_CODE) ratedvoltage = 0;
                                if (length == ERROR_NUMBER_CODE) length = 0;
                                if (width == ERROR_NUMBER_CODE) width = 0;
                                if (depth == ERROR_NUMBER_CODE) depth = 0;
                                if (diameter == ERROR_NUMBER_CODE) diameter = 0;
                                if (hightemperature == ERROR_NUMBER_CODE) hightemperature = 0;

                                // SaveLibraryInfos may flush the buffer in the middle of a file
                                // once 1000 records have accumulated.
                                SaveLibraryInfos(type, subtype, isObsolete, id, symbolId, etc, partno, serialno, manufacturer, description, color, awg,
                                                    cavityno, cost, length, width, depth, diameter, lowtemperature, hightemperature, currentrating, ratedvoltage);
                            }
                        }

                        // Flushes the rest of this file, so each file's records reach the database
                        // before the next file is opened; the flattening is the same as in
                        // SaveLibraryInfos.
                        if (_lis.Count != 0)
                        {
                            // Records are flattened per data kind. Each record's cavity and pin
                            // lists are concatenated, and null parts are skipped.
                            var LibraryBasis = new List<NetDataPkg.LibBaseData.LibraryBasis>();
                            var ETCData = new List<NetDataPkg.LibBaseData.ETCData>();
                            var PhysicalData = new List<NetDataPkg.LibBaseData.PhysicalData>();
                            var ElectricalData = new List<NetDataPkg.LibBaseData.ElectricalData>();
                            var RelationData = new List<NetDataPkg.LibBaseData.RelationData>();
                            var PinData = new List<NetDataPkg.LibBaseData.PinData>();
                            var CavityData = new List<NetDataPkg.LibBaseData.CavityData>();

                            foreach (var li in _lis)
                            {
                                if (li.LibBase != null) LibraryBasis.Add(li.LibBase);
                                if (li.PhysicalData != null) PhysicalData.Add(li.PhysicalData);
                                if (li.ElectricalData != null) ElectricalData.Add(li.ElectricalData);
                                if (li.EtcData != null) ETCData.Add(li.EtcData);
                                if (li.RelationData != null) RelationData.Add(li.RelationData);
                                if (li.CavityDatas != null) CavityData.AddRange(li.CavityDatas);
                                if (li.PinDatas != null) PinData.AddRange(li.PinDatas);
                            }

                            // All flattened lists go to the "DATAPORTAL" domain in one call, after
                            // which the buffer is replaced.
                            DBCommand.UpdateBaseDatasDesignatedDomain(LibraryBasis, ETCData, PhysicalData, ElectricalData, RelationData, CavityData, PinData, "DATAPORTAL");

                            _lis = new List<LibraryInfo>();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one LibraryInfo from a parsed row and buffers it. LibBase, PhysicalData,
        /// ElectricalData and EtcData are dereferenced right after construction, so the LibraryInfo
        /// constructor must create them. Every record starts at revision "1".
        /// </summary>
        private void SaveLibraryInfos(string type, string subtype, bool obsolete, string id, string symbolId, string etc, string partno, string serialno, string manufacturer, string description, string color, string awg,
                                int cavityno, double cost, double length, double width, double depth, double diameter, double lowtemperature, double hightemperature, double currentrating, double ratedvoltage)
        {
            LibraryInfo li = new LibraryInfo();
            li.SetId(id);
            li.SetType(type);

            li.LibBase.Obsolete = obsolete;
            li.LibBase.SymbolId = symbolId;
            li.LibBase.PARTNo = partno;
            li.LibBase.SerialNo = serialno;
            li.LibBase.Manufacturer = manufacturer;
            li.LibBase.Description = description;
            li.LibBase.Cost = cost;
            li.LibBase.SubType = subtype;
            li.LibBase.ETC = etc;
            li.LibBase.Rev = "1";

            li.PhysicalData.Width = width;
            li.PhysicalData.Depth = depth;
            li.PhysicalData.AWG = awg;
            li.PhysicalData.Diameter = diameter;
            li.PhysicalData.AllowableLowTemp = lowtemperature;
            li.PhysicalData.AllowableHighTemp = hightemperature;
            li.PhysicalData.StandardLength = length;

            li.ElectricalData.CurrentRating = currentrating;
            li.ElectricalData.RatedVoltage = ratedvoltage;

            li.EtcData.Color = color;
            li.EtcData.CavityNum = cavityno;

            _lis.Add(li);

            // At 1000 buffered records the batch is sent the same way as the per-file flush and
            // the list is replaced; smaller remainders wait for the upload loop.
            if (_lis.Count >= 1000)
            {
                var LibraryBasis = new List<NetDataPkg.LibBaseData.LibraryBasis>();
                var ETCData = new List<NetDataPkg.LibBaseData.ETCData>();
                var PhysicalData = new List<NetDataPkg.LibBaseData.PhysicalData>();
                var ElectricalData = new List<NetDataPkg.LibBaseData.ElectricalData>();
                var RelationData = new List<NetDataPkg.LibBaseData.RelationData>();
                var PinData = new List<NetDataPkg.LibBaseData.PinData>();
                var CavityData = new List<NetDataPkg.LibBaseData.CavityData>();

                foreach (var li1 in _lis)
                {
                    if (li1.LibBase != null) LibraryBasis.Add(li1.LibBase);
                    if (li1.PhysicalData != null) PhysicalData.Add(li1.PhysicalData);
                    if (li1.ElectricalData != null) ElectricalData.Add(li1.ElectricalData);
                    if (li1.EtcData != null) ETCData.Add(li1.EtcData);
                    if (li1.RelationData != null) RelationData.Add(li1.RelationData);
                    if (li1.CavityDatas != null) CavityData.AddRange(li1.CavityDatas);
                    if (li1.PinDatas != null) PinData.AddRange(li1.PinDatas);
                }

                DBCommand.UpdateBaseDatasDesignatedDomain(LibraryBasis, ETCData, PhysicalData, ElectricalData, RelationData, CavityData, PinData, "DATAPORTAL");

                _lis = new List<LibraryInfo>();
            }
        }

        /// <summary>
        /// Writes a row directly as six BSON documents, one per collection, all sharing the same
        /// _id so a part's entries can be matched across collections. Fields not read from the
        /// sheet are filled with empty strings, zeros or empty arrays. The buffers are inserted
        /// with InsertBatch once 100000 library documents have accumulated; smaller remainders stay
        /// buffered until a later call reaches the threshold.
        /// </summary>
        private void SaveBsonDocuments(string type, string subtype, bool obsolete, string id, string symbolId, string etc, string partno, string serialno, string manufacturer, string description, string color, string awg,
                                        int cavityno, double cost, double length, double width, double depth, double diameter, double lowtemperature, double hightemperature, double currentrating, double ratedvoltage)
        {
            _libraryDocuments.Add(new BsonDocument {
                { "_id", id },
                { "Obsolete", obsolete },
                { "Location", "" },
                { "SymbolId", symbolId },
                { "PARTCode", "" },
                { "PARTName", "" },
                { "PARTNo", partno },
                { "SerialName", "" },
                { "SerialNo", serialno },
                { "Manufacturer", manufacturer },
                { "CustomerNo", "" },
                { "Customer", "" },
                { "Description", description },
                { "Cost", cost },
                { "Type", type },
                { "SubType", subtype },
                { "Rev", "1" },
                { "Alias", "" },
                { "ETC", etc }
            });

            _physicalDocuments.Add(new BsonDocument {
                { "_id", id },
                { "Type", type },
                { "Size", doubleZero },
                { "Weight", doubleZero },
                { "InsertionForce", doubleZero },
                { "InsertionSound", doubleZero },
                { "LowTempRange", doubleZero },
                { "HighTempRange", doubleZero },
                { "LowHumidityRange", doubleZero },
                { "HighHumidityRange", doubleZero },
                { "WaterProofCapability", doubleZero },
                { "Thickness", doubleZero },
                { "Width", width },
                { "Height", doubleZero },
                { "Depth", depth },
                { "Strip", doubleZero },
                { "SQ_L", doubleZero },
                { "SQ_H", doubleZero },
                { "AWG", awg },
                { "CSA", doubleZero },
                { "SQ", doubleZero },
                { "JCSA", doubleZero },
                { "OutsideDiameter", doubleZero },
                { "SpecificWeight", doubleZero },
                { "Diameter", diameter },
                { "MaxDiameter", doubleZero },
                { "InsulatedThickness", doubleZero },
                { "AllowableLowTemp", lowtemperature },
                { "AllowableHighTemp", hightemperature },
                { "StandardLength", length },
                { "MinOutSideDiameter", doubleZero },
                { "MaxOutSideDiameter", doubleZero },
                { "MinCSA", doubleZero },
                { "MaxCSA", doubleZero },
                { "Unit", "" }
            });

            _electricalDocuments.Add(new BsonDocument {
                { "_id", id },
                { "Type", type },
                { "CurrentRating", currentrating },
                { "ContactResisTance", doubleZero },
                { "InsulationResistance", doubleZero },
                { "DieletricStriength", doubleZero },
                { "RatedVoltage", ratedvoltage },
                { "VoltageDrop", doubleZero },
                { "ConductorResistance", doubleZero },
                { "AllowableCurrent", doubleZero },
                { "Watt", "" }
            });

            _etcDocuments.Add(new BsonDocument
            {
                { "_id", id },
                { "Type", type },
                { "Color", color },
                { "WaterProof",false  },
                { "SealType", "" },
                { "PinNum", intZero},
                { "WireNum", ""  },
                { "Plate", "" },
                { "Material", "" },
                { "MaterialCode", "" },
                { "Abbreviation", "" },
                { "SubWireNumber", "" },
                { "ConnectionType", "" },
                { "CavityNum", cavityno },
                { "CoreNumber", intZero },
                { "ParentId", "" }
            });

            _relationDocuments.Add(new BsonDocument
            {
                { "_id", id },
                { "ChildId", new BsonArray (new List<string>())},
                { "PinIds", new BsonArray (new List<string>())},
                { "CavityIds", new BsonArray (new List<string>())},
                { "WireIds", new BsonArray (new List<string>())},
                { "PlugJackId", "" }
            });

            // In the revision entry, Table is the Connector table value whatever the type,
            // LastNumber starts at 0 with an empty history, and CreationTime is the local clock
            // formatted as text.
            _revisionDocuments.Add(new BsonDocument
            {
                { "_id", id },
                { "Table", (int)NetDataPkg.Tables.Connector},
                { "LastNumber", intZero },
                { "Histories", new BsonArray(new List<NetDataPkg.History>()) },
                { "Deleted", false },
                { "Type", type },
                { "SubType", subtype },
                { "CreationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }
            });

            // Checking only the library buffer is enough because every call adds exactly one
            // document to each of the six lists.
            if (_libraryDocuments.Count >= 100000)
            {
                if (_libraryDocuments.Count != 0) _libraryCollection.InsertBatch(_libraryDocuments);
                if (_physicalDocuments.Count != 0) _physicalCollection.InsertBatch(_physicalDocuments);
                if (_electricalDocuments.Count != 0) _electricalCollection.InsertBatch(_electricalDocuments);
                if (_etcDocuments.Count != 0) _etcCollection.InsertBatch(_etcDocuments);
                if (_relationDocuments.Count != 0) _relationCollection.InsertBatch(_relationDocuments);
                if (_revisionDocuments.Count != 0) _revisionCollection.InsertBatch(_revisionDocuments);

                _libraryDocuments = new List<BsonDocument>();
                _physicalDocuments = new List<BsonDocument>();
                _electricalDocuments = new List<BsonDocument>();
                _etcDocuments = new List<BsonDocument>();
                _relationDocuments = new List<BsonDocument>();
                _revisionDocuments = new List<BsonDocument>();
            }
        }

        /// <summary>
        /// Registers each accepted Korean color name with its English name, abbreviation and ARGB
        /// value. Several spellings share one code; for example "파란색" and "청색" both map to Blue,
        /// "L". Dictionary.Add throws on a repeated key, so each name may appear only once and the
        /// method may run only once per instance.
        /// </summary>
        private void SetColorMap()
        {
            ColorMap.Add("검은색", new NetDataPkg.ColorCodeElement() { Name = "Black", Abbreviation = "B", Argb = -16777216 });
            ColorMap.Add("흰색", new NetDataPkg.ColorCodeElement() { Name = "White", Abbreviation = "W", Argb = -1 });
            ColorMap.Add("파란색", new NetDataPkg.ColorCodeElement() { Name = "Blue", Abbreviation = "L", Argb = -16776961 });
            ColorMap.Add("청색", new NetDataPkg.ColorCodeElement() { Name = "Blue", Abbreviation = "L", Argb = -16776961 });
            ColorMap.Add("보라색", new NetDataPkg.ColorCodeElement() { Name = "Violet", Abbreviation = "V", Argb = -1146130 });
            ColorMap.Add("갈색", new NetDataPkg.ColorCodeElement() { Name = "Brown", Abbreviation = "Br", Argb = -7650029 });
            ColorMap.Add("회색", new NetDataPkg.ColorCodeElement() { Name = "Gray", Abbreviation = "Gr", Argb = -8355712 });
            ColorMap.Add("빨간색", new NetDataPkg.ColorCodeElement() { Name = "Red", Abbreviation = "R", Argb = -65536 });
            ColorMap.Add("적색", new NetDataPkg.ColorCodeElement() { Name = "Red", Abbreviation = "R", Argb = -65536 });
            ColorMap.Add("노란색", new NetDataPkg.ColorCodeElement() { Name = "Yellow", Abbreviation = "Y", Argb = -256 });
            ColorMap.Add("베이지색", new NetDataPkg.ColorCodeElement() { Name = "Beige", Abbreviation = "Be", Argb = 0 });
            ColorMap.Add("녹색", new NetDataPkg.ColorCodeElement() { Name = "Green", Abbreviation = "G", Argb = -8586240 });
            ColorMap.Add("녹색(짙은 녹색)", new NetDataPkg.ColorCodeElement() { Name = "Green", Abbreviation = "G", Argb = -8586240 });
            ColorMap.Add("주황색", new NetDataPkg.ColorCodeElement() { Name = "Orange", Abbreviation = "O", Argb = -29696 });
            ColorMap.Add("분홍색", new NetDataPkg.ColorCodeElement() { Name = "Pink", Abbreviation = "P", Argb = -60269 });
            ColorMap.Add("자주색", new NetDataPkg.ColorCodeElement() { Name = "Purple", Abbreviation = "Pp", Argb = -8388480 });
            ColorMap.Add("은", new NetDataPkg.ColorCodeElement() { Name = "Silver", Abbreviation = "Si", Argb = -4144960 });
            ColorMap.Add("은색(비절연)", new NetDataPkg.ColorCodeElement() { Name = "Silver", Abbreviation = "Si", Argb = -4144960 });
            ColorMap.Add("은색", new NetDataPkg.ColorCodeElement() { Name = "Silver", Abbreviation = "Si", Argb = -4144960 });
            ColorMap.Add("금", new NetDataPkg.ColorCodeElement() { Name = "Gold", Abbreviation = "Go", Argb = -10496 });
            ColorMap.Add("아쿠아색", new NetDataPkg.ColorCodeElement() { Name = "Aqua", Abbreviation = "Aq", Argb = -16711681 });
            ColorMap.Add("올리브색", new NetDataPkg.ColorCodeElement() { Name = "Olive", Abbreviation = "Ol", Argb = -8355840 });
            ColorMap.Add("아이보리색", new NetDataPkg.ColorCodeElement() { Name = "Ivory", Abbreviation = "Iv", Argb = -16 });
            ColorMap.Add("투명", new NetDataPkg.ColorCodeElement() { Name = "Transparent", Abbreviation = "Tr", Argb = 0 });
            ColorMap.Add("내추럴색", new NetDataPkg.ColorCodeElement() { Name = "Natural", Abbreviation = "Na", Argb = 0 });
            ColorMap.Add("오프화이트색", new NetDataPkg.ColorCodeElement() { Name = "Off White", Abbreviation = "Ow", Argb = 0 });
            ColorMap.Add("내추럴 검은색", new NetDataPkg.ColorCodeElement() { Name = "Natural Black", Abbreviation = "Nb", Argb = 0 });
            ColorMap.Add("크림색", new NetDataPkg.ColorCodeElement() { Name = "Cream", Abbreviation = "Cr", Argb = 0 });
            ColorMap.Add("로즈색", new NetDataPkg.ColorCodeElement() { Name = "Rose", Abbreviation = "Ro", Argb = 0 });
            ColorMap.Add("석판색", new NetDataPkg.ColorCodeElement() { Name = "Slate", Abbreviation = "Sl", Argb = 0 });
        }

        /// <summary>
        /// Turns a color cell into a string of abbreviations. ExtractColor splits the text on ','
        /// and "또는", and if every part is a known name the abbreviations are concatenated, so "검은색,
        /// 흰색" gives "BW". If any part is unknown, the whole raw text is returned instead and
        /// recorded once in colorException. A blank cell yields no parts and returns an empty
        /// string.
        /// </summary>
        private string Getcolor(object obj, Dictionary<string, string> colorException)
        {
            string Str = string.Empty;

            List<string> colors = ExtractColor(obj.ToString());

            bool isOk = true;
            foreach (string str in colors)
            {
                if (!ColorMap.ContainsKey(str))
                {
                    isOk = false;
                }
                // Stops at the first unknown name, before the indexer below would throw
                // KeyNotFoundException.
                if (!isOk) break;

                Str += ColorMap[str].Abbreviation;
            }

            if (!isOk)
            {
                Str = obj.ToString();

                if (!colorException.ContainsKey(obj.ToString())) colorException.Add(obj.ToString(), obj.ToString());
            }

            return Str;
        }

        /// <summary>
        /// True only when the column name is known and its header was found; -1 is the not-found
        /// marker set by GetColumnIndexMap.
        /// </summary>
        private bool ValidColumnIndex(Dictionary<string, int> columnIndex, string column)
        {
            if (!columnIndex.ContainsKey(column))
                return false;

            if (columnIndex[column] == -1)
                return false;

            return true;
        }

        /// <summary>
        /// Collects import files for one category folder under a fixed root. Each immediate
        /// subfolder becomes a subtype key, created even when it holds no files, and only files
        /// inside that subfolder's child directory named "Temp" are listed. A missing category
        /// folder, or one with no subfolders, leaves fileMap unchanged.
        /// </summary>
        private void SetFileMapInDirectory(string folderName, Dictionary<string, List<string>> fileMap)
        {
            string directoryRoot = @"D:\Data\자료모음\DiGiKey\DiGiKey\" + folderName;

            DirectoryInfo info = new DirectoryInfo(directoryRoot);
            if (!info.Exists) return;

            DirectoryInfo[] directories = info.GetDirectories();

            // 디렉토리가 존재하지 않으면 종료.
            if (directories.Count() == 0) return;

            string temp = @"Temp";

            foreach (DirectoryInfo directory in directories)
            {
                if (!fileMap.ContainsKey(directory.Name)) fileMap.Add(directory.Name, new List<string>());

                DirectoryInfo[] directoriesInDirectories = directory.GetDirectories(temp);
                foreach (DirectoryInfo dir in directoriesInDirectories)
                {
                    var files = dir.GetFiles();

                    foreach (FileInfo file in files)
                    {
                        // The path is rebuilt as root, subtype folder, "Temp" folder and file
                        // name.
                        string s = directoryRoot + @"\" + dir.Parent.Name + @"\" + dir.Name + @"\" + file.Name;
                        fileMap[directory.Name].Add(s);
                    }
                }
            }
        }

        /// <summary>
        /// ExtractNumber calls this when the text contains quotes or '~'. It splits on quotes,
        /// comma and tilde and returns the first piece containing 'm', which covers "mm" and "cm",
        /// or otherwise the second piece. For example, 0.5" (12.7mm) splits at the quote, and "
        /// (12.7mm)" is returned.
        /// </summary>
        private string SplitValue(string value, char[] splitStr)
        {
            string[] values = value.Split(splitStr);

            foreach (string splited in values)
            {
                if (splited.Contains("m") || splited.Contains("mm") || splited.Contains("cm")) return splited;
            }

            return values[1];
        }

        /// <summary>
        /// Returns the factor that converts the text's unit to millimetres by counting substrings.
        /// One "cm" gives 10; otherwise exactly one 'm' gives 1000; anything else, including "mm"
        /// with its two matches or no unit at all, gives 1.
        /// </summary>
        private double MultipleByLengthUnit(string value)
        {
            double ratio = 1;

            var cm = Regex.Matches(value, "cm");

            if (cm.Count == 0)
            {
                var m = Regex.Matches(value, "m");

                int matchCount = m.Count;
                if (matchCount == 1)
                {
                    // 나머지에서 m이 존재하면 m으로 반영
                    ratio = 1000;
                }
            }
            else if (cm.Count == 1)
            {
                ratio = 10;
            }

            return ratio;
        }

        /// <summary>
        /// Exactly one 'm' anywhere in the text marks a milli unit and gives 0.001; any other count
        /// gives 1. So "500mA" is scaled and "2A" is not.
        /// </summary>
        private double MultipleByRatingUnit(string value)
        {
            double ratio = 1;

            var m = Regex.Matches(value, "m");

            int matchCount = m.Count;
            if (matchCount == 1)
            {
                // 나머지에서 m이 존재하면 A로 반영
                ratio = 0.001;
            }

            return ratio;
        }

        /// <summary>
        /// , 또는 로 구분한 경우 색상 2개 처리 <- 작동 안될 수 있음
        /// </summary>
        /// <returns></returns>
        private List<string> ExtractColor(string value)
        {
            // Splits on the literal separators and drops pieces that are empty after trimming, so
            // "흰색,," yields one name and blank input yields an empty list.
            List<string> lis = new List<string>();
            // 리스트로 빼오기 전에 미리 기(,)으로 처리하므로 색상 두개를 넣으면 공백으로 떨어짐
            string[] array = new string[] { @",", @"또는" };

            string[] Values = value.Split(array, StringSplitOptions.None);

            foreach (string v in Values)
            {
                string trimedV = v.Trim();
                if (string.IsNullOrEmpty(trimedV))
                {
                    continue;
                }

                lis.Add(trimedV);
            }

            return lis;
        }

        /// <summary>
        /// 단위가 표현된 하우징과 접속단자의 값을 추출하는 부분
        /// </summary>
        /// <param name="value"></param>
        /// <param name="isLengthUnit"></param>
        /// <returns></returns>
        private double ExtractNumber(string value, bool isLengthUnit, bool isRatingUnit)
        {
            char doubleQuotationMark = '"';
            char singleQuotationMark = '\'';
            char comma = ',';
            char tilde = '~';
            char[] splitStr = new[] {
                                doubleQuotationMark,
                                singleQuotationMark,
                                comma,
                                tilde
                            };

            // The unit factor is taken from the whole original text before any splitting, and only
            // one mode applies: length mode wins if both flags are set. For 0.5" (12.7mm) the two
            // 'm' matches give 1, and the value read is 12.7.
            double unit = 1;

            if (isLengthUnit) unit = MultipleByLengthUnit(value);
            else if (isRatingUnit) unit = MultipleByRatingUnit(value);

            // Only quotes or '~' trigger SplitValue; a comma alone does not, so a text like "1,5A"
            // reaches the regex whole.
            string str = value;
            if (value.Contains(doubleQuotationMark) || value.Contains(singleQuotationMark) || value.Contains(tilde)) str = SplitValue(value, splitStr);

            string resultNumber = string.Empty;

            Regex rx;

            // A number with a '.' or ',' separator is taken as matched. Otherwise every non-digit
            // character is removed and the rest parsed as an int, so "24V" gives 24 and "AC 12"
            // gives 12. Text without digits, or with more digits than an int can hold, leaves
            // resultNumber empty.
            rx = new Regex(@"[0-9]+(\.|\,)[0-9]+");

            Match m = rx.Match(str);

            if (string.IsNullOrEmpty(m.Value))
            {
                int intNumber = 0;

                string s = Regex.Replace(str, @"\D", "");
                bool isSuccessConvert = int.TryParse(s, out intNumber);

                if (isSuccessConvert) resultNumber = intNumber.ToString();
            }
            else
            {
                resultNumber = m.Value;
            }

            // An empty or unparseable result returns ERROR_NUMBER_CODE without scaling; otherwise
            // the number is multiplied by the unit factor, e.g. 5 × 1000 for "5m".
            double converted = 0;
            if (double.TryParse(resultNumber, out converted))
            {
                converted *= unit;
                return converted;
            }
            else
            {
                return ERROR_NUMBER_CODE;
            }
        }

        /// <summary>
        /// Opens a database through the legacy MongoServer API. MongoUrl parses the unmodified path
        /// only to get the database name. When a password is configured, a fixed user and that
        /// password are inserted after the scheme; otherwise the connection carries no credentials.
        /// </summary>
        public MongoDatabase GetDatabase(string mongoPath)
        {
            MongoUrl mongoUrl = new MongoUrl(mongoPath);
            string password = AccessConfigService.AccessConfiguration.GetDbPasswordInDataServerFTP();

            string connectionStringWithPassword = mongoPath;
            if (!string.IsNullOrEmpty(password)) connectionStringWithPassword = connectionStringWithPassword.Replace("mongodb://", "mongodb://libuser:" + password + "@");

            MongoClient client = new MongoClient(connectionStringWithPassword);
            MongoServer server = client.GetServer();
            MongoDatabase data = server.GetDatabase(mongoUrl.DatabaseName);

            return data;
        }

        /// <summary>
        /// Reads the Terminal, Seal and ETC rows of the "Part" sheet and sorts them against the
        /// stored library. It returns parts whose serial number is not stored yet and appends
        /// changed existing parts, with a raised revision, to uptLis. It returns null when the file
        /// cannot be read as a workbook, when there is no "Part" sheet, or when the existence
        /// lookup returns null.
        /// </summary>
        public List<LibraryInfo> GetSupplementdataFromFile(string fileName, string filePath, string fileExtension, List<LibraryInfo> uptLis)
        {
            // Keyed by "PARTNo/SerialNo", so rows repeating that pair update one record; Terminal
            // rows are processed before Seal and ETC rows whatever their order in the sheet.
            Dictionary<string, LibraryInfo> liMap = new Dictionary<string, LibraryInfo>();

            using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                IWorkbook workbook = Workbook(file, fileExtension);
                if (workbook == null) return null;

                ISheet sheet = workbook.GetSheet("Part");
                if (sheet == null) return null;

                int maximumRow = 1048576;
                List<IRow> terminalRows = new List<IRow>();
                List<IRow> sealRows = new List<IRow>();
                List<IRow> etcRows = new List<IRow>();
                // The first pass only classifies rows. The header row and rows lacking the serial,
                // part number or type cells are skipped, and types other than the three handled
                // here are ignored.
                for (int i = 0; i < maximumRow; i++)
                {
                    IRow partRow = sheet.GetRow(i);
                    if (partRow == null) continue;

                    if (partRow.GetCell(0) == null) continue;
                    if (partRow.GetCell(0).ToString() == @"파트 넘버") continue;
                    if (partRow.GetCell(1) == null) continue;
                    if (partRow.GetCell(6) == null) continue;

                    string type = partRow.GetCell(6).ToString();

                    if (type == @"Terminal") terminalRows.Add(partRow);
                    else if (type == @"Seal") sealRows.Add(partRow);
                    else if (type == @"ETC") etcRows.Add(partRow);
                }

                foreach (IRow row in terminalRows)
                {
                    string type = row.GetCell(6).ToString();
                    // typeMap is passed as null. GetPartLibraryInfo dereferences it only for
                    // Housing rows, which never reach this loop. A repeated key returns the
                    // existing record, so detail columns are applied again over it.
                    LibraryInfo li = GetPartLibraryInfo(row, type, liMap, null);
                    if (li == null) continue;

                    SetTerminalDetailData(row, li);
                }

                foreach (IRow row in sealRows)
                {
                    string type = row.GetCell(6).ToString();
                    string subType = row.GetCell(7) != null ? row.GetCell(7).ToString() : string.Empty;

                    // Seals without a subtype are skipped here and would be rejected by validation
                    // anyway. A missing cell 7 counts as an empty subtype.
                    if (string.IsNullOrEmpty(subType)) continue;

                    LibraryInfo li = GetPartLibraryInfo(row, type, liMap, null);
                    if (li == null) continue;

                    SetSealDetailData(row, li);
                }

                // ETC rows have no detail columns; GetPartLibraryInfo puts them into liMap, and
                // that is all they need.
                foreach (IRow row in etcRows)
                {
                    string type = row.GetCell(6).ToString();
                    LibraryInfo li = GetPartLibraryInfo(row, type, liMap, null);
                }
            }

            List<LibraryInfo> lis = new List<LibraryInfo>();

            // All serial numbers go to one DBCommand lookup whose result is keyed by SerialNo,
            // while liMap is keyed by part number and serial together.
            var map = new Dictionary<string, List<string>>();
            map.Add(@"Number", new List<string>());
            foreach (var v in liMap.Values)
            {
                LibraryInfo liValue = v;
                if (liValue == null) continue;

                map[@"Number"].Add(liValue.LibBase.SerialNo);
            }

            Dictionary<string, LibraryInfo> existed = DBCommand.GetExistLibraryInfo(map, 200);
            if (existed == null) return null;

            int rev = 0;
            foreach (var v in liMap.Values)
            {
                LibraryInfo libraryInfo = v;
                String libraryKey = libraryInfo.LibBase.SerialNo;

                if (existed.ContainsKey(libraryKey))
                {
                    LibraryInfo existedInfo = existed[libraryKey];

                    // An existing part is left out of both results when the stored one is
                    // obsolete, has a different cavity count, or is equal to the new data.
                    if (existedInfo.LibBase.Obsolete) continue;
                    if (existedInfo.EtcData.CavityNum != libraryInfo.EtcData.CavityNum) continue;

                    // The stored id is adopted before Equal runs, so the comparison sees the same
                    // id on both sides.
                    libraryInfo.SetId(existedInfo.LibBase.Id);

                    // if is Equal data will not modified
                    if (existedInfo.Equal(libraryInfo)) continue;

                    // The revision is raised by one, so a stored Rev of "3" becomes "4"; a
                    // non-numeric stored Rev drops the part.
                    bool isSuccessConvert = int.TryParse(existedInfo.LibBase.Rev, out rev);
                    if (!isSuccessConvert) continue;

                    libraryInfo.LibBase.Rev = (rev + 1).ToString();
                    uptLis.Add(libraryInfo);
                }
                else
                {
                    lis.Add(libraryInfo);
                }
            }

            return lis;
        }

        /// <summary>
        /// Main import for a library workbook. It loads the Terminal, Seal and ETC maps used to
        /// resolve attachments, reads Housing and other main rows from "Part" and wire rows from
        /// "Wire", and links cavities to their attachments. It then splits the parts into new ones,
        /// which are returned, and changed existing ones, which are appended to uptLis. A wait form
        /// shows progress. It returns null when the workbook cannot be read, when the network is
        /// flagged as delayed or disconnected, or when the existence lookup returns null.
        /// </summary>
        public List<LibraryInfo> GetMainpartdataFromFile(string fileName, string filePath, string fileExtension, List<LibraryInfo> uptLis)
        {
            MenuLocalizer localize = LocalizerUtil.GetMenuLocalizer();

            Pair<bool, int> typeMap = new Pair<bool, int>();

            Dictionary<string, LibraryInfo> liMap = new Dictionary<string, LibraryInfo>();
            List<Pair<string, int>> subparts = new List<Pair<string, int>>();
            Dictionary<string, List<Pair<string, int>>> CavityAttachMap = new Dictionary<string, List<Pair<string, int>>>()
            {
                {"Terminal", new List<Pair<string, int>>()},
                {"WireSeal", new List<Pair<string, int>>()},
                {"BlankSeal", new List<Pair<string, int>>()}
            };

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormCaption(localize.GetCaption(MenuStrings.tlsBtnLibraryUploadPrevChk));
            SplashScreenManager.Default.SetWaitFormDescription(localize.GetCaption(MenuStrings.Creating_table_of_library));

            // The maps are reloaded on every call, so attachments resolve against the current
            // database contents.
            TerminalMaps = DBCommand.GetLibraryBasisThatHavePartNumberKeyByType("Terminal");
            SealMaps = DBCommand.GetLibraryBasisThatHavePartNumberKeyByType("Seal");
            EtcMaps = DBCommand.GetLibraryBasisThatHavePartNumberKeyByType("ETC");

            if (SplashScreenManager.Default != null)
            {
                SplashScreenManager.Default.SetWaitFormCaption(localize.GetCaption(MenuStrings.tlsBtnLibraryUpload));
                SplashScreenManager.Default.SetWaitFormDescription(fileName);
            }

            using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                IWorkbook workbook = Workbook(file, fileExtension);
                if (workbook == null) return null;

                ISheet sheet = workbook.GetSheet("Part");
                ISheet wireSheet = workbook.GetSheet("Wire");

                int maximumRow = 1048576;

                List<IRow> rows = new List<IRow>();
                List<IRow> wireRows = new List<IRow>();
                // One pass walks both sheets by the same row index; either sheet may be missing.
                for (int i = 0; i < maximumRow; i++)
                {
                    if (sheet != null)
                    {
                        IRow partRow = sheet.GetRow(i);
                        if (partRow != null)
                        {
                            if (partRow.GetCell(0) != null)
                            {
                                // Rows whose first cell is "파트 넘버" or "공통" are header rows.
                                // Terminal, Seal and ETC rows belong to GetSupplementdataFromFile
                                // and are skipped here.
                                if (partRow.GetCell(0).ToString() != @"파트 넘버" && partRow.GetCell(0).ToString() != @"공통")
                                {
                                    if (partRow.GetCell(1) != null && partRow.GetCell(0) != null && partRow.GetCell(6) != null)
                                    {
                                        string type = partRow.GetCell(6).ToString();
                                        if (type != @"Terminal" && type != @"Seal" && type != @"ETC") rows.Add(partRow);
                                    }
                                }
                            }
                        }
                    }

                    if (wireSheet != null)
                    {
                        IRow wireRow = wireSheet.GetRow(i);
                        if(wireRow != null)
                        {
                            if (wireRow.GetCell(0) != null)
                            {
                                // Rows starting with "재질" or "와이어" are headers. A wire row needs
                                // material, at least one of CSA or AWG, and color.
                                if (wireRow.GetCell(0).ToString() != @"재질" && wireRow.GetCell(0).ToString() != @"와이어")
                                {
                                    if (wireRow.GetCell(0) != null && (wireRow.GetCell(1) != null || wireRow.GetCell(2) != null) && wireRow.GetCell(3) != null)
                                    {
                                        wireRows.Add(wireRow);
                                    }
                                }
                            }
                        }
                    }
                }

                string sealType = string.Empty;

                foreach (var r in rows)
                {
                    IRow row = r;

                    // Per-row state is rebuilt so the attachments of one row never reach the next;
                    // GetPartLibraryInfo fills typeMap for Housing rows.
                    typeMap = new Pair<bool, int>();

                    subparts = new List<Pair<string, int>>();
                    CavityAttachMap["Terminal"] = new List<Pair<string, int>>();
                    CavityAttachMap["WireSeal"] = new List<Pair<string, int>>();
                    CavityAttachMap["BlankSeal"] = new List<Pair<string, int>>();

                    sealType = string.Empty;

                    string type = row.GetCell(6) != null ? row.GetCell(6).ToString() : string.Empty;

                    if (string.IsNullOrEmpty(type)) continue;

                    LibraryInfo libraryInfo = GetPartLibraryInfo(row, type, liMap, typeMap);
                    if (libraryInfo == null) continue;
                    // For a Housing the ExceptionMaps entry must exist before SetAttachmentPart
                    // runs, because SetAttachMap indexes ExceptionMaps by SerialNo and would throw
                    // KeyNotFoundException on an unresolved attachment.
                    if (type == @"Housing")
                    {
                        if (!ExceptionMaps.ContainsKey(libraryInfo.LibBase.SerialNo)) ExceptionMaps.Add(libraryInfo.LibBase.SerialNo, new Dictionary<string, string>());

                        // Column 10 holds the seal type given to the cavities this row targets.
                        sealType = row.GetCell(10) != null ? row.GetCell(10).ToString() : string.Empty;

                        SetAttachmentPart(libraryInfo, row, subparts, CavityAttachMap);
                        SetRelationData(libraryInfo.RelationData, subparts);
                        // typeMap picks the target. The first row of a housing applies its
                        // attachments to every cavity, and a repeated row of the same part and
                        // serial with a cavity number in column 9 applies only to that cavity. For
                        // a 4-cavity housing whose first row names terminal T1 and whose second
                        // row has "2" in column 9 and seal S1, all four cavities get T1 and cavity
                        // 2 also gets S1.
                        SetCavityRelationData(libraryInfo.CavityDatas, CavityAttachMap, sealType, typeMap);

                        // WaterProof is true when at least one cavity has a seal type, and it is
                        // recalculated after every row of the housing.
                        if (libraryInfo.CavityDatas != null && libraryInfo.CavityDatas.Count != 0)
                        {
                            var count = libraryInfo.CavityDatas.Count(c => !string.IsNullOrEmpty(c.SealType));

                            if (count == 0) libraryInfo.EtcData.WaterProof = false;
                            else libraryInfo.EtcData.WaterProof = true;
                        }
                    }
                }

                foreach (var r in wireRows)
                {
                    IRow row = r;

                    SetWireLibraryInfo(row, liMap);
                }
            }

            // Stops before any database lookup when the network is flagged as delayed or
            // disconnected.
            if (PersistentNetwork.DelayOrDisconnected) return null;

            if (SplashScreenManager.Default != null)
            {
                SplashScreenManager.Default.SetWaitFormCaption(localize.GetCaption(MenuStrings.Inquiring_master_of_library));
                SplashScreenManager.Default.SetWaitFormDescription(fileName);
            }

            List<LibraryInfo> lis = new List<LibraryInfo>();

            var map = new Dictionary<string, List<string>>();
            map.Add(@"Number", new List<string>());
            foreach (var v in liMap.Values)
            {
                LibraryInfo libraryInfo = v;
                if (libraryInfo == null) continue;

                map[@"Number"].Add(libraryInfo.LibBase.SerialNo);
            }

            // The lookup result is keyed by SerialNo; the filtering below matches
            // GetSupplementdataFromFile apart from the cavity and pin id handling.
            Dictionary<string, LibraryInfo> existed = DBCommand.GetExistLibraryInfo(map, 200);
            if (existed == null) return null;

            int rev = 0;
            foreach (var v in liMap.Values)
            {
                LibraryInfo libraryInfo = v;
                String libraryKey = libraryInfo.LibBase.SerialNo;

                if (existed.ContainsKey(libraryKey))
                {
                    LibraryInfo existedInfo = existed[libraryKey];

                    if (existedInfo.LibBase.Obsolete) continue;
                    if (existedInfo.EtcData.CavityNum != libraryInfo.EtcData.CavityNum) continue;

                    libraryInfo.SetId(existedInfo.LibBase.Id);

                    // Cavities take the id of the stored cavity with the same number, so existing
                    // cavity records keep their ids, while cavities without a stored counterpart
                    // keep their new ids. CavityIds is rebuilt in cavity order, and each cavity's
                    // parent becomes the stored part id.
                    if(libraryInfo.CavityDatas != null)
                    {
                        libraryInfo.RelationData.CavityIds.Clear();
                        foreach(var cavityData in libraryInfo.CavityDatas)
                        {
                            var findedCav = existedInfo.CavityDatas.Find(c => c.CavityNo == cavityData.CavityNo);

                            if(findedCav != null)
                            {
                                cavityData.Id = findedCav.Id;
                                libraryInfo.RelationData.CavityIds.Add(findedCav.Id);
                            }
                            else
                            {
                                libraryInfo.RelationData.CavityIds.Add(cavityData.Id);
                            }

                            cavityData.SetParentId(existedInfo.LibBase.Id);
                        }
                    }

                    // Pins follow the same rule, matched by pin number.
                    if(libraryInfo.PinDatas != null)
                    {
                        libraryInfo.RelationData.PinIds.Clear();
                        foreach(var pinData in libraryInfo.PinDatas)
                        {
                            var findedPin = existedInfo.PinDatas.Find(pin => pin.PinNo == pinData.PinNo);

                            if(findedPin != null)
                            {
                                pinData.Id = findedPin.Id;
                                libraryInfo.RelationData.PinIds.Add(findedPin.Id);
                            }
                            else
                            {
                                libraryInfo.RelationData.PinIds.Add(pinData.Id);
                            }

                            pinData.SetParentId(existedInfo.LibBase.Id);
                        }
                    }

                    // if is Equal data will not modified
                    if (existedInfo.Equal(libraryInfo)) continue;

                    bool isSuccessConvert = int.TryParse(existedInfo.LibBase.Rev, out rev);
                    if (!isSuccessConvert) continue;

                    // The new revision is one above the stored one; a non-numeric stored Rev drops
                    // the part.
                    libraryInfo.LibBase.Rev = (rev + 1).ToString();
                    uptLis.Add(libraryInfo);
                }
                else
                {
                    lis.Add(libraryInfo);
                }
            }

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();

            return lis;
        }

        /// <summary>
        /// Validates a record by its type and fills placeholders. Where one of SerialNo and PARTNo
        /// is empty and the other is set, the empty one becomes "-", and the placeholders are
        /// written before later checks, so a rejected record may already carry them. Housing, Seal
        /// and Exterior need one of the two numbers plus a SubType; Housing also rejects negative
        /// cavity counts, which include ERROR_NUMBER_CODE. Wire needs Material, Color and PARTNo,
        /// and Cable needs PARTNo and SubType. Terminal, ETC and any other type need only one of
        /// the two numbers.
        /// </summary>
        private bool CheckDataEnteringInquiredColumn(LibraryInfo li)
        {
            if (string.IsNullOrEmpty(li.LibBase.Type)) return false;

            string type = li.LibBase.Type;

            switch (type)
            {
                case @"Housing":
                    if (string.IsNullOrEmpty(li.LibBase.SerialNo) && string.IsNullOrEmpty(li.LibBase.PARTNo)) return false;
                    if (string.IsNullOrEmpty(li.LibBase.SubType)) return false;
                    if(string.IsNullOrEmpty(li.LibBase.SerialNo))
                    {
                        li.LibBase.SerialNo = @"-";
                    }
                    if(string.IsNullOrEmpty(li.LibBase.PARTNo))
                    {
                        li.LibBase.PARTNo = @"-";
                    }
                    if (li.EtcData.CavityNum < 0) return false;
                    break;
                case @"Wire":
                    if (string.IsNullOrEmpty(li.EtcData.Material)) return false;
                    if (string.IsNullOrEmpty(li.EtcData.Color)) return false;
                    if (string.IsNullOrEmpty(li.LibBase.PARTNo)) return false;
                    break;
                case @"Terminal":
                    if (string.IsNullOrEmpty(li.LibBase.SerialNo) && string.IsNullOrEmpty(li.LibBase.PARTNo)) return false;
                    if (string.IsNullOrEmpty(li.LibBase.SerialNo))
                    {
                        li.LibBase.SerialNo = @"-";
                    }
                    if (string.IsNullOrEmpty(li.LibBase.PARTNo))
                    {
                        li.LibBase.PARTNo = @"-";
                    }
                    break;
                case @"Cable":
                    if (string.IsNullOrEmpty(li.LibBase.PARTNo)) return false;
                    if (string.IsNullOrEmpty(li.LibBase.SubType)) return false;
                    break;
                case @"Seal":
                    if (string.IsNullOrEmpty(li.LibBase.SerialNo) && string.IsNullOrEmpty(li.LibBase.PARTNo)) return false;
                    if (string.IsNullOrEmpty(li.LibBase.SerialNo))
                    {
                        li.LibBase.SerialNo = @"-";
                    }
                    if (string.IsNullOrEmpty(li.LibBase.PARTNo))
                    {
                        li.LibBase.PARTNo = @"-";
                    }
                    if (string.IsNullOrEmpty(li.LibBase.SubType)) return false;
                    break;
                case @"Exterior":
                    if (string.IsNullOrEmpty(li.LibBase.SerialNo) && string.IsNullOrEmpty(li.LibBase.PARTNo)) return false;
                    if (string.IsNullOrEmpty(li.LibBase.SerialNo))
                    {
                        li.LibBase.SerialNo = @"-";
                    }
                    if (string.IsNullOrEmpty(li.LibBase.PARTNo))
                    {
                        li.LibBase.PARTNo = @"-";
                    }
                    if (string.IsNullOrEmpty(li.LibBase.SubType)) return false;
                    break;
                case @"ETC":
                default:
                    if (string.IsNullOrEmpty(li.LibBase.SerialNo) && string.IsNullOrEmpty(li.LibBase.PARTNo)) return false;
                    if (string.IsNullOrEmpty(li.LibBase.SerialNo))
                    {
                        li.LibBase.SerialNo = @"-";
                    }
                    if (string.IsNullOrEmpty(li.LibBase.PARTNo))
                    {
                        li.LibBase.PARTNo = @"-";
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Builds a record from a Wire-sheet row and keys it by a generated part number. The number
        /// joins material, CSA (or AWG when no CSA has been seen) and color with spaces, e.g. "AVS
        /// 0.5 B". Cell 6 supplies the type, and cells 4 and 5 the outside diameter and cost. The
        /// first record for a part number is kept; later rows with the same number, and rows
        /// failing validation, are dropped.
        /// </summary>
        private void SetWireLibraryInfo(IRow row, Dictionary<string, LibraryInfo> liMap)
        {
            if (row.GetCell(6) == null) return;

            string type = row.GetCell(6).ToString();

            LibraryInfo li = new LibraryInfo();
            li.SetId(li.LibBase.Id);
            li.SetType(type);

            if (row.GetCell(0) != null)
            {
                li.EtcData.Material = row.GetCell(0).ToString();
                WirePartNo[0.ToString()] = li.EtcData.Material;
            }

            if (row.GetCell(1) != null)
            {
                string CSA = row.GetCell(1).ToString();
                double convertedCSA = 0;

                bool isSuccessConvert = double.TryParse(CSA, out convertedCSA);
                if (isSuccessConvert) li.PhysicalData.CSA = convertedCSA;
                // The parsed number, not the cell text, goes into the part number, so a cell
                // reading "0.50" appears as 0.5.
                WirePartNo[1.ToString()] = li.PhysicalData.CSA.ToString();
            }

            if (row.GetCell(2) != null)
            {
                li.PhysicalData.AWG = row.GetCell(2).ToString();
                WirePartNo[2.ToString()] = li.PhysicalData.AWG;
            }

            if (row.GetCell(3) != null)
            {
                li.EtcData.Color = row.GetCell(3).ToString();
                WirePartNo[3.ToString()] = li.EtcData.Color;
            }

            if (row.GetCell(4) != null)
            {
                string OD = row.GetCell(4).ToString();
                double convertOD = 0;

                bool isSuccessConvert = double.TryParse(OD, out convertOD);
                if (isSuccessConvert) li.PhysicalData.OutsideDiameter = convertOD;

            }

            if (row.GetCell(5) != null)
            {
                var Cost = row.GetCell(5);
                if (Cost != null)
                {
                    double convertedCost = 0;

                    bool isSuccessConvert = double.TryParse(Cost.ToString(), out convertedCost);
                    if (isSuccessConvert)
                    {
                        li.LibBase.Cost = convertedCost;
                    }
                }
            }

            string W = WirePartNo[0.ToString()];
            string A = WirePartNo[1.ToString()];
            string G = WirePartNo[2.ToString()];

            if (string.IsNullOrEmpty(A)) A = G;

            string C = WirePartNo[3.ToString()];

            string partno = string.Empty;

            // When neither CSA nor AWG has been available, no part number is formed and the row is
            // dropped.
            if (!string.IsNullOrEmpty(A)) partno = W + " " + A + " " + C;

            if(!string.IsNullOrEmpty(partno))
            {
                li.LibBase.PARTNo = partno;

                if (!CheckDataEnteringInquiredColumn(li)) return;
                if (liMap.ContainsKey(partno)) return;

                liMap.Add(partno, li);
            }
        }

        /// <summary>
        /// Returns the record for a Part-sheet row and creates it on first sight. The key is PARTNo
        /// + "/" + SerialNo from cells 1 and 0, so both cells must be present. A new record takes
        /// manufacturer, customer number, description, cost, type and subtype from cells 2 to 7. A
        /// Housing also gets one CavityData per cavity from cell 8, and a Terminal gets a pin count
        /// of 1. A record failing validation is not stored and null is returned, so a later row
        /// with the same key is tried again as new.
        /// </summary>
        private LibraryInfo GetPartLibraryInfo(IRow row, string type, Dictionary<string, LibraryInfo> liMap, Pair<bool, int> typeMap)
        {
            LibraryInfo li = null;

            string partno = row.GetCell(1).ToString() + '/'.ToString() + row.GetCell(0).ToString();

            // For an existing key nothing is read again except, for a Housing, the cavity number
            // in cell 9, which marks this row as targeting that one cavity. typeMap must be
            // non-null for Housing rows.
            if (liMap.ContainsKey(partno))
            {
                li = liMap[partno];

                if (type == @"Housing")
                {
                    if (row.GetCell(9) != null)
                    {
                        string strCavNo = row.GetCell(9).ToString();
                        int cavNo = 0;

                        bool isSuccessConvert = int.TryParse(strCavNo, out cavNo);
                        if (isSuccessConvert)
                        {
                            typeMap.FirstItem = true;
                            typeMap.SecondItem = cavNo;
                        }
                    }
                }
            }
            else
            {
                li = new LibraryInfo();
                li.SetId(li.LibBase.Id);

                if (row.GetCell(0) != null)
                {
                    li.LibBase.SerialNo = row.GetCell(0).ToString();
                }

                if (row.GetCell(1) != null)
                {
                    li.LibBase.PARTNo = row.GetCell(1).ToString();
                }

                if (row.GetCell(3) != null)
                {
                    li.LibBase.CustomerNo = row.GetCell(3).ToString();
                }

                if (row.GetCell(4) != null)
                {
                    li.LibBase.Description = row.GetCell(4).ToString();
                }

                if (row.GetCell(2) != null)
                {
                    li.LibBase.Manufacturer = row.GetCell(2).ToString();
                }

                if (row.GetCell(5) != null)
                {
                    var Cost = row.GetCell(5);
                    if (Cost != null)
                    {
                        double convertedCost = 0;

                        bool isSuccessConvert = double.TryParse(Cost.ToString(), out convertedCost);
                        if (isSuccessConvert)
                        {
                            li.LibBase.Cost = convertedCost;
                        }
                    }
                }

                li.SetType(type);

                if (row.GetCell(7) != null)
                {
                    li.LibBase.SubType = row.GetCell(7).ToString();
                }

                // A new Housing starts with typeMap set to target all cavities (false, -1).
                if (type == @"Housing")
                {
                    typeMap.FirstItem = false;
                    typeMap.SecondItem = -1;

                    if (row.GetCell(8) != null)
                    {
                        string cavNo = row.GetCell(8).ToString();
                        int convertedCavNo = 0;

                        bool isSuccessConvert = int.TryParse(cavNo, out convertedCavNo);
                        // A non-integer count becomes ERROR_NUMBER_CODE; the loop below then
                        // creates no cavities and validation rejects the part. A missing cell
                        // leaves the count as the constructor set it.
                        if (isSuccessConvert) li.EtcData.CavityNum = convertedCavNo;
                        else li.EtcData.CavityNum = ERROR_NUMBER_CODE;
                    }
                    // cavity 개수에 맞추어 ID 값 생성
                    for (int i = 1; i <= li.EtcData.CavityNum; ++i)
                    {
                        // Cavities are numbered from 1 to CavityNum, each parented to this record
                        // and listed in its RelationData; a count of 3 creates cavities 1, 2 and
                        // 3.
                        NetDataPkg.LibBaseData.CavityData cavityData = new NetDataPkg.LibBaseData.CavityData();
                        cavityData.CavityNo = i;
                        cavityData.ParentId = li.LibBase.Id;
                        li.CavityDatas.Add(cavityData);
                        li.RelationData.CavityIds.Add(cavityData.Id);
                    }
                }
                else if (type == @"Terminal")
                {
                    li.EtcData.PinNum = 1;
                }

                // Validation may rewrite SerialNo or PARTNo to "-", but the liMap key was already
                // built from the raw cells.
                if (!CheckDataEnteringInquiredColumn(li)) return null;

                liMap.Add(partno, li);
            }

            return li;
        }

        /// <summary>
        /// Reads the attachment columns of a Housing row: cells 11-16 are terminals, 17-21 wire
        /// seals, 22 a blank seal, and 23-29 housing accessories. Each non-empty cell is resolved
        /// through SetAttachMap. Terminals and seals go into the per-cavity lists, and accessories
        /// go into subpartMap, which feeds the relation's child ids.
        /// </summary>
        private void SetAttachmentPart(LibraryInfo li, IRow row, List<Pair<string, int>> subpartMap, Dictionary<string, List<Pair<string, int>>> cavityAttachMap)
        {
            string firstTerminalScrew = row.GetCell(11) != null ? row.GetCell(11).ToString() : string.Empty;
            string secondTerminalScrew = row.GetCell(12) != null ? row.GetCell(12).ToString() : string.Empty;
            string thrdTerminalScrew = row.GetCell(13) != null ? row.GetCell(13).ToString() : string.Empty;
            string fourthTerminalScrew = row.GetCell(14) != null ? row.GetCell(14).ToString() : string.Empty;
            string fifthTerminalScrew = row.GetCell(15) != null ? row.GetCell(15).ToString() : string.Empty;
            string sixthTerminalScrew = row.GetCell(16) != null ? row.GetCell(16).ToString() : string.Empty;

            string firstWireAndMarkerSeal = row.GetCell(17) != null ? row.GetCell(17).ToString() : string.Empty;
            string secondWireAndMarkerSeal = row.GetCell(18) != null ? row.GetCell(18).ToString() : string.Empty;
            string thrdWireAndMarkerSeal = row.GetCell(19) != null ? row.GetCell(19).ToString() : string.Empty;
            string fourthWireAndMarkerSeal = row.GetCell(20) != null ? row.GetCell(20).ToString() : string.Empty;
            string fifthWireAndMarkerSeal = row.GetCell(21) != null ? row.GetCell(21).ToString() : string.Empty;

            string blankSeal = row.GetCell(22) != null ? row.GetCell(22).ToString() : string.Empty;

            string firstHousingAccessary = row.GetCell(23) != null ? row.GetCell(23).ToString() : string.Empty;
            string secondHousingAccessary = row.GetCell(24) != null ? row.GetCell(24).ToString() : string.Empty;
            string thrdHousingAccessary = row.GetCell(25) != null ? row.GetCell(25).ToString() : string.Empty;
            string fourthHousingAccessary = row.GetCell(26) != null ? row.GetCell(26).ToString() : string.Empty;
            string fifthHousingAccessary = row.GetCell(27) != null ? row.GetCell(27).ToString() : string.Empty;
            string sixthHousingAccessary = row.GetCell(28) != null ? row.GetCell(28).ToString() : string.Empty;
            string sevenHousingAccessary = row.GetCell(29) != null ? row.GetCell(29).ToString() : string.Empty;

            SetAttachMap(li, cavityAttachMap["Terminal"],    "Terminal",      firstTerminalScrew);
            SetAttachMap(li, cavityAttachMap["Terminal"],    "Terminal",      secondTerminalScrew);
            SetAttachMap(li, cavityAttachMap["Terminal"],    "Terminal",      thrdTerminalScrew);
            SetAttachMap(li, cavityAttachMap["Terminal"],    "Terminal",      fourthTerminalScrew);
            SetAttachMap(li, cavityAttachMap["Terminal"],    "Terminal",      fifthTerminalScrew);
            SetAttachMap(li, cavityAttachMap["Terminal"],    "Terminal",      sixthTerminalScrew);

            SetAttachMap(li, cavityAttachMap["WireSeal"],    "WireSeal",      firstWireAndMarkerSeal);
            SetAttachMap(li, cavityAttachMap["WireSeal"],    "WireSeal",      secondWireAndMarkerSeal);
            SetAttachMap(li, cavityAttachMap["WireSeal"],    "WireSeal",      thrdWireAndMarkerSeal);
            SetAttachMap(li, cavityAttachMap["WireSeal"],    "WireSeal",      fourthWireAndMarkerSeal);
            SetAttachMap(li, cavityAttachMap["WireSeal"],    "WireSeal",      fifthWireAndMarkerSeal);

            SetAttachMap(li, cavityAttachMap["BlankSeal"],   "BlankSeal",     blankSeal);

            SetAttachMap(li, subpartMap, "ETC", firstHousingAccessary);
            SetAttachMap(li, subpartMap, "ETC", secondHousingAccessary);
            SetAttachMap(li, subpartMap, "ETC", thrdHousingAccessary);
            SetAttachMap(li, subpartMap, "ETC", fourthHousingAccessary);
            SetAttachMap(li, subpartMap, "ETC", fifthHousingAccessary);
            SetAttachMap(li, subpartMap, "ETC", sixthHousingAccessary);
            SetAttachMap(li, subpartMap, "ETC", sevenHousingAccessary);
        }

        /// <summary>
        /// Resolves one attachment cell against TerminalMaps, or SealMaps for both wire and blank
        /// seals, or EtcMaps. A hit adds the library id with its revision parsed by
        /// Convert.ToInt32, which throws FormatException on a non-numeric Rev, and an id already in
        /// the list is not added again. A miss is recorded with its kind under the housing's
        /// SerialNo in ExceptionMaps. Blank cells are ignored.
        /// </summary>
        private void SetAttachMap(LibraryInfo li, List<Pair<string, int>> attachMapIds, string type, string attachValue)
        {
            if (string.IsNullOrEmpty(attachValue)) return;

            if (type == @"Terminal")
            {
                if (TerminalMaps.ContainsKey(attachValue))
                {
                    var tmlLib = TerminalMaps[attachValue];

                    if (attachMapIds.Exists(x => x.FirstItem == tmlLib.Id)) return;

                    attachMapIds.Add(new Pair<string, int>() { FirstItem = tmlLib.Id, SecondItem = Convert.ToInt32(tmlLib.Rev) });
                }
                else
                {
                    var exceptionMap = ExceptionMaps[li.LibBase.SerialNo];
                    if (!exceptionMap.ContainsKey(attachValue)) exceptionMap.Add(attachValue, type);
                }
            }
            else if (type == @"WireSeal" || type == @"BlankSeal")
            {
                if (SealMaps.ContainsKey(attachValue))
                {
                    var wiresealLib = SealMaps[attachValue];

                    if (attachMapIds.Exists(x => x.FirstItem == wiresealLib.Id)) return;

                    attachMapIds.Add(new Pair<string, int>() { FirstItem = wiresealLib.Id, SecondItem = Convert.ToInt32(wiresealLib.Rev) });
                }
                else
                {
                    var exceptionMap = ExceptionMaps[li.LibBase.SerialNo];
                    if (!exceptionMap.ContainsKey(attachValue)) exceptionMap.Add(attachValue, type);
                }
            }
            else if (type == @"ETC")
            {
                if (EtcMaps.ContainsKey(attachValue))
                {
                    var lib = EtcMaps[attachValue];

                    // The ETC child id embeds id, revision and kind, so id "abc" at Rev "2" gives
                    // "PartChild/abc/2/ETC/Latest/NotDeleted"; duplicate detection compares this
                    // whole string.
                    string childId = "PartChild/" + lib.Id + "/" + lib.Rev + "/" + type + "/Latest/NotDeleted";
                    if (attachMapIds.Exists(x => x.FirstItem == childId)) return;

                    attachMapIds.Add(new Pair<string, int>() { FirstItem = childId, SecondItem = Convert.ToInt32(lib.Rev) });
                }
                else
                {
                    var exceptionMap = ExceptionMaps[li.LibBase.SerialNo];
                    if (!exceptionMap.ContainsKey(attachValue)) exceptionMap.Add(attachValue, type);
                }
            }
        }

        /// <summary>
        /// Fills strip, minimum and maximum CSA from cells 30-32 and plating from cell 33. Missing
        /// numeric cells default to "0.0", and text that does not parse leaves the existing value
        /// in place.
        /// </summary>
        private void SetTerminalDetailData(IRow row, LibraryInfo li)
        {
            string strip = row.GetCell(30) != null ? row.GetCell(30).ToString() : "0.0";
            string mincsa = row.GetCell(31) != null ? row.GetCell(31).ToString() : "0.0";
            string maxcsa = row.GetCell(32) != null ? row.GetCell(32).ToString() : "0.0";
            string plate = row.GetCell(33) != null ? row.GetCell(33).ToString() : string.Empty;

            {
                double convertStrip = 0;
                bool isSuccessConvert = double.TryParse(strip, out convertStrip);
                if (isSuccessConvert) li.PhysicalData.Strip = convertStrip;
            }

            {
                double convertMinCsa = 0;
                bool isSuccessConvert = double.TryParse(mincsa, out convertMinCsa);
                if (isSuccessConvert) li.PhysicalData.MinCSA = convertMinCsa;
            }

            {
                double convertMaxCsa = 0;
                bool isSuccessConvert = double.TryParse(maxcsa, out convertMaxCsa);
                if (isSuccessConvert) li.PhysicalData.MaxCSA = convertMaxCsa;
            }

            li.EtcData.Plate = plate;
        }

        /// <summary>
        /// Fills the minimum and maximum outside diameters from cells 34 and 35 by the same rule: a
        /// missing cell reads as "0.0", and unparseable text leaves the field unchanged.
        /// </summary>
        private void SetSealDetailData(IRow row, LibraryInfo li)
        {
            string minodia = row.GetCell(34) != null ? row.GetCell(34).ToString() : "0.0";
            string maxodia = row.GetCell(35) != null ? row.GetCell(35).ToString() : "0.0";

            {
                double convertMinOutsideDiameter = 0;
                bool isSuccessConvert = double.TryParse(minodia, out convertMinOutsideDiameter);
                if (isSuccessConvert) li.PhysicalData.MinOutSideDiameter = convertMinOutsideDiameter;
            }

            {
                double convertMaxOutsideDiameter = 0;
                bool isSuccessConvert = double.TryParse(maxodia, out convertMaxOutsideDiameter);
                if (isSuccessConvert) li.PhysicalData.MaxOutSideDiameter = convertMaxOutsideDiameter;
            }
        }

        /// <summary>
        /// Appends the resolved accessory ids to ChildId and skips empty ones; ids already present
        /// stay, so every row of a housing adds to the same list.
        /// </summary>
        private void SetRelationData(NetDataPkg.LibBaseData.RelationData relationData, List<Pair<string, int>> subParts)
        {
            foreach (var subPart in subParts)
            {
                string childId = subPart.FirstItem;

                if (string.IsNullOrEmpty(childId)) continue;

                relationData.ChildId.Add(childId);
            }
        }

        /// <summary>
        /// Copies the resolved attachments into cavities: into one cavity when typeMap marks a
        /// cavity number, otherwise into every cavity. For each non-empty kind, copies of the pairs
        /// are appended to that cavity's AttachMap list, which is created on demand. SealType is
        /// overwritten with this row's value even when that value is empty. A cavity number with no
        /// matching cavity changes nothing.
        /// </summary>
        private void SetCavityRelationData(List<NetDataPkg.LibBaseData.CavityData> cavityDatas, Dictionary<string, List<Pair<string, int>>> attachMap, string sealType, Pair<bool, int> typeMap)
        {
            bool isSetForEachCavity = typeMap.FirstItem;
            int cavityNo = typeMap.SecondItem;

            if (isSetForEachCavity)
            {
                var cavityData = cavityDatas.Find(c => c.CavityNo == cavityNo);

                if (cavityData != null)
                {
                    foreach (var key in attachMap.Keys)
                    {

                        if (attachMap[key].Count != 0)
                        {
                            if (!cavityData.AttachMap.ContainsKey(key)) cavityData.AttachMap.Add(key, new List<Pair<string, int>>());

                            foreach (var l in attachMap[key])
                            {
                                string firstItem = l.FirstItem;
                                int secondItem = l.SecondItem;

                                cavityData.AttachMap[key].Add(new Pair<string, int>() { FirstItem = firstItem, SecondItem = secondItem });
                            }
                        }
                    }

                    cavityData.SealType = sealType;
                }
            }
            else
            {
                foreach (var cavityData in cavityDatas)
                {
                    foreach (var key in attachMap.Keys)
                    {
                        if (attachMap[key].Count != 0)
                        {
                            if (!cavityData.AttachMap.ContainsKey(key)) cavityData.AttachMap.Add(key, new List<Pair<string, int>>());

                            foreach (var l in attachMap[key])
                            {
                                string firstItem = l.FirstItem;
                                int secondItem = l.SecondItem;

                                cavityData.AttachMap[key].Add(new Pair<string, int>() { FirstItem = firstItem, SecondItem = secondItem });
                            }
                        }
                    }

                    cavityData.SealType = sealType;
                }
            }
        }

        /// <summary>
        /// 파일 테이블 순서대로 반납
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, int> GetColumnIndexMap()
        {
            // Every known header starts at -1, meaning absent. Alternative headers for one value
            // are listed together, and the upload loop reads them in its own order, so the last
            // one present wins.
            Dictionary<string, int> columnIndexMap = new Dictionary<string, int>()
            {
                {"규격서", -1},

                { "사진", -1 },

                { "Digi-Key 부품 번호", -1 },

                { "제조업체 부품 번호", -1 },

                { "제조업체", -1 },

                { "제품 요약", -1 },

                { "단가 (KRW)", -1 },

                { "부품 현황", -1 },

                { "전류 정격(A)", -1 },
                { "전류", -1 },

                { "전압 정격", -1 },
                { "전압 - 정격", -1 },
                { "전압", -1 },

                { "길이", -1 },

                { "작동 온도", -1 },

                { "접점 개수", -1 },

                { "핀 개수", -1 },

                { "폭", -1 },

                { "깊이", -1 },

                { "색상", -1 },
                { "하우징 색상", -1 },
                { "재킷 색상", -1 },

                { "전선 게이지", -1 },

                { "재킷(절연) 지름", -1 }
            };

            return columnIndexMap;
        }

        /// <summary>
        /// Only .xls (HSSF) and .xlsx (XSSF) can be read, in any case; other extensions return
        /// null.
        /// </summary>
        private IWorkbook Workbook(FileStream fs, string fileExtension)
        {
            if (fileExtension.Equals(".xls", StringComparison.OrdinalIgnoreCase))
                return new HSSFWorkbook(fs);

            else if (fileExtension.Equals(".xlsx", StringComparison.OrdinalIgnoreCase))
                return new XSSFWorkbook(fs);

            else
                return null;
        }
    }
}
