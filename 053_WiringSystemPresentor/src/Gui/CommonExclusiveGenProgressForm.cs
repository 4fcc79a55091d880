/*
 * Writes the exclusive-use Excel outputs and shows their progress on a borderless form. The
 * constructor first runs ExclusiveExcelDataSaver, which saves the part list and sub drawing info
 * behind a splash screen. It then starts a 100 ms timer that animates the part-table bar. Once
 * that animation ends, CreateVirtualSubList runs the sub-list saver; the saver's progress
 * callbacks drive the second bar and labels. The form then closes and m_savePath is passed to
 * Process.Start.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Lemonade;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Gui
{

    public partial class CommonExclusiveGenProgressForm : XtraForm
    {
        Timer m_timer;

        List<string> m_genStatusStrings;
        /// <summary>
        /// Index of the next status string to show; UpdateVirtualPartSubGenGuis cycles it through
        /// m_genStatusStrings.
        /// </summary>
        int m_genStatusStringIdx = 0;

        IHarnessDesign m_orgDesign = null;
        Revision m_revision = null;

        List<Pair<RemoveFigureContainer, PartNumberDesingOutput>> m_outputDesigns = null;
        List<VirtualPartNumber> m_vtParts = null;

        int m_totalVirtualPartNumbers = 0;
        /// <summary>
        /// Running total of virtual sub-list bar steps; it is written straight into the bar's
        /// Value.
        /// </summary>
        int m_virtualSubGenAccum = 0;
        /// <summary>
        /// Running total of part-table timer steps; it keeps growing after the bar itself is full.
        /// </summary>
        int m_virtualPartTableGenAccum = 0;

        CommonExclusivePrtExcelSaver m_cps = null;
        CommonExclusiveSubDrawingInfoExcelSaver m_css = null;

        String m_savePath = "";
        bool m_showDialog = true;

        public CommonExclusiveGenProgressForm(IHarnessDesign orgDesign, Revision revision,
            List<Pair<RemoveFigureContainer, PartNumberDesingOutput>> outputDesigns, List<VirtualPartNumber> vtParts, String savePath, bool showDialog = true)
        {
            InitializeComponent();
            InitGuis();
            InitPartTableProgressBar();
            InitTimers();
           
            m_genStatusStrings = new List<string>()
                                {
                                    "가상 파트 서브 리스트 생성중",
                                    "가상 파트 서브 리스트 생성중.",
                                    "가상 파트 서브 리스트 생성중..",
                                    "가상 파트 서브 리스트 생성중...",
                                    "가상 파트 서브 리스트 생성중....",
                                    "가상 파트 서브 리스트 생성중....."
                                };
            m_orgDesign = orgDesign;
            m_revision = revision;
            m_outputDesigns = outputDesigns;
            m_vtParts = vtParts;

            m_savePath = savePath;
            m_showDialog = showDialog;
            // The saves run synchronously here, before the timer starts, so the constructor does
            // not return until both files are written.
            ExclusiveExcelDataSaver();



            this.m_timer.Start();

            // Subscribed once the timer exists, so the close handler always has a timer to
            // dispose.
            FormClosed += new FormClosedEventHandler(CommonExclusiveGenProgressForm_FormClosed);
        }

        private void InitGuis()
        {
            m_lblStatus.Text = "";
            m_lblVirtualPartNumber.Text = "";
            m_lblPartTable.Text = "가상 파트 테이블 생성중...";
            m_lblVirtualPartSubGen.Text = "";
        }

        private void InitPartTableProgressBar()
        {
            m_pgrBarPartTable.Minimum = 0;
            m_pgrBarPartTable.Maximum = 100;
            // Four ticks of 25 fill the bar; later PerformStep calls leave it capped at 100.
            m_pgrBarPartTable.Step = 25;
        }

        private void InitTimers()
        {
            m_timer = new Timer()
            {
                Interval = 100,
            };
            m_timer.Tick += new EventHandler(CreateVirtualPartTable_Tick);

        }

        private void InitVirtualPartSubGenGuis(int totalVirtualPartNumber)
        {
            m_totalVirtualPartNumbers = totalVirtualPartNumber;
            m_pgrBarVirtualSubGen.Minimum = 0;
            m_pgrBarVirtualSubGen.Maximum = totalVirtualPartNumber * 10;
            // This always works out to 10; for example, 3 parts give Maximum 30 and Step 10, one
            // step per part.
            m_pgrBarVirtualSubGen.Step = (int)(((m_pgrBarVirtualSubGen.Maximum)) / (double)totalVirtualPartNumber);
            m_lblVirtualPartSubGen.Text = "가상 파트 서브 리스트 생성중";
        }

        void CommonExclusiveGenProgressForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_timer.Dispose();
        }

        void CreateVirtualPartTable_Tick(object sender, EventArgs e)
        {
            m_virtualPartTableGenAccum += m_pgrBarPartTable.Step;
            m_pgrBarPartTable.PerformStep();
            // With a step of 25, the ninth tick (total 225) is the first to pass 200, so the
            // animation lasts about 900 ms.
            if (m_virtualPartTableGenAccum > 200)
            {
                CreateVirtualSubList();
            }
        }

        

        private void CreateVirtualSubList()
        {
            // Stopped first, so later ticks cannot start the sub-list save a second time while
            // Save is running.
            m_timer.Stop();
            // m_cps is assigned in ExclusiveExcelDataSaver; the bar is marked complete only once
            // that saver has been created.
            if (null != m_cps)
            {
                m_pgrBarPartTable.Value = 100;
                m_pgrBarPartTable.Invalidate(true);
                m_lblPartTable.Text = "가상 파트 테이블 생성 완료";
            }

            InitVirtualPartSubGenGuis(m_vtParts.Count);
            CommonExclusiveSubExcelSaver css = new CommonExclusiveSubExcelSaver(m_vtParts, m_savePath, this, m_revision, m_orgDesign.Id);
            css.m_showDialog = m_showDialog;
            css.ReportProgress += new CommonExclusiveSubExcelSaver.ReportProgressHandler(CreateVirtualSubList_ReportProgress);
            // Save runs on the UI thread inside the tick handler; each progress report updates the
            // controls through UpdateVirtualPartSubGenGuis.
            css.Save();
            // Close raises FormClosed, which disposes the timer, before the saved path is started.
            this.Close();
            Process.Start(m_savePath);
        }

        private void CreateVirtualSubList_ReportProgress(String vtPartNumber, int currIdx)
        {
            UpdateVirtualPartSubGenGuis(vtPartNumber, currIdx);
        }

        private void UpdateVirtualPartSubGenGuis(String virtualPartNumber, int currVirtualPartNumIdx)
        {
            m_lblVirtualPartNumber.Text = virtualPartNumber;
            m_lblStatus.Text = currVirtualPartNumIdx + " / " + m_totalVirtualPartNumbers;
            m_virtualSubGenAccum += m_pgrBarVirtualSubGen.Step;

            // The index wraps before it is used, so it stays between 0 and 5 and the trailing dots
            // cycle.
            if (m_genStatusStringIdx == m_genStatusStrings.Count) m_genStatusStringIdx = 0;
            m_lblVirtualPartSubGen.Text = m_genStatusStrings[m_genStatusStringIdx];
            m_genStatusStringIdx++;
            // On the last part, the bar jumps to Maximum and the completion text replaces the
            // cycling status text. Earlier parts set Value to the running total (10, 20 for 3
            // parts).
            if (currVirtualPartNumIdx == m_totalVirtualPartNumbers)
            {
                m_pgrBarVirtualSubGen.PerformStep();
                m_pgrBarVirtualSubGen.Value = m_pgrBarVirtualSubGen.Maximum;
                m_lblVirtualPartSubGen.Text = "가상 파트 서브 리스트 생성 완료";

            }
            else
            {
                m_pgrBarVirtualSubGen.PerformStep();
                m_pgrBarVirtualSubGen.Value = m_virtualSubGenAccum;

            }
        }

        private void BwCreateVirtualTable_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs the same two saves as the constructor, this time on the worker's thread.
            ExclusiveExcelDataSaver();
            
        }

     
        /**
         * 공전용 Part Excel 과 XL_SUB_DRAWING_INFO 생성.
         **/
        private void ExclusiveExcelDataSaver()
        {

            // Any wait form already open is closed before this one is shown.
            if (null != SplashScreenManager.Default) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("공전용 PARTLIST 생성중...");

            m_cps = new CommonExclusivePrtExcelSaver(m_orgDesign, m_outputDesigns, m_vtParts, m_savePath);
            // The part list is saved before the sub drawing info. Both savers write under
            // m_savePath.
            m_cps.Save();

            SplashScreenManager.Default.SetWaitFormDescription("공전용 XL_SUB 생성중...");

            m_css = new CommonExclusiveSubDrawingInfoExcelSaver(m_vtParts, m_savePath, m_revision.TwistTendril, m_revision.Id);
            m_css.Save();
            SplashScreenManager.CloseForm();
        }

        private void BwCreateVirtualTable_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Restarts the part-table animation once the worker finishes.
            m_timer.Start();
        }

        private void CreateVirtualTable_ReportProgress(int percent)
        {
            // percent must be within the bar's 0–100 range.
            m_pgrBarPartTable.Value = percent;
        }
    }
}
