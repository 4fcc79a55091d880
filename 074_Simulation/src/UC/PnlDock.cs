/*
 * Hosts simulation views in two areas: CAD drawings as tabs of a DocumentManager/TabbedView, and
 * result grids in a DockManager strip docked at the bottom. The CAD overload adds a tab, fits the
 * drawing, hooks clicks to DesignControl.CadControl_MouseClick and selects the tab. The
 * single-grid overload adds one more bottom panel per call. The dictionary overload builds one
 * tabbed bottom container on its first call and afterwards only swaps grids into the panels it
 * made. TabAllClear closes every tab and drops all root dock panels.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010;
using Simulation.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.Utils;
using ZenbeNex;
// using CommPackage.CommFunc; (no file declares this namespace)

namespace Simulation.UC
{
    /// <summary>
    /// DevEx Dock UserControl을 생성하여 동적으로 UC을 로드한다.
    /// 시뮬레이션의. 가시화 도면, 엑셀화면등.....
    /// </summary>
    public class PnlDock : DevExpress.XtraEditors.XtraUserControl
    {
        private DocumentManager documentManager1;
        public TabbedView tabbedView1;
        public DockManager dockManager1;
        private System.ComponentModel.IContainer components = null;

        public PnlDock()
        {
            InitializeComponent();
        }

        public void AddTabpage(ZenbeNex.CadControl uc, string Tabaname)
        {
            // BeginUpdate/EndUpdate batch the tab creation and caption change into one repaint.
            tabbedView1.BeginUpdate();

            ///시캐드를 tabbedView1로 부터 만든 Documents내에 포함하여 새로운 BaseDocument(탭페이지)를 만든다.
            BaseDocument docTest = tabbedView1.AddDocument(uc);

            ///만든 tabpage의 이름을 Tabname로 한다.
            docTest.Caption = Tabaname;

            //uc의 Dock을 Fill으로 해서 tabpage를 채우도록 설정
            uc.Dock = DockStyle.Fill;

            //설계도 Fit으로 채우도록 drawingview의 Zoom을 조절
            uc.ZoomDocumentArea();

            ///시캐드 MouseClick이벤트 연결
            uc.MouseClick += new MouseEventHandler(DesignControl.CadControl_MouseClick);
            tabbedView1.EndUpdate();
            // Activation runs after EndUpdate so the new tab is the selected one once the view has
            // finished updating.
            tabbedView1.ActivateDocument(uc);
        }

        //pnlSimulationGrid용 오버로딩 메소드
        //pnlSimulationGrid은 시뮬레이션결과의 요약형태로 카운팅이 된 수치들로 구성된다.
        public void AddTabpage(PnlSimulationGrid uc, string Tabaname)
        {
            #region dock패널 기본설정을 해준다.


            // Each call makes a new panel and container and adds them as a root panel, so repeated
            // calls stack further bottom panels until TabAllClear clears them.
            DockPanel dockPanel = new DockPanel();
            ControlContainer dockPanel_Container = new ControlContainer();

            ///appended the dockPanels on dockManager
            this.dockManager1.RootPanels.AddRange(new DockPanel[] { dockPanel });

            // 
            // dockPanel
            // 
            dockPanel.Controls.Add(dockPanel_Container);
            // The container is sized 943x173 inside the 951x200 panel: 8 px narrower (4 px each
            // side) and 27 px shorter (23 px caption at the top plus 4 px at the bottom), matching
            // its Location of (4, 23).
            dockPanel.Dock = DockingStyle.Bottom;
            dockPanel.Location = new Point(0, 306);
            dockPanel.OriginalSize = new Size(200, 200);
            dockPanel.Size = new Size(951, 200);
            dockPanel.Text = Tabaname;
            // With no close button the user cannot remove the result panel; only TabAllClear
            // removes it.
            dockPanel.Options.ShowCloseButton = false;
            // 
            // dockPanel1_Container
            // 
            dockPanel_Container.Controls.Add(uc);
            dockPanel_Container.Location = new Point(4, 23);
            dockPanel_Container.Size = new Size(943, 173);
            dockPanel_Container.TabIndex = 0;

            #endregion
            // Fill is set after the grid is parented, so it stretches to the container's client
            // area.
            uc.Dock = DockStyle.Fill;
        }

        //pnlSimulationGrid 2대의 작업반을 선택했을때 dock의 갯수를 맞추어 준다,..
        public void AddTabpage(Dictionary<string, PnlSimulationGrid> ucs)
        {
            //두번 눌렀을때 예외적으로 
            var dockControls = Controls[Controls.Count - 1] as DockPanel;
            // The first call ends by adding its container as the last control, so on later calls
            // the last control is that DockPanel and the else branch reuses it. ucs must not be
            // empty, because docps.First() below throws on an empty dictionary.
            if (dockControls == null)
            {
                // One child panel per dictionary key. The key becomes the panel's Name and Text,
                // and the else branch later matches grids to panels by that Text.
                Dictionary<string, DockPanel> docps = new Dictionary<string, DockPanel>();//panelContainer1

                DevExpress.XtraBars.Docking.DockPanel dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();

                foreach (var ucitem in ucs)
                {
                    docps.Add(ucitem.Key, new DevExpress.XtraBars.Docking.DockPanel());
                    // The child panels stay in suspended layout until every property is set, then
                    // resume together near the end.
                    docps[ucitem.Key].SuspendLayout();
                }

                dockPanel1.SuspendLayout();
                this.SuspendLayout();

                ///appended createed dockPanels on dockManager
                this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] { dockPanel1 });

                #region Dock설정
                foreach (KeyValuePair<string, DockPanel> docp in docps)
                {
                    ControlContainer dockPanel_Container = new DevExpress.XtraBars.Docking.ControlContainer();

                    // 
                    // dockPanel1
                    // 
                    docp.Value.Controls.Add(dockPanel_Container);
                    docp.Value.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
                    // A fresh Guid gives each child panel its own dock ID.
                    docp.Value.ID = Guid.NewGuid();
                    docp.Value.Location = new System.Drawing.Point(4, 23);
                    docp.Value.Name = docp.Key;
                    docp.Value.OriginalSize = new System.Drawing.Size(200, 200);
                    docp.Value.Size = new System.Drawing.Size(943, 145);
                    docp.Value.Text = docp.Key;
                    // 
                    // dockPanel1_Container
                    // 
                    dockPanel_Container.Controls.Add(ucs[docp.Key]);
                    dockPanel_Container.Location = new Point(0, 0);
                    dockPanel_Container.Name = docp.Key + "dockPanel1_Container";
                    dockPanel_Container.Size = new Size(943, 145);
                    dockPanel_Container.TabIndex = 0;

                    ///uc UserControl의 DockStyle을 FILL로 Size를 결정한다.
                    ucs[docp.Key].Dock = DockStyle.Fill;

                    // 
                    #endregion
                    // pnlSimulationGrid
                    // 
                    ucs[docp.Key].Dock = DockStyle.Fill;
                    ucs[docp.Key].Location = new System.Drawing.Point(0, 0);
                    ucs[docp.Key].Name = docp.Key + "pnlSimulationGrid";
                    ucs[docp.Key].Size = new System.Drawing.Size(943, 145);
                    ucs[docp.Key].TabIndex = 0;
                }
                // 
                // panelContainer1
                // 
                dockPanel1.ActiveChild = docps.First().Value;
                // The first key's panel is set as the active tab, and then the child panels are
                // added to the container in dictionary enumeration order.
                foreach (var docp in docps)
                    dockPanel1.Controls.Add(docp.Value);

                dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
                dockPanel1.FloatVertical = true;
                dockPanel1.ID = System.Guid.NewGuid();
                dockPanel1.Location = new System.Drawing.Point(0, 306);
                dockPanel1.Name = "panelContainer1";
                dockPanel1.OriginalSize = new System.Drawing.Size(200, 200);
                dockPanel1.Size = new System.Drawing.Size(951, 200);
                // Tabbed = true shows the child panels as tabs of one bottom container rather than
                // as separate stacked strips.
                dockPanel1.Tabbed = true;
                dockPanel1.Text = "panelContainer1";
                ///Form에 추가한다.
                this.Controls.Add(dockPanel1);
                foreach (var docp in docps)
                    docp.Value.ResumeLayout(false);
                dockPanel1.ResumeLayout(false);
                this.ResumeLayout(false);
            }
            else//생성후 2번부터는 단순이 생성된 DockPanel안에 Uc만 바인딩한다.
            {
                // Only the first root panel is searched, and it is assumed to be the tabbed
                // container from the first call. Panels whose Text has no key keep their old grid.
                // Keys with no matching panel are ignored, so no new tabs appear after the first
                // call.
                var firstPanel = dockManager1.RootPanels.First();
                foreach (DockPanel panel in firstPanel.Controls)
                {
                    ControlContainer container = panel.Controls[0] as ControlContainer;
                    if (ucs.ContainsKey(panel.Text))
                    {
                        // Clearing detaches the grid from the earlier call before the new one is
                        // added, so each container holds one grid.
                        container.Controls.Clear();
                        container.Controls.Add(ucs[panel.Text]);
                        ucs[panel.Text].Dock = DockStyle.Fill;
                        ucs[panel.Text].Location = new System.Drawing.Point(0, 0);
                        ucs[panel.Text].Name = panel.Text + "pnlSimulationGrid";
                        ucs[panel.Text].Size = new System.Drawing.Size(943, 145);
                        ucs[panel.Text].TabIndex = 0;
                    }
                }
            }



        }

        //Pnldock clear 기능
        public void TabAllClear()
        {
            // Documents are closed from the last index down, because closing removes an entry and
            // forward indexing would skip the item that shifts into the freed slot.
            for (int i = tabbedView1.Documents.Count - 1; i >= 0; i--)
                tabbedView1.Controller.Close(tabbedView1.Documents[i]);

            // Removing all root panels also removes the grid strips made by both grid overloads.
            dockManager1.RootPanels.Clear();
        }

        /// <summary>
        /// components owns documentManager1, tabbedView1 and dockManager1, since each was
        /// constructed with it, so disposing it releases all three.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds the DocumentManager to this control with tabbedView1 as its only view, and makes
        /// this control the dock target. The control is 951x506, and each grid strip takes its
        /// bottom 200 px.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.documentManager1 = new DocumentManager(this.components);
            this.tabbedView1 = new TabbedView(this.components);
            this.dockManager1 = new DockManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // documentManager1
            // 
            this.documentManager1.ContainerControl = this;
            this.documentManager1.View = this.tabbedView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView1});
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane"});
            // 
            // PnlDock
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "PnlDock";
            this.Size = new Size(951, 506);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
