// using CadControl; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Element; (no file declares this namespace)
// using CircuitDesignPackage.Query; (no file declares this namespace)
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    public partial class PnlGeneralLogic : DevExpress.XtraEditors.XtraUserControl, IPropertyPnl
    {
        #region Combobox ^^
        /// <summary>
        /// Runs before the library popup opens and either cancels it with an error message or loads
        /// the part list the selector shows. Two checks set the message. The first looks for any
        /// child UserControl of the CAD control whose upper-cased name contains "POPUP". The second
        /// looks for a cached library for the entity type. When both fail, the later library
        /// message replaces the popup message. With no message, a DataTable is picked for the
        /// entity type and handed to the selector panel inside the popup.
        /// </summary>
        private void puc_library_QueryPopup(object sender, CancelEventArgs e)
        {
            // When the presenter is not a CadControl, the handler returns with e.Cancel still
            // false, so no check runs and no data is loaded here.
            ZenbeNex.CadControl cad = _design.Presentor as ZenbeNex.CadControl;
            if (cad == null) return;

            bool isPopUp = false;
            // The loop does not stop at the first match; one matching name anywhere among the
            // controls is enough to set the flag.
            foreach (var item in cad.Controls)
            {
                var userCtrl = item as UserControl;
                if (userCtrl == null) continue;
                var name = userCtrl.Name.ToUpper();
                if (name.Contains("POPUP")) isPopUp = true;
            }
            var errMsg = "";
            if (isPopUp) errMsg = _lcz.GetCaption(MenuStrings.Plz_Close_Popup);

            // The entity type comes only from the first entry of _circuitFiguresInfo, so First()
            // throws if that collection is empty.
            var entityType = _circuitFiguresInfo.First().Value.Enty.Type;
            if (!MemCachedPartLib.ExistLst(entityType)) errMsg = _lcz.GetCaption(MenuStrings.No_Library);

            if (!string.IsNullOrEmpty(errMsg))
            {
                XtraMessageBox.Show(errMsg, _lcz.GetCaption(MenuStrings.Notification), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
            else
            {
                DataTable partLib = null;
                // Connectors, shields and via pins are filtered by the pin count on the plug. A
                // count of -1 from GetPinCountOnPlug, or a null table, ends the handler without
                // cancelling the popup.
                if (entityType == (int)EntityType.Connector || entityType == (int)EntityType.Shield || entityType == (int)EntityType.ViaPin)
                {
                    int pinCount = 0;
                    pinCount = GetPinCountOnPlug();
                    if (pinCount == -1) return;
                    partLib = GetConnectorDataTableToPinCount(pinCount);
                    if (partLib == null) return;
                }
                else if (entityType == (int)EntityType.Wire)
                {
                    // Wire data is looked up with the first schematic entry of the first figure.
                    var circuit = _circuitFiguresInfo.First().Value.Schms.First().Value;
                    partLib = GetWireData(circuit);
                    if (partLib == null) return;
                }
                else if (entityType == (int)EntityType.Device)
                {
                    partLib = MemCachedPartLib.LstDt(entityType);
                    if (partLib == null) return;
                }
                else
                {
                    partLib = MemCachedPartLib.LstDt(entityType);
                    if (partLib == null) return;
                }

                // The selector is expected to be the first child of the popup control; any other
                // control there makes the handler return.
                var pnlLibrarySelect = puc_library.PopupControl.Controls[0] as PnlLibrarySelector;
                if (pnlLibrarySelect == null) return;
                // Do receives the table before the layout style and the logic info are set, so the
                // selector has its data before this panel and gv_info are passed to it.
                pnlLibrarySelect.Do(_design, partLib, (EntityType)entityType);
                pnlLibrarySelect.TableLayoutStyle(true);
                pnlLibrarySelect.SetLogicInfo(this, gv_info);
            }
        }

        /// <summary>
        /// Returns the grid row keys that belong to the library selection for the current entity
        /// type. Each call builds a new list. Entity types other than Connector, Wire and Device
        /// get an empty list, so LibraryUnsetAction clears nothing for them.
        /// </summary>
        public List<string> LibraryKeyType()
        {
            List<string> lstKeys = new List<string>();
            int entityType = _circuitFiguresInfo.First().Value.Enty.Type;

            switch ((EntityType)entityType)
            {
                case EntityType.Connector:
                    lstKeys = new List<string>{ "Library",
                                                "LibraryId",
                                                "PartNumber",
                                                "Series",
                                                "CustomerNumber",
                                                "Manufacturer",
                                                "CavityCount",
                                                "Contact Resistance",
                                                "PartDescription",
                                                "Symbol",
                                                "SubType" };
                    break;
                case EntityType.Wire:
                    lstKeys = new List<string> { "Library",
                                                 "LibraryId",
                                                 "PartNumber",
                                                 "InternalNumber",
                                                 "Material",
                                                 "CSA",
                                                 "Color",
                                                 "Unit Resistance",
                                                 "Contact Resistance",
                                                 "PartDescription" };
                    break;
                case EntityType.Device:
                    lstKeys = new List<string> { "Library",
                                                 "LibraryId",
                                                 "PartNumber",
                                                 "CSA",
                                                 "InternalNumber",
                                                 "Material",
                                                 "PartDescription"};
                    break;
                default:
                    break;
            }

            return lstKeys;

        }


        /// <summary>
        /// Clears the library-bound rows, but only when the Library row's Value already reads "X".
        /// The Library row itself keeps "X", and every other key from LibraryKeyType gets an empty
        /// string. The writes go straight into the DataTable bound to gc_info, and then the parent
        /// is told something changed.
        /// </summary>
        public void LibraryUnsetAction()
        {
            int rowHandle = gv_info.LocateByValue("Key", "Library");
            string chk = gv_info.GetRowCellValue(rowHandle, gv_info.Columns["Value"]).ToString();
            if (chk != "X") return;
            List<string> lstRowname = LibraryKeyType();
            DataTable sourceDt = gc_info.DataSource as DataTable;

            foreach (DataRow dr in sourceDt.Rows)
            {
                // Contains on the object sequence uses the elements' Equals, so string keys are
                // matched by value, not by reference.
                if (!lstRowname.Cast<object>().Contains(dr["Key"])) continue;
                if (dr["Key"].ToString() == "Library") dr["Value"] = "X";
                else dr["Value"] = string.Empty;
            }
            _parent.IsChanged();
        }

        /// <summary>
        /// An empty SelectLibraryId after the popup closes is treated as no selection, and the
        /// library fields are reset. Otherwise the grid is refilled from the chosen id, focus moves
        /// to the first row, the CAD control is updated with the same id, and the parent is flagged
        /// as changed.
        /// </summary>
        private void puc_library_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            var pnlLibrarySelect = puc_library.PopupControl.Controls[0] as PnlLibrarySelector;
            if (pnlLibrarySelect == null) return;
            if (string.IsNullOrEmpty(pnlLibrarySelect.SelectLibraryId))
            {
                LibraryUnsetAction();
                return;
            }
            else
            {
                EntityType entityType =  (EntityType)(_circuitFiguresInfo.Values.First().Enty.Type);
                ChangeGridDataToLibraryId(pnlLibrarySelect.SelectLibraryId, entityType);
                gv_info.FocusedRowHandle = 0;
                SetCadControl(pnlLibrarySelect.SelectLibraryId);
                _parent.IsChanged();
            }
        }

        //CSA -> Color
        private void cb_wireColor_QueryPopup(object sender, CancelEventArgs e)
        {
            // The colour list depends on the CSA and Material values now in the grid. For example,
            // with CSA "0.5" and Material "Cu", only wire rows matching both and having a
            // non-empty colour are kept. For each colour only the first row's Id is stored,
            // because of the ContainsKey check. The SortedDictionary lists the colours in sorted
            // order, and the map is rebuilt on every open so cb_wireColor_EditValueChanged can
            // turn the chosen colour back into a library id.
            int rowHandleCSA = gv_info.LocateByValue("Key", "CSA");
            string csaVal = gv_info.GetRowCellValue(rowHandleCSA, gv_info.Columns["Value"]).ToString();

            int rowHandleMaterial = gv_info.LocateByValue("Key", "Material");
            string materialVal = gv_info.GetRowCellValue(rowHandleMaterial, gv_info.Columns["Value"]).ToString();

            var wireDt = MemCachedPartLib.LstDt((int)EntityType.Wire);
            if (wireDt == null) return;
            
            _cbColorMap = new SortedDictionary<string, string>();
            foreach (DataRow row in wireDt.AsEnumerable())
            {
                var material = row.Field<string>(CommonCol.Material);
                var csa = row.Field<string>(CommonCol.CSA); 
                var color = row.Field<string>(CommonCol.Color);
                var Id = row.Field<string>("Id");

                if (csa == csaVal && material == materialVal)
                {
                    if (!string.IsNullOrEmpty(color))
                    {
                        if (!_cbColorMap.ContainsKey(color)) _cbColorMap.Add(color, Id);
                    }
                }
            }

            ComboBoxEdit cb = (ComboBoxEdit)sender;
            cb.Properties.Items.Clear();
            cb.Properties.Items.AddRange(_cbColorMap.Keys);
        }

        /// <summary>
        /// Returns if the colour popup never built the map. A value missing from the map passes an
        /// empty id to ChangeGridDataToLibraryId.
        /// </summary>
        private void cb_wireColor_EditValueChanged(object sender, EventArgs e)
        {
            ComboBoxEdit cb = (ComboBoxEdit)sender;
            string key = Convert.ToString(cb.EditValue);
            string dbId = string.Empty;
            if (_cbColorMap == null) return;
            if (_cbColorMap.ContainsKey(key)) dbId = _cbColorMap[key];
            ChangeGridDataToLibraryId(dbId, EntityType.Wire);
        }

        //Color -> CSA
        private void cb_wireCSA_QueryPopup(object sender, CancelEventArgs e)
        {
            // Unlike the colour popup, this one returns when the Color cell is null instead of
            // calling ToString on it. The filter is the same pattern with colour and CSA swapped,
            // and it keeps the first Id found for each CSA.
            int rowHandleColor = gv_info.LocateByValue("Key", "Color");
            if (gv_info.GetRowCellValue(rowHandleColor, gv_info.Columns["Value"]) == null) return;
            string colorVal = gv_info.GetRowCellValue(rowHandleColor, gv_info.Columns["Value"]).ToString();

            int rowHandleMaterial = gv_info.LocateByValue("Key", "Material");
            string materialVal = gv_info.GetRowCellValue(rowHandleMaterial, gv_info.Columns["Value"]).ToString();

            var wireDt = MemCachedPartLib.LstDt((int)EntityType.Wire);
            if (wireDt == null) return;

            _cbCsaMap = new SortedDictionary<string, string>();
            foreach (DataRow row in wireDt.AsEnumerable())
            {
                var material = row.Field<string>(CommonCol.Material);
                var csa = row.Field<string>(CommonCol.CSA);
                var color = row.Field<string>(CommonCol.Color);
                var Id = row.Field<string>("Id");

                if (color == colorVal && material == materialVal)
                {
                    if (!string.IsNullOrEmpty(csa))
                    {
                        if (!_cbCsaMap.ContainsKey(csa)) _cbCsaMap.Add(csa, Id);
                    }
                }
            }
            ComboBoxEdit cb = (ComboBoxEdit)sender;
            cb.Properties.Items.Clear();
            cb.Properties.Items.AddRange(_cbCsaMap.Keys);
        }

        /// <summary>
        /// Works like the colour handler: the chosen CSA is looked up in _cbCsaMap, and an
        /// unmatched value leaves dbId empty.
        /// </summary>
        private void cb_wireCSA_EditValueChanged(object sender, EventArgs e)
        {
            ComboBoxEdit cb = (ComboBoxEdit)sender;
            string key = Convert.ToString(cb.EditValue);
            string dbId = string.Empty;
            if (_cbCsaMap == null) return;
            if (_cbCsaMap.ContainsKey(key)) dbId = _cbCsaMap[key];
            ChangeGridDataToLibraryId(dbId, EntityType.Wire);
        }
        #endregion

        #region Event
        /// <summary>
        /// Copies the edited value into the bound DataTable under the edited column's field name,
        /// for the rows that the Key comparison below does not skip. It then flags the parent as
        /// changed. The Key is read from the grid row before the table rows are scanned.
        /// </summary>
        private void gv_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GridView gv = sender as GridView;
            if (gv == null) return;
            GridControl gc = gv.GridControl;
            if(gc == null) return;

            int rowHandle = e.RowHandle;
            var columnName = e.Column.FieldName;
            object value = e.Value;

            var rowKeyName = gv.GetRowCellValue(e.RowHandle, gv.Columns["Key"]);

            var dt = gc.DataSource as DataTable;
            foreach (DataRow dr in dt.Rows)
            {
                if (rowKeyName != dr["Key"]) continue;
                
                dr[columnName] = value;
            }
            _parent.IsChanged();
        }
        /// <summary>
        /// Temperature input only accepts digits and backspace, through the "Number" mode of
        /// TextInputLimiter.
        /// </summary>
        private void txt_wireTemperture_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextInputLimiter("Number", sender, e);
        }

        /// <summary>
        /// Length input uses the same "Number" filter as temperature.
        /// </summary>
        private void txt_wireLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextInputLimiter("Number", sender, e);
        }

        /// <summary>
        /// Walks up the Parent chain one level per recursive call and returns the first
        /// PnlPropertyMainTab it meets. For example, a control inside a panel inside the tab
        /// returns the tab after two steps. Null comes back when the top of the chain is reached
        /// without a match.
        /// </summary>
        private PnlPropertyMainTab FindParent(System.Windows.Forms.Control childCtrl)
        {
            if (childCtrl == null) return null;

            PnlPropertyMainTab parent = childCtrl as PnlPropertyMainTab;

            if (parent != null)
            {
                return parent;
            }
            else if (childCtrl.Parent == null)
            {
                return null;
            }
            else
            {
                PnlPropertyMainTab result = FindParent(childCtrl.Parent);
                if (result != null) return result;
                else return null;
            }
        }

        /// <summary>
        /// Setting e.Handled to true makes WinForms drop the typed character. Any mode string other
        /// than the four handled here leaves every key allowed.
        /// </summary>
        private void TextInputLimiter(string allowText, object sender, KeyPressEventArgs e)
        {
            string limitKind = allowText;
            TextEdit t = sender as TextEdit;
            // Allows uppercase letters, digits and backspace. A letter is rejected once the text
            // holds two or more characters. A digit is rejected if the text already contains an
            // uppercase letter.
            if (limitKind == "Free" || limitKind == "None")//Free->전요소
            {
                if (!BoolQueries.IsUpperEnglish(e.KeyChar)
                         && !char.IsDigit(e.KeyChar)
                         && e.KeyChar != Convert.ToChar(Keys.Back))
                {
                    e.Handled = true; ;
                }
                else
                {
                    if (BoolQueries.IsUpperEnglish(e.KeyChar))
                    {
                        if (Char.IsLower(e.KeyChar)) e.Handled = true;
                        if (t.Text.Length > 1) e.Handled = true;
                    }

                    if (char.IsDigit(e.KeyChar))
                    {
                        char[] array = t.Text.ToCharArray();
                        foreach (char c in array)
                        {
                            if (BoolQueries.IsUpperEnglish(c)) e.Handled = true;
                        }
                    }
                }
            }
            else if (limitKind == "Alphabet")//일반 영문자
            {
                // Only uppercase letters and backspace get through, and every key, backspace
                // included, is rejected once the text has two or more characters.
                if (!BoolQueries.IsUpperEnglish(e.KeyChar) && e.KeyChar != (char)Keys.Back) e.Handled = true;
                if (Char.IsLower(e.KeyChar)) e.Handled = true;
                if (t.Text.Length > 1) e.Handled = true;
            }
            else if (limitKind == "Number")//정수
            {
                // Digits and backspace are allowed, but every key is rejected if the current text
                // already contains an uppercase letter.
                if (!char.IsDigit(e.KeyChar)
                        && e.KeyChar != (char)Keys.Back) e.Handled = true;

                char[] array = t.Text.ToCharArray();
                foreach (char c in array)
                {
                    if (BoolQueries.IsUpperEnglish(c)) e.Handled = true;
                }
            }
        }
        #endregion

        private void pnl_info_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Reads the Library row's column-2 value before overwriting that cell with "X".
        /// LibraryUnsetAction then runs for Delete, for Back, or when the earlier value was empty.
        /// That method proceeds only if the Library row's Value cell reads "X", so the write has to
        /// come first whenever column index 2 is bound to Value.
        /// </summary>
        public void DeleteKeyDownEvent(KeyEventArgs e)
        {
            int rowHandle = gv_info.LocateByValue("Key", "Library");
            var columnVal = gv_info.GetRowCellValue(rowHandle, gv_info.Columns[1].FieldName);
            var libraryVal = gv_info.GetRowCellValue(rowHandle, gv_info.Columns[2].FieldName);
            gv_info.SetRowCellValue(rowHandle, gv_info.Columns[2].FieldName, "X");
            if ((e.KeyCode == Keys.Delete || libraryVal.ToString() == string.Empty) || e.KeyCode == Keys.Back)  LibraryUnsetAction();
        }

        /// <summary>
        /// Disposes the components container when called from Dispose rather than a finalizer, then
        /// lets the base control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
