/*
 * Collects the fields of a new terminal record in a DevExpress form and, when save is clicked,
 * builds a Terminal from them and stores it in the public _newTerminal field. The constructor
 * loads manufacturer documents from a database named after the access-configuration domain to fill
 * the manufacturer dropdown. It also collects the part numbers of the terminals passed in, so
 * typed part numbers can be checked for duplicates. Handlers on four required editors set flags,
 * and CheckExist enables save only when all four editors have text and the part number is new.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommPackage;
using DevExpress.Utils;
using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraLayout;
using LocalizationPackage;
using Localization;
using MongoDB.Bson;
using NetDataPkg;
using NetDataPkg.NewLibData;
using ProjectSystem;
using NewLibrary.Helper;

namespace NewLibrary.Panel
{
	public class NewTerminalPanel : XtraUserControl
    {
        private AboveApp _app;
        private MenuLocalizer _loc;

        /// <summary>
        /// Existing terminals supplied by the caller; only their PartNumber values are used, copied
        /// into _partNumSet once in the constructor.
        /// </summary>
        private Dictionary<string, Terminal> _terminalMap = new Dictionary<string, Terminal>();
        /// <summary>
        /// Part numbers seen at construction. Terminals sharing a part number collapse to one
        /// entry, and the set is not updated after a save.
        /// </summary>
        private HashSet<string> _partNumSet = new HashSet<string>();

        /// <summary>
        /// Each flag is true when its required editor holds a non-empty value; CheckExist needs all
        /// of them.
        /// </summary>
        private bool _existPN = false;
        private bool _existIN = false;
        private bool _existCSAmin = false;
        private bool _existCSAmax = false;
        /// <summary>
        /// True when the typed part number is NOT in _partNumSet, so true means "no duplicate" and
        /// allows saving.
        /// </summary>
        private bool _dupliPN = false;

		/// <summary>
		/// Starts as a default Terminal and is replaced with a new object on each save click.
		/// </summary>
		public Terminal _newTerminal = new Terminal();
        /// <summary>
        /// Manufacturer documents keyed by string; only each value's Name is used, as a dropdown
        /// item.
        /// </summary>
        public Dictionary<string, Manufacturer> _mfrMap = new Dictionary<string, Manufacturer>();

        private string _dbName = "";

        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem6;
        private LayoutControlItem layoutControlItem7;
        private EmptySpaceItem emptySpaceItem6;
        private LayoutControlItem layoutControlItem8;
        private LayoutControlItem layoutControlItem9;
        private EmptySpaceItem emptySpaceItem7;
        private LayoutControlItem layoutControlItem10;
        private LayoutControlItem layoutControlItem11;
        private LayoutControlItem layoutControlItem12;
        private LayoutControlItem layoutControlItem13;
        private LayoutControlItem layoutControlItem14;
        private EmptySpaceItem emptySpaceItem5;
        private LayoutControlItem layoutControlItem15;
        private LayoutControlItem layoutControlItem16;
        private EmptySpaceItem emptySpaceItem8;
        private LayoutControlItem layoutControlItem17;
        private LayoutControlItem layoutControlItem18;
        private LayoutControlItem layoutControlItem19;
        private LayoutControlItem layoutControlItem20;
        private LayoutControlItem layoutControlItem21;
        private EmptySpaceItem emptySpaceItem9;
        private LayoutControlItem layoutControlItem22;
        private LayoutControlItem layoutControlItem23;
        private EmptySpaceItem emptySpaceItem10;
        private LayoutControlItem layoutControlItem24;
        private LayoutControlItem layoutControlItem25;
        private DataLayoutControl layout;
        private LabelControl TitleLabel;
        private SimpleButton Btn_Cancel;
        public SimpleButton Btn_Save;
        private MemoEdit DescriptionEdit;
        private ImageComboBoxEdit StatusEdit;
        private TextEdit InternalNumberEdit;
        private TextEdit CustomerNumberEdit;
        private TextEdit PartNumberEdit;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlItem Label_CustomerNumber;
        private LayoutControlItem Label_Description;
        private EmptySpaceItem emptySpaceItem3;
        private LayoutControlItem layoutControlItem32;
        private LayoutControlItem layoutControlItem33;
        private LayoutControlItem layoutControlItem34;
        private LayoutControlItem Label_InternalNumber;
        private EmptySpaceItem emptySpaceItem1;
        private EmptySpaceItem emptySpaceItem13;
        private EmptySpaceItem emptySpaceItem14;
        private EmptySpaceItem emptySpaceItem15;
        private LayoutControlItem Label_PartNumber;
        private LayoutControlItem Label_PlatingMaterial;
        private LayoutControlItem Label_Status;
        private LayoutControlItem Label_Manufacturer;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem35;
        private LayoutControlItem layoutControlItem36;
        private TextEdit textEdit5;
        private TextEdit textEdit7;
        private TextEdit textEdit9;
        private TextEdit UnitResistanceEdit;
        private TextEdit CSAminEdit;
        private LayoutControlItem Label_UnitResistance;
        private LayoutControlItem Label_MinCSA;
        private TextEdit textEdit6;
        private TextEdit textEdit10;
        private EmptySpaceItem emptySpaceItem16;
        private TextEdit SeriesEdit;
        private LayoutControlItem Label_Series;
        private TextEdit PlatingMaterialEdit;
        private TextEdit CSAmaxEdit;
        private LayoutControlItem Label_MaxCSA;
        private ComboBoxEdit ManufacturerEdit;
        private TextEdit WeightEdit;
        private LayoutControlItem Label_Weight;
        private LabelControl partNumCheckLabel;
        private EmptySpaceItem emptySpaceItem2;
        private LayoutControlItem layoutControlItem30;
        private EmptySpaceItem emptySpaceItem4;
        private TextEdit CostEdit;
        private LayoutControlItem Label_Cost;
        private TextEdit StripEdit;
        private LayoutControlItem Label_Strip;

        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because every later step touches its controls.
        /// _mfrMap must be loaded before InitPanelSetting, which fills the dropdown from it.
        /// </summary>
        public NewTerminalPanel(Dictionary<string, Terminal> terminalMap, AboveApp app)
        {
            InitializeComponent();

            _app = app;
            _loc = _app.Localizer;
            // The database name comes from the configured domain and the CADvizor app name; the
            // manufacturer lookup reads from it.
            _dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.CADvizor.ToString());
            _mfrMap = CircuitDesignPresentor.Network.NetObjGetter.FindDocuments<Manufacturer>(_dbName, CollectionNames.Manufacturer);

            _terminalMap = terminalMap;
            foreach(var terminal in _terminalMap.Values)
            {
                _partNumSet.Add(terminal.PartNumber);
            }

            InitPanelSetting();
            SetFieldName();
        }

        /// <summary>
        /// Labels ending in " *" mark the four fields whose editors gate the save button: part
        /// number, internal number, min CSA and max CSA.
        /// </summary>
        private void SetFieldName()
        {
            Label_PartNumber.Text = _loc.GetCaption(MenuStrings.Library_Terminal_PartNumber) + " *";
            Label_InternalNumber.Text = _loc.GetCaption(MenuStrings.Library_Terminal_InternalNumber) + " *";
            Label_CustomerNumber.Text = _loc.GetCaption(MenuStrings.Library_Terminal_CustomerNumber);
            Label_Series.Text = _loc.GetCaption(MenuStrings.Library_Terminal_Series);
            Label_Manufacturer.Text = _loc.GetCaption(MenuStrings.Library_Terminal_Manufacturer);
            Label_MinCSA.Text = _loc.GetCaption(MenuStrings.Library_Terminal_MinCSA) + " *";
            Label_MaxCSA.Text = _loc.GetCaption(MenuStrings.Library_Terminal_MaxCSA) + " *";
            Label_Strip.Text = _loc.GetCaption(MenuStrings.Library_Terminal_Strip);
            Label_Description.Text = _loc.GetCaption(MenuStrings.Library_Terminal_Description);
            Label_PlatingMaterial.Text = _loc.GetCaption(MenuStrings.Library_Terminal_PlatingMaterial);
            Label_UnitResistance.Text = _loc.GetCaption(MenuStrings.Library_Terminal_UnitResistance);
            Label_Weight.Text = _loc.GetCaption(MenuStrings.Library_Terminal_Weight);
            Label_Cost.Text = _loc.GetCaption(MenuStrings.Library_Terminal_Cost);
            Label_Status.Text = _loc.GetCaption(MenuStrings.Library_Terminal_Status);
            Btn_Cancel.Text = _loc.GetCaption(MenuStrings.Button_Cancel);
            Btn_Save.Text = _loc.GetCaption(MenuStrings.Button_OK);
        }

        private void InitPanelSetting()
        {
            // Save starts disabled, because every required flag is false until its editor raises
            // EditValueChanging.
            Btn_Save.Enabled = false;

            // Keeps the title's font family but sets the size to 70, overriding the size loaded
            // from resources.
            TitleLabel.Font = new Font(TitleLabel.Font.FontFamily, 70);

            foreach (var manufacturer in _mfrMap.Values)
            {
                ManufacturerEdit.Properties.Items.Add(manufacturer.Name);
            }
            // Blocks free typing, so the manufacturer can only be one of the names added above, or
            // empty.
            ManufacturerEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        }

        /// <summary>
        /// Disposes the panel itself; Btn_Cancel also carries DialogResult.Cancel.
        /// </summary>
        private void cancelSimpleButton_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Each click builds a fresh Terminal with a newly generated ObjectId, so two clicks give
        /// two different Ids. Min and max CSA go through double.Parse, so they need numeric text.
        /// Most text fields are trimmed, but UnitResistance and Cost are stored as typed.
        /// </summary>
        private void saveSimpleButton_Click(object sender, EventArgs e)
        {
            var newTerminal = new Terminal()
            {
                Id = ObjectId.GenerateNewId().ToString(),
                PartNumber = PartNumberEdit.Text.Trim(),
                InternalNumber = InternalNumberEdit.Text.Trim(),
                CustomerNumber = CustomerNumberEdit.Text.Trim(),
                Series = SeriesEdit.Text.Trim(),
                Manufacturer = ManufacturerEdit.Text.Trim(),
                CrossSectionAreaRange = new WiringSystem.Model.Foundation.ValueRange(double.Parse(CSAminEdit.Text), double.Parse(CSAmaxEdit.Text)),
                Strip = TextConvert.ToDoubleOrZero(StripEdit.Text?.Trim()),
                Description = DescriptionEdit.Text.Trim(),
                PlatingMaterial = PlatingMaterialEdit.Text.Trim(),
                UnitResistance = UnitResistanceEdit.Text,
                Weight = TextConvert.ToDoubleOrZero(WeightEdit?.Text),
                Cost = CostEdit?.Text,
                Status = StatusEdit.Text.Trim()
            };
            _newTerminal = newTerminal;
        }

        /// <summary>
        /// EditValueChanging fires before the edit is committed, so e.NewValue holds the proposed
        /// text. The lookup uses the set's default ordinal, case-sensitive comparison. For example,
        /// if "T-100" exists, typing "T-100" shows the error and blocks save, while "T-1001" or
        /// "t-100" clears it.
        /// </summary>
        private void PartNumberEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (_partNumSet.Contains(e.NewValue?.ToString()))
            {
                partNumCheckLabel.Text = _loc.GetCaption(MenuStrings.Panel_Validation_Error_Duplicate_Key) + " : " + _loc.GetCaption(MenuStrings.Library_Terminal_PartNumber);
                _dupliPN = false;
            }
            else
            {
                partNumCheckLabel.Text = "";
                _dupliPN = true;
            }
            
            // An empty part number also blocks save, even though it passed the duplicate check
            // above.
            if (string.IsNullOrEmpty(e.NewValue.ToString()))
                _existPN = false;
            else
                _existPN = true;

            CheckExist();
        }

        /// <summary>
        /// Like the part-number handler, but it only tracks whether the field is empty; the
        /// internal number is never checked for duplicates.
        /// </summary>
        private void InternalNumberEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewValue.ToString()))
                _existIN = false;
            else
                _existIN = true;

            CheckExist();
        }

        /// <summary>
        /// Only emptiness is tracked here; numeric parsing happens at save time.
        /// </summary>
        private void CSAminEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewValue.ToString()))
                _existCSAmin = false;
            else
                _existCSAmin = true;

            CheckExist();
        }

        private void CSAmaxEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewValue.ToString()))
                _existCSAmax = false;
            else
                _existCSAmax = true;

            CheckExist();
        }

        /// <summary>
        /// Every edit recomputes the button state from all five flags. For example, if all four
        /// fields are filled but the part number matches an existing one, _dupliPN is false and
        /// save stays disabled.
        /// </summary>
        private void CheckExist()
        {
            if (_existPN && _existIN && _existCSAmin && _existCSAmax && _dupliPN)
                Btn_Save.Enabled = true;
            else
                Btn_Save.Enabled = false;
        }

        /// <summary>
        /// Disposes the designer component container, if any, before the base control releases its
        /// children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the editors and layout items, loads captions, masks and status items from
        /// resources, and wires the handlers: Click on both buttons and EditValueChanging on the
        /// four required editors. It also gives Btn_Save DialogResult.OK. Only items added to
        /// layoutControlGroup3, the layout's Root, are placed on screen. The BeginInit/EndInit and
        /// Suspend/ResumeLayout pairs hold back layout work until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(NewTerminalPanel));
            layoutControlGroup2 = new LayoutControlGroup();
            layoutControlItem5 = new LayoutControlItem();
            layoutControlItem6 = new LayoutControlItem();
            layoutControlItem7 = new LayoutControlItem();
            emptySpaceItem6 = new EmptySpaceItem();
            layoutControlItem8 = new LayoutControlItem();
            layoutControlItem9 = new LayoutControlItem();
            emptySpaceItem7 = new EmptySpaceItem();
            layoutControlItem10 = new LayoutControlItem();
            layoutControlItem11 = new LayoutControlItem();
            layoutControlItem12 = new LayoutControlItem();
            layoutControlItem13 = new LayoutControlItem();
            layoutControlItem14 = new LayoutControlItem();
            emptySpaceItem5 = new EmptySpaceItem();
            layoutControlItem15 = new LayoutControlItem();
            layoutControlItem16 = new LayoutControlItem();
            emptySpaceItem8 = new EmptySpaceItem();
            layoutControlItem17 = new LayoutControlItem();
            layoutControlItem18 = new LayoutControlItem();
            layoutControlItem19 = new LayoutControlItem();
            layoutControlItem20 = new LayoutControlItem();
            layoutControlItem21 = new LayoutControlItem();
            emptySpaceItem9 = new EmptySpaceItem();
            layoutControlItem22 = new LayoutControlItem();
            layoutControlItem23 = new LayoutControlItem();
            emptySpaceItem10 = new EmptySpaceItem();
            layoutControlItem24 = new LayoutControlItem();
            layoutControlItem25 = new LayoutControlItem();
            layout = new DataLayoutControl();
            StripEdit = new TextEdit();
            CostEdit = new TextEdit();
            partNumCheckLabel = new LabelControl();
            TitleLabel = new LabelControl();
            Btn_Cancel = new SimpleButton();
            Btn_Save = new SimpleButton();
            DescriptionEdit = new MemoEdit();
            StatusEdit = new ImageComboBoxEdit();
            InternalNumberEdit = new TextEdit();
            CustomerNumberEdit = new TextEdit();
            PartNumberEdit = new TextEdit();
            UnitResistanceEdit = new TextEdit();
            CSAminEdit = new TextEdit();
            SeriesEdit = new TextEdit();
            PlatingMaterialEdit = new TextEdit();
            CSAmaxEdit = new TextEdit();
            ManufacturerEdit = new ComboBoxEdit();
            WeightEdit = new TextEdit();
            layoutControlGroup3 = new LayoutControlGroup();
            emptySpaceItem3 = new EmptySpaceItem();
            layoutControlItem32 = new LayoutControlItem();
            layoutControlItem33 = new LayoutControlItem();
            layoutControlItem34 = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            emptySpaceItem13 = new EmptySpaceItem();
            emptySpaceItem15 = new EmptySpaceItem();
            Label_PartNumber = new LayoutControlItem();
            emptySpaceItem14 = new EmptySpaceItem();
            Label_InternalNumber = new LayoutControlItem();
            Label_CustomerNumber = new LayoutControlItem();
            emptySpaceItem2 = new EmptySpaceItem();
            layoutControlItem30 = new LayoutControlItem();
            emptySpaceItem4 = new EmptySpaceItem();
            Label_Status = new LayoutControlItem();
            Label_Weight = new LayoutControlItem();
            Label_PlatingMaterial = new LayoutControlItem();
            Label_UnitResistance = new LayoutControlItem();
            Label_Description = new LayoutControlItem();
            Label_Series = new LayoutControlItem();
            Label_MinCSA = new LayoutControlItem();
            Label_MaxCSA = new LayoutControlItem();
            Label_Cost = new LayoutControlItem();
            Label_Strip = new LayoutControlItem();
            Label_Manufacturer = new LayoutControlItem();
            layoutControlItem4 = new LayoutControlItem();
            layoutControlItem35 = new LayoutControlItem();
            layoutControlItem36 = new LayoutControlItem();
            textEdit5 = new TextEdit();
            textEdit7 = new TextEdit();
            textEdit9 = new TextEdit();
            textEdit6 = new TextEdit();
            textEdit10 = new TextEdit();
            emptySpaceItem16 = new EmptySpaceItem();
            ((ISupportInitialize)layoutControlGroup2).BeginInit();
            ((ISupportInitialize)layoutControlItem5).BeginInit();
            ((ISupportInitialize)layoutControlItem6).BeginInit();
            ((ISupportInitialize)layoutControlItem7).BeginInit();
            ((ISupportInitialize)emptySpaceItem6).BeginInit();
            ((ISupportInitialize)layoutControlItem8).BeginInit();
            ((ISupportInitialize)layoutControlItem9).BeginInit();
            ((ISupportInitialize)emptySpaceItem7).BeginInit();
            ((ISupportInitialize)layoutControlItem10).BeginInit();
            ((ISupportInitialize)layoutControlItem11).BeginInit();
            ((ISupportInitialize)layoutControlItem12).BeginInit();
            ((ISupportInitialize)layoutControlItem13).BeginInit();
            ((ISupportInitialize)layoutControlItem14).BeginInit();
            ((ISupportInitialize)emptySpaceItem5).BeginInit();
            ((ISupportInitialize)layoutControlItem15).BeginInit();
            ((ISupportInitialize)layoutControlItem16).BeginInit();
            ((ISupportInitialize)emptySpaceItem8).BeginInit();
            ((ISupportInitialize)layoutControlItem17).BeginInit();
            ((ISupportInitialize)layoutControlItem18).BeginInit();
            ((ISupportInitialize)layoutControlItem19).BeginInit();
            ((ISupportInitialize)layoutControlItem20).BeginInit();
            ((ISupportInitialize)layoutControlItem21).BeginInit();
            ((ISupportInitialize)emptySpaceItem9).BeginInit();
            ((ISupportInitialize)layoutControlItem22).BeginInit();
            ((ISupportInitialize)layoutControlItem23).BeginInit();
            ((ISupportInitialize)emptySpaceItem10).BeginInit();
            ((ISupportInitialize)layoutControlItem24).BeginInit();
            ((ISupportInitialize)layoutControlItem25).BeginInit();
            ((ISupportInitialize)layout).BeginInit();
            layout.SuspendLayout();
            ((ISupportInitialize)StripEdit.Properties).BeginInit();
            ((ISupportInitialize)CostEdit.Properties).BeginInit();
            ((ISupportInitialize)DescriptionEdit.Properties).BeginInit();
            ((ISupportInitialize)StatusEdit.Properties).BeginInit();
            ((ISupportInitialize)InternalNumberEdit.Properties).BeginInit();
            ((ISupportInitialize)CustomerNumberEdit.Properties).BeginInit();
            ((ISupportInitialize)PartNumberEdit.Properties).BeginInit();
            ((ISupportInitialize)UnitResistanceEdit.Properties).BeginInit();
            ((ISupportInitialize)CSAminEdit.Properties).BeginInit();
            ((ISupportInitialize)SeriesEdit.Properties).BeginInit();
            ((ISupportInitialize)PlatingMaterialEdit.Properties).BeginInit();
            ((ISupportInitialize)CSAmaxEdit.Properties).BeginInit();
            ((ISupportInitialize)ManufacturerEdit.Properties).BeginInit();
            ((ISupportInitialize)WeightEdit.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroup3).BeginInit();
            ((ISupportInitialize)emptySpaceItem3).BeginInit();
            ((ISupportInitialize)layoutControlItem32).BeginInit();
            ((ISupportInitialize)layoutControlItem33).BeginInit();
            ((ISupportInitialize)layoutControlItem34).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)emptySpaceItem13).BeginInit();
            ((ISupportInitialize)emptySpaceItem15).BeginInit();
            ((ISupportInitialize)Label_PartNumber).BeginInit();
            ((ISupportInitialize)emptySpaceItem14).BeginInit();
            ((ISupportInitialize)Label_InternalNumber).BeginInit();
            ((ISupportInitialize)Label_CustomerNumber).BeginInit();
            ((ISupportInitialize)emptySpaceItem2).BeginInit();
            ((ISupportInitialize)layoutControlItem30).BeginInit();
            ((ISupportInitialize)emptySpaceItem4).BeginInit();
            ((ISupportInitialize)Label_Status).BeginInit();
            ((ISupportInitialize)Label_Weight).BeginInit();
            ((ISupportInitialize)Label_PlatingMaterial).BeginInit();
            ((ISupportInitialize)Label_UnitResistance).BeginInit();
            ((ISupportInitialize)Label_Description).BeginInit();
            ((ISupportInitialize)Label_Series).BeginInit();
            ((ISupportInitialize)Label_MinCSA).BeginInit();
            ((ISupportInitialize)Label_MaxCSA).BeginInit();
            ((ISupportInitialize)Label_Cost).BeginInit();
            ((ISupportInitialize)Label_Strip).BeginInit();
            ((ISupportInitialize)Label_Manufacturer).BeginInit();
            ((ISupportInitialize)layoutControlItem4).BeginInit();
            ((ISupportInitialize)layoutControlItem35).BeginInit();
            ((ISupportInitialize)layoutControlItem36).BeginInit();
            ((ISupportInitialize)textEdit5.Properties).BeginInit();
            ((ISupportInitialize)textEdit7.Properties).BeginInit();
            ((ISupportInitialize)textEdit9.Properties).BeginInit();
            ((ISupportInitialize)textEdit6.Properties).BeginInit();
            ((ISupportInitialize)textEdit10.Properties).BeginInit();
            ((ISupportInitialize)emptySpaceItem16).BeginInit();
            SuspendLayout();
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.AppearanceItemCaption.FontSizeDelta = (int)resources.GetObject("layoutControlGroup2.AppearanceItemCaption.FontSizeDelta");
            layoutControlGroup2.AppearanceItemCaption.ForeColor = Color.FromArgb(140, 140, 140);
            layoutControlGroup2.AppearanceItemCaption.Options.UseFont = true;
            layoutControlGroup2.AppearanceItemCaption.Options.UseForeColor = true;
            resources.ApplyResources(layoutControlGroup2, "layoutControlGroup2");
            layoutControlGroup2.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup2.GroupBordersVisible = false;
            layoutControlGroup2.Location = new Point(0, 0);
            layoutControlGroup2.Name = "Root";
            layoutControlGroup2.OptionsItemText.TextToControlDistance = 24;
            layoutControlGroup2.Size = new Size(1002, 531);
            layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            resources.ApplyResources(layoutControlItem5, "layoutControlItem5");
            layoutControlItem5.Location = new Point(0, 55);
            layoutControlItem5.Name = "layoutControlItem1";
            layoutControlItem5.Size = new Size(335, 46);
            layoutControlItem5.TextSize = new Size(81, 17);
            // 
            // layoutControlItem6
            // 
            resources.ApplyResources(layoutControlItem6, "layoutControlItem6");
            layoutControlItem6.Location = new Point(0, 101);
            layoutControlItem6.Name = "layoutControlItem2";
            layoutControlItem6.Size = new Size(335, 46);
            layoutControlItem6.TextSize = new Size(81, 17);
            // 
            // layoutControlItem7
            // 
            resources.ApplyResources(layoutControlItem7, "layoutControlItem7");
            layoutControlItem7.Location = new Point(0, 147);
            layoutControlItem7.Name = "layoutControlItem4";
            layoutControlItem7.Size = new Size(335, 46);
            layoutControlItem7.TextSize = new Size(81, 17);
            // 
            // emptySpaceItem6
            // 
            emptySpaceItem6.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem6, "emptySpaceItem6");
            emptySpaceItem6.Location = new Point(0, 193);
            emptySpaceItem6.MaxSize = new Size(0, 24);
            emptySpaceItem6.MinSize = new Size(104, 24);
            emptySpaceItem6.Name = "emptySpaceItem2";
            emptySpaceItem6.Size = new Size(335, 24);
            emptySpaceItem6.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem6.TextSize = new Size(0, 0);
            // 
            // layoutControlItem8
            // 
            resources.ApplyResources(layoutControlItem8, "layoutControlItem8");
            layoutControlItem8.Location = new Point(0, 217);
            layoutControlItem8.Name = "layoutControlItem5";
            layoutControlItem8.Size = new Size(335, 46);
            layoutControlItem8.TextSize = new Size(81, 17);
            // 
            // layoutControlItem9
            // 
            resources.ApplyResources(layoutControlItem9, "layoutControlItem9");
            layoutControlItem9.Location = new Point(0, 263);
            layoutControlItem9.Name = "layoutControlItem6";
            layoutControlItem9.Size = new Size(335, 46);
            layoutControlItem9.TextSize = new Size(81, 17);
            // 
            // emptySpaceItem7
            // 
            emptySpaceItem7.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem7, "emptySpaceItem7");
            emptySpaceItem7.Location = new Point(0, 309);
            emptySpaceItem7.MaxSize = new Size(0, 24);
            emptySpaceItem7.MinSize = new Size(104, 24);
            emptySpaceItem7.Name = "emptySpaceItem1";
            emptySpaceItem7.Size = new Size(335, 24);
            emptySpaceItem7.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem7.TextSize = new Size(0, 0);
            // 
            // layoutControlItem10
            // 
            resources.ApplyResources(layoutControlItem10, "layoutControlItem10");
            layoutControlItem10.Location = new Point(0, 333);
            layoutControlItem10.Name = "layoutControlItem7";
            layoutControlItem10.Size = new Size(335, 46);
            layoutControlItem10.TextSize = new Size(81, 17);
            // 
            // layoutControlItem11
            // 
            resources.ApplyResources(layoutControlItem11, "layoutControlItem11");
            layoutControlItem11.Location = new Point(0, 379);
            layoutControlItem11.Name = "layoutControlItem8";
            layoutControlItem11.Size = new Size(335, 46);
            layoutControlItem11.TextSize = new Size(81, 17);
            // 
            // layoutControlItem12
            // 
            resources.ApplyResources(layoutControlItem12, "layoutControlItem12");
            layoutControlItem12.Location = new Point(0, 55);
            layoutControlItem12.Name = "layoutControlItem1";
            layoutControlItem12.Size = new Size(335, 46);
            layoutControlItem12.TextSize = new Size(81, 17);
            // 
            // layoutControlItem13
            // 
            resources.ApplyResources(layoutControlItem13, "layoutControlItem13");
            layoutControlItem13.Location = new Point(0, 101);
            layoutControlItem13.Name = "layoutControlItem2";
            layoutControlItem13.Size = new Size(335, 46);
            layoutControlItem13.TextSize = new Size(81, 17);
            // 
            // layoutControlItem14
            // 
            resources.ApplyResources(layoutControlItem14, "layoutControlItem14");
            layoutControlItem14.Location = new Point(0, 147);
            layoutControlItem14.Name = "layoutControlItem4";
            layoutControlItem14.Size = new Size(335, 46);
            layoutControlItem14.TextSize = new Size(81, 17);
            // 
            // emptySpaceItem5
            // 
            emptySpaceItem5.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem5, "emptySpaceItem5");
            emptySpaceItem5.Location = new Point(0, 193);
            emptySpaceItem5.MaxSize = new Size(0, 24);
            emptySpaceItem5.MinSize = new Size(104, 24);
            emptySpaceItem5.Name = "emptySpaceItem2";
            emptySpaceItem5.Size = new Size(335, 24);
            emptySpaceItem5.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem5.TextSize = new Size(0, 0);
            // 
            // layoutControlItem15
            // 
            resources.ApplyResources(layoutControlItem15, "layoutControlItem15");
            layoutControlItem15.Location = new Point(0, 217);
            layoutControlItem15.Name = "layoutControlItem5";
            layoutControlItem15.Size = new Size(335, 46);
            layoutControlItem15.TextSize = new Size(81, 17);
            // 
            // layoutControlItem16
            // 
            resources.ApplyResources(layoutControlItem16, "layoutControlItem16");
            layoutControlItem16.Location = new Point(0, 263);
            layoutControlItem16.Name = "layoutControlItem6";
            layoutControlItem16.Size = new Size(335, 46);
            layoutControlItem16.TextSize = new Size(81, 17);
            // 
            // emptySpaceItem8
            // 
            emptySpaceItem8.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem8, "emptySpaceItem8");
            emptySpaceItem8.Location = new Point(0, 309);
            emptySpaceItem8.MaxSize = new Size(0, 24);
            emptySpaceItem8.MinSize = new Size(104, 24);
            emptySpaceItem8.Name = "emptySpaceItem1";
            emptySpaceItem8.Size = new Size(335, 24);
            emptySpaceItem8.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem8.TextSize = new Size(0, 0);
            // 
            // layoutControlItem17
            // 
            resources.ApplyResources(layoutControlItem17, "layoutControlItem17");
            layoutControlItem17.Location = new Point(0, 333);
            layoutControlItem17.Name = "layoutControlItem7";
            layoutControlItem17.Size = new Size(335, 46);
            layoutControlItem17.TextSize = new Size(81, 17);
            // 
            // layoutControlItem18
            // 
            resources.ApplyResources(layoutControlItem18, "layoutControlItem18");
            layoutControlItem18.Location = new Point(0, 379);
            layoutControlItem18.Name = "layoutControlItem8";
            layoutControlItem18.Size = new Size(335, 46);
            layoutControlItem18.TextSize = new Size(81, 17);
            // 
            // layoutControlItem19
            // 
            resources.ApplyResources(layoutControlItem19, "layoutControlItem19");
            layoutControlItem19.Location = new Point(0, 55);
            layoutControlItem19.Name = "layoutControlItem1";
            layoutControlItem19.Size = new Size(335, 46);
            layoutControlItem19.TextSize = new Size(81, 17);
            // 
            // layoutControlItem20
            // 
            resources.ApplyResources(layoutControlItem20, "layoutControlItem20");
            layoutControlItem20.Location = new Point(0, 101);
            layoutControlItem20.Name = "layoutControlItem2";
            layoutControlItem20.Size = new Size(335, 46);
            layoutControlItem20.TextSize = new Size(81, 17);
            // 
            // layoutControlItem21
            // 
            resources.ApplyResources(layoutControlItem21, "layoutControlItem21");
            layoutControlItem21.Location = new Point(0, 147);
            layoutControlItem21.Name = "layoutControlItem4";
            layoutControlItem21.Size = new Size(335, 46);
            layoutControlItem21.TextSize = new Size(81, 17);
            // 
            // emptySpaceItem9
            // 
            emptySpaceItem9.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem9, "emptySpaceItem9");
            emptySpaceItem9.Location = new Point(0, 193);
            emptySpaceItem9.MaxSize = new Size(0, 24);
            emptySpaceItem9.MinSize = new Size(104, 24);
            emptySpaceItem9.Name = "emptySpaceItem2";
            emptySpaceItem9.Size = new Size(335, 24);
            emptySpaceItem9.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem9.TextSize = new Size(0, 0);
            // 
            // layoutControlItem22
            // 
            resources.ApplyResources(layoutControlItem22, "layoutControlItem22");
            layoutControlItem22.Location = new Point(0, 217);
            layoutControlItem22.Name = "layoutControlItem5";
            layoutControlItem22.Size = new Size(335, 46);
            layoutControlItem22.TextSize = new Size(81, 17);
            // 
            // layoutControlItem23
            // 
            resources.ApplyResources(layoutControlItem23, "layoutControlItem23");
            layoutControlItem23.Location = new Point(0, 263);
            layoutControlItem23.Name = "layoutControlItem6";
            layoutControlItem23.Size = new Size(335, 46);
            layoutControlItem23.TextSize = new Size(81, 17);
            // 
            // emptySpaceItem10
            // 
            emptySpaceItem10.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem10, "emptySpaceItem10");
            emptySpaceItem10.Location = new Point(0, 309);
            emptySpaceItem10.MaxSize = new Size(0, 24);
            emptySpaceItem10.MinSize = new Size(104, 24);
            emptySpaceItem10.Name = "emptySpaceItem1";
            emptySpaceItem10.Size = new Size(335, 24);
            emptySpaceItem10.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem10.TextSize = new Size(0, 0);
            // 
            // layoutControlItem24
            // 
            resources.ApplyResources(layoutControlItem24, "layoutControlItem24");
            layoutControlItem24.Location = new Point(0, 333);
            layoutControlItem24.Name = "layoutControlItem7";
            layoutControlItem24.Size = new Size(335, 46);
            layoutControlItem24.TextSize = new Size(81, 17);
            // 
            // layoutControlItem25
            // 
            resources.ApplyResources(layoutControlItem25, "layoutControlItem25");
            layoutControlItem25.Location = new Point(0, 379);
            layoutControlItem25.Name = "layoutControlItem8";
            layoutControlItem25.Size = new Size(335, 46);
            layoutControlItem25.TextSize = new Size(81, 17);
            // 
            // layout
            // 
            layout.AllowCustomization = false;
            layout.Controls.Add(StripEdit);
            layout.Controls.Add(CostEdit);
            layout.Controls.Add(partNumCheckLabel);
            layout.Controls.Add(TitleLabel);
            layout.Controls.Add(Btn_Cancel);
            layout.Controls.Add(Btn_Save);
            layout.Controls.Add(DescriptionEdit);
            layout.Controls.Add(StatusEdit);
            layout.Controls.Add(InternalNumberEdit);
            layout.Controls.Add(CustomerNumberEdit);
            layout.Controls.Add(PartNumberEdit);
            layout.Controls.Add(UnitResistanceEdit);
            layout.Controls.Add(CSAminEdit);
            layout.Controls.Add(SeriesEdit);
            layout.Controls.Add(PlatingMaterialEdit);
            layout.Controls.Add(CSAmaxEdit);
            layout.Controls.Add(ManufacturerEdit);
            layout.Controls.Add(WeightEdit);
            resources.ApplyResources(layout, "layout");
            layout.Name = "layout";
            layout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(791, 185, 1129, 781);
            layout.OptionsFocus.EnableAutoTabOrder = false;
            layout.Root = layoutControlGroup3;
            // 
            // StripEdit
            // 
            resources.ApplyResources(StripEdit, "StripEdit");
            StripEdit.Name = "StripEdit";
            StripEdit.Properties.Mask.EditMask = resources.GetString("StripEdit.Properties.Mask.EditMask");
            StripEdit.Properties.Mask.MaskType = (MaskType)resources.GetObject("StripEdit.Properties.Mask.MaskType");
            StripEdit.StyleController = layout;
            // 
            // CostEdit
            // 
            resources.ApplyResources(CostEdit, "CostEdit");
            CostEdit.Name = "CostEdit";
            CostEdit.Properties.Mask.EditMask = resources.GetString("CostEdit.Properties.Mask.EditMask");
            CostEdit.Properties.Mask.MaskType = (MaskType)resources.GetObject("CostEdit.Properties.Mask.MaskType");
            CostEdit.StyleController = layout;
            // 
            // partNumCheckLabel
            // 
            partNumCheckLabel.Appearance.ForeColor = Color.FromArgb(192, 0, 0);
            partNumCheckLabel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(partNumCheckLabel, "partNumCheckLabel");
            partNumCheckLabel.Name = "partNumCheckLabel";
            partNumCheckLabel.StyleController = layout;
            // 
            // TitleLabel
            // 
            TitleLabel.Appearance.Font = (Font)resources.GetObject("TitleLabel.Appearance.Font");
            TitleLabel.Appearance.FontSizeDelta = (int)resources.GetObject("TitleLabel.Appearance.FontSizeDelta");
            TitleLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(TitleLabel, "TitleLabel");
            TitleLabel.Name = "TitleLabel";
            TitleLabel.StyleController = layout;
            // 
            // Btn_Cancel
            // 
            Btn_Cancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(Btn_Cancel, "Btn_Cancel");
            Btn_Cancel.Name = "Btn_Cancel";
            Btn_Cancel.StyleController = layout;
            Btn_Cancel.Click += new EventHandler(cancelSimpleButton_Click);
            // 
            // Btn_Save
            // 
            Btn_Save.DialogResult = DialogResult.OK;
            resources.ApplyResources(Btn_Save, "Btn_Save");
            Btn_Save.Name = "Btn_Save";
            Btn_Save.StyleController = layout;
            Btn_Save.Click += new EventHandler(saveSimpleButton_Click);
            // 
            // DescriptionEdit
            // 
            resources.ApplyResources(DescriptionEdit, "DescriptionEdit");
            DescriptionEdit.Name = "DescriptionEdit";
            DescriptionEdit.Properties.NullValuePrompt = resources.GetString("DescriptionEdit.Properties.NullValuePrompt");
            DescriptionEdit.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("DescriptionEdit.Properties.NullValuePromptShowForEmptyValue");
            DescriptionEdit.StyleController = layout;
            // 
            // StatusEdit
            // 
            resources.ApplyResources(StatusEdit, "StatusEdit");
            StatusEdit.Name = "StatusEdit";
            StatusEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("StatusEdit.Properties.Buttons"))});
            StatusEdit.Properties.DropDownRows = 2;
            StatusEdit.Properties.Items.AddRange(new ImageComboBoxItem[] {
                new ImageComboBoxItem(resources.GetString("StatusEdit.Properties.Items"), resources.GetObject("StatusEdit.Properties.Items1"), (int)resources.GetObject("StatusEdit.Properties.Items2")),
                new ImageComboBoxItem(resources.GetString("StatusEdit.Properties.Items3"), resources.GetObject("StatusEdit.Properties.Items4"), (int)resources.GetObject("StatusEdit.Properties.Items5"))});
            StatusEdit.Properties.PopupSizeable = true;
            StatusEdit.StyleController = layout;
            // 
            // InternalNumberEdit
            // 
            resources.ApplyResources(InternalNumberEdit, "InternalNumberEdit");
            InternalNumberEdit.Name = "InternalNumberEdit";
            InternalNumberEdit.StyleController = layout;
            InternalNumberEdit.EditValueChanging += new ChangingEventHandler(InternalNumberEdit_EditValueChanging);
            // 
            // CustomerNumberEdit
            // 
            resources.ApplyResources(CustomerNumberEdit, "CustomerNumberEdit");
            CustomerNumberEdit.Name = "CustomerNumberEdit";
            CustomerNumberEdit.StyleController = layout;
            // 
            // PartNumberEdit
            // 
            resources.ApplyResources(PartNumberEdit, "PartNumberEdit");
            PartNumberEdit.Name = "PartNumberEdit";
            PartNumberEdit.StyleController = layout;
            PartNumberEdit.EditValueChanging += new ChangingEventHandler(PartNumberEdit_EditValueChanging);
            // 
            // UnitResistanceEdit
            // 
            resources.ApplyResources(UnitResistanceEdit, "UnitResistanceEdit");
            UnitResistanceEdit.Name = "UnitResistanceEdit";
            UnitResistanceEdit.Properties.Mask.EditMask = resources.GetString("UnitResistanceEdit.Properties.Mask.EditMask");
            UnitResistanceEdit.Properties.Mask.MaskType = (MaskType)resources.GetObject("UnitResistanceEdit.Properties.Mask.MaskType");
            UnitResistanceEdit.StyleController = layout;
            // 
            // CSAminEdit
            // 
            resources.ApplyResources(CSAminEdit, "CSAminEdit");
            CSAminEdit.Name = "CSAminEdit";
            CSAminEdit.Properties.Mask.EditMask = resources.GetString("CSAminEdit.Properties.Mask.EditMask");
            CSAminEdit.Properties.Mask.MaskType = (MaskType)resources.GetObject("CSAminEdit.Properties.Mask.MaskType");
            CSAminEdit.StyleController = layout;
            CSAminEdit.EditValueChanging += new ChangingEventHandler(CSAminEdit_EditValueChanging);
            // 
            // SeriesEdit
            // 
            resources.ApplyResources(SeriesEdit, "SeriesEdit");
            SeriesEdit.Name = "SeriesEdit";
            SeriesEdit.StyleController = layout;
            // 
            // PlatingMaterialEdit
            // 
            resources.ApplyResources(PlatingMaterialEdit, "PlatingMaterialEdit");
            PlatingMaterialEdit.Name = "PlatingMaterialEdit";
            PlatingMaterialEdit.StyleController = layout;
            // 
            // CSAmaxEdit
            // 
            resources.ApplyResources(CSAmaxEdit, "CSAmaxEdit");
            CSAmaxEdit.Name = "CSAmaxEdit";
            CSAmaxEdit.Properties.Mask.EditMask = resources.GetString("CSAmaxEdit.Properties.Mask.EditMask");
            CSAmaxEdit.Properties.Mask.MaskType = (MaskType)resources.GetObject("CSAmaxEdit.Properties.Mask.MaskType");
            CSAmaxEdit.StyleController = layout;
            CSAmaxEdit.EditValueChanging += new ChangingEventHandler(CSAmaxEdit_EditValueChanging);
            // 
            // ManufacturerEdit
            // 
            resources.ApplyResources(ManufacturerEdit, "ManufacturerEdit");
            ManufacturerEdit.Name = "ManufacturerEdit";
            ManufacturerEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("ManufacturerEdit.Properties.Buttons"))});
            ManufacturerEdit.StyleController = layout;
            // 
            // WeightEdit
            // 
            resources.ApplyResources(WeightEdit, "WeightEdit");
            WeightEdit.Name = "WeightEdit";
            WeightEdit.Properties.Mask.EditMask = resources.GetString("WeightEdit.Properties.Mask.EditMask");
            WeightEdit.Properties.Mask.MaskType = (MaskType)resources.GetObject("WeightEdit.Properties.Mask.MaskType");
            WeightEdit.StyleController = layout;
            // 
            // layoutControlGroup3
            // 
            layoutControlGroup3.AppearanceItemCaption.FontSizeDelta = (int)resources.GetObject("layoutControlGroup3.AppearanceItemCaption.FontSizeDelta");
            layoutControlGroup3.AppearanceItemCaption.ForeColor = Color.FromArgb(140, 140, 140);
            layoutControlGroup3.AppearanceItemCaption.Options.UseFont = true;
            layoutControlGroup3.AppearanceItemCaption.Options.UseForeColor = true;
            resources.ApplyResources(layoutControlGroup3, "layoutControlGroup3");
            layoutControlGroup3.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup3.GroupBordersVisible = false;
            layoutControlGroup3.Items.AddRange(new BaseLayoutItem[] {
                emptySpaceItem3,
                layoutControlItem32,
                layoutControlItem33,
                layoutControlItem34,
                emptySpaceItem1,
                emptySpaceItem13,
                emptySpaceItem15,
                Label_PartNumber,
                emptySpaceItem14,
                Label_InternalNumber,
                Label_CustomerNumber,
                emptySpaceItem2,
                layoutControlItem30,
                emptySpaceItem4,
                Label_Status,
                Label_Weight,
                Label_PlatingMaterial,
                Label_UnitResistance,
                Label_Description,
                Label_Series,
                Label_MinCSA,
                Label_MaxCSA,
                Label_Cost,
                Label_Strip,
                Label_Manufacturer});
            layoutControlGroup3.Name = "Root";
            layoutControlGroup3.OptionsItemText.TextToControlDistance = 24;
            layoutControlGroup3.Size = new Size(820, 506);
            layoutControlGroup3.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem3, "emptySpaceItem3");
            emptySpaceItem3.Location = new Point(0, 447);
            emptySpaceItem3.MinSize = new Size(104, 24);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new Size(578, 39);
            emptySpaceItem3.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem3.TextSize = new Size(0, 0);
            // 
            // layoutControlItem32
            // 
            layoutControlItem32.Control = Btn_Save;
            resources.ApplyResources(layoutControlItem32, "layoutControlItem32");
            layoutControlItem32.Location = new Point(578, 447);
            layoutControlItem32.MaxSize = new Size(105, 39);
            layoutControlItem32.MinSize = new Size(105, 39);
            layoutControlItem32.Name = "layoutControlItem15";
            layoutControlItem32.Size = new Size(105, 39);
            layoutControlItem32.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem32.TextSize = new Size(0, 0);
            layoutControlItem32.TextVisible = false;
            // 
            // layoutControlItem33
            // 
            layoutControlItem33.Control = Btn_Cancel;
            resources.ApplyResources(layoutControlItem33, "layoutControlItem33");
            layoutControlItem33.Location = new Point(695, 447);
            layoutControlItem33.MaxSize = new Size(105, 39);
            layoutControlItem33.MinSize = new Size(105, 39);
            layoutControlItem33.Name = "layoutControlItem16";
            layoutControlItem33.Size = new Size(105, 39);
            layoutControlItem33.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem33.TextSize = new Size(0, 0);
            layoutControlItem33.TextVisible = false;
            // 
            // layoutControlItem34
            // 
            layoutControlItem34.Control = TitleLabel;
            resources.ApplyResources(layoutControlItem34, "layoutControlItem34");
            layoutControlItem34.Location = new Point(0, 0);
            layoutControlItem34.MinSize = new Size(721, 161);
            layoutControlItem34.Name = "layoutControlItem17";
            layoutControlItem34.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 10, 10);
            layoutControlItem34.Size = new Size(800, 161);
            layoutControlItem34.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem34.TextSize = new Size(0, 0);
            layoutControlItem34.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem1, "emptySpaceItem1");
            emptySpaceItem1.Location = new Point(0, 305);
            emptySpaceItem1.MinSize = new Size(104, 24);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(350, 26);
            emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem13
            // 
            emptySpaceItem13.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem13, "emptySpaceItem13");
            emptySpaceItem13.Location = new Point(350, 161);
            emptySpaceItem13.MinSize = new Size(100, 24);
            emptySpaceItem13.Name = "emptySpaceItem7";
            emptySpaceItem13.Size = new Size(100, 242);
            emptySpaceItem13.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem13.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem15
            // 
            emptySpaceItem15.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem15, "emptySpaceItem15");
            emptySpaceItem15.Location = new Point(683, 447);
            emptySpaceItem15.MaxSize = new Size(12, 0);
            emptySpaceItem15.MinSize = new Size(12, 34);
            emptySpaceItem15.Name = "emptySpaceItem9";
            emptySpaceItem15.Size = new Size(12, 39);
            emptySpaceItem15.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem15.TextSize = new Size(0, 0);
            // 
            // Label_PartNumber
            // 
            Label_PartNumber.Control = PartNumberEdit;
            resources.ApplyResources(Label_PartNumber, "Label_PartNumber");
            Label_PartNumber.Location = new Point(0, 161);
            Label_PartNumber.MaxSize = new Size(350, 24);
            Label_PartNumber.MinSize = new Size(350, 24);
            Label_PartNumber.Name = "Label_PartNumber";
            Label_PartNumber.Size = new Size(350, 24);
            Label_PartNumber.SizeConstraintsType = SizeConstraintsType.Custom;
            Label_PartNumber.TextSize = new Size(128, 13);
            // 
            // emptySpaceItem14
            // 
            emptySpaceItem14.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem14, "emptySpaceItem14");
            emptySpaceItem14.Location = new Point(450, 307);
            emptySpaceItem14.MinSize = new Size(104, 24);
            emptySpaceItem14.Name = "emptySpaceItem8";
            emptySpaceItem14.Size = new Size(350, 24);
            emptySpaceItem14.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem14.TextSize = new Size(0, 0);
            // 
            // Label_InternalNumber
            // 
            Label_InternalNumber.Control = InternalNumberEdit;
            resources.ApplyResources(Label_InternalNumber, "Label_InternalNumber");
            Label_InternalNumber.Location = new Point(0, 209);
            Label_InternalNumber.MaxSize = new Size(350, 24);
            Label_InternalNumber.MinSize = new Size(350, 24);
            Label_InternalNumber.Name = "Label_InternalNumber";
            Label_InternalNumber.Size = new Size(350, 24);
            Label_InternalNumber.SizeConstraintsType = SizeConstraintsType.Custom;
            Label_InternalNumber.TextSize = new Size(128, 13);
            // 
            // Label_CustomerNumber
            // 
            Label_CustomerNumber.Control = CustomerNumberEdit;
            resources.ApplyResources(Label_CustomerNumber, "Label_CustomerNumber");
            Label_CustomerNumber.Location = new Point(0, 233);
            Label_CustomerNumber.MaxSize = new Size(350, 24);
            Label_CustomerNumber.MinSize = new Size(350, 24);
            Label_CustomerNumber.Name = "Label_CustomerNumber";
            Label_CustomerNumber.Size = new Size(350, 24);
            Label_CustomerNumber.SizeConstraintsType = SizeConstraintsType.Custom;
            Label_CustomerNumber.TextSize = new Size(128, 13);
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem2, "emptySpaceItem2");
            emptySpaceItem2.Location = new Point(0, 185);
            emptySpaceItem2.MaxSize = new Size(157, 24);
            emptySpaceItem2.MinSize = new Size(157, 24);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new Size(157, 24);
            emptySpaceItem2.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // layoutControlItem30
            // 
            layoutControlItem30.Control = partNumCheckLabel;
            resources.ApplyResources(layoutControlItem30, "layoutControlItem30");
            layoutControlItem30.Location = new Point(157, 185);
            layoutControlItem30.Name = "layoutControlItem30";
            layoutControlItem30.Size = new Size(193, 24);
            layoutControlItem30.TextSize = new Size(0, 0);
            layoutControlItem30.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            emptySpaceItem4.AllowHotTrack = false;
            resources.ApplyResources(emptySpaceItem4, "emptySpaceItem4");
            emptySpaceItem4.Location = new Point(0, 403);
            emptySpaceItem4.MinSize = new Size(104, 24);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new Size(800, 44);
            emptySpaceItem4.SizeConstraintsType = SizeConstraintsType.Custom;
            emptySpaceItem4.TextSize = new Size(0, 0);
            // 
            // Label_Status
            // 
            Label_Status.Control = StatusEdit;
            resources.ApplyResources(Label_Status, "Label_Status");
            Label_Status.Location = new Point(450, 379);
            Label_Status.MaxSize = new Size(350, 24);
            Label_Status.MinSize = new Size(350, 24);
            Label_Status.Name = "Label_Status";
            Label_Status.Size = new Size(350, 24);
            Label_Status.SizeConstraintsType = SizeConstraintsType.Custom;
            Label_Status.TextSize = new Size(128, 13);
            // 
            // Label_Weight
            // 
            Label_Weight.Control = WeightEdit;
            resources.ApplyResources(Label_Weight, "Label_Weight");
            Label_Weight.Location = new Point(450, 331);
            Label_Weight.MaxSize = new Size(350, 24);
            Label_Weight.MinSize = new Size(350, 24);
            Label_Weight.Name = "Label_Weight";
            Label_Weight.Size = new Size(350, 24);
            Label_Weight.SizeConstraintsType = SizeConstraintsType.Custom;
            Label_Weight.TextSize = new Size(128, 13);
            // 
            // Label_PlatingMaterial
            // 
            Label_PlatingMaterial.Control = PlatingMaterialEdit;
            resources.ApplyResources(Label_PlatingMaterial, "Label_PlatingMaterial");
            Label_PlatingMaterial.Location = new Point(450, 259);
            Label_PlatingMaterial.MaxSize = new Size(350, 24);
            Label_PlatingMaterial.MinSize = new Size(350, 24);
            Label_PlatingMaterial.Name = "Label_PlatingMaterial";
            Label_PlatingMaterial.Size = new Size(350, 24);
            Label_PlatingMaterial.SizeConstraintsType = SizeConstraintsType.Custom;
            Label_PlatingMaterial.TextSize = new Size(128, 13);
            // 
            // Label_UnitResistance
            // 
            Label_UnitResistance.Control = UnitResistanceEdit;
            resources.ApplyResources(Label_UnitResistance, "Label_UnitResistance");
            Label_UnitResistance.Location = new Point(450, 283);
            Label_UnitResistance.MaxSize = new Size(350, 24);
            Label_UnitResistance.MinSize = new Size(350, 24);
            Label_UnitResistance.Name = "Label_UnitResistance";
            Label_UnitResistance.Size = new Size(350, 24);
            Label_UnitResistance.SizeConstraintsType = SizeConstraintsType.Custom;
            Label_UnitResistance.TextAlignMode = TextAlignModeItem.CustomSize;
            Label_UnitResistance.TextSize = new Size(128, 13);
            Label_UnitResistance.TextToControlDistance = 24;
            // 
            // Label_Description
            // 
            Label_Description.AppearanceItemCaption.Options.UseTextOptions = true;
            Label_Description.AppearanceItemCaption.TextOptions.VAlignment = VertAlignment.Top;
            Label_Description.Control = DescriptionEdit;
            resources.ApplyResources(Label_Description, "Label_Description");
            Label_Description.Location = new Point(450, 161);
            Label_Description.MaxSize = new Size(350, 98);
            Label_Description.MinSize = new Size(350, 98);
            Label_Description.Name = "Label_Description";
            Label_Description.Size = new Size(350, 98);
            Label_Description.SizeConstraintsType = SizeConstraintsType.Custom;
            Label_Description.TextSize = new Size(128, 13);
            // 
            // Label_Series
            // 
            Label_Series.Control = SeriesEdit;
            resources.ApplyResources(Label_Series, "Label_Series");
            Label_Series.Location = new Point(0, 257);
            Label_Series.MaxSize = new Size(350, 24);
            Label_Series.MinSize = new Size(350, 24);
            Label_Series.Name = "Label_Series";
            Label_Series.Size = new Size(350, 24);
            Label_Series.SizeConstraintsType = SizeConstraintsType.Custom;
            Label_Series.TextSize = new Size(128, 13);
            // 
            // Label_MinCSA
            // 
            Label_MinCSA.Control = CSAminEdit;
            resources.ApplyResources(Label_MinCSA, "Label_MinCSA");
            Label_MinCSA.Location = new Point(0, 331);
            Label_MinCSA.MaxSize = new Size(350, 24);
            Label_MinCSA.MinSize = new Size(350, 24);
            Label_MinCSA.Name = "Label_MinCSA";
            Label_MinCSA.Size = new Size(350, 24);
            Label_MinCSA.SizeConstraintsType = SizeConstraintsType.Custom;
            Label_MinCSA.TextAlignMode = TextAlignModeItem.CustomSize;
            Label_MinCSA.TextSize = new Size(128, 13);
            Label_MinCSA.TextToControlDistance = 24;
            // 
            // Label_MaxCSA
            // 
            Label_MaxCSA.Control = CSAmaxEdit;
            resources.ApplyResources(Label_MaxCSA, "Label_MaxCSA");
            Label_MaxCSA.Location = new Point(0, 355);
            Label_MaxCSA.MaxSize = new Size(350, 24);
            Label_MaxCSA.MinSize = new Size(350, 24);
            Label_MaxCSA.Name = "Label_MaxCSA";
            Label_MaxCSA.Size = new Size(350, 24);
            Label_MaxCSA.SizeConstraintsType = SizeConstraintsType.Custom;
            Label_MaxCSA.TextSize = new Size(128, 13);
            // 
            // Label_Cost
            // 
            Label_Cost.Control = CostEdit;
            resources.ApplyResources(Label_Cost, "Label_Cost");
            Label_Cost.Location = new Point(450, 355);
            Label_Cost.MaxSize = new Size(350, 24);
            Label_Cost.MinSize = new Size(350, 24);
            Label_Cost.Name = "Label_Cost";
            Label_Cost.Size = new Size(350, 24);
            Label_Cost.SizeConstraintsType = SizeConstraintsType.Custom;
            Label_Cost.TextSize = new Size(128, 13);
            // 
            // Label_Strip
            // 
            Label_Strip.Control = StripEdit;
            resources.ApplyResources(Label_Strip, "Label_Strip");
            Label_Strip.Location = new Point(0, 379);
            Label_Strip.Name = "Label_Strip";
            Label_Strip.Size = new Size(350, 24);
            Label_Strip.TextSize = new Size(128, 13);
            // 
            // Label_Manufacturer
            // 
            Label_Manufacturer.Control = ManufacturerEdit;
            resources.ApplyResources(Label_Manufacturer, "Label_Manufacturer");
            Label_Manufacturer.Location = new Point(0, 281);
            Label_Manufacturer.MaxSize = new Size(350, 24);
            Label_Manufacturer.MinSize = new Size(350, 24);
            Label_Manufacturer.Name = "Label_Manufacturer";
            Label_Manufacturer.Size = new Size(350, 24);
            Label_Manufacturer.SizeConstraintsType = SizeConstraintsType.Custom;
            Label_Manufacturer.TextSize = new Size(128, 13);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = StatusEdit;
            resources.ApplyResources(layoutControlItem4, "layoutControlItem4");
            layoutControlItem4.Location = new Point(0, 198);
            layoutControlItem4.MaxSize = new Size(292, 25);
            layoutControlItem4.MinSize = new Size(292, 25);
            layoutControlItem4.Name = "layoutControlItem7";
            layoutControlItem4.Size = new Size(292, 25);
            layoutControlItem4.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem4.TextSize = new Size(105, 13);
            // 
            // layoutControlItem35
            // 
            layoutControlItem35.Control = PartNumberEdit;
            resources.ApplyResources(layoutControlItem35, "layoutControlItem35");
            layoutControlItem35.Location = new Point(0, 105);
            layoutControlItem35.MaxSize = new Size(292, 25);
            layoutControlItem35.MinSize = new Size(292, 25);
            layoutControlItem35.Name = "layoutControlItem1";
            layoutControlItem35.Size = new Size(292, 25);
            layoutControlItem35.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem35.TextSize = new Size(105, 13);
            // 
            // layoutControlItem36
            // 
            layoutControlItem36.Control = PartNumberEdit;
            resources.ApplyResources(layoutControlItem36, "layoutControlItem36");
            layoutControlItem36.Location = new Point(0, 105);
            layoutControlItem36.MaxSize = new Size(292, 25);
            layoutControlItem36.MinSize = new Size(292, 25);
            layoutControlItem36.Name = "layoutControlItem1";
            layoutControlItem36.Size = new Size(292, 25);
            layoutControlItem36.SizeConstraintsType = SizeConstraintsType.Custom;
            layoutControlItem36.TextSize = new Size(105, 13);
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
            emptySpaceItem16.Location = new Point(0, 382);
            emptySpaceItem16.Name = "emptySpaceItem16";
            emptySpaceItem16.Size = new Size(793, 15);
            emptySpaceItem16.TextSize = new Size(0, 0);
            // 
            // NewTerminalPanel
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layout);
            Name = "NewTerminalPanel";
            ((ISupportInitialize)layoutControlGroup2).EndInit();
            ((ISupportInitialize)layoutControlItem5).EndInit();
            ((ISupportInitialize)layoutControlItem6).EndInit();
            ((ISupportInitialize)layoutControlItem7).EndInit();
            ((ISupportInitialize)emptySpaceItem6).EndInit();
            ((ISupportInitialize)layoutControlItem8).EndInit();
            ((ISupportInitialize)layoutControlItem9).EndInit();
            ((ISupportInitialize)emptySpaceItem7).EndInit();
            ((ISupportInitialize)layoutControlItem10).EndInit();
            ((ISupportInitialize)layoutControlItem11).EndInit();
            ((ISupportInitialize)layoutControlItem12).EndInit();
            ((ISupportInitialize)layoutControlItem13).EndInit();
            ((ISupportInitialize)layoutControlItem14).EndInit();
            ((ISupportInitialize)emptySpaceItem5).EndInit();
            ((ISupportInitialize)layoutControlItem15).EndInit();
            ((ISupportInitialize)layoutControlItem16).EndInit();
            ((ISupportInitialize)emptySpaceItem8).EndInit();
            ((ISupportInitialize)layoutControlItem17).EndInit();
            ((ISupportInitialize)layoutControlItem18).EndInit();
            ((ISupportInitialize)layoutControlItem19).EndInit();
            ((ISupportInitialize)layoutControlItem20).EndInit();
            ((ISupportInitialize)layoutControlItem21).EndInit();
            ((ISupportInitialize)emptySpaceItem9).EndInit();
            ((ISupportInitialize)layoutControlItem22).EndInit();
            ((ISupportInitialize)layoutControlItem23).EndInit();
            ((ISupportInitialize)emptySpaceItem10).EndInit();
            ((ISupportInitialize)layoutControlItem24).EndInit();
            ((ISupportInitialize)layoutControlItem25).EndInit();
            ((ISupportInitialize)layout).EndInit();
            layout.ResumeLayout(false);
            ((ISupportInitialize)StripEdit.Properties).EndInit();
            ((ISupportInitialize)CostEdit.Properties).EndInit();
            ((ISupportInitialize)DescriptionEdit.Properties).EndInit();
            ((ISupportInitialize)StatusEdit.Properties).EndInit();
            ((ISupportInitialize)InternalNumberEdit.Properties).EndInit();
            ((ISupportInitialize)CustomerNumberEdit.Properties).EndInit();
            ((ISupportInitialize)PartNumberEdit.Properties).EndInit();
            ((ISupportInitialize)UnitResistanceEdit.Properties).EndInit();
            ((ISupportInitialize)CSAminEdit.Properties).EndInit();
            ((ISupportInitialize)SeriesEdit.Properties).EndInit();
            ((ISupportInitialize)PlatingMaterialEdit.Properties).EndInit();
            ((ISupportInitialize)CSAmaxEdit.Properties).EndInit();
            ((ISupportInitialize)ManufacturerEdit.Properties).EndInit();
            ((ISupportInitialize)WeightEdit.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroup3).EndInit();
            ((ISupportInitialize)emptySpaceItem3).EndInit();
            ((ISupportInitialize)layoutControlItem32).EndInit();
            ((ISupportInitialize)layoutControlItem33).EndInit();
            ((ISupportInitialize)layoutControlItem34).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)emptySpaceItem13).EndInit();
            ((ISupportInitialize)emptySpaceItem15).EndInit();
            ((ISupportInitialize)Label_PartNumber).EndInit();
            ((ISupportInitialize)emptySpaceItem14).EndInit();
            ((ISupportInitialize)Label_InternalNumber).EndInit();
            ((ISupportInitialize)Label_CustomerNumber).EndInit();
            ((ISupportInitialize)emptySpaceItem2).EndInit();
            ((ISupportInitialize)layoutControlItem30).EndInit();
            ((ISupportInitialize)emptySpaceItem4).EndInit();
            ((ISupportInitialize)Label_Status).EndInit();
            ((ISupportInitialize)Label_Weight).EndInit();
            ((ISupportInitialize)Label_PlatingMaterial).EndInit();
            ((ISupportInitialize)Label_UnitResistance).EndInit();
            ((ISupportInitialize)Label_Description).EndInit();
            ((ISupportInitialize)Label_Series).EndInit();
            ((ISupportInitialize)Label_MinCSA).EndInit();
            ((ISupportInitialize)Label_MaxCSA).EndInit();
            ((ISupportInitialize)Label_Cost).EndInit();
            ((ISupportInitialize)Label_Strip).EndInit();
            ((ISupportInitialize)Label_Manufacturer).EndInit();
            ((ISupportInitialize)layoutControlItem4).EndInit();
            ((ISupportInitialize)layoutControlItem35).EndInit();
            ((ISupportInitialize)layoutControlItem36).EndInit();
            ((ISupportInitialize)textEdit5.Properties).EndInit();
            ((ISupportInitialize)textEdit7.Properties).EndInit();
            ((ISupportInitialize)textEdit9.Properties).EndInit();
            ((ISupportInitialize)textEdit6.Properties).EndInit();
            ((ISupportInitialize)textEdit10.Properties).EndInit();
            ((ISupportInitialize)emptySpaceItem16).EndInit();
            ResumeLayout(false);
        }
    }
}
