/*
 * Reads pairs of connector name and harness code from the first sheet of a chosen Excel file and
 * writes the codes onto connector entities. Upload first fetches the project, its designs and all
 * of their entity managers from the Wiring database. Only then does it show the file dialog and
 * pass the file to LoadHarnessCodes. Updates changes the fetched managers in place, and those same
 * objects are sent back through SendUpdateContent. The success message appears only when sending
 * reports success.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ProjectSystem.Util
{
    public class ConnectorHarnessCodeUploader
    {
        #region Members

        readonly string _projectId;

        #endregion

        public ConnectorHarnessCodeUploader(string projectId)
        {
            _projectId = projectId;
        }

        public bool Upload()
        {
            // Returns false without any dialog when the id is empty or the project is not found.
            // It also returns false when the user cancels the dialog.
            if (string.IsNullOrEmpty(_projectId)) return false;

            string domain = CommPackage.Apps.Wiring.ToString();
            string db = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, domain);

            var project = NetObjGetter.FindDocument<ProjectDB>(db, NetDataPkg.CollectionNames.Project, _projectId);
            if (project == null) return false;

            var designs = NetObjGetter.FindDocuments<DesignDB>(db, NetDataPkg.CollectionNames.Project, project.DesignIds.Keys);

            // The project's own entity manager is collected together with one manager per design.
            List<string> emIds = new List<string>() { project.EntityMgrId };
            foreach (var des in designs)
            {
                emIds.Add(des.Value.EntityMgrId);
            }

            var entMgrs = NetObjGetter.FindDocuments<EntityManager>(db, NetDataPkg.CollectionNames.CircuitEntityManager, emIds);

            OpenFileDialog dlg = new OpenFileDialog
            {
                Filter = "Excel files (*.xls or .xlsx)|*.xls;*.xlsx",
                Title = "엑셀 파일 선택",
                Multiselect = false,
            };

            if (dlg.ShowDialog() != DialogResult.OK)
                return false;

            string extension = Path.GetExtension(dlg.FileName);

            var harnessCodes = LoadHarnessCodes(dlg.FileName, extension);

            // update
            Updates(entMgrs, harnessCodes);

            // send
            var successed = NetObjUtil.SendUpdateContent(db, NetDataPkg.CollectionNames.CircuitEntityManager, new List<EntityManager>(entMgrs.Values));

            if (successed)
                XtraMessageBox.Show("업데이트 성공", "커넥터 하네스 코드 업로드", MessageBoxButtons.OK, MessageBoxIcon.Information);

            return successed;
        }

        /// <summary>
        /// Row 0 is treated as a header and skipped. Column A holds the harness code and column B
        /// the connector name. Reading stops at the first missing row, so a gap ends the list. Rows
        /// with an empty code or name are skipped, only the code is trimmed, and the first row with
        /// a given name wins.
        /// </summary>
        Dictionary<string, string> LoadHarnessCodes(string filePath, string fileExtension)
        {
            Dictionary<string, string> codes = new Dictionary<string, string>();

            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                IWorkbook wb = Workbook(stream, fileExtension);
                ISheet sheet = wb.GetSheetAt(0);

                // This bound is the largest row count of an .xlsx sheet.
                int lastRowIndex = 1048576;

                for (int r = 1; r < lastRowIndex; r++)
                {
                    IRow row = sheet.GetRow(r);

                    if (row == null)
                    {
                        break;
                    }

                    var harnessCell = row.GetCell(0);
                    var connCell = row.GetCell(1);

                    string harness = CellText(harnessCell);
                    if (string.IsNullOrEmpty(harness)) continue;
                    harness = harness.Trim();

                    string conName = CellText(connCell);
                    if (string.IsNullOrEmpty(conName)) continue;
                    if (codes.ContainsKey(conName)) continue;

                    codes.Add(conName, harness);
                }
            }

            return codes;
        }

        /// <summary>
        /// Text of a cell, or null for a missing cell; a number is read as it is shown.
        /// </summary>
        static string CellText(ICell c)
        {
            // Numeric cells go through DataFormatter so the text matches what the sheet shows; for
            // example, a stored 12.0 reads as "12". All other cells are read as a string value.
            return c == null ? null : (c.CellType == CellType.Numeric ? new DataFormatter().FormatCellValue(c) : c.StringCellValue);
        }

        IWorkbook Workbook(FileStream fs, string fileExtension)
        {
            // Only ".xls", in any letter case, opens as the older binary format. Every other
            // extension is opened as .xlsx.
            if (fileExtension.Equals(".xls", StringComparison.OrdinalIgnoreCase))
                return new HSSFWorkbook(fs);
            else
                return new XSSFWorkbook(fs);
        }

        /// <summary>
        /// Entities that are not connectors, and connectors whose name is not in the file, are left
        /// unchanged. Names must match exactly, including letter case.
        /// </summary>
        void Updates(Dictionary<string, EntityManager> ents, Dictionary<string, string> codes)
        {
            // Entity Manager
            foreach (var em in ents.Values)
            {
                // Entity
                foreach (var ent in em.Entities.Values)
                {
                    var connEnt = ent as ConnectorEntity;

                    if (connEnt == null) continue;

                    var name = connEnt.Name;

                    if (!codes.ContainsKey(name)) continue;

                    connEnt.HarnessCode = codes[name];
                }
            }
        }
    }
}
