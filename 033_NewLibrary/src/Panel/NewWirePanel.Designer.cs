using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Localization;
using LocalizationPackage;
using MongoDB.Bson;
using MongoDB.Driver;
using NetDataPkg;
using NetDataPkg.NewLibData;
using ProjectSystem;
using DevExpress.Data.Helpers;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NewLibrary.Helper;

namespace NewLibrary.Panel
{
    public class NewWirePanel : DevExpress.XtraEditors.XtraUserControl
    {
        private AboveApp _app;
        private MenuLocalizer _loc;
        private Dictionary<string, Wire> _wireMap = new Dictionary<string, Wire>();
        private Dictionary<string, LinkedList<PartNumber>> _partNumMap = new Dictionary<string, LinkedList<PartNumber>>();
        private HashSet<string> _partNumSet = new HashSet<string>();
        public Dictionary<string, ColorCodeElement> _colorMap = new Dictionary<string, ColorCodeElement>();
        public Dictionary<string, Manufacturer> _mfrMap = new Dictionary<string, Manufacturer>();
        public Dictionary<string, string> _colorAbbMap = new Dictionary<string, string>();
        public LinkedList<string> _selectedColor = new LinkedList<string>();
        private string _dbName = "";
        public Wire _newWire = new Wire();

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
        private DevExpress.XtraDataLayout.DataLayoutControl layout;
        private DevExpress.XtraEditors.LabelControl TitleLabel;
        private DevExpress.XtraEditors.SimpleButton Btn_Cancel;
        public DevExpress.XtraEditors.SimpleButton Btn_Save;
        private DevExpress.XtraEditors.ImageComboBoxEdit StatusEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem34;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem13;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem14;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem15;
        private DevExpress.XtraLayout.LayoutControlItem Label_Material;
        private DevExpress.XtraLayout.LayoutControlItem Label_Status;
        private DevExpress.XtraEditors.TextEdit CostEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_Cost;
        private DevExpress.XtraLayout.LayoutControlItem Label_Manufacturer;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.TextEdit textEdit5;
        private DevExpress.XtraEditors.TextEdit textEdit7;
        private DevExpress.XtraEditors.TextEdit textEdit9;
        private DevExpress.XtraEditors.TextEdit UnitResistanceEdit;
        private DevExpress.XtraEditors.TextEdit AllowableCurrentEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_UnitResistance;
        private DevExpress.XtraLayout.LayoutControlItem Label_AllowableCurrent;
        private DevExpress.XtraEditors.TextEdit textEdit6;
        private DevExpress.XtraEditors.TextEdit textEdit10;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem16;
        private DevExpress.XtraEditors.TextEdit CSAEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_CSA;
        private DevExpress.XtraEditors.TextEdit MaterialEdit;
        private DevExpress.XtraEditors.TextEdit ODEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_ODR;
        private DevExpress.XtraEditors.TextEdit ContactResistanceEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_ContactResistance;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.TextEdit AWGEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_AWG;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem35;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem36;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem37;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem38;
        private DevExpress.XtraEditors.ComboBoxEdit ManufacturerEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_Color;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
        private DevExpress.XtraEditors.TextEdit WeightEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_Weight;
        private DevExpress.XtraEditors.PopupContainerEdit ColorEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private DevExpress.XtraGrid.GridControl gc_color;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_color;
        private DevExpress.XtraLayout.LayoutControlItem Label_Description;
        private DevExpress.XtraEditors.CheckEdit partNumberCheckEdit;
        private DevExpress.XtraEditors.TextEdit PartNumberEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem47;
        private DevExpress.XtraLayout.LayoutControlItem Label_PartNumber;
        private System.Windows.Forms.Label partNumCheckLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem48;
        private DevExpress.XtraEditors.TextEdit InternalNumberEdit;
        private DevExpress.XtraEditors.MemoEdit DescriptionEdit;
        private DevExpress.XtraLayout.LayoutControlItem Label_InternalNumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem49;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem18;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem11;

        private class GridColor
        {  // 컬러를 위한 데이터 클래스
            public string Id { get; set; }
            public string Name { get; set; }
            public string Abbreviation { get; set; }
            public System.Drawing.Color Color { get; set; }
            public bool Check { get; set; }

            public GridColor(string id, string name,string abbreviation, System.Drawing.Color color, bool ck)
            {
                Id = id;
                Name = name;
                Abbreviation = abbreviation;
                Color = color;
                Check = ck;
            }
        }
        private class PartNumber
        {
            public string CSA { get; set; }
            public string Color { get; set; }

            public PartNumber( string CSA, string Color)
            {
                this.CSA = CSA;
                this.Color = Color;
            }
        }
        public NewWirePanel(Dictionary<string, Wire> wireMap, AboveApp app)
        {

            InitializeComponent();

            _app = app;
            _loc = _app.Localizer;

            _dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Circuit_Design.ToString());

            _colorMap = CircuitDesignPresentor.Network.NetObjGetter.FindDocuments<ColorCodeElement>(_dbName, CollectionNames.Color, null);
            foreach (var c in _colorMap.Values)
            {
                if (!_colorAbbMap.ContainsKey(c.Name))
                {
                    _colorAbbMap[c.Name] = c.Abbreviation;
                }
            }
            _mfrMap = CircuitDesignPresentor.Network.NetObjGetter.FindDocuments<Manufacturer>(_dbName, CollectionNames.Manufacturer, null);

            InitPanelSetting();
            color_gv_init();

            _wireMap = wireMap;
            foreach (Wire _ in _wireMap.Values)
            {
                if (!_partNumMap.ContainsKey(_.Material))
                {
                    _partNumMap.Add(_.Material, new LinkedList<PartNumber>());
                }
                _partNumMap[_.Material].AddLast(new PartNumber(_.CrossSectionArea.ToString(), _.Color.Abbreviation));
                _partNumSet.Add(_.PartNumber);
            }
            // 언어셋
            SetFieldName();
        }
        private void SetFieldName()
        {
            Label_PartNumber.Text = _loc.GetCaption(MenuStrings.Wire_PartNumber) + " *";
            Label_InternalNumber.Text = _loc.GetCaption(MenuStrings.Wire_InternalNumber);
            Label_Material.Text = _loc.GetCaption(MenuStrings.Wire_Material) + " *";
            Label_Color.Text = _loc.GetCaption(MenuStrings.Wire_Color) + " *";
            Label_CSA.Text =  _loc.GetCaption(MenuStrings.Wire_CSA) + " *";
            Label_AWG.Text =  _loc.GetCaption(MenuStrings.Wire_AWG);
            Label_ODR.Text =  _loc.GetCaption(MenuStrings.Wire_OD);
            Label_Manufacturer.Text = _loc.GetCaption(MenuStrings.Wire_Manufacturer);
            Label_Description.Text = _loc.GetCaption(MenuStrings.NonEntityPart_Description);
            Label_AllowableCurrent.Text = _loc.GetCaption(MenuStrings.Wire_AllowableCurrent);
            Label_ContactResistance.Text = _loc.GetCaption(MenuStrings.Wire_ContactResistance);
            Label_UnitResistance.Text = _loc.GetCaption(MenuStrings.Wire_UnitResistance);
            Label_Weight.Text = _loc.GetCaption(MenuStrings.Wire_Weight);
            Label_Cost.Text = _loc.GetCaption(MenuStrings.Wire_Cost);
            Label_Status.Text = _loc.GetCaption(MenuStrings.Wire_Status);
            Btn_Cancel.Text = _loc.GetCaption(MenuStrings.UI_Cancel);
            Btn_Save.Text = _loc.GetCaption(MenuStrings.UI_Save);
            partNumberCheckEdit.Text = _loc.GetCaption(MenuStrings.Wire_PartNumber);
        }
        private void InitPanelSetting()
        {
            // PanelSeub
            Btn_Save.Enabled = false;
            TitleLabel.Font = new Font(TitleLabel.Font.FontFamily, 70);
            popupContainerControl1.Size = new Size(431, 258);

            foreach (Manufacturer _ in _mfrMap.Values)
            {
                ManufacturerEdit.Properties.Items.Add(_.Name);
            }
            ManufacturerEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        }
        #region 컬러 부분
        private void color_gv_init()
        {
            BindingList<GridColor> _colorData = new BindingList<GridColor>();

            string _colorDbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Circuit_Design.ToString());
            Dictionary<string, ColorCodeElement> Colors = CircuitDesignPresentor.Network.NetObjGetter.FindDocuments<ColorCodeElement>(_colorDbName, CollectionNames.Color, null);

            foreach (var _ in Colors.Values)
            {
                if (string.IsNullOrEmpty(_.Name))
                {
                    continue;
                }
                _colorData.Add(new GridColor(_.Id, _.Name, _.Abbreviation, System.Drawing.Color.FromArgb(_.Argb), false));
            }

            gc_color.DataSource = _colorData;

            RepositoryItemColorEdit _colorEdit = new RepositoryItemColorEdit();
            _colorEdit.ReadOnly = true;
            gv_color.Columns["Name"].OptionsColumn.AllowEdit = false;
            gv_color.Columns["Abbreviation"].OptionsColumn.AllowEdit = false;
            gv_color.Columns["Color"].ColumnEdit = _colorEdit;
            gv_color.Columns["Id"].Visible = false;
            

            RepositoryItemCheckEdit _ckEdit = new RepositoryItemCheckEdit();
            _ckEdit.CheckedChanged += colorCheckEdit_CheckedChanged;
            gv_color.Columns["Check"].ColumnEdit = _ckEdit;

            gv_color.BestFitColumns();

            ColorEdit.Properties.PopupControl = popupContainerControl1;
        }
        #endregion
        #region 버틑 부분
        //cancel 버튼 처리 부분
        private void cancelSimpleButton_Click(object sender, EventArgs e)
        {
            Dispose();
        }
        //save 버튼 처리 부분
        private void saveSimpleButton_Click(object sender, EventArgs e)
        {
            Wire _ = new Wire
            {
                Id = ObjectId.GenerateNewId().ToString().Trim(),
                PartNumber = PartNumberEdit.Text.Trim(),

                Status = StatusEdit.Text.Trim(),
                Manufacturer = ManufacturerEdit.Text.Trim(),
                Cost = CostEdit.Text.ToString().Trim(),
                Weight = TextConvert.ToDoubleOrZero(WeightEdit?.Text.Trim()),
                CrossSectionArea = Convert.ToDouble(CSAEdit?.Text.Trim()),
                AmericanWireGage = AWGEdit.Text.Trim(),
                OutsideDiameter = TextConvert.ToDoubleOrZero(ODEdit?.Text.Trim()),
                UnitResistance = UnitResistanceEdit.Text.Trim(),
                AllowableCurrent = TextConvert.ToDoubleOrZero(AllowableCurrentEdit?.Text.Trim()),
                ContactResistance = ContactResistanceEdit.Text.Trim(),
                Description = DescriptionEdit.Text.Trim(),
                InternalNumber = InternalNumberEdit.Text.Trim(),
            };
            ColorCodeElement _clr = new ColorCodeElement();
            foreach (ColorCodeElement clr in _colorMap.Values)
            {
                if (clr.Abbreviation != ColorEdit.Text)
                {
                    continue;
                }
                _clr = _colorMap[clr.Id];
            }

            // Color에서 새로운 색상을 등록 하는 경우
            if (string.IsNullOrEmpty(_clr.Name))
                _clr.Name = ColorEdit.Text;
            if (string.IsNullOrEmpty(_clr.Abbreviation))
                _clr.Abbreviation = ColorEdit.Text;
            _.Color = _clr;
            _.Material = MaterialEdit.Text.Trim();
            _newWire = _;
        }
        //PartNumber editValue check 부분
        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            if (partNumberCheckEdit.Checked)
                PartNumberEdit.Enabled = true;
            else
                PartNumberEdit.Enabled = false;
        }
        void colorCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            gv_color.PostEditor();
            int i = gv_color.FocusedRowHandle;
            GridColor _ = gv_color.GetRow(i) as GridColor;

            if (_ != null)
            {
                if (_.Check)
                {
                    if (_selectedColor.Count >= 2)
                    {
                        XtraMessageBox.Show("Maximum selectable colors exceeded.");
                        _.Check = false;
                        return;
                    }
                    _selectedColor.AddLast(_.Abbreviation);
                }
                else
                {
                    _selectedColor.Remove(_.Abbreviation);
                }
            }

            ColorEdit.EditValue = string.Join("", _selectedColor);
            EditValueCheck();
        }
        void EditValueChanged(object sender, EventArgs e)
        {
            EditValueCheck();
        }
        private void EditValueCheck()
        {
            if (!partNumberCheckEdit.Checked)
            {
                PartNumberEdit.Text = MaterialEdit.Text + "_" + TrimTrailingZeroes(CSAEdit.Text) + "_" + ColorEdit.Text;
            }
            if (_partNumSet.Contains(PartNumberEdit.Text))
            {
                Btn_Save.Enabled = false;
                partNumCheckLabel.Text = _loc.GetCaption(MenuStrings.UI_AlreadyExists) + " : "
                    + _loc.GetCaption(MenuStrings.Wire_PartNumber);
                return;
            }
            partNumCheckLabel.Text = "";
            if (_partNumMap.ContainsKey(MaterialEdit.Text))
            {
                for (LinkedListNode<PartNumber> iter = _partNumMap[MaterialEdit.Text].First; iter != null; iter = iter.Next)
                {
                    if (TrimTrailingZeroes(CSAEdit.Text) != TrimTrailingZeroes(iter.Value.CSA))
                    {
                        continue;
                    }
                    if (ColorEdit.Text == iter.Value.Color)
                    {
                        Btn_Save.Enabled = false;
                        partNumCheckLabel.Text = _loc.GetCaption(MenuStrings.UI_AlreadyExists) + " : "
                            + _loc.GetCaption(MenuStrings.Wire_Material) + " " 
                            + _loc.GetCaption(MenuStrings.Wire_Color)
                            + " " + _loc.GetCaption(MenuStrings.Wire_CSA);
                        return;
                    }
                }
            }
            Btn_Save.Enabled = !string.IsNullOrEmpty(MaterialEdit.Text) &&
                               !string.IsNullOrEmpty(ColorEdit.Text) &&
                               !string.IsNullOrEmpty(CSAEdit.Text) && 
                               !(Convert.ToDouble(CSAEdit.Text) == 0);
        }

        private string TrimTrailingZeroes(string input)
        {
            if (decimal.TryParse(input, out var number))
            {
                // 자동으로 후행 0과 소수점을 제거
                return number.ToString("G29");
            }
            return input;
        }

        private List<string> ParseColorCode(string colorCode)
        {
            List<string> abb = new List<string>();
            string currentAbb = "";

            for (int i = 0; i < colorCode.Length; i++)
            {
                if (char.IsUpper(colorCode[i]))
                {
                    if (currentAbb != "") abb.Add(currentAbb);
                    currentAbb = colorCode[i].ToString();
                }
                else
                {
                    currentAbb += colorCode[i].ToString();
                }
            }
            abb.Add(currentAbb);
            abb.Sort();
            return abb;
        }

        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewWirePanel));
            layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            layout = new DevExpress.XtraDataLayout.DataLayoutControl();
            TitleLabel = new DevExpress.XtraEditors.LabelControl();
            popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            gc_color = new DevExpress.XtraGrid.GridControl();
            gv_color = new DevExpress.XtraGrid.Views.Grid.GridView();
            InternalNumberEdit = new DevExpress.XtraEditors.TextEdit();
            partNumCheckLabel = new System.Windows.Forms.Label();
            partNumberCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            PartNumberEdit = new DevExpress.XtraEditors.TextEdit();
            Btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            Btn_Save = new DevExpress.XtraEditors.SimpleButton();
            StatusEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            CostEdit = new DevExpress.XtraEditors.TextEdit();
            UnitResistanceEdit = new DevExpress.XtraEditors.TextEdit();
            AllowableCurrentEdit = new DevExpress.XtraEditors.TextEdit();
            CSAEdit = new DevExpress.XtraEditors.TextEdit();
            MaterialEdit = new DevExpress.XtraEditors.TextEdit();
            ODEdit = new DevExpress.XtraEditors.TextEdit();
            ContactResistanceEdit = new DevExpress.XtraEditors.TextEdit();
            AWGEdit = new DevExpress.XtraEditors.TextEdit();
            ManufacturerEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            WeightEdit = new DevExpress.XtraEditors.TextEdit();
            ColorEdit = new DevExpress.XtraEditors.PopupContainerEdit();
            DescriptionEdit = new DevExpress.XtraEditors.MemoEdit();
            layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem33 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem34 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem13 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem15 = new DevExpress.XtraLayout.EmptySpaceItem();
            Label_Material = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem14 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem17 = new DevExpress.XtraLayout.EmptySpaceItem();
            Label_Color = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem47 = new DevExpress.XtraLayout.LayoutControlItem();
            Label_PartNumber = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem48 = new DevExpress.XtraLayout.LayoutControlItem();
            Label_InternalNumber = new DevExpress.XtraLayout.LayoutControlItem();
            Label_Description = new DevExpress.XtraLayout.LayoutControlItem();
            Label_Cost = new DevExpress.XtraLayout.LayoutControlItem();
            Label_Weight = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            Label_Status = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
            Label_ContactResistance = new DevExpress.XtraLayout.LayoutControlItem();
            Label_UnitResistance = new DevExpress.XtraLayout.LayoutControlItem();
            Label_AllowableCurrent = new DevExpress.XtraLayout.LayoutControlItem();
            Label_ODR = new DevExpress.XtraLayout.LayoutControlItem();
            Label_AWG = new DevExpress.XtraLayout.LayoutControlItem();
            Label_CSA = new DevExpress.XtraLayout.LayoutControlItem();
            Label_Manufacturer = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            textEdit5 = new DevExpress.XtraEditors.TextEdit();
            textEdit7 = new DevExpress.XtraEditors.TextEdit();
            textEdit9 = new DevExpress.XtraEditors.TextEdit();
            textEdit6 = new DevExpress.XtraEditors.TextEdit();
            textEdit10 = new DevExpress.XtraEditors.TextEdit();
            emptySpaceItem16 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem35 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem36 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem37 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem38 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            layoutControlItem49 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem18 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layout)).BeginInit();
            layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(popupContainerControl1)).BeginInit();
            popupContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gc_color)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gv_color)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(InternalNumberEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(partNumberCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PartNumberEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(StatusEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(CostEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(UnitResistanceEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(AllowableCurrentEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(CSAEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(MaterialEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ODEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ContactResistanceEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(AWGEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ManufacturerEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(WeightEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(DescriptionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Label_Material)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Label_Color)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem47)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Label_PartNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem48)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Label_InternalNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Label_Description)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Label_Cost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Label_Weight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Label_Status)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Label_ContactResistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Label_UnitResistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Label_AllowableCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Label_ODR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Label_AWG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Label_CSA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Label_Manufacturer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEdit10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem49)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem18)).BeginInit();
            SuspendLayout();
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControlGroup2.AppearanceItemCaption.FontSizeDelta")));
            layoutControlGroup2.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(140, 140, 140);
            layoutControlGroup2.AppearanceItemCaption.Options.UseFont = true;
            layoutControlGroup2.AppearanceItemCaption.Options.UseForeColor = true;
            resources.ApplyResources(layoutControlGroup2, "layoutControlGroup2");
            layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup2.GroupBordersVisible = false;
            layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup2.Name = "Root";
            layoutControlGroup2.OptionsItemText.TextToControlDistance = 24;
            layoutControlGroup2.Size = new System.Drawing.Size(1002, 531);
            layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            resources.ApplyResources(layoutControlItem5, "layoutControlItem5");
            layoutControlItem5.Location = new System.Drawing.Point(0, 55);
            layoutControlItem5.Name = "layoutControlItem1";
            layoutControlItem5.Size = new System.Drawing.Size(335, 46);
            layoutControlItem5.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem6
            // 
            resources.ApplyResources(layoutControlItem6, "layoutControlItem6");
            layoutControlItem6.Location = new System.Drawing.Point(0, 101);
            layoutControlItem6.Name = "layoutControlItem2";
            layoutControlItem6.Size = new System.Drawing.Size(335, 46);
            layoutControlItem6.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem7
            // 
            resources.ApplyResources(layoutControlItem7, "layoutControlItem7");
            layoutControlItem7.Location = new System.Drawing.Point(0, 147);
            layoutControlItem7.Name = "layoutControlItem4";
            layoutControlItem7.Size = new System.Drawing.Size(335, 46);
            layoutControlItem7.TextSize = new System.Drawing.Size(81, 17);
            // 
            // emptySpaceItem6
            // 
            emptySpaceItem6.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem6, "emptySpaceItem6");
            emptySpaceItem6.Location = new System.Drawing.Point(0, 193);
            emptySpaceItem6.MaxSize = new System.Drawing.Size(0, 24);
            emptySpaceItem6.MinSize = new System.Drawing.Size(104, 24);
            emptySpaceItem6.Name = "emptySpaceItem2";
            emptySpaceItem6.Size = new System.Drawing.Size(335, 24);
            emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem8
            // 
            resources.ApplyResources(layoutControlItem8, "layoutControlItem8");
            layoutControlItem8.Location = new System.Drawing.Point(0, 217);
            layoutControlItem8.Name = "layoutControlItem5";
            layoutControlItem8.Size = new System.Drawing.Size(335, 46);
            layoutControlItem8.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem9
            // 
            resources.ApplyResources(layoutControlItem9, "layoutControlItem9");
            layoutControlItem9.Location = new System.Drawing.Point(0, 263);
            layoutControlItem9.Name = "layoutControlItem6";
            layoutControlItem9.Size = new System.Drawing.Size(335, 46);
            layoutControlItem9.TextSize = new System.Drawing.Size(81, 17);
            // 
            // emptySpaceItem7
            // 
            emptySpaceItem7.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem7, "emptySpaceItem7");
            emptySpaceItem7.Location = new System.Drawing.Point(0, 309);
            emptySpaceItem7.MaxSize = new System.Drawing.Size(0, 24);
            emptySpaceItem7.MinSize = new System.Drawing.Size(104, 24);
            emptySpaceItem7.Name = "emptySpaceItem1";
            emptySpaceItem7.Size = new System.Drawing.Size(335, 24);
            emptySpaceItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem10
            // 
            resources.ApplyResources(layoutControlItem10, "layoutControlItem10");
            layoutControlItem10.Location = new System.Drawing.Point(0, 333);
            layoutControlItem10.Name = "layoutControlItem7";
            layoutControlItem10.Size = new System.Drawing.Size(335, 46);
            layoutControlItem10.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem11
            // 
            resources.ApplyResources(layoutControlItem11, "layoutControlItem11");
            layoutControlItem11.Location = new System.Drawing.Point(0, 379);
            layoutControlItem11.Name = "layoutControlItem8";
            layoutControlItem11.Size = new System.Drawing.Size(335, 46);
            layoutControlItem11.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem12
            // 
            resources.ApplyResources(layoutControlItem12, "layoutControlItem12");
            layoutControlItem12.Location = new System.Drawing.Point(0, 55);
            layoutControlItem12.Name = "layoutControlItem1";
            layoutControlItem12.Size = new System.Drawing.Size(335, 46);
            layoutControlItem12.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem13
            // 
            resources.ApplyResources(layoutControlItem13, "layoutControlItem13");
            layoutControlItem13.Location = new System.Drawing.Point(0, 101);
            layoutControlItem13.Name = "layoutControlItem2";
            layoutControlItem13.Size = new System.Drawing.Size(335, 46);
            layoutControlItem13.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem14
            // 
            resources.ApplyResources(layoutControlItem14, "layoutControlItem14");
            layoutControlItem14.Location = new System.Drawing.Point(0, 147);
            layoutControlItem14.Name = "layoutControlItem4";
            layoutControlItem14.Size = new System.Drawing.Size(335, 46);
            layoutControlItem14.TextSize = new System.Drawing.Size(81, 17);
            // 
            // emptySpaceItem5
            // 
            emptySpaceItem5.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem5, "emptySpaceItem5");
            emptySpaceItem5.Location = new System.Drawing.Point(0, 193);
            emptySpaceItem5.MaxSize = new System.Drawing.Size(0, 24);
            emptySpaceItem5.MinSize = new System.Drawing.Size(104, 24);
            emptySpaceItem5.Name = "emptySpaceItem2";
            emptySpaceItem5.Size = new System.Drawing.Size(335, 24);
            emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem15
            // 
            resources.ApplyResources(layoutControlItem15, "layoutControlItem15");
            layoutControlItem15.Location = new System.Drawing.Point(0, 217);
            layoutControlItem15.Name = "layoutControlItem5";
            layoutControlItem15.Size = new System.Drawing.Size(335, 46);
            layoutControlItem15.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem16
            // 
            resources.ApplyResources(layoutControlItem16, "layoutControlItem16");
            layoutControlItem16.Location = new System.Drawing.Point(0, 263);
            layoutControlItem16.Name = "layoutControlItem6";
            layoutControlItem16.Size = new System.Drawing.Size(335, 46);
            layoutControlItem16.TextSize = new System.Drawing.Size(81, 17);
            // 
            // emptySpaceItem8
            // 
            emptySpaceItem8.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem8, "emptySpaceItem8");
            emptySpaceItem8.Location = new System.Drawing.Point(0, 309);
            emptySpaceItem8.MaxSize = new System.Drawing.Size(0, 24);
            emptySpaceItem8.MinSize = new System.Drawing.Size(104, 24);
            emptySpaceItem8.Name = "emptySpaceItem1";
            emptySpaceItem8.Size = new System.Drawing.Size(335, 24);
            emptySpaceItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem17
            // 
            resources.ApplyResources(layoutControlItem17, "layoutControlItem17");
            layoutControlItem17.Location = new System.Drawing.Point(0, 333);
            layoutControlItem17.Name = "layoutControlItem7";
            layoutControlItem17.Size = new System.Drawing.Size(335, 46);
            layoutControlItem17.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem18
            // 
            resources.ApplyResources(layoutControlItem18, "layoutControlItem18");
            layoutControlItem18.Location = new System.Drawing.Point(0, 379);
            layoutControlItem18.Name = "layoutControlItem8";
            layoutControlItem18.Size = new System.Drawing.Size(335, 46);
            layoutControlItem18.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem19
            // 
            resources.ApplyResources(layoutControlItem19, "layoutControlItem19");
            layoutControlItem19.Location = new System.Drawing.Point(0, 55);
            layoutControlItem19.Name = "layoutControlItem1";
            layoutControlItem19.Size = new System.Drawing.Size(335, 46);
            layoutControlItem19.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem20
            // 
            resources.ApplyResources(layoutControlItem20, "layoutControlItem20");
            layoutControlItem20.Location = new System.Drawing.Point(0, 101);
            layoutControlItem20.Name = "layoutControlItem2";
            layoutControlItem20.Size = new System.Drawing.Size(335, 46);
            layoutControlItem20.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem21
            // 
            resources.ApplyResources(layoutControlItem21, "layoutControlItem21");
            layoutControlItem21.Location = new System.Drawing.Point(0, 147);
            layoutControlItem21.Name = "layoutControlItem4";
            layoutControlItem21.Size = new System.Drawing.Size(335, 46);
            layoutControlItem21.TextSize = new System.Drawing.Size(81, 17);
            // 
            // emptySpaceItem9
            // 
            emptySpaceItem9.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem9, "emptySpaceItem9");
            emptySpaceItem9.Location = new System.Drawing.Point(0, 193);
            emptySpaceItem9.MaxSize = new System.Drawing.Size(0, 24);
            emptySpaceItem9.MinSize = new System.Drawing.Size(104, 24);
            emptySpaceItem9.Name = "emptySpaceItem2";
            emptySpaceItem9.Size = new System.Drawing.Size(335, 24);
            emptySpaceItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem22
            // 
            resources.ApplyResources(layoutControlItem22, "layoutControlItem22");
            layoutControlItem22.Location = new System.Drawing.Point(0, 217);
            layoutControlItem22.Name = "layoutControlItem5";
            layoutControlItem22.Size = new System.Drawing.Size(335, 46);
            layoutControlItem22.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem23
            // 
            resources.ApplyResources(layoutControlItem23, "layoutControlItem23");
            layoutControlItem23.Location = new System.Drawing.Point(0, 263);
            layoutControlItem23.Name = "layoutControlItem6";
            layoutControlItem23.Size = new System.Drawing.Size(335, 46);
            layoutControlItem23.TextSize = new System.Drawing.Size(81, 17);
            // 
            // emptySpaceItem10
            // 
            emptySpaceItem10.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem10, "emptySpaceItem10");
            emptySpaceItem10.Location = new System.Drawing.Point(0, 309);
            emptySpaceItem10.MaxSize = new System.Drawing.Size(0, 24);
            emptySpaceItem10.MinSize = new System.Drawing.Size(104, 24);
            emptySpaceItem10.Name = "emptySpaceItem1";
            emptySpaceItem10.Size = new System.Drawing.Size(335, 24);
            emptySpaceItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem24
            // 
            resources.ApplyResources(layoutControlItem24, "layoutControlItem24");
            layoutControlItem24.Location = new System.Drawing.Point(0, 333);
            layoutControlItem24.Name = "layoutControlItem7";
            layoutControlItem24.Size = new System.Drawing.Size(335, 46);
            layoutControlItem24.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layoutControlItem25
            // 
            resources.ApplyResources(layoutControlItem25, "layoutControlItem25");
            layoutControlItem25.Location = new System.Drawing.Point(0, 379);
            layoutControlItem25.Name = "layoutControlItem8";
            layoutControlItem25.Size = new System.Drawing.Size(335, 46);
            layoutControlItem25.TextSize = new System.Drawing.Size(81, 17);
            // 
            // layout
            // 
            layout.AllowCustomization = false;
            resources.ApplyResources(layout, "layout");
            layout.Controls.Add(TitleLabel);
            layout.Controls.Add(popupContainerControl1);
            layout.Controls.Add(InternalNumberEdit);
            layout.Controls.Add(partNumCheckLabel);
            layout.Controls.Add(partNumberCheckEdit);
            layout.Controls.Add(PartNumberEdit);
            layout.Controls.Add(Btn_Cancel);
            layout.Controls.Add(Btn_Save);
            layout.Controls.Add(StatusEdit);
            layout.Controls.Add(CostEdit);
            layout.Controls.Add(UnitResistanceEdit);
            layout.Controls.Add(AllowableCurrentEdit);
            layout.Controls.Add(CSAEdit);
            layout.Controls.Add(MaterialEdit);
            layout.Controls.Add(ODEdit);
            layout.Controls.Add(ContactResistanceEdit);
            layout.Controls.Add(AWGEdit);
            layout.Controls.Add(ManufacturerEdit);
            layout.Controls.Add(WeightEdit);
            layout.Controls.Add(ColorEdit);
            layout.Controls.Add(DescriptionEdit);
            layout.Name = "layout";
            layout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1028, 259, 781, 781);
            layout.OptionsFocus.EnableAutoTabOrder = false;
            layout.Root = layoutControlGroup3;
            // 
            // TitleLabel
            // 
            TitleLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("TitleLabel.Appearance.Font")));
            TitleLabel.Appearance.FontSizeDelta = ((int)(resources.GetObject("TitleLabel.Appearance.FontSizeDelta")));
            TitleLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(TitleLabel, "TitleLabel");
            TitleLabel.Name = "TitleLabel";
            TitleLabel.StyleController = layout;
            // 
            // popupContainerControl1
            // 
            popupContainerControl1.Controls.Add(gc_color);
            resources.ApplyResources(popupContainerControl1, "popupContainerControl1");
            popupContainerControl1.Name = "popupContainerControl1";
            // 
            // gc_color
            // 
            resources.ApplyResources(gc_color, "gc_color");
            gc_color.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gc_color.EmbeddedNavigator.Margin")));
            gc_color.MainView = gv_color;
            gc_color.Name = "gc_color";
            gc_color.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gv_color});
            // 
            // gv_color
            // 
            gv_color.GridControl = gc_color;
            gv_color.Name = "gv_color";
            gv_color.OptionsView.ShowGroupPanel = false;
            // 
            // InternalNumberEdit
            // 
            resources.ApplyResources(InternalNumberEdit, "InternalNumberEdit");
            InternalNumberEdit.Name = "InternalNumberEdit";
            InternalNumberEdit.StyleController = layout;
            // 
            // partNumCheckLabel
            // 
            resources.ApplyResources(partNumCheckLabel, "partNumCheckLabel");
            partNumCheckLabel.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            partNumCheckLabel.Name = "partNumCheckLabel";
            // 
            // partNumberCheckEdit
            // 
            resources.ApplyResources(partNumberCheckEdit, "partNumberCheckEdit");
            partNumberCheckEdit.Name = "partNumberCheckEdit";
            partNumberCheckEdit.Properties.Caption = resources.GetString("partNumberCheckEdit.Properties.Caption");
            partNumberCheckEdit.StyleController = layout;
            partNumberCheckEdit.CheckedChanged += new System.EventHandler(checkEdit1_CheckedChanged);
            // 
            // PartNumberEdit
            // 
            resources.ApplyResources(PartNumberEdit, "PartNumberEdit");
            PartNumberEdit.Name = "PartNumberEdit";
            PartNumberEdit.StyleController = layout;
            PartNumberEdit.EditValueChanged += new System.EventHandler(EditValueChanged);
            // 
            // Btn_Cancel
            // 
            Btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(Btn_Cancel, "Btn_Cancel");
            Btn_Cancel.Name = "Btn_Cancel";
            Btn_Cancel.StyleController = layout;
            Btn_Cancel.Click += new System.EventHandler(cancelSimpleButton_Click);
            // 
            // Btn_Save
            // 
            Btn_Save.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(Btn_Save, "Btn_Save");
            Btn_Save.Name = "Btn_Save";
            Btn_Save.StyleController = layout;
            Btn_Save.Click += new System.EventHandler(saveSimpleButton_Click);
            // 
            // StatusEdit
            // 
            resources.ApplyResources(StatusEdit, "StatusEdit");
            StatusEdit.Name = "StatusEdit";
            StatusEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("StatusEdit.Properties.Buttons"))))});
            StatusEdit.Properties.DropDownRows = 2;
            StatusEdit.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("StatusEdit.Properties.Items"), resources.GetObject("StatusEdit.Properties.Items1"), ((int)(resources.GetObject("StatusEdit.Properties.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("StatusEdit.Properties.Items3"), resources.GetObject("StatusEdit.Properties.Items4"), ((int)(resources.GetObject("StatusEdit.Properties.Items5"))))});
            StatusEdit.Properties.PopupSizeable = true;
            StatusEdit.StyleController = layout;
            // 
            // CostEdit
            // 
            resources.ApplyResources(CostEdit, "CostEdit");
            CostEdit.Name = "CostEdit";
            CostEdit.Properties.Mask.EditMask = resources.GetString("CostEdit.Properties.Mask.EditMask");
            CostEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("CostEdit.Properties.Mask.MaskType")));
            CostEdit.StyleController = layout;
            // 
            // UnitResistanceEdit
            // 
            resources.ApplyResources(UnitResistanceEdit, "UnitResistanceEdit");
            UnitResistanceEdit.Name = "UnitResistanceEdit";
            UnitResistanceEdit.Properties.Mask.EditMask = resources.GetString("UnitResistanceEdit.Properties.Mask.EditMask");
            UnitResistanceEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("UnitResistanceEdit.Properties.Mask.MaskType")));
            UnitResistanceEdit.StyleController = layout;
            // 
            // AllowableCurrentEdit
            // 
            resources.ApplyResources(AllowableCurrentEdit, "AllowableCurrentEdit");
            AllowableCurrentEdit.Name = "AllowableCurrentEdit";
            AllowableCurrentEdit.Properties.Mask.EditMask = resources.GetString("AllowableCurrentEdit.Properties.Mask.EditMask");
            AllowableCurrentEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("AllowableCurrentEdit.Properties.Mask.MaskType")));
            AllowableCurrentEdit.StyleController = layout;
            // 
            // CSAEdit
            // 
            resources.ApplyResources(CSAEdit, "CSAEdit");
            CSAEdit.Name = "CSAEdit";
            CSAEdit.Properties.Mask.EditMask = resources.GetString("CSAEdit.Properties.Mask.EditMask");
            CSAEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("CSAEdit.Properties.Mask.MaskType")));
            CSAEdit.StyleController = layout;
            CSAEdit.EditValueChanged += new System.EventHandler(EditValueChanged);
            // 
            // MaterialEdit
            // 
            resources.ApplyResources(MaterialEdit, "MaterialEdit");
            MaterialEdit.Name = "MaterialEdit";
            MaterialEdit.StyleController = layout;
            MaterialEdit.EditValueChanged += new System.EventHandler(EditValueChanged);
            // 
            // ODEdit
            // 
            resources.ApplyResources(ODEdit, "ODEdit");
            ODEdit.Name = "ODEdit";
            ODEdit.Properties.Mask.EditMask = resources.GetString("ODEdit.Properties.Mask.EditMask");
            ODEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("ODEdit.Properties.Mask.MaskType")));
            ODEdit.StyleController = layout;
            // 
            // ContactResistanceEdit
            // 
            resources.ApplyResources(ContactResistanceEdit, "ContactResistanceEdit");
            ContactResistanceEdit.Name = "ContactResistanceEdit";
            ContactResistanceEdit.Properties.Mask.EditMask = resources.GetString("ContactResistanceEdit.Properties.Mask.EditMask");
            ContactResistanceEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("ContactResistanceEdit.Properties.Mask.MaskType")));
            ContactResistanceEdit.StyleController = layout;
            // 
            // AWGEdit
            // 
            resources.ApplyResources(AWGEdit, "AWGEdit");
            AWGEdit.Name = "AWGEdit";
            AWGEdit.Properties.Mask.EditMask = resources.GetString("AWGEdit.Properties.Mask.EditMask");
            AWGEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("AWGEdit.Properties.Mask.MaskType")));
            AWGEdit.StyleController = layout;
            AWGEdit.EditValueChanged += new System.EventHandler(EditValueChanged);
            // 
            // ManufacturerEdit
            // 
            resources.ApplyResources(ManufacturerEdit, "ManufacturerEdit");
            ManufacturerEdit.Name = "ManufacturerEdit";
            ManufacturerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ManufacturerEdit.Properties.Buttons"))))});
            ManufacturerEdit.StyleController = layout;
            // 
            // WeightEdit
            // 
            resources.ApplyResources(WeightEdit, "WeightEdit");
            WeightEdit.Name = "WeightEdit";
            WeightEdit.Properties.Mask.EditMask = resources.GetString("WeightEdit.Properties.Mask.EditMask");
            WeightEdit.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("WeightEdit.Properties.Mask.MaskType")));
            WeightEdit.StyleController = layout;
            // 
            // ColorEdit
            // 
            resources.ApplyResources(ColorEdit, "ColorEdit");
            ColorEdit.Name = "ColorEdit";
            ColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ColorEdit.Properties.Buttons"))))});
            ColorEdit.StyleController = layout;
            ColorEdit.EditValueChanged += new System.EventHandler(EditValueChanged);
            // 
            // DescriptionEdit
            // 
            resources.ApplyResources(DescriptionEdit, "DescriptionEdit");
            DescriptionEdit.Name = "DescriptionEdit";
            DescriptionEdit.StyleController = layout;
            // 
            // layoutControlGroup3
            // 
            layoutControlGroup3.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControlGroup3.AppearanceItemCaption.FontSizeDelta")));
            layoutControlGroup3.AppearanceItemCaption.ForeColor = System.Drawing.Color.FromArgb(140, 140, 140);
            layoutControlGroup3.AppearanceItemCaption.Options.UseFont = true;
            layoutControlGroup3.AppearanceItemCaption.Options.UseForeColor = true;
            resources.ApplyResources(layoutControlGroup3, "layoutControlGroup3");
            layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup3.GroupBordersVisible = false;
            layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            emptySpaceItem3,
            layoutControlItem32,
            layoutControlItem33,
            layoutControlItem34,
            emptySpaceItem1,
            emptySpaceItem13,
            emptySpaceItem15,
            Label_Material,
            emptySpaceItem14,
            emptySpaceItem17,
            Label_Color,
            layoutControlItem47,
            Label_PartNumber,
            layoutControlItem48,
            Label_InternalNumber,
            Label_Description,
            Label_Cost,
            Label_Weight,
            emptySpaceItem4,
            Label_Status,
            emptySpaceItem2,
            emptySpaceItem11,
            Label_ContactResistance,
            Label_UnitResistance,
            Label_AllowableCurrent,
            Label_ODR,
            Label_AWG,
            Label_CSA,
            Label_Manufacturer});
            layoutControlGroup3.Name = "Root";
            layoutControlGroup3.OptionsItemText.TextToControlDistance = 24;
            layoutControlGroup3.Size = new System.Drawing.Size(770, 564);
            layoutControlGroup3.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem3, "emptySpaceItem3");
            emptySpaceItem3.Location = new System.Drawing.Point(0, 505);
            emptySpaceItem3.MaxSize = new System.Drawing.Size(0, 39);
            emptySpaceItem3.MinSize = new System.Drawing.Size(104, 39);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new System.Drawing.Size(528, 39);
            emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem32
            // 
            layoutControlItem32.Control = Btn_Save;
            resources.ApplyResources(layoutControlItem32, "layoutControlItem32");
            layoutControlItem32.Location = new System.Drawing.Point(528, 505);
            layoutControlItem32.MaxSize = new System.Drawing.Size(105, 39);
            layoutControlItem32.MinSize = new System.Drawing.Size(105, 39);
            layoutControlItem32.Name = "layoutControlItem15";
            layoutControlItem32.Size = new System.Drawing.Size(105, 39);
            layoutControlItem32.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem32.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem32.TextVisible = false;
            // 
            // layoutControlItem33
            // 
            layoutControlItem33.Control = Btn_Cancel;
            resources.ApplyResources(layoutControlItem33, "layoutControlItem33");
            layoutControlItem33.Location = new System.Drawing.Point(645, 505);
            layoutControlItem33.MaxSize = new System.Drawing.Size(105, 39);
            layoutControlItem33.MinSize = new System.Drawing.Size(105, 39);
            layoutControlItem33.Name = "layoutControlItem16";
            layoutControlItem33.Size = new System.Drawing.Size(105, 39);
            layoutControlItem33.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem33.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem33.TextVisible = false;
            // 
            // layoutControlItem34
            // 
            layoutControlItem34.Control = TitleLabel;
            resources.ApplyResources(layoutControlItem34, "layoutControlItem34");
            layoutControlItem34.Location = new System.Drawing.Point(0, 0);
            layoutControlItem34.Name = "layoutControlItem17";
            layoutControlItem34.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 10, 10);
            layoutControlItem34.Size = new System.Drawing.Size(750, 180);
            layoutControlItem34.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem34.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem1, "emptySpaceItem1");
            emptySpaceItem1.Location = new System.Drawing.Point(0, 231);
            emptySpaceItem1.MinSize = new System.Drawing.Size(104, 24);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(159, 24);
            emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem13
            // 
            emptySpaceItem13.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem13, "emptySpaceItem13");
            emptySpaceItem13.Location = new System.Drawing.Point(350, 180);
            emptySpaceItem13.MinSize = new System.Drawing.Size(50, 24);
            emptySpaceItem13.Name = "emptySpaceItem7";
            emptySpaceItem13.Size = new System.Drawing.Size(50, 305);
            emptySpaceItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem13.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem15
            // 
            emptySpaceItem15.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem15, "emptySpaceItem15");
            emptySpaceItem15.Location = new System.Drawing.Point(633, 505);
            emptySpaceItem15.MaxSize = new System.Drawing.Size(12, 0);
            emptySpaceItem15.MinSize = new System.Drawing.Size(12, 34);
            emptySpaceItem15.Name = "emptySpaceItem9";
            emptySpaceItem15.Size = new System.Drawing.Size(12, 39);
            emptySpaceItem15.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem15.TextSize = new System.Drawing.Size(0, 0);
            // 
            // Label_Material
            // 
            Label_Material.Control = MaterialEdit;
            resources.ApplyResources(Label_Material, "Label_Material");
            Label_Material.Location = new System.Drawing.Point(0, 293);
            Label_Material.MaxSize = new System.Drawing.Size(350, 28);
            Label_Material.MinSize = new System.Drawing.Size(350, 28);
            Label_Material.Name = "Label_Material";
            Label_Material.Size = new System.Drawing.Size(350, 28);
            Label_Material.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            Label_Material.TextSize = new System.Drawing.Size(129, 13);
            // 
            // emptySpaceItem14
            // 
            emptySpaceItem14.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem14, "emptySpaceItem14");
            emptySpaceItem14.Location = new System.Drawing.Point(400, 376);
            emptySpaceItem14.MinSize = new System.Drawing.Size(104, 24);
            emptySpaceItem14.Name = "emptySpaceItem8";
            emptySpaceItem14.Size = new System.Drawing.Size(350, 25);
            emptySpaceItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem14.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem17
            // 
            emptySpaceItem17.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem17, "emptySpaceItem17");
            emptySpaceItem17.Location = new System.Drawing.Point(0, 377);
            emptySpaceItem17.MinSize = new System.Drawing.Size(104, 24);
            emptySpaceItem17.Name = "emptySpaceItem17";
            emptySpaceItem17.Size = new System.Drawing.Size(350, 24);
            emptySpaceItem17.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem17.TextSize = new System.Drawing.Size(0, 0);
            // 
            // Label_Color
            // 
            Label_Color.Control = ColorEdit;
            resources.ApplyResources(Label_Color, "Label_Color");
            Label_Color.Location = new System.Drawing.Point(0, 321);
            Label_Color.MaxSize = new System.Drawing.Size(350, 28);
            Label_Color.MinSize = new System.Drawing.Size(350, 28);
            Label_Color.Name = "Label_Color";
            Label_Color.Size = new System.Drawing.Size(350, 28);
            Label_Color.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            Label_Color.TextSize = new System.Drawing.Size(129, 13);
            // 
            // layoutControlItem47
            // 
            layoutControlItem47.Control = partNumberCheckEdit;
            resources.ApplyResources(layoutControlItem47, "layoutControlItem47");
            layoutControlItem47.Location = new System.Drawing.Point(0, 180);
            layoutControlItem47.Name = "layoutControlItem47";
            layoutControlItem47.Size = new System.Drawing.Size(350, 23);
            layoutControlItem47.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem47.TextVisible = false;
            // 
            // Label_PartNumber
            // 
            Label_PartNumber.Control = PartNumberEdit;
            resources.ApplyResources(Label_PartNumber, "Label_PartNumber");
            Label_PartNumber.Location = new System.Drawing.Point(0, 203);
            Label_PartNumber.MaxSize = new System.Drawing.Size(350, 28);
            Label_PartNumber.MinSize = new System.Drawing.Size(350, 28);
            Label_PartNumber.Name = "Label_PartNumber";
            Label_PartNumber.Size = new System.Drawing.Size(350, 28);
            Label_PartNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            Label_PartNumber.TextSize = new System.Drawing.Size(129, 13);
            // 
            // layoutControlItem48
            // 
            layoutControlItem48.Control = partNumCheckLabel;
            resources.ApplyResources(layoutControlItem48, "layoutControlItem48");
            layoutControlItem48.Location = new System.Drawing.Point(159, 231);
            layoutControlItem48.Name = "layoutControlItem48";
            layoutControlItem48.Size = new System.Drawing.Size(191, 24);
            layoutControlItem48.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem48.TextVisible = false;
            // 
            // Label_InternalNumber
            // 
            Label_InternalNumber.Control = InternalNumberEdit;
            resources.ApplyResources(Label_InternalNumber, "Label_InternalNumber");
            Label_InternalNumber.Location = new System.Drawing.Point(0, 255);
            Label_InternalNumber.MaxSize = new System.Drawing.Size(350, 28);
            Label_InternalNumber.MinSize = new System.Drawing.Size(350, 28);
            Label_InternalNumber.Name = "Label_InternalNumber";
            Label_InternalNumber.Size = new System.Drawing.Size(350, 28);
            Label_InternalNumber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            Label_InternalNumber.TextSize = new System.Drawing.Size(129, 13);
            // 
            // Label_Description
            // 
            Label_Description.Control = DescriptionEdit;
            resources.ApplyResources(Label_Description, "Label_Description");
            Label_Description.Location = new System.Drawing.Point(400, 180);
            Label_Description.MinSize = new System.Drawing.Size(159, 24);
            Label_Description.Name = "Label_Description";
            Label_Description.Size = new System.Drawing.Size(350, 75);
            Label_Description.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            Label_Description.TextSize = new System.Drawing.Size(129, 13);
            // 
            // Label_Cost
            // 
            Label_Cost.Control = CostEdit;
            resources.ApplyResources(Label_Cost, "Label_Cost");
            Label_Cost.Location = new System.Drawing.Point(400, 429);
            Label_Cost.MaxSize = new System.Drawing.Size(350, 28);
            Label_Cost.MinSize = new System.Drawing.Size(350, 28);
            Label_Cost.Name = "Label_Cost";
            Label_Cost.Size = new System.Drawing.Size(350, 28);
            Label_Cost.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            Label_Cost.TextSize = new System.Drawing.Size(129, 13);
            // 
            // Label_Weight
            // 
            Label_Weight.Control = WeightEdit;
            resources.ApplyResources(Label_Weight, "Label_Weight");
            Label_Weight.Location = new System.Drawing.Point(400, 401);
            Label_Weight.MaxSize = new System.Drawing.Size(350, 28);
            Label_Weight.MinSize = new System.Drawing.Size(350, 28);
            Label_Weight.Name = "Label_Weight";
            Label_Weight.Size = new System.Drawing.Size(350, 28);
            Label_Weight.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            Label_Weight.TextSize = new System.Drawing.Size(129, 13);
            // 
            // emptySpaceItem4
            // 
            emptySpaceItem4.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem4, "emptySpaceItem4");
            emptySpaceItem4.Location = new System.Drawing.Point(0, 485);
            emptySpaceItem4.MaxSize = new System.Drawing.Size(733, 20);
            emptySpaceItem4.MinSize = new System.Drawing.Size(733, 20);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new System.Drawing.Size(750, 20);
            emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // Label_Status
            // 
            Label_Status.Control = StatusEdit;
            resources.ApplyResources(Label_Status, "Label_Status");
            Label_Status.Location = new System.Drawing.Point(400, 457);
            Label_Status.MaxSize = new System.Drawing.Size(350, 28);
            Label_Status.MinSize = new System.Drawing.Size(350, 28);
            Label_Status.Name = "Label_Status";
            Label_Status.Size = new System.Drawing.Size(350, 28);
            Label_Status.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            Label_Status.TextSize = new System.Drawing.Size(129, 13);
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem2, "emptySpaceItem2");
            emptySpaceItem2.Location = new System.Drawing.Point(400, 255);
            emptySpaceItem2.MinSize = new System.Drawing.Size(104, 24);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(350, 37);
            emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem11
            // 
            emptySpaceItem11.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem11, "emptySpaceItem11");
            emptySpaceItem11.Location = new System.Drawing.Point(0, 283);
            emptySpaceItem11.Name = "emptySpaceItem11";
            emptySpaceItem11.Size = new System.Drawing.Size(350, 10);
            emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
            // 
            // Label_ContactResistance
            // 
            Label_ContactResistance.Control = ContactResistanceEdit;
            resources.ApplyResources(Label_ContactResistance, "Label_ContactResistance");
            Label_ContactResistance.Location = new System.Drawing.Point(400, 320);
            Label_ContactResistance.MaxSize = new System.Drawing.Size(350, 28);
            Label_ContactResistance.MinSize = new System.Drawing.Size(350, 28);
            Label_ContactResistance.Name = "Label_ContactResistance";
            Label_ContactResistance.Size = new System.Drawing.Size(350, 28);
            Label_ContactResistance.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            Label_ContactResistance.TextSize = new System.Drawing.Size(129, 13);
            // 
            // Label_UnitResistance
            // 
            Label_UnitResistance.Control = UnitResistanceEdit;
            resources.ApplyResources(Label_UnitResistance, "Label_UnitResistance");
            Label_UnitResistance.Location = new System.Drawing.Point(400, 348);
            Label_UnitResistance.MaxSize = new System.Drawing.Size(350, 28);
            Label_UnitResistance.MinSize = new System.Drawing.Size(350, 28);
            Label_UnitResistance.Name = "Label_UnitResistance";
            Label_UnitResistance.Size = new System.Drawing.Size(350, 28);
            Label_UnitResistance.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            Label_UnitResistance.TextSize = new System.Drawing.Size(129, 13);
            // 
            // Label_AllowableCurrent
            // 
            Label_AllowableCurrent.Control = AllowableCurrentEdit;
            resources.ApplyResources(Label_AllowableCurrent, "Label_AllowableCurrent");
            Label_AllowableCurrent.Location = new System.Drawing.Point(400, 292);
            Label_AllowableCurrent.MaxSize = new System.Drawing.Size(350, 28);
            Label_AllowableCurrent.MinSize = new System.Drawing.Size(350, 28);
            Label_AllowableCurrent.Name = "Label_AllowableCurrent";
            Label_AllowableCurrent.Size = new System.Drawing.Size(350, 28);
            Label_AllowableCurrent.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            Label_AllowableCurrent.TextSize = new System.Drawing.Size(129, 13);
            // 
            // Label_ODR
            // 
            Label_ODR.Control = ODEdit;
            resources.ApplyResources(Label_ODR, "Label_ODR");
            Label_ODR.Location = new System.Drawing.Point(0, 429);
            Label_ODR.MaxSize = new System.Drawing.Size(350, 28);
            Label_ODR.MinSize = new System.Drawing.Size(350, 28);
            Label_ODR.Name = "Label_ODR";
            Label_ODR.Size = new System.Drawing.Size(350, 28);
            Label_ODR.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            Label_ODR.TextSize = new System.Drawing.Size(129, 13);
            // 
            // Label_AWG
            // 
            Label_AWG.Control = AWGEdit;
            resources.ApplyResources(Label_AWG, "Label_AWG");
            Label_AWG.Location = new System.Drawing.Point(0, 401);
            Label_AWG.MaxSize = new System.Drawing.Size(350, 28);
            Label_AWG.MinSize = new System.Drawing.Size(350, 28);
            Label_AWG.Name = "Label_AWG";
            Label_AWG.Size = new System.Drawing.Size(350, 28);
            Label_AWG.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            Label_AWG.TextSize = new System.Drawing.Size(129, 13);
            // 
            // Label_CSA
            // 
            Label_CSA.Control = CSAEdit;
            resources.ApplyResources(Label_CSA, "Label_CSA");
            Label_CSA.Location = new System.Drawing.Point(0, 349);
            Label_CSA.MaxSize = new System.Drawing.Size(350, 28);
            Label_CSA.MinSize = new System.Drawing.Size(350, 28);
            Label_CSA.Name = "Label_CSA";
            Label_CSA.Size = new System.Drawing.Size(350, 28);
            Label_CSA.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            Label_CSA.TextSize = new System.Drawing.Size(129, 13);
            // 
            // Label_Manufacturer
            // 
            Label_Manufacturer.Control = ManufacturerEdit;
            resources.ApplyResources(Label_Manufacturer, "Label_Manufacturer");
            Label_Manufacturer.Location = new System.Drawing.Point(0, 457);
            Label_Manufacturer.MaxSize = new System.Drawing.Size(350, 28);
            Label_Manufacturer.MinSize = new System.Drawing.Size(350, 28);
            Label_Manufacturer.Name = "Label_Manufacturer";
            Label_Manufacturer.Size = new System.Drawing.Size(350, 28);
            Label_Manufacturer.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            Label_Manufacturer.TextSize = new System.Drawing.Size(129, 13);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = StatusEdit;
            resources.ApplyResources(layoutControlItem4, "layoutControlItem4");
            layoutControlItem4.Location = new System.Drawing.Point(0, 198);
            layoutControlItem4.MaxSize = new System.Drawing.Size(292, 25);
            layoutControlItem4.MinSize = new System.Drawing.Size(292, 25);
            layoutControlItem4.Name = "layoutControlItem7";
            layoutControlItem4.Size = new System.Drawing.Size(292, 25);
            layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem4.TextSize = new System.Drawing.Size(105, 13);
            // 
            // textEdit5
            // 
            resources.ApplyResources(textEdit5, "textEdit5");
            textEdit5.Name = "textEdit5";
            // 
            // textEdit7
            // 
            resources.ApplyResources(textEdit7, "textEdit7");
            textEdit7.Name = "textEdit7";
            // 
            // textEdit9
            // 
            resources.ApplyResources(textEdit9, "textEdit9");
            textEdit9.Name = "textEdit9";
            // 
            // textEdit6
            // 
            resources.ApplyResources(textEdit6, "textEdit6");
            textEdit6.Name = "textEdit6";
            // 
            // textEdit10
            // 
            resources.ApplyResources(textEdit10, "textEdit10");
            textEdit10.Name = "textEdit10";
            // 
            // emptySpaceItem16
            // 
            emptySpaceItem16.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem16, "emptySpaceItem16");
            emptySpaceItem16.Location = new System.Drawing.Point(0, 382);
            emptySpaceItem16.Name = "emptySpaceItem16";
            emptySpaceItem16.Size = new System.Drawing.Size(793, 15);
            emptySpaceItem16.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = StatusEdit;
            resources.ApplyResources(layoutControlItem1, "layoutControlItem1");
            layoutControlItem1.Location = new System.Drawing.Point(0, 158);
            layoutControlItem1.MaxSize = new System.Drawing.Size(292, 25);
            layoutControlItem1.MinSize = new System.Drawing.Size(292, 25);
            layoutControlItem1.Name = "layoutControlItem7";
            layoutControlItem1.Size = new System.Drawing.Size(292, 25);
            layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem1.TextSize = new System.Drawing.Size(100, 13);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = StatusEdit;
            resources.ApplyResources(layoutControlItem2, "layoutControlItem2");
            layoutControlItem2.Location = new System.Drawing.Point(0, 158);
            layoutControlItem2.MaxSize = new System.Drawing.Size(292, 25);
            layoutControlItem2.MinSize = new System.Drawing.Size(292, 25);
            layoutControlItem2.Name = "layoutControlItem7";
            layoutControlItem2.Size = new System.Drawing.Size(292, 25);
            layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem2.TextSize = new System.Drawing.Size(100, 13);
            // 
            // layoutControlItem28
            // 
            layoutControlItem28.Control = CSAEdit;
            resources.ApplyResources(layoutControlItem28, "layoutControlItem28");
            layoutControlItem28.Location = new System.Drawing.Point(0, 284);
            layoutControlItem28.Name = "layoutControlItem38";
            layoutControlItem28.Size = new System.Drawing.Size(292, 24);
            layoutControlItem28.TextSize = new System.Drawing.Size(100, 13);
            // 
            // layoutControlItem31
            // 
            layoutControlItem31.Control = CSAEdit;
            resources.ApplyResources(layoutControlItem31, "layoutControlItem31");
            layoutControlItem31.Location = new System.Drawing.Point(0, 284);
            layoutControlItem31.Name = "layoutControlItem38";
            layoutControlItem31.Size = new System.Drawing.Size(292, 24);
            layoutControlItem31.TextSize = new System.Drawing.Size(100, 13);
            // 
            // layoutControlItem35
            // 
            layoutControlItem35.Control = CSAEdit;
            resources.ApplyResources(layoutControlItem35, "layoutControlItem35");
            layoutControlItem35.Location = new System.Drawing.Point(0, 284);
            layoutControlItem35.Name = "layoutControlItem38";
            layoutControlItem35.Size = new System.Drawing.Size(292, 24);
            layoutControlItem35.TextSize = new System.Drawing.Size(100, 13);
            // 
            // layoutControlItem36
            // 
            layoutControlItem36.Control = CSAEdit;
            resources.ApplyResources(layoutControlItem36, "layoutControlItem36");
            layoutControlItem36.Location = new System.Drawing.Point(0, 284);
            layoutControlItem36.Name = "layoutControlItem38";
            layoutControlItem36.Size = new System.Drawing.Size(292, 24);
            layoutControlItem36.TextSize = new System.Drawing.Size(100, 13);
            // 
            // layoutControlItem37
            // 
            layoutControlItem37.Control = UnitResistanceEdit;
            resources.ApplyResources(layoutControlItem37, "layoutControlItem37");
            layoutControlItem37.Location = new System.Drawing.Point(363, 290);
            layoutControlItem37.MaxSize = new System.Drawing.Size(0, 24);
            layoutControlItem37.MinSize = new System.Drawing.Size(193, 24);
            layoutControlItem37.Name = "layoutControlItem42";
            layoutControlItem37.Size = new System.Drawing.Size(292, 24);
            layoutControlItem37.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem37.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem37.TextSize = new System.Drawing.Size(80, 13);
            layoutControlItem37.TextToControlDistance = 50;
            // 
            // layoutControlItem38
            // 
            layoutControlItem38.Control = UnitResistanceEdit;
            resources.ApplyResources(layoutControlItem38, "layoutControlItem38");
            layoutControlItem38.Location = new System.Drawing.Point(363, 290);
            layoutControlItem38.MaxSize = new System.Drawing.Size(0, 24);
            layoutControlItem38.MinSize = new System.Drawing.Size(193, 24);
            layoutControlItem38.Name = "layoutControlItem42";
            layoutControlItem38.Size = new System.Drawing.Size(292, 24);
            layoutControlItem38.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem38.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            layoutControlItem38.TextSize = new System.Drawing.Size(80, 13);
            layoutControlItem38.TextToControlDistance = 50;
            // 
            // layoutControlItem30
            // 
            layoutControlItem30.Control = MaterialEdit;
            resources.ApplyResources(layoutControlItem30, "layoutControlItem30");
            layoutControlItem30.Location = new System.Drawing.Point(0, 195);
            layoutControlItem30.MinSize = new System.Drawing.Size(50, 25);
            layoutControlItem30.Name = "layoutControlItem6";
            layoutControlItem30.Size = new System.Drawing.Size(292, 25);
            layoutControlItem30.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem30.TextSize = new System.Drawing.Size(100, 13);
            // 
            // gridView1
            // 
            gridView1.Name = "gridView1";
            // 
            // gridView2
            // 
            gridView2.Name = "gridView2";
            // 
            // layoutControlItem49
            // 
            layoutControlItem49.Control = MaterialEdit;
            resources.ApplyResources(layoutControlItem49, "layoutControlItem49");
            layoutControlItem49.Location = new System.Drawing.Point(0, 291);
            layoutControlItem49.MinSize = new System.Drawing.Size(50, 25);
            layoutControlItem49.Name = "layoutControlItem6";
            layoutControlItem49.Size = new System.Drawing.Size(294, 25);
            layoutControlItem49.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem49.TextSize = new System.Drawing.Size(121, 16);
            // 
            // emptySpaceItem18
            // 
            emptySpaceItem18.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem18, "emptySpaceItem18");
            emptySpaceItem18.Location = new System.Drawing.Point(441, 285);
            emptySpaceItem18.Name = "emptySpaceItem18";
            emptySpaceItem18.Size = new System.Drawing.Size(292, 14);
            emptySpaceItem18.TextSize = new System.Drawing.Size(0, 0);
            // 
            // NewWirePanel
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(layout);
            Name = "NewWirePanel";
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layout)).EndInit();
            layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(popupContainerControl1)).EndInit();
            popupContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gc_color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gv_color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(InternalNumberEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(partNumberCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PartNumberEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(StatusEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(CostEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(UnitResistanceEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(AllowableCurrentEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(CSAEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(MaterialEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ODEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ContactResistanceEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(AWGEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ManufacturerEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(WeightEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(DescriptionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Label_Material)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Label_Color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem47)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Label_PartNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Label_InternalNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Label_Description)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Label_Cost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Label_Weight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Label_Status)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Label_ContactResistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Label_UnitResistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Label_AllowableCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Label_ODR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Label_AWG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Label_CSA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Label_Manufacturer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textEdit10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem49)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem18)).EndInit();
            ResumeLayout(false);
        }
    }
}
