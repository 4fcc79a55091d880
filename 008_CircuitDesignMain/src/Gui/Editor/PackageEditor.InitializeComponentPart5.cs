namespace Gui.Editor
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using System.Drawing;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraNavBar;
    using DevExpress.XtraLayout;
    using DevExpress.XtraTab;
    using DevExpress.XtraTab.ViewInfo;
    using DevExpress.XtraGrid;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTab.Buttons;
using DevExpress.Utils;
    
    using System.ComponentModel;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraBars.Docking2010.Views.Tabbed;
    using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
    using DevExpress.XtraBars.Docking2010.Views;


    public partial class PackageEditor : DevExpress.XtraEditors.XtraUserControl
    {

        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageEditor));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            // 
            // navbar_project 
            // 
            resources.ApplyResources(this.navbar_project, "navbar_project");
            this.navbar_project.Groups.AddRange(new NavBarGroup[] { 
            this.nbg_project, this.nbg_connlist, this.nbg_wirelist, this.nbg_pnlist,this.nbg_itemList,nbg_objectlist, this.nbg_sharedlist, this.nbg_request,this.nbg_symbollist,this.nbg_harnesscode, this.nbg_options }); 
            this.navbar_project.Items.AddRange(new NavBarItem[] { this.navBarSeparatorItem1, this.navBarSeparatorItem2 }); 
            this.navbar_project.Name = "navbar_project"; 
            this.navbar_project.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("resource.ExpandedWidth"))); 
            this.navbar_project.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane; 
            // 
            // nbg_project 
            // 
            resources.ApplyResources(this.nbg_project, "nbg_project");
            this.nbg_project.ControlContainer = this.project_tree_container; 
            this.nbg_project.Expanded = true; 
            this.nbg_project.GroupClientHeight = 572; 
            this.nbg_project.GroupStyle = NavBarGroupStyle.ControlContainer; 
            this.nbg_project.Name = "nbg_project"; 
            // 
            // project_tree_container             
            // 
            this.project_tree_container.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("project_tree_container.Appearance.BackColor"))); 
            this.project_tree_container.Appearance.Options.UseBackColor = true; 
            this.project_tree_container.Controls.Add(this.backstageViewControl1); 
            this.project_tree_container.Controls.Add(this.line_color_pick_edit_control_container); 
            resources.ApplyResources(this.project_tree_container, "project_tree_container");
            this.project_tree_container.Name = "project_tree_container"; 
            // 
            // backstageViewControl1 
            // 
            this.backstageViewControl1.ColorScheme = RibbonControlColorScheme.Blue;
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_OpenApp);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_OpenProject);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_NewProject);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_UpdateLibrary);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_Save);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_SaveAll);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_Import);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_Export);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_Print);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_Exit);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_Setting);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_Account);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_OpenApp);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_OpenProject);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_NewProject);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_UpdateLibrary);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_Save);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_SaveAll);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_Import);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_Export);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_Print);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_Exit);
            this.backstageViewControl1.Items.Add(this.backstageViewItemSeparator1);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_Setting);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_Information);
            resources.ApplyResources(this.backstageViewControl1, "backstageViewControl1");
            this.backstageViewControl1.Name = "backstageViewControl1";
            this.backstageViewControl1.Ribbon = this.ribbon;
            this.backstageViewControl1.SelectedTab = this.backstageViewTabItem_UpdateLibrary;
            this.backstageViewControl1.SelectedTabIndex = 3;
            // 
            // backstageViewClientControl_OpenApp 
            //
            resources.ApplyResources(this.backstageViewClientControl_OpenApp, "backstageViewClientControl_OpenApp");
            this.backstageViewClientControl_OpenApp.Name = "backstageViewClientControl_OpenApp";
            // 
            // backstageViewClientControl_OpenProject 
            //
            resources.ApplyResources(this.backstageViewClientControl_OpenProject, "backstageViewClientControl_OpenProject");
            this.backstageViewClientControl_OpenProject.Name = "backstageViewClientControl_OpenProject";
            // 
            // backstageViewClientControl_NewProject 
            //
            resources.ApplyResources(this.backstageViewClientControl_NewProject, "backstageViewClientControl_NewProject");
            this.backstageViewClientControl_NewProject.Name = "backstageViewClientControl_NewProject";
            // 
            // backstageViewClientControl_UpdateLibrary 
            //
            resources.ApplyResources(this.backstageViewClientControl_UpdateLibrary, "backstageViewClientControl_UpdateLibrary");
            this.backstageViewClientControl_UpdateLibrary.Name = "backstageViewClientControl_UpdateLibrary";
            // 
            // backstageViewClientControl_Save 
            // 
            resources.ApplyResources(this.backstageViewClientControl_Save, "backstageViewClientControl_Save");
            this.backstageViewClientControl_Save.Name = "backstageViewClientControl_Save";
            // 
            // backstageViewClientControl_SaveAll 
            //
            resources.ApplyResources(this.backstageViewClientControl_SaveAll, "backstageViewClientControl_SaveAll");
            this.backstageViewClientControl_SaveAll.Name = "backstageViewClientControl_SaveAll";
            // 
            // backstageViewClientControl_Import 
            //
            resources.ApplyResources(this.backstageViewClientControl_Import, "backstageViewClientControl_Import");
            this.backstageViewClientControl_Import.Name = "backstageViewClientControl_Import";
            // 
            // backstageViewClientControl_Export 
            // 
            resources.ApplyResources(this.backstageViewClientControl_Export, "backstageViewClientControl_Export");
            this.backstageViewClientControl_Export.Name = "backstageViewClientControl_Export";
            // 
            // backstageViewClientControl_Print 
            // 
            resources.ApplyResources(this.backstageViewClientControl_Print, "backstageViewClientControl_Print");
            this.backstageViewClientControl_Print.Name = "backstageViewClientControl_Print";
            // 
            // backstageViewClientControl_Exit 
            // 
            resources.ApplyResources(this.backstageViewClientControl_Exit, "backstageViewClientControl_Exit");
            this.backstageViewClientControl_Exit.Name = "backstageViewClientControl_Exit";
            // 
            // backstageViewClientControl_Setting 
            // 
            resources.ApplyResources(this.backstageViewClientControl_Setting, "backstageViewClientControl_Setting");
            this.backstageViewClientControl_Setting.Name = "backstageViewClientControl_Setting";
            // 
            // backstageViewClientControl_Account 
            // 
            resources.ApplyResources(this.backstageViewClientControl_Account, "backstageViewClientControl_Account");
            this.backstageViewClientControl_Account.Name = "backstageViewClientControl_Account";
            //
            // backstageViewTabItem_OpenApp 
            //
            resources.ApplyResources(this.backstageViewTabItem_OpenApp, "backstageViewTabItem_OpenApp");
            this.backstageViewTabItem_OpenApp.ContentControl = this.backstageViewClientControl_OpenApp;
            this.backstageViewTabItem_OpenApp.Glyph = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_OpenApp.Glyph")));
            this.backstageViewTabItem_OpenApp.Name = "backstageViewTabItem_OpenApp";
            this.backstageViewTabItem_OpenApp.Selected = false;
            //
            // backstageViewTabItem_OpenProject 
            //
            resources.ApplyResources(this.backstageViewTabItem_OpenProject, "backstageViewTabItem_OpenProject");
            this.backstageViewTabItem_OpenProject.ContentControl = this.backstageViewClientControl_OpenProject;
            this.backstageViewTabItem_OpenProject.Glyph = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_OpenProject.Glyph")));
            this.backstageViewTabItem_OpenProject.Name = "backstageViewTabItem_OpenProject";
            this.backstageViewTabItem_OpenProject.Selected = false;
            //
            // backstageViewTabItem_NewProject 
            //
            resources.ApplyResources(this.backstageViewTabItem_NewProject, "backstageViewTabItem_NewProject");
            this.backstageViewTabItem_NewProject.ContentControl = this.backstageViewClientControl_NewProject;
            this.backstageViewTabItem_NewProject.Glyph = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_NewProject.Glyph")));
            this.backstageViewTabItem_NewProject.Name = "backstageViewTabItem_NewProject";
            this.backstageViewTabItem_NewProject.Selected = false;
            //
            // backstageViewTabItem_UpdateLibrary 
            //
            resources.ApplyResources(this.backstageViewTabItem_UpdateLibrary, "backstageViewTabItem_UpdateLibrary");
            this.backstageViewTabItem_UpdateLibrary.ContentControl = this.backstageViewClientControl_UpdateLibrary;
            this.backstageViewTabItem_UpdateLibrary.Glyph = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_UpdateLibrary.Glyph")));
            this.backstageViewTabItem_UpdateLibrary.Name = "backstageViewTabItem_UpdateLibrary";
            this.backstageViewTabItem_UpdateLibrary.Selected = true;
            //
            // backstageViewTabItem_Save 
            //
            resources.ApplyResources(this.backstageViewTabItem_Save, "backstageViewTabItem_Save");
            this.backstageViewTabItem_Save.ContentControl = this.backstageViewClientControl_Save;
            this.backstageViewTabItem_Save.Glyph = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_Save.Glyph")));
            this.backstageViewTabItem_Save.Name = "backstageViewTabItem_Save";
            this.backstageViewTabItem_Save.Selected = false;
            //
            // backstageViewTabItem_SaveAll 
            //
            resources.ApplyResources(this.backstageViewTabItem_SaveAll, "backstageViewTabItem_SaveAll");
            this.backstageViewTabItem_SaveAll.ContentControl = this.backstageViewClientControl_SaveAll;
            this.backstageViewTabItem_SaveAll.Glyph = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_SaveAll.Glyph")));
            this.backstageViewTabItem_SaveAll.Name = "backstageViewTabItem_SaveAll";
            this.backstageViewTabItem_SaveAll.Selected = false;
            //
            // backstageViewTabItem_Import 
            //
            resources.ApplyResources(this.backstageViewTabItem_Import, "backstageViewTabItem_Import");
            this.backstageViewTabItem_Import.ContentControl = this.backstageViewClientControl_Import;
            this.backstageViewTabItem_Import.Glyph = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_Import.Glyph")));
            this.backstageViewTabItem_Import.Name = "backstageViewTabItem_Import";
            this.backstageViewTabItem_Import.Selected = false;
            //
            // backstageViewTabItem_Export 
            //
            resources.ApplyResources(this.backstageViewTabItem_Export, "backstageViewTabItem_Export");
            this.backstageViewTabItem_Export.ContentControl = this.backstageViewClientControl_Export;
            this.backstageViewTabItem_Export.Glyph = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_Export.Glyph")));
            this.backstageViewTabItem_Export.Name = "backstageViewTabItem_Export";
            this.backstageViewTabItem_Export.Selected = false;
            //
            // backstageViewTabItem_Print 
            //
            resources.ApplyResources(this.backstageViewTabItem_Print, "backstageViewTabItem_Print");
            this.backstageViewTabItem_Print.ContentControl = this.backstageViewClientControl_Print;
            this.backstageViewTabItem_Print.Glyph = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_Print.Glyph")));
            this.backstageViewTabItem_Print.Name = "backstageViewTabItem_Print";
            this.backstageViewTabItem_Print.Selected = false;
            //
            // backstageViewTabItem_Exit 
            //
            resources.ApplyResources(this.backstageViewTabItem_Exit, "backstageViewTabItem_Exit");
            this.backstageViewTabItem_Exit.ContentControl = this.backstageViewClientControl_Exit;
            this.backstageViewTabItem_Exit.Glyph = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_Exit.Glyph")));
            this.backstageViewTabItem_Exit.Name = "backstageViewTabItem_Exit";
            this.backstageViewTabItem_Exit.Selected = false;
            //
            // backstageViewItemSeparator1 
            //
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            //
            // backstageViewTabItem_Setting 
            //
            resources.ApplyResources(this.backstageViewTabItem_Setting, "backstageViewTabItem_Setting");
            this.backstageViewTabItem_Setting.ContentControl = this.backstageViewClientControl_Setting;
            this.backstageViewTabItem_Setting.Glyph = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_Setting.Glyph")));
            this.backstageViewTabItem_Setting.Name = "backstageViewTabItem_Setting";
            this.backstageViewTabItem_Setting.Selected = false;
            //
            // backstageViewTabItem_Information 
            //
            resources.ApplyResources(this.backstageViewTabItem_Information, "backstageViewTabItem_Information");
            this.backstageViewTabItem_Information.ContentControl = this.backstageViewClientControl_Account;
            this.backstageViewTabItem_Information.Glyph = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_Information.Glyph")));
            this.backstageViewTabItem_Information.Name = "backstageViewTabItem_Information";
            this.backstageViewTabItem_Information.Selected = false;
            //
            // shared_object_tree_container             
            // 
            this.shared_object_tree_container.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("shared_object_tree_container.Appearance.BackColor"))); 
            this.shared_object_tree_container.Appearance.Options.UseBackColor = true; 
            resources.ApplyResources(this.shared_object_tree_container, "shared_object_tree_container");
            this.shared_object_tree_container.Name = "shared_object_tree_container";
            // 
            // symbol_tree_container
            // 
            this.symbol_tree_container.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("symbol_tree_container.Appearance.BackColor")));
            this.symbol_tree_container.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.symbol_tree_container, "symbol_tree_container");
            this.symbol_tree_container.Name = "symbol_tree_container";
            // 
            // option_container
            // 
            this.option_container.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("option_container.Appearance.BackColor")));
            this.option_container.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.option_container, "option_container");
            this.option_container.Name = "option_container";
            // 
            // harness_code_container
            // 
            this.harness_code_container.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("harness_code_container.Appearance.BackColor")));
            this.harness_code_container.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.harness_code_container, "harness_code_container");
            this.harness_code_container.Name = "harness_code_container";
            // 
            // item_container 
            // 
            this.item_container.Appearance.Options.UseBackColor = true; 
            this.item_container.Name = "item_container";
            resources.ApplyResources(this.item_container, "item_container");
            // 
            // object_tree_container             
            // 
            this.object_tree_container.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("object_tree_container.Appearance.BackColor"))); 
            this.object_tree_container.Appearance.Options.UseBackColor = true; 
            resources.ApplyResources(this.object_tree_container, "object_tree_container");
            this.object_tree_container.Name = "object_tree_container";
            // 
            // wirelist_container             
            // 
            this.wirelist_container.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("wirelist_container.Appearance.BackColor"))); 
            this.wirelist_container.Appearance.Options.UseBackColor = true; 
            resources.ApplyResources(this.wirelist_container, "wirelist_container");
            this.wirelist_container.Name = "wirelist_container";
            // 
            // connlist_container             
            // 
            this.connlist_container.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("connlist_container.Appearance.BackColor"))); 
            this.connlist_container.Appearance.Options.UseBackColor = true; 
            resources.ApplyResources(this.connlist_container, "connlist_container");
            this.connlist_container.Name = "connlist_container";
            // 
            // partlist_container 
            // 
            this.partlist_container.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("partlist_container.Appearance.BackColor"))); 
            this.partlist_container.Appearance.Options.UseBackColor = true; 
            resources.ApplyResources(this.partlist_container, "partlist_container");
            this.partlist_container.Name = "partlist_container";
            // 
            // request_container 
            // 
            this.request_container.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("request_container.Appearance.BackColor")));
            this.request_container.Appearance.Options.UseBackColor = true;
            this.request_container.Name = "request_container";
            resources.ApplyResources(this.request_container, "request_container");
            // 
            // nbg_connlist 
            //
            resources.ApplyResources(this.nbg_connlist, "nbg_connlist");
            this.nbg_connlist.ControlContainer = this.connlist_container; 
            this.nbg_connlist.GroupClientHeight = 325; 
            this.nbg_connlist.GroupStyle = NavBarGroupStyle.ControlContainer; 
            this.nbg_connlist.Name = "nbg_connlist"; 
            this.nbg_connlist.Visible = false;
            // 
            // nbg_wirelist 
            // 
            resources.ApplyResources(this.nbg_wirelist, "nbg_wirelist");
            this.nbg_wirelist.ControlContainer = this.wirelist_container; 
            this.nbg_wirelist.GroupClientHeight = 175; 
            this.nbg_wirelist.GroupStyle = NavBarGroupStyle.ControlContainer; 
            this.nbg_wirelist.Name = "nbg_wirelist"; 
            // 
            // nbg_pnlist 
            // 
            resources.ApplyResources(this.nbg_pnlist, "nbg_pnlist");
            this.nbg_pnlist.ControlContainer = this.partlist_container; 
            this.nbg_pnlist.GroupClientHeight = 327;
            this.nbg_pnlist.GroupStyle = NavBarGroupStyle.ControlContainer; 
            this.nbg_pnlist.Name = "nbg_pnlist";
            // 
            // nbg_itemList 
            // 
            resources.ApplyResources(this.nbg_itemList, "nbg_itemList");
            this.nbg_itemList.ControlContainer = this.item_container; 
            this.nbg_itemList.GroupClientHeight = 364;
            this.nbg_itemList.GroupStyle = NavBarGroupStyle.ControlContainer; 
            this.nbg_itemList.Name = "nbg_itemList";
            // 
            // nbg_objectlist 
            // 
            resources.ApplyResources(this.nbg_objectlist, "nbg_objectlist");
            this.nbg_objectlist.ControlContainer = this.object_tree_container; 
            this.nbg_objectlist.GroupClientHeight = 175;
            this.nbg_objectlist.GroupStyle = NavBarGroupStyle.ControlContainer; 
            this.nbg_objectlist.Name = "nbg_objectlist";
            // 
            // nbg_sharedlist 
            // 
            resources.ApplyResources(this.nbg_sharedlist, "nbg_sharedlist");
            this.nbg_sharedlist.ControlContainer = this.shared_object_tree_container; 
            this.nbg_sharedlist.GroupClientHeight = 325;
            this.nbg_sharedlist.GroupStyle = NavBarGroupStyle.ControlContainer; 
            this.nbg_sharedlist.Name = "nbg_sharedlist";
            // 
            // nbg_request
            // 
            resources.ApplyResources(this.nbg_request, "nbg_request");
            this.nbg_request.ControlContainer = this.request_container;
            this.nbg_request.GroupClientHeight = 325;
            this.nbg_request.GroupStyle = NavBarGroupStyle.ControlContainer;
            this.nbg_request.Name = "nbg_request";
            // 
            // nbg_symbollist
            // 
            resources.ApplyResources(this.nbg_symbollist, "nbg_symbollist");
            this.nbg_symbollist.ControlContainer = this.symbol_tree_container;
            this.nbg_symbollist.GroupClientHeight = 325;
            this.nbg_symbollist.GroupStyle = NavBarGroupStyle.ControlContainer;
            this.nbg_symbollist.Name = "nbg_symbollist";
            // 
            // nbg_harnesscode
            // 
            resources.ApplyResources(this.nbg_harnesscode, "nbg_harnesscode");
            this.nbg_harnesscode.ControlContainer = this.harness_code_container;
            this.nbg_harnesscode.GroupClientHeight = 280;
            this.nbg_harnesscode.GroupStyle = NavBarGroupStyle.ControlContainer;
            this.nbg_harnesscode.Name = "nbg_harnesscode";
            // 
            // nbg_options
            // 
            resources.ApplyResources(this.nbg_options, "nbg_options");
            this.nbg_options.ControlContainer = this.option_container;
            this.nbg_options.GroupClientHeight = 364;
            this.nbg_options.GroupStyle = NavBarGroupStyle.ControlContainer;
            this.nbg_options.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem2)});
            this.nbg_options.Name = "nbg_options";
            // 
            // navBarSeparatorItem1 
            // 
            this.navBarSeparatorItem1.CanDrag = false;
            this.navBarSeparatorItem1.Enabled = false;
            resources.ApplyResources(this.navBarSeparatorItem1, "navBarSeparatorItem1");
            this.navBarSeparatorItem1.LargeImageSize = new System.Drawing.Size(0, 0);
            this.navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            this.navBarSeparatorItem1.SmallImageSize = new System.Drawing.Size(0, 0);
            // 
            // navBarSeparatorItem2 
            // 
            this.navBarSeparatorItem2.CanDrag = false;
            this.navBarSeparatorItem2.Enabled = false;
            resources.ApplyResources(this.navBarSeparatorItem2, "navBarSeparatorItem2");
            this.navBarSeparatorItem2.LargeImageSize = new System.Drawing.Size(0, 0);
            this.navBarSeparatorItem2.Name = "navBarSeparatorItem2";
            this.navBarSeparatorItem2.SmallImageSize = new System.Drawing.Size(0, 0);
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // tab_control_output 
            // 
            this.tab_control_output.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("tab_control_output.CustomHeaderButtons"))), resources.GetString("tab_control_output.CustomHeaderButtons1"), ((int)(resources.GetObject("tab_control_output.CustomHeaderButtons2"))), ((bool)(resources.GetObject("tab_control_output.CustomHeaderButtons3"))), ((bool)(resources.GetObject("tab_control_output.CustomHeaderButtons4"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("tab_control_output.CustomHeaderButtons5"))), ((System.Drawing.Image)(resources.GetObject("tab_control_output.CustomHeaderButtons6"))), serializableAppearanceObject1, resources.GetString("tab_control_output.CustomHeaderButtons7"), resources.GetObject("tab_control_output.CustomHeaderButtons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("tab_control_output.CustomHeaderButtons9"))), ((bool)(resources.GetObject("tab_control_output.CustomHeaderButtons10"))))});
            resources.ApplyResources(this.tab_control_output, "tab_control_output");
            this.tab_control_output.Name = "tab_control_output";
            this.tab_control_output.SelectedTabPage = this.tab_page_output;
            this.tab_control_output.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tab_page_output,
            this.tab_page_dbg,
            this.tab_page_script,
            this.tab_page_history}); 
            this.tab_control_output.Tag = "debug";
            // 
            // tab_page_output 
            // 
            resources.ApplyResources(this.tab_page_output, "tab_page_output");
            this.tab_page_output.Name = "tab_page_output";
            this.tab_page_output.Tag = "output";
            // 
            // tab_page_dbg 
            // 
            resources.ApplyResources(this.tab_page_dbg, "tab_page_dbg");
            this.tab_page_dbg.Name = "tab_page_dbg";
            this.tab_page_dbg.Tag = "debug";
            // 
            // tab_page_script 
            // 
            resources.ApplyResources(this.tab_page_script, "tab_page_script");
            this.tab_page_script.Name = "tab_page_script";
            this.tab_page_script.Tag = "script";
            // 
            // tab_page_history 
            // 
            resources.ApplyResources(this.tab_page_history, "tab_page_history");
            this.tab_page_history.Name = "tab_page_history";
            this.tab_page_history.Tag = "history";
            // 
            // splitterControl2 
            // 
            resources.ApplyResources(this.splitterControl2, "splitterControl2");
            this.splitterControl2.Name = "splitterControl2";
            this.splitterControl2.TabStop = false;
            // 
            // documentManager1 
            // 
            this.documentManager1.MenuManager = this.ribbon; 
            this.documentManager1.ContainerControl = this;
            this.documentManager1.View = this.TabView;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] { this.TabView });
            // 
            // dockManager1 
            // 
            this.dockManager1.Form = this;
            this.dockManager1.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] { 
            this.dock_pnl_Find,
            this.dock_pnl_drc,
            this.dock_pnl_connector,
            this.dock_pnl_property});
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
            // dock_pnl_Find 
            // 
            this.dock_pnl_Find.Controls.Add(this.controlContainer2);
            this.dock_pnl_Find.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.dock_pnl_Find.FloatLocation = new System.Drawing.Point(2328, 390);
            this.dock_pnl_Find.FloatSize = new System.Drawing.Size(250, 250);
            this.dock_pnl_Find.ID = new System.Guid("4dbea691-c067-4ba8-b38f-9db1b5f76f87");
            resources.ApplyResources(this.dock_pnl_Find, "dock_pnl_Find");
            this.dock_pnl_Find.Name = "dock_pnl_Find";
            this.dock_pnl_Find.OriginalSize = new System.Drawing.Size(200, 200);
            this.dock_pnl_Find.SavedIndex = 0;
            this.dock_pnl_Find.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // controlContainer2 
            // 
            resources.ApplyResources(this.controlContainer2, "controlContainer2");
            this.controlContainer2.Name = "controlContainer2";
            // 
            // dock_pnl_drc 
            // 
            this.dock_pnl_drc.Controls.Add(this.controlContainer1);
            this.dock_pnl_drc.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dock_pnl_drc.ID = new System.Guid("3f5458ec-dff3-485b-8e6d-7a25c111f885");
            resources.ApplyResources(this.dock_pnl_drc, "dock_pnl_drc");
            this.dock_pnl_drc.Name = "dock_pnl_drc";
            this.dock_pnl_drc.OriginalSize = new System.Drawing.Size(200, 203);
            this.dock_pnl_drc.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dock_pnl_drc.SavedIndex = 0;
            this.dock_pnl_drc.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // controlContainer1 
            // 
            resources.ApplyResources(this.controlContainer1, "controlContainer1");
            this.controlContainer1.Name = "controlContainer1";
            // 
            // dock_pnl_connector 
            // 
            this.dock_pnl_connector.Controls.Add(this.controlContainer3);
            this.dock_pnl_connector.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.dock_pnl_connector.FloatLocation = new System.Drawing.Point(390, 223);
            this.dock_pnl_connector.FloatSize = new System.Drawing.Size(400, 481);
            this.dock_pnl_connector.ID = new System.Guid("858baf3f-093c-4448-b4a7-ed420261e7b4");
            resources.ApplyResources(this.dock_pnl_connector, "dock_pnl_connector");
            this.dock_pnl_connector.Name = "dock_pnl_connector";
            this.dock_pnl_connector.OriginalSize = new System.Drawing.Size(400, 200);
            this.dock_pnl_connector.SavedIndex = 0;
            this.dock_pnl_connector.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // controlContainer3 
            // 
            resources.ApplyResources(this.controlContainer3, "controlContainer3");
            this.controlContainer3.Name = "controlContainer3";
            //
            // dock_pnl_property
            // 
            this.dock_pnl_property.Controls.Add(this.dockPanel1_Container);
            this.dock_pnl_property.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dock_pnl_property.ID = new System.Guid("3afdf308-d2f4-44c2-abb9-0947f0b0acc4");
            resources.ApplyResources(this.dock_pnl_property, "dock_pnl_property");
            this.dock_pnl_property.Name = "dock_pnl_property";
            this.dock_pnl_property.OriginalSize = new System.Drawing.Size(400, 200);
            this.dock_pnl_property.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dock_pnl_property.SavedIndex = 0;
            this.dock_pnl_property.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // dockPanel1_Container
            // 
            resources.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            // 
            // barSubItem8
            // 
            resources.ApplyResources(this.barSubItem8, "barSubItem8");
            this.barSubItem8.Glyph = ((System.Drawing.Image)(resources.GetObject("barSubItem8.Glyph")));
            this.barSubItem8.Id = 65;
            this.barSubItem8.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barSubItem8.LargeGlyph")));
            this.barSubItem8.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_grip_point),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_rmv_grip_point)});
            this.barSubItem8.Name = "barSubItem8";
            // 
            // barSubItem9
            // 
            resources.ApplyResources(this.barSubItem9, "barSubItem9");
            this.barSubItem9.Glyph = ((System.Drawing.Image)(resources.GetObject("barSubItem9.Glyph")));
            this.barSubItem9.Id = 65;
            this.barSubItem9.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barSubItem9.LargeGlyph")));
            this.barSubItem9.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_grip_point),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_rmv_grip_point)});
            this.barSubItem9.Name = "barSubItem9";
            //
            // barSubItem10
            // 
            resources.ApplyResources(this.barSubItem10, "barSubItem10");
            this.barSubItem10.Glyph = ((System.Drawing.Image)(resources.GetObject("barSubItem10.Glyph")));
            this.barSubItem10.Id = 65;
            this.barSubItem10.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barSubItem10.LargeGlyph")));
            this.barSubItem10.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_grip_point),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_rmv_grip_point)});
            this.barSubItem10.Name = "barSubItem10";
            //
            // barButtonItem70
            // 
            resources.ApplyResources(this.barButtonItem70, "barButtonItem70");
            this.barButtonItem70.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem70.Glyph")));
            this.barButtonItem70.Id = 43;
            this.barButtonItem70.Name = "barButtonItem70";
            // 
            // ribbonPageGroup14
            // 
            this.ribbonPageGroup14.ItemLinks.Add(this.bar_btn_convert_shared);
            this.ribbonPageGroup14.ItemLinks.Add(this.bar_btn_grip_point);
            this.ribbonPageGroup14.ItemLinks.Add(this.bar_btn_make_mirror);
            this.ribbonPageGroup14.ItemLinks.Add(this.bar_btn_make_scale);
            this.ribbonPageGroup14.ItemLinks.Add(this.bar_btn_make_rotation);
            this.ribbonPageGroup14.ItemLinks.Add(this.barsub_btn_align);
            this.ribbonPageGroup14.ItemLinks.Add(this.barsub_btn_sort);
            this.ribbonPageGroup14.ItemLinks.Add(this.barsub_btn_group);
            this.ribbonPageGroup14.Name = "ribbonPageGroup14";
            resources.ApplyResources(this.ribbonPageGroup14, "ribbonPageGroup14");
            //
            // ImgListGeneralObject
            //
            this.ImgListGeneralObject.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImgListGeneralObject.ImageStream")));
            this.ImgListGeneralObject.TransparentColor = System.Drawing.Color.Transparent;
            this.ImgListGeneralObject.Images.SetKeyName(0, "folder.png");
            this.ImgListGeneralObject.Images.SetKeyName(1, "general_device.png");
            this.ImgListGeneralObject.Images.SetKeyName(2, "general_plug.png");
            this.ImgListGeneralObject.Images.SetKeyName(3, "general_jack.png");
            this.ImgListGeneralObject.Images.SetKeyName(4, "general_sp_centerstrip.png");
            this.ImgListGeneralObject.Images.SetKeyName(5, "general_pin.png");
            this.ImgListGeneralObject.Images.SetKeyName(6, "general_wire.png");
            this.ImgListGeneralObject.Images.SetKeyName(7, "general_mc.png");
            //
            // m_treeNodeImgList
            //
            this.m_treeNodeImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_treeNodeImgList.ImageStream")));
            this.m_treeNodeImgList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_treeNodeImgList.Images.SetKeyName(0, "project.png");
            this.m_treeNodeImgList.Images.SetKeyName(1, "folder_page.png");
            this.m_treeNodeImgList.Images.SetKeyName(2, "page.png");
            this.m_treeNodeImgList.Images.SetKeyName(3, "multicore.png");
            this.m_treeNodeImgList.Images.SetKeyName(4, "Connector Icon.png");
            this.m_treeNodeImgList.Images.SetKeyName(5, "Device Icon.png");
            this.m_treeNodeImgList.Images.SetKeyName(6, "Pin.png");
            this.m_treeNodeImgList.Images.SetKeyName(7, "Wire Icon.png");
            this.m_treeNodeImgList.Images.SetKeyName(8, "splice.png");
            //
            this.m_treeNodeImgList.Images.SetKeyName(9, "project_add.png");
            this.m_treeNodeImgList.Images.SetKeyName(10, "project_edit.png");
            this.m_treeNodeImgList.Images.SetKeyName(11, "project_copy.png");
            this.m_treeNodeImgList.Images.SetKeyName(12, "project_delete.png");
            this.m_treeNodeImgList.Images.SetKeyName(13, "folder_add.png");
            this.m_treeNodeImgList.Images.SetKeyName(14, "folder_delete.png");
            this.m_treeNodeImgList.Images.SetKeyName(15, "folder_edit.png");
            this.m_treeNodeImgList.Images.SetKeyName(16, "page_add.png");
            this.m_treeNodeImgList.Images.SetKeyName(17, "page_edit.png");
            this.m_treeNodeImgList.Images.SetKeyName(18, "page_copy.png");
            this.m_treeNodeImgList.Images.SetKeyName(19, "page_delete.png");
            //
            this.m_treeNodeImgList.Images.SetKeyName(20, "disk.png");
            this.m_treeNodeImgList.Images.SetKeyName(21, "folder.png");
            this.m_treeNodeImgList.Images.SetKeyName(22, "folder_link.png");
            //
            this.m_treeNodeImgList.Images.SetKeyName(23, "project_rev.png");
            this.m_treeNodeImgList.Images.SetKeyName(24, "Organize_Design.png");
            
            this.m_treeNodeImgList.Images.SetKeyName(25, "page_go.png");
            this.m_treeNodeImgList.Images.SetKeyName(26, "application_put.png");
            this.m_treeNodeImgList.Images.SetKeyName(27, "application_get.png");
            //
            // ImgListShareObject
            //
            this.ImgListShareObject.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImgListShareObject.ImageStream")));
            this.ImgListShareObject.TransparentColor = System.Drawing.Color.Transparent;
            this.ImgListShareObject.Images.SetKeyName(0, "folder.png");
            this.ImgListShareObject.Images.SetKeyName(1, "ShareDevice.png");
            this.ImgListShareObject.Images.SetKeyName(2, "SharePlug.png");
            this.ImgListShareObject.Images.SetKeyName(3, "ShareJack.png");
            this.ImgListShareObject.Images.SetKeyName(4, "ShareCenterStripSplice.png");
            this.ImgListShareObject.Images.SetKeyName(5, "Pin.png");
            this.ImgListShareObject.Images.SetKeyName(6, "ShareWireRed.png");
            this.ImgListShareObject.Images.SetKeyName(7, "ShareMulticore.png");
            // 
            // ImgListApp
            // 
            this.ImgListApp.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImgListApp.ImageStream")));
            this.ImgListApp.Images.SetKeyName(0, "rotate_ccw.png");
            this.ImgListApp.Images.SetKeyName(1, "rotate_cw.png");
            this.ImgListApp.Images.SetKeyName(2, "script_python_16x.png");
            // 
            // ImgListProject
            // 
          this.ImgListProject.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImgListProject.ImageStream")));
          this.ImgListProject.InsertGalleryImage("project_16x16.png", "images/programming/project_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/programming/project_16x16.png"), 0);
          this.ImgListProject.Images.SetKeyName(0, "project_16x16.png");
          this.ImgListProject.InsertGalleryImage("open_16x16.png", "images/actions/open_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/open_16x16.png"), 1);
          this.ImgListProject.Images.SetKeyName(1, "open_16x16.png");
          this.ImgListProject.Images.SetKeyName(2, "LinkLayout.gif");
            // 
            // project_image_collection
            // 
            this.project_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("project_image_collection.ImageStream")));
            this.project_image_collection.Images.SetKeyName(0, "project.png");
            this.project_image_collection.Images.SetKeyName(1, "project_open.png");
            this.project_image_collection.Images.SetKeyName(2, "project_add.png");
            this.project_image_collection.Images.SetKeyName(3, "project_delete.png");
            this.project_image_collection.Images.SetKeyName(4, "project_edit.png");
            this.project_image_collection.Images.SetKeyName(5, "project_copy.png");
            this.project_image_collection.Images.SetKeyName(6, "project_revision.png");
            this.project_image_collection.Images.SetKeyName(7, "project_export.png");
            this.project_image_collection.Images.SetKeyName(8, "project_import.png");
            this.project_image_collection.InsertGalleryImage("report_16x16.png", "images/reports/report_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/reports/report_16x16.png"), 9);
            this.project_image_collection.Images.SetKeyName(9, "report_16x16.png");
            this.project_image_collection.Images.SetKeyName(10, "folder_add.png");
            this.project_image_collection.Images.SetKeyName(11, "diagram_add.png");
            this.project_image_collection.Images.SetKeyName(12, "folder_delete.png");
            this.project_image_collection.Images.SetKeyName(13, "diagram_delete.png");
            this.project_image_collection.Images.SetKeyName(14, "diagram_edit.png");
            this.project_image_collection.Images.SetKeyName(15, "folder_edit.png");
            this.project_image_collection.Images.SetKeyName(16, "project_unload.png");
            this.project_image_collection.InsertGalleryImage("listnumbers_16x16.png", "images/format/listnumbers_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/format/listnumbers_16x16.png"), 17);
            this.project_image_collection.Images.SetKeyName(17, "listnumbers_16x16.png");
            this.project_image_collection.Images.SetKeyName(18, "project_repair_tool.png");
            this.project_image_collection.Images.SetKeyName(19, "diagram_import.png");
            this.project_image_collection.InsertGalleryImage("replace_16x16.png", "images/format/replace_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/format/replace_16x16.png"), 20);
            this.project_image_collection.Images.SetKeyName(20, "replace_16x16.png");
            this.project_image_collection.Images.SetKeyName(21, "WireSpecUpload16x.png");
            
            // 
            // folder_image_collection
            // 
            this.folder_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("folder_image_collection.ImageStream")));
            this.folder_image_collection.Images.SetKeyName(0, "folder_add.png");
            this.folder_image_collection.Images.SetKeyName(1, "folder_delete.png");
            this.folder_image_collection.Images.SetKeyName(2, "folder_edit.png");
            this.folder_image_collection.Images.SetKeyName(3, "diagram_add.png");
            this.folder_image_collection.Images.SetKeyName(4, "diagram_import.png");
            // 
            // diagram_image_collection
            // 
            this.diagram_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("diagram_image_collection.ImageStream")));
            this.diagram_image_collection.Images.SetKeyName(0, "diagram_open.png");
            this.diagram_image_collection.InsertGalleryImage("save_16x16.png", "images/save/save_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/save/save_16x16.png"), 1);
            this.diagram_image_collection.Images.SetKeyName(1, "save_16x16.png");
            this.diagram_image_collection.Images.SetKeyName(2, "diagram_edit.png");
            this.diagram_image_collection.Images.SetKeyName(3, "diagram_delete.png");
        }
    }
}
