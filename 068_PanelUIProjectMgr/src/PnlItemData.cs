/*
 * Charts item analysis data for the active design inside a tab page. The refresh button asks for
 * confirmation, shows a wait form and reloads _itemdata from TopologyHelper for _app.ActiveDesign.
 * With one entry, SetitemChart draws that entry's fixed fields as bars. With several,
 * SetSelectList fills the combo box with property names, and each selection redraws one property
 * across all entries, with a total and a unit label. _app must be set through Localize or the
 * property before refreshing, because refresh and the single-entry chart both read ActiveDesign.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using PanelUI;
using DevExpress.XtraSplashScreen;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.XtraCharts;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Gui;
using CircuitDesignPackage.Document;

namespace PanelUI.ProjectMgr
{
    public partial class PnlItemData : UserControl
    {
         

        private IApp _val;
       
        public IApp _app { get { return _val; } set { _val = value; } }


        

        public PnlItemData()
        {
            InitializeComponent();
            // Registers this instance on MFGGuiHelper so other code can reach it; each new
            // instance replaces the reference held there.
            MFGGuiHelper.Tree_UC_ItemPanel = this;
        }

        public void Localize(IApp app)
        {

             // Only stores the app; nothing is loaded here, so the panel stays empty until a
             // refresh.
             _app = app;

           
            
        }



       
        /// <summary>
        /// Keyed by item name, and the key becomes the bar label. Stays null until the first
        /// refresh; SetAllitemChart and simpleButton1_Click check for null, but SetSelectList and
        /// SetitemChart do not.
        /// </summary>
        public Dictionary<string, TopologyItemData> _itemdata;

        /// <summary>
        /// Reads property pName from every entry through MFGHelper.GetPropertyValue, making one bar
        /// per entry plus a running total. An empty pName instead clears the combo text, total and
        /// chart and resets the time label. Example: A has Cost 3 and B has a null Cost, so the
        /// bars are A=3 and B=0 and the total is 3.
        /// </summary>
        public void SetAllitemChart(string pName = "")
        {
            if (_itemdata == null) return;
            cbe_itemlist.Enabled = true;
            textEdit_sum.Enabled = true;
            if(string.IsNullOrEmpty(pName))
            {
                cbe_itemlist.Text = string.Empty;
                label_refresh.Text = "Update Time";
                textEdit_sum.Text = string.Empty;
                panel_chart.Controls.Clear();
                
                return;
            }
            BindingList<DataPoint> ldps = new BindingList<DataPoint>();
            double sum = 0;
            foreach (KeyValuePair<string, TopologyItemData> pair in _itemdata)
            {
              object ov= MFGHelper.GetPropertyValue(pair.Value, pName);
              // A missing or null value counts as zero, both in its bar and in the sum.
              if (ov == null) ov = 0;
                   DataPoint dp = new DataPoint(pair.Key, System.Convert.ToDouble(ov));

                  ldps.Add(dp);
                  sum += System.Convert.ToDouble(ov);
            }
            textEdit_sum.Text = MFGHelper.DoubleToString(sum,false,false);
            ChartControl chart = new ChartControl();
            //Populate the ChartControl with data
            chart.DataSource = ldps;

            Series series = new Series(pName, ViewType.Bar);
            // The series binds by member name, so DataPoint must expose members called Region and
            // Value.
            series.ArgumentDataMember = "Region";
            series.ValueDataMembers.AddRange(new string[] { "Value" });
            chart.Series.AddRange(new Series[] { series });

            chart.Legend.Visible = false;
            chart.Series[0].LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
            SideBySideBarSeriesView sideView = series.View as SideBySideBarSeriesView;
       
            sideView.BarDistance = 0.1;
            sideView.BarDistanceFixed = 2;
            sideView.BarWidth = 0.5;
            sideView.EqualBarWidth = true;
            // ColorEach gives each bar its own palette colour. Rotated lays the bars horizontally,
            // and reversing the argument axis flips the order of the entries along it.
            sideView.ColorEach = true;
            ((XYDiagram)chart.Diagram).Rotated = true;
            ((XYDiagram)chart.Diagram).AxisX.Tickmarks.MinorVisible = false;
            ((XYDiagram)chart.Diagram).AxisX.Reverse = true;

            ChartTitle chartTitle1 = new ChartTitle();
            chartTitle1.Text = "Item information";
            chartTitle1.Antialiasing = true;
            chartTitle1.Font = new Font("Tahoma", 10, FontStyle.Regular);
            chartTitle1.TextColor = Color.Black;

            ChartTitle chartTitle2 = new ChartTitle();
            chartTitle2.Text = "( "+ pName+" )";
            chartTitle2.Antialiasing = true;
            chartTitle2.Font = new Font("Tahoma", 10, FontStyle.Regular);
            chartTitle2.TextColor = Color.Black;

            //Add the titles to the ChartControl
            chart.Titles.Add(chartTitle1);
            chart.Titles.Add(chartTitle2);

            //Show the Chart
            chart.PaletteName = "Office 2013";
            // The old chart is removed first so the panel holds exactly one chart at a time.
            panel_chart.Controls.Clear();
            chart.Dock = DockStyle.Fill;
            panel_chart.Controls.Add(chart);
        }

        /// <summary>
        /// Used when there is only one entry. It charts fifteen fixed fields of that entry side by
        /// side under the design's name. These fields are in mixed units, so the combo box, sum box
        /// and unit label are disabled or cleared.
        /// </summary>
        private void SetitemChart()
        {
            BindingList<DataPoint> ldps = new BindingList<DataPoint>();
            cbe_itemlist.Enabled = false;

            // ToList()[0] takes the only entry; the refresh handler calls this method only when
            // Count is 1.
            ldps.Add(new DataPoint("BundleLen",System.Convert.ToDouble(_itemdata.ToList()[0].Value.BundleLen)));
            ldps.Add(new DataPoint("Conn_Cost", System.Convert.ToDouble(_itemdata.ToList()[0].Value.Conn_Cost)));
            ldps.Add(new DataPoint("Conn_Inline", System.Convert.ToDouble(_itemdata.ToList()[0].Value.Conn_Inline)));
            ldps.Add(new DataPoint("Conn_Weight", System.Convert.ToDouble(_itemdata.ToList()[0].Value.Conn_Weight)));
            ldps.Add(new DataPoint("Cost", System.Convert.ToDouble(_itemdata.ToList()[0].Value.Cost)));
            ldps.Add(new DataPoint("Tml_Cost", System.Convert.ToDouble(_itemdata.ToList()[0].Value.Tml_Cost)));
            ldps.Add(new DataPoint("Tml_Earth", System.Convert.ToDouble(_itemdata.ToList()[0].Value.Tml_Earth)));
            ldps.Add(new DataPoint("Tml_General", System.Convert.ToDouble(_itemdata.ToList()[0].Value.Tml_General)));
            ldps.Add(new DataPoint("Tml_Joint", System.Convert.ToDouble(_itemdata.ToList()[0].Value.Tml_Joint)));
            ldps.Add(new DataPoint("Tml_Weight", System.Convert.ToDouble(_itemdata.ToList()[0].Value.Tml_Weight)));
            ldps.Add(new DataPoint("Wire_Cost", System.Convert.ToDouble(_itemdata.ToList()[0].Value.Wire_Cost)));
            ldps.Add(new DataPoint("Wire_General", System.Convert.ToDouble(_itemdata.ToList()[0].Value.Wire_General)));
            ldps.Add(new DataPoint("Wire_Len", System.Convert.ToDouble(_itemdata.ToList()[0].Value.Wire_Len)));
            ldps.Add(new DataPoint("Wire_Special", System.Convert.ToDouble(_itemdata.ToList()[0].Value.Wire_Special)));
            ldps.Add(new DataPoint("Wire_Weight", System.Convert.ToDouble(_itemdata.ToList()[0].Value.Wire_Weight)));
            ChartControl chart = new ChartControl();
            //Populate the ChartControl with data
            chart.DataSource = ldps;

            Series series = new Series(_app.ActiveDesign.Name, ViewType.Bar);
            series.ArgumentDataMember = "Region";
            series.ValueDataMembers.AddRange(new string[] { "Value" });
            chart.Series.AddRange(new Series[] { series });

            chart.Legend.Visible = false;
            chart.Series[0].LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
            SideBySideBarSeriesView sideView = series.View as SideBySideBarSeriesView;

            sideView.BarDistance = 0.1;
            sideView.BarDistanceFixed = 2;
            sideView.BarWidth = 0.5;
            sideView.EqualBarWidth = true;
            sideView.ColorEach = true;
            ((XYDiagram)chart.Diagram).Rotated = true;
            ((XYDiagram)chart.Diagram).AxisX.Tickmarks.MinorVisible = false;
            ((XYDiagram)chart.Diagram).AxisX.Reverse = true;

            ChartTitle chartTitle1 = new ChartTitle();
            chartTitle1.Text = "Item information";
            chartTitle1.Antialiasing = true;
            chartTitle1.Font = new Font("Tahoma", 10, FontStyle.Regular);
            chartTitle1.TextColor = Color.Black;

            ChartTitle chartTitle2 = new ChartTitle();
            chartTitle2.Text = "( " + _app.ActiveDesign.Name + " )";
            chartTitle2.Antialiasing = true;
            chartTitle2.Font = new Font("Tahoma", 10, FontStyle.Regular);
            chartTitle2.TextColor = Color.Black;

            //Add the titles to the ChartControl
            chart.Titles.Add(chartTitle1);
            chart.Titles.Add(chartTitle2);

            //Show the Chart
            chart.PaletteName = "Office 2013";
            panel_chart.Controls.Clear();
            chart.Dock = DockStyle.Fill;
            panel_chart.Controls.Add(chart);
            labelControl_Unit.Text = string.Empty;
            textEdit_sum.Enabled = false;

        }
      

        public void SetRefreshText()
        {
         DateTime   _cruuent__time= System.DateTime.Now;
            // Shows the local time in parentheses; SetAllitemChart with an empty name puts the
            // "Update Time" caption back.
            label_refresh.Text = "(" + _cruuent__time.ToLocalTime().ToString() + ")";
        }

        /// <summary>
        /// Lists the property names of the first entry, leaving out "Item", as the choices for the
        /// multi-entry chart. An empty name list returns early and keeps the previous items.
        /// </summary>
        public void SetSelectList()
        {
           
            TopologyItemData iData = _itemdata.Values.ToList()[0];
            List<string> plist = MFGHelper.GetPropertyNames(iData);
            if (plist.Count == 0) return;
            this.cbe_itemlist.Properties.Items.Clear();
            foreach(var o in plist)
            {
                if (o.Equals("Item")) continue;
                cbe_itemlist.Properties.Items.Add(o);
            }
            // The text is set only when it is empty, so a property chosen earlier stays selected
            // across refreshes.
            if (string.IsNullOrEmpty(cbe_itemlist.Text) && cbe_itemlist.Properties.Items.Count != 0)
                          cbe_itemlist.Text = cbe_itemlist.Properties.Items[0].ToString();

        }


        private void sb_refresh_Click(object sender, EventArgs e)
        {
            // Answering No leaves the data and chart as they were.
            if (XtraMessageBox.Show("Refresh the analysis data?", "Yes or No", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                return;

           
            

            // Closes any wait form that is still open before showing a new one.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Refresh analysis data.....");
         
                _itemdata = TopologyHelper.GetItemAnalysisData(this._app.ActiveDesign);
             

                // For an empty result, only the wait form is closed. The old chart and time stay
                // on screen, but _itemdata is now empty.
                if (_itemdata.Count == 0)
                {
                    SplashScreenManager.CloseForm();
                    return;
                }

                    if (_itemdata.Count == 1)
                        this.SetitemChart();
                    else
                    {
                        this.SetSelectList();
                        // Calling the handler directly draws the chart for the combo's current
                        // text; the handler ignores its arguments.
                        this.comboBoxEdit1_SelectedValueChanged(null, null);
                    }

                    this.SetRefreshText();
           
          
         


            

            SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Rebuilds the chart, then picks the unit from substrings of the property name, checked in
        /// the order Len, Weight, Cost, and "EA" otherwise. For example, "Wire_Len" gives mm,
        /// "Conn_Weight" gives g, "Tml_Cost" gives a backslash and "Tml_Earth" gives EA.
        /// </summary>
        public void comboBoxEdit1_SelectedValueChanged(object sender, EventArgs e)
        {
            this.SetAllitemChart(cbe_itemlist.Text);
            if (cbe_itemlist.Text.Contains("Len"))
                labelControl_Unit.Text = "mm";
            else if (cbe_itemlist.Text.Contains("Weight"))
                labelControl_Unit.Text = "g";
            else if (cbe_itemlist.Text.Contains("Cost"))
                labelControl_Unit.Text = @"\";
            else
                labelControl_Unit.Text = "EA";
        }

        /// <summary>
        /// Opens a modal analysis form on the current dictionary; does nothing before the first
        /// refresh.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (_itemdata == null) return;
            FrmMFGItemAnalysis frm = new FrmMFGItemAnalysis(_itemdata);
            frm.ShowDialog();
        }
        
    }
}
