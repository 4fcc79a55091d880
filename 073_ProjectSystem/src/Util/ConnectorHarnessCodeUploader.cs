/*
 * Reads connector-to-harness code pairs from an Excel sheet and writes them onto the connector
 * entities of a harness project. Upload fetches the project, its designs and the entity managers
 * of both the project and each design. It then asks the user for a file, fills a code map, sets
 * HarnessCode on matching connectors and sends every fetched entity manager back. A failed lookup,
 * a cancelled dialog or a failed send returns false; only success shows a message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NetDataPkg;

namespace ProjectSystem.Util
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
            if (string.IsNullOrEmpty(_projectId))
                return false;

            string apName = Apps.HarnessApp.ToString();
            ProjectDB proj = NetObjGetter.FindOneDocument<ProjectDB>(Tables.Projects, _projectId, apName);
            if (proj == null)
                return false;

            Dictionary<string, DesignDB> designDBs = NetObjGetter.FindDocuments<DesignDB>(Tables.Projects, proj.DesignIds.Keys, apName);
            if (designDBs == null)
                return false;

            // The project's own entity manager comes first, followed by one per fetched design.
            List<string> entMgrIds = new List<string>(){proj.EntityMgrId};
            foreach (var designItem in designDBs)
            {
                entMgrIds.Add(designItem.Value.EntityMgrId);
            }

            Dictionary<string, EntityManager> ems = NetObjGetter.FindDocuments<EntityManager>(Tables.EntityManagers, entMgrIds, apName);
            if (ems == null)
                return false;

            OpenFileDialog dlg = new OpenFileDialog
                                     {
                                         Filter = "Excel files (*.xls or .xlsx)|*.xls;*.xlsx",
                                         Title = "엑셀 파일 선택",
                                         Multiselect = false
                                     };

            if (dlg.ShowDialog() != DialogResult.OK)
                return false;

            string extension = Path.GetExtension(dlg.FileName);
            Dictionary<string, string> harCodeMap = LoadHarnessCodes(dlg.FileName, extension);
            Updates(ems, harCodeMap);
            // All fetched managers are sent, including those where no connector changed.
            bool result = NetObjUtil.SendUpdates<EntityManager>(Tables.EntityManagers, new List<EntityManager>(ems.Values), apName);
            if (result)
                XtraMessageBox.Show("업데이트 성공", "커넥터 하네스 코드 업로드", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return result;
        }

        private Dictionary<string, string> LoadHarnessCodes(string filePath, string fileExtension)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // Only the first sheet is read; row 0 is skipped as a header, column A holds the
                // harness code and column B the connector code.
                IWorkbook wb = Workbook(fs, fileExtension);
                ISheet sheet = wb.GetSheetAt(0);
                int lastRow = 1048576;
                // Reading stops at the first row that doesn't exist, so an empty row ends the list
                // even if data follows it.
                for (int i = 1; i < lastRow; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null)
                    {
                        break;
                    }

                    ICell harCodeCell = row.GetCell(0);
                    ICell connCodeCell = row.GetCell(1);

                    // Text cells are read as text; codes typed as numbers are read as they are shown.
                    string harCode = CellText(harCodeCell);
                    if (string.IsNullOrEmpty(harCode)) 
                        continue;

                    // Only the harness code is trimmed; the connector code is kept as read, so it
                    // must equal the connector Name exactly.
                    harCode = harCode.Trim();

                    string connCode = CellText(connCodeCell);
                    if (string.IsNullOrEmpty(connCode))
                        continue;

                    // A repeated connector code keeps its first harness code; later rows for it
                    // are ignored.
                    if (result.ContainsKey(connCode))
                        continue;

                    result.Add(connCode, harCode);
                }
            }

            return result;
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
            // The comparison ignores case, so ".XLS" is opened as xls.
            if (fileExtension.Equals(".xls", StringComparison.OrdinalIgnoreCase))
                return new HSSFWorkbook(fs);
            else
                return new XSSFWorkbook(fs);
        }

        /// <summary>
        /// Connectors whose Name has no entry keep their current HarnessCode; e.g. the map {C1: H9}
        /// sets H9 on every connector named C1 in all managers.
        /// </summary>
        private void Updates(Dictionary<string, EntityManager> ents, Dictionary<string, string> codes)
        {
            foreach (EntityManager em in ents.Values)
            {
                foreach (ICircuitEntity ce in em.Entities.Values)
                {
                    ConnectorEntity connEnt = ce as ConnectorEntity;
                    if (connEnt == null)
                        continue;

                    string connName = connEnt.Name;
                    if (!codes.ContainsKey(connName))
                    {
                        continue;
                    }

                    connEnt.HarnessCode = codes[connName];
                }
            }
        }
    }
}
