using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using WiringSystem.Presentor.Tool;
using DevExpress.XtraSplashScreen;

namespace WiringSystem.Presentor.Gui
{
    public partial class CompareBom_Form : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Paths currently in the two text boxes. It is rebuilt before each file pick so that the
        /// same file cannot be chosen for both sides.
        /// </summary>
        List<string> pathList;

        public CompareBom_Form()
        {
            InitializeComponent();
            InitControl();
        }

        #region Method.

        /// <summary>
        /// CompareBom_Form 초기 컨트롤 설정.
        /// </summary>
        private void InitControl()
        {
            pathList = new List<string>();
            TX_YuracadFile.Properties.ReadOnly = true;
            TX_fenviVoFile.Properties.ReadOnly = true;
        }

        /// <summary>
        /// Yuracad Excel 파일을 가져오는 메서드.
        /// </summary>
        private void BTN_TalrimexCad_Click(object sender, EventArgs e)
        {
            InitializationList();
            string path = ShowOpenExcelDialog();
            if (string.IsNullOrEmpty(path)) return;
            // A path already shown in either box is ignored and the box keeps its old value. The
            // same rule applies to the fenviVo button.
            if (!pathList.Contains(path)) TX_YuracadFile.Text = path;
        }

        /// <summary>
        /// fenviVo Excel 파일을 가져오는 메서드.
        /// </summary>
        private void BTN_fenviVo_Click(object sender, EventArgs e)
        {
            InitializationList();
            string path = ShowOpenExcelDialog();
            if (string.IsNullOrEmpty(path)) return;
            if (!pathList.Contains(path)) TX_fenviVoFile.Text = path;
        }

        /// <summary>
        /// 설정된 초기 경로를 리스트에 추가하는 메서드.
        /// </summary>
        private void InitializationList()
        {
            string TalrimexDir = TX_YuracadFile.Text;
            string fenviVoDir = TX_fenviVoFile.Text;
            pathList = new List<string>();
            if (!string.IsNullOrEmpty(TalrimexDir)) pathList.Add(TalrimexDir);
            if (!string.IsNullOrEmpty(fenviVoDir)) pathList.Add(fenviVoDir);
        }

        /// <summary>
        /// Excel 파일을 가져오는 대화창.
        /// </summary>
        private string ShowOpenExcelDialog()
        {
            // A cancelled dialog leaves FileName empty, which the callers treat as "no change".
            string Path = "";
            OpenFileDialog oFileDiag = new OpenFileDialog()
            {
                Filter = "Excel통합문서|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx",
                Title = "ExcelTable Import",
            };
            oFileDiag.ShowDialog();
            Path = oFileDiag.FileName;
            return Path;
        }

        #endregion

        #region Event.
        /// <summary>
        ///  BomCompare 수행하는 메서드.
        /// </summary>
        private void BTN_Start_Click(object sender, EventArgs e)
        {
            if (null != SplashScreenManager.Default) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            try
            {
            SplashScreenManager.Default.SetWaitFormDescription("Loading the data...");

            // Both paths are passed as typed, even if empty. The processor reads both spreadsheets
            // before the comparison.
            CompareBomProcessor cbp = new CompareBomProcessor(TX_YuracadFile.Text, TX_fenviVoFile.Text);

            List<CompareBomList> TalrimexCad_Data = new List<CompareBomList>();
            List<CompareBomList> fenviVo_Data = new List<CompareBomList>();

            TalrimexCad_Data = cbp.GetTalrimexCadBomData();
            fenviVo_Data = cbp.GetyCadBomData();

            List<CompareResultBomList> result = cbp.CompareResultDataFromTwoExcelData(TalrimexCad_Data, fenviVo_Data);
            // No result (a list not chosen or empty): the grid stays as it is.
            if (result == null) { SplashScreenManager.CloseForm(); return; }

            grid_CompareResult.DataSource = result;
            gridView1.BestFitColumns();
            // Widens the row indicator by the digit count of the row total: 1234 rows give 4
            // digits and 25 + 4 × 7 = 53 px.
            int num = result.Count.ToString().Length;
            gridView1.IndicatorWidth = 25 + num * 7;

            // Row Number.
            gridView1.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(gridView1_CustomDrawRowIndicator);
            gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(gridView1_RowCellStyle);
            SplashScreenManager.CloseForm();
            }
            catch (Exception ex)
            {
                if (null != SplashScreenManager.Default) SplashScreenManager.CloseForm();
                XtraMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sequence
        /// </summary>
        private void gridView1_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Row handles are 0-based, so the indicator shows 1-based row numbers. Group and other
            // special rows fail IsValidRowHandle and keep their default text.
            if (gridView1.IsValidRowHandle(e.RowHandle)) e.Info.DisplayText = (e.RowHandle + 1).ToString();
        }

        /// <summary>
        /// 차이점이 발생한 Grid Row Color 설정 메서드.
        /// </summary>
        private void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView view = sender as GridView;

            if (e.RowHandle < 0) return;

            string Div = view.GetRowCellDisplayText(e.RowHandle, "Div");
            if (Div.Equals(DIVISION.fenviVo.ToString()))
            {
                string Comments = view.GetRowCellDisplayText(e.RowHandle, "Comments");
                if (!string.IsNullOrEmpty(Comments))
                {
                    e.Appearance.BackColor = Color.LimeGreen;
                }
            }
        }

        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;

            // Negative handles belong to group or new-item rows, which have no Div or Comments
            // cells to read.
            if (e.RowHandle < 0) return;

            string Div = view.GetRowCellDisplayText(e.RowHandle, "Div");
            // Only rows from the fenviVo side are coloured. A non-empty Comments cell marks a
            // difference (lime green); other fenviVo rows get AliceBlue so the two sources stay
            // distinguishable.
            if (Div.Equals(DIVISION.fenviVo.ToString()))
            {
                string Comments = view.GetRowCellDisplayText(e.RowHandle, "Comments");
                if (!string.IsNullOrEmpty(Comments))
                {
                    e.Appearance.BackColor = Color.LimeGreen;
                }
                else e.Appearance.BackColor = Color.AliceBlue;
            }
        }

        /// <summary>
        /// GridControl -> Excel File로 Export
        /// </summary>
        private void BTN_Excel_Click(object sender, EventArgs e)
        {
            string baseFileName = "새 파일";

            //대화 상자 <- 파일 이름, 위치만 설정하게 함.
            SaveFileDialog sfd = new SaveFileDialog()
            {
                Filter = "Excel files (*.xlsx)|*.xlsx",
                FileName = baseFileName,
                CreatePrompt = true
            };

            //SaveFileDialog를 호출함.
            if (sfd.ShowDialog() != DialogResult.OK) return;

            //export
            PrintableComponentLink prt = new PrintableComponentLink(new PrintingSystem()) { Component = this.grid_CompareResult };
            // The document must be built from the grid's current view before it can be exported,
            // so filters and row order at click time are what reach the file.
            prt.CreateDocument();

            prt.ExportToXlsx(sfd.FileName);
        }
        #endregion
    }

}
