/*
 * Turns option-BOM and cost data into stored records, exposes wire rows with their housing items
 * for a DevExpress master-detail view, and simplifies Boolean expressions. OptionWireRecords keeps
 * wire items in its ArrayList and a parallel list of housing-item lists at the same indexes, which
 * its IRelationList members read. Each SaveOptionBom method serializes its inputs with Json.NET
 * and zips each string through CompressString. It then creates a key record, followed by a value
 * record built from that key's Id. ExpressionReducer does all its work in the constructor, turning
 * an expression's truth table into a 0/1 array for a solver, and GetResult only returns the stored
 * answer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

// using Lemonade.Relation; (no file declares this namespace)
// using Lemonade.ErrorCheck; (no file declares this namespace)
using Newtonsoft.Json;
using System.Data;

using MongoRepository;
using MongoDB.Bson;
using DevExpress.Data;

using WiringSystem.Model.Parts;
// using WiringSystem.Presentor.Performances; (no file declares this namespace)
// using WiringSystem.Presentor.DatabaseUI; (no file declares this namespace)
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.OptionBom;
using System.IO;
using Ionic.Zip;
using ExpressionReducer;
using System.Windows.Forms;
using Lemonade;
using WiringSystem.Presentor.OptionBom_CostTeam.Model;
using System.Drawing;
using MongoDB.Driver;
// using WiringSystem.Presentor.OptionBom_CostTeam.ProcessingCost; (no file declares this namespace)
// using Lemonade.RestFul; (no file declares this namespace)


namespace WiringSystem.Presentor.OptionBom_CostTeam
{
    public class OptionWireRecords : ArrayList, IRelationList
    {
        // 옵션본을 저장한다
        private List<List<HsgItem>> m_HsgItemListContainers = new List<List<HsgItem>>();    

        /// <summary>
        /// Row i of the ArrayList and entry i of m_HsgItemListContainers belong together, and only
        /// this method keeps the two in step; adding through ArrayList.Add alone would leave later
        /// rows without a detail list and make their lookups throw.
        /// </summary>
        public void AddRecord(WireOptionBomItem wireItem, List<HsgItem> HsgItem)
        {
            this.Add(wireItem);                    // ArrayList에 넣기
            m_HsgItemListContainers.Add(HsgItem);
        }

        public IList GetDetailList(int index, int relationIndex)
        {
            // A wire with no housing items yields null rather than an empty list, matching
            // IsMasterRowEmpty returning true for the same index.
            if (m_HsgItemListContainers[index].Count == 0)
            {
                return null;
            }
            else
            {
                return m_HsgItemListContainers[index];// List<HsgItem>
            }
        }
        /// <summary>
        /// Int32.MinValue is answered with an empty name; any other index gets the single fixed
        /// relation name, whatever relationIndex is.
        /// </summary>
        string IRelationList.GetRelationName(int index, int relationIndex)
        {
            if (index == Int32.MinValue)
                return "";
            else
                return "HsgList on Wire";
        }

        /// <summary>
        /// Must agree with GetDetailList: true exactly when that method returns null for the index.
        /// </summary>
        bool IRelationList.IsMasterRowEmpty(int index, int relationIndex)
        {
            if (m_HsgItemListContainers[index].Count == 0)
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// With only one relation, no member of this class reads relationIndex.
        /// </summary>
        int IRelationList.RelationCount
        {
            // 릴레이션은 1개다.
            get
            {
                return 1;
            }
        }
    }

    // DB에 저장
    public class SaveOptionBom
    {
        public SaveOptionBom() { }
        /// <summary>
        /// Stores a wire option BOM as two records: a key record with the descriptive fields and a
        /// value record holding three zipped JSON payloads. The key is created first because the
        /// value record is built from its Id; if the second Create throws, the key record stays
        /// stored without a value record.
        /// </summary>
        public void SaveWireOptBom(string designId, string designInfo, string name, string user, string description,
            DateTime saveDate, DateTime createDate, string programTime,
            List<WireOptionBomItem> wireItemList,
            List<List<HsgItem>> hsgItemListOfWire,
            List<WireList> missingCircuitList)
        {
            // WireOptBom 데이터 압축
            string strWireItemList = Newtonsoft.Json.JsonConvert.SerializeObject(
                    wireItemList,
                    Newtonsoft.Json.Formatting.Indented,
                    new JsonSerializerSettings
                     {
                         TypeNameHandling = TypeNameHandling.Objects
                     });
            // TypeNameHandling.Objects writes each object's concrete type into the JSON, so
            // reading these payloads back needs the same setting to restore derived item types.
            byte[] doc1 = CompressString(strWireItemList);
            string strHsgListOfWire = Newtonsoft.Json.JsonConvert.SerializeObject(
                    hsgItemListOfWire,
                    Newtonsoft.Json.Formatting.Indented,
                    new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    });
            byte[] doc2 = CompressString(strHsgListOfWire);
            string strMissingCircuitList = Newtonsoft.Json.JsonConvert.SerializeObject(
                    missingCircuitList,
                    Newtonsoft.Json.Formatting.Indented,
                    new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    });
            byte[] doc3 = CompressString(strMissingCircuitList);

            // Wire 옵션본의 Key Data 생성
            WireOptionDbKeyData wireOptionBom_Key = new WireOptionDbKeyData();
            wireOptionBom_Key.DesignID = designId;
            wireOptionBom_Key.Info = designInfo;
            wireOptionBom_Key.Name = name;
            wireOptionBom_Key.User = user;
            wireOptionBom_Key.Description = description;
            wireOptionBom_Key.SavedDate = saveDate;
            wireOptionBom_Key.CreationDate = createDate;
            wireOptionBom_Key.ProgramTime = programTime;

            // Wire 옵션본 Key Data를 DB에 저장
            HarnessAppSettings.OptionBomDB.Create<WireOptionDbKeyData>(wireOptionBom_Key);

            // Wire 옵션본을 위한 문서 생성
            WireOptionDbValueData wireOptionBom_Doc = new WireOptionDbValueData(wireOptionBom_Key.Id);
            // These fields carry compressed bytes, not JSON text; each one decodes by unzipping
            // its single entry and reading that entry as UTF-8.
            wireOptionBom_Doc.WireItemListDoc = doc1;
            wireOptionBom_Doc.HsgItemListOfWireDoc = doc2;
            wireOptionBom_Doc.MissingCircuitListDoc = doc3;

            // Wire 옵션본 문서를 DB에 저장
            HarnessAppSettings.OptionBomDB.Create<WireOptionDbValueData>(wireOptionBom_Doc);
        }

        /// <summary>
        /// Same key-then-value pattern as SaveWireOptBom, with five payloads. Json.NET writes the
        /// int dictionary keys as JSON property names, so key 3 is stored as "3".
        /// </summary>
        public void SaveHsgOptBom(string designId, string designInfo, string name, string user, string description,
            DateTime saveDate, DateTime createDate, string programTime,
            List<HsgOptionBomItem > hsgList,
            Dictionary<int, List<WireOptionBomItem>> wireListOnHsgItem,
            Dictionary<int, List<SegmentItem>> segListOnHsgItem,
            List<WireList> missingCircuitList,
            Dictionary<string, HsgBomErrorItem> errorMap)
        {
            // HsgOptBom 데이터 압축
            string strHsgList = Newtonsoft.Json.JsonConvert.SerializeObject(
                    hsgList,
                    Newtonsoft.Json.Formatting.Indented,
                    new JsonSerializerSettings
                     {
                         TypeNameHandling = TypeNameHandling.Objects
                     });
            byte[] doc1 = CompressString(strHsgList);
            string strWireListOnHsgItem = Newtonsoft.Json.JsonConvert.SerializeObject(
                    wireListOnHsgItem,
                    Newtonsoft.Json.Formatting.Indented,
                    new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    });
            byte[] doc2 = CompressString(strWireListOnHsgItem);
            string strSegListOnHsgItem = Newtonsoft.Json.JsonConvert.SerializeObject(
                    segListOnHsgItem,
                    Newtonsoft.Json.Formatting.Indented,
                    new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    });
            byte[] doc3 = CompressString(strSegListOnHsgItem);
            string strMissingCircuitList = Newtonsoft.Json.JsonConvert.SerializeObject(
                    missingCircuitList,
                    Newtonsoft.Json.Formatting.Indented,
                    new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    });
            byte[] doc4 = CompressString(strMissingCircuitList);
            string strErrorMap = Newtonsoft.Json.JsonConvert.SerializeObject(
                    errorMap,
                    Newtonsoft.Json.Formatting.Indented,
                    new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    });
            byte[] doc5 = CompressString(strErrorMap);

            // Hsg 옵션본의 Key Data 생성
            HsgOptionDbKeyData hsgOptionBom_Key = new HsgOptionDbKeyData();
            hsgOptionBom_Key.DesignID = designId;
            hsgOptionBom_Key.Info = designInfo;
            hsgOptionBom_Key.Name = name;
            hsgOptionBom_Key.User = user;
            hsgOptionBom_Key.Description = description;
            hsgOptionBom_Key.SavedDate = saveDate;
            hsgOptionBom_Key.CreationDate = createDate;
            hsgOptionBom_Key.ProgramTime = programTime;

            // Hsg 옵션본 Key Data를 DB에 저장
            HarnessAppSettings.OptionBomDB.Create<HsgOptionDbKeyData>(hsgOptionBom_Key);

            // Hsg 옵션본을 위한 문서 생성
            HsgOptionDbValueData hsgOptionBom_Doc = new HsgOptionDbValueData(hsgOptionBom_Key.Id);
            hsgOptionBom_Doc.HsgListDoc = doc1;
            hsgOptionBom_Doc.WireListOnHsgItemDoc = doc2;
            hsgOptionBom_Doc.SegListOnHsgItemDoc = doc3;
            hsgOptionBom_Doc.MissingCircuitListDoc = doc4;
            hsgOptionBom_Doc.ErrorMapDoc = doc5;

            // Hsg 옵션본 문서를 DB에 저장
            HarnessAppSettings.OptionBomDB.Create<HsgOptionDbValueData>(hsgOptionBom_Doc);
        }

        /// <summary>
        /// Cost-report variant of the same key-then-value pattern: the design image is turned into
        /// bytes by ImageUtil without zipping, while the eight tables, lists and maps become zipped
        /// JSON as in the other methods.
        /// </summary>
        public void SaveCostReport(string designId, string info, string name, string user, string description,
            DateTime savedDate, List<string> pnList,
            string strRev, string strWageRate, string strRates, string strWireCost, string strType,
            string strLineType, Bitmap designImage, DataTable pnDt, 
            List<WireOptionBomItem> wireBomList, List<HsgOptionBomItem> hsgBomList,
            DataTable coverCostDt, DataTable matCostDt, DataTable proCostDt, DataTable pnCostDt, Dictionary<string, List<string>> proCodeMap)
        {
            // 직렬화, 압축하지 않고 바이트로 변환만
            byte[] doc1 = Lemonade.ImageUtil.ImageToByteArray(designImage);

            // Json.NET writes a DataTable as an array of row objects keyed by column name, so
            // column types are inferred again from the values when the table is read back.
            string strPnDt = Newtonsoft.Json.JsonConvert.SerializeObject(
                    pnDt,
                    Newtonsoft.Json.Formatting.Indented,
                    new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    });
            byte[] doc3 = CompressString(strPnDt);

            string strWireBomList = Newtonsoft.Json.JsonConvert.SerializeObject(
                    wireBomList,
                    Newtonsoft.Json.Formatting.Indented,
                    new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    });
            byte[] doc4 = CompressString(strWireBomList);

            string strHsgBomList = Newtonsoft.Json.JsonConvert.SerializeObject(
                    hsgBomList,
                    Newtonsoft.Json.Formatting.Indented,
                    new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    });
            byte[] doc5 = CompressString(strHsgBomList);

            string strcoverCostDt = Newtonsoft.Json.JsonConvert.SerializeObject(
                    coverCostDt,
                    Newtonsoft.Json.Formatting.Indented,
                    new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    });
            byte[] doc6 = CompressString(strcoverCostDt);

            string strMatCostDt = Newtonsoft.Json.JsonConvert.SerializeObject(
                    matCostDt,
                    Newtonsoft.Json.Formatting.Indented,
                    new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    });
            byte[] doc7 = CompressString(strMatCostDt);

            string strProCostDt = Newtonsoft.Json.JsonConvert.SerializeObject(
                    proCostDt,
                    Newtonsoft.Json.Formatting.Indented,
                    new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    });
            byte[] doc8 = CompressString(strProCostDt);
            string strPnCostDt = Newtonsoft.Json.JsonConvert.SerializeObject(
                    pnCostDt,
                    Newtonsoft.Json.Formatting.Indented,
                    new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    });
            byte[] doc9 = CompressString(strPnCostDt);
            string strProCodeMap = Newtonsoft.Json.JsonConvert.SerializeObject(
                    proCodeMap,
                    Newtonsoft.Json.Formatting.Indented,
                    new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    });
            byte[] doc10 = CompressString(strProCodeMap);

            // CostReport Key 생성
            CostReportDbKeyData costReport_Key = new CostReportDbKeyData();
            costReport_Key.DesignID = designId;
            costReport_Key.Info = info;
            costReport_Key.Name = name;
            costReport_Key.User = user;
            costReport_Key.Description = description;
            costReport_Key.SavedDate = savedDate;
            costReport_Key.strRev = strRev;
            costReport_Key.strWageRate = strWageRate;
            costReport_Key.strRates = strRates;
            costReport_Key.strWireCost = strWireCost;
            costReport_Key.strType = strType;
            costReport_Key.strLineType = strLineType;
            // PnList and the str* strings sit uncompressed on the key record itself, not in the
            // value record.
            costReport_Key.PnList = pnList;


            // CostReport Key Data를 DB에 저장
            HarnessAppSettings.OptionBomDB.Create<CostReportDbKeyData>(costReport_Key);

            // CostReport 문서 생성
            CostReportDbValueData costReport_Doc = new CostReportDbValueData(costReport_Key.Id);
            // No doc2 is produced, and doc9 and doc10 go to PnCost and proCodeMap; the numbers are
            // only local names, so the order of these assignments has no effect.
            costReport_Doc.DesignImage = doc1;
            costReport_Doc.PnTable = doc3;
            costReport_Doc.WireBom = doc4;
            costReport_Doc.HsgBom = doc5;
            costReport_Doc.CoverCost = doc6;
            costReport_Doc.MatCost = doc7;
            costReport_Doc.ProCost = doc8;
            costReport_Doc.proCodeMap = doc10;
            costReport_Doc.PnCost = doc9;
            // CostReport 문서를 DB에 저장
            HarnessAppSettings.OptionBomDB.Create<CostReportDbValueData>(costReport_Doc);
        }

        /// <summary>
        /// Packs a string into an in-memory zip archive that holds one entry named "CAD" containing
        /// the UTF-8 bytes, and returns the whole archive. Example: "[]" becomes the two bytes 0x5B
        /// 0x5D inside that entry, so a reader must open the zip, take that entry and decode it as
        /// UTF-8.
        /// </summary>
        private byte[] CompressString(string str)
        {
            byte[] compressStr = null;

            // 스트링을 바이트 배열로 바꾼다
            byte[] inputByteArray = Encoding.UTF8.GetBytes(str);

            using (MemoryStream outputStream = new MemoryStream())
            {
                /*  주의 : CloseStream = false 로 해야 ToArray() 함수 실행이 가능하다
                    true로 하면 ToArray() 함수 실행시 Object disposed 에러가 난다            
                */
                using (ZipOutputStream zip = new ZipOutputStream(outputStream, true))
                {
                    zip.PutNextEntry("CAD");
                    zip.Write(inputByteArray, 0, inputByteArray.Length);
                    zip.Flush();
                    // Close writes the archive's closing records into outputStream; the true
                    // argument passed to the constructor tells ZipOutputStream to leave
                    // outputStream open when it closes.
                    zip.Close();
                }
                // ToArray runs only after the zip block has finished, so the bytes hold the
                // complete archive; read any earlier, the archive would lack its closing records.
                compressStr = outputStream.ToArray();
            }
            return compressStr;
        }
    }

    namespace ExpressionReducer
    {
        /// <summary>
        /// All work happens in the constructor. If the expression's truth table is not initialized,
        /// the constructor returns early and m_result stays null, and GetResult then hands back
        /// that null.
        /// </summary>
        public class ExpressionReducer
        {
            public string m_result;
            public ExpressionReducer(string expression)
            {
                {
                    BExprTree ins = new BExprTree(expression);
                    if (!ins.truth_table.isInitialized)
                    {
                        // 잘못된 식
                        return;
                    }

                    // Copies the variable names in the order getVars yields them, and that order
                    // is what the solver receives as its variable names.
                    List<string> variable_vector = new List<string>();
                    foreach (string variable in ins.getVars())
                    {
                        variable_vector.Add(variable);
                    }

                    bool[,] truth_table = ins.getTruthTable().getTT();

                    // The last column is read as the output, and minterms gets one 0/1 flag per
                    // row, not a list of row numbers. Example: a table whose last column reads
                    // false, true, true, true gives minterms {0, 1, 1, 1}.
                    int tt_rows = truth_table.GetLength(0);
                    int tt_col = truth_table.GetLength(1);

                    // 마지막 열에서 0,1을 판단함
                    int lastColIdx = tt_col - 1;
                    int[] minterms = new int[tt_rows];
                    for (int i = 0; i < tt_rows; ++i)
                    {
                        if (truth_table[i, lastColIdx] == true)
                            minterms[i] = 1;
                        else
                            minterms[i] = 0;
                    }

                    // global:: is needed because, inside this nested ExpressionReducer namespace,
                    // the bare name ExpressionReducer resolves to the local class rather than to
                    // the outer namespace that holds TruthTableSolver.
                    global::ExpressionReducer.TruthTableSolver.Solver solver = new global::ExpressionReducer.TruthTableSolver.Solver(minterms, variable_vector.ToArray<string>(), 0, 0);
                    solver.Solve();
                    string solution = solver.solution;
                    m_result = solution;        // 결과 스트링으로
                }
            }

            public string GetResult()
            {
                return m_result;
            }
        }
    }
}
