using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Gui.Editor
{
    public partial class PackageEditor
    {
        private void InitializeComponentPart6()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PackageEditor));
            this.diagram_image_collection.Images.SetKeyName(4, "report.png");
            this.diagram_image_collection.Images.SetKeyName(5, "ordering_numbers.png");
            this.diagram_image_collection.Images.SetKeyName(6, "diagram_export.png");
            this.diagram_image_collection.Images.SetKeyName(7, "diagram_import.png");
            this.diagram_image_collection.InsertGalleryImage("assignto_16x16.png", "images/people/assignto_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/people/assignto_16x16.png"), 8);
            this.diagram_image_collection.Images.SetKeyName(8, "assignto_16x16.png");
            this.diagram_image_collection.InsertGalleryImage("assigntome_16x16.png", "images/people/assigntome_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/people/assigntome_16x16.png"), 9);
            this.diagram_image_collection.Images.SetKeyName(9, "assigntome_16x16.png");
            this.diagram_image_collection.InsertGalleryImage("apply_16x16.png", "images/actions/apply_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/apply_16x16.png"), 10);
            this.diagram_image_collection.Images.SetKeyName(10, "apply_16x16.png");
            this.diagram_image_collection.Images.SetKeyName(11, "lock_break.png");
            this.diagram_image_collection.Images.SetKeyName(12, "diagram_MFG.png");
            this.diagram_image_collection.Images.SetKeyName(13, "DSI_icon.png");
            this.diagram_image_collection.InsertGalleryImage("export.png", "images/export/export_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/export/export_16x16.png"), 14);
            this.diagram_image_collection.Images.SetKeyName(14, "export.png");
            // 
            // general_circuit_image_collection
            // 
            this.general_circuit_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("general_circuit_image_collection.ImageStream")));
            this.general_circuit_image_collection.InsertGalleryImage("open_16x16.png", "images/actions/open_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/open_16x16.png"), 0);
            this.general_circuit_image_collection.Images.SetKeyName(0, "open_16x16.png");
            this.general_circuit_image_collection.Images.SetKeyName(1, "general_device.png");
            this.general_circuit_image_collection.Images.SetKeyName(2, "general_plug.png");
            this.general_circuit_image_collection.Images.SetKeyName(3, "general_jack.png");
            this.general_circuit_image_collection.Images.SetKeyName(4, "general_sp_centerstrip.png");
            this.general_circuit_image_collection.Images.SetKeyName(5, "general_pin.png");
            this.general_circuit_image_collection.Images.SetKeyName(6, "general_wire.png");
            this.general_circuit_image_collection.Images.SetKeyName(7, "general_mc.png");
            this.general_circuit_image_collection.Images.SetKeyName(8, "general_net.png");
            // 
            // shared_circuit_image_collection
            // 
            this.shared_circuit_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("shared_circuit_image_collection.ImageStream")));
            this.shared_circuit_image_collection.InsertGalleryImage("open_16x16.png", "images/actions/open_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/open_16x16.png"), 0);
            this.shared_circuit_image_collection.Images.SetKeyName(0, "open_16x16.png");
            this.shared_circuit_image_collection.Images.SetKeyName(1, "shared_device.png");
            this.shared_circuit_image_collection.Images.SetKeyName(2, "shared_plug.png");
            this.shared_circuit_image_collection.Images.SetKeyName(3, "shared_jack.png");
            this.shared_circuit_image_collection.Images.SetKeyName(4, "shared_sp_centerstrip.png");
            this.shared_circuit_image_collection.Images.SetKeyName(5, "shared_pin.png");
            this.shared_circuit_image_collection.Images.SetKeyName(6, "shared_wire.png");
            this.shared_circuit_image_collection.Images.SetKeyName(7, "shared_mc.png");
            // 
            // html_image_coll
            // 
            this.html_image_coll.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("html_image_coll.ImageStream")));
            this.html_image_coll.Images.SetKeyName(0, "Test.gif");
            this.html_image_coll.Images.SetKeyName(1, "TEST1.png");
            // 
            // popupMenu1
            // 
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.ribbon;
            // 
            // popupMenu2
            // 
            this.popupMenu2.Name = "popupMenu2";
            this.popupMenu2.Ribbon = this.ribbon;
            // 
            // context_menu_image_collection
            // 
            this.context_menu_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("context_menu_image_collection.ImageStream")));
            this.context_menu_image_collection.InsertGalleryImage("delete_16x16.png", "images/edit/delete_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/delete_16x16.png"), 0);
            this.context_menu_image_collection.Images.SetKeyName(0, "delete_16x16.png");
            this.context_menu_image_collection.InsertGalleryImage("copy_16x16.png", "images/edit/copy_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/copy_16x16.png"), 1);
            this.context_menu_image_collection.Images.SetKeyName(1, "copy_16x16.png");
            this.context_menu_image_collection.Images.SetKeyName(2, "shared_convert.png");
            this.context_menu_image_collection.Images.SetKeyName(3, "revert_shared.png");
            this.context_menu_image_collection.Images.SetKeyName(4, "shared_add.png");
            this.context_menu_image_collection.InsertGalleryImage("find_16x16.png", "images/find/find_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/find/find_16x16.png"), 5);
            this.context_menu_image_collection.Images.SetKeyName(5, "find_16x16.png");
            this.context_menu_image_collection.Images.SetKeyName(6, "table.png");
            this.context_menu_image_collection.InsertGalleryImage("bringtofront_16x16.png", "images/arrange/bringtofront_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrange/bringtofront_16x16.png"), 7);
            this.context_menu_image_collection.Images.SetKeyName(7, "bringtofront_16x16.png");
            this.context_menu_image_collection.InsertGalleryImage("sendtoback_16x16.png", "images/arrange/sendtoback_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrange/sendtoback_16x16.png"), 8);
            this.context_menu_image_collection.Images.SetKeyName(8, "sendtoback_16x16.png");
            this.context_menu_image_collection.InsertGalleryImage("bringforward_16x16.png", "images/arrange/bringforward_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrange/bringforward_16x16.png"), 9);
            this.context_menu_image_collection.Images.SetKeyName(9, "bringforward_16x16.png");
            this.context_menu_image_collection.InsertGalleryImage("sendbackward_16x16.png", "images/arrange/sendbackward_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrange/sendbackward_16x16.png"), 10);
            this.context_menu_image_collection.Images.SetKeyName(10, "sendbackward_16x16.png");
            this.context_menu_image_collection.Images.SetKeyName(11, "table_add_column_left.png");
            this.context_menu_image_collection.Images.SetKeyName(12, "table_add_column_right.png");
            this.context_menu_image_collection.Images.SetKeyName(13, "table_add_row_upper.png");
            this.context_menu_image_collection.Images.SetKeyName(14, "table_add_row_below.png");
            this.context_menu_image_collection.Images.SetKeyName(15, "table_delete_column.png");
            this.context_menu_image_collection.Images.SetKeyName(16, "table_delete_row.png");
            this.context_menu_image_collection.Images.SetKeyName(17, "PageMarginsNarrow.png");
            this.context_menu_image_collection.Images.SetKeyName(18, "ViewConnector32x.png");
            this.context_menu_image_collection.Images.SetKeyName(20, "terminal_icon.png");
            this.context_menu_image_collection.Images.SetKeyName(21, "HideConnector32x.png");
            this.context_menu_image_collection.InsertGalleryImage("paste_16x16.png", "images/edit/paste_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/paste_16x16.png"), 22);
            this.context_menu_image_collection.Images.SetKeyName(22, "paste_16x16.png");
            this.context_menu_image_collection.Images.SetKeyName(23, "check_green_36.png");
            // 
            // notifyIcon_notify
            // 
            resources.ApplyResources(notifyIcon_notify, "notifyIcon_notify");
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Appearance.BackColor = (Color) resources.GetObject("navBarGroupControlContainer1.Appearance.BackColor");
            this.navBarGroupControlContainer1.Appearance.Options.UseBackColor = true;
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            resources.ApplyResources(navBarGroupControlContainer1, "navBarGroupControlContainer1");
            // 
            // PackageEditor
            //           
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.splitterControl2);
            this.Controls.Add(this.tab_control_output);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.navbar_project);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            resources.ApplyResources(this, "$this");
            this.Name = "PackageEditor";
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_edit_font_name)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_edit_font_size)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_edit_font_color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.line_color_pick_edit_control_container)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_set_stroke_color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_set_stroke_thickness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_set_stroke_pattern)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.app_menu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navbar_project)).EndInit();
            this.navbar_project.ResumeLayout(false);
            this.project_tree_container.ResumeLayout(false);
            this.backstageViewControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tab_control_output)).EndInit();
            this.tab_control_output.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dock_pnl_Find.ResumeLayout(false);
            this.dock_pnl_drc.ResumeLayout(false);
            this.dock_pnl_connector.ResumeLayout(false);
            this.dock_pnl_property.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ImgListApp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgListProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.project_image_collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.folder_image_collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diagram_image_collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.general_circuit_image_collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shared_circuit_image_collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.html_image_coll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.context_menu_image_collection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
