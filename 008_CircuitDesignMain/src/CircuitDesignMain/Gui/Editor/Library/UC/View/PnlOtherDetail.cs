/*
 * A read-only detail view for one library part: the constructor builds the designer layout and
 * docks a single PnlShape into shapePanel, InitUI blanks every text editor, and SetDataToUI fills
 * them from a LibraryInfo. The shape methods all act on that one embedded PnlShape. InitShapeUI
 * and SetShapeDataToUI each set its Type before calling its own setup methods.
 */
using System.Windows.Forms;
using CircuitDesignPackage.Data;

namespace CircuitDesignMain.Gui.Editor.Library.UC.View {
	public partial class PnlOtherDetail : DevExpress.XtraEditors.XtraUserControl, IUserInterface {
		/// <summary>
		/// Created once in the constructor and used by every shape method below; it is never
		/// replaced.
		/// </summary>
		private PnlShape _shape;

		public PnlOtherDetail() {
			InitializeComponent();

			_shape = new PnlShape();
			if (_shape != null) {
				shapePanel.Controls.Add(_shape);
				_shape.Dock = DockStyle.Fill;
			}

			/* Symobol 정보 적용 */
			_shape.InitSymbol();
		}
		/// <summary>
		/// Clears only TextEdit children of the five layout tables, so labels keep their text.
		/// Every TextEdit declared in the designer sits in one of these tables, so all of them end
		/// up empty.
		/// </summary>
		public void InitUI() {
			foreach (object control in this.summaryLayout.Controls) {
				var textEdit = control as DevExpress.XtraEditors.TextEdit;
				if (textEdit != null) textEdit.Text = string.Empty;
			}

			foreach (object control in this.physicalLayout.Controls) {
				var textEdit = control as DevExpress.XtraEditors.TextEdit;
				if (textEdit != null) textEdit.Text = string.Empty;
			}

			foreach (object control in this.physicalLayout2.Controls) {
				var textEdit = control as DevExpress.XtraEditors.TextEdit;
				if (textEdit != null) textEdit.Text = string.Empty;
			}

			foreach (object control in this.electricalLayout.Controls) {
				var textEdit = control as DevExpress.XtraEditors.TextEdit;
				if (textEdit != null) textEdit.Text = string.Empty;
			}

			foreach (object control in this.etcLayout.Controls) {
				var textEdit = control as DevExpress.XtraEditors.TextEdit;
				if (textEdit != null) textEdit.Text = string.Empty;
			}
		}

		/// <summary>
		/// Dereferences data and its LibBase, EtcData, PhysicalData and ElectricalData without null
		/// checks. Numbers go through ToString, so they use the current culture's format.
		/// </summary>
		public void SetDataToUI(LibraryInfo data) {
			te_PartNo.Text = data.LibBase.PARTNo;
			te_SerialNo.Text = data.LibBase.SerialNo;
			te_CustomerNo.Text = data.LibBase.CustomerNo;
			// A cost of exactly 0.0 is shown as "-". For example, 0.0 gives "-" and 12.5 gives
			// "12.5".
			te_Cost.Text = "-";
			if (data.LibBase.Cost != 0.0) te_Cost.Text = data.LibBase.Cost.ToString();
			// The pin count is read from EtcData, not LibBase, even though it appears in the
			// summary table.
			te_Pin.Text = data.EtcData.PinNum.ToString();
			te_Manufacturer.Text = data.LibBase.Manufacturer;
			te_Description.Text = data.LibBase.Description;
			te_Subtype.Text = data.LibBase.SubType;

			// Physical
			te_Weight.Text = data.PhysicalData.Weight.ToString();
			te_LowTemperature.Text = data.PhysicalData.AllowableLowTemp.ToString();
			te_HighTemperature.Text = data.PhysicalData.AllowableHighTemp.ToString();
			te_Size.Text = data.PhysicalData.Size.ToString();
			te_Width.Text = data.PhysicalData.Width.ToString();
			te_Height.Text = data.PhysicalData.Height.ToString();
			te_Thickness.Text = data.PhysicalData.Thickness.ToString();
			te_Depth.Text = data.PhysicalData.Depth.ToString();
			te_LowHumidity.Text = data.PhysicalData.LowHumidityRange.ToString();
			te_HighHumidity.Text = data.PhysicalData.HighHumidityRange.ToString();
			te_WaterproofCapability.Text = data.PhysicalData.WaterProofCapability.ToString();
			te_InsulatedThickness.Text = data.PhysicalData.InsulatedThickness.ToString();
			te_SpecificWeight.Text = data.PhysicalData.SpecificWeight.ToString();
			te_SqL.Text = data.PhysicalData.SQ_L.ToString();
			te_SqH.Text = data.PhysicalData.SQ_H.ToString();
			te_MinoutsideDiameter.Text = data.PhysicalData.MinOutSideDiameter.ToString();
			te_MaxoutsideDiameter.Text = data.PhysicalData.MaxOutSideDiameter.ToString();
			te_MinCSA.Text = data.PhysicalData.MinCSA.ToString();
			te_MaxCSA.Text = data.PhysicalData.MaxCSA.ToString();

			// Electrical
			te_ConductorResistance.Text = data.ElectricalData.ConductorResistance.ToString();
			te_ContactResistance.Text = data.ElectricalData.ContactResisTance.ToString();
			te_InsulationResistance.Text = data.ElectricalData.InsulationResistance.ToString();
			te_CurrentRating.Text = data.ElectricalData.CurrentRating.ToString();
			te_AllowableCurrent.Text = data.ElectricalData.AllowableCurrent.ToString();
			te_RatedVoltage.Text = data.ElectricalData.RatedVoltage.ToString();

			// Etc
			te_Waterproof.Text = data.EtcData.WaterProof.ToString();
			te_Sealtype.Text = data.EtcData.SealType;
			te_Plate.Text = data.EtcData.Plate;
			te_Material.Text = data.EtcData.Material;
			te_Materialcode.Text = data.EtcData.MaterialCode;
			te_Color.Text = data.EtcData.Color;
		}


		/// <summary>
		/// Type is assigned before InitRadioGroup, so the radio group is built for the new type.
		/// </summary>
		public void InitShapeUI(string type) {
			_shape.Type = type;
			_shape.InitRadioGroup();
		}


		public void ClearShapeData() {
			_shape.ClearShape();
		}

		/// <summary>
		/// Id and Type are set before InitializeData and SetRadioGroup run. If any of the three
		/// lists is null, the method returns after the radio group step, and the track bars are not
		/// set.
		/// </summary>
		public void SetShapeDataToUI(string type, string libraryId, System.Collections.Generic.List<string> symbolIds, System.Collections.Generic.List<string> imageIds, System.Collections.Generic.List<NetDataPkg.SzImageFile> imageMap) {
			_shape.Id = libraryId;
			_shape.Type = type;
			_shape.InitializeData();
			_shape.SetRadioGroup();

			if (symbolIds == null) return;
			if (imageIds == null) return;
			if (imageMap == null) return;

			// The three lists are assigned before the two track bar calls, so those calls see the
			// new lists.
			_shape.SymbolIds = symbolIds;
			_shape.ImageIds = imageIds;
			_shape.ImageMap = imageMap;
			_shape.SetSymbolTrackBar();
			_shape.SetImageTrackBar();
		}

	}


}
