/*
 * Builds one grid row per group of connected wires in the design. The constructor walks the wires
 * in the tree grid's data source and gets each wire's linked wires by topology. It folds each
 * group into a row with sorted wire and item lists, a completeness mark, the incomplete wires, a
 * bundle length and a summed wire length. The focused row's space-joined Wires and IncompleteWires
 * strings are split again by the button, double-click, Enter key and right-click menu to choose a
 * wire and show its path. A wait splash is shown while rows are built and is closed when the
 * constructor ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CircuitDesignPresentor.Helper;
using Lemonade;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using ZenbeNex;
using CircuitDesignPackage.Algorithm;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class FrmMFGWireConnection : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonView;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;

        /// <summary>
        /// Design passed to the constructor, kept so the click handlers can show wire lists and
        /// paths from it.
        /// </summary>
        ICircuitDesign _design;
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
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.simpleButtonView = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.Location = new System.Drawing.Point(12, 12);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(1005, 420);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.IndicatorWidth = 55;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // simpleButtonView
            // 
            this.simpleButtonView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonView.Location = new System.Drawing.Point(924, 438);
            this.simpleButtonView.Name = "simpleButtonView";
            this.simpleButtonView.Size = new System.Drawing.Size(92, 34);
            this.simpleButtonView.TabIndex = 2;
            this.simpleButtonView.Text = "View Path";
            this.simpleButtonView.Click += new System.EventHandler(this.simpleButtonView_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl1.Location = new System.Drawing.Point(13, 439);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(196, 14);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Bundle Len : Sum of bundle length.";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl2.Location = new System.Drawing.Point(12, 458);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(205, 14);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Wires Len : Sum of each wire length.";
            // 
            // FrmMFGWireConnection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1029, 484);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.simpleButtonView);
            this.Controls.Add(this.gridControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmMFGWireConnection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   Wire Connection";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components = null;
        public FrmMFGWireConnection(ICircuitDesign design)
        {
            InitializeComponent();

            // Closes any splash already open, so the wait form shown next is the one whose
            // description is set here and closed at the end of the constructor.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Analyzing Wire Connection...");

            _design = design;

            gridView1.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gridView1_CustomDrawRowIndicator);
            gridView1.KeyDown += new KeyEventHandler(this.GridView1_KeyDown);
            gridControl1.MouseDoubleClick += GridControl1_MouseDoubleClick;
            gridControl1.MouseClick += GridControl1_MouseClick;

            this.TopMost = true;

            List<MFGWireData> mfgWireList = ReportQueries.FindWireList<MFGWireData>(design).ToList();
            List<MFGWireConnectionData> mfgWireConnectionList = new List<MFGWireConnectionData>();
            
            // Holds every linked wire already placed in a group, so a tree wire seen here does not
            // start a second row for the same connection.
            List<string> viewedWire = new List<string>();

            IList<WireDataGrid> collection = MFGGuiHelper.Tree_GC_Wire.DataSource as IList<WireDataGrid>;
            foreach (WireDataGrid wire in collection)
            {
                if (viewedWire.Contains(wire.Name))
                {
                    continue;
                }

                List<string> linkWireList = TopologyHelper.GetLinkedWireNames_Topology(design, wire.Name).Keys.ToList();
                List<string> itemList = new List<string>();
                // Stays true only while every linked wire in the group has a non-empty Len.
                bool isComplete = true;
                List<string> isNotCompleteWireList = new List<string>();
                double wiresLen = 0;
                // Unique figure names from the first list of each wire's path, so a figure shared
                // by several wires is passed to the bundle length only once, while wiresLen adds
                // every wire's own Len.
                List<string> wireListByWire = new List<string>();
                foreach (string linkWire in linkWireList)
                {
                    if (!viewedWire.Contains(linkWire))
                        viewedWire.Add(linkWire);

                    MFGWireData mfgWire = MFGHelper.GetMfgWireDataByWireName(design, linkWire);

                    // A wire without Len is listed as incomplete and its path is not looked up, so
                    // it adds to neither length.
                    if (string.IsNullOrEmpty(mfgWire.Len))
                    {
                        isComplete = false;
                        isNotCompleteWireList.Add(linkWire);
                    }
                    else
                    {
                        Triple<List<IFigure>, List<IFigure>, List<IFigure>> wirePath = MFGHelper.GetWirePath(design, linkWire);
                        // With no path, the wire still counts as complete but adds no figures and
                        // no length.
                        if (wirePath != null)
                        {
                            List<IFigure> figures = wirePath.FirstItem;
                            foreach (IFigure figure in figures)
                            {
                                if (!wireListByWire.Contains(figure.UniqueName))
                                    wireListByWire.Add(figure.UniqueName);
                            }
                            wiresLen += MFGHelper.StringToDouble(mfgWire.Len);
                        }
                    }
                    // Items are kept unique; ListToString sorts them before joining, so the arrows
                    // follow alphabetical order.
                    if (!itemList.Contains(mfgWire.Item))
                        itemList.Add(mfgWire.Item);
                }

                MFGWireConnectionData data = new MFGWireConnectionData();
                data.Wires = ListToString(linkWireList);
                data.Items = ListToString(itemList, " → ");
                // Complete holds "O" for a complete group and is left unset otherwise.
                if (isComplete)
                    data.Complete = "O";
                data.IncompleteWires = ListToString(isNotCompleteWireList);
                data.BundleLen = MFGHelper.DoubleToString(DFSRoute.GetLenth(design, wireListByWire), false, false);
                data.WiresLen = MFGHelper.DoubleToString(wiresLen, false, false);
                mfgWireConnectionList.Add(data);
            }

            // The grid makes its columns from the row type's properties, so the column names used
            // below must match those property names.
            gridControl1.DataSource = mfgWireConnectionList;

            gridView1.Columns["Complete"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridView1.Columns["BundleLen"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridView1.Columns["WiresLen"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            gridView1.BestFitColumns();

            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Builds a new context menu from the focused row on each right-click; other mouse buttons
        /// are ignored.
        /// </summary>
        private void GridControl1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            ColumnView focusedView = gridControl1.FocusedView as ColumnView;
            MFGWireConnectionData data = focusedView.GetFocusedRow() as MFGWireConnectionData;
            if (data == null)
                return;
            // Splits on the same single space that ListToString joins with; an empty
            // IncompleteWires gives one empty entry, which matches no wire because empty names are
            // skipped below.
            List<string> wireList = data.Wires.Split(' ').ToList();
            List<string> incompleteWireList = data.IncompleteWires.Split(' ').ToList();

            ContextMenuStrip cm = new ContextMenuStrip();

            ToolStripMenuItem item0 = new ToolStripMenuItem()
            {
                Text = "View WireList",
                Image = Properties.Resources.u2750,
                Tag = data.Wires,
            };
            cm.Items.Add(item0);
            item0.Click += MItem0_Click;

            Image image = Properties.Resources.check_green_36;
            // Marks "View All Path" with the delete icon when the row has no bundle length text.
            if (string.IsNullOrEmpty(data.BundleLen))
                image = Properties.Resources.delete;

            ToolStripMenuItem item1 = new ToolStripMenuItem()
            {
                Text = "View All Path",
                Image = image,
            };
            cm.Items.Add(item1);
            item1.Click += MItem1_Click;

            ToolStripMenuItem item2 = new ToolStripMenuItem()
            {
                Text = "View Wire Path",
            };

            foreach (string wire in wireList)
            {
                if (string.IsNullOrEmpty(wire))
                    continue;

                Image subImage = Properties.Resources.check_green_36;
                // The string "true" or "false" goes in Tag, and SubItem_Click reads it back to
                // decide between a message and showing the path.
                string isComplete = "true";
                if (incompleteWireList.Contains(wire))
                {
                    subImage = Properties.Resources.delete;
                    isComplete = "false";
                }

                ToolStripMenuItem subItem = new ToolStripMenuItem()
                {
                    Text = wire,
                    Image = subImage,
                    Tag = isComplete,
                };
                subItem.Click += new EventHandler(SubItem_Click);
                item2.DropDownItems.Add(subItem);            
            }

            cm.Items.Add(item2);

            // Show(this, point) takes coordinates relative to this form, so the screen position of
            // the mouse is converted first.
            Point point_MousePos = this.PointToClient(Control.MousePosition);
            cm.Show(this, new Point(point_MousePos.X, point_MousePos.Y));
        }

        private void MItem0_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;

            // Tag holds the row's space-joined Wires string.
            List<string> wireList = item.Tag.ToString().Split(' ').ToList();
            MFGHelper.ViewWireList(_design, wireList);
        }

        private void MItem1_Click(object sender, EventArgs e)
        {
            // Reuses the button handler, which ignores sender and args and reads only the focused
            // row.
            simpleButtonView_Click(null, null);
        }

        private void SubItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;

            if (item.Tag.ToString() == "false")
            {
                XtraMessageBox.Show("Incomplete Wire : " + item.Text + "\r\nThe path could not be found.");
            }
            else
            {
                MFGHelper.ViewWirePath(_design, item.Text);
            }
        }

        private void GridControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            simpleButtonView_Click(null, null);
        }

        /// <summary>
        /// Sorts the caller's list in place, skips empty entries and joins the rest with
        /// middleChar; for example, ["W2", "", "W1"] gives "W1 W2", and an empty list gives an
        /// empty string.
        /// </summary>
        string ListToString(List<string> list, string middleChar = " ")
        {
            list.Sort();
            string itemDesc = string.Empty;
            foreach (string item in list)
            {
                if (string.IsNullOrEmpty(item))
                    continue;
                else if (string.IsNullOrEmpty(itemDesc))
                    itemDesc = item;
                else
                    itemDesc += middleChar + item;
            }
            return itemDesc;
        }

        void GridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                simpleButtonView_Click(null, null);
            }
        }

        /// <summary>
        /// Shows a 1-based row number in the indicator column, which is widened in
        /// InitializeComponent; row handle 0 shows "1", and negative handles are skipped.
        /// </summary>
        private void gridView1_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.RowHandle < 0)
                return;

            var grid = sender as GridView;
            if (!grid.IsValidRowHandle(e.RowHandle))
                return;
            var rowHandle = e.RowHandle + 1;
            e.Info.DisplayText = rowHandle.ToString();
        }

        /// <summary>
        /// Picks the first wire in the sorted Wires string that is not incomplete and shows all
        /// topology paths from it; for example, with Wires "W1 W2 W3" and IncompleteWires "W1", W2
        /// is used. If every wire is incomplete, a message is shown instead.
        /// </summary>
        private void simpleButtonView_Click(object sender, EventArgs e)
        {
            ColumnView focusedView = gridControl1.FocusedView as ColumnView;
            MFGWireConnectionData data = focusedView.GetFocusedRow() as MFGWireConnectionData;
            if (data == null)
                return;
            List<string> wireList = data.Wires.Split(' ').ToList();
            List<string> incompleteWireList = data.IncompleteWires.Split(' ').ToList();

            string wire = "";
            foreach (string w in wireList)
            {
                if (string.IsNullOrEmpty(w))
                    continue;

                if (!incompleteWireList.Contains(w))
                {
                    wire = w;
                    break;
                }
            }

            if (string.IsNullOrEmpty(wire))
                XtraMessageBox.Show("The path could not be found.");
            else
                TopologyHelper.ViewAllWirePath_Topology(_design, wire);
        }
    }
}
