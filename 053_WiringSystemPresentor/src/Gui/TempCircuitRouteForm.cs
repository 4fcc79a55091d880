/*
 * Shows a list of circuit pairs as a table, one row per pair. The two-argument constructor turns
 * each CircuitPair into a SetDlgRecord of display strings, looking up the connector and cavity
 * names for both ends in the design through FindHelper. It then writes those strings into the
 * designer's list view. A row's first column holds its zero-based position in m_list, and the
 * double-click handler reads it back to find the pair it shows.
 */
using System;
using System.Collections.Generic;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Gui;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using WiringSystem.Presentor;
using WiringSystem.Model;
// using WiringSystem.Presentor.Control.Harness; (no file declares this namespace)
using WiringSystem.Model.Connectivity;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Gui
{
    public partial class TempCircuitRouteForm : DevExpress.XtraEditors.XtraForm
    {
        #region Inner Class
        
    
        #endregion

        #region Data Members
        /// <summary>
        /// Pairs in row order; row N shows m_list[N].
        /// </summary>
        List<CircuitPair> m_list;
        
        IHarnessDesign m_design;

        
        #endregion

        #region Constructors
        public TempCircuitRouteForm()
        {
            InitializeComponent();

           
        }

        /// <summary>
        /// Chains to this() so the list view and its nine columns exist before rows are added.
        /// </summary>
        public TempCircuitRouteForm(IHarnessDesign design, List<CircuitPair> list)
            : this()
        {
            m_design = design;
 
            m_list = list;
            // Serves both as the displayed route number and as the Items index of the row just
            // added, because each pass adds exactly one item to a list view that starts empty; for
            // the third pair num is 2, so the row goes to Items[2] and shows "2".
            int num = 0;
            foreach (CircuitPair item in m_list)
            {
                SetDlgRecord itemRecord = new SetDlgRecord();
        
                itemRecord.RouteNumber = num.ToString();
                itemRecord.CircuitName = item.FirstCircuitReference.CircuitName;
                itemRecord.Length = item.Length.ToString();
                itemRecord.Routable = item.Routable.ToString();
                // Option text is built by FindHelper from the pair's OptionExpressions.
                itemRecord.Option = FindHelper.GetOptionStringByOptionList_AND(item.OptionExpressions);
             
         
                // The From columns come from FirstCircuitReference and the To columns from
                // SecondCircuitReference.
                ConnectorAssignment fromConnectModel = FindHelper.GetConnectorModelByCircuitModel(design, item.FirstCircuitReference);
                CavityAssignment fromCavityModel = FindHelper.GetCavityModelByCircuitModel(design, item.FirstCircuitReference);
                ConnectorAssignment toConnectModel = FindHelper.GetConnectorModelByCircuitModel(design, item.SecondCircuitReference);
                CavityAssignment toCavityModel = FindHelper.GetCavityModelByCircuitModel(design, item.SecondCircuitReference);
          

                itemRecord.FromConnector = fromConnectModel.Name;
                itemRecord.FromPin = fromCavityModel.Name;
                itemRecord.ToConnector = toConnectModel.Name;
                itemRecord.ToPin = toCavityModel.Name;
      

                // Items.Add(string) creates the row with its first column filled, and the
                // SubItems.Add calls below fill the other eight, so their order must match the
                // column headers set in InitializeComponent.
                m_openFormListView.Items.Add(itemRecord.RouteNumber);
              
                m_openFormListView.Items[num].SubItems.Add(itemRecord.CircuitName);
                m_openFormListView.Items[num].SubItems.Add(itemRecord.Option);
                m_openFormListView.Items[num].SubItems.Add(itemRecord.FromConnector);
                m_openFormListView.Items[num].SubItems.Add(itemRecord.FromPin);
                m_openFormListView.Items[num].SubItems.Add(itemRecord.ToConnector);
                m_openFormListView.Items[num].SubItems.Add(itemRecord.ToPin);
                m_openFormListView.Items[num].SubItems.Add(itemRecord.Length);
                m_openFormListView.Items[num].SubItems.Add(itemRecord.Routable);

           
                num++;
            }

     

            // Attached here, not in InitializeComponent, so a form made with the parameterless
            // constructor has no double-click handler.
            this.m_openFormListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_openFormListView_MouseDoubleClick);
        }
        private void m_openFormListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Column 0 holds the route number, which is also the pair's index; a row showing "2"
            // maps to m_list[2].
            string isOpenStr = this.m_openFormListView.FocusedItem.SubItems[0].Text;
            int index = Convert.ToInt32(isOpenStr);
           
            if (m_list[index].Routable == true)
            {
             
            }
            else
            {
                // Shown when the clicked pair's Routable flag is false.
                XtraMessageBox.Show("It is impossible to connect the route.");
            }
           
        }
        #endregion
    

        #region Interface Methods

        #endregion


        #region Object Methods

        #endregion


        #region Event Handling Methods
        private void m_openFormListView_SelectedIndexChanged(object sender, EventArgs e)
        {

        }



        private void TempCircuitRouteForm_Load(object sender, EventArgs e)
        {

        }

        #endregion
    }

    /// <summary>
    /// Holds one table row as strings, and every field starts as an empty string.
    /// </summary>
    public class SetDlgRecord
    {
        public SetDlgRecord()
        {
            RouteNumber = "";
            CircuitName = "";
            Option = "";
            FromConnector = "";
            FromPin = "";
            ToConnector = "";
            ToPin = "";
            Length = "";
            Routable = "";
        }
        public string RouteNumber { get; set; }
        public string CircuitName { get; set; }
        public string Option { get; set; }
        public string FromConnector { get; set; }
        public string FromPin { get; set; }
        public string ToConnector { get; set; }
        public string ToPin { get; set; }
        public string Length { get; set; }
        public string Routable { get; set; }
    }
}
