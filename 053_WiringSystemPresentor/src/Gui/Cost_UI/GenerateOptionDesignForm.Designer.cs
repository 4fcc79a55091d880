using System;
using System.Collections.Generic;
using System.Linq;
// using WiringSystem.Utility.Func; (no file declares this namespace)

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public class GenerateOptionDesignForm : DevExpress.XtraEditors.XtraForm
    {
        private string m_wireBomId;
        private string m_hsgBomId;
        private string m_wireDesignId;
        private string m_hsgDesignId;
        private IList<global::WiringSystem.Model.Parts.WireOptionDbKeyData> m_allWireBomKeyList; 
        private IList<global::WiringSystem.Model.Parts.HsgOptionDbKeyData> m_allHsgBomKeyList; 

        public string DesignId;

        private global::WiringSystem.Model.Parts.WireOptionDbValueData WireBomDbValueData;
        private global::WiringSystem.Model.Parts.HsgOptionDbValueData HsgBomDbValueData;

        public List<global::WiringSystem.Presentor.OptionBom.WireOptionBomItem> m_wireList;
        public List<global::WiringSystem.Presentor.OptionBom.HsgOptionBomItem> m_hsgList;

        public string WireBomInfo;
        public string HsgBomInfo;

        public DevExpress.XtraTreeList.TreeList tl_project;
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public GenerateOptionDesignForm(DevExpress.XtraTreeList.TreeList tlProject)
        {
            InitializeComponent();
            colorPickEditBackGround.Color = System.Drawing.Color.White;
            colorPickEditNonOption.Color = System.Drawing.Color.FromArgb(100, System.Drawing.Color.DimGray);
            colorPickEditOption.Color = System.Drawing.Color.Red;


            m_allWireBomKeyList = GetWireBomListInDb();
            m_allHsgBomKeyList = GetHsgBomListInDb();
            this.tl_project = tlProject;
        }
        string UnCompress(byte[] byteData)
        {
            return global::WiringSystem.Presentor.OptionBom_CostTeam.CostHelper.UnCompress(byteData);
        }

        private static List<T> DeserializeBomList<T>(string json)
        {
            if (!String.IsNullOrWhiteSpace(json))
            {
                var root = Newtonsoft.Json.Linq.JToken.Parse(json) as Newtonsoft.Json.Linq.JContainer;
                if (root != null)
                {
                    foreach (var prop in root.DescendantsAndSelf().OfType<Newtonsoft.Json.Linq.JProperty>())
                    {
                        if (prop.Name != "$type") continue;
                        var typeName = (string)prop.Value;
                        if (!IsBomContentType(Type.GetType(typeName, false)))
                            throw new Newtonsoft.Json.JsonSerializationException("Type is not allowed in option BOM data: " + typeName);
                    }
                }
            }
            return Newtonsoft.Json.JsonConvert.DeserializeObject<List<T>>(json, new Newtonsoft.Json.JsonSerializerSettings() { TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Objects });
        }

        private static bool IsBomContentType(Type type)
        {
            if (type == null) return false;
            if (type.IsArray) return IsBomContentType(type.GetElementType());
            if (type.IsGenericType)
            {
                var def = type.GetGenericTypeDefinition();
                if (!IsWiringSystemType(def) && def.Namespace != "System.Collections.Generic") return false;
                return type.GetGenericArguments().All(IsBomContentType);
            }
            return IsWiringSystemType(type) || type.IsPrimitive || type.IsEnum
                || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
        }

        private static bool IsWiringSystemType(Type type)
        {
            return type.Namespace != null && (type.Namespace == "WiringSystem" || type.Namespace.StartsWith("WiringSystem.", StringComparison.Ordinal));
        }

        private IList<global::WiringSystem.Model.Parts.WireOptionDbKeyData> GetWireBomListInDb()
        {
            var getWireBomList = HarnessAppSettings.OptionBomDB.Items<global::WiringSystem.Model.Parts.WireOptionDbKeyData>();
            foreach (var info in getWireBomList)
            {
                info.SavedDate = info.SavedDate.ToLocalTime();
                info.CreationDate = info.CreationDate.ToLocalTime();
            }

            return getWireBomList;
        }

        private IList<global::WiringSystem.Model.Parts.HsgOptionDbKeyData> GetHsgBomListInDb()
        {
            var getHsgBomList = HarnessAppSettings.OptionBomDB.Items<global::WiringSystem.Model.Parts.HsgOptionDbKeyData>();
            foreach (var info in getHsgBomList)
            {
                info.SavedDate = info.SavedDate.ToLocalTime();
                info.CreationDate = info.CreationDate.ToLocalTime();
            }
            return getHsgBomList;
        }

        private void simpleButtonFindWireBom_Click(object sender, EventArgs e)
        {
            var wireBomForm = new WiringSystem.Presentor.Gui.Cost_UI.SelectBomForm(null);
            var loc = new System.Drawing.Point(this.textEditWireBom.Location.X, this.textEditWireBom.Location.Y + this.textEditWireBom.Height + 15);
            var location = this.PointToScreen(loc);
            wireBomForm.Location = location;
            if (m_allWireBomKeyList == null) m_allWireBomKeyList = GetWireBomListInDb();
            wireBomForm.gridControl1.DataSource = m_allWireBomKeyList;

            var dateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            dateEdit.DisplayFormat.FormatString = "yyyy.MM.dd HH:mm:ss";

            wireBomForm.gridView1.Columns["Id"].Visible = false;
            wireBomForm.gridView1.Columns["DesignID"].Visible = false;
            wireBomForm.gridView1.Columns["ProgramTime"].Visible = false;

            wireBomForm.gridView1.OptionsView.ColumnAutoWidth = false;
            wireBomForm.gridView1.BestFitColumns();
            wireBomForm.SetFolderView(tl_project.DataSource);

            if (wireBomForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_wireBomId = wireBomForm.m_selectBomId;
                this.textEditWireBom.Text = wireBomForm.m_selectBomInfo;
                m_wireDesignId = "";
                foreach (var bomInfo in m_allWireBomKeyList)
                {
                    if (bomInfo.Id == m_wireBomId)
                    {
                        var dbValue = HarnessAppSettings.OptionBomDB.Find<global::WiringSystem.Model.Parts.WireOptionDbValueData>(this.m_wireBomId);
                        this.WireBomDbValueData = dbValue;
                        this.WireBomInfo = bomInfo.Info;
                        this.m_wireDesignId = bomInfo.DesignID;
                        break;
                    }
                }
                this.m_wireList = DeserializeBomList<global::WiringSystem.Presentor.OptionBom.WireOptionBomItem>(this.UnCompress(this.WireBomDbValueData.WireItemListDoc));
            }
        }

        private void simpleButtonFindHsgBom_Click(object sender, EventArgs e)
        {
            var hsgBomForm = new WiringSystem.Presentor.Gui.Cost_UI.SelectBomForm(null);
            var loc = new System.Drawing.Point(this.textEditHsgBom.Location.X, this.textEditHsgBom.Location.Y + this.textEditHsgBom.Height + 15);
            var location = this.PointToScreen(loc);
            hsgBomForm.Location = location;
            if (m_allHsgBomKeyList == null) m_allHsgBomKeyList = GetHsgBomListInDb();
            hsgBomForm.gridControl1.DataSource = m_allHsgBomKeyList;

            var dateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            dateEdit.DisplayFormat.FormatString = "yyyy.MM.dd HH:mm:ss";

            hsgBomForm.gridView1.Columns["Id"].Visible = false;
            hsgBomForm.gridView1.Columns["DesignID"].Visible = false;
            hsgBomForm.gridView1.Columns["ProgramTime"].Visible = false;
            hsgBomForm.gridView1.OptionsView.ColumnAutoWidth = false;
            hsgBomForm.gridView1.BestFitColumns();
            hsgBomForm.SetFolderView(tl_project.DataSource);

            if (hsgBomForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_hsgBomId = hsgBomForm.m_selectBomId;
                this.textEditHsgBom.Text = hsgBomForm.m_selectBomInfo;
                m_hsgDesignId = "";
                foreach (var bomInfo in m_allHsgBomKeyList)
                {
                    if (bomInfo.Id == m_hsgBomId)
                    {
                        var dbValue = HarnessAppSettings.OptionBomDB.Find<global::WiringSystem.Model.Parts.HsgOptionDbValueData>(this.m_hsgBomId);
                        this.HsgBomDbValueData = dbValue;
                        this.HsgBomInfo = bomInfo.Info;
                        this.m_hsgDesignId = bomInfo.DesignID;
                        break;
                    }
                }
                this.m_hsgList = DeserializeBomList<global::WiringSystem.Presentor.OptionBom.HsgOptionBomItem>(this.UnCompress(this.HsgBomDbValueData.HsgListDoc));
            }
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(m_wireDesignId) && !String.IsNullOrEmpty(m_hsgDesignId))
            {
                if (this.m_wireDesignId != this.m_hsgDesignId)
                {
                    var messBox = new MessBox("WireBom과 HsgBom이 매칭되지 않습니다.").ShowDialog();
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
            }

            this.DesignId = this.m_wireDesignId;

            if (!isOk()) this.DialogResult = System.Windows.Forms.DialogResult.None;
        }

        private bool isOk()
        {
            if (m_wireList == null)
            {
                var messBox = new MessBox("WireBom이 선택되지 않았습니다.").ShowDialog();
                return false;
            }
            else if (m_hsgList == null)
            {
                var messBox = new MessBox("HsgBom이 선택되지 않았습니다.").ShowDialog();
                return false;
            }
            
            return true;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenerateOptionDesignForm));
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.simpleButtonFindHsgBom = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonFindWireBom = new DevExpress.XtraEditors.SimpleButton();
            this.textEditHsgBom = new DevExpress.XtraEditors.TextEdit();
            this.textEditWireBom = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.colorPickEditOption = new DevExpress.XtraEditors.ColorPickEdit();
            this.colorPickEditNonOption = new DevExpress.XtraEditors.ColorPickEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.colorPickEditBackGround = new DevExpress.XtraEditors.ColorPickEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHsgBom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWireBom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditNonOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditBackGround.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.simpleButtonFindHsgBom);
            this.groupControl2.Controls.Add(this.simpleButtonFindWireBom);
            this.groupControl2.Controls.Add(this.textEditHsgBom);
            this.groupControl2.Controls.Add(this.textEditWireBom);
            this.groupControl2.Controls.Add(this.labelControl4);
            this.groupControl2.Controls.Add(this.labelControl3);
            this.groupControl2.Location = new System.Drawing.Point(12, 12);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(525, 111);
            this.groupControl2.TabIndex = 2;
            this.groupControl2.Text = "Option BOM 선택";
            // 
            // simpleButtonFindHsgBom
            // 
            this.simpleButtonFindHsgBom.Location = new System.Drawing.Point(437, 68);
            this.simpleButtonFindHsgBom.Name = "simpleButtonFindHsgBom";
            this.simpleButtonFindHsgBom.Size = new System.Drawing.Size(63, 20);
            this.simpleButtonFindHsgBom.TabIndex = 6;
            this.simpleButtonFindHsgBom.Text = "Find";
            this.simpleButtonFindHsgBom.Click += new System.EventHandler(this.simpleButtonFindHsgBom_Click);
            // 
            // simpleButtonFindWireBom
            // 
            this.simpleButtonFindWireBom.Location = new System.Drawing.Point(437, 39);
            this.simpleButtonFindWireBom.Name = "simpleButtonFindWireBom";
            this.simpleButtonFindWireBom.Size = new System.Drawing.Size(63, 20);
            this.simpleButtonFindWireBom.TabIndex = 5;
            this.simpleButtonFindWireBom.Text = "Find";
            this.simpleButtonFindWireBom.Click += new System.EventHandler(this.simpleButtonFindWireBom_Click);
            // 
            // textEditHsgBom
            // 
            this.textEditHsgBom.Enabled = false;
            this.textEditHsgBom.Location = new System.Drawing.Point(86, 68);
            this.textEditHsgBom.Name = "textEditHsgBom";
            this.textEditHsgBom.Size = new System.Drawing.Size(345, 20);
            this.textEditHsgBom.TabIndex = 4;
            // 
            // textEditWireBom
            // 
            this.textEditWireBom.Enabled = false;
            this.textEditWireBom.Location = new System.Drawing.Point(86, 39);
            this.textEditWireBom.Name = "textEditWireBom";
            this.textEditWireBom.Size = new System.Drawing.Size(345, 20);
            this.textEditWireBom.TabIndex = 3;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(28, 71);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(52, 14);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "HSG BOM";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(21, 42);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(59, 14);
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = "WIRE BOM";
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(463, 211);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCancel.TabIndex = 5;
            this.simpleButtonCancel.Text = "CANCEL";
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOk.Location = new System.Drawing.Point(382, 211);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonOk.TabIndex = 4;
            this.simpleButtonOk.Text = "OK";
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(197, 38);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(37, 14);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Option";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(347, 38);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(59, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "NonOption";
            // 
            // colorPickEditOption
            // 
            this.colorPickEditOption.EditValue = System.Drawing.Color.Empty;
            this.colorPickEditOption.Location = new System.Drawing.Point(240, 35);
            this.colorPickEditOption.Name = "colorPickEditOption";
            this.colorPickEditOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPickEditOption.Size = new System.Drawing.Size(88, 20);
            this.colorPickEditOption.TabIndex = 3;
            // 
            // colorPickEditNonOption
            // 
            this.colorPickEditNonOption.EditValue = System.Drawing.Color.Empty;
            this.colorPickEditNonOption.Location = new System.Drawing.Point(412, 35);
            this.colorPickEditNonOption.Name = "colorPickEditNonOption";
            this.colorPickEditNonOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPickEditNonOption.Size = new System.Drawing.Size(88, 20);
            this.colorPickEditNonOption.TabIndex = 4;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.colorPickEditBackGround);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.colorPickEditNonOption);
            this.groupControl1.Controls.Add(this.colorPickEditOption);
            this.groupControl1.Location = new System.Drawing.Point(12, 129);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(525, 70);
            this.groupControl1.TabIndex = 6;
            this.groupControl1.Text = "Color Setting";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(21, 38);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(65, 14);
            this.labelControl5.TabIndex = 2;
            this.labelControl5.Text = "BackGround";
            // 
            // colorPickEditBackGround
            // 
            this.colorPickEditBackGround.EditValue = System.Drawing.Color.Empty;
            this.colorPickEditBackGround.Location = new System.Drawing.Point(92, 35);
            this.colorPickEditBackGround.Name = "colorPickEditBackGround";
            this.colorPickEditBackGround.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPickEditBackGround.Size = new System.Drawing.Size(88, 20);
            this.colorPickEditBackGround.TabIndex = 7;
            // 
            // GenerateOptionDesignForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 246);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonOk);
            this.Controls.Add(this.groupControl2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GenerateOptionDesignForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " 옵션별 도면 보기";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHsgBom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWireBom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditNonOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditBackGround.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        public DevExpress.XtraEditors.TextEdit textEditWireBom;
        public DevExpress.XtraEditors.TextEdit textEditHsgBom;
        public DevExpress.XtraEditors.SimpleButton simpleButtonFindWireBom;
        public DevExpress.XtraEditors.SimpleButton simpleButtonFindHsgBom;
        public DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        public DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        public DevExpress.XtraEditors.ColorPickEdit colorPickEditOption;
        public DevExpress.XtraEditors.ColorPickEdit colorPickEditNonOption;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        public DevExpress.XtraEditors.ColorPickEdit colorPickEditBackGround;
        private DevExpress.XtraEditors.LabelControl labelControl5;

    }
}
