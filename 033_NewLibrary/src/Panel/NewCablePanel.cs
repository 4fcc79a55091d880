/*
 * Shows an entry form for one new cable. The constructor loads color code elements and
 * manufacturers from the database and collects the part numbers of the cables passed in, then
 * fills the manufacturer combo, builds the color grid that drops down from ColorEdit, and sets
 * localized captions. The part number, material and color change handlers each set a flag and call
 * CheckExist, which enables Save only when all four flags are true. Ticking rows in the color grid
 * builds _selectedColor, at most two abbreviations, and writes them joined into ColorEdit. Save
 * builds a Cable from the trimmed field texts and stores it in the public _newCable.
 */
using CommPackage;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
using Localization;
using LocalizationPackage;
using MongoDB.Bson;
using MongoDB.Driver;
using NetDataPkg;
using NetDataPkg.NewLibData;
using ProjectSystem;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPresentor.Network;
using NewLibrary.Helper;

namespace NewLibrary.Panel
{
    public partial class NewCablePanel : DevExpress.XtraEditors.XtraUserControl
    {
        #region 변수
        /// <summary>
        /// Application object whose Localizer supplies the captions and messages used here.
        /// </summary>
        AboveApp _app;
        MenuLocalizer _loc;

        /// <summary>
        /// Only the part numbers of these cables are used, copied into _partNumSet for the
        /// duplicate check.
        /// </summary>
        Dictionary<string, Cable> _cableMap = new Dictionary<string, Cable>();
        HashSet<string> _partNumSet = new HashSet<string>();
        /// <summary>
        /// Save looks up entries in this map by the element's Id.
        /// </summary>
        public Dictionary<string, ColorCodeElement> _colorMap = new Dictionary<string, ColorCodeElement>();
        public Dictionary<string, Manufacturer> _mfrMap = new Dictionary<string, Manufacturer>();
        /// <summary>
        /// Maps a color name to its abbreviation. ColorEdit_EditValueChanging accepts typed
        /// abbreviations only if they appear among these values.
        /// </summary>
        public Dictionary<string, string> _colorAbbMap = new Dictionary<string, string>();

        string _dbName = "";
        /// <summary>
        /// These flags start false, so Save stays disabled until part number, material and color
        /// are filled in and the part number is unused.
        /// </summary>
        bool _existPn = false;
        bool _existMat = false;
        bool _existColor = false;
        /// <summary>
        /// True when the part number is not taken, despite the name.
        /// </summary>
        bool _dupliPN = false;
        /// <summary>
        /// Holds the last saved cable and stays a blank Cable if Save is never clicked.
        /// </summary>
        public Cable _newCable = new Cable();
        /// <summary>
        /// Abbreviations ticked in the color grid, in tick order. gv_color_CellValueChanged caps
        /// the list at two.
        /// </summary>
        public List<string> _selectedColor = new List<string>();
        #endregion

        public NewCablePanel(Dictionary<string, Cable> cableMap, AboveApp app)
        {
            // Must run first because every following step fills controls that it creates.
            InitializeComponent();
            _app = app;
            _loc = _app.Localizer;
            _dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.CadClient.ToString());

            //색상 약칭 조회
            _colorMap = NetObjGetter.FindDocuments<ColorCodeElement>(_dbName, CollectionNames.General_ColorCodeElement);
            foreach (ColorCodeElement cce in _colorMap.Values)
            {
                // When several elements share a name, the first abbreviation seen is kept.
                if (!_colorAbbMap.ContainsKey(cce.Name))
                    _colorAbbMap[cce.Name] = cce.Abbreviation;
            }

            //제조사 조회
            _mfrMap = NetObjGetter.FindDocuments<Manufacturer>(_dbName, CollectionNames.Manufacturer);

            _cableMap = cableMap;
            foreach (Cable c in _cableMap.Values)
            {
                // The later duplicate check compares the untrimmed new text exactly and
                // case-sensitively against this set.
                _partNumSet.Add(c.PartNumber);
            }

            // InitPanelSetting needs _mfrMap from above. color_gv_init queries the colors again on
            // its own.
            InitPanelSetting();
            color_gv_init();
            SetFieldName();
        }

        #region 메소드
        void SetFieldName()
        {
            // The " *" marks the three fields that CheckExist requires.
            Label_PartNumber.Text = _loc.GetCaption(MenuStrings.PartNumber) + " *";
            Label_InternalNumber.Text = _loc.GetCaption(MenuStrings.InternalNumber);
            Label_Color.Text = _loc.GetCaption(MenuStrings.Color) + " *";
            Label_Material.Text = _loc.GetCaption(MenuStrings.Material) + " *";
            Label_Manufacturer.Text = _loc.GetCaption(MenuStrings.Manufacturer);
            Label_GroupName.Text = _loc.GetCaption(MenuStrings.GroupName);
            Label_ODR.Text = _loc.GetCaption(MenuStrings.OuterDiameter);
            Label_Description.Text = _loc.GetCaption(MenuStrings.Desc);
            Label_Weight.Text = _loc.GetCaption(MenuStrings.Weight);
            Label_Cost.Text = _loc.GetCaption(MenuStrings.Cost);
            Label_Status.Text = _loc.GetCaption(MenuStrings.ActivationStatus);
            Btn_Cancel.Text = _loc.GetCaption(MenuStrings.General_Cancel);
            Btn_Save.Text = _loc.GetCaption(MenuStrings.General_Save);

        }
        void InitPanelSetting()
        {
            // Stays disabled until CheckExist sees all four flags set.
            Btn_Save.Enabled = false;

            TitleLabel.Font = new Font(TitleLabel.Font.FontFamily, 70);
            popupContainerControl1.Size = new Size(431, 258);

            //회사명 가져와서 콤보박스 채우기
            foreach (Manufacturer m in _mfrMap.Values)
            {
                ManufacturerEdit.Properties.Items.Add(m.Name);
            }
            // Hiding the text editor limits the manufacturer to the listed names, with no free
            // typing.
            ManufacturerEdit.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
        }

        /// <summary>
        /// 색상 팝업 그리드 초기화
        /// </summary>
        void color_gv_init()
        {
            // The BindingList lets checkbox edits in the grid write back into the GridColor rows.
            BindingList<GridColor> gridColors = new BindingList<GridColor>();
            //색상 조회
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.CadClient.ToString());
            // This local map hides the field of the same name, so the grid is built from a fresh
            // query.
            Dictionary<string, ColorCodeElement> _colorMap = NetObjGetter.FindDocuments<ColorCodeElement>(dbName, CollectionNames.General_ColorCodeElement);
            foreach (ColorCodeElement cce in _colorMap.Values)
            {
                // Elements without a name are not offered in the grid.
                if (string.IsNullOrEmpty(cce.Name))
                    continue;
                gridColors.Add(new GridColor(cce.Id, cce.Name, cce.Abbreviation, Color.FromArgb(cce.Argb), false));
            }


            gc_color.DataSource = gridColors;
            RepositoryItemColorEdit repositoryItemColorEdit = new RepositoryItemColorEdit();
            repositoryItemColorEdit.ReadOnly = true;
            // Name, abbreviation and the read-only color swatch cannot be edited, which leaves
            // Check as the only input column.
            gv_color.Columns["Name"].OptionsColumn.AllowEdit = false;
            gv_color.Columns["Abbreviation"].OptionsColumn.AllowEdit = false;
            gv_color.Columns["Color"].ColumnEdit = repositoryItemColorEdit;
            gv_color.Columns["Id"].Visible = false;

            RepositoryItemCheckEdit pcolorCheckEdit = new RepositoryItemCheckEdit();
            // PostEditor in this handler commits the tick at once, so CellValueChanged runs
            // immediately instead of when the cell loses focus.
            pcolorCheckEdit.CheckedChanged += colorCheckEdit_CheckedChanged;
            gv_color.Columns["Check"].ColumnEdit = pcolorCheckEdit;

            gv_color.BestFitColumns();
            // Makes the grid popup the drop-down of ColorEdit.
            ColorEdit.Properties.PopupControl = popupContainerControl1;
            gv_color.CellValueChanged += gv_color_CellValueChanged;
        }
        #endregion


        /// <summary>
        /// 취소버튼 이벤트
        /// </summary>
        private void cancelSimpleButton_Click(object sender, EventArgs e)
        {
            // Discards the panel without building a cable.
            Dispose();
        }

        private void saveSimpleButton_Click(object sender, EventArgs e)
        {
            // Each save gets a fresh ObjectId string as its Id. Status, weight and cost are not
            // copied into the cable.
            Cable newCable = new Cable()
            {
                Id = ObjectId.GenerateNewId().ToString().Trim(),
                PartNumber = PartNumberEdit.Text.Trim(),
                InternalNumber = InternalNumberEdit.Text.Trim(),
                Material = MaterialEdit.Text.Trim(),
                OutsideDiameter = TextConvert.ToDoubleOrZero(ODEdit?.Text.Trim()),
                Manufacturer = ManufacturerEdit.Text.Trim(),
                Description = DescriptionEdit.Text.Trim(),
                GroupName = groupNameEdit.Text.Trim(),
                
            };

            // The color is the element whose abbreviation equals the whole ColorEdit text, and the
            // last match wins. With "RdBk" from two ticks, it matches only if some element's
            // abbreviation is exactly "RdBk". With no match, Color is a new empty
            // ColorCodeElement.
            ColorCodeElement cce = new ColorCodeElement();
            foreach (ColorCodeElement c in _colorMap.Values)
            {
                if (c.Abbreviation != ColorEdit.Text)
                    continue;
                else
                    cce = _colorMap[c.Id];
            }
            newCable.Color = cce;

            _newCable = newCable;
        }

        private void PartNumberEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewValue.ToString()))
                _existPn = false;
            else
                _existPn = true;

            if (_partNumSet.Contains(e.NewValue.ToString()))
            {
                // Shows the duplicate message in the label beside the field. An unused number
                // clears the label.
                partNumCheckLabel.Text = _loc.GetCaption(MenuStrings.DuplicateError) + " : " + _loc.GetCaption(MenuStrings.PartNumber);
                _dupliPN = false;
            }
            else
            {
                partNumCheckLabel.Text = "";
                _dupliPN = true;
            }

            CheckExist();
        }

        private void MaterialEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewValue.ToString()))
                _existMat = false;
            else
                _existMat = true;

            CheckExist();
        }

        private void ColorEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // The cast works because the color editor is a text editor type, so its ForeColor can
            // show validity.
            TextEdit te = sender as TextEdit;
            if (string.IsNullOrEmpty(e.NewValue.ToString()))
            {
                _existColor = false;
            }
            else
            {
                // Splits the text into abbreviations. An uppercase letter followed by a lowercase
                // one forms a two-letter token. Example "RdBkW" gives "Rd" (i=0), skips 'd', gives
                // "Bk" (i=2), skips 'k', then gives "W" as the last letter. A lowercase letter
                // after a non-uppercase one stands alone, so "ab" gives "a" and "b".
                string input = e.NewValue.ToString();
                List<string> inputColorAbbs = new List<string>();

                //색상값 추출
                for (int i = 0; i < input.Length; i++)
                {
                    string inputChar = "";

                    //대문자 찾았다
                    if (Char.IsUpper(input[i]))
                    {
                        //마지막글자가 아니면
                        if (i < input.Count() - 1)
                        {
                            char after = input[i + 1];
                            if (Char.IsUpper(after))
                                inputChar = input[i].ToString();
                            else
                                inputChar = input[i].ToString() + input[i + 1].ToString();
                        }
                        //마지막 글자면
                        else
                        {
                            inputChar = input[i].ToString();
                        }
                    }
                    //대문자가 아님
                    else
                    {
                        if (i == 0)
                            inputChar = input[i].ToString();
                        else
                        {
                            if (!Char.IsUpper(input[i - 1]))
                                inputChar = input[i].ToString();
                        }
                    }
                    if (string.IsNullOrEmpty(inputChar))
                        continue;

                    // Repeats are collapsed, so "RdRd" checks "Rd" only once.
                    if (!inputColorAbbs.Contains(inputChar))
                        inputColorAbbs.Add(inputChar);
                }

                foreach (var abb in inputColorAbbs)
                {
                    // One unknown abbreviation marks the whole entry invalid: the text turns red,
                    // Save is re-checked, and the handler returns early.
                    if (!_colorAbbMap.ContainsValue(abb))
                    {
                        _existColor = false;
                        CheckExist();
                        te.ForeColor = Color.Red;
                        return;
                    }
                }
                // Every token is known, so the text returns to black and the color counts as
                // entered.
                te.ForeColor = Color.Black;
                _existColor = true;
            }
            CheckExist();
        }

        void CheckExist()
        {
            // Save needs a color, a material, a non-empty part number and an unused part number.
            if (_existColor && _existMat && _existPn && _dupliPN)
                Btn_Save.Enabled = true;
            else
                Btn_Save.Enabled = false;
        }

        void colorCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Commits the checkbox edit so the grid raises CellValueChanged with the new value.
            gv_color.PostEditor();
            CheckExist();
        }

        void gv_color_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            gv_color.PostEditor();
            // The focused row is the one whose checkbox was just clicked.
            int rowhandle = gv_color.FocusedRowHandle;
            GridColor drv = gv_color.GetRow(rowhandle) as GridColor;
            if (drv != null)
            {
                if (drv.Check)
                {
                    //2개 이상일 때
                    if (_selectedColor.Count >= 2)
                    {
                        // A third tick is refused: the row is unticked and the method returns
                        // before ColorEdit is updated.
                        DevExpress.XtraEditors.XtraMessageBox.Show("Maximum selectable colors exceeded.");
                        drv.Check = false;
                        return;
                    }
                    else
                        _selectedColor.Add(drv.Abbreviation);
                }
                else
                    _selectedColor.Remove(drv.Abbreviation);
            }
            // Ticking "Rd" then "Bk" gives "RdBk", and then unticking "Rd" leaves "Bk". An empty
            // list gives "".
            ColorEdit.EditValue = string.Join("", _selectedColor);
            CheckExist();
        }

        /// <summary>
        /// Row type for the color grid. Its property names are the column names that color_gv_init
        /// addresses.
        /// </summary>
        private class GridColor
        {
            public GridColor()
            {
                this.Id = "";
                this.Name = "";
                this.Abbreviation = "";
                this.Color = Color.Empty;
                this.Check = false;
            }

            public GridColor(string id, string name, string abbreviation, Color color, bool ck)
            {
                this.Id = id;
                this.Name = name;
                this.Abbreviation = abbreviation;
                this.Color = color;
                this.Check = ck;
            }

            public string Id { get; set; }
            public string Name { get; set; }
            public string Abbreviation { get; set; }
            public Color Color { get; set; }
            public bool Check { get; set; }

        }
    }
}
