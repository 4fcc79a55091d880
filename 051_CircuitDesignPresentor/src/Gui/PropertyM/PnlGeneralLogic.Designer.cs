using ZenbeNex;
using DevExpress.XtraEditors;
namespace CircuitDesignPresentor.Gui.PropertyM
{
    public partial class PnlGeneralLogic
    {
        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlGeneralLogic));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.pnl_info = new DevExpress.XtraEditors.PanelControl();
            this.gc_info = new DevExpress.XtraGrid.GridControl();
            this.gv_info = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cb_plate = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cb_pinType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cb_eDevLibrary = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.btn_harnessCode = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.txt_wireTemperture = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.txt_wireLength = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.txt_name = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.puc_optionCode = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.puc_library = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.cb_wireCSA = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cb_wireColor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.pnl_detailedInfo = new DevExpress.XtraEditors.PanelControl();
            this.cc_cad = new ZenbeNex.CadControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_info)).BeginInit();
            this.pnl_info.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_info)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_info)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_plate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_pinType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_eDevLibrary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_harnessCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_wireTemperture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_wireLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_name)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.puc_optionCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.puc_library)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_wireCSA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_wireColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_detailedInfo)).BeginInit();
            this.pnl_detailedInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.pnl_info);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.pnl_detailedInfo);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 372;
            // 
            // pnl_info
            // 
            this.pnl_info.Controls.Add(this.gc_info);
            resources.ApplyResources(this.pnl_info, "pnl_info");
            this.pnl_info.Name = "pnl_info";
            this.pnl_info.Paint += new System.Windows.Forms.PaintEventHandler(this.pnl_info_Paint);
            // 
            // gc_info
            // 
            resources.ApplyResources(this.gc_info, "gc_info");
            this.gc_info.MainView = this.gv_info;
            this.gc_info.Name = "gc_info";
            this.gc_info.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cb_plate,
            this.cb_pinType,
            this.cb_eDevLibrary,
            this.btn_harnessCode,
            this.txt_wireTemperture,
            this.txt_wireLength,
            this.txt_name,
            this.puc_optionCode,
            this.puc_library,
            this.cb_wireCSA,
            this.cb_wireColor});
            this.gc_info.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_info});
            // 
            // gv_info
            // 
            this.gv_info.GridControl = this.gc_info;
            this.gv_info.Name = "gv_info";
            this.gv_info.OptionsView.ShowGroupPanel = false;
            this.gv_info.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gv_info_RowCellStyle);
            this.gv_info.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gv_info_CustomRowCellEdit);
            this.gv_info.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gv_info_ShowingEditor);
            this.gv_info.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gv_CellValueChanging);
            this.gv_info.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.gv_info_CustomRowFilter);
            // 
            // cb_plate
            // 
            resources.ApplyResources(this.cb_plate, "cb_plate");
            this.cb_plate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_plate.Buttons"))))});
            this.cb_plate.Name = "cb_plate";
            this.cb_plate.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cb_pinType
            // 
            resources.ApplyResources(this.cb_pinType, "cb_pinType");
            this.cb_pinType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_pinType.Buttons"))))});
            this.cb_pinType.Name = "cb_pinType";
            this.cb_pinType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cb_eDevLibrary
            // 
            this.cb_eDevLibrary.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_eDevLibrary.Buttons"))))});
            this.cb_eDevLibrary.Name = "cb_eDevLibrary";
            this.cb_eDevLibrary.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // btn_harnessCode
            // 
            resources.ApplyResources(this.btn_harnessCode, "btn_harnessCode");
            this.btn_harnessCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("btn_harnessCode.Buttons"))), resources.GetString("btn_harnessCode.Buttons1"), ((int)(resources.GetObject("btn_harnessCode.Buttons2"))), ((bool)(resources.GetObject("btn_harnessCode.Buttons3"))), ((bool)(resources.GetObject("btn_harnessCode.Buttons4"))), ((bool)(resources.GetObject("btn_harnessCode.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("btn_harnessCode.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("btn_harnessCode.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("btn_harnessCode.Buttons8"), resources.GetString("btn_harnessCode.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("btn_harnessCode.Buttons10"))), ((bool)(resources.GetObject("btn_harnessCode.Buttons11")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("btn_harnessCode.Buttons12"))), resources.GetString("btn_harnessCode.Buttons13"), ((int)(resources.GetObject("btn_harnessCode.Buttons14"))), ((bool)(resources.GetObject("btn_harnessCode.Buttons15"))), ((bool)(resources.GetObject("btn_harnessCode.Buttons16"))), ((bool)(resources.GetObject("btn_harnessCode.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("btn_harnessCode.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("btn_harnessCode.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("btn_harnessCode.Buttons20"), resources.GetString("btn_harnessCode.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("btn_harnessCode.Buttons22"))), ((bool)(resources.GetObject("btn_harnessCode.Buttons23"))))});
            this.btn_harnessCode.Name = "btn_harnessCode";
            this.btn_harnessCode.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.btn_harnessCode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btn_harnessCode_ButtonClick);
            // 
            // txt_wireTemperture
            // 
            resources.ApplyResources(this.txt_wireTemperture, "txt_wireTemperture");
            this.txt_wireTemperture.Name = "txt_wireTemperture";
            this.txt_wireTemperture.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_wireTemperture_KeyPress);
            // 
            // txt_wireLength
            // 
            resources.ApplyResources(this.txt_wireLength, "txt_wireLength");
            this.txt_wireLength.Name = "txt_wireLength";
            this.txt_wireLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_wireLength_KeyPress);
            // 
            // txt_name
            // 
            resources.ApplyResources(this.txt_name, "txt_name");
            this.txt_name.Name = "txt_name";
            // 
            // puc_optionCode
            // 
            resources.ApplyResources(this.puc_optionCode, "puc_optionCode");
            this.puc_optionCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("puc_optionCode.Buttons"))))});
            this.puc_optionCode.Name = "puc_optionCode";
            this.puc_optionCode.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.puc_optionCode_QueryPopup);
            this.puc_optionCode.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.puc_optionCode_Closed);
            // 
            // puc_library
            // 
            resources.ApplyResources(this.puc_library, "puc_library");
            this.puc_library.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("puc_library.Buttons"))))});
            this.puc_library.Name = "puc_library";
            this.puc_library.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.puc_library_QueryPopup);
            this.puc_library.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.puc_library_Closed);
            // 
            // cb_wireCSA
            // 
            resources.ApplyResources(this.cb_wireCSA, "cb_wireCSA");
            this.cb_wireCSA.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_wireCSA.Buttons"))))});
            this.cb_wireCSA.Name = "cb_wireCSA";
            this.cb_wireCSA.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_wireCSA.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cb_wireCSA_QueryPopup);
            this.cb_wireCSA.EditValueChanged += new System.EventHandler(this.cb_wireCSA_EditValueChanged);
            // 
            // cb_wireColor
            // 
            resources.ApplyResources(this.cb_wireColor, "cb_wireColor");
            this.cb_wireColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_wireColor.Buttons"))))});
            this.cb_wireColor.Name = "cb_wireColor";
            this.cb_wireColor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_wireColor.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cb_wireColor_QueryPopup);
            this.cb_wireColor.EditValueChanged += new System.EventHandler(this.cb_wireColor_EditValueChanged);
            // 
            // pnl_detailedInfo
            // 
            this.pnl_detailedInfo.Controls.Add(this.cc_cad);
            resources.ApplyResources(this.pnl_detailedInfo, "pnl_detailedInfo");
            this.pnl_detailedInfo.Name = "pnl_detailedInfo";
            // 
            // cc_cad
            // 
            this.cc_cad.ApplySkipBlocksWhileCameraControlled = false;
            this.cc_cad.BackColor = System.Drawing.Color.Black;
            this.cc_cad.CanDrawHitTestBitmap = true;
            this.cc_cad.CrossHairColor = System.Drawing.Color.WhiteSmoke;
            this.cc_cad.CrossHairStyle = ZenbeNex.CrossHairStyle.Full;
            this.cc_cad.CursorShown = true;
            resources.ApplyResources(this.cc_cad, "cc_cad");
            this.cc_cad.Id = null;
            this.cc_cad.Name = "cc_cad";
            this.cc_cad.ShowGravitySnapbox = false;
            this.cc_cad.SizeControlTriggered = false;
            this.cc_cad.SurfaceColor = System.Drawing.Color.Black;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "PnlGeneralLogic";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnl_info)).EndInit();
            this.pnl_info.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_info)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_info)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_plate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_pinType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_eDevLibrary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_harnessCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_wireTemperture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_wireLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_name)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.puc_optionCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.puc_library)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_wireCSA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_wireColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_detailedInfo)).EndInit();
            this.pnl_detailedInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
