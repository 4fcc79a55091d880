using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraSplashScreen;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Helper; 


namespace PanelUI.ProjectMgr
{
    /// <summary>
    /// Panel that charts manufacturing analysis figures for the active design. It shows one chosen
    /// figure across all items, or every figure for a single item.
    /// </summary>
#if DUPLICATE_COPY // PnlItemData builds from 068_PanelUIProjectMgr/src/PnlItemData.cs, 068_PanelUIProjectMgr/src/PnlItemData.Designer.cs
    public class PnlItemData : UserControl
    {
        public IApp _app { get; set; }
        public Dictionary<string, TopologyItemData> _itemdata;

        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage ItemtListTabPg;
        private DevExpress.XtraEditors.TextEdit textEdit_sum;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Panel panel_chart;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton sb_refresh;
        private DevExpress.XtraEditors.ComboBoxEdit cbe_itemlist;
        private DevExpress.XtraEditors.LabelControl label_refresh;
        private DevExpress.XtraEditors.LabelControl labelControl_Unit;
        private System.ComponentModel.IContainer components = null;

        #region Initilizing
        public PnlItemData()
        {
            InitializeComponent();
            // Registers this instance with the shared helper. The most recently constructed panel
            // replaces any earlier one.
            MFGGuiHelper.Tree_UC_ItemPanel = (UserControl)(this);
        } 

        public void Localize(IApp app)
        {
            _app = app; 
        } 
        #endregion

        #region protected Method 
        /// <summary>
        /// Charts the figure named pName for every item and shows its total. Does nothing until
        /// analysis data has been loaded.
        /// </summary>
        public void SetAllitemChart(string pName = "")
        {
            if (_itemdata == null) return;
         
            this.cbe_itemlist.Enabled = true;
            this.textEdit_sum.Enabled = true;
            // An empty figure name resets the panel instead of drawing a chart: no selection, no
            // total and no chart.
            if (string.IsNullOrEmpty(pName))
            {
                this.cbe_itemlist.Text = string.Empty;
                this.label_refresh.Text = "Update Time";
                this.textEdit_sum.Text = string.Empty;
                panel_chart.Controls.Clear();
            }
            else
            {
                BindingList<DataPoint> _listDataPoint = new BindingList<DataPoint>();
                double sum = 0.0;
                foreach (var item in _itemdata)
                {
                    object ovalue = MFGHelper.GetPropertyValue(item.Value, pName);
                    // A property with no value is charted and summed as zero, so every item still
                    // gets a bar.
                    if (ovalue == null) ovalue = 0;
                    DataPoint point = new DataPoint(item.Key, Convert.ToDouble(ovalue));
                    _listDataPoint.Add(point);
                    // The total uses the same values as the bars. For example, items with 1.5, 2
                    // and a missing value give a total of 3.5.
                    sum += Convert.ToDouble(ovalue);
                }
                this.textEdit_sum.Text = MFGHelper.DoubleToString(sum, false, false);

                ChartControl chart = new ChartControl() { DataSource = _listDataPoint };
                Series series1 = new Series(pName, ViewType.Bar);
                // "Region" and "Value" must match the DataPoint property names, because the chart
                // binds by name. Renaming either property silently empties the chart.
                series1.ArgumentDataMember = "Region";
                series1.ValueDataMembers.AddRange(new string[] { "Value" });
                chart.Series.AddRange(new Series[] { series1 });

                chart.Legend.Visible = false;
                chart.Series[0].LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;

                //设置同种系列视图（如条形图、线图或饼图）的视图的显示类型，使不同类别的数据使用不同的颜色显示
                SideBySideBarSeriesView ssbSeriesView = series1.View as SideBySideBarSeriesView;
                ssbSeriesView.BarDistance = 0.1;
                ssbSeriesView.BarDistanceFixed = 2;
                ssbSeriesView.BarWidth = 0.5;
                ssbSeriesView.EqualBarWidth = true;

                // Each bar takes its own palette colour, so items or figures can be told apart
                // without a legend.
                ssbSeriesView.ColorEach = true;

                ((XYDiagram)chart.Diagram).Rotated = true;
                ((XYDiagram)chart.Diagram).AxisX.Tickmarks.MinorVisible = false;
                ((XYDiagram)chart.Diagram).AxisX.Reverse = true;

                ChartTitle chartTitle1 = new ChartTitle();
                chartTitle1.Text = "Item information";
                chartTitle1.Antialiasing = true;
                chartTitle1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
                chartTitle1.TextColor = System.Drawing.Color.Black;

                ChartTitle chartTitle2 = new ChartTitle();
                chartTitle2.Text = "( " + pName + " )";
                chartTitle2.Antialiasing = true;
                chartTitle2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
                chartTitle2.TextColor = System.Drawing.Color.Black;

                chart.Titles.Add(chartTitle1);
                chart.Titles.Add(chartTitle2);
                chart.PaletteName = "Office 2013";

                panel_chart.Controls.Clear();
                chart.Dock = DockStyle.Fill;
                panel_chart.Controls.Add(chart);
            }
        }

        private void SetitemChart()
        {
            BindingList<DataPoint> _listDataPoint = new BindingList<DataPoint>();
            // The figure selector is disabled, because this view shows every figure at once and
            // ignores the selection.
            this.cbe_itemlist.Enabled = false;

            // Uses the first entry only. This is reached only when the data holds exactly one
            // item.
            KeyValuePair<string, TopologyItemData> item = _itemdata.ToList()[0];
            _listDataPoint.Add(new DataPoint("BundleLen", Convert.ToDouble(item.Value.BundleLen)));
            _listDataPoint.Add(new DataPoint("Conn_Cost", Convert.ToDouble(item.Value.Conn_Cost)));
            _listDataPoint.Add(new DataPoint("Conn_Inline", Convert.ToDouble(item.Value.Conn_Inline)));
            _listDataPoint.Add(new DataPoint("Conn_Weight", Convert.ToDouble(item.Value.Conn_Weight)));

            _listDataPoint.Add(new DataPoint("Cost", Convert.ToDouble(item.Value.Cost)));

            _listDataPoint.Add(new DataPoint("Tml_Cost", Convert.ToDouble(item.Value.Tml_Cost)));
            _listDataPoint.Add(new DataPoint("Tml_Earth", Convert.ToDouble(item.Value.Tml_Earth)));
            _listDataPoint.Add(new DataPoint("Tml_General", Convert.ToDouble(item.Value.Tml_General)));
            _listDataPoint.Add(new DataPoint("Tml_Joint", Convert.ToDouble(item.Value.Tml_Joint)));
            _listDataPoint.Add(new DataPoint("Tml_Weight", Convert.ToDouble(item.Value.Tml_Weight)));

            _listDataPoint.Add(new DataPoint("Wire_Cost", Convert.ToDouble(item.Value.Wire_Cost)));
            _listDataPoint.Add(new DataPoint("Wire_General", Convert.ToDouble(item.Value.Wire_General)));
            _listDataPoint.Add(new DataPoint("Wire_Len", Convert.ToDouble(item.Value.Wire_Len)));
            _listDataPoint.Add(new DataPoint("Wire_Special", Convert.ToDouble(item.Value.Wire_Special)));
            _listDataPoint.Add(new DataPoint("Wire_Weight", Convert.ToDouble(item.Value.Wire_Weight)));
             
            ChartControl chart = new ChartControl() { DataSource = _listDataPoint };
            // The series and the second title are named after the active design, so _app must be
            // set through Localize before refreshing.
            Series series1 = new Series(_app.ActiveDesign.Name, ViewType.Bar);
            // These member names must stay in step with the DataPoint property names, as in
            // SetAllitemChart.
            series1.ArgumentDataMember = "Region";
            series1.ValueDataMembers.AddRange(new string[] { "Value" });
            chart.Series.AddRange(new Series[] { series1 });

            chart.Legend.Visible = false;
            chart.Series[0].LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;

            //设置同种系列视图（如条形图、线图或饼图）的视图的显示类型，使不同类别的数据使用不同的颜色显示
            SideBySideBarSeriesView ssbSeriesView = series1.View as SideBySideBarSeriesView;
            ssbSeriesView.BarDistance = 0.1;
            ssbSeriesView.BarDistanceFixed = 2;
            ssbSeriesView.BarWidth = 0.5;
            ssbSeriesView.EqualBarWidth = true;

            ssbSeriesView.ColorEach = true;

            ((XYDiagram)chart.Diagram).Rotated = true;
            ((XYDiagram)chart.Diagram).AxisX.Tickmarks.MinorVisible = false;
            ((XYDiagram)chart.Diagram).AxisX.Reverse = true;

            ChartTitle chartTitle1 = new ChartTitle();
            chartTitle1.Text = "Item information";
            chartTitle1.Antialiasing = true;
            chartTitle1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            chartTitle1.TextColor = System.Drawing.Color.Black;

            ChartTitle chartTitle2 = new ChartTitle();
            chartTitle2.Text = "( " + _app.ActiveDesign.Name + " )";
            chartTitle2.Antialiasing = true;
            chartTitle2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            chartTitle2.TextColor = System.Drawing.Color.Black;

            chart.Titles.Add(chartTitle1);
            chart.Titles.Add(chartTitle2);
            chart.PaletteName = "Office 2013";

            panel_chart.Controls.Clear();
            chart.Dock = DockStyle.Fill;
            panel_chart.Controls.Add(chart);

            // The unit and total are cleared and disabled, because the bars mix lengths, weights,
            // costs and counts.
            this.labelControl_Unit.Text = string.Empty;
            this.textEdit_sum.Enabled = false;
        }

        public void SetRefreshText()
        {
            DateTime dt = DateTime.Now;
            this.label_refresh.Text = "(" + dt.ToLocalTime().ToString() + ")";
        }

        public void SetSelectList()
        {
            // Assumes at least one entry. The refresh handler calls this only when there are two
            // or more items.
            TopologyItemData item = _itemdata.Values.ToList()[0]; 
            List<string> propertyNames = MFGHelper.GetPropertyNames(item);
            if (propertyNames.Count == 0) return;
            this.cbe_itemlist.Properties.Items.Clear();
            foreach (var name in propertyNames)
            {
                // "Item" is left out of the list of figures that can be chosen.
                if (name.Equals("Item")) continue;
                this.cbe_itemlist.Properties.Items.Add(name);
            }

            // A figure that is already selected is kept across refreshes. Only an empty selection
            // falls back to the first figure.
            if (string.IsNullOrEmpty(this.cbe_itemlist.Text) && this.cbe_itemlist.Properties.Items.Count != 0)
                this.cbe_itemlist.Text = this.cbe_itemlist.Properties.Items[0].ToString();
        }

        #endregion

        #region Event
        private void sb_refresh_Click(object sender, EventArgs e)
        {
            if (DevExpress.XtraEditors.XtraMessageBox.Show("Refresh the analysis data?", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No) return;

            // Any splash form still open is closed first, so only one wait form is shown at a
            // time.
            if(DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Refresh analysis data.....");

            // Reloads all item data from the active design, replacing whatever was loaded before.
            _itemdata = TopologyHelper.GetItemAnalysisData(_app.ActiveDesign);
            // With no items, the previous chart and total are left as they were, and only the wait
            // form is closed.
            if (_itemdata.Count == 0)
            {
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
                return;
            }

            // A single item charts all of its figures. More than one item charts the chosen figure
            // across all items.
            if (_itemdata.Count == 1)
                SetitemChart();
            else
            {
                SetSelectList();
                // The handler is called directly so the chart is redrawn with the new data even
                // when the selected text did not change, because in that case no change event
                // fires. The handler does not read sender or e.
                comboBoxEdit1_SelectedValueChanged(null, null);
            }
            SetRefreshText();
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
        }

        public void comboBoxEdit1_SelectedValueChanged(object sender, EventArgs e)
        {
            SetAllitemChart(cbe_itemlist.Text);

            // Checks run in this order, so a name containing both "Len" and "Cost" gets "mm". The
            // matching is case-sensitive.
            if (cbe_itemlist.Text.Contains("Len"))
                this.labelControl_Unit.Text = "mm";
            else if (cbe_itemlist.Text.Contains("Weight"))
                this.labelControl_Unit.Text = "g";
            else if (cbe_itemlist.Text.Contains("Cost"))
                this.labelControl_Unit.Text = "\\";
            else
                this.labelControl_Unit.Text = "EA";
        }

        /// <summary>
        /// Opens the detailed analysis as a modal window on the currently loaded data. Does nothing
        /// before the first refresh.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (_itemdata == null) return;

            FrmMFGItemAnalysis frm = new FrmMFGItemAnalysis(_itemdata);
            frm.ShowDialog();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlItemData));
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.ItemtListTabPg = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl_Unit = new DevExpress.XtraEditors.LabelControl();
            this.label_refresh = new DevExpress.XtraEditors.LabelControl();
            this.cbe_itemlist = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_sum = new DevExpress.XtraEditors.TextEdit();
            this.panel_chart = new System.Windows.Forms.Panel();
            this.sb_refresh = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            this.ItemtListTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbe_itemlist.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_sum.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // TabControl
            // 
            resources.ApplyResources(this.TabControl, "TabControl");
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.ItemtListTabPg;
            this.TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ItemtListTabPg});
            this.TabControl.Tag = "";
            // 
            // ItemtListTabPg
            // 
            resources.ApplyResources(this.ItemtListTabPg, "ItemtListTabPg");
            this.ItemtListTabPg.Controls.Add(this.labelControl_Unit);
            this.ItemtListTabPg.Controls.Add(this.label_refresh);
            this.ItemtListTabPg.Controls.Add(this.cbe_itemlist);
            this.ItemtListTabPg.Controls.Add(this.labelControl1);
            this.ItemtListTabPg.Controls.Add(this.textEdit_sum);
            this.ItemtListTabPg.Controls.Add(this.panel_chart);
            this.ItemtListTabPg.Controls.Add(this.sb_refresh);
            this.ItemtListTabPg.Controls.Add(this.simpleButton1);
            this.ItemtListTabPg.Name = "ItemtListTabPg";
            // 
            // labelControl_Unit
            // 
            resources.ApplyResources(this.labelControl_Unit, "labelControl_Unit");
            this.labelControl_Unit.Name = "labelControl_Unit";
            // 
            // label_refresh
            // 
            resources.ApplyResources(this.label_refresh, "label_refresh");
            this.label_refresh.Appearance.Options.UseTextOptions = true;
            this.label_refresh.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.label_refresh.Name = "label_refresh";
            // 
            // cbe_itemlist
            // 
            resources.ApplyResources(this.cbe_itemlist, "cbe_itemlist");
            this.cbe_itemlist.Name = "cbe_itemlist";
            this.cbe_itemlist.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbe_itemlist.Properties.Buttons"))))});
            this.cbe_itemlist.Properties.DropDownRows = 20;
            this.cbe_itemlist.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbe_itemlist.SelectedValueChanged += new System.EventHandler(this.comboBoxEdit1_SelectedValueChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // textEdit_sum
            // 
            resources.ApplyResources(this.textEdit_sum, "textEdit_sum");
            this.textEdit_sum.Name = "textEdit_sum";
            this.textEdit_sum.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit_sum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit_sum.Properties.ReadOnly = true;
            // 
            // panel_chart
            // 
            resources.ApplyResources(this.panel_chart, "panel_chart");
            this.panel_chart.Name = "panel_chart";
            // 
            // sb_refresh
            // 
            resources.ApplyResources(this.sb_refresh, "sb_refresh");
            this.sb_refresh.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("sb_refresh.ImageOptions.Image")));
            this.sb_refresh.Name = "sb_refresh";
            this.sb_refresh.Click += new System.EventHandler(this.sb_refresh_Click);
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.ImageOptions.Image")));
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // PnlItemData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TabControl);
            this.Name = "PnlItemData";
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.ItemtListTabPg.ResumeLayout(false);
            this.ItemtListTabPg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbe_itemlist.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_sum.Properties)).EndInit();
            this.ResumeLayout(false);
        }

    }
#endif

    /// <summary>
    /// One bar of a chart: the argument label and its numeric value.
    /// </summary>
    public class DataPoint
    {
        public string Region { get; set; }
        public double Value { get; set; }
        public DataPoint(string region, double value)
        {
            Region = region;
            Value = value;
        }
    }
}
