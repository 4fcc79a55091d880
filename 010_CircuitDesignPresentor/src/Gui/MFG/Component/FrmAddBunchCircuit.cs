/*
 * Runs a dialog where the user edits a batch of wire rows in a grid, giving each row a wire name,
 * a material, cross-section area and color spec, an option expression and a length adjustment; the
 * caller reads the edited copy back through WireInputDatum after the dialog closes. The
 * constructor copies the incoming rows, loads wire specs from the database, groups them by
 * material, CSA and color, and binds the copy to the grid. Spec cells open a popup with three
 * linked lookups: picking a material narrows the CSA and color lists and fills in any value that
 * has only one choice, and confirming writes the spec to the focused row and to every other row
 * with the same name. Typing a wire name that matches a stored rule or another row copies that
 * spec into the row, and Delete, Ctrl+C/V and Ctrl+Z/Y change rows through an undo manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CircuitDesignPackage.Misc;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using CircuitDesignPresentor.Gui.Editor;
using CircuitDesignPresentor.Helper.Library;
using GuiLabs.Undo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using NetDataPkg.LibBaseData;
using CircuitDesignPackage.Entity.MFG;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public partial class FrmAddBunchCircuit : XtraForm
    {
        #region 集合/對映表宣告及其屬性

        /// <summary>
        /// 在此表裡列出所有的線材
        /// </summary>
        private List<WireSpec> _wires = new List<WireSpec>();

        /// <summary>
        /// 分成多組的線材
        /// </summary>
        private Dictionary<string, List<WireSpec>> _matGroups, _csaGroups, _colGroups;

        /// <summary>
        /// 為了優化搜尋佈線點影響佈線的效能，我們約定使用材質+截面積+顏色作為該線材的規格名稱。
        /// 而這個對映表則是去取得Id，也就是WireId
        /// </summary>
        private Dictionary<string, string> _specToWireIds;

        /// <summary>
        /// Key是電線範本名稱,Value是此電線範本下的所有WireContact訊息
        /// </summary>
        private Dictionary<string, List<WhpaContact>> _wcts;

        /// <summary>
        /// Exposes the map of concatenated material+CSA+color keys to wire Ids that
        /// InitWireSpecDatas builds; it stays null if the wire query returned null.
        /// </summary>
        public Dictionary<string, string> SpecToWireIds
        {
            // Returns the live dictionary rather than a copy, so callers see the same instance the
            // form built.
            get { return _specToWireIds; }
        }

        /// <summary>
        /// 在此表裡列出將要實體佈線的線材配置
        /// </summary>
        private List<WireInputData> _wis;

        /// <summary>
        /// 管理復原與重做的Actions
        /// </summary>
        private ActionManager _am = new ActionManager();

        /// <summary>
        /// 線編號的集合
        /// </summary>
        private List<string> _names;

        /// <summary>
        /// 各線材編號出現的次數
        /// </summary>
        private Dictionary<string, int> _namesMap;

        /// <summary>
        /// Ctrl+C用到的成員
        /// </summary>
        private WireInputData _widClipboard;

        /// <summary>
        /// The caller reads the final rows here after the dialog closes.
        /// </summary>
        public List<WireInputData> WireInputDatum
        {
            // This is the copied list made in the constructor, which is also the grid's data
            // source, so it holds every edit made in the grid, including rows added or removed by
            // the undoable actions.
            get { return _wis; }
        }

        #endregion


        /// <summary>
        /// 以一組線材配置的條件建構此視窗，
        /// 然後彈出去對話框後呼叫WireInputDatum取得
        /// 使用者擬定的最終結果。
        /// </summary>
        /// <param name="wis">線材配置清單，請給予空清單</param>
        /// <param name="options">全部可用選項</param>
        /// <param name="wcts">使用者註冊在資料庫內的電線法則</param>
        public FrmAddBunchCircuit(List<WireInputData> wis, List<string> options,Dictionary<string,List<WhpaContact>> wcts,int type)
        {
            //錄製要給我用的資料
            _wcts = wcts;
            // The rows are copied before anything else so that grid edits change only this form's
            // list; the caller's list is never the grid's data source.
            _wis = CopyWids(wis);

            // Every later Init step uses controls created here, so it has to run first.
            InitializeComponent();

            // Only this exact type value adds the extra direction column; for any other value the
            // grid keeps the eight designer columns.
            if (type == -7999) InitColumn();

            // The remaining steps run in this order: names fill the name lookup, then the spec
            // data binds the grid, then InitUis maps the columns and editors, and last the
            // handlers are attached so none of them fires during setup.
            InitNames(wcts);
            InitWireSpecDatas(_wis);
            InitUis(options);
            InitEvents();
        }


        /// <summary>
        /// 這個一個複製的程序，用來深層複製要拿來做處理的線路訊息，
        /// 以免將傳進來的資料集合做到破壞。
        /// </summary>
        /// <param name="wis"></param>
        /// <returns></returns>
        private List<WireInputData> CopyWids(List<WireInputData> wis)
        {
            // Builds a new list of the same length, in the same order, with one new WireInputData
            // per input row.
            var list = new List<WireInputData>();
            WireInputData newWid;
            foreach (var wid in wis)
            {
                //建構子內會做深層複製
                newWid = new WireInputData(wid);
                // Each copy is built through the WireInputData copy constructor, so the returned
                // list never contains the caller's row objects.
                list.Add(newWid);
            }
            return list;
        }

        /// <summary>
        /// Adds a ninth grid column bound to the Direction field, edited through a drop-down with
        /// two arrow symbols.
        /// </summary>
        private void InitColumn()
        {
            //取得下拉式選單的本地化翻譯
            var sDirHeader = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.TrxJumpDirection);

            //擁有該方向選項的該方向欄位
            var gc = new GridColumn();
            // HideTextEditor makes the editor a pure pick list, so only the two listed arrow items
            // can be chosen.
            var rcb = new RepositoryItemComboBox();
            rcb.TextEditStyle = TextEditStyles.HideTextEditor;
            rcb.Items.Clear();
            rcb.Items.Add("◁");
            rcb.Items.Add("▷");
            rcb.EditValueChanged += rcb_EditValueChanged;
            
            gc.Caption = sDirHeader;
            gc.Name = "gridColumn9";
            // The designer created eight columns at indices 0 to 7, so the column added here is
            // always index 8, which is why the lines below use Columns[8].
            gridView1.Columns.Add(gc);
            gridView1.Columns[8].Visible = true;
            gridView1.Columns[8].VisibleIndex = 8;
            gridView1.Columns[8].FieldName = "Direction";
            gridView1.Columns[8].ColumnEdit = rcb;
        }

        /// <summary>
        /// 方向欄位被使用者操作選擇時所觸發的事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void rcb_EditValueChanged(object sender, EventArgs e)
        {            
        }

        /// <summary>
        /// 利用資料庫裡面回來的內容初始化部份的名稱集合
        /// </summary>
        private void InitNames(Dictionary<string, List<WhpaContact>> wcts)
        {
            // Fills the name lookup with the rule names from the database; _namesMap serves as a
            // set of known names that blocks duplicates here and in rileName_ProcessNewValue.
            _names = new List<string>();
            _namesMap = new Dictionary<string, int>();
            foreach (var kp in wcts)
            {
                if (!_namesMap.ContainsKey(kp.Key))
                {
                    _names.Add(kp.Key);
                    _namesMap.Add(kp.Key, 0);
                }
            }
            // The list is sorted in place and is the same instance the lookup shows, so new names
            // added and sorted later also appear in the drop-down.
            _names.Sort();
            rileName.DataSource = _names;
        }

        /// <summary>
        /// 初始化線材規格列表
        /// </summary>
        /// <param name="wis"></param>
        private void InitWireSpecDatas(List<WireInputData> wis)
        {
            // Three separate queries give base, extra and physical data for wires, all keyed by
            // wire Id.
            var wireDatas = DBCommand.GetBaseDatas("Wire");
            var etcDatas = DBCommand.GetETCDatas("Wire");
            var physicalDatas = DBCommand.GetPhysicalDatas("Wire");

            // A null base result returns at once and leaves _specToWireIds, the three group maps
            // and the grid's data source unset.
            if (wireDatas == null)
                return;
            else {
                foreach(var wd in wireDatas)
                {
                    // A wire is kept only when it has both an extra and a physical record, a
                    // non-empty material and color, and a non-zero CSA.
                    if (!etcDatas.ContainsKey(wd.Id)) continue;
                    if (!physicalDatas.ContainsKey(wd.Id)) continue;
                    if (string.IsNullOrEmpty(etcDatas[wd.Id].Material) || physicalDatas[wd.Id].CSA==0 || string.IsNullOrEmpty(etcDatas[wd.Id].Color)) continue;

                    // CSA is stored as a string, so it is grouped, shown and matched in its
                    // ToString form, for example 0.5 becomes "0.5".
                    _wires.Add(new WireSpec
                        {
                            Id = wd.Id,
                            Material = etcDatas[wd.Id].Material,
                            CSA = physicalDatas[wd.Id].CSA.ToString(),
                            Color = etcDatas[wd.Id].Color
                        });
                }

                _specToWireIds = GenerateSpecToWireIds(_wires);

                InitWireGroups(_wires);

                // Only the material lookup gets a data source here; the CSA and color lists are
                // filled later by the material and CSA change handlers.
                lueMat.Properties.DataSource = _matGroups.Keys.OrderBy(k => k);
                // The grid is bound to the copied list, so cell edits go straight into _wis.
                gridControl1.DataSource = wis;
            }
        }

        /// <summary>
        /// 這個方法用來取出並產生材質+截面積+顏色與WireId的對映表。
        /// </summary>
        /// <param name="wires"></param>
        /// <returns></returns> 
        private Dictionary<string, string> GenerateSpecToWireIds(List<WireSpec> wires)
        {
            // The key is material, CSA and color joined with no separator, for example "Cu", "0.5"
            // and "Red" give "Cu0.5Red".
            var sb = new StringBuilder();
            var specToWireIds = new Dictionary<string, string>();
            string spec;
            foreach (var ws in wires)
            {
                sb.Clear();
                sb.Append(ws.Material);
                sb.Append(ws.CSA);
                sb.Append(ws.Color);
                spec = sb.ToString();
                // When two wires share one key, the first wire's Id is kept and later ones are
                // skipped.
                if (specToWireIds.ContainsKey(spec))
                    continue;
                else
                    specToWireIds.Add(spec, ws.Id);
            }
            return specToWireIds;
        }

        /// <summary>
        /// 初始化線材分組
        /// </summary>
        /// <param name="wires"></param>
        private void InitWireGroups(List<WireSpec> wires)
        {
            // Each wire goes into three groups at once, one by material, one by CSA and one by
            // color, so any one of the lookups can find its matching wires.
            _matGroups = new Dictionary<string, List<WireSpec>>();
            _csaGroups = new Dictionary<string, List<WireSpec>>();
            _colGroups = new Dictionary<string, List<WireSpec>>();
            foreach (var w in wires)
            {
                if (!_matGroups.ContainsKey(w.Material)) _matGroups.Add(w.Material, new List<WireSpec>());
                if (!_csaGroups.ContainsKey(w.CSA)) _csaGroups.Add(w.CSA, new List<WireSpec>());
                if (!_colGroups.ContainsKey(w.Color)) _colGroups.Add(w.Color, new List<WireSpec>());
                _matGroups[w.Material].Add(w);
                _csaGroups[w.CSA].Add(w);
                _colGroups[w.Color].Add(w);
            }
        }


        
        /// <summary>
        /// Sets up the popup lookups, places the option editor panel, binds columns 0 to 7 to
        /// WireInputData fields and attaches the cell editors.
        /// </summary>
        private void InitUis(List<string> options)
        {
            // Each lookup starts with an empty string value, which GetLookUpEditValue reads as no
            // choice.
            InitLookUpEdit(this.lueMat);
            InitLookUpEdit(this.lueCSA);
            InitLookUpEdit(this.lueCol);

            //先動態新增這東西，因為等下要把它拿來給下拉選項自動選用。
            var pnl = new PnlOptionEditor(options, this.pccOptExpInput,"");
            // The panel is put inside the option popup container, where riPceOptExp_Popup later
            // finds it by type.
            this.pccOptExpInput.Controls.Add(pnl);

            // These indices match the eight designer columns; the field names must match
            // WireInputData property names, and indices 3 to 5 are the same numbers
            // GetWireSpecInputData and SetWireSpecInputData switch on.
            this.gridView1.Columns[0].FieldName = "CavityId";
            this.gridView1.Columns[1].FieldName = "CavityNum";
            this.gridView1.Columns[2].FieldName = "Name";
            this.gridView1.Columns[3].FieldName = "Material";
            this.gridView1.Columns[4].FieldName = "Csa";
            this.gridView1.Columns[5].FieldName = "Color";
            this.gridView1.Columns[6].FieldName = "OptionExpression";
            this.gridView1.Columns[7].FieldName = "AdjLen";

            // The Id column is hidden and the number column is read-only, so users edit only the
            // name, spec, option and length cells.
            this.gridView1.Columns[0].Visible = false;
            this.gridView1.Columns[1].OptionsColumn.AllowEdit = false;
            this.gridView1.Columns[2].ColumnEdit = rileName;
            // Material, CSA and color share one popup editor, so opening any of the three cells
            // shows the same three-lookup panel.
            this.gridView1.Columns[3].ColumnEdit = riPceWireSpec;
            this.gridView1.Columns[4].ColumnEdit = riPceWireSpec;
            this.gridView1.Columns[5].ColumnEdit = riPceWireSpec;
            this.gridView1.Columns[6].ColumnEdit = riPceOptExp;

            this.riPceWireSpec.PopupControl = this.pccWireSpecInput;//彈出線材規格輸入框編輯區
            this.riPceOptExp.PopupControl = this.pccOptExpInput;//彈出選項輸入框編輯區

            // Standard text style lets the user type a name that is not in the list, which raises
            // ProcessNewValue; the search is case sensitive, so names differing only in case count
            // as different names.
            rileName.TextEditStyle = TextEditStyles.Standard;
            rileName.ShowHeader = false;
            rileName.CaseSensitiveSearch = true;
            rileName.ValidateOnEnterKey = false;
        }

        /// <summary>
        /// 這個方法用來初始化下拉選單的外觀功能，它不用有資料就可以來做
        /// </summary>
        private void InitLookUpEdit(LookUpEdit lue)
        {
            // Setting EditValue to an empty string gives GetLookUpEditValue and
            // CompleteWireSpecInput a known empty state before any row is loaded.
            lue.Properties.TextEditStyle = TextEditStyles.Standard;
            lue.EditValue = "";
            lue.Properties.ShowHeader = false;
        }

        private void InitEvents()
        {
            // Linked lookup behavior depends on these handlers: a material change repopulates CSA
            // and color, a CSA change repopulates color, and Ctrl+Enter in any lookup confirms the
            // spec.
            this.lueMat.EditValueChanged += new EventHandler(lueMat_EditValueChanged);
            this.lueCSA.EditValueChanged += new EventHandler(lueCSA_EditValueChanged);
            this.lueCol.EditValueChanged += new EventHandler(lueCol_EditValueChanged);
            this.lueMat.KeyDown += new KeyEventHandler(lueMat_KeyDown);
            this.lueCSA.KeyDown += new KeyEventHandler(lueCSA_KeyDown);
            this.lueCol.KeyDown += new KeyEventHandler(lueCol_KeyDown);
            // The grid handlers react only to Name cell changes and to keyboard shortcuts, and the
            // popup handlers load the editors just before they open.
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(gridView1_CellValueChanged);
            this.gridView1.KeyDown += new KeyEventHandler(gridView1_KeyDown);
            this.riPceWireSpec.Popup += new EventHandler(riPceWireSpec_Popup);
            this.riPceOptExp.Popup += new EventHandler(riPceOptExp_Popup);
            // Fires when a name typed into the name cell is not in the lookup's list.
            this.rileName.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(rileName_ProcessNewValue);
        }


        /// <summary>
        /// 當線材材質被使用者給選取後，抓該材質所有的截面積和顏色，然後
        /// 若可以一個截面積選項就解決此次選子的結果，就自動幫他挑選，
        /// 否則則提供下拉選單給他自己挑選。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lueMat_EditValueChanged(object sender, EventArgs e)
        {
            //先把詢問表全部決定
            var mat = GetLookUpEditValue(sender);//抓使用者選定的材質出來
            // GetLookUpEditValue returns an empty string rather than null, so this lookup is safe
            // and an empty or unknown material just leaves the other lookups alone.
            if (!_matGroups.ContainsKey(mat)) return;//如果線材材質不存在，中斷函數
            
            //去線材群體表實際取出該材質到底有哪些截面積和顏色，然後把詢問表排序
            var ws = new List<WireSpec>(_matGroups[mat]);
            // csas and cols are deferred LINQ queries over the material's wires; Distinct keeps
            // each CSA and color once.
            var csas = ws.Select(w => w.CSA).Distinct();
            var cols = ws.Select(w => w.Color).Distinct();

            //檢查原先的相關截面積和顏色如果不存在則清空它
            var csa = GetLookUpEditValue(this.lueCSA);
            var col = GetLookUpEditValue(this.lueCol);
            // The old CSA and color are cleared only when both were set and either one does not
            // occur with the new material; if only one was set, it is kept.
            if (!string.IsNullOrEmpty(csa) && !string.IsNullOrEmpty(col))
            {
                // Distinct makes the keys unique, so ToDictionary cannot throw on duplicates here.
                var csaMap = csas.ToDictionary(c => c);
                var colMap = cols.ToDictionary(c => c);
                if (!csaMap.ContainsKey(csa) || !colMap.ContainsKey(col))
                {
                    this.lueCSA.EditValue = "";
                    this.lueCol.EditValue = "";
                }
            }

            // These locals still hold the values read before any clearing; when a CSA was chosen
            // but no color, the color list is narrowed to wires with that material and CSA.
            if (!string.IsNullOrEmpty(csa) && string.IsNullOrEmpty(col))
                cols = ws.Where(w => w.CSA.Equals(csa)).Select(w => w.Color).Distinct();

            // Both are filled in only when the material has exactly one CSA and one color, for
            // example a material whose wires are all "0.5" and "Red"; with two colors nothing is
            // auto-picked and the user chooses from the lists.
            if (csas.Count() == 1 && cols.Count() == 1)
            {
                // Assigning EditValue in code raises the CSA lookup's own change handler, which
                // narrows the color list again.
                this.lueCSA.EditValue = csas.First();
                this.lueCol.EditValue = cols.First();
            }

            // Sorting comes after the count checks, so the auto-picked values do not depend on
            // order.
            csas = csas.OrderBy(c => c);
            cols = cols.OrderBy(c => c);
            this.lueCSA.Properties.DataSource = csas;
            this.lueCol.Properties.DataSource = cols;
        }

        /// <summary>
        /// 線材截面積有被選用時，找該材質ㄚ自己特定的截面積組合，
        /// 然後確認裡頭的所有顏色因素。就計算出顏色因素，若該因素只
        /// 有一個，就直接選用，否則交還下拉選項給使用者。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lueCSA_EditValueChanged(object sender, EventArgs e)
        {
            //先把詢問表全部決定
            var csa = GetLookUpEditValue(sender);//抓使用者選定的截面積出來
            // An empty or unknown CSA returns without touching the color list.
            if (!_csaGroups.ContainsKey(csa)) return;//如果該截面積無效則中斷函數
            
            //去線材群體表實際取出該截面積到底有哪些材質和顏色，然後把詢問表排序
            var ws = new List<WireSpec>(_csaGroups[csa]);

            var mat = GetLookUpEditValue(this.lueMat);
            // Colors are narrowed only when a material is chosen; with no material the color list
            // stays as the material handler left it.
            if (!string.IsNullOrEmpty(mat))
            {
                // The colors offered are those of wires matching both the chosen material and this
                // CSA.
                var cols = ws.Where(w => w.Material.Equals(mat)).Select(w => w.Color).Distinct();
                cols = cols.OrderBy(c => c);
                this.lueCol.Properties.DataSource = cols;
                var col = GetLookUpEditValue(this.lueCol);
                // A color that does not occur with this material and CSA is cleared, while a valid
                // one is kept.
                if (!string.IsNullOrEmpty(col))
                {
                    var colMap = cols.ToDictionary(c => c);
                    if (!colMap.ContainsKey(col))
                        this.lueCol.EditValue = "";
                }

                // Exactly one matching color is selected for the user; with zero or several the
                // lookup is left for the user.
                if (cols.Count() == 1)
                {
                    this.lueCol.EditValue = cols.First();
                }
            }
            
        }

        void lueCol_EditValueChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 在材質下拉選單按下Ctrl+Enter時完成線材規格的輸入。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lueMat_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Enter confirms the spec from any of the three lookups; a plain Enter does
            // nothing here.
            if (e.Control && e.KeyCode == Keys.Return)
            {
                CompleteWireSpecInput();
            }
        }

        /// <summary>
        /// 在截面積下拉選單按下Ctrl+Enter時完成線材規格的輸入。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lueCSA_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Return)
            {
                CompleteWireSpecInput();
            }
        }

        /// <summary>
        /// 在顏色下拉選單按下Ctrl+Enter時完成線材規格的輸入。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lueCol_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Return)
            {
                CompleteWireSpecInput();
            }
        }

        /// <summary>
        /// 一旦使用者載入線材規格輸入選單則會呼叫此事件，
        /// 載入值的處理程序。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void riPceWireSpec_Popup(object sender, EventArgs e)
        {
            // Loads the focused row's current material, CSA and color into the lookups each time
            // the popup opens.
            LoadWireSpecLueValues();
        }

        void riPceOptExp_Popup(object sender, EventArgs e)
        {
            // Uses the first PnlOptionEditor in the option popup, which InitUis placed there, and
            // calls InitInputOptionTxt on it before it shows.
            foreach (var ctrl in this.pccOptExpInput.Controls)
            {
                var pnl = ctrl as PnlOptionEditor;
                if (pnl != null)
                {
                    pnl.InitInputOptionTxt();
                    break;
                }
            }
        }

        /// <summary>
        /// 這個事件只會在使用者自行新增文字內容時才會被觸發，
        /// 主要用來快取即將會被更新到GridControl的名稱。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void rileName_ProcessNewValue(object sender, DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs e)
        {
            //取出要處理的線材名稱
            var wireName = e.DisplayValue as string;
            // Empty input and names already known are ignored, so each new name is added to the
            // list only once.
            if (string.IsNullOrEmpty(wireName)) return;
            if (_namesMap.ContainsKey(wireName)) return;

            //先把線材名稱保存起來，唯這裡只會保存新增的而已。
            _namesMap.Add(wireName, 0);
            _names.Add(wireName);
            _names.Sort();

            //接著為了防止最終在線材編號欄的內容值被畫面刷新而消失，
            //我們又把名稱覆蓋進gridControl1 Grid View的訊息來源
            var wis = this.gridView1.DataSource as List<WireInputData>;
            // The name is written into the focused row directly, so it stays in the cell after the
            // grid refreshes.
            if (wis == null) return;
            // The focused row is turned into a data source index, then checked against the list
            // bounds before it is used.
            var row = this.gridView1.GetFocusedDataSourceRowIndex();
            if (row >= 0 && row < wis.Count)
            {
                if (wis.IsValidIndex(row))
                {
                    var wid = wis[row];
                    wid.Name = wireName;

                    gridView1.RefreshData();
                    // Setting the cell through the grid raises CellValueChanged for the Name
                    // column, so gridView1_CellValueChanged can then copy a matching spec into
                    // this row.
                    gridView1.SetRowCellValue(gridView1.GetRowHandle(row), gridView1.Columns[2], wireName);
                    // Marking the event handled tells the editor that the new value has been dealt
                    // with here.
                    e.Handled = true;
                }
            }

            
        }

        #region 刪除、貼上與複製

        /// <summary>
        /// 刪除所選的Grid View行的程序
        /// </summary>
        private void Delete()
        {
            // Running the delete inside a transaction records it on _am, so Ctrl+Z can undo it and
            // Ctrl+Y can redo it.
            using (Transaction.Create(_am))
            {
                _am.RecordAction(new DeleteAction(gridView1, this.gridView1.DataSource as List<WireInputData>));
            }
        }

        /// <summary>
        /// 複製所選的Grid View行的程序
        /// </summary>
        private void Copy()
        {
            // Copies the focused row into _widClipboard; rows with an empty material are not
            // copied, and the clipboard keeps its previous content.
            var row = this.gridView1.GetFocusedDataSourceRowIndex();
            var wis = this.gridView1.DataSource as List<WireInputData>;
            if (wis != null)
            {
                if (wis.IsValidIndex(row))
                {
                    var wid = wis[row];
                    if (!string.IsNullOrEmpty(wid.Material))
                    {
                        // The clipboard holds its own WireInputData built from the row, not the
                        // row object itself.
                        _widClipboard = new WireInputData(wid);
                    }
                }
            }
        }

        /// <summary>
        /// 薙貼上動作的詳細流程。
        /// </summary>
        private void Paste()
        {
            // Nothing happens before a row has been copied.
            if (_widClipboard == null) return;
            using (Transaction.Create(_am))
            {
                // Each paste builds a fresh WireInputData from the clipboard, so the same
                // clipboard can be pasted many times without rows sharing one object; the paste is
                // recorded on _am for undo and redo.
                _am.RecordAction(new PasteAction(gridView1, this.gridView1.DataSource as List<WireInputData>,
                        new WireInputData(_widClipboard)));
            }
        }

        #endregion

        /// <summary>
        /// 若線材規格編輯完成後對線材線別與群組作更新的程序
        /// </summary>
        private void CompleteWireSpecInput()
        {
            // Takes the three lookup values; if any of them is missing or empty, nothing is
            // written and the popup stays open.
            string mat = this.lueMat.EditValue as string;
            string csa = this.lueCSA.EditValue as string;
            string col = this.lueCol.EditValue as string;

            if (string.IsNullOrEmpty(mat)||string.IsNullOrEmpty(csa)||string.IsNullOrEmpty(col)) return;

            //確認了線材規格符合後，應拿目前鎖定的線材其線名作個檢索比對工作，
            //檢索到的所有相同線名的線則會做相同的處理。
            
            if (this.pccWireSpecInput.OwnerEdit != null) {

                //先關閉線材規格編輯框
                this.pccWireSpecInput.OwnerEdit.ClosePopup();
                
                //接著再刷新gridControl1
                SetWireSpec();
                // The popup is closed first, then the focused row gets the new spec and the grid
                // is refreshed.
                gridControl1.RefreshDataSource();
                
                //這邊再設定一次與群組設定的gridView1觀點
                this.gridView1.SetFocusedRowCellValue(gridView1.Columns[3], this.lueMat.EditValue);

                // After the focused row is set, every other row with the same wire name gets the
                // same spec; for example, with rows 0, 2 and 5 named "W1" and row 2 focused,
                // FindSameWis returns rows 0 and 5 and both take row 2's material, CSA and color.
                var row = this.gridView1.GetFocusedDataSourceRowIndex();
                var wis = this.gridView1.DataSource as List<WireInputData>;
                if (wis != null)
                {
                    if (wis.IsValidIndex(row))
                    {
                        //找到該行的資料要改變的本體，做個相同線名的搜尋
                        var wireName = wis[row].Name;
                        var wireNameMatches = FindSameWis(row, wireName);

                        //透過資料集合的更改最後刷新畫面
                        foreach (var idx in wireNameMatches.Keys)
                        {
                            var r = idx;
                            SetWireSpec(r, wis[row]);
                        }
                    }
                }
            }
        }

        

        /// <summary>
        /// Grid View若有CellValueChanged事件發生的話，此方法會確認
        /// 內容若不為空，則試著更新為新選定的線名去抓該線名的線材
        /// 規格訊息，若線名已存在電線法則當中，則線材規格會被自
        /// 動更新成電線法則所存的值，然後寫回此次選到的Grid 
        /// View列表格中，接著刷新UI。反之，若有其他同線名的列，
        /// 則以該列的線材規格為主，一樣刷新UI。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Only Name cell changes apply a spec; the spec cells changed by SetWireSpec return
            // here, which keeps this handler from calling itself again.
            if (!e.Column.FieldName.Equals("Name")) return;
            var name = Convert.ToString(e.Value);
            if (string.IsNullOrEmpty(name)) return;
            // The grid row handle is turned into an index into the bound list, which is what
            // SetWireSpec expects.
            var row = gridView1.GetDataSourceRowIndex(e.RowHandle);



            #region MFG版本
            // A name that is a key in the wire rules takes its spec from the first contact of that
            // rule; a rule with an empty contact list leaves the row unchanged.
            if (_wcts.ContainsKey(name)) //name是MFG格式的WiringSpec
            {
                var wcLst = _wcts[name];
                if (wcLst.Count > 0)
                {
                    //更新線的規格
                    var mat = wcLst[0].Material;
                    var csa = wcLst[0].Csa;
                    var col = wcLst[0].Color;

                    SetWireSpec(row, mat, csa, col);
                }
            }
            #endregion
            else
            {
                //使用者改了選項之後，應該會有部份其他相同線名標籤的線
                //的線材規格，也應該一併改換過來，在此提早載入，整個過程會拿
                //此資料集合來檢索比對。
                var wislst = FindSameWis(row, name);

                //依據使用者改變後的線名來更正同一行之後的線材規格，前提是有此線名存在。
                if (wislst.Count>0)
                {
                    SetWireSpec(row, wislst.Values.First());
                }
            }
        }

        private void btnSpecOk_Click(object sender, EventArgs e)
        {
            // The OK button on the spec popup does the same as Ctrl+Enter in the lookups.
            CompleteWireSpecInput();
        }

        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // With Ctrl held, C copies, V pastes, Y redoes and Z undoes through _am; W and X do
            // nothing.
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.C:
                        Copy();
                        break;
                    case Keys.V:
                        Paste();
                        break;
                    case Keys.Y:
                        _am.Redo();
                        break;
                    case Keys.Z:
                        _am.Undo();
                        break;
                    
                    case Keys.W:
                        break;
                    
                    case Keys.X:
                        break;
                }
            }
            else
            {
                // Without Ctrl, only Delete is handled, and it records a delete action.
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        this.Delete();
                        break;
                }
            }
        }

        /// <summary>
        /// 依據目前的Grid View中，目前已讀取的焦點資料列訊息來進行讀取
        /// 線材規格工作列裡的資料，然後顯示這些線材規格。
        /// </summary>
        private void LoadWireSpecLueValues()
        {
            //取得線材規格編輯區的目前所含的線材規格訊息，並顯示在工作列上
            var row = this.gridView1.GetFocusedDataSourceRowIndex();
            // Column numbers 3, 4 and 5 pick material, CSA and color; an invalid row gives empty
            // strings, which clear the lookups.
            var mat = GetWireSpecInputData(row, 3);
            var csa = GetWireSpecInputData(row, 4);
            var col = GetWireSpecInputData(row, 5);
            // Material is set first, so its change handler fills the CSA and color lists before
            // those values are assigned.
            this.lueMat.EditValue = mat;
            this.lueCSA.EditValue = csa;
            this.lueCol.EditValue = col;
        }

        /// <summary>
        /// 取得相同名稱的清單，它包含所有資料集內符合該名稱的每一對
        /// {行數：線物件}配對內容。
        /// </summary>
        /// <param name="currRow"> 要略過的目前行數 </param>
        /// <param name="wireName"> 要尋找的名稱 </param>
        /// <returns> 回傳完畢的結果 </returns>
        private Dictionary<int, WireInputData> FindSameWis(int currRow, string wireName)
        {
            // Returns an empty result when the grid is not bound to a list or the name is empty.
            var wis = this.gridView1.DataSource as List<WireInputData>;
            if (wis == null || string.IsNullOrEmpty(wireName)) return new Dictionary<int, WireInputData>();

            var n = wis.Count;
            var sameWis = new Dictionary<int, WireInputData>();
            // Every row is scanned in ascending order, currRow is skipped, and each row whose name
            // matches exactly is returned keyed by its index.
            for (var row = 0; row < n; row++)
            {
                var wid = wis[row];
                if (row==currRow) continue;
                if (wid.Name.Equals(wireName))
                    sameWis.Add(row, wid);
            }
            return sameWis;
        }

        /// <summary>
        /// 設定線材規格的程序。
        /// </summary>
        private void SetWireSpec()
        {
            // Writes the three lookup values into the focused row; a lookup whose value is not a
            // string gives null here.
            var mat = this.lueMat.EditValue as string;
            var csa = this.lueCSA.EditValue as string;
            var col = this.lueCol.EditValue as string;

            var row = this.gridView1.GetFocusedDataSourceRowIndex();
            SetWireSpec(row, mat, csa, col);
        }

        /// <summary>
        /// 直接依據要作修改的行訊息來進行部分的置換出改變的內容動作。
        /// 
        /// 當然你也可以將材質、截面積與顏色下拉選單至於此執行完畢後的單元狀
        /// 態，這樣你就可以直接用這個方法，不用額外呼叫給予引數了，端看你自
        /// 己怎麼包這個function。
        /// </summary>
        /// <param name="row"></param>
        /// <param name="mat"></param>
        /// <param name="csa"></param>
        /// <param name="col"></param>
        private void SetWireSpec(int row, string mat, string csa, string col)
        {
            // The list item is updated first, then the grid is refreshed and the same values are
            // pushed through the cells, so the list and the view show the same spec.
            Debug.WriteLine("Set row({0})", row);
            this.SetWireSpecInputData(row, 3, mat);
            this.SetWireSpecInputData(row, 4, csa);
            this.SetWireSpecInputData(row, 5, col);

            gridView1.RefreshData();
            // The list index is turned back into a grid row handle, because SetRowCellValue works
            // on handles.
            var handle = gridView1.GetRowHandle(row);
            this.gridView1.SetRowCellValue(handle, gridView1.Columns[3], mat);
            this.gridView1.SetRowCellValue(handle, gridView1.Columns[4], csa);
            this.gridView1.SetRowCellValue(handle, gridView1.Columns[5], col);
        }

        /// <summary>
        /// 如果你有作好的話，就可以由此傳入一行線物件然後進行再利用
        /// </summary>
        /// <param name="row"></param>
        /// <param name="wi"></param>
        private void SetWireSpec(int row, WireInputData wi)
        {
            // A negative row or a null source row is ignored, for example when no row has focus.
            if (row < 0 || wi == null)
                return;
            else
            {
                var mat = wi.Material;
                var csa = wi.Csa;
                var col = wi.Color;
                SetWireSpec(row, mat, csa, col);
            }
        }

        /// <summary>
        /// 從繫結源複製線材規格的內容訊息。
        /// </summary>
        /// <param name="row"> 要取得第幾行訊息內容 </param>
        /// <param name="col"> 填入3以取得材質未來填入4取得CSA 或填入5取得顏色 </param>
        /// <returns></returns>
        private string GetWireSpecInputData(int row, int col)
        {
            // Reads a spec field from the bound list; it returns an empty string for an unbound
            // grid, an invalid row or a column other than 3, 4 or 5.
            var wis = this.gridView1.DataSource as List<WireInputData>;
            if (wis != null)
            {
                if (wis.IsValidIndex(row))
                {
                    var wid = wis[row];
                    switch (col)
                    {
                        case 3:
                            return wid.Material;
                        case 4:
                            return wid.Csa;
                        case 5:
                            return wid.Color;
                        default:
                            return "";
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// 將線材規格內容記錄進繫結源。
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="v"></param>
        private void SetWireSpecInputData(int row, int col, string v)
        {
            // Writes a spec field into the bound list only; an unbound grid, an invalid row or any
            // other column number changes nothing, and the view is not refreshed here.
            var wis = this.gridView1.DataSource as List<WireInputData>;
            if (wis != null)
            {
                if (wis.IsValidIndex(row))
                {
                    var wid = wis[row];
                    switch (col)
                    {
                        case 3:
                            wid.Material = v; 
                            break;
                        case 4:
                            wid.Csa = v; 
                            break;
                        case 5:
                            wid.Color = v; 
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 這個方法會傳出此指定下拉選單欄位的目前內容值，並作安全性檢查。
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private string GetLookUpEditValue(object sender)
        {
            // Returns an empty string, never null, for a sender that is not a LookUpEdit, a
            // non-string value or an empty value, so callers can use the result as a dictionary
            // key without a null check.
            var l = sender as LookUpEdit;
            if (l != null)
            {
                var s = l.EditValue as string;
                if (!string.IsNullOrEmpty(s)) return s;
            }
            return "";
        }
    }
}
