/*
 * Shows a grid dialog for picking a project to open, and returns the chosen ID with its ProjectDB.
 * It loads every project document from the app's database and sorts them by name with srt. It then
 * fills a table with a leading "default" row followed by all projects except the one already open.
 * On OK, the selected row's ID is looked up in the loaded dictionary. Cancel, no selected row, or
 * an empty ID return null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using AccessConfigService;
using DialogUI;
using CommPackage;
using NetDataPkg;
using CircuitDesignPresentor.Network;
using Localization;
using LocalizationPackage;
using Lemonade;

namespace CADVizorSetting.Util
{
    public static class OpenUtil
    {
        public static Pair<string, ProjectDB> OpenProject(string projectId, string sys, Apps app)
        {
            DataTable tbl = new DataTable();
            tbl.Columns.Add("ID", typeof(string));
            tbl.Columns.Add("A", typeof(string));
            tbl.Columns.Add("B", typeof(string));

            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, app.ToString());
            // The dictionary kept here is reused after the dialog closes, to resolve the chosen ID
            // back to its document.
            Dictionary<string, ProjectDB> projects = NetObjGetter.FindDocuments<ProjectDB>(dbName, CollectionNames.Project, string.Empty, "ProjectDB", null);
            List<ProjectDB> sortedList = new List<ProjectDB>(projects.Values);
            sortedList.Sort(srt);

            // Added before the loop, this row always comes first. It carries the ID "default", sys
            // as its name and an empty revision.
            tbl.Rows.Add("default", sys, string.Empty);

            foreach (ProjectDB value in sortedList)
            {
                // The project with the caller's projectId is left out, so it cannot be picked
                // again.
                if (value.Id == projectId)
                {
                    continue;
                }

                tbl.Rows.Add(value.Id, value.Name, value.Revision);
            }

            DlgSelectOpeningProject dlg = new DlgSelectOpeningProject();
            DevExpress.XtraGrid.GridControl gctrl = dlg.gcProject;
            DevExpress.XtraGrid.Views.Grid.GridView gview = dlg.gvProject;
            gctrl.DataSource = tbl;

            MenuLocalizer cap = LocalizerUtil.GetMenuLocalizer();
            // Index 0 is hidden and indices 1 and 2 get localized captions, which assumes the grid
            // columns line up with the table's ID, A and B.
            gview.Columns[0].Visible = false;
            gview.Columns[1].Caption = cap.GetCaption(MenuStrings.GV_ID);
            gview.Columns[2].Caption = cap.GetCaption(MenuStrings.UV_REF_Numb);

            foreach (var item in gview.Columns)
            {
                DevExpress.XtraGrid.Columns.GridColumn col = item as DevExpress.XtraGrid.Columns.GridColumn;
                if (col != null)
                {
                    col.OptionsColumn.AllowEdit = false;
                    col.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                    col.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                }
            }
            gview.BestFitColumns();

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                var rowIdx = dlg.SelectedRowHandle;
                // A negative row handle means no data row is selected, so nothing is returned.
                if (rowIdx < 0)
                    return null;

                string id = gview.GetRowCellValue(rowIdx, "ID") as string;
                if (string.IsNullOrEmpty(id))
                    return null;
                else
                {

                    Pair<string, ProjectDB> dbPair = new Pair<string, ProjectDB>();

                    // Choosing the "default" row gives ("default", null) unless the loaded
                    // dictionary has a key "default". A project row gives its ID paired with its
                    // document.
                    if (projects.ContainsKey(id))
                    {
                        dbPair.FirstItem = id;
                        dbPair.SecondItem = projects[id];
                    }
                    else
                    {
                        dbPair.FirstItem = id;
                        dbPair.SecondItem = null;
                    }

                    return dbPair;
                }
            }
            else
            {
                return null;
            }
        }

        private static int srt(ProjectDB p1, ProjectDB p2)
        {            
            // Orders projects by Name with string.CompareTo, which compares using the current
            // culture.
            return p1.Name.CompareTo(p2.Name);
        }
    }
}
