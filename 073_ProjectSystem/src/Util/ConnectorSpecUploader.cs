/*
 * Remaps connector library links across every design of a project from an Excel sheet the user
 * picks. BuildConnectorSpecDB indexes the CHS housing library entries by a part+customer+vendor
 * key and by vendor number alone. It then reads the first worksheet into ConnectorSpec records
 * keyed by connector name, linking each to a library id by full key, else by vendor number.
 * UpdateConnectorLinkIDsAllDesign loads each design, sets LibraryId and used revision on
 * connectors whose name has a spec with a library id, and hands the diagrams and touched shared
 * connectors to UpdateDB in SpecUploader. A progress splash covers the work from file choice to
 * the end.
 */
using AccessConfigService;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Localization;
using LocalizationPackage;
using NetDataPkg.LibBaseData;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Controller;

namespace ProjectSystem.Util
{
    public class ConnectorSpecUploader : SpecUploader
    {
        private readonly string _fileName;
        /// <summary>
        /// Specs by connector name. BuildConnectorSpecDB replaces this map as a whole and
        /// UpdateConnectorLinkIDsAllDesign reads it, so the build must run first.
        /// </summary>
        private Dictionary<string, ConnectorSpec> _connectorSpecDB;

        public ConnectorSpecUploader(IApp app, IProject project, string fileName)
            : base(app, project)
        {
            _fileName = fileName;
            _connectorSpecDB = new Dictionary<string, ConnectorSpec>();
        }

        public override bool Do()
        {
            MenuLocalizer l = _app.Localizer;
            string caption = "Connector LIB ID Re-mapping";

            OpenFileDialog dlg = new OpenFileDialog()
             {
                 Filter = "Excel files (*.xls or .xlsx)|*.xls;*.xlsx",
                 Title = caption,
                 Multiselect = false
             };
            if (dlg.ShowDialog() != DialogResult.OK)
                return false;

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            // Any splash already shown is closed so the updating panel can be shown.
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlUpdating));

            string fileExtension = Path.GetExtension(dlg.FileName);
            string errM1 = l.GetCaption(MenuStrings.File_Dbf_error_);

            // The build returns false only when the housing library lookup is null or empty. That
            // case and a sheet yielding no specs get separate messages.
            if (!BuildConnectorSpecDB(dlg.FileName, fileExtension))
            {
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm(false);
                XtraMessageBox.Show(errM1, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (_connectorSpecDB.Count == 0)
            {
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm(false);
                errM1 = l.GetCaption(MenuStrings.Connection_plz);
                XtraMessageBox.Show(errM1, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            bool result = UpdateConnectorLinkIDsAllDesign();

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);

            return result;
        }

        /// <summary>
        /// Both lookups keep the first library id seen for a key, so later duplicates in the
        /// housing data are ignored.
        /// </summary>
        private bool BuildConnectorSpecDB(string wireSpecExcelFilePath, string fileExtension)
        {
            Dictionary<string, LibraryInfo> housingCatDB = DBCommand.GetLibraryInfosByType("Housing", Apps.CHS);
            if (housingCatDB == null)
                return false;

            if (housingCatDB.Count == 0)
                return false;

            // One builder is reused, and the Clear before each key stops keys from running
            // together.
            StringBuilder keyBuilder = new StringBuilder();

            Dictionary<string, string> sameLibKeyDB = new Dictionary<string, string>();
            Dictionary<string, string> sameVenderPartNumberDB = new Dictionary<string, string>();

            LibraryBasis libBasis;
            string part;
            string customer;
            string vendor;
            string key;

            foreach (LibraryInfo item in housingCatDB.Values)
            {
                libBasis = item.LibBase;

                part = libBasis.PARTNo;
                customer = libBasis.CustomerNo;
                vendor = libBasis.SerialNo;

                keyBuilder.Clear();
                keyBuilder.Append(part);
                keyBuilder.Append(customer);
                keyBuilder.Append(vendor);

                // The key is a plain concatenation with no separator. For example, part "A1",
                // customer "B" and vendor "C9" give "A1BC9", the same key as part "A", customer
                // "1B" and vendor "C9".
                key = keyBuilder.ToString();
                if (!sameLibKeyDB.ContainsKey(key))
                    sameLibKeyDB.Add(key, libBasis.Id);

                // The vendor number alone is the fallback index when the full key has no match.
                if (!sameVenderPartNumberDB.ContainsKey(vendor))
                    sameVenderPartNumberDB.Add(vendor, libBasis.Id);
            }

            Dictionary<string, ConnectorSpec> db = new Dictionary<string, ConnectorSpec>();

            using (FileStream fs = new FileStream(wireSpecExcelFilePath, FileMode.Open, FileAccess.Read))
            {
                // The file extension chooses the HSSF or XSSF reader through the base class
                // Workbook.
                IWorkbook workbook = Workbook(fs, fileExtension);

                ISheet sheet = workbook.GetSheetAt(0);
                // 1048576 is the row limit of an .xlsx sheet. Reading normally stops earlier, at
                // the first row the sheet does not hold.
                int maxRow = 1048576;
                // Reading starts at row index 1, so row 0 is never read. Columns 1 to 4 give the
                // name and the part, customer and vendor numbers.
                for (int r = 1; r < maxRow; r++)
                {
                    IRow row = sheet.GetRow(r);
                    // A missing row ends the scan, so rows after a gap are not read.
                    if (row == null)
                    {
                        break;
                    }
                    // An empty cell is read as empty text, and a numeric cell as its displayed text.
                    string name = CellText(row.GetCell(1));
                    part = CellText(row.GetCell(2));
                    customer = CellText(row.GetCell(3));
                    vendor = CellText(row.GetCell(4));
                    keyBuilder.Clear();
                    keyBuilder.Append(part);
                    keyBuilder.Append(customer);
                    keyBuilder.Append(vendor);
                    key = keyBuilder.ToString();

                    // Only the first row for a connector name is kept, and later rows with the
                    // same name are skipped.
                    if (!db.ContainsKey(name))
                    {
                        ConnectorSpec spec = new ConnectorSpec()
                        {
                            Key = key,
                            Name = name,
                            PartNumber = part,
                            CustomerPartNumber = customer,
                            VendorPartNumber = vendor,
                        };

                        // For example, a row whose full key matches no library entry but whose
                        // vendor number does gets that vendor's library id. With neither match,
                        // LibKey stays unset.
                        if (sameLibKeyDB.ContainsKey(key))
                        {
                            spec.LibKey = sameLibKeyDB[key];
                        }
                        else
                        {
                            if (sameVenderPartNumberDB.ContainsKey(vendor))
                                spec.LibKey = sameVenderPartNumberDB[vendor];
                        }
                        db.Add(name, spec);
                    }
                }
            }

            // The field is replaced only after the whole sheet has been read.
            _connectorSpecDB = db;
            return true;
        }

        /// <summary>
        /// A formula cell whose cached result is text returns that cached string without evaluating
        /// the formula. Every other non-text cell goes through DataFormatter.
        /// </summary>
        private static string CellText(ICell cell)
        {
            if (cell == null)
                return string.Empty;
            if (cell.CellType == CellType.String
                || (cell.CellType == CellType.Formula && cell.CachedFormulaResultType == CellType.String))
                return cell.StringCellValue;
            return new DataFormatter().FormatCellValue(cell);
        }

        private bool UpdateConnectorLinkIDsAllDesign()
        {
            //2. 해당 프로젝트를 검색하여 design ID 목록만 가져온다.
            Dictionary<string, DesignDB> designs = _project.FindDesigns();
            if (designs == null)
                return false;

            //4. db정보와 일치할 경우 연결을 업데이트한다.
            //   업데이트 후에 공유통로의 connector 정보도 변경 한다.
            Dictionary<string, EntityPack> sharedEntities = new Dictionary<string, EntityPack>();
            PropertyNames pn = new PropertyNames();
            Dictionary<string, ICircuitDesign> diagrams = new Dictionary<string, ICircuitDesign>();
            int r = -1;

            foreach (DesignDB p in designs.Values)
            {
                // Each design is loaded from its stored record, and the loaded diagram is kept by
                // design id for the save.
                DiagramMsgPackLoader dl2 = new DiagramMsgPackLoader(_app, p, null);
                ICircuitDesign d2 = dl2.Load(true);
                if (!diagrams.ContainsKey(p.Id))
                    diagrams.Add(p.Id, d2);

                Design c = (Design)d2.CDocument;

                foreach (ICircuitEntity u in c.UsageMgr.Entities.Values)
                {
                    Usage use = u as Usage;
                    if (use == null)
                        continue;

                    string ec = use.EntityConnectivityId;
                    // A usage is skipped unless its entity connection exists. The connection's
                    // Shared flag decides whether the connector is read from the project's shared
                    // entity manager or from the design's own.
                    var c1 = c.EntityConnMgr.Find<EntityConn>(ec);
                    if (c1 == null)
                        continue;

                    ConnectorEntity temp = null;

                    if (c1.Shared)
                        temp = _project.ShareEntityMgrFromMemory.Find<ConnectorEntity>(use.Id);
                    else
                        temp = c.EntityMgr.Find<ConnectorEntity>(use.Id);

                    if (temp == null)
                        continue;

                    if (!_connectorSpecDB.ContainsKey(temp.Name))
                        continue;

                    // Shared connectors with a spec are collected once per usage id, even when the
                    // spec has no library id, and UpdateDB writes them back to the shared manager.
                    if (c1.Shared && !sharedEntities.ContainsKey(use.Id))
                        sharedEntities.Add(use.Id, temp);

                    var spec = _connectorSpecDB[temp.Name];
                    string libKey = spec.LibKey;
                    // An empty library id leaves the connector untouched.
                    if (!string.IsNullOrEmpty(libKey))
                    {
                        string libRev = spec.Revision;
                        r = -1;
                        // A revision that fails to parse gives 0, because TryParse sets its out
                        // value to 0 on failure.
                        int.TryParse(libRev, out r);

                        temp.LibraryId = libKey;
                        temp.UsedRevisionNumber = r;
                    }
                }
            }
            // Passing false for updateDrawing means only entity managers are saved, not drawings.
            return UpdateDB(diagrams, sharedEntities, false);
        }
    }
}
