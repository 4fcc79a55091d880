/*
 * Imports connector symbols from XML files, links them to libraries through a CSV match table, and
 * saves them to the SymbolEditor database as a background job. Work first reads the CSV rows and
 * groups them by XML symbol id, then imports the XML symbols. For each symbol it builds one
 * SymbolDocument and drawing, one SymbolManager per library id, and a tree node under a Connector
 * root. All of this is queued into one NetMessage that is sent once at the end. The counters and
 * status fields are shared by the reading and writing phases and are exposed through the IDataIO
 * properties for progress display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using AccessConfigService;
using CacheDB;
// using CacheDB.Cache; (no file declares this namespace)
// using CacheDB.CacheItems.System; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ProjectSystem.IO;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Setting; (no file declares this namespace)
using CommPackage;
using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Figure; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using NetDataAccess;
using NetDataPkg;
using WiringSystem.Logic.IO;
using WiringSystem.Logic.IO.Import;

namespace ProjectSystem.Util
{
    public class SymbolXmlUploader : IDataIO
    {
        AboveApp _app;
        /// <summary>
        /// _totalNumber, _currentWriteNumber and _status are reset by each phase: the file count
        /// and Reading while importing XML, then the symbol count and Writing while saving.
        /// </summary>
        int _totalNumber;
        int _currentWriteNumber;
        IOStatus _status;
        List<string> _csvTables;
        List<string> _xmlSymbols;

        public SymbolXmlUploader(AboveApp app, List<string> csvTables, List<string> xmlSymbols)
        {
            _app = app;
            _csvTables = csvTables;
            _xmlSymbols = xmlSymbols;
            _currentWriteNumber = 0;
            _status = IOStatus.None;
        }


        /// <summary>
        /// When sender is not a BackgroundWorker, progress reports and cancellation checks are
        /// skipped. It returns silently, sending nothing, when either input list is empty, no CSV
        /// row survives grouping, or no symbol is imported.
        /// </summary>
        public void Work(object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            if (_csvTables.Count == 0 || _xmlSymbols.Count == 0) return;

            // 1.先導入csv 對應表。需要將一個sid,對應的資訊找出來,用map紀錄
            var matchTables = ReadSymbolXmlMatchTable(_csvTables);
            var matchTableMap = CvtSymbolXmlMatchTableMap(matchTables);
            if (matchTableMap.Count == 0) return;
            // 2.要將資訊讀到xml 圖形資訊裡頭
            var figMap = ReadSymbolXmlFigureMap(bw, e, _xmlSymbols);
            if (figMap.Count == 0) return;
            // 3.一個個存回db
            #region 準備NetMessage
            var msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            var domainName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            // The existing SymbolTree document is loaded so the new nodes extend it; when none
            // exists, a new one flagged FirstCreate is built.
            var treeDoc = NetObjGetter.FindDocument<CVTreeStructure>(domainName, CollectionNames.CVTreeStructure,
                "SymbolTree");
            if (treeDoc == null)
            {
                treeDoc = new CVTreeStructure() {Id = "SymbolTree", FirstCreate = true};
            }
            #endregion
            _totalNumber = figMap.Count();
            _currentWriteNumber = 0;
            _status = IOStatus.Writing;
            var percentageValue = 0.0;
            // Each symbol adds an equal share of 100: with 4 symbols, itValue is 25, so progress
            // goes 0, 25, 50, 75 and then 100 on the last.
            var itValue = 100.0 / _totalNumber;
            var libMgrMap = new Dictionary<string, SymbolManager>();
            var cvTrees = new List<CVTreeNode>();
            var root = new CVTreeNode()
            {
                Name = "Connector",
                Level = (int) MainTreeLevel.Root,
                Catg = (int) SymbolType.Connector
            };
            // 放入根節點
            cvTrees.Add(root);
            // 需要加入的 tag 
            var setTags = new List<string>()
            {
                SystemVariables.CSOLT.ToString(),
                SystemVariables.CSName.ToString(),
                SystemVariables.CSSeries.ToString(),
                SystemVariables.CSCustomerPN.ToString(),
                SystemVariables.CSVendorPN.ToString()
            };

            // Each entry's five system variable tags are set before its figures are gathered.
            foreach (var kvp in figMap)
            {
                if (bw != null) bw.ReportProgress((int)percentageValue);
                var fs = new List<IFigure>();
                var sm = kvp.Value;
                sm.SetTags(setTags);

                var doc = new SymbolDocument();
                doc.ParentId = root.Id;
                doc.Name = sm.Name;
                var cad = new CadControl();
                cad.Id = doc.Id;
                fs.AddRange(sm.Figures);
                fs.AddRange(sm.TemplateFigures);
                fs.Add(sm.TopPartNumTxt);
                fs.Add(sm.BtmLeftPartNumTxt);
                fs.Add(sm.BtmRightPartNumTxt);
                fs.Add(sm.NameTxt);
                // 需要轉換成0,0 作為原點
                var v2 = new Vector2D(-sm.Bnd.Left, -sm.Bnd.Bottom);
                foreach (var f in fs)
                {
                    f.Move(v2);
                    cad.FigureContainer.AddFigure(f);
                }

                // Symbols are matched by their id against the XmlSymbolId column; a symbol without
                // a match is still saved, just with no library ids.
                if (matchTableMap.ContainsKey(sm.Id))
                {
                    var vs = matchTableMap[sm.Id];
                    foreach (var s in vs)
                    {
                        // A SymbolManager is created the first time a library id appears; each
                        // later symbol for that library calls SetMainSymbolId on the same manager
                        // again.
                        if (!libMgrMap.ContainsKey(s.LibraryId))
                        {
                            var lm = new SymbolManager();
                            lm.Id = s.LibraryId;
                            lm.SetMainSymbolId(SymbolViewType.Schematic, doc.Id);
                            libMgrMap.Add(lm.Id, lm);
                        }
                        else
                        {
                            var lm = libMgrMap[s.LibraryId];
                            lm.SetMainSymbolId(SymbolViewType.Schematic, doc.Id);
                        }
                        doc.AddLibraryId(s.LibraryId);
                    }
                }

                // Each document becomes a SymbolDocument-level node under the Connector root and
                // shares its category.
                var cvt = new CVTreeNode(doc.Id, doc.ParentId, doc.Name, (int)MainTreeLevel.SymbolDocument)
                {
                    Catg = root.Catg
                };
                cvTrees.Add(cvt);
                // Both saves only queue queries on msg; nothing reaches the server until the send
                // after the loop.
                NetObjAdder.AddSaveSzDoc(msg, domainName, CollectionNames.SymbolDocument, doc, "SymbolDocument", "");
                NetObjAdder.AddSaveSzDrawingDoc(msg, domainName,
                    CollectionNames.Drawing, cad.FigureContainer as BasicFigureContainer, cad.Id,
                    Apps.ParkAssemblyLibraryDesigner.ToString());

                // 完成工作
                percentageValue = percentageValue + itValue;
                _currentWriteNumber++;
                if (bw != null)
                {
                    if (_currentWriteNumber == _totalNumber) bw.ReportProgress(100);
                    else bw.ReportProgress((int)percentageValue);
                }
                // Cancelling here returns before the library managers and tree are queued and
                // before the send, so a cancelled run stores nothing.
                if (Cancel(bw, e))
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Reports 100 once more when the summed floating-point shares end below 100.
            if (bw != null && percentageValue < 100.0) bw.ReportProgress(100);
            // 更新 library manager 
            foreach (var kvp in libMgrMap)
            {
                var lm = kvp.Value;
                NetObjAdder.AddSaveSzDoc(msg, domainName, CollectionNames.SymbolAndLibraryPair, lm,
                    "SymbolManager", "");
            }
            // CVTreeStructureUpdate adds the tree changes to the same msg, so the single Send
            // below carries documents, drawings, managers and tree together.
            var cmd = new CVTreeStructureUpdate(msg, treeDoc, cvTrees, domainName);
            cmd.Add();

            var messageSender = new MessageSender(msg);
            var msg_send = messageSender.Send(true);
            // A failed send is raised as an error, which the progress form shows to the user.
            if (msg_send == null || msg_send.Handshake < 0) throw new InvalidOperationException("Symbol upload to server failed.");
        }

        /// <summary>
        /// Reads only the first CSV path. A row is kept only when its piece count equals the number
        /// of public fields of SymbolXmlMatchTable; indexes 0 to 7 are then mapped in order.
        /// </summary>
        List<SymbolXmlMatchTable> ReadSymbolXmlMatchTable(List<string> csvFiles)
        {
            var figMap = new List<SymbolXmlMatchTable>();
            // 讓資料和欄位,用一個 parser
            var infoType = typeof(SymbolXmlMatchTable);
            var fields = infoType.GetFields();
            var fieldCount = fields.Count();
            if (csvFiles.Count == 0) return figMap;
            var fileName = csvFiles[0];
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var sr = new StreamReader(fs, Encoding.UTF8, false)) {
                string line = null;
                string[] values = null;
                // Reading stops at the first empty line, so rows after a blank line are ignored;
                // lines starting with # are skipped.
                while ((line = sr.ReadLine()) != null) {
                    // 為了讀取最後一個空行 ""
                    if (string.IsNullOrEmpty(line)) return figMap;
                    // 註解
                    if (line.Substring(0, 1).Equals("#")) continue;
                    // Splitting on commas has no quote handling, so a value containing a comma
                    // changes the piece count and the row is dropped.
                    values = line.Split(',');
                    // 如果數量等於欄位,表示可以解
                    if (values.Count() != fieldCount) continue;
                    // 過濾非 Housing
                    if (values[6].Trim() != "Housing") continue;
                    // Every value is trimmed; column 6 has already been checked to be Housing.
                    var d = new SymbolXmlMatchTable();
                    d.XmlObjId = values[0].Trim();
                    d.XmlSymbolId = values[1].Trim();
                    d.LibraryId = values[2].Trim();
                    d.Series = values[3].Trim();
                    d.VendorPartnumber = values[4].Trim();
                    d.CustomerPartnumber = values[5].Trim();
                    d.Type = values[6].Trim();
                    d.SubType = values[7].Trim();
                    figMap.Add(d);
                }
            }
            return figMap;
        }

        /// <summary>
        /// Imports each XML file with CHS_SymbolLibImporter and keys the results by symbol id.
        /// Entries with an empty id are dropped, and when an id repeats within or across files, the
        /// first one read is kept. Progress is reported per file. On cancellation, the symbols read
        /// so far are returned with e.Cancel set.
        /// </summary>
        Dictionary<string, CHS_Symbol> ReadSymbolXmlFigureMap(BackgroundWorker bw, DoWorkEventArgs e, List<string> xmlFiles)
        {
            var figMap = new Dictionary<string, CHS_Symbol>();
            if (xmlFiles.Count == 0) return figMap;
            // 匯入時需要 CadControl 這個類別,將其轉換成電路圖需要的類別,但實際上用不到這個
            var cad = new CadControl();
            _totalNumber = xmlFiles.Count();
            _currentWriteNumber = 0;
            _status = IOStatus.Reading;
            var percentageValue = 0.0;
            var itValue = 100.0 / _totalNumber;
            foreach (var file in xmlFiles)
            {
                if (bw != null) bw.ReportProgress((int)percentageValue);
                var lib = new CHS_SymbolLibImporter(cad, file);
                var rs = lib.Do();
                foreach (var r in rs)
                {
                    if (string.IsNullOrEmpty(r.Id))
                    {
                        continue;
                    }
                    if (!figMap.ContainsKey(r.Id)) // 同一檔案的格式是必需是相同的,因此只保留第一個即可
                        figMap.Add(r.Id, r);
                }
                percentageValue = percentageValue + itValue;
                _currentWriteNumber++;
                if (bw != null)
                {
                    if (_currentWriteNumber == _totalNumber) bw.ReportProgress(100);
                    else bw.ReportProgress((int)percentageValue);
                }
                if (Cancel(bw, e))
                {
                    e.Cancel = true;
                    return figMap;
                }
            }
            if (percentageValue < 100.0) bw.ReportProgress(100);
            return figMap;
        }

        /// <summary>
        /// Groups rows by XmlSymbolId in input order and drops rows with an empty id: rows (S1,
        /// L1), (S1, L2), (S2, L3) give S1 with two rows and S2 with one.
        /// </summary>
        Dictionary<string, List<SymbolXmlMatchTable>> CvtSymbolXmlMatchTableMap(List<SymbolXmlMatchTable> mTables)
        {
            Dictionary<string, List<SymbolXmlMatchTable>> map = new Dictionary<string, List<SymbolXmlMatchTable>>();
            if (mTables.Count == 0) return map;
            foreach (var m in mTables)
            {
                if (string.IsNullOrEmpty(m.XmlSymbolId))
                {
                    continue;
                }
                if (!map.ContainsKey(m.XmlSymbolId)) // 如果沒有包含
                {
                    map.Add(m.XmlSymbolId, new List<SymbolXmlMatchTable>() { m });
                }
                else
                {
                    map[m.XmlSymbolId].Add(m);
                }
            }
            return map;
        }
        // 要不要取消
        bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            // On a pending cancellation it waits 1.2 seconds, sets e.Cancel and returns true;
            // callers then set e.Cancel too and leave their loops.
            if (bw != null && bw.CancellationPending)
            {
                Thread.Sleep(1200);
                e.Cancel = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Nothing is undone: it always reports success, and RollbackFault is always null.
        /// </summary>
        public bool Rollback()
        {
            return true;
        }

        public object RollbackFault
        {
            get { return null; }
        }

        public void AfterCompleteWork()
        {
        }

        /// <summary>
        /// Totals and WorkingNumber reflect whichever phase last set the counters, so they restart
        /// when Work moves from reading to writing.
        /// </summary>
        public int Totals
        {
            get { return _totalNumber; }
        }

        public int WorkingNumber
        {
            get { return _currentWriteNumber; }
        }

        public IOStatus Status
        {
            get { return _status; }
        }

    }
}
