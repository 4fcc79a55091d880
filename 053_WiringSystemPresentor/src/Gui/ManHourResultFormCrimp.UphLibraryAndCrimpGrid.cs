/*
 * Builds the crimp man-hour result screen: one XtraTab page per crimp result, each holding a
 * banded grid with one row per circuit, plus a separate single row of plant-level UPH values.
 * setMHTabPage drives the per-result flow: it creates a view and grid control, defines columns
 * through crimpGridViewColumnSet, adds the tab, fills data with crimpGridViewDataSet, then
 * best-fits the columns. crimpGridViewDataSet derives its DataTable schema from the view's
 * columns, so the columns must exist before it runs. getUPHLibrary writes the chosen plant's UPH
 * table into the shared sUPH field and appends it as one row to a table the caller supplies. The
 * fill methods read the form's mResult, subListMap and xtraTabControl fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using WiringSystem.Presentor.Bom;
// using WiringSystem.Presentor.Manager; (no file declares this namespace)
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Gui
{
	/// <summary>
	/// 압착
	/// </summary>
	public partial class ManHourResultFormCrimp : XtraForm
	{
		#region Settings

		/// <summary>
		/// 압착
		/// </summary>
		private void getUPHLibrary(DataTable dt, string PlantName)
		{
			// First with a predicate throws InvalidOperationException when no pool's Place.Name
			// equals PlantName; string.Equals here is an exact, case-sensitive comparison, and if
			// several pools share the name only the first one is used.
			var uphPools = HarnessAppSettings.ManHourManagerDB.Items<ManHourUphDataPool>();
			// sUPH is form-level state, so each call replaces whatever plant table an earlier call
			// stored there.
			sUPH = uphPools.First(mUPH => mUPH.Place.Name.Equals(PlantName)).UPHinfoMap;

			// dt must already hold a "Category" column and a column for every name assigned below,
			// because the DataRow indexer throws ArgumentException for an absent column; the
			// operation column names are the same ones the circuit rows use in
			// crimpGridViewDataSet, so the plant rates and per-circuit values can line up.
			DataRow cRow = dt.NewRow();
			// Category is filled with a fixed label so this reference row can be told apart from
			// data rows in the same table.
			cRow["Category"] = "작업 UPH";
			cRow["CrimpNormalDuplex"] = sUPH.CrimpNormalDuplex;
			cRow["CrimpNormalDuplexMs"] = sUPH.CrimpNormalDuplexMs;
			cRow["CrimpNormalSide"] = sUPH.CrimpNormalSide;
			cRow["CrimpNormalSideMs"] = sUPH.CrimpNormalSideMs;
			cRow["CrimpNormalNone"] = sUPH.CrimpNormalNone;
			cRow["CrimpNormalNoneMs"] = sUPH.CrimpNormalNoneMs;
			cRow["CrimpNormalTwist"] = sUPH.CrimpNormalTwist;
			cRow["CrimpNormalMdps"] = sUPH.CrimpNormalMdps;
			cRow["CrimpDoubleDuplex"] = sUPH.CrimpDoubleDuplex;
			cRow["CrimpDoubleDuplexMs"] = sUPH.CrimpDoubleDuplexMs;
			cRow["CrimpDoubleSide"] = sUPH.CrimpDoubleSide;
			cRow["CrimpDoubleSideMs"] = sUPH.CrimpDoubleSideMs;
			cRow["CrimpSealDuplex"] = sUPH.CrimpSealDuplex;
			cRow["CrimpSealDuplexMs"] = sUPH.CrimpSealDuplexMs;
			cRow["CrimpSealSideNormal"] = sUPH.CrimpSealSideNormal;
			cRow["CrimpSealSideNormalMs"] = sUPH.CrimpSealSideNormalMs;
			cRow["CrimpSealSideNone"] = sUPH.CrimpSealSideNone;
			cRow["CrimpSealSideNoneMs"] = sUPH.CrimpSealSideNoneMs;
			cRow["CrimpSealSideSideDouble"] = sUPH.CrimpSealSideSideDouble;
			cRow["CrimpSealDuplexTwist"] = sUPH.CrimpSealDuplexTwist;
			cRow["CrimpSealSideTwist"] = sUPH.CrimpSealSideTwist;
			cRow["SpecialCutShield1Core"] = sUPH.SpecialCutShield1Core;
			cRow["SpecialCutShield2Core"] = sUPH.SpecialCutShield2Core;
			cRow["SpecialCutShield3Core"] = sUPH.SpecialCutShield3Core;
			cRow["SpecialCutShield4Core"] = sUPH.SpecialCutShield4Core;
			cRow["SpecialCutShield5Core"] = sUPH.SpecialCutShield5Core;
			cRow["SpecialCutShield6Core"] = sUPH.SpecialCutShield6Core;
			cRow["SpecialCutShield7Core"] = sUPH.SpecialCutShield7Core;
			cRow["SpecialCutShield8Core"] = sUPH.SpecialCutShield8Core;
			cRow["SpecialCutShield9Core"] = sUPH.SpecialCutShield9Core;
			cRow["SpecialCutShield10Core"] = sUPH.SpecialCutShield10Core;
			cRow["SpecialCutTwistLeadWire"] = sUPH.SpecialCutTwistLeadWire;
			cRow["SpecialCut_050_080"] = sUPH.SpecialCut_050_080;
			cRow["SpecialCut_081_250"] = sUPH.SpecialCut_081_250;
			cRow["SpecialCut_251_600"] = sUPH.SpecialCut_251_600;
			cRow["SpecialCutBattLeadWire"] = sUPH.SpecialCutBattLeadWire;
			cRow["SpecialCutWheelSenserMarking"] = sUPH.SpecialCutWheelSenserMarking;
			cRow["SpecialCutWheelSenser"] = sUPH.SpecialCutWheelSenser;
			cRow["StripEpbStrip1"] = sUPH.StripEpbStrip1;
			cRow["StripEpbStrip2"] = sUPH.StripEpbStrip2;
			cRow["StripEpbStrip3"] = sUPH.StripEpbStrip3;
			cRow["SemiAutoSealStripCrimp"] = sUPH.SemiAutoSealStripCrimp;
			cRow["SemiAutoStripCrimp"] = sUPH.SemiAutoStripCrimp;
			cRow["BCrimpStube"] = sUPH.BCrimpStube;
			cRow["BCrimpStubeShield"] = sUPH.BCrimpStubeShield;
			cRow["BCrimpPVC"] = sUPH.BCrimpPVC;
			cRow["BCrimpSleev"] = sUPH.BCrimpSleev;
			cRow["BCrimpInsulator"] = sUPH.BCrimpInsulator;
			cRow["BCrimpBracket"] = sUPH.BCrimpBracket;
			cRow["BCrimpGrommet"] = sUPH.BCrimpGrommet;
			cRow["BCrimpRubberCover"] = sUPH.BCrimpRubberCover;
			cRow["BCrimpLampPVC"] = sUPH.BCrimpLampPVC;
			cRow["BCrimpLampHousing"] = sUPH.BCrimpLampHousing;
			cRow["BCrimpLampTube"] = sUPH.BCrimpLampTube;
			cRow["BCrimpLampInnerSeal"] = sUPH.BCrimpLampInnerSeal;
			cRow["BCrimpLampSeal"] = sUPH.BCrimpLampSeal;
			cRow["BCrimpSeal"] = sUPH.BCrimpSeal;
			cRow["BCrimpSealShield"] = sUPH.BCrimpSealShield;
			cRow["BCrimpShieldPull"] = sUPH.BCrimpShieldPull;
			cRow["BCrimpShield1StTaping"] = sUPH.BCrimpShield1StTaping;
			cRow["BCrimpShield1StSTube"] = sUPH.BCrimpShield1StSTube;
			cRow["BCrimpShieldCut"] = sUPH.BCrimpShieldCut;
			cRow["BCrimpShieldInnerStrip"] = sUPH.BCrimpShieldInnerStrip;
			cRow["BCrimpTwistStrip"] = sUPH.BCrimpTwistStrip;
			cRow["BCrimpMJointStrip"] = sUPH.BCrimpMJointStrip;
			cRow["BCrimpEndingCut"] = sUPH.BCrimpEndingCut;
			cRow["BCrimpShieldCoreCut"] = sUPH.BCrimpShieldCoreCut;
			cRow["SemiAutoLampSJoint"] = sUPH.SemiAutoLampSJoint;
			cRow["SemiAutoSJoint_030_Under"] = sUPH.SemiAutoSJoint_030_Under;
			cRow["SemiAutoSJoint_031_050"] = sUPH.SemiAutoSJoint_031_050;
			cRow["SemiAutoShield_030_Under"] = sUPH.SemiAutoShield_030_Under;
			cRow["SemiAutoShield_031_050"] = sUPH.SemiAutoShield_031_050;
			cRow["SemiAutoInnerShield"] = sUPH.SemiAutoInnerShield;
			cRow["SemiAutoSeal_030_Under"] = sUPH.SemiAutoSeal_030_Under;
			cRow["SemiAutoSeal_031_Over"] = sUPH.SemiAutoSeal_031_Over;
			cRow["SemiAutoDouble_030_Under"] = sUPH.SemiAutoDouble_030_Under;
			cRow["SemiAutoDouble_031_Ovewr"] = sUPH.SemiAutoDouble_031_Ovewr;
			cRow["SemiAutoSquib"] = sUPH.SemiAutoSquib;
			cRow["SemiAutoLamp"] = sUPH.SemiAutoLamp;
			cRow["SemiAutoSmallWire"] = sUPH.SemiAutoSmallWire;
			cRow["SemiAuto_030_Under"] = sUPH.SemiAuto_030_Under;
			cRow["SemiAuto_031_049"] = sUPH.SemiAuto_031_049;
			cRow["SemiAuto_050_099"] = sUPH.SemiAuto_050_099;
			cRow["SemiAuto_100_150"] = sUPH.SemiAuto_100_150;
			cRow["SemiAuto_151_300"] = sUPH.SemiAuto_151_300;
			cRow["SemiAuto_301_Over"] = sUPH.SemiAuto_301_Over;
			cRow["SemiAutoUsmSide"] = sUPH.SemiAutoUsmSide;
			cRow["SemiAutoUsmDuplex"] = sUPH.SemiAutoUsmDuplex;
			cRow["EndingSJointTaping"] = sUPH.EndingSJointTaping;
			cRow["EndingShieldTaping"] = sUPH.EndingShieldTaping;
			cRow["EndingSpotTaping"] = sUPH.EndingSpotTaping;
			cRow["EndingSTubeRingTml"] = sUPH.EndingSTubeRingTml;
			cRow["EndingSTubeShield"] = sUPH.EndingSTubeShield;
			cRow["EndingSTubeJoint"] = sUPH.EndingSTubeJoint;
			cRow["EndingSTubeSmall"] = sUPH.EndingSTubeSmall;
			cRow["EndingSTubeHev"] = sUPH.EndingSTubeHev;
			cRow["EndingSTubeHeatGun"] = sUPH.EndingSTubeHeatGun;
			cRow["EndingInjectionConn1"] = sUPH.EndingInjectionConn1;
			cRow["EndingInjectionConn2"] = sUPH.EndingInjectionConn2;
			cRow["EndingInjectionConn3"] = sUPH.EndingInjectionConn3;
			cRow["EndingInjectionBranch"] = sUPH.EndingInjectionBranch;
			cRow["EndingTwist3000_Side"] = sUPH.EndingTwist3000_Side;
			cRow["EndingTwist6000_Side"] = sUPH.EndingTwist6000_Side;
			cRow["EndingTwist9000_Side"] = sUPH.EndingTwist9000_Side;
			cRow["EndingTwist3000_Small"] = sUPH.EndingTwist3000_Small;
			cRow["EndingTwist6000_Small"] = sUPH.EndingTwist6000_Small;
			cRow["EndingTwist9000_Small"] = sUPH.EndingTwist9000_Small;
			cRow["EndingTwist3000_Duplex"] = sUPH.EndingTwist3000_Duplex;
			cRow["EndingTwist6000_Duplex"] = sUPH.EndingTwist6000_Duplex;
			cRow["EndingTwist9000_Duplex"] = sUPH.EndingTwist9000_Duplex;
			cRow["EndingTwist3Core"] = sUPH.EndingTwist3Core;
			cRow["Check_Epb_SubColor"] = sUPH.Check_Epb_SubColor;
			cRow["Check_Epb_Marking"] = sUPH.Check_Epb_Marking;
			cRow["Check_WithStandVol"] = sUPH.Check_WithStandVol;
			cRow["Check_WithStandVolWater"] = sUPH.Check_WithStandVolWater;
			cRow["Check_RingTmlAirCheck"] = sUPH.Check_RingTmlAirCheck;
			cRow["Check_Gate"] = sUPH.Check_Gate;
			// The row becomes part of the table only here; each further call appends one more
			// reference row rather than replacing the previous one.
			dt.Rows.Add(cRow);
		}

		/// <summary>
		/// 압착(UPH XtraTabPage 구성)
		/// </summary>
		private void setMHTabPage()
		{
			// Tabs are appended in mResult order and existing pages are never cleared, so an empty
			// mResult adds nothing and a second call duplicates every page.
			foreach (ResultMhCrimp mh in mResult)
			{
				// Each result gets its own view and grid control, so the per-tab grids share no
				// columns or data.
				var gridViewCrimp = new BandedGridView();
				// Cell merging joins vertically adjacent equal values, and HTML drawing lets
				// headers carry markup.
				gridViewCrimp.OptionsView.AllowCellMerge = true;
				gridViewCrimp.OptionsView.AllowHtmlDrawHeaders = true;
				// Auto width is turned off for both print and screen so column widths come from
				// BestFitColumns at the end instead of being squeezed into the control's width.
				gridViewCrimp.OptionsPrint.AutoWidth = false;
				gridViewCrimp.OptionsView.ColumnAutoWidth = false;
				gridViewCrimp.OptionsView.EnableAppearanceEvenRow = true;
				gridViewCrimp.OptionsView.ShowGroupPanel = false;
				gridViewCrimp.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
				gridViewCrimp.OptionsView.ShowIndicator = false;
				gridViewCrimp.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
				// Every tab's view is wired to the same bandedGridView_CustomDrawCell handler, so
				// any custom drawing applies to all of them alike.
				gridViewCrimp.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(bandedGridView_CustomDrawCell);

				var gridControl = new DevExpress.XtraGrid.GridControl();
				// The view is made the main view, registered in ViewCollection and linked back
				// through its GridControl property, so the view and the control refer to each
				// other.
				gridControl.MainView = gridViewCrimp;
				gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewCrimp });
				gridControl.Dock = DockStyle.Fill;

				gridViewCrimp.GridControl = gridControl;

				// Must run before crimpGridViewDataSet, which builds its DataTable from this
				// view's column list; with no columns defined the table would have no columns and
				// every row assignment would throw.
				crimpGridViewColumnSet(gridViewCrimp);
				var tabPage = new XtraTabPage();
				tabPage.Controls.Add(gridControl);
                // Tab title example: PartNumber "LINE_A_12345.xlsx" with an empty RevNumber keeps
                // only the text after the last underscore, "12345.xlsx"; with RevNumber "02" the
                // full PartNumber is kept and the revision appended, "LINE_A_12345.xlsx-02".
                string text = string.IsNullOrEmpty(mh.RevNumber) ? mh.PartNumber.Split('_').Last() : mh.PartNumber + "-" + mh.RevNumber;
				// ".xlsx" is removed before ".xls"; in the other order "12345.xlsx" would turn
				// into "12345x". The examples above end up as "12345" and "LINE_A_12345-02".
				tabPage.Text = text.Replace(".xlsx", "").Replace(".xls", "");
				xtraTabControl.TabPages.Add(tabPage);

				// Data is bound only after the page is in the tab control.
				crimpGridViewDataSet(gridControl, gridViewCrimp, mh);

				// Best-fit runs after binding so the widths are measured against the loaded cell
				// content.
				gridViewCrimp.BestFitColumns();
			}
		}

		/// <summary>
		/// Fills one result's grid: builds a DataTable that mirrors the view's columns, writes one
		/// row per circuit with header fields, UPH values and, when a matching wire record exists,
		/// that wire's details, then binds the table to the grid control.
		/// </summary>
		private void crimpGridViewDataSet(DevExpress.XtraGrid.GridControl gridControl, BandedGridView gridViewCrimp, ResultMhCrimp mh)
		{
			DataTable dt = new DataTable();
			// Each DataColumn takes the grid column's FieldName and ColumnType, so the table
			// schema and the grid binding stay in step without a second column list.
			foreach (var col in gridViewCrimp.Columns)
			{
				var column = col as BandedGridColumn;
				var dc = new DataColumn(column.FieldName);
				dc.DataType = column.ColumnType;
				dt.Columns.Add(dc);
			}
			// mh.ResultMH pairs a circuit key with that circuit's UPH_Info; each pair yields
			// exactly one row, and an empty ResultMH gives an empty table that is still bound.
			foreach (var CirResultMH in mh.ResultMH)
			{
				UPH_Info uph = CirResultMH.Value;

				DataRow row = dt.NewRow();
				// Model, Item and the plan date parts repeat the same result-level values on every
				// circuit row.
				row["Model"] = mh.Project;
				row["Item"] = mh.Item;
				// The PartNumber cell example: "LINE_ab-123-sub.xls" keeps "ab-123-sub.xls",
				// uppercases it to "AB-123-SUB.XLS", then drops the suffix, giving "AB-123";
				// uppercasing first lets the suffix match whatever its original case.
				row["PartNumber"] = mh.PartNumber.Split('_').Last().ToUpper().Replace("-SUB.XLS", "");
				row["Plan_Y"] = mh.Plan_Y;
				row["Plan_M"] = mh.Plan_M;
				row["Plan_D"] = mh.Plan_D;
				// The circuit key goes into the row as-is and is also the value matched against
				// cir_no further down.
				row["Circuit"] = CirResultMH.Key;

				// The UPH values are copied field by field from UPH_Info into columns of the same
				// name as in getUPHLibrary's reference row.
				row["CrimpNormalDuplex"] = uph.CrimpNormalDuplex;
				row["CrimpNormalDuplexMs"] = uph.CrimpNormalDuplexMs;
				row["CrimpNormalSide"] = uph.CrimpNormalSide;
				row["CrimpNormalSideMs"] = uph.CrimpNormalSideMs;
				row["CrimpNormalNone"] = uph.CrimpNormalNone;
				row["CrimpNormalNoneMs"] = uph.CrimpNormalNoneMs;
				row["CrimpNormalTwist"] = uph.CrimpNormalTwist;
				row["CrimpNormalMdps"] = uph.CrimpNormalMdps;
				row["CrimpDoubleDuplex"] = uph.CrimpDoubleDuplex;
				row["CrimpDoubleDuplexMs"] = uph.CrimpDoubleDuplexMs;
				row["CrimpDoubleSide"] = uph.CrimpDoubleSide;
				row["CrimpDoubleSideMs"] = uph.CrimpDoubleSideMs;
				row["CrimpSealDuplex"] = uph.CrimpSealDuplex;
				row["CrimpSealDuplexMs"] = uph.CrimpSealDuplexMs;
				row["CrimpSealSideNormal"] = uph.CrimpSealSideNormal;
				row["CrimpSealSideNormalMs"] = uph.CrimpSealSideNormalMs;
				row["CrimpSealSideNone"] = uph.CrimpSealSideNone;
				row["CrimpSealSideNoneMs"] = uph.CrimpSealSideNoneMs;
				row["CrimpSealSideSideDouble"] = uph.CrimpSealSideSideDouble;
				row["CrimpSealDuplexTwist"] = uph.CrimpSealDuplexTwist;
				row["CrimpSealSideTwist"] = uph.CrimpSealSideTwist;
				row["SpecialCutShield1Core"] = uph.SpecialCutShield1Core;
				row["SpecialCutShield2Core"] = uph.SpecialCutShield2Core;
				row["SpecialCutShield3Core"] = uph.SpecialCutShield3Core;
				row["SpecialCutShield4Core"] = uph.SpecialCutShield4Core;
				row["SpecialCutShield5Core"] = uph.SpecialCutShield5Core;
				row["SpecialCutShield6Core"] = uph.SpecialCutShield6Core;
				row["SpecialCutShield7Core"] = uph.SpecialCutShield7Core;
				row["SpecialCutShield8Core"] = uph.SpecialCutShield8Core;
				row["SpecialCutShield9Core"] = uph.SpecialCutShield9Core;
				row["SpecialCutShield10Core"] = uph.SpecialCutShield10Core;
				row["SpecialCutTwistLeadWire"] = uph.SpecialCutTwistLeadWire;
				row["SpecialCut_050_080"] = uph.SpecialCut_050_080;
				row["SpecialCut_081_250"] = uph.SpecialCut_081_250;
				row["SpecialCut_251_600"] = uph.SpecialCut_251_600;
				row["SpecialCutBattLeadWire"] = uph.SpecialCutBattLeadWire;
				row["SpecialCutWheelSenserMarking"] = uph.SpecialCutWheelSenserMarking;
				row["SpecialCutWheelSenser"] = uph.SpecialCutWheelSenser;
				row["StripEpbStrip1"] = uph.StripEpbStrip1;
				row["StripEpbStrip2"] = uph.StripEpbStrip2;
				row["StripEpbStrip3"] = uph.StripEpbStrip3;
				row["SemiAutoSealStripCrimp"] = uph.SemiAutoSealStripCrimp;
				row["SemiAutoStripCrimp"] = uph.SemiAutoStripCrimp;

				row["BCrimpStube"] = uph.BCrimpStube;
				row["BCrimpStubeShield"] = uph.BCrimpStubeShield;
				row["BCrimpPVC"] = uph.BCrimpPVC;
				row["BCrimpSleev"] = uph.BCrimpSleev;
				row["BCrimpInsulator"] = uph.BCrimpInsulator;
				row["BCrimpBracket"] = uph.BCrimpBracket;
				row["BCrimpGrommet"] = uph.BCrimpGrommet;
				row["BCrimpRubberCover"] = uph.BCrimpRubberCover;
				row["BCrimpLampPVC"] = uph.BCrimpLampPVC;
				row["BCrimpLampHousing"] = uph.BCrimpLampHousing;
				row["BCrimpLampTube"] = uph.BCrimpLampTube;
				row["BCrimpLampInnerSeal"] = uph.BCrimpLampInnerSeal;
				row["BCrimpLampSeal"] = uph.BCrimpLampSeal;
				row["BCrimpSeal"] = uph.BCrimpSeal;
				row["BCrimpSealShield"] = uph.BCrimpSealShield;
				row["BCrimpShieldPull"] = uph.BCrimpShieldPull;
				row["BCrimpShield1StTaping"] = uph.BCrimpShield1StTaping;
				row["BCrimpShield1StSTube"] = uph.BCrimpShield1StSTube;
				row["BCrimpShieldCut"] = uph.BCrimpShieldCut;
				row["BCrimpShieldInnerStrip"] = uph.BCrimpShieldInnerStrip;
				row["BCrimpTwistStrip"] = uph.BCrimpTwistStrip;
				row["BCrimpMJointStrip"] = uph.BCrimpMJointStrip;
				row["BCrimpEndingCut"] = uph.BCrimpEndingCut;
				row["BCrimpShieldCoreCut"] = uph.BCrimpShieldCoreCut;
				row["SemiAutoLampSJoint"] = uph.SemiAutoLampSJoint;
				row["SemiAutoSJoint_030_Under"] = uph.SemiAutoSJoint_030_Under;
				row["SemiAutoSJoint_031_050"] = uph.SemiAutoSJoint_031_050;
				row["SemiAutoShield_030_Under"] = uph.SemiAutoShield_030_Under;
				row["SemiAutoShield_031_050"] = uph.SemiAutoShield_031_050;
				row["SemiAutoInnerShield"] = uph.SemiAutoInnerShield;
				row["SemiAutoSeal_030_Under"] = uph.SemiAutoSeal_030_Under;
				row["SemiAutoSeal_031_Over"] = uph.SemiAutoSeal_031_Over;
				row["SemiAutoDouble_030_Under"] = uph.SemiAutoDouble_030_Under;
				row["SemiAutoDouble_031_Ovewr"] = uph.SemiAutoDouble_031_Ovewr;
				row["SemiAutoSquib"] = uph.SemiAutoSquib;
				row["SemiAutoLamp"] = uph.SemiAutoLamp;
				row["SemiAutoSmallWire"] = uph.SemiAutoSmallWire;
				row["SemiAuto_030_Under"] = uph.SemiAuto_030_Under;
				row["SemiAuto_031_049"] = uph.SemiAuto_031_049;
				row["SemiAuto_050_099"] = uph.SemiAuto_050_099;
				row["SemiAuto_100_150"] = uph.SemiAuto_100_150;
				row["SemiAuto_151_300"] = uph.SemiAuto_151_300;
				row["SemiAuto_301_Over"] = uph.SemiAuto_301_Over;
				row["SemiAutoUsmSide"] = uph.SemiAutoUsmSide;
				row["SemiAutoUsmDuplex"] = uph.SemiAutoUsmDuplex;

				row["EndingSJointTaping"] = uph.EndingSJointTaping;
				row["EndingShieldTaping"] = uph.EndingShieldTaping;
				row["EndingSpotTaping"] = uph.EndingSpotTaping;
				row["EndingSTubeRingTml"] = uph.EndingSTubeRingTml;
				row["EndingSTubeShield"] = uph.EndingSTubeShield;
				row["EndingSTubeJoint"] = uph.EndingSTubeJoint;
				row["EndingSTubeSmall"] = uph.EndingSTubeSmall;
				row["EndingSTubeHev"] = uph.EndingSTubeHev;
				row["EndingSTubeHeatGun"] = uph.EndingSTubeHeatGun;
				row["EndingInjectionConn1"] = uph.EndingInjectionConn1;
				row["EndingInjectionConn2"] = uph.EndingInjectionConn2;
				row["EndingInjectionConn3"] = uph.EndingInjectionConn3;
				row["EndingInjectionBranch"] = uph.EndingInjectionBranch;
				row["EndingTwist3000_Side"] = uph.EndingTwist3000_Side;
				row["EndingTwist6000_Side"] = uph.EndingTwist6000_Side;
				row["EndingTwist9000_Side"] = uph.EndingTwist9000_Side;
				row["EndingTwist3000_Small"] = uph.EndingTwist3000_Small;
				row["EndingTwist6000_Small"] = uph.EndingTwist6000_Small;
				row["EndingTwist9000_Small"] = uph.EndingTwist9000_Small;
				row["EndingTwist3000_Duplex"] = uph.EndingTwist3000_Duplex;
				row["EndingTwist6000_Duplex"] = uph.EndingTwist6000_Duplex;
				row["EndingTwist9000_Duplex"] = uph.EndingTwist9000_Duplex;
				row["EndingTwist3Core"] = uph.EndingTwist3Core;
				row["Check_Epb_SubColor"] = uph.Check_Epb_SubColor;
				row["Check_Epb_Marking"] = uph.Check_Epb_Marking;
				row["Check_WithStandVol"] = uph.Check_WithStandVol;
				row["Check_WithStandVolWater"] = uph.Check_WithStandVolWater;
				row["Check_RingTmlAirCheck"] = uph.Check_RingTmlAirCheck;
				row["Check_Gate"] = uph.Check_Gate;

				// The map key is built like the unstripped tab title: the full PartNumber, plus
				// "-" and RevNumber only when RevNumber is not empty; the "_" split and
				// upper-casing used for the PartNumber cell are not applied here.
				var key = string.IsNullOrEmpty(mh.RevNumber) ? mh.PartNumber : mh.PartNumber + "-" + mh.RevNumber;
				// The lookup uses the indexer on subListMap, and the null check below means a null
				// list simply leaves all wire-detail columns empty for this row.
				var subList = subListMap[key];
				if (subList != null)
				{
					// Only the first wire whose cir_no equals the circuit key is used; later wires
					// with the same cir_no are ignored.
					var ws = subList.FirstOrDefault(st => st.cir_no.Equals(CirResultMH.Key));
					if (ws != null)
					{
						// subno is written as its string form, and the remaining fields below are
						// copied unchanged into columns of the same name.
						row["subno"] = ws.subno.ToString();
						row["cir_no"] = ws.cir_no;
						row["w_name"] = ws.w_name;
						row["sq"] = ws.sq;
						row["color"] = ws.color;
						row["dim"] = ws.dim;
						row["fstrip"] = ws.fstrip;
						row["tstrip"] = ws.tstrip;
						row["fpc"] = ws.fpc;
						row["fsd"] = ws.fsd;
						row["ftml"] = ws.ftml;
						row["jsb"] = ws.jsb;
						row["tsd"] = ws.tsd;
						row["ttml"] = ws.ttml;
						row["tpc"] = ws.tpc;
						row["ftml2"] = ws.ftml2;
						row["ftml3"] = ws.ftml3;
						row["ttml2"] = ws.ttml2;
						row["ttml3"] = ws.ttml3;
						row["fpc1"] = ws.fpc1;
						row["fpc2"] = ws.fpc2;
						row["fpc3"] = ws.fpc3;
						row["fpc4"] = ws.fpc4;
						row["fpc5"] = ws.fpc5;
						row["tpc1"] = ws.tpc1;
						row["tpc2"] = ws.tpc2;
						row["tpc3"] = ws.tpc3;
						row["tpc4"] = ws.tpc4;
						row["tpc5"] = ws.tpc5;
						row["a_dim"] = ws.a_dim;
						row["dim_p"] = ws.dim_p;
						row["fw_in"] = ws.fw_in;
						row["tw_in"] = ws.tw_in;
						row["f_adj"] = ws.f_adj;
						row["t_adj"] = ws.t_adj;
						row["f_cno"] = ws.f_cno;
						row["f_hno"] = ws.f_hno;
						row["l_c_id"] = ws.l_c_id;
						row["l_c_loc"] = ws.l_c_loc;
						row["t_cno"] = ws.t_cno;
						row["t_hno"] = ws.t_hno;
						row["r_c_id"] = ws.r_c_id;
						row["r_c_loc"] = ws.r_c_loc;
						row["ad"] = ws.ad;
						row["acir_no"] = ws.acir_no;
						row["bd"] = ws.bd;
						row["bcir_no"] = ws.bcir_no;
						row["j_sym1"] = ws.j_sym1;
						row["j_sym2"] = ws.j_sym2;
						row["j_sym3"] = ws.j_sym3;
						row["j_sym4"] = ws.j_sym4;
						row["j_sym5"] = ws.j_sym5;
						row["j_sym6"] = ws.j_sym6;
						row["j_sym7"] = ws.j_sym7;
						row["mdim1"] = ws.mdim1;
						row["mdim2"] = ws.mdim2;
						row["mdim3"] = ws.mdim3;
						row["mdim4"] = ws.mdim4;
						row["w_code"] = ws.w_code;
						row["tw"] = ws.tw;
						row["cir_no1"] = ws.cir_no1;
						row["cir_no2"] = ws.cir_no2;
						row["cir_no3"] = ws.cir_no3;
						row["cir_no4"] = ws.cir_no4;
						row["cir_no5"] = ws.cir_no5;
						row["sl"] = ws.sl;
						row["sr"] = ws.sr;
						row["m1"] = ws.m1;
						row["m2"] = ws.m2;
						row["m3"] = ws.m3;
						row["m4"] = ws.m4;
						row["tl"] = ws.tl;
						row["tr"] = ws.tr;
						row["cutstl"] = ws.cutstl;
						row["cutstr"] = ws.cutstr;
						row["m_str"] = ws.m_str;
						row["opt_code"] = ws.opt_code;
						row["grpno"] = ws.grpno;
						row["l_c_grp"] = ws.l_c_grp;
						row["r_c_grp"] = ws.r_c_grp;
					}
				}
				// The row is added even when no wire matched, so every circuit appears, with
				// wire-detail cells left as DBNull.
				dt.Rows.Add(row);
			}
			// The table is bound once, after all rows exist, so the grid loads the finished data
			// in a single step.
			gridControl.DataSource = dt;
		}
		#endregion
	}
}
