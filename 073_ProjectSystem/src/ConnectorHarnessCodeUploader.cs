/*
 * Reads one harness code per connector name from the first sheet of an Excel file the user picks.
 * It writes those codes onto the matching connector entities of a project, then sends the changed
 * entity managers back. Upload first loads the project, its designs and the entity managers of the
 * project and of each design. LoadHarnessCodes then builds a name-to-code map, Updates applies it
 * in place, and one SendUpdateContent call sends every manager. A failed lookup or a cancelled
 * dialog returns false before any file is read.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using NetDataPkg;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ProjectSystem
{
    public class ConnectorHarnessCodeUploader
    {
        private readonly string _projectId;

        public ConnectorHarnessCodeUploader(string projectId)
        {
            _projectId = projectId;
        }

        public bool Upload()
        {
            if (string.IsNullOrEmpty(_projectId)) return false;
            var module = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.ProjectManager.ToString());
            var project = NetObjGetter.FindDocument<ProjectDB>(module, CollectionNames.Project, _projectId);
            if (project == null) return false;
            // The design documents are looked up by the keys of DesignIds, in the Project
            // collection.
            var designs = NetObjGetter.FindDocuments<DesignDB>(module, CollectionNames.Project, project.DesignIds.Keys);
            if (designs == null) return false;
            // The project's own manager comes first, then one per design, so connectors held at
            // both levels get updated.
            var mgrIds = new List<string> { project.EntityMgrId };
            foreach (var design in designs)
            {
                mgrIds.Add(design.Value.EntityMgrId);
            }
            var ents = NetObjGetter.FindDocuments<EntityManager>(module, CollectionNames.EntityManager, mgrIds);
            if (ents == null) return false;

            var dialog = new OpenFileDialog
            {
                Filter = "Excel files (*.xls or .xlsx)|*.xls;*.xlsx",
                Title = "엑셀 파일 선택",
                Multiselect = false
            };

            if (dialog.ShowDialog() != DialogResult.OK) return false;

            var ext = Path.GetExtension(dialog.FileName);
            var codes = LoadHarnessCodes(dialog.FileName, ext);
            Updates(ents, codes);

            // Every loaded manager is sent, changed or not. The success box is shown only when the
            // send reports true.
            var ret = NetObjUtil.SendUpdateContent(module, CollectionNames.EntityManager, new List<EntityManager>(ents.Values));
            if (ret) XtraMessageBox.Show("업데이트 성공", "커넥터 하네스 코드 업로드", MessageBoxButtons.OK, MessageBoxIcon.Information);

            return ret;
        }

        /// <summary>
        /// Row 0 is skipped as a header; column A holds the code and column B the connector name.
        /// Reading stops at the first missing row, so a row that does not exist ends the list. Rows
        /// with an empty code or name are skipped. For a repeated name, the first row wins and
        /// later ones are ignored.
        /// </summary>
        private Dictionary<string, string> LoadHarnessCodes(string filePath, string fileExtension)
        {
            var codes = new Dictionary<string, string>();
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                IWorkbook workbook = Workbook(fs, fileExtension);
                ISheet sheet = workbook.GetSheetAt(0);
                // 1048576 is the row limit of an .xlsx sheet. In practice the loop ends at the
                // first null row.
                int endRIdx = 1048576;
                for (int r = 1; r < endRIdx; r++)
                {
                    var row = sheet.GetRow(r);
                    if (row == null)
                    {
                        break;
                    }

                    var cellCode = row.GetCell(0);
                    var cellConnectorName = row.GetCell(1);
                    // A cell holding a number is read as it is shown.
                    var harnessCode = CellText(cellCode);
                    if (string.IsNullOrEmpty(harnessCode)) continue;
                    // Only the code is trimmed. The name is kept as read, so it must match
                    // connector.Name exactly, spaces included.
                    harnessCode = harnessCode.Trim();

                    var connectorName = CellText(cellConnectorName);
                    if (string.IsNullOrEmpty(connectorName)) continue;
                    if (codes.ContainsKey(connectorName)) continue;
                    codes.Add(connectorName, harnessCode);
                }
            }
            return codes;
        }

        /// <summary>
        /// Text of a cell, or null for a missing cell; a number is read as it is shown.
        /// </summary>
        private static string CellText(ICell c)
        {
            return c == null ? null : (c.CellType == CellType.Numeric ? new DataFormatter().FormatCellValue(c) : c.StringCellValue);
        }

        private IWorkbook Workbook(FileStream fs, string fileExtension)
        {
            // ".xls", in any case, picks the old binary format; every other extension is opened as
            // .xlsx.
            if (fileExtension.Equals(".xls", System.StringComparison.OrdinalIgnoreCase)) return new HSSFWorkbook(fs);
            return new XSSFWorkbook(fs);
        }

        /// <summary>
        /// Sets HarnessCode on each ConnectorEntity whose Name is a key in codes. Other entities
        /// and unmatched connectors keep their values. The default string comparer makes the match
        /// case-sensitive.
        /// </summary>
        private void Updates(Dictionary<string, EntityManager> ents, Dictionary<string, string> codes)
        {
            foreach (var ent in ents.Values)
            {
                foreach (var cent in ent.Entities.Values)
                {
                    ConnectorEntity connector = cent as ConnectorEntity;
                    if (connector == null) continue;
                    string name = connector.Name;
                    if (!codes.ContainsKey(name)) continue;
                    connector.HarnessCode = codes[name];
                }
            }
        }
    }
}
