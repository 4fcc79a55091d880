// Written for this build because no file of the tree holds it: the helper part of
// CostReportPanelByDB, the cost report read back from the database (053
// Gui/Cost_UI/CostReportPanelByDB*.cs). Its other parts call these helpers by the names and in the
// forms its twin CostReportPanel has them (053 Gui/Cost_UI/CostReportPanel.PNCostAndCoverTables.cs and CostReportPanel.CoverRowsAndSave.cs) and hold
// the same fields, so they do what the twin's do. The one difference is the cover sheet: the twin
// computes it, this panel shows the cover table that was saved with the report (m_coverCostDt) under
// the same bands, as it does for its other saved tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraSplashScreen;
using Lemonade;
using WiringSystem.Presentor.CreationTool;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.OptionBom_CostTeam;

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostReportPanelByDB
    {
        private void SaveToExcel(GridControl gridControl, string fileName)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            dlg.FileName = fileName;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                gridControl.ExportToXlsx(dlg.FileName);
                new MessBox("Excel File Save Complete.").ShowDialog();
            }
        }

        /// <summary>Empty or unreadable text counts as 0.</summary>
        private double ChangeToDouble(string str)
        {
            if (string.IsNullOrEmpty(str)) return 0.0;
            try { return Convert.ToDouble(str); }
            catch { return 0.0; }
        }

        private bool isExistOption(string strValue)
        {
            foreach (var item in m_optionList)
                if (strValue == item) return true;
            foreach (PartList pn in _samplePnList)
            {
                if (pn == null) continue;
                if (strValue == pn.PartNumber) return true;
            }
            return false;
        }

        /// <summary>The index of the first sample part number equal to str, or -1.</summary>
        private int GetSamplePnIndex(string str)
        {
            if (string.IsNullOrEmpty(str)) return -1;
            int index = 0;
            foreach (PartList item in _samplePnList)
            {
                if (item.PartNumber == str) return index;
                index++;
            }
            return -1;
        }

        private void FindPnOptCostItemInDrawing()
        {
            if (string.IsNullOrEmpty(selectedOptionCode)) return;
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("OPT : " + selectedOptionCode);

            IHarnessDesign selectedDesign = Helper.FindHelper.GetHarnessDesignInTabbedViewById(m_designs, m_tabbedView, DesignId);
            ViewOptionDesign viewOptionDesign = selectedDesign == null ? null : new ViewOptionDesign(selectedDesign, m_wireList, m_hsgList);
            if (viewOptionDesign == null || viewOptionDesign.OptionFigureIdMap == null || viewOptionDesign.OptionFigureIdMap.Count == 0)
            {
                SplashScreenManager.CloseForm();
                return;
            }

            var sidStrList = new List<Pair<string, string>>();
            if (viewOptionDesign.OptionFigureIdMap.ContainsKey(selectedOptionCode))
            {
                sidStrList = viewOptionDesign.OptionFigureIdMap[selectedOptionCode];
            }
            else
            {
                // A sample part number: its common (STD) figures and every option it passes.
                int samplePnIndex = GetSamplePnIndex(selectedOptionCode);
                if (samplePnIndex != -1)
                {
                    foreach (var kvp in viewOptionDesign.OptionFigureIdMap)
                    {
                        if (kvp.Key == "STD" || kvp.Key == "std" || _samplePnList[samplePnIndex].Pass(kvp.Key, true))
                            sidStrList.AddRange(kvp.Value);
                    }
                }
            }

            var figureIdSet = new List<string>();
            foreach (Pair<string, string> sidStr in sidStrList)
                if (!figureIdSet.Contains(sidStr.SecondItem)) figureIdSet.Add(sidStr.SecondItem);

            selectedDesign.Presentor.Controller = new FindCostItemsTool(selectedDesign, selectedOptionCode, figureIdSet, 0, false, new Pen(Color.Yellow, 2), Brushes.Yellow, true);
            SplashScreenManager.CloseForm();
        }

        private void FindPNCostItemInDrawing()
        {
            if (string.IsNullOrEmpty(selectedPNCostCode)) return;
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("P/N : " + selectedPNCostCode);

            IHarnessDesign selectedDesign = Helper.FindHelper.GetHarnessDesignInTabbedViewById(m_designs, m_tabbedView, DesignId);
            ViewOptionDesign viewOptionDesign = selectedDesign == null ? null : new ViewOptionDesign(selectedDesign, m_wireList, m_hsgList);
            if (viewOptionDesign == null || viewOptionDesign.OptionFigureIdMap == null || viewOptionDesign.OptionFigureIdMap.Count == 0)
            {
                SplashScreenManager.CloseForm();
                return;
            }

            // Only the options marked in the last right-clicked part number row count.
            var figureIdSet = new List<string>();
            foreach (var kvp in viewOptionDesign.OptionFigureIdMap)
            {
                if (!pNCostOptionMap.ContainsKey(kvp.Key) || !pNCostOptionMap[kvp.Key]) continue;
                foreach (Pair<string, string> sidStr in kvp.Value)
                    if (!figureIdSet.Contains(sidStr.SecondItem)) figureIdSet.Add(sidStr.SecondItem);
            }

            selectedDesign.Presentor.Controller = new FindCostItemsTool(selectedDesign, selectedPNCostCode, figureIdSet, 0, false, new Pen(Color.Yellow, 2), Brushes.Yellow, true);
            SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// The item column, then "amount / note 1 / note 2" per sample part number and per option,
        /// bound to the saved cover table.
        /// </summary>
        private void SetCoverDataTable()
        {
            GridBand itemBand = new GridBand { Caption = WireBomInfo, Fixed = FixedStyle.Left };
            BandedGridColumn itemColumn = bandedGridViewCover.Columns.AddField("항목");
            itemColumn.OwnerBand = itemBand;
            itemColumn.Visible = true;

            var keys = new List<string>();
            foreach (PartList partlist in _samplePnList)
                if (partlist != null && !string.IsNullOrEmpty(partlist.PartNumber)) keys.Add(partlist.PartNumber);
            keys.AddRange(m_optionList);
            foreach (string key in keys)
            {
                GridBand band = new GridBand { Caption = key };
                foreach (string name in new[] { "금액", "비고1", "비고2" })
                {
                    BandedGridColumn col = bandedGridViewCover.Columns.AddField(name + key);
                    col.Caption = name;
                    col.OwnerBand = band;
                    col.Visible = true;
                }
            }

            gridControlCover.DataSource = m_coverCostDt;
            bandedGridViewCover.BestFitColumns();
        }
    }
}
