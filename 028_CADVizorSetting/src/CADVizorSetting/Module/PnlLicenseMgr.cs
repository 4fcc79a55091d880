/*
 * Lists the server's domains in a grid, shows the license counts, price types and term dates of
 * the clicked domain, and sends edited license settings back when Save is pressed. InitUI builds
 * the save button, fills the domain table and loads the first row at construction;
 * OnTransitionCompleted later hands that button to the bottom panel. RowHandle is the state shared
 * between loading and saving: SetLicenseInfoUsingDomain records the row it shows, and
 * SaveMouseClick reads the domain from that same row. Saving builds a new LicenseManager from the
 * editors alone, with one License holding one content per application.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AccessConfigService;
using CADvizorSettingTest.Properties;
using CircuitDesignPresentor.Mvc;
using CircuitDesignPresentor.Mvc.Helper;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LicensePackage;
using Localization;
using LocalizationPackage;
using NetDataAccess;
using NetDataPkg;

namespace CADVizorSetting.Module
{
    public partial class PnlLicenseMgr : BaseControl
    {
        /// <summary>
        /// Grid row of the domain last loaded; -1 until a row is loaded. Save reads its domain from
        /// this row, not from the grid's focused row.
        /// </summary>
        private int RowHandle;

        #region UI 요소 정의

        private ButtonInfo _saveBi;
        private MenuLocalizer _loc;

        #endregion

        public PnlLicenseMgr()
        {
            InitializeComponent();
            InitUI();
        }

        /// <summary>
        /// 전환완료
        /// </summary>
        public override void OnTransitionCompleted()
        {
            base.OnTransitionCompleted();
            ButtonPanel();
        }

        /// <summary>
        /// 버튼패널 구성
        /// </summary>
        private void ButtonPanel()
        {
            // SetButton is skipped while the control has no parent; it runs again on each later
            // transition.
            if (Parent != null) SetButton();
        }

        /// <summary>
        /// 버튼설정
        /// </summary>
        private void SetButton()
        {
            var bis = new List<ButtonInfo>();
            bis.Add(_saveBi);

            BottomPanel.InitializeButtons(bis);
        }

        /// <summary>
        /// 초기화
        /// </summary>
        private void InitUI()
        {
            RowHandle = -1;

            var rm = CADvizorSettingTest.Properties.Resources.ResourceManager;
            _loc = LocalizerUtil.GetMenuLocalizer();

            #region Set UI

            _saveBi = new ButtonInfo
            {
                Type = typeof(SimpleButton), Text = _loc.GetCaption(MenuStrings.Save),
                Name = "Save", Image = (Image) rm.GetObject("Save"),
                mouseEventHandler = SaveMouseClick
            };

            #endregion

            #region Domain 조회

            // The column is named by the localized Domain caption, and SetLicenseInfoUsingDomain
            // and SaveMouseClick look cells up by the same caption, so all three must use the same
            // string.
            DataTable dt = new DataTable();
            dt.Columns.Add(_loc.GetCaption(MenuStrings.Domain), typeof(string));

            List<string> lstDomains = NetObjGetter.GetDomainNames();
            foreach (string str in lstDomains)
            {
                // The "default" domain is never listed, so it cannot be loaded or saved here.
                if (str == "default") continue;

                dt.Rows.Add(str);
            }

            gcDomain.DataSource = dt;

            // With no rows, this return skips the header fonts, the MouseDown hookup and the first
            // load, so RowHandle stays -1.
            if (gvDomain.RowCount < 1) return;

            foreach (GridColumn column in gvDomain.Columns)
            {
                column.AppearanceHeader.Font =
                    new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, (byte)(129));
            }
            gcDomain.Refresh();

            // Domains are picked only by mouse hit-testing; no other grid event loads a domain.
            gvDomain.MouseDown += gvDomain_MouseDown;

            #endregion

            #region License 정보 조회

            InitLicenseInfo();
            // Handle 0 is the first listed domain, shown as soon as the panel is built.
            SetLicenseInfoUsingDomain(0);

            #endregion
        }

        #region Private Method

        private void gvDomain_MouseDown(object sender, MouseEventArgs e)
        {
            GridView grid = sender as GridView;

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = grid.CalcHitInfo(e.X, e.Y);

            // Clicks on headers or empty grid space leave the current domain and fields as they
            // are.
            if (!hitInfo.InRow)
                return;

            // Counts are cleared first so an application missing from the new domain does not keep
            // the previous domain's number; price policies, dates and the period box are not
            // cleared.
            InitLicenseInfo();
            SetLicenseInfoUsingDomain(hitInfo.RowHandle);
        }

        private void InitLicenseInfo()
        {
            telibCnt.Text = string.Empty;
            teSymbolCnt.Text = string.Empty;
            telogicCnt.Text = string.Empty;
            teMFGCnt.Text = string.Empty;
        }

        private void SetDateUIEnabled()
        {
            startdate.Enabled = periodCe.Checked;
            enddate.Enabled = periodCe.Checked;
        }

        private void SetLicenseInfoUsingDomain(int rowHandle)
        {
            // Recorded before the checks below, so Save targets this row even if its license
            // lookup returns nothing.
            RowHandle = rowHandle;

            object domain = gvDomain.GetRowCellValue(rowHandle, _loc.GetCaption(MenuStrings.Domain));
            if (domain == null) return;

            string strDomain = domain.ToString();
            if (string.IsNullOrEmpty(strDomain.Trim())) return;

            LicenseManager manager = NetObjGetter.GetLicenseManager(strDomain);
            if (manager == null) return;

            // Only the last content of each license is used. A Term content checks the period box,
            // fills the dates and sets the counts; any other type leaves that application's fields
            // as cleared. SetDateUIEnabled keeps the date editors in step with the box each pass.
            foreach (KeyValuePair<string, License> pair in manager.Licenses)
            {
                string app = pair.Key;
                if (app == null) continue;

                License license = pair.Value;
                if (license == null) continue;
                if (license.Contents == null) continue;
                if (license.Contents.Count == 0) continue;

                LicenseContent licenseContent = license.Contents.Last();
                if (licenseContent.Type == LicenseType.Term)
                {
                    periodCe.Checked = true;

                    startdate.Text = licenseContent.StartDate;
                    enddate.Text = licenseContent.EndDate;

                    SetLicenseInfo(app, licenseContent);
                }

                SetDateUIEnabled();
            }
        }

        private void SetLicenseInfo(string application, LicenseContent lc)
        {
            // The license key must equal the enum name, e.g. key "Library" matches Apps.Library;
            // keys of other names fill nothing.
            if (application == Apps.Library.ToString())
            {
                telibCnt.Text = lc.Quantity.ToString();
                libraryPricePolicy.EditValue = lc.PriceType;
            }

            if (application == Apps.Symbol.ToString())
            {
                teSymbolCnt.Text = lc.Quantity.ToString();
                symbolPricePolicy.EditValue = lc.PriceType;
            }

            if (application == Apps.Logic.ToString())
            {
                telogicCnt.Text = lc.Quantity.ToString();
                logicPricePolicy.EditValue = lc.PriceType;
            }

            if (application == Apps.Mfg.ToString())
            {
                teMFGCnt.Text = lc.Quantity.ToString();
                mfgPricePolicy.EditValue = lc.PriceType;
            }
        }

        /// <summary>
        /// Converts a typed count, never returning below zero: "12" gives 12, "-5" gives 0, and
        /// empty, non-numeric or out-of-range text throws inside Convert and gives 0.
        /// </summary>
        private int GetLicenseQty(string text)
        {
            int qty = 0;
            try
            {
                qty = Convert.ToInt32(text);
                if (qty < 0) qty = 0;
            }
            catch (Exception)
            {
                qty = 0;
            }

            return qty;
        }

        #endregion

        #region Event Method 

        private void SaveMouseClick(object sender, EventArgs e)
        {
            // The domain comes from RowHandle, the row last loaded, so a save after a failed or
            // missing load has no domain and returns silently.
            object domain = gvDomain.GetRowCellValue(RowHandle, _loc.GetCaption(MenuStrings.Domain));
            if (domain == null) return;

            string strDomain = domain.ToString();
            if (string.IsNullOrEmpty(strDomain.Trim())) return;


            bool isProper = true ;
            // A fresh manager holding only the domain id; contents loaded earlier are not carried
            // over, only what the editors show.
            LicenseManager manager = new LicenseManager {Id = strDomain};

            foreach (object application in Enum.GetValues(typeof(Apps)))
            {
                string appStr = application.ToString();
                // These four values are skipped; every other Apps value gets a License, including
                // ones without an editor here, which keep quantity 0 and no price type.
                if (appStr == Apps.Cloud.ToString() || appStr == Apps.All.ToString() ||
                    appStr == Apps.SimulContext.ToString() || appStr == Apps.Simulation.ToString()) continue;

                License lc = new License() {ApplicationId = appStr};

                LicenseContent c = new LicenseContent();
                int qty = 0;
                // When the period box is unchecked, the content is saved as Permanent with empty
                // start and end dates.
                c.Type = periodCe.Checked ? LicenseType.Term : LicenseType.Permanent;
                c.StartDate = periodCe.Checked ? startdate.Text : string.Empty;
                c.EndDate = periodCe.Checked ? enddate.Text : string.Empty;

                // A Term with an empty start or end date marks the input improper; the loop still
                // finishes, then the message below is shown and nothing is sent.
                if (c.Type == LicenseType.Term)
                {
                    if (String.IsNullOrEmpty(c.StartDate) || String.IsNullOrEmpty(c.EndDate))
                        isProper = false;
                }

                string tag = string.Empty;
                if (appStr == Apps.Library.ToString())
                {
                    qty = GetLicenseQty(telibCnt.Text);
                    // The Tag of the chosen radio item becomes the content's price type; an item
                    // without a Tag leaves PriceType unset.
                    object objTag = libraryPricePolicy.Properties.Items[libraryPricePolicy.SelectedIndex].Tag;
                    if (objTag != null)
                    {
                        tag = objTag.ToString();
                        c.PriceType = tag;
                    }
                }

                if (appStr == Apps.Symbol.ToString())
                {
                    qty = GetLicenseQty(teSymbolCnt.Text);
                    object objTag = symbolPricePolicy.Properties.Items[symbolPricePolicy.SelectedIndex].Tag;
                    if (objTag != null)
                    {
                        tag = objTag.ToString();
                        c.PriceType = tag;
                    }
                }

                if (appStr == Apps.Logic.ToString())
                {
                    qty = GetLicenseQty(telogicCnt.Text);
                    object objTag = logicPricePolicy.Properties.Items[logicPricePolicy.SelectedIndex].Tag;
                    if (objTag != null)
                    {
                        tag = objTag.ToString();
                        c.PriceType = tag;
                    }
                }

                if (appStr == Apps.Mfg.ToString())
                {
                    qty = GetLicenseQty(teMFGCnt.Text);
                    object objTag = mfgPricePolicy.Properties.Items[mfgPricePolicy.SelectedIndex].Tag;
                    if (objTag != null)
                    {
                        tag = objTag.ToString();
                        c.PriceType = tag;
                    }
                }

                // Quantity is only assigned for Term contents, so a Permanent save does not carry
                // the typed counts.
                if (periodCe.Checked)
                {
                    c.Quantity = qty;
                }

                lc.Contents.Add(c);

                // Keyed by the enum name, the same form SetLicenseInfo matches against when the
                // license is loaded again.
                manager.Licenses.Add(appStr, lc);
            }

            if (isProper == false)
            {
                XtraMessageBox.Show("Please check input data");
                return;
            }

            NetMessage send = new NetMessage(AccessConfiguration.User);
            NetObjAdder.AddSaveDoc(send, "license", CollectionNames.LicenseManager, manager);

            MessageSender msgSender = new MessageSender(send);
            // The completion message appears only when ProperMsg accepts the reply; any other
            // reply shows nothing.
            NetMessage recv = msgSender.Send(true);

            if (NetObjBool.ProperMsg(recv))
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.SaveComplete));
        }

        private void periodCe_CheckStateChanged(object sender, EventArgs e)
        {
            // Fires also when SetLicenseInfoUsingDomain checks the box in code, not only on user
            // clicks.
            SetDateUIEnabled();
        }

        #endregion
    }
}
