/*
 * Provides a user control for entering one new device record. The constructor loads manufacturers
 * from the library database and takes a map of existing devices, fills the Type and Manufacturer
 * lists, and sets localized captions. Edit-value-changing handlers on the internal number, part
 * number and type editors set four flags, and CheckExist enables Save only when all four are true.
 * The Save click builds a Device from the editor texts and stores it in the public _newDevice
 * field. The buttons also carry DialogResult OK and Cancel from the designer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using NetDataPkg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MongoDB.Driver;
using NetDataPkg.NewLibData;
using CircuitDesignPresentor.Network;
using CommPackage;
using AccessConfigService;
using ProjectSystem;
using Localization;
using MongoDB.Bson;
using LocalizationPackage;
using NewLibrary.Helper;

namespace NewLibrary.Panel
{
    public partial class NewDevicePanel : DevExpress.XtraEditors.XtraUserControl
    {
        private AboveApp _app;
        private MenuLocalizer _loc;

        /// <summary>
        /// Starts as an empty Device and is replaced each time Save is clicked.
        /// </summary>
        public Device _newDevice = new Device();
        private Dictionary<string, Device> _deviceMap = new Dictionary<string, Device>();
        /// <summary>
        /// Filled once from the device map; duplicate checks use the HashSet's default comparer,
        /// which is an exact, case-sensitive match.
        /// </summary>
        private HashSet<string> _partNumSet = new HashSet<string>();
        /// <summary>
        /// Holds types trimmed and upper-cased, so " ab" and "AB" become one list entry.
        /// </summary>
        private HashSet<string> _TypeSet = new HashSet<string>();
        private Dictionary<string, Manufacturer> _mfrMap = new Dictionary<string, Manufacturer>();

        private string _dbName = "";
        /// <summary>
        /// These flags feed CheckExist. _existMN, _existIN and _existType are true when the part
        /// number, internal number and type are non-empty. _dupliPN is true when the part number is
        /// not already in _partNumSet.
        /// </summary>
        private bool _existMN = false;
        private bool _existIN = false;
        private bool _existType = false;
        private bool _dupliPN = false;

        public NewDevicePanel(Dictionary<string, Device> deviceMap, AboveApp app)
        {
            InitializeComponent();

            _app = app;
            _loc = _app.Localizer;
            // The database name is derived from the configured domain and the Library app name;
            // the manufacturer query and the dropdown both depend on it.
            _dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Library.ToString());
            _mfrMap = NetObjGetter.FindDocuments<Manufacturer>(_dbName, CollectionNames.Manufacturer, (IMongoFields)null);
            _deviceMap = deviceMap;
            InitPanelSetting();
            SetFieldName();
        }

        private void SetFieldName()
        {
            // The " *" suffix marks the three fields whose emptiness CheckExist tests: part
            // number, internal number and type.
            Label_PartNumber.Text = _loc.GetCaption(MenuStrings.Library_Device_PartNumber) + " *";
            Label_InternalNumber.Text = _loc.GetCaption(MenuStrings.Library_Device_InternalPartNumber) + " *";
            Label_CustomerNumber.Text = _loc.GetCaption(MenuStrings.Library_Device_ManufacturerPartNumber);
            Label_Type.Text = _loc.GetCaption(MenuStrings.Library_Device_Type) + " *";
            Label_Manufacturer.Text = _loc.GetCaption(MenuStrings.Library_Master_Manufacturer);
            Label_Description.Text = _loc.GetCaption(MenuStrings.Library_Device_Description);

            Label_CurrentRating.Text = _loc.GetCaption(MenuStrings.Library_Device_Current);
            Label_RatedVoltage.Text = _loc.GetCaption(MenuStrings.Library_Device_Voltage);
            Label_AllowableCurrent.Text = _loc.GetCaption(MenuStrings.Library_Device_Ampacity);
            Label_ContactResistance.Text = _loc.GetCaption(MenuStrings.Library_Device_ContactResistance);
            Label_UnitResistance.Text = _loc.GetCaption(MenuStrings.Library_Device_UnitResistance);
            Label_Watt.Text = _loc.GetCaption(MenuStrings.Library_Device_Watt);

            Label_Weight.Text = _loc.GetCaption(MenuStrings.Library_Master_Weight);
            Label_Cost.Text = _loc.GetCaption(MenuStrings.Library_Master_Cost);
            Label_Status.Text = _loc.GetCaption(MenuStrings.Library_Master_Status);

            Btn_Cancel.Text = _loc.GetCaption(MenuStrings.Define_Cancel);
            Btn_Save.Text = _loc.GetCaption(MenuStrings.Define_Save);
        }

        private void InitPanelSetting()
        {
            // Save starts disabled because all four flags start false and no handler has run yet.
            Btn_Save.Enabled = false;
            foreach(var deviceInfo in _deviceMap.Values)
            {
                _partNumSet.Add(deviceInfo.PartNumber);
                var Type = deviceInfo.Type.Trim().ToUpperInvariant();
                if (!string.IsNullOrEmpty(Type))
                {
                  _TypeSet.Add(Type);
                }
            }
            TypeEdit.Properties.Items.AddRange(_TypeSet.ToArray());
            foreach (var manufacturerInfo in _mfrMap.Values)
            {
                ManufacturerEdit.Properties.Items.Add(manufacturerInfo.Name);
            }
            // With the text editor disabled, a manufacturer can only be picked from the loaded
            // names and not typed.
            ManufacturerEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        }

        private void cancelSimpleButton_Click(object sender, EventArgs e)
        {
        }

        private void saveSimpleButton_Click(object sender, EventArgs e)
        {
            // Each save gets a fresh ObjectId string as its Id. Numeric fields that fail
            // conversion become 0, but ContactResistance, UnitResistance and Cost stay as raw
            // text.
            Device newDevice = new Device
            {
                Id = ObjectId.GenerateNewId().ToString(),
                PartNumber = PartNumberEdit.Text,
                InternalNumber = InternalNumberEdit.Text,
                CustomerNumber = CustomerNumberEdit.Text,
                Type = TypeEdit.Text,
                Manufacturer = ManufacturerEdit.Text,
                Description = DescriptionEdit.Text,

                CurrentRating = TextConvert.ToDoubleOrZero(CurrentRatingEdit.Text),
                RatedVoltage = TextConvert.ToDoubleOrZero(RatedVoltageEdit.Text),
                AllowableCurrent = TextConvert.ToDoubleOrZero(AllowableCurrentEdit.Text),
                ContactResistance = ContactResistanceEdit.Text,
                UnitResistance = UnitResistanceEdit.Text,
                Watt = TextConvert.ToDoubleOrZero(WattEdit.Text),
                Cost = CostEdit.Text,
                Weight = TextConvert.ToDoubleOrZero(WeightEdit.Text),
                Status = StatusComboBoxEdit.Text
            };
            // Keeps Cost an empty string rather than null when the editor text is null.
            if (string.IsNullOrEmpty(newDevice.Cost)) newDevice.Cost = "";
            _newDevice = newDevice;
        }

        private void InternalNumberEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewValue.ToString())) _existIN = false;
            else _existIN = true;
            CheckExist();
        }

        private void ManufacturerNumberEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewValue.ToString())) _existMN = false;
            else _existMN = true;

            // Convert.ToString turns a null value into "". For example, typing a part number that
            // is already in the map shows the duplicate message, sets _dupliPN to false and
            // disables Save.
            if (_partNumSet.Contains(Convert.ToString(e.NewValue))){
                partNumCheckLabel.Text = _loc.GetCaption(MenuStrings.Library_Notify_DuplicatePartNumber) + " : " + _loc.GetCaption(MenuStrings.Library_Device_PartNumber);
                _dupliPN = false;
            }
            else{
                partNumCheckLabel.Text = "";
                _dupliPN = true;
            }

            CheckExist();
        }

        private void TypeEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (e.NewValue != null)
            {
                // Removes every space and upper-cases the text, so " ab c" becomes "ABC".
                // InitPanelSetting only trims the ends, so a stored type "A B" is listed as "A B",
                // while typing it yields "AB".
                string tmp = e.NewValue.ToString().Replace(" ", "");
                e.NewValue = tmp.ToUpper();
            }
            if (string.IsNullOrEmpty(Convert.ToString(e.NewValue))) _existType = false;
            else _existType = true;
            CheckExist();
        }

        private void CheckExist()
        {
            // Only the combination of all three fields being non-empty and the part number being
            // new enables Save. Each handler re-evaluates this on every keystroke-level change.
            if (_existIN && _existMN && _existType && _dupliPN) Btn_Save.Enabled = true;
            else Btn_Save.Enabled = false;
        }
    }
}
