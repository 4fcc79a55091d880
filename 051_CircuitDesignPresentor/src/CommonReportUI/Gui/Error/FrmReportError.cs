/*
 * Fills a details list with one row per report error, grouped by the design key of the error map,
 * and lets a double-click on a row open the linked data through the app. Each row carries hidden
 * cells for the map key, entity id, type and schematic id. The double-click handler reads these
 * back by position, so the cell order built in Set and the indices in the handler must stay in
 * step.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report.Error;
using ZenbeNex;
using Localization.Handler;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CommonReportUI.Gui.Error
{
    public partial class FrmReportError : DevExpress.XtraEditors.XtraForm
    {
        IApp _app;
        ReportErrResult _rer;

        public FrmReportError(IApp app,ReportErrResult rer)
        {
            InitializeComponent();
            _app = app;
            _rer = rer;

            Set();
        }

        private void Set()
        {
            foreach (var key in _rer.ErrMap.Keys)
            {
                string designName = key;
                foreach (var err in _rer.ErrMap[key])
                {
                    // The first cell shows the error's own design name in brackets, while cell 3
                    // keeps the map key that the double-click handler passes to the app.
                    this.m_lwError.Items.Add(new ListViewItem(new string[]{"[" + err.DesignName + "]", err.Name,err.Message,  designName, err.EntId,err.Type.ToString(),err.SchmId }));
                }
            }
            m_lwError.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            m_lwError.MouseDoubleClick += (s, e) =>
            {
                if(m_lwError.SelectedItems.Count ==1)
                {
                    var lvItmes = m_lwError.SelectedItems;
                    var item = lvItmes[0];

                    string designName = item.SubItems[3].Text;
                    string entId = item.SubItems[4].Text;
                    string err = item.SubItems[5].Text;
                    string schmId = item.SubItems[6].Text;
                    if (string.IsNullOrEmpty(designName))
                        return;
                    if (string.IsNullOrEmpty(err))
                        return ;
                    // An entity id takes precedence; the schematic id is used only when the entity
                    // id is empty, and nothing happens when both are empty.
                    if (!string.IsNullOrEmpty(entId))
                        _app.ShowLinkData(designName, new List<string> { entId }, Convert.ToInt32(err), false, false, false);
                    else if (!string.IsNullOrEmpty(schmId))
                        _app.ShowLinkDataUsingSchmIds(designName, new List<string> { schmId }, Convert.ToInt32(err));
                }
            };
            try
            {
                // Zero widths hide the map key, entity id and type cells, which stay only as data
                // for the double-click handler. The form is widened to the visible columns' total
                // plus 50 when it is narrower than them.
                m_lwError.Columns[3].Width = 0;
                m_lwError.Columns[4].Width = 0;
                m_lwError.Columns[5].Width = 0;
                int totalColumnsSize = m_lwError.Columns[0].Width + m_lwError.Columns[1].Width + m_lwError.Columns[2].Width;
                if (Width < totalColumnsSize)
                    Width = totalColumnsSize + 50;
            }
            catch(Exception ex)
            {
                string msg = ex.Message;
            }
        }
    }
}
