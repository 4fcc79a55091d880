/*
 * Releases the cost report panel's resources when the control is disposed. The designer component
 * container goes first, then the base control. Only on an explicit dispose are the source image
 * and each grid control with its view disposed. Last, every reference field is cleared, so the
 * panel no longer holds report data, rate lists or grids.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
// using WiringSystem.Model.Json; (no file declares this namespace)
using WiringSystem.Presentor.OptionBom;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Columns;
using WiringSystem.Presentor.OptionBom_CostTeam;
using WiringSystem.Presentor.OptionBom_CostTeam.Model;
using DevExpress.XtraGrid.Services;
using DevExpress.XtraGrid.Services.Behaviors;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Controls;
using ErrorMessage;
using WiringSystem.Model;
using DevExpress.XtraGrid.Wizard;
using DevExpress.XtraGrid.Registrator;


namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostReportPanel : UserControl
    {
        /// <summary>
        /// When disposing is false, only base.Dispose and the clearing steps run, and no object is
        /// disposed here.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The null check skips the container when it was never created.
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);

            // Each field is null-checked before Dispose, so a field that was never set is skipped.
            if(disposing) {
            if(OriImage != null) OriImage.Dispose();
            if(gridControlWireList != null) gridControlWireList.Dispose();
            if(gridViewWireList != null) gridViewWireList.Dispose();
            if(gridControlHsgList != null) gridControlHsgList.Dispose();
            if(gridViewHsgList != null) gridViewHsgList.Dispose();
            if(gridControlCover != null) gridControlCover.Dispose();
            if(bandedGridViewCover != null) bandedGridViewCover.Dispose();
            if(gridControlMatCost != null) gridControlMatCost.Dispose();
            if(bandedGridViewMatCost != null) bandedGridViewMatCost.Dispose();
            if(gridControlProCost != null) gridControlProCost.Dispose();
            if(bandedGridViewProCost != null) bandedGridViewProCost.Dispose();
            if(gridControlPNCost != null) gridControlPNCost.Dispose();
            if(bandedGridViewPNCost != null) bandedGridViewPNCost.Dispose();
            }
            // The clearing steps run whether or not disposing is true. They drop the design id,
            // BOM info, rate and cost lists, string settings and the manufacture map, so none of
            // these stay reachable through this panel.
            DesignId = null;
            WireBomInfo = null;
            HsgBomInfo = null;
            TaldavexCostDbData = null;
            LossRateList = null;
            ScrapRateList = null;
            TwistSldManagementList = null;
            EtcCostManagementRateList = null;
            WageRateList = null;
            RatesList = null;
            LdcRateList = null;
            TriffRateList = null;
            WireCostList = null;
            ProcessingCostList = null;
            StrRev = null;
            StrWageRate = null;
            StrRates = null;
            StrWireCost = null;
            StrType = null;
            StrLineType = null;
            ManufactureDbMap = null;
            m_wireList = null;
            m_hsgList = null;
            m_optionList = null;
            // OriImage is nulled only after its Dispose call above, so a repeat Dispose call finds
            // it null and skips it.
            OriImage = null;
            // The grids and views are nulled last, after the disposing branch above. A later
            // Dispose call then sees null and does not dispose them twice.
            gridControlWireList = null;
            gridViewWireList = null;
            gridControlHsgList = null;
            gridViewHsgList = null;
            gridControlCover = null;
            bandedGridViewCover = null;
            gridControlMatCost = null;
            bandedGridViewMatCost = null;
            gridControlProCost = null;
            bandedGridViewProCost = null;
            gridControlPNCost = null;
            bandedGridViewPNCost = null;
        }
    }
}
