/*
 * A DevExpress user control edits the wire-specific fields of the library row currently focused in
 * a host data grid (_udg). Each editor handler writes its value to three places in turn: the
 * focused grid row through gv_Data, the tree view through MainFormEvent.SetTreeData under a
 * localized caption, and the NewLibrary model object. The constructor fills the unit combo and,
 * only in the DRARIREL1 domain, a part-number list loaded from a WireCodeInfo document; choosing a
 * part number there fills material, CSA, colour and diameter limits in one step. The host must
 * assign _udg before any handler has an effect, because every handler returns early while _udg or
 * its NewLibrary is null.
 */
using CircuitDesignMain.Gui.Editor.Library.UI;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Network;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using Gui.Library.Event;
using Gui.Library.UI;
using Localization;
using LocalizationPackage;
// using Lemonade.Utility; (no file declares this namespace)
using NetDataPkg;
using NetDataPkg.LibBaseData;
// using NetDataPkg.LibBaseData.Code; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AccessConfigService;

namespace CircuitDesignMain.Gui.Editor.Library.UC
{
    using DevExpress.XtraGrid;
    using global::Gui.Library.UC;
    using System.ComponentModel;

    [Localizable(true)]
    public partial class ucWireObj : XtraUserControl
    {
         /// <summary>
         /// Menu localizer whose captions serve both as label texts and as the keys passed to
         /// MainFormEvent.SetTreeData.
         /// </summary>
         private MenuLocalizer _loc;


        public ucWireObj()
        {
            // The designer must run first so that cb_unit and te_PartNo exist before SetCombo
            // fills them.
            InitializeComponent();
            _loc = LocalizerUtil.GetMenuLocalizer();
            SetCombo();
        }

        /// <summary>
        /// Host grid control; handlers read its gv_Data, NewLibrary, _baseDataView and _partType,
        /// so it must be set after construction.
        /// </summary>
        public global::Gui.Library.UC.ucDataGrid _udg { get; set; }

        /// <summary>
        /// The handler is attached only after the items are added and the selection is cleared, so
        /// this setup does not reach cb_unit_EditValueChanged; the unit choices are an empty entry,
        /// SQ and AWG.
        /// </summary>
        private void SetCombo()
        {
            if(AccessConfigService.AccessConfiguration.Domain == "DRARIREL1")
                SetPartNoComboBox();
            cb_unit.SelectedIndex = -1;
            cb_unit.Properties.Items.AddRange(new object[] { "", "SQ", "AWG" });
            cb_unit.EditValueChanged += cb_unit_EditValueChanged;
        }

        /// <summary>
        /// Wire code document and colour table, filled only by SetPartNoComboBox and read later by
        /// te_PartNo_EditValueChanged to look up the selected code.
        /// </summary>
        private WireCodeInfo _wci;
        List<ColorCodeElement> _colors;

        /// <summary>
        /// Wire Part No  신규 요청 2015-07-04
        /// </summary>
        public void SetPartNoComboBox()
        {
            // Colours are loaded before the wire codes so that colour names from a code can later
            // be mapped to their abbreviations.
            _colors = DBCommand.GetColors();
            _wci =
                NetObjGetter.FindDocument<WireCodeInfo>(
                    DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.ProjectManagement.ToString()), CollectionNames.SzSmallDoc, "WireCodeId");
            // Any of these early returns leaves te_PartNo without its EditValueChanged handler, so
            // picking a part number then updates nothing.
            if (_wci == null) return;
            if (_wci.WireCodes == null) return;
            if (_wci.WireCodes.Count == 0) return;
            foreach (WireCode wc in _wci.WireCodes)
            {
                if (wc == null)
                {
                    continue;
                }
                // Null entries and entries with an empty code are skipped; duplicate codes are
                // added as they are, and lookup later takes the first match.
                if (string.IsNullOrEmpty(wc.Code))
                {
                    continue;   
                }
                te_PartNo.Properties.Items.Add(wc.Code);

                
            }
            // The selection is cleared and the handler attached last, so filling the list does not
            // trigger te_PartNo_EditValueChanged.
            te_PartNo.SelectedIndex = -1;
            te_PartNo.EditValueChanged += te_PartNo_EditValueChanged;
        }

        /// <summary>
        /// Acts only when the host part type is exactly "Wire"; the list is cleared first, so
        /// repeated calls do not duplicate the enum names of CircuitDesignPackage.Data.Wire.
        /// </summary>
        public void SetSubType()
        {
            if (_udg == null) return;
            if (_udg._partType == "Wire")
            {
                cb_SubType.Properties.Items.Clear();
                foreach (var eType in Enum.GetValues(typeof(CircuitDesignPackage.Data.Wire)))
                {
                    cb_SubType.Properties.Items.Add(eType.ToString());
                }
            }
        }

        public void SetUI()
        {
            // In the DRARIREL1 domain columns 1 to 4 of CsaTableLayout are set to zero absolute
            // width, hiding the sq label, the AWG editor and its label, so only te_CSA_special
            // stays visible.
            if (AccessConfigService.AccessConfiguration.Domain == "DRARIREL1")
            {
                CsaTableLayout.ColumnStyles[1].SizeType = SizeType.Absolute;
                CsaTableLayout.ColumnStyles[1].Width = 0;
                CsaTableLayout.ColumnStyles[2].SizeType = SizeType.Absolute;
                CsaTableLayout.ColumnStyles[2].Width = 0;
                CsaTableLayout.ColumnStyles[3].SizeType = SizeType.Absolute;
                CsaTableLayout.ColumnStyles[3].Width = 0;
                CsaTableLayout.ColumnStyles[4].SizeType = SizeType.Absolute;
                CsaTableLayout.ColumnStyles[4].Width = 0;
                // With the text editor hidden, a part number can only be chosen from the list, and
                // material, CSA and colour are locked because they are filled from the chosen wire
                // code.
                te_PartNo.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                te_Material.Enabled = false;
                te_Material.ReadOnly = true;
                te_CSA_special.Enabled = false;
                te_CSA_special.ReadOnly = true;
                be_Color.Enabled = false;
                be_Color.ReadOnly = true;
            }
            else
            {
                // Outside that domain the same editors are re-enabled and the part number may be
                // typed freely.
                te_PartNo.Properties.TextEditStyle = TextEditStyles.Standard;
                te_Material.Enabled = true;
                te_Material.ReadOnly = false;
                te_CSA_special.Enabled = true;
                te_CSA_special.ReadOnly = false;
                be_Color.Enabled = true;
                be_Color.ReadOnly = false;
            }
        }

        /// <summary>
        /// Unlocks the editors that the designer marks read-only, but keeps be_Color locked so its
        /// text changes only through the Add and Clear buttons; te_Rev and te_PartNo are not
        /// touched.
        /// </summary>
        public void SetReadOnly()
        {
            te_Material.Properties.ReadOnly = false;
            te_OutSideDia.Properties.ReadOnly = false;
            be_Color.Properties.ReadOnly = true; 
            te_Description.Properties.ReadOnly = false;
            te_CSA_special.Properties.ReadOnly = false;
            te_AWG.Properties.ReadOnly = false;
            te_Manufacturer.Properties.ReadOnly = false;
            te_Cost.Properties.ReadOnly = false;
            cb_SubType.Properties.ReadOnly = false;
            te_InSideDia.Properties.ReadOnly = false;
        }

        /// <summary>
        /// Switches the CSA label between the CSA caption and the current-state caption;
        /// cb_SubType_SelectedIndexChanged calls it with true when the subtype is deselected and
        /// with false when a new one is chosen.
        /// </summary>
        public void SetText(bool isGeneral)
        {
            if (isGeneral)
            {
                lb_CSA.Text = _loc.GetCaption(MenuStrings.CSA);
            }
            else
            {
                lb_CSA.Text = _loc.GetCaption(MenuStrings.Current_Curreent_States);
            }
        }

        private void te_PartNo_EditValueChanged(object sender, EventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;
            GridView gv = _udg.gv_Data;
            // Finds the first wire code whose Code equals the combo text; when none matches, only
            // the part number at the end of this method is stored.
            if (_wci.WireCodes.Find(w => w.Code == te_PartNo.Text) is WireCode wc)
            {
                te_Material.Text = wc.Material;
                // Keeps the first space-separated token of the CSA string, so "2.5 mm" becomes
                // "2.5".
                te_CSA_special.Text = wc.CSA.Split(' ').IsValidIndex(0) ? wc.CSA.Split(' ')[0] : string.Empty;
                be_Color.Text = string.Empty;
                _udg.NewLibrary.EtcData.Material = te_Material.Text;
                try
                {
                    _udg.NewLibrary.PhysicalData.CSA = Convert.ToDouble(te_CSA_special.Text);
                }
                catch (Exception ex)
                {
                    _udg.NewLibrary.PhysicalData.CSA = 0;
                    string ds = ex.Message;
                }
                gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.Material], te_Material.Text);
                gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.CSA], te_CSA_special.Text);

                
                
                // Each comma-separated colour name is matched case-insensitively but untrimmed
                // against the colour table, and the abbreviations are joined with no separator, so
                // "Red,Black" with abbreviations R and B gives "RB"; unmatched names are dropped.
                var colors = wc.Color.Split(',');
                ColorCodeElement color;
                for (var idx = 0; idx < colors.Length; idx++)
                {
                    if (!colors.IsValidIndex(idx))
                    {
                        continue;
                    }
                    color = _colors.Find(c => c.Name.ToUpper() == colors[idx].ToUpper());
                    if (color != null)
                    {
                        be_Color.Text += color.Abbreviation;
                    }
                }
                _udg.NewLibrary.EtcData.Color = be_Color.Text;
                gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.Color], be_Color.Text);

                string someThingToSee = _loc.GetCaption(MenuStrings.Out_side_dia_Min);
                // Diameter limits are applied only when the code carries them; a value that fails
                // to parse is stored as 0 in the model, yet the tree still shows the original
                // string.
                if (!string.IsNullOrEmpty(wc.MinOutSideDiameter))
                {
                    try
                    {
                        _udg.NewLibrary.PhysicalData.MinOutSideDiameter = Convert.ToDouble(wc.MinOutSideDiameter);
                    }
                    catch (Exception ex)
                    {
                        _udg.NewLibrary.PhysicalData.MinOutSideDiameter = 0;
                        string ds = ex.Message;
                    }
                    MainFormEvent.SetTreeData(_udg._baseDataView, someThingToSee, wc.MinOutSideDiameter);
                }
                someThingToSee = _loc.GetCaption(MenuStrings.Out_side_dia_Max);
                if (!string.IsNullOrEmpty(wc.MaxOutSideDiameter))
                {
                    try
                    {
                        _udg.NewLibrary.PhysicalData.MaxOutSideDiameter = Convert.ToDouble(wc.MaxOutSideDiameter);
                    }
                    catch (Exception ex)
                    {
                        _udg.NewLibrary.PhysicalData.MaxOutSideDiameter = 0;
                        string ds = ex.Message;
                    }
                    MainFormEvent.SetTreeData(_udg._baseDataView, someThingToSee, wc.MaxOutSideDiameter);
                }
            }

            // The part number is stored and written to the grid even when no wire code matched.
            _udg.NewLibrary.LibBase.PARTNo = te_PartNo.Text;
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.PartNo], te_PartNo.Text);
        }

        /// <summary>
        /// Runs on every key release, so each keystroke pushes the whole current text to the grid,
        /// the tree and the model.
        /// </summary>
        private void te_Material_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;
            GridView gv = _udg.gv_Data;
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.Material], te_Material.Text);

            string someThingToSee = _loc.GetCaption(MenuStrings.Material);
            MainFormEvent.SetTreeData(_udg._baseDataView, someThingToSee, te_Material.Text);

            ETCData etc = _udg.NewLibrary.EtcData;
            etc.Material = te_Material.Text;
        }

        /// <summary>
        /// Mirrors the typed part number into the focused grid row and LibBase.PARTNo, without
        /// touching the tree view.
        /// </summary>
        private void te_PartNo_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;
            GridView gv = _udg.gv_Data;
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.PartNo], te_PartNo.Text);

            LibraryBasis libBase = _udg.NewLibrary.LibBase;
            libBase.PARTNo = te_PartNo.Text;
        }

        private void te_OutSideDia_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;
            GridView gv = _udg.gv_Data;
            // The grid cell is written before parsing, so a non-numeric entry such as "abc"
            // reaches the grid even though the catch below clears the text box and leaves
            // OutsideDiameter unchanged.
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.OutsideDiameter], te_OutSideDia.Text);

            PhysicalData phy = _udg.NewLibrary.PhysicalData;
            try
            {
                phy.OutsideDiameter = Convert.ToDouble(te_OutSideDia.Text);
            }
            catch (Exception ex)
            {
                te_OutSideDia.Text = string.Empty;
                string ds = ex.Message;
            }
        }

        private void te_Description_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;
            GridView gv = _udg.gv_Data;
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.Description], te_Description.Text);

            LibraryBasis libBase = _udg.NewLibrary.LibBase;
            libBase.Description = te_Description.Text;
        }

        private void te_InSideDia_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;
            GridView gv = _udg.gv_Data;
            // The inside-diameter editor writes the grid Diameter column and
            // PhysicalData.Diameter; as with the outside diameter, text that fails to parse is
            // cleared only in the editor.
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.Diameter], te_InSideDia.Text);

            string someThingToSee = _loc.GetCaption(MenuStrings.DiameterSymbol);
            MainFormEvent.SetTreeData(_udg._baseDataView, someThingToSee, te_InSideDia.Text);

            PhysicalData phy = _udg.NewLibrary.PhysicalData;
            try
            {
                phy.Diameter = Convert.ToDouble(te_InSideDia.Text);
            }
            catch (Exception ex)
            {
                te_InSideDia.Text = string.Empty;
                string ds = ex.Message;
            }
        }

        private void te_Manufacturer_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;
            GridView gv = _udg.gv_Data;
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.Manufacturer], te_Manufacturer.Text);

            LibraryBasis libBase = _udg.NewLibrary.LibBase;
            libBase.Manufacturer = te_Manufacturer.Text;
        }

        /// <summary>
        /// Cost is written only to the model, not to the grid or the tree; text that fails to parse
        /// clears the box and keeps the previous cost.
        /// </summary>
        private void te_Cost_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;
            LibraryBasis libBase = _udg.NewLibrary.LibBase;
            try
            {
                libBase.Cost = Convert.ToDouble(te_Cost.Text);
            }
            catch (Exception ex)
            {
                te_Cost.Text = string.Empty;
                string ds = ex.Message;
            }
        }

        private void cb_SubType_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void cb_SubType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;

            GridView gv = _udg.gv_Data;
            // A null SubType cell in the focused row stops the handler, so nothing is stored for
            // rows without that value.
            object preSubType = gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.SubType]);
            if (preSubType == null) return;

            LibraryBasis libBase = _udg.NewLibrary.LibBase;
            string vr = preSubType.ToString();
            // Choosing the subtype already in the grid clears it from the model instead, leaving
            // the grid cell as it was; for example, a cell holding the same name as the selection
            // empties LibBase.SubType.
            if (vr.Equals(cb_SubType.Text))
            {
                libBase.SubType = String.Empty;
                SetText(true);
            }
            else
            {
                gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.SubType], cb_SubType.Text);
                libBase.SubType = cb_SubType.Text;
                SetText(false);

                // A new subtype opens ui_multicorePart2; only on OK are the returned wire ids
                // stored as child ids, with their count as the sub-wire number, so three ids give
                // "3".
                ui_multicorePart2 uimw = new ui_multicorePart2();
                if (uimw.ShowDialog() == DialogResult.OK)
                {
                    List<string> relationList = uimw.WireIds;
                    RelationData rd = _udg.NewLibrary.RelationData;
                    ETCData etc = _udg.NewLibrary.EtcData;

                    rd.ChildId = relationList;
                    etc.SubWireNumber = relationList.Count.ToString();

                    string someThingToSee = _loc.GetCaption(MenuStrings.Sub_wire_No);
                    MainFormEvent.SetTreeData(_udg._baseDataView, someThingToSee, relationList.Count.ToString());
                }
            }
        }

        private void be_Color_EditValueChanged(object sender, EventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;
            GridView gv = _udg.gv_Data;
            // The grid cell is compared first, so assignments that leave the colour equal to the
            // cell skip the grid, tree and model writes; a null cell stops the handler entirely.
            object preColor = gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.Color]);
            if (preColor == null) return;

            string vr = preColor.ToString();
            if (vr.Equals(be_Color.Text)) return;
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.Color], be_Color.Text);

            string someThingToSee = _loc.GetCaption(MenuStrings.Color);
            MainFormEvent.SetTreeData(_udg._baseDataView, someThingToSee, be_Color.Text);

            ETCData ed = _udg.NewLibrary.EtcData;
            ed.Color = be_Color.Text;
        }

        private void be_Color_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Dispatches on the clicked button's Tag; buttons whose Tag is null are ignored.
            ButtonEdit be = (ButtonEdit)sender;
            EditorButton b = e.Button;
            object obCtrl = b.Tag;
            if (obCtrl == null) return;


            if (obCtrl.ToString() == "Add")
            {
                ui_ColorSetting uics = new ui_ColorSetting(false);
                if (uics.ShowDialog() == DialogResult.OK)
                {
                    // Selected colours are joined with "_"; if text already exists, the answer to
                    // the prompt decides whether a "_" separator is placed between old and new
                    // text, so "RD" plus BK and WH becomes "RD_BK_WH" for Yes and "RDBK_WH" for
                    // No.
                    if (be_Color.Text.Length == 0)
                    {
                        be_Color.Text += string.Join("_", uics.SelColors);
                    }
                    else
                    {  
                        string message = string.Format("{0}  {1}", _loc.GetCaption(MenuStrings.Whether_you_want_to_delete_the_contents) , '_');
                        if (XtraMessageBox.Show(message, "", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            be_Color.Text += string.Join("_", uics.SelColors);
                        }
                        else
                        {
                            be_Color.Text += '_' + string.Join("_", uics.SelColors);
                        }
                    }                    
                }

            }

            else if (obCtrl.ToString() == "Clear")
            {
                // Clearing sets the text to empty, which goes through the same change handler as
                // any other colour edit.
                be_Color.Text = string.Empty;
            }
        }

        /// <summary>
        /// The CSA editor writes the grid CSA column, the tree under the CSA caption and
        /// PhysicalData.CSA; text that fails to parse is cleared only in the editor, after the grid
        /// already got it.
        /// </summary>
        private void te_CSA_special_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;
            GridView gv = _udg.gv_Data;
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns[CommonCol.CSA], te_CSA_special.Text);

            string someThingToSee = _loc.GetCaption(MenuStrings.CSA);
            MainFormEvent.SetTreeData(_udg._baseDataView, someThingToSee, te_CSA_special.Text);
 
            PhysicalData phy = _udg.NewLibrary.PhysicalData;
            try
            {
                phy.CSA = Convert.ToDouble(te_CSA_special.Text);
            }
            catch (Exception ex)
            {
                te_CSA_special.Text = string.Empty;
                string ds = ex.Message;
            }
        }

        private void te_AWG_KeyUp(object sender, KeyEventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;
            GridView gv = _udg.gv_Data;
            // The AWG value is kept as text: the grid column and tree key are the literal "AWG",
            // and PhysicalData.AWG receives the string with no numeric conversion.
            gv.SetRowCellValue(gv.FocusedRowHandle, gv.Columns["AWG"], te_AWG.Text);

            string someThingToSee = "AWG";
            MainFormEvent.SetTreeData(_udg._baseDataView, someThingToSee, te_AWG.Text);

            PhysicalData phy = _udg.NewLibrary.PhysicalData;
            try
            {
                phy.AWG= te_AWG.Text;;
            }
            catch (Exception ex)
            {
                te_AWG.Text = string.Empty;
                string ds = ex.Message;
            }
        }

        private void cb_unit_EditValueChanged(object sender, EventArgs e)
        {
            if (_udg == null) return;
            if (_udg.NewLibrary == null) return;

            PhysicalData phy = _udg.NewLibrary.PhysicalData;
            // The unit is stored as the selected text, which is empty, "SQ" or "AWG", and is shown
            // in the tree under the Cable caption.
            phy.Unit = cb_unit.Text;

             string someThingToSee = _loc.GetCaption(MenuStrings.Cable);
            MainFormEvent.SetTreeData(_udg._baseDataView, someThingToSee, cb_unit.Text);
        }
    }
}
