/*
 * Uploads symbols read from XML symbol libraries to the design-base server as one bulk write,
 * linking them to libraries listed in a CSV match table. Work is the BackgroundWorker entry point.
 * It reads the first CSV file into rows grouped by XML symbol id, then parses every XML file into
 * symbols keyed by id. It then builds a symbol document, a drawing and a tree node for each
 * symbol, and records library main-symbol ids in symbol managers. Every write is queued in a
 * single message sent at the end. The counters and status are reset by each phase and exposed
 * through the IDataIO properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Reflection;
using System.IO;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using CommPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.IO;
using WiringSystem.Logic.IO.Import;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using WiringSystem.Logic.IO;
using ZenbeNex;
using System.ComponentModel;
using CircuitDesignPackage.Misc;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Setting;

namespace ProjectSystem.Util {
    /// <summary>
    /// 設計庫電子系統符號上傳工具，將電子系統符號匯入至伺服器。
    /// </summary>
    public class SymbolXmlUploader : IDataIO {
        AboveApp _app;
        /// <summary>
        /// _totalNumber, _currentWriteNumber and _status describe only the current phase; the XML
        /// read and the upload both reset them.
        /// </summary>
        int _totalNumber;
        int _currentWriteNumber;
        IOStatus _status;
        /// <summary>
        /// CSV match-table paths; only the first is read.
        /// </summary>
        List<string> _csvTables;
        /// <summary>
        /// XML symbol library paths; every one is parsed.
        /// </summary>
        List<string> _xmlSymbols;

        public SymbolXmlUploader(AboveApp app, List<string> csvTables, List<string> xmlSymbols) {
            _app = app;
            _csvTables = csvTables;
            _xmlSymbols = xmlSymbols;
            _currentWriteNumber = 0;
            _status = IOStatus.None;
        }

        /// <summary>
        /// 將所有電子系統符號，上載至設計庫 documents。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Work(object sender, DoWorkEventArgs e) {

            // The loops below check bw for null before each progress report and cancellation
            // check.
            BackgroundWorker bw = sender as BackgroundWorker;

            // Nothing is read or sent when either list is empty. The empty-map checks below also
            // return before any message is built.
            if (_csvTables.Count == 0 || _xmlSymbols.Count == 0) return;
            // 讀取 Symbol 與 Xml 的對應檔，形成對應 table。
            List<SymbolXmlMatchTable> mTables = ReadSymbolXmlMatchTable(_csvTables);
            Dictionary<string, List<SymbolXmlMatchTable>> mTableMap = CvtSymbolXmlMatchTableMap(mTables); // key: XmlSymbolId, value: SymbolXmlMatchTable list
            if (mTableMap.Count == 0) return;


            // Parsing runs its own progress pass, 0 to 100, before the upload pass restarts the
            // bar.
            Dictionary<string, CHS_Symbol> map = ReadSymbolXmlFigureMap(bw, e, _xmlSymbols);
            if (map.Count == 0) return;

            // One message carries a single BulkWrite query. Every document, drawing and manager
            // below is added to it, and nothing reaches the server until Send.
            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.DesignBase.ToString());
            NetQuery qry = new NetQuery(Operations.BulkWrite);
            msg.Queries.Add(qry);

            // Create SymbolTree...
            CVTreeStructure smTree = NetObjGetter.FindOneDocument<CVTreeStructure>(Tables.DesignBase, "SymbolTree", Apps.DesignBase.ToString());
            // When no SymbolTree document is found, a new one with FirstCreate set is used
            // instead.
            if (smTree == null) {
                smTree = new CVTreeStructure() {
                    Id = "SymbolTree", 
                    FirstCreate = true
                };
            }

            
            // 設定進度條資訊準備
            _totalNumber = map.Count();
            _currentWriteNumber = 0;
            _status = IOStatus.Saving | IOStatus.Report;
            double reportWorkingNum = 0;
            // map is non-empty here, so the step is finite. With 3 symbols it is 33.33: the bar
            // reads 33 and 66 after the first two and 100 after the last.
            double reportPerWorkingNum = 100 / (double)_totalNumber;

            // Maps a library id to its SymbolManager, one manager per library however many symbols
            // refer to it.
            Dictionary<string, SymbolManager> addSmManagers = new Dictionary<string, SymbolManager>();

            // 記錄屬於所有設計庫 Symbol 類別了 key
            List<CVTreeNode> rootCatgs = new List<CVTreeNode>();
            // Every uploaded symbol document is parented to this Connector node, and the node list
            // goes to the tree updater after the loop.
            CVTreeNode rtCatgConn = new CVTreeNode(){Name = "Connector", Level = 0, Catg = 200};
            rootCatgs.Add(rtCatgConn);

            // The naming variables passed to SetTags for every symbol.
            List<string> tagNames = new List<string>() { SystemVariables.NamingBranch.ToString(), SystemVariables.NamingField.ToString()
                                              ,SystemVariables.NamingGrade.ToString(), SystemVariables.NamingSymbolType.ToString()
                                              ,SystemVariables.NamingSymbolSubType.ToString()};

            foreach (KeyValuePair<string, CHS_Symbol> item in map) {

                if (bw != null) bw.ReportProgress((int)reportWorkingNum);

                // Figure:
                List<IFigure> figs = new List<IFigure>();
                CHS_Symbol symbol = item.Value;

                symbol.SetTags(tagNames);

                // Save...
                SymbolDocument symDoc = new SymbolDocument();
                symDoc.ParentId = rtCatgConn.Id;     // 為了 publish 的處理完整性，所以設定 symbol document 的 parent id
                symDoc.Name = symbol.Name;
                CadControl symCad = new CadControl();
                // The drawing is stored under the document's id, tying the geometry to the
                // document.
                symCad.Id = symDoc.Id;

                // Figure 擺設 die.
                figs.AddRange(symbol.Figures);
                // The figures, template figures, three part-number texts and the name text all go
                // into the drawing.
                figs.AddRange(symbol.TemplateFigures);
                figs.Add(symbol.TopPartNumTxt);
                figs.Add(symbol.BtmLeftPartNumTxt);
                figs.Add(symbol.BtmRightPartNumTxt);
                figs.Add(symbol.NameTxt);

                // Shifts every figure by the negative of the bounds' Left and Bottom, so that
                // corner lands at the origin: with Left 10 and Bottom 5, a point at (12, 7) moves
                // to (2, 2).
                Vector2D offsetNeg = new Vector2D(-symbol.Bnd.Left, -symbol.Bnd.Bottom);
                foreach (IFigure f in figs) {
                    f.Move(offsetNeg);
                    symCad.FigureContainer.AddFigure(f);
                }

                // Save to the SymbolManager, then manage main symbol.
                if (mTableMap.ContainsKey(symbol.Id)) {
                    var mTablesWithSameSymId = mTableMap[symbol.Id];
                    foreach (var sxMTable in mTablesWithSameSymId) {
                        // 在 SymbolManager 紀錄 Mian Symbol
                        SymbolManager symMgr;
                        // A library id seen for the first time gets a new manager. A repeated id
                        // calls SetMainSymbolId again on the same manager with this document's id.
                        if (!addSmManagers.ContainsKey(sxMTable.LibraryId)) {
                            symMgr = new SymbolManager();
                            symMgr.Id = sxMTable.LibraryId;
                            symMgr.SetMainSymbolId(SymbolViewType.Main, symDoc.Id);
                            addSmManagers.Add(symMgr.Id, symMgr);

                        // 目的在於更新 symbol manager
                        } else {
                            symMgr = addSmManagers[sxMTable.LibraryId];
                            symMgr.SetMainSymbolId(SymbolViewType.Main, symDoc.Id);
                        }

                        // 紀錄所有的 libraryId 到 symbol 本身
                        symDoc.AddLibraryId(sxMTable.LibraryId);
                    }
                }

                // Save to the SymbolDocument.
                NetObjAdder.AddCreateSmallDoc<SymbolDocument>(symDoc, "SymbolDocument", "", qry);
                // Each document node is at level 2 and shares the Connector node's Catg.
                CVTreeNode cvDocNode = new CVTreeNode(symDoc.Id, symDoc.ParentId, symDoc.Name, 2){
                        Catg = rtCatgConn.Catg};
                rootCatgs.Add(cvDocNode);

                NetObjAdder.AddCreateDrawingDoc(symCad.FigureContainer as BasicFigureContainer, symCad.Id, AppDrawingCatgs.Symbol, qry);

                _currentWriteNumber++;
                reportWorkingNum += reportPerWorkingNum;

                // 完成檢查報告！
                if (bw != null) {
                    if (_currentWriteNumber == _totalNumber) bw.ReportProgress(100);
                    else bw.ReportProgress((int)reportWorkingNum);
                }

                // 中斷動作檢查
                if (Cancel(bw, e)) {
                    // Cancelling returns before the message is sent, so none of the queued writes
                    // reach the server.
                    e.Cancel = true;
                    return;
                }
            }


            // Tops the bar up to 100 when the summed steps end just below it through
            // floating-point rounding.
            if (reportWorkingNum < 100.0) bw.ReportProgress((int)100);

            // Write symbol manager to db..
            foreach (KeyValuePair<string, SymbolManager> item in addSmManagers) {
                SymbolManager symMgr = item.Value;
                // Each manager is queued once, after all symbols, so it carries every main-symbol
                // id set during the loop.
                NetObjAdder.AddCreateMicroDoc<SymbolManager>(symMgr, "SymbolManager", "", qry);
            }

            // 更新 CVTreeStructure Root Nodes...
            CVTreeStructureUpdate cvTreeUpdater = new CVTreeStructureUpdate(msg, smTree, rootCatgs);
            // Adds the tree changes for the Connector node and all document nodes to the same
            // message.
            cvTreeUpdater.Add();

            // 傳送 message
            MessageSender msgSender = new MessageSender(msg);
            // Send(true) returns the reply message; a null reply or a negative Handshake counts as
            // failure.
            NetMessage rtnMsg = msgSender.Send(true);

            // A failed send is raised as an error, which the progress form shows to the user.
            if (rtnMsg == null || rtnMsg.Handshake < 0) throw new InvalidOperationException("Symbol upload to server failed.");
        }

        /// <summary>
        /// 讀取符號與 XML 對應 csv 關聯檔
        /// </summary>
        /// <param name="csvFiles"></param>
        /// <returns></returns>
        private List<SymbolXmlMatchTable> ReadSymbolXmlMatchTable(List<string> csvFiles) {
            List<SymbolXmlMatchTable> ret = new List<SymbolXmlMatchTable>();

            Type type = typeof(SymbolXmlMatchTable);
            // The expected column count is the number of public fields of SymbolXmlMatchTable, so
            // a row must have exactly that many comma-separated values.
            FieldInfo[] infos = type.GetFields();
            int fieldCount = infos.Count();

            if (csvFiles.Count == 0) return ret;

            // Only the first CSV file is read; any others in the list are ignored.
            string fileName = csvFiles[0];
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                using (StreamReader sr = new StreamReader(fs, Encoding.UTF8, false)) {   // 若沒有 BOM, 採 UTF8
                
                    string line = null;
                    string[] dataStrings = null;
                    // Reading stops at the first empty line, so rows after a blank line are not
                    // loaded; lines starting with # are skipped.
                    while ((line = sr.ReadLine()) != null) {
                        // 跳出條件...
                        if (string.IsNullOrEmpty(line)) return ret;

                        // # 開始的 line 不列入分析
                        if (line.Substring(0, 1).Equals("#")) continue;


                        dataStrings = line.Split(new char[] { ',' });
                        // 資訊缺少不分析
                        if (dataStrings.Count() != fieldCount) continue;
                        // Only rows whose seventh column trims to Housing are kept. Columns 0 to 7
                        // fill the fields below in order.
                        if (dataStrings[6].Trim() != "Housing") continue;

                        // Create object...
                        SymbolXmlMatchTable tmpTable = new SymbolXmlMatchTable();
                        tmpTable.XmlObjId = dataStrings[0].Trim();
                        tmpTable.XmlSymbolId = dataStrings[1].Trim();
                        tmpTable.LibraryId = dataStrings[2].Trim();
                        tmpTable.Series = dataStrings[3].Trim();
                        tmpTable.VendorPartnumber = dataStrings[4].Trim();
                        tmpTable.CustomerPartnumber = dataStrings[5].Trim();
                        tmpTable.Type = dataStrings[6].Trim();
                        tmpTable.SubType = dataStrings[7].Trim();

                        ret.Add(tmpTable);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 取得某目錄下所有符號的 XML 檔
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, CHS_Symbol> ReadSymbolXmlFigureMap(BackgroundWorker bw, DoWorkEventArgs e, List<string> xmlFiles) {
            Dictionary<string, CHS_Symbol> ret = new Dictionary<string, CHS_Symbol>();

            if (xmlFiles.Count == 0) return ret;

            // One CadControl is shared by all the importers.
            CadControl ctrl = new CadControl();


            // 設定進度條資訊準備
            _totalNumber = xmlFiles.Count();
            _currentWriteNumber = 0;
            // Resets the shared counters for the parsing phase.
            _status = IOStatus.Parser | IOStatus.Report;
            double reportWorkingNum = 0;
            double reportPerWorkingNum = 100 / (double)_totalNumber;


            foreach (string item in xmlFiles) {
                if (bw != null) bw.ReportProgress((int)reportWorkingNum);

                CHS_SymbolLibImporter reader = new CHS_SymbolLibImporter(ctrl, item);
                List<CHS_Symbol> symbols = reader.Do();

                // Symbols with an empty Id are skipped. The first symbol with a given Id wins, and
                // later ones with the same Id, in this file or a later one, are dropped.
                foreach (CHS_Symbol symbol in symbols) {
                    // 略過 object id 為空白者。
                    if (string.IsNullOrEmpty(symbol.Id)) continue;

                    // 屏除已被讀取的符號（以 object Id 判定）
                    if (!ret.ContainsKey(symbol.Id)) ret.Add(symbol.Id, symbol);
                }

                _currentWriteNumber++;
                reportWorkingNum += reportPerWorkingNum;

                // 完成檢查報告！
                if (bw != null) {
                    if (_currentWriteNumber == _totalNumber) bw.ReportProgress(100);
                    else bw.ReportProgress((int)reportWorkingNum);
                }

                // 中斷動作檢查
                if (Cancel(bw, e)) {
                    // On cancellation, the symbols read so far are returned with e.Cancel set.
                    e.Cancel = true;
                    return ret;
                }
            }

            if (reportWorkingNum < 100.0) bw.ReportProgress(100);

            return ret;
        }

        /// <summary>
        /// 將列表轉換為以 XmlSymbolId 為索引值的 Dictionary，以 SymbolXmlMatchTable 為 value 的對應表。
        /// </summary>
        /// <param name="mTables"></param>
        /// <returns></returns>
        private Dictionary<string, List<SymbolXmlMatchTable>> CvtSymbolXmlMatchTableMap(List<SymbolXmlMatchTable> mTables) {
            Dictionary<string, List<SymbolXmlMatchTable>> ret = new Dictionary<string, List<SymbolXmlMatchTable>>();

            if (mTables.Count == 0) return ret;

            // Rows keep file order within each key: rows (S1, L1), (S1, L2), (S2, L1) give S1 with
            // two rows and S2 with one.
            foreach (SymbolXmlMatchTable item in mTables) {
                // CHS_Symbol.XmlId 為空白者，不列入
                if (string.IsNullOrEmpty(item.XmlSymbolId)) continue;

                if (!ret.ContainsKey(item.XmlSymbolId)) {
                    ret.Add(item.XmlSymbolId, new List<SymbolXmlMatchTable>() { item });
                } else {
                    ret[item.XmlSymbolId].Add(item);
                }
            }

            return ret;
        }

        /// <summary>
        /// 判斷是否已經按下中斷鈕
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool Cancel(BackgroundWorker bw, DoWorkEventArgs e) {
            // 中斷動作檢查
            if (bw != null && bw.CancellationPending) {
                // Waits 1.2 seconds before flagging cancellation; callers also set e.Cancel
                // themselves.
                Thread.Sleep(1200);
                e.Cancel = true;
                return true;
            }
            return false;
        }

        #region IDataIO members

        /// <summary>
        /// Nothing is undone here: Rollback reports success and RollbackFault is always null.
        /// </summary>
        public bool Rollback() {
            return true;
        }

        public object RollbackFault {
            get { return null; }
        }

        public void AfterCompleteWork() {
        }

        /// <summary>
        /// Totals and WorkingNumber report the counters of whichever phase ran last.
        /// </summary>
        public int Totals {
            get { return _totalNumber; }
        }

        public int WorkingNumber {
            get { return _currentWriteNumber; }
        }

        public IOStatus Status {
            get { return _status; }
        }
        #endregion
    }
}
