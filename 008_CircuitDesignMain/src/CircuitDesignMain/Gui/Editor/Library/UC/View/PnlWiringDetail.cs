/*
 * Shows one wiring library entry in a read-only panel. The constructor builds the designer layout
 * and puts a PnlShape in the shape area. InitUI blanks the text editors in the five grid layouts,
 * and SetDataToUI fills them from a LibraryInfo as text. The shape methods pass a type, a library
 * id and symbol and image lists on to the hosted PnlShape. The designer sets every editor to
 * ReadOnly, so a user can't type into them and their text changes only through these methods.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using NetDataPkg;

namespace CircuitDesignMain.Gui.Editor.Library.UC.View
{
    public partial class PnlWiringDetail : XtraUserControl, IUserInterface
    {
        /// <summary>
        /// Created once in the constructor, and used by every shape method afterwards.
        /// </summary>
        private PnlShape _shape;

        #region InitializeComponent

        public PnlWiringDetail()
        {
            InitializeComponent();

            _shape = new PnlShape();
            if(_shape != null)
            {
                // Docked to Fill so the shape view takes the whole of shapePanel, which sits in
                // the left cell of topLayout.
                shapePanel.Controls.Add(_shape);
                _shape.Dock = DockStyle.Fill;
            }
            _shape.InitSymbol();
        }

        #endregion

        /// <summary>
        /// 폼 초기화
        /// </summary>
        public void InitUI()
        {
            // The `as` cast gives null for labels, so only TextEdit children are blanked and
            // labels keep their captions. Only these five layouts are walked, so an editor moved
            // to another container would not be cleared here.
            foreach (var x in summaryLayout.Controls)
            {
                var textEdit = x as TextEdit;
                if(textEdit != null)
                    textEdit.Text = string.Empty;
            }
            foreach (var x in physicalLayout.Controls)
            {
                var textEdit = x as TextEdit;
                if (textEdit != null)
                    textEdit.Text = string.Empty;
            }
            foreach (var x in physicalLayout2.Controls)
            {
                var textEdit = x as TextEdit;
                if (textEdit != null)
                    textEdit.Text = string.Empty;
            }
            foreach (var x in electricalLayout.Controls)
            {
                var textEdit = x as TextEdit;
                if (textEdit != null)
                    textEdit.Text = string.Empty;
            }
            foreach (var x in etcLayout.Controls)
            {
                var textEdit = x as TextEdit;
                if (textEdit != null)
                    textEdit.Text = string.Empty;
            }
        }

        /// <summary>
        /// 폼에 데이터를 set
        /// </summary>
        /// <param name="data"></param>
        public void SetDataToUI(LibraryInfo data)
        {
            //SUMMARY(조견표)
            te_PartNo.Text          = data.LibBase.PARTNo;
            te_Material.Text        = data.EtcData.Material;
            // Numbers are shown with ToString, so a zero value appears as "0". Cost is the one
            // field that shows "-" for zero instead.
            te_CSA_AWG.Text         = data.PhysicalData.CSA.ToString();
            te_Color.Text           = data.EtcData.Color;
            // Cost defaults to "-" and is replaced only when it is nonzero. For example, a Cost of
            // 0 shows "-" and a Cost of 12.5 shows "12.5".
            te_Cost.Text            = "-";
            if (data.LibBase.Cost != 0)
                te_Cost.Text = data.LibBase.Cost.ToString();
            te_Manufacturer.Text    = data.LibBase.Manufacturer;
            te_Description.Text     = data.LibBase.Description;
            te_Subtype.Text         = data.LibBase.SubType;
            te_Weight.Text          = data.PhysicalData.Weight.ToString();
            te_LowTemperature.Text  = data.PhysicalData.AllowableLowTemp.ToString();
            te_HighTemperature.Text = data.PhysicalData.AllowableHighTemp.ToString();
            te_Size.Text            = data.PhysicalData.Size.ToString();
            te_Width.Text           = data.PhysicalData.Width.ToString();
            te_Height.Text          = data.PhysicalData.Height.ToString();
            te_Thickness.Text       = data.PhysicalData.Thickness.ToString();

            //Physical
            te_Depth.Text               = data.PhysicalData.Depth.ToString();
            te_LowHumidity.Text         = data.PhysicalData.LowHumidityRange.ToString();
            te_HighHumidity.Text        = data.PhysicalData.HighHumidityRange.ToString();
            te_WaterproofCapability.Text= data.PhysicalData.WaterProofCapability.ToString();
            te_InsulatedThickness.Text  = data.PhysicalData.InsulatedThickness.ToString();
            te_SpecificWeight.Text      = data.PhysicalData.SpecificWeight.ToString();
            te_SqL.Text                 = data.PhysicalData.SQ_L.ToString();
            te_SqH.Text                 = data.PhysicalData.SQ_H.ToString();
            te_MinoutsideDiameter.Text  = data.PhysicalData.MinOutSideDiameter.ToString();
            te_MaxoutsideDiameter.Text  = data.PhysicalData.MaxOutSideDiameter.ToString();
            te_MinCSA.Text              = data.PhysicalData.MinCSA.ToString();
            te_MaxCSA.Text              = data.PhysicalData.MaxCSA.ToString();

            //Electrical
            te_ConductorResistance.Text = data.ElectricalData.ConductorResistance.ToString();
            te_ContactResistance.Text   = data.ElectricalData.ContactResisTance.ToString();
            te_InsulationResistance.Text= data.ElectricalData.InsulationResistance.ToString();
            te_CurrentRating.Text       = data.ElectricalData.CurrentRating.ToString();
            te_AllowableCurrent.Text    = data.ElectricalData.AllowableCurrent.ToString();
            te_RatedVoltage.Text        = data.ElectricalData.RatedVoltage.ToString();

            //Etc
            te_Waterproof.Text          = data.EtcData.WaterProof.ToString();
            te_Sealtype.Text            = data.EtcData.SealType;
            te_Plate.Text               = data.EtcData.Plate;
            // These three values sit in the Etc grid on screen but are read from PhysicalData, not
            // EtcData.
            te_JCSA.Text                = data.PhysicalData.JCSA.ToString();
            te_MaxDiameter.Text         = data.PhysicalData.MaxDiameter.ToString();
            te_StandardLength.Text      = data.PhysicalData.StandardLength.ToString();

        }



        #region SHAPE

        public void InitShapeUI(string type)
        {
            // Sets only the type and rebuilds the radio group. Id, symbol lists and image lists
            // are left as they were.
            _shape.Type = type;
            _shape.InitRadioGroup();
        }

        public void ClearShapeData()
        {
            _shape.ClearShape();
        }

        public void SetShapeDataToUI(string type, string libraryId, List<string> symbolIds, List<string> imageIds, List<SzImageFile> imageMap)
        {
            // Id and Type are assigned first, so InitializeData and SetRadioGroup run with the new
            // values even when the lists turn out to be null.
            _shape.Id   = libraryId;
            _shape.Type = type;
            _shape.InitializeData();
            _shape.SetRadioGroup();
            // If any of the three lists is null, none of them is assigned and both track-bar
            // setups are skipped.
            if (symbolIds == null) return;
            if (imageIds == null) return;
            if (imageMap == null) return;
            _shape.SymbolIds = symbolIds;
            _shape.ImageIds = imageIds;
            _shape.ImageMap = imageMap;
            // The track bars are built only after all three lists have been assigned to _shape.
            _shape.SetSymbolTrackBar();
            _shape.SetImageTrackBar();
        }

        #endregion
    }
}
