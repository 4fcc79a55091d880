/*
 * Builds the file manager's horizontal toolbar as a menu. The constructor adds a fixed set of
 * named items once. When the control hierarchy is created, each item's visibility comes from the
 * file manager's availability checks, the buttons that act on a selection are disabled on the
 * client, and each item gets an image and a tooltip. Styling is applied later, in
 * PrepareControlHierarchy. The item properties look items up by name, so the names used in
 * Initialize, in those properties and in the tooltip switch must stay identical.
 */
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxClasses.Localization;
using DevExpress.Web.ASPxMenu;

namespace DevExpress.Web.ASPxFileManager.Internal {
	[ToolboxItem(false)]
	public class FileManagerToolbar : ASPxMenu {
		/// <summary>
		/// Used both as the path item's name and as the ID handed to its ToolbarPathItem template.
		/// </summary>
		const string PathControlID = "Path";
		FileManagerContainer owner;
		public FileManagerToolbar(FileManagerContainer owner)
			: base(owner.FileManager) {
			this.owner = owner;
			ClientIDHelper.EnableClientIDGeneration(this);
			// Called in the constructor, so the items already exist before any of the name-based
			// properties below are read.
			Initialize();
			EnableClientSideAPI = true;
			ApplyItemStyleToTemplates = true;
		}
		public FileManagerContainer Owner {
			get { return owner; }
		}
		public ASPxFileManager FileManager {
			get { return Owner.FileManager; }
		}
		public MenuItem PathItem {
			// Each of these properties searches Items by name on every access, so renaming an item
			// in Initialize breaks its matching property.
			get { return Items.FindByName(PathControlID); }
		}
		public MenuItem CreateItem {
			get { return Items.FindByName("Create"); }
		}
		public MenuItem RenameItem {
			get { return Items.FindByName("Rename"); }
		}
		public MenuItem MoveItem {
			get { return Items.FindByName("Move"); }
		}
		public MenuItem DeleteItem {
			get { return Items.FindByName("Delete"); }
		}
		public MenuItem RefreshItem {
			get { return Items.FindByName("Refresh"); }
		}
		public MenuItem DownloadItem {
			get { return Items.FindByName("Download"); }
		}
		public MenuItem CopyItem {
			get { return Items.FindByName("Copy"); }
		}
		protected void Initialize() {
			Orientation = System.Web.UI.WebControls.Orientation.Horizontal;
			ShowAsToolbar = true;
			// The order of the adds is the display order: path, Create, Rename, Move, Copy,
			// Delete, Refresh, Download. PathItem is read right after its add, so the template
			// attaches to the item just created.
			Items.Add("", PathControlID);
			PathItem.Template = new ToolbarPathItem(this, PathControlID);
			Items.Add("", "Create");
			Items.Add("", "Rename");
			Items.Add("", "Move");
			Items.Add("", "Copy");
			Items.Add("", "Delete");
			Items.Add("", "Refresh");
			Items.Add("", "Download");
		}
		protected override void CreateControlHierarchy() {
			PathItem.Visible = FileManager.SettingsToolbar.ShowPath;
			// Starting groups at Create and Refresh splits the toolbar into three runs: the path,
			// the editing buttons from Create to Delete, and Refresh with Download.
			CreateItem.BeginGroup = true;
			RefreshItem.BeginGroup = true;
			CreateItem.Visible = FileManager.IsItemCreatingAvailable();
			// Edit buttons start disabled; Create and Refresh stay enabled because they need no
			// selected item.
			CreateItem.ClientEnabled = true;
			RenameItem.Visible = FileManager.IsItemRenamingAvailable();
			RenameItem.ClientEnabled = false;
			MoveItem.Visible = FileManager.IsItemMovingAvailable();
			MoveItem.ClientEnabled = false;
			CopyItem.Visible = FileManager.IsItemCopyAvailable();
			CopyItem.ClientEnabled = false;
			DeleteItem.Visible = FileManager.IsItemDeletingAvailable();
			DeleteItem.ClientEnabled = false;
			RefreshItem.Visible = FileManager.IsRefreshAvailable();
			DownloadItem.Visible = FileManager.IsItemDownloadAvailable();
			DownloadItem.ClientEnabled = false;
			// Each image is assigned before SetItemTooltip runs, because that method first reads
			// the tooltip carried by the image.
			CreateItem.Image.Assign(FileManager.Helper.GetImage("fmCreateButton"));
			SetItemTooltip(CreateItem);
			RenameItem.Image.Assign(FileManager.Helper.GetImage("fmRenameButton"));
			SetItemTooltip(RenameItem);
			MoveItem.Image.Assign(FileManager.Helper.GetImage("fmMoveButton"));
			SetItemTooltip(MoveItem);
			DeleteItem.Image.Assign(FileManager.Helper.GetImage("fmDeleteButton"));
			SetItemTooltip(DeleteItem);
			RefreshItem.Image.Assign(FileManager.Helper.GetImage("fmRefreshButton"));
			SetItemTooltip(RefreshItem);
			DownloadItem.Image.Assign(FileManager.Helper.GetImage("fmDwnlButton"));
			SetItemTooltip(DownloadItem);
			CopyItem.Image.Assign(FileManager.Helper.GetImage("fmCopyButton"));
			SetItemTooltip(CopyItem);
			// The base call comes last, so it builds from the visibility, enabled state, images
			// and tooltips set above.
			base.CreateControlHierarchy();
		}
		protected void SetItemTooltip(MenuItem item) {
			// A tooltip set on the image takes priority. Only when it is null or empty does the
			// localized string for the item's name apply. A name not listed in the switch leaves
			// the item's ToolTip unchanged.
			if(!string.IsNullOrEmpty(item.Image.ToolTip)) {
				item.ToolTip = item.Image.ToolTip;
				return;
			}
			switch(item.Name) {
				case "Create":
					item.ToolTip = ASPxperienceLocalizer.GetString(ASPxperienceStringId.FileManager_TbCreate);
					break;
				case "Rename":
					item.ToolTip = ASPxperienceLocalizer.GetString(ASPxperienceStringId.FileManager_TbRename);
					break;
				case "Move":
					item.ToolTip = ASPxperienceLocalizer.GetString(ASPxperienceStringId.FileManager_TbMove);
					break;
				case "Copy":
					item.ToolTip = ASPxperienceLocalizer.GetString(ASPxperienceStringId.FileManager_TbCopy);
					break;
				case "Delete":
					item.ToolTip = ASPxperienceLocalizer.GetString(ASPxperienceStringId.FileManager_TbDelete);
					break;
				case "Refresh":
					item.ToolTip = ASPxperienceLocalizer.GetString(ASPxperienceStringId.FileManager_TbRefresh);
					break;
				case "Download":
					item.ToolTip = ASPxperienceLocalizer.GetString(ASPxperienceStringId.FileManager_TbDownload);
					break;
			}
		}
		protected override void PrepareControlHierarchy() {
			FileManager.Helper.GetToolbarMenuStyle().AssignToControl(this);
			// Set after the toolbar style is assigned and before the base call, so the path item
			// carries its own CSS class when the base method runs.
			PathItem.ItemStyle.CssClass = "dxfm-path";
			base.PrepareControlHierarchy();
		}
	}
}
