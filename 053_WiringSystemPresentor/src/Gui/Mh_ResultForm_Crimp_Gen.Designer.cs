using System.Linq;

namespace WiringSystem.Presentor.Gui
{
    partial class Mh_ResultForm_Crimp
    {
        #region 그리드 세팅에 필요한 함수

        /// <summary>
        /// GridView Band 에 대해 표시 여부 및 CHAR_WRAP(모든행의 문자 감싸기) 여부를 설정한 후, 설정한 Band 를 추가
        /// </summary>
        /// <param name="band"></param>
        /// <param name="bGridView"></param>
        private void SetGridBandHeader(DevExpress.XtraGrid.Views.BandedGrid.GridBand band, DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bGridView)
        {
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true; //내부 옵션 사용
            band.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center; // 수평 중앙
            band.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap; // 행 너불 맞춰 감기

            if (band.Name.Equals("item"))
                band.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;

            if (band.Caption.Equals("내전압") || band.Caption.Equals("링단자"))
                band.Visible = false;

            bGridView.Bands.Add(band);
        }


        /// <summary>
        /// 해당 Band 에 GridView 의 Column 을 설정해 추가한다.
        /// </summary>
        /// <param name="column">GridView 에 설정해 추가할 Column</param>
        /// <param name="ownerBand">Column 이 포함될 Band</param>
        /// <param name="equipView">설비상세 여부(true 면 repEditNumN2, 아니면 repEditNumD 사용)</param>
        private void SetGridBandColumn(DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column, DevExpress.XtraGrid.Views.BandedGrid.GridBand ownerBand, bool equipView)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true; //내부 옵션 사용
            column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center; //수평 중앙
            column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap; // 행 너불 맞춰 감기
            column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far; //정렬 - 우 
            column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False; // 셀 병합 False            
            column.OptionsColumn.AllowEdit = false; //셀 편집 못함
            column.OptionsColumn.ReadOnly = true; //셀 편집 못함
            column.OwnerBand = ownerBand;

            switch (column.FieldName)
            {
                case "Check_WithStandVol":
                case "Check_WithStandVolWater":
                case "Check_RingTmlAirCheck":
                case "Circuit":
                    column.Visible = false;
                    break;
                case "subno":
                case "cir_no":
                case "w_name":
                case "color":
                case "fpc":
                case "fsd":
                case "ftml":
                case "tsd":
                case "ttml":
                case "tpc":
                case "ftml2":
                case "ftml3":
                case "ttml2":
                case "ttml3":
                case "fpc1":
                case "fpc2":
                case "fpc3":
                case "fpc4":
                case "fpc5":
                case "tpc1":
                case "tpc2":
                case "tpc3":
                case "tpc4":
                case "tpc5":
                case "f_cno":
                case "f_hno":
                case "l_c_id":
                case "l_c_loc":
                case "t_cno":
                case "t_hno":
                case "r_c_id":
                case "r_c_loc":
                case "ad":
                case "acir_no":
                case "bd":
                case "bcir_no":
                case "w_code":
                case "tw":
                case "cir_no1":
                case "cir_no2":
                case "cir_no3":
                case "cir_no4":
                case "cir_no5":
                case "opt_code":
                case "grpno":
                case "l_c_grp":
                case "r_c_grp":
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    break;
                case "jsb":
                case "j_sym1":
                case "j_sym2":
                case "j_sym3":
                case "j_sym4":
                case "j_sym5":
                case "j_sym6":
                case "j_sym7":
                    column.AppearanceCell.Options.UseTextOptions = true;
                    column.AppearanceCell.Font = new System.Drawing.Font("돋움체", 9);
                    break;
                case "Subsidiary":
                case "Model":
                case "Item":
                case "PartNumber":
                case "Circuits":
                case "Plan_Y":
                case "Plan_M":
                case "Plan_D":
                case "Work_D":
                    //병합 유무 설정 단위 작업반
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                    break;

                case "sum_nt":
                    column.ColumnEdit = repEditNumN2; //숫자
                    //병합 유무 설정 작업공수
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                    break;

                case "Category":
                case "sq":
                case "fstrip":
                case "tstrip":
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    break;

                default:
                    column.ColumnEdit = equipView ? repEditNumN2 : repEditNumD; //숫자
                    break;
            }
        }

        private void BandedGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            string[] notColorCols =
            {  "Subsidiary", "Model", "Item", "PartNumber", "Plan_Y", "Plan_M", "Plan_D", "Circuit", "Circuits", "Work_D",
               "subno", "cir_no", "w_name", "sq", "color", "dim", "fstrip", "tstrip", "fpc", "fsd", "ftml", "jsb", "tsd", "ttml", "tpc", "ftml2",
               "ftml3", "ttml2", "ttml3", "fpc1", "fpc2", "fpc3", "fpc4", "fpc5", "tpc1", "tpc2", "tpc3", "tpc4", "tpc5",
               "a_dim", "dim_p", "fw_in", "tw_in", "f_adj", "t_adj", "f_cno", "f_hno", "l_c_id", "l_c_loc", "t_cno", "t_hno", "r_c_id", "r_c_loc",
               "ad", "acir_no", "bd", "bcir_no", "j_sym1", "j_sym2", "j_sym3", "j_sym4", "j_sym5", "j_sym6", "j_sym7", "mdim1", "mdim2", "mdim3", "mdim4", "w_code",
               "tw", "cir_no1", "cir_no2", "cir_no3", "cir_no4", "cir_no5", "sl", "sr", "m1", "m2", "m3", "m4", "tl", "tr", "cutstl", "cutstr","m_str",
               "opt_code", "grpno", "l_c_grp", "r_c_grp"
            };

            if (!notColorCols.Contains(e.Column.FieldName))
            {
                if (e.CellValue.ToString() != "0")
                {
                   e.Appearance.BackColor = System.Drawing.Color.FromArgb(217, 225, 242);
                }
            }
        }


        #endregion


        #region 부가기능

        private void BarButtonItem_ToExcelSheet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog saveFileDlg = new System.Windows.Forms.SaveFileDialog
            {
                Filter = @"Excel files (*.xls)|*.xlsx",
                FileName = "가공원수산출.xlsx"
            };

            if (System.Windows.Forms.DialogResult.OK != saveFileDlg.ShowDialog()) return;

            var sheetNameList = new System.Collections.Generic.Dictionary<int, string>();
            var gridControlList = new System.Collections.Generic.List<DevExpress.XtraGrid.GridControl>();

            int i = 0;
            foreach (var tabPage in xtraTabControl.TabPages)
            {
                var tbPage = tabPage as DevExpress.XtraTab.XtraTabPage;

                if (null == tbPage) continue;

                string tabPageName = tbPage.Text;

                foreach (var control in tbPage.Controls)
                {
                    var grdCont = control as DevExpress.XtraGrid.GridControl;
                    if (null == grdCont) continue;
                    grdCont.Refresh();

                    gridControlList.Add(grdCont);
                    sheetNameList.Add(i, tabPageName);
                    i++;
                }
            }

            if (0 == sheetNameList.Count || 0 == gridControlList.Count)
                return;

            Tool.ExcelUtil.MultipleSheetsExportToExcel(saveFileDlg.FileName, sheetNameList, gridControlList);

            DevExpress.XtraEditors.XtraMessageBox.Show("저장 완료");
        }


        private void BarButtonItem_ToExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var selectedTabPage = xtraTabControl.SelectedTabPage;
            var selected_nm = "가공원수_" + selectedTabPage.Text.Replace(".xls", "");
            foreach (var control in selectedTabPage.Controls)
            {
                var gridControl = control as DevExpress.XtraGrid.GridControl;
                if (null == gridControl) continue;

                var view = gridControl.MainView;

                System.Windows.Forms.SaveFileDialog saveFileDlg = new System.Windows.Forms.SaveFileDialog
                {
                    Filter = @"Excel files (*.xlsx)|*.xlsx",
                    FileName = selected_nm
                };

                if (System.Windows.Forms.DialogResult.OK != saveFileDlg.ShowDialog()) continue;

                view.RefreshData();
                view.ExportToXlsx(saveFileDlg.FileName);
            }
        }





        /// <summary>
        /// 설비상세 셀 병합 기능
        /// </summary>
        /// <param name="sender">수행 객체</param>
        /// <param name="e">Merge 관련 변수</param>
        private void BandedGridViewEquipDetail_CellMerge(object sender, DevExpress.XtraGrid.Views.Grid.CellMergeEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView;
            var firstRow = view.GetDataRow(e.RowHandle1);
            var secondRow = view.GetDataRow(e.RowHandle2);

            string value1 = firstRow["PartNumber"].ToString();
            string value2 = secondRow["PartNumber"].ToString();

            e.Merge = value1.Equals(value2);

            //  Handled == false일 경우, 디테일 그리드도 병합됨.
            e.Handled = true;
        }


        private void BandedGridViewEquipDetail_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (e.RowHandle >= 0)
            {
                var srcStr = view.GetRowCellDisplayText(e.RowHandle, view.Columns["Category"]);
                if (srcStr == "필요설비")
                {
                    e.Appearance.BackColor = System.Drawing.Color.FromArgb(217, 225, 242);
                }
                if (srcStr == "작업 UPH")
                {
                    e.Appearance.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
                }
            }
        }




        /// <summary>
        /// 가공원수 결과 전체를 하나의 GridControl 에 모아 Excel 파일로 저장(.xlsx)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BarButtonItem_ToExcelAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //전체 리스트를 출력하기 위한 작업
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridView tabView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            tabView.OptionsView.AllowCellMerge = true;
            tabView.OptionsView.AllowHtmlDrawHeaders = true;
            tabView.OptionsView.ColumnAutoWidth = false;
            tabView.OptionsView.EnableAppearanceEvenRow = true;
            tabView.OptionsView.ShowGroupPanel = false;
            tabView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            tabView.OptionsView.ShowIndicator = false;
            tabView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            tabView.OptionsPrint.AutoWidth = false;
            tabView.CustomDrawCell += BandedGridView_CustomDrawCell;

            DevExpress.XtraGrid.GridControl gridControl = new DevExpress.XtraGrid.GridControl { MainView = tabView, Dock = System.Windows.Forms.DockStyle.Fill };
            tabView.GridControl = gridControl;

            CrimpGridViewColumnSet(tabView);

            string tabName = "가공원수(All)";
            DevExpress.XtraTab.XtraTabPage tabPage = new DevExpress.XtraTab.XtraTabPage();
            tabPage.Controls.Add(gridControl);
            tabPage.Text = tabName;

            xtraTabControl.TabPages.Add(tabPage);

            CrimpGridViewDataSetAll(gridControl, tabView, mResult);

            tabView.BestFitColumns();
            gridControl.Select();

            //파일 저장 Dlg
            System.Windows.Forms.SaveFileDialog saveFileDlg = new System.Windows.Forms.SaveFileDialog
            {
                Filter = @"Excel files (*.xlsx)|*.xlsx",
                FileName = tabName
            };

            if (System.Windows.Forms.DialogResult.OK == saveFileDlg.ShowDialog())
            {
                if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                    DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

                DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);

                DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormCaption("가공 원수 All");
                DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("저장하는 중...");

                tabView.RefreshData();

                DevExpress.XtraPrinting.ExportOptions opt = new DevExpress.XtraPrinting.ExportOptions();
                tabView.ExportToXlsx(saveFileDlg.FileName, opt.Xlsx);
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            }

            xtraTabControl.TabPages.Remove(tabPage);
        }
        #endregion

    }
}
