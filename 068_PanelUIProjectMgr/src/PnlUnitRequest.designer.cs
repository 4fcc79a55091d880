using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PanelUI.ProjectMgr
{
    partial class PnlUnitRequest
    {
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
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelUI.ProjectMgr.PnlUnitRequest));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            this.TextEdit_unitName                      = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ButtonEdit_unitLibrary                 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.MemoEdit_unitDesc                      = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.layoutControl1                         = new DevExpress.XtraLayout.LayoutControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.GridControl_pinList = new DevExpress.XtraGrid.GridControl();
            this.GridView_pinList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col_pinId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_number = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TextEdit_pinNumber = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.col_name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TextEdit_pinName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.col_plate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBox_pinPlate = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.col_multicore = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ComboBox_pinMulticore = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.col_pinUsed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TextEdit_pinUsed = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.col_pinDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MemoEdit_pinDesc = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.GridControl_unitList = new DevExpress.XtraGrid.GridControl();
            this.GridView_unitList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col_unitId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_unitName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_unitPartNum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_unitUsedImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PictureEdit_UsedIamage = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.col_unitUsed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_unitDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_groupId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_parentId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_childIds = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_type = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_libraryId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ButtonEdit_unitLibraryDisconnection    = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.BarMenu_pinList = new DevExpress.XtraTab.XtraTabControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.BarMenu_unitList = new DevExpress.XtraTab.XtraTabControl();
            this.layoutControlGroup1                    = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2                     = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5                     = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3                     = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1                     = new DevExpress.XtraLayout.LayoutControlItem();
            this.ImgColl                                = new DevExpress.Utils.ImageCollection(this.components);
            this.pum_ImportExcelType = new DevExpress.XtraBars.PopupMenu(this.components);
            this.Button_defaultExcelFormat = new DevExpress.XtraBars.BarButtonItem();
            this.Button_zalvirioExcelFormat = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.TextEdit_unitName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEdit_unitLibrary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoEdit_unitDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridControl_pinList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView_pinList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEdit_pinNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEdit_pinName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_pinPlate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_pinMulticore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEdit_pinUsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoEdit_pinDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridControl_unitList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView_unitList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureEdit_UsedIamage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEdit_unitLibraryDisconnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BarMenu_pinList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BarMenu_unitList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgColl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pum_ImportExcelType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // TextEdit_unitName
            // 
            resources.ApplyResources(this.TextEdit_unitName, "TextEdit_unitName");
            this.TextEdit_unitName.Name = "TextEdit_unitName";
            // 
            // ButtonEdit_unitLibrary
            // 
            resources.ApplyResources(this.ButtonEdit_unitLibrary, "ButtonEdit_unitLibrary");
            DevExpress.XtraEditors.Controls.EditorButtonCollection EditorButtonCollection = this.ButtonEdit_unitLibrary.Buttons;
            DevExpress.XtraEditors.Controls.EditorButton[] EditorButtons = new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ButtonEdit_unitLibrary.Buttons"))), resources.GetString("ButtonEdit_unitLibrary.Buttons1"), ((int)(resources.GetObject("ButtonEdit_unitLibrary.Buttons2"))), ((bool)(resources.GetObject("ButtonEdit_unitLibrary.Buttons3"))), ((bool)(resources.GetObject("ButtonEdit_unitLibrary.Buttons4"))), ((bool)(resources.GetObject("ButtonEdit_unitLibrary.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("ButtonEdit_unitLibrary.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("ButtonEdit_unitLibrary.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("ButtonEdit_unitLibrary.Buttons8"), resources.GetString("ButtonEdit_unitLibrary.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ButtonEdit_unitLibrary.Buttons10"))), ((bool)(resources.GetObject("ButtonEdit_unitLibrary.Buttons11"))))};
            EditorButtonCollection.AddRange(EditorButtons);
            this.ButtonEdit_unitLibrary.ContextImage = global::PanelUI.Properties.Resources.tick;
            this.ButtonEdit_unitLibrary.Name = "ButtonEdit_unitLibrary";
            this.ButtonEdit_unitLibrary.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ButtonEdit_unitLibrary_ButtonClick);
            // 
            // MemoEdit_unitDesc
            // 
            this.MemoEdit_unitDesc.Name = "MemoEdit_unitDesc";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.panelControl4);
            this.layoutControl1.Controls.Add(this.panelControl3);
            this.layoutControl1.Controls.Add(this.panelControl2);
            this.layoutControl1.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1066, 161, 472, 495);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.ShowTemplates = true;
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.GridControl_pinList);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            // 
            // GridControl_pinList
            // 
            resources.ApplyResources(this.GridControl_pinList, "GridControl_pinList");
            this.GridControl_pinList.MainView = this.GridView_pinList;
            this.GridControl_pinList.Name = "GridControl_pinList";
            this.GridControl_pinList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.TextEdit_pinNumber,
            this.TextEdit_pinName,
            this.ComboBox_pinPlate,
            this.ComboBox_pinMulticore,
            this.TextEdit_pinUsed,
            this.MemoEdit_pinDesc});
            this.GridControl_pinList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView_pinList});
            // 
            // GridView_pinList
            // 
            this.GridView_pinList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col_pinId,
            this.col_number,
            this.col_name,
            this.col_plate,
            this.col_multicore,
            this.col_pinUsed,
            this.col_pinDesc});
            this.GridView_pinList.GridControl = this.GridControl_pinList;
            this.GridView_pinList.Name = "GridView_pinList";
            this.GridView_pinList.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.EditFormInplaceHideCurrentRow;
            this.GridView_pinList.OptionsCustomization.AllowSort = false;
            this.GridView_pinList.OptionsEditForm.EditFormColumnCount = 2;
            this.GridView_pinList.OptionsView.ShowGroupPanel = false;
            this.GridView_pinList.ShowingPopupEditForm += new DevExpress.XtraGrid.Views.Grid.ShowingPopupEditFormEventHandler(this.GridView_pinList_ShowingPopupEditForm);
            this.GridView_pinList.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GridView_pinList_SelectionChanged);
            this.GridView_pinList.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.GridView_pinList_InvalidRowException);
            this.GridView_pinList.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.GridView_pinList_ValidateRow);
            // 
            // col_pinId
            // 
            resources.ApplyResources(this.col_pinId, "col_pinId");
            this.col_pinId.FieldName = "Id";
            this.col_pinId.Name = "col_pinId";
            // 
            // col_number
            // 
            resources.ApplyResources(this.col_number, "col_number");
            this.col_number.ColumnEdit = this.TextEdit_pinNumber;
            this.col_number.FieldName = "Number";
            this.col_number.Name = "col_number";
            // 
            // TextEdit_pinNumber
            // 
            resources.ApplyResources(this.TextEdit_pinNumber, "TextEdit_pinNumber");
            this.TextEdit_pinNumber.Mask.EditMask = resources.GetString("TextEdit_pinNumber.Mask.EditMask");
            this.TextEdit_pinNumber.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("TextEdit_pinNumber.Mask.MaskType")));
            this.TextEdit_pinNumber.Name = "TextEdit_pinNumber";
            this.TextEdit_pinNumber.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.TextEdit_pinNumber_EditValueChanging);
            // 
            // col_name
            // 
            resources.ApplyResources(this.col_name, "col_name");
            this.col_name.ColumnEdit = this.TextEdit_pinName;
            this.col_name.FieldName = "Name";
            this.col_name.Name = "col_name";
            this.col_name.OptionsEditForm.VisibleIndex = 1;
            // 
            // TextEdit_pinName
            // 
            resources.ApplyResources(this.TextEdit_pinName, "TextEdit_pinName");
            this.TextEdit_pinName.Name = "TextEdit_pinName";
            // 
            // col_plate
            // 
            resources.ApplyResources(this.col_plate, "col_plate");
            this.col_plate.ColumnEdit = this.ComboBox_pinPlate;
            this.col_plate.FieldName = "Plate";
            this.col_plate.Name = "col_plate";
            this.col_plate.OptionsEditForm.VisibleIndex = 2;
            // 
            // ComboBox_pinPlate
            // 
            resources.ApplyResources(this.ComboBox_pinPlate, "ComboBox_pinPlate");
            this.ComboBox_pinPlate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ComboBox_pinPlate.Buttons"))))});
            this.ComboBox_pinPlate.Items.AddRange(new object[] {
            resources.GetString("ComboBox_pinPlate.Items"),
            resources.GetString("ComboBox_pinPlate.Items1"),
            resources.GetString("ComboBox_pinPlate.Items2")});
            this.ComboBox_pinPlate.Name = "ComboBox_pinPlate";
            // 
            // col_multicore
            // 
            resources.ApplyResources(this.col_multicore, "col_multicore");
            this.col_multicore.ColumnEdit = this.ComboBox_pinMulticore;
            this.col_multicore.FieldName = "Multicore";
            this.col_multicore.Name = "col_multicore";
            this.col_multicore.OptionsEditForm.VisibleIndex = 3;
            // 
            // ComboBox_pinMulticore
            // 
            resources.ApplyResources(this.ComboBox_pinMulticore, "ComboBox_pinMulticore");
            this.ComboBox_pinMulticore.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ComboBox_pinMulticore.Buttons"))))});
            this.ComboBox_pinMulticore.Items.AddRange(new object[] {
            resources.GetString("ComboBox_pinMulticore.Items"),
            resources.GetString("ComboBox_pinMulticore.Items1"),
            resources.GetString("ComboBox_pinMulticore.Items2"),
            resources.GetString("ComboBox_pinMulticore.Items3")});
            this.ComboBox_pinMulticore.Name = "ComboBox_pinMulticore";
            // 
            // col_pinUsed
            // 
            resources.ApplyResources(this.col_pinUsed, "col_pinUsed");
            this.col_pinUsed.ColumnEdit = this.TextEdit_pinUsed;
            this.col_pinUsed.FieldName = "Used";
            this.col_pinUsed.Name = "col_pinUsed";
            this.col_pinUsed.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.False;
            // 
            // TextEdit_pinUsed
            // 
            resources.ApplyResources(this.TextEdit_pinUsed, "TextEdit_pinUsed");
            this.TextEdit_pinUsed.Name = "TextEdit_pinUsed";
            // 
            // col_pinDesc
            // 
            resources.ApplyResources(this.col_pinDesc, "col_pinDesc");
            this.col_pinDesc.ColumnEdit = this.MemoEdit_pinDesc;
            this.col_pinDesc.FieldName = "Description";
            this.col_pinDesc.Name = "col_pinDesc";
            this.col_pinDesc.OptionsEditForm.ColumnSpan = 2;
            this.col_pinDesc.OptionsEditForm.RowSpan = 3;
            this.col_pinDesc.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.True;
            this.col_pinDesc.OptionsEditForm.VisibleIndex = 4;
            // 
            // MemoEdit_pinDesc
            // 
            this.MemoEdit_pinDesc.Name = "MemoEdit_pinDesc";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.GridControl_unitList);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // GridControl_unitList
            // 
            resources.ApplyResources(this.GridControl_unitList, "GridControl_unitList");
            this.GridControl_unitList.MainView = this.GridView_unitList;
            this.GridControl_unitList.Name = "GridControl_unitList";
            this.GridControl_unitList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.TextEdit_unitName,
            this.MemoEdit_unitDesc,
            this.ButtonEdit_unitLibrary,
            this.ButtonEdit_unitLibraryDisconnection,
            this.PictureEdit_UsedIamage});
            this.GridControl_unitList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView_unitList});
            // 
            // GridView_unitList
            // 
            this.GridView_unitList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col_unitId,
            this.col_unitName,
            this.col_unitPartNum,
            this.col_unitUsedImage,
            this.col_unitUsed,
            this.col_unitDesc,
            this.col_groupId,
            this.col_parentId,
            this.col_childIds,
            this.col_type,
            this.col_libraryId});
            this.GridView_unitList.GridControl = this.GridControl_unitList;
            this.GridView_unitList.Name = "GridView_unitList";
            this.GridView_unitList.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.EditFormInplaceHideCurrentRow;
            this.GridView_unitList.OptionsCustomization.AllowSort = false;
            this.GridView_unitList.OptionsEditForm.EditFormColumnCount = 2;
            this.GridView_unitList.OptionsView.ShowGroupPanel = false;
            this.GridView_unitList.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridView_unitList_CustomDrawGroupRow);
            this.GridView_unitList.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.GridView_unitList_RowCellStyle);
            this.GridView_unitList.ShowingPopupEditForm += new DevExpress.XtraGrid.Views.Grid.ShowingPopupEditFormEventHandler(this.GridView_unitList_ShowingPopupEditForm);
            this.GridView_unitList.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GridView_unitList_CustomRowCellEdit);
            this.GridView_unitList.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GridView_unitList_SelectionChanged);
            this.GridView_unitList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridView_unitList_FocusedRowChanged);
            this.GridView_unitList.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.GridView_unitList_InvalidRowException);
            this.GridView_unitList.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.GridView_unitList_ValidateRow);
            // 
            // col_unitId
            // 
            resources.ApplyResources(this.col_unitId, "col_unitId");
            this.col_unitId.FieldName = "Id";
            this.col_unitId.Name = "col_unitId";
            this.col_unitId.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.False;
            // 
            // col_unitName
            // 
            resources.ApplyResources(this.col_unitName, "col_unitName");
            this.col_unitName.ColumnEdit = this.TextEdit_unitName;
            this.col_unitName.FieldName = "Name";
            this.col_unitName.Name = "col_unitName";
            this.col_unitName.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.True;
            // 
            // col_unitPartNum
            // 
            resources.ApplyResources(this.col_unitPartNum, "col_unitPartNum");
            this.col_unitPartNum.ColumnEdit = this.ButtonEdit_unitLibrary;
            this.col_unitPartNum.FieldName = "PartNumber";
            this.col_unitPartNum.Name = "col_unitPartNum";
            this.col_unitPartNum.OptionsColumn.ReadOnly = true;
            this.col_unitPartNum.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.True;
            // 
            // col_unitUsedImage
            // 
            resources.ApplyResources(this.col_unitUsedImage, "col_unitUsedImage");
            this.col_unitUsedImage.ColumnEdit = this.PictureEdit_UsedIamage;
            this.col_unitUsedImage.FieldName = "UsedImage";
            this.col_unitUsedImage.Name = "col_unitUsedImage";
            this.col_unitUsedImage.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.False;
            // 
            // PictureEdit_UsedIamage
            // 
            this.PictureEdit_UsedIamage.Name = "PictureEdit_UsedIamage";
            // 
            // col_unitUsed
            // 
            resources.ApplyResources(this.col_unitUsed, "col_unitUsed");
            this.col_unitUsed.FieldName = "Used";
            this.col_unitUsed.Name = "col_unitUsed";
            this.col_unitUsed.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.False;
            // 
            // col_unitDesc
            // 
            resources.ApplyResources(this.col_unitDesc, "col_unitDesc");
            this.col_unitDesc.ColumnEdit = this.MemoEdit_unitDesc;
            this.col_unitDesc.FieldName = "Description";
            this.col_unitDesc.Name = "col_unitDesc";
            this.col_unitDesc.OptionsEditForm.ColumnSpan = 2;
            this.col_unitDesc.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.True;
            // 
            // col_groupId
            // 
            this.col_groupId.FieldName = "GroupId";
            this.col_groupId.Name = "col_groupId";
            this.col_groupId.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.False;
            // 
            // col_parentId
            // 
            resources.ApplyResources(this.col_parentId, "col_parentId");
            this.col_parentId.FieldName = "ParentId";
            this.col_parentId.Name = "col_parentId";
            this.col_parentId.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.False;
            // 
            // col_childIds
            // 
            resources.ApplyResources(this.col_childIds, "col_childIds");
            this.col_childIds.FieldName = "ChildIds";
            this.col_childIds.Name = "col_childIds";
            this.col_childIds.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.False;
            // 
            // col_type
            // 
            resources.ApplyResources(this.col_type, "col_type");
            this.col_type.FieldName = "Type";
            this.col_type.Name = "col_type";
            this.col_type.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.False;
            // 
            // col_libraryId
            // 
            resources.ApplyResources(this.col_libraryId, "col_libraryId");
            this.col_libraryId.FieldName = "LibraryId";
            this.col_libraryId.Name = "col_libraryId";
            this.col_libraryId.OptionsEditForm.Visible = DevExpress.Utils.DefaultBoolean.False;
            // 
            // ButtonEdit_unitLibraryDisconnection
            // 
            resources.ApplyResources(this.ButtonEdit_unitLibraryDisconnection, "ButtonEdit_unitLibraryDisconnection");
            this.ButtonEdit_unitLibraryDisconnection.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ButtonEdit_unitLibraryDisconnection.Name = "ButtonEdit_unitLibraryDisconnection";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.BarMenu_pinList);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // BarMenu_pinList
            // 
            this.BarMenu_pinList.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("BarMenu_pinList.CustomHeaderButtons"))), resources.GetString("BarMenu_pinList.CustomHeaderButtons1"), ((int)(resources.GetObject("BarMenu_pinList.CustomHeaderButtons2"))), ((bool)(resources.GetObject("BarMenu_pinList.CustomHeaderButtons3"))), ((bool)(resources.GetObject("BarMenu_pinList.CustomHeaderButtons4"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("BarMenu_pinList.CustomHeaderButtons5"))), ((System.Drawing.Image)(resources.GetObject("BarMenu_pinList.CustomHeaderButtons6"))), serializableAppearanceObject2, resources.GetString("BarMenu_pinList.CustomHeaderButtons7"), resources.GetString("BarMenu_pinList.CustomHeaderButtons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("BarMenu_pinList.CustomHeaderButtons9"))), ((bool)(resources.GetObject("BarMenu_pinList.CustomHeaderButtons10")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("BarMenu_pinList.CustomHeaderButtons11"))), resources.GetString("BarMenu_pinList.CustomHeaderButtons12"), ((int)(resources.GetObject("BarMenu_pinList.CustomHeaderButtons13"))), ((bool)(resources.GetObject("BarMenu_pinList.CustomHeaderButtons14"))), ((bool)(resources.GetObject("BarMenu_pinList.CustomHeaderButtons15"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("BarMenu_pinList.CustomHeaderButtons16"))), ((System.Drawing.Image)(resources.GetObject("BarMenu_pinList.CustomHeaderButtons17"))), serializableAppearanceObject3, resources.GetString("BarMenu_pinList.CustomHeaderButtons18"), resources.GetString("BarMenu_pinList.CustomHeaderButtons19"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("BarMenu_pinList.CustomHeaderButtons20"))), ((bool)(resources.GetObject("BarMenu_pinList.CustomHeaderButtons21"))))});
            resources.ApplyResources(this.BarMenu_pinList, "BarMenu_pinList");
            this.BarMenu_pinList.Name = "BarMenu_pinList";
            this.BarMenu_pinList.CustomHeaderButtonClick += new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler(this.BarMenu_pinList_CustomHeaderButtonClick);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.BarMenu_unitList);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // BarMenu_unitList
            // 
            this.BarMenu_unitList.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons"))), resources.GetString("BarMenu_unitList.CustomHeaderButtons1"), ((int)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons2"))), ((bool)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons3"))), ((bool)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons4"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons5"))), ((System.Drawing.Image)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons6"))), serializableAppearanceObject4, resources.GetString("BarMenu_unitList.CustomHeaderButtons7"), resources.GetString("BarMenu_unitList.CustomHeaderButtons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons9"))), ((bool)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons10")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons11"))), resources.GetString("BarMenu_unitList.CustomHeaderButtons12"), ((int)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons13"))), ((bool)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons14"))), ((bool)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons15"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons16"))), ((System.Drawing.Image)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons17"))), serializableAppearanceObject5, resources.GetString("BarMenu_unitList.CustomHeaderButtons18"), resources.GetString("BarMenu_unitList.CustomHeaderButtons19"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons20"))), ((bool)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons21")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons22"))), resources.GetString("BarMenu_unitList.CustomHeaderButtons23"), ((int)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons24"))), ((bool)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons25"))), ((bool)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons26"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons27"))), ((System.Drawing.Image)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons28"))), serializableAppearanceObject6, resources.GetString("BarMenu_unitList.CustomHeaderButtons29"), resources.GetString("BarMenu_unitList.CustomHeaderButtons30"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons31"))), ((bool)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons32")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons33"))), resources.GetString("BarMenu_unitList.CustomHeaderButtons34"), ((int)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons35"))), ((bool)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons36"))), ((bool)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons37"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons38"))), ((System.Drawing.Image)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons39"))), serializableAppearanceObject7, resources.GetString("BarMenu_unitList.CustomHeaderButtons40"), resources.GetString("BarMenu_unitList.CustomHeaderButtons41"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons42"))), ((bool)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons43")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons44"))), resources.GetString("BarMenu_unitList.CustomHeaderButtons45"), ((int)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons46"))), ((bool)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons47"))), ((bool)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons48"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons49"))), ((System.Drawing.Image)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons50"))), serializableAppearanceObject8, resources.GetString("BarMenu_unitList.CustomHeaderButtons51"), resources.GetString("BarMenu_unitList.CustomHeaderButtons52"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons53"))), ((bool)(resources.GetObject("BarMenu_unitList.CustomHeaderButtons54"))))});
            resources.ApplyResources(this.BarMenu_unitList, "BarMenu_unitList");
            this.BarMenu_unitList.Name = "BarMenu_unitList";
            this.BarMenu_unitList.CustomHeaderButtonClick += new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler(this.BarMenu_unitList_CustomHeaderButtonClick);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CaptionImagePadding = new DevExpress.XtraLayout.Utils.Padding(0);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem5,
            this.layoutControlItem3,
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(335, 527);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.panelControl1;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(0, 25);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(100, 25);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(335, 25);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.panelControl2;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 292);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(0, 25);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(104, 25);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(335, 25);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.panelControl3;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 25);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(335, 267);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.panelControl4;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 317);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(335, 210);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // ImgColl
            // 
            this.ImgColl.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImgColl.ImageStream")));
            this.ImgColl.Images.SetKeyName(0, "pencil_go.png");
            this.ImgColl.InsertGalleryImage("add_16x16.png", "images/actions/add_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add_16x16.png"), 1);
            this.ImgColl.Images.SetKeyName(1, "add_16x16.png");
            this.ImgColl.InsertGalleryImage("cancel_16x16.png", "images/actions/cancel_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/cancel_16x16.png"), 2);
            this.ImgColl.Images.SetKeyName(2, "cancel_16x16.png");
            this.ImgColl.InsertGalleryImage("copy_16x16.png", "images/edit/copy_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/copy_16x16.png"), 3);
            this.ImgColl.Images.SetKeyName(3, "copy_16x16.png");
            this.ImgColl.InsertGalleryImage("paste_16x16.png", "images/edit/paste_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/paste_16x16.png"), 4);
            this.ImgColl.Images.SetKeyName(4, "paste_16x16.png");
            this.ImgColl.Images.SetKeyName(5, "find.png");
            this.ImgColl.Images.SetKeyName(6, "tick.png");
            this.ImgColl.InsertGalleryImage("apply_16x16.png", "images/actions/apply_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/apply_16x16.png"), 7);
            this.ImgColl.Images.SetKeyName(7, "apply_16x16.png");
            // 
            // pum_ImportExcelType
            // 
            this.pum_ImportExcelType.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.Button_defaultExcelFormat),
            new DevExpress.XtraBars.LinkPersistInfo(this.Button_zalvirioExcelFormat)});
            this.pum_ImportExcelType.Manager = this.barManager1;
            this.pum_ImportExcelType.Name = "pum_ImportExcelType";
            // 
            // Button_defaultExcelFormat
            // 
            resources.ApplyResources(this.Button_defaultExcelFormat, "Button_defaultExcelFormat");
            this.Button_defaultExcelFormat.Id = 0;
            this.Button_defaultExcelFormat.Name = "Button_defaultExcelFormat";
            this.Button_defaultExcelFormat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_defaultExcelFormat_ItemClick);
            // 
            // Button_zalvirioExcelFormat
            // 
            resources.ApplyResources(this.Button_zalvirioExcelFormat, "Button_zalvirioExcelFormat");
            this.Button_zalvirioExcelFormat.Id = 1;
            this.Button_zalvirioExcelFormat.Name = "Button_zalvirioExcelFormat";
            this.Button_zalvirioExcelFormat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Button_zalvirioExcelFormat_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.Button_defaultExcelFormat,
            this.Button_zalvirioExcelFormat});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // PnlUnitRequest
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PnlUnitRequest";
            ((System.ComponentModel.ISupportInitialize)(this.TextEdit_unitName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEdit_unitLibrary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoEdit_unitDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridControl_pinList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView_pinList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEdit_pinNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEdit_pinName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_pinPlate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_pinMulticore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEdit_pinUsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoEdit_pinDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridControl_unitList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView_unitList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureEdit_UsedIamage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonEdit_unitLibraryDisconnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BarMenu_pinList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BarMenu_unitList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgColl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pum_ImportExcelType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #region Events

        public event DesignRuleCheckHandler     DesignRuleCheckCtrlEvent;
        public event UnitSelectionHandler       UnitSelectionCtrlEvent;
        public event PinSelectionHandler        PinSelectionCtrlEvent;
        public event RequestFindHandler         RequestFindCtrlEvent;
        public event RequestExportHandler       RequestExportCtrlEvent;
        public event RequestImportHandler       RequestImportCtrlEvent;
        #endregion

        private DevExpress.XtraLayout.LayoutControl             layoutControl1;
        private DevExpress.XtraGrid.GridControl                 GridControl_pinList;
        public DevExpress.XtraGrid.Views.Grid.GridView          GridView_pinList;
        private DevExpress.XtraGrid.Columns.GridColumn          col_number;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextEdit_pinNumber;
        private DevExpress.XtraGrid.Columns.GridColumn          col_name;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextEdit_pinName;
        private DevExpress.XtraGrid.Columns.GridColumn          col_pinDesc;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit MemoEdit_pinDesc;
        private DevExpress.XtraGrid.Columns.GridColumn          col_plate;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_pinPlate;
        private DevExpress.XtraGrid.Columns.GridColumn          col_multicore;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_pinMulticore;
        private DevExpress.XtraGrid.Columns.GridColumn          col_pinUsed;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextEdit_pinUsed;
        private DevExpress.XtraGrid.Columns.GridColumn          col_pinId;
        private DevExpress.XtraGrid.GridControl                 GridControl_unitList;
        public DevExpress.XtraGrid.Views.Grid.GridView          GridView_unitList;
        private DevExpress.XtraGrid.Columns.GridColumn          col_unitName;
        private DevExpress.XtraGrid.Columns.GridColumn          col_parentId;
        private DevExpress.XtraGrid.Columns.GridColumn          col_childIds;
        private DevExpress.XtraGrid.Columns.GridColumn          col_unitDesc;
        private DevExpress.XtraGrid.Columns.GridColumn          col_unitUsed;
        private DevExpress.XtraGrid.Columns.GridColumn          col_unitId;
        private DevExpress.XtraLayout.LayoutControlGroup        layoutControlGroup1;
        private DevExpress.Utils.ImageCollection                ImgColl;
        private DevExpress.XtraEditors.PanelControl             panelControl1;
        private DevExpress.XtraLayout.LayoutControlItem         layoutControlItem2;
        private DevExpress.XtraEditors.PanelControl             panelControl2;
        private DevExpress.XtraLayout.LayoutControlItem         layoutControlItem5;
        private DevExpress.XtraTab.XtraTabControl               BarMenu_pinList;
        private DevExpress.XtraTab.XtraTabControl               BarMenu_unitList;
        private DevExpress.XtraGrid.Columns.GridColumn          col_unitPartNum;
        private DevExpress.XtraGrid.Columns.GridColumn          col_type;
        private DevExpress.XtraGrid.Columns.GridColumn          col_libraryId;
        private DevExpress.XtraBars.PopupMenu                   pum_ImportExcelType;
        private DevExpress.XtraBars.BarButtonItem               Button_defaultExcelFormat;
        private DevExpress.XtraBars.BarButtonItem               Button_zalvirioExcelFormat;
        private DevExpress.XtraBars.BarManager                  barManager1;
        private DevExpress.XtraBars.BarDockControl              barDockControlTop;
        private DevExpress.XtraBars.BarDockControl              barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl              barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl              barDockControlRight;
        private DevExpress.XtraGrid.Columns.GridColumn          col_groupId;
        private DevExpress.XtraEditors.PanelControl             panelControl4;
        private DevExpress.XtraEditors.PanelControl             panelControl3;
        private DevExpress.XtraLayout.LayoutControlItem         layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem         layoutControlItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextEdit_unitName;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ButtonEdit_unitLibrary;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit MemoEdit_unitDesc;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ButtonEdit_unitLibraryDisconnection;
        private DevExpress.XtraGrid.Columns.GridColumn col_unitUsedImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit PictureEdit_UsedIamage;
    }
}
