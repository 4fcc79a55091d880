/*
 * Shows one library revision in a read-only tool window: four headerless grids list the properties
 * of the revision's basis, physical, electrical and other data, and four lower grids list cavity
 * attachments (terminal, wire seal, blank seal) and related parts. The constructor stores the
 * revision and the Attribute whose caption, visibility and alignment maps style every grid, and
 * the caller must then call SetRevisionInfo to fill them. Property lists are built by reflection,
 * while attachment and relation rows come from database lookups by id. The CellMerge handlers join
 * vertically adjacent cells with equal text in one chosen column per grid.
 */
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using LocalizationPackage;
using NetDataPkg.LibBaseData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CircuitDesignMain.Gui.Editor.Library.UI.RevisionUI
{
    /// <summary>
    /// 모델 개정기록 폼.
    /// </summary>
    public partial class ui_revisionInfo : XtraForm
    {
        #region #.Field & Constructor

        /// <summary>
        /// Read by GetList for captions and by every ColumnAttribute call; lm must be non-null,
        /// since the constructor reads lm.Attr.
        /// </summary>
        private CircuitDesignPackage.Data.Attribute _attr = null;

        /// <summary>
        /// SetRevisionInfo reads its LibBase, PhysicalData, ElectricalData, EtcData, CavityDatas
        /// and RelationData.
        /// </summary>
        private LibraryInfo _revisionLi = null;

        public ui_revisionInfo(LibraryInfo revisionLi, LibraryManager lm)
        {
            InitializeComponent();

            _revisionLi = revisionLi;
            // The Attribute comes from the LibraryManager passed in; this form only reads it.
            _attr = lm.Attr;             // Gui에서만 사용하기 위해 굳이 얳기도 않고 CLT와 공유하지도 않기 때문에 LibraryManager 매니저를 이용해 Attribute찾자.
        }

        #endregion #.Field & Constructor

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape is caught at form level, so it closes the window even while a grid has focus;
            // returning true marks the key as consumed, and all other keys take the base path.
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 개정기록정보 셋팅.
        /// </summary>
        public void SetRevisionInfo()
        {
            // Clearing first matters on repeated calls: the attachment and relation setters can
            // return early, and without this the grids would keep the previous revision's rows and
            // columns.
            InitializeGridControl();

            // Each section must be non-null, because GetList calls GetType on its argument.
            gcLibraryBasis.DataSource = GetList(_revisionLi.LibBase);
            gcPhysical.DataSource = GetList(_revisionLi.PhysicalData);
            gcElectrical.DataSource = GetList(_revisionLi.ElectricalData);
            gcETC.DataSource = GetList(_revisionLi.EtcData);

            // Both setters return without showing anything when their input is null or a lookup
            // finds nothing, leaving those grids empty.
            SetCavityAttachmentData(_revisionLi.CavityDatas);
            SetRelationData(_revisionLi.RelationData);
        }


        /// <summary>
        /// Maps each listed property of obj to its text value, keyed by its caption from the
        /// Attribute or by the property name when no caption exists. Example: a property Color with
        /// caption "색상" and value Red gives "색상" -&gt; "Red"; a null value gives "색상" -&gt; "".
        /// Entries follow the order of the outer property list.
        /// </summary>
        private Dictionary<string, string> GetList(object obj)
        {
            Dictionary<string, string> list = new Dictionary<string, string>();

            Type t = obj.GetType();
            // The filtered member list sets order and skipping; the separate PropertyInfo array is
            // then searched by name to read each value.
            MemberInfo[] members = t.GetMembers().Where(d => d.MemberType == MemberTypes.Property).ToArray();
            PropertyInfo[] propertys = t.GetProperties();

            foreach (MemberInfo info in members)
            {
                // These property names are never shown in any of the four property grids.
                if (info.Name == "Id" ||
                    info.Name == "Type" ||
                    info.Name == "Unit" ||
                    info.Name == "SymbolId" ||
                    info.Name == "PARTCode" ||
                    info.Name == "PARTName" ||
                    info.Name == "SerialName" ||
                    info.Name == "Customer" ||
                    info.Name == "ParentId" ||
                    info.Name == "SQ" ||
                    info.Name == "AllowableLowTemp" ||
                    info.Name == "AllowableHighTemp")
                    continue;

                string s = (_attr.Caption.ContainsKey(info.Name) == true) ? _attr.Caption[info.Name] : info.Name;
                // Add throws ArgumentException if two kept properties resolve to the same caption.
                list.Add(s, string.Empty);
                foreach (PropertyInfo pro in propertys)
                {
                    if (pro.Name == info.Name)
                    {
                        object value = pro.GetValue(obj, null);
                        if (value != null)
                            list[s] = value.ToString();
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 초기화.
        /// </summary>
        private void InitializeGridControl()
        {
            // DataSource Clear.
            gcLibraryBasis.DataSource = null;
            gcPhysical.DataSource = null;
            gcElectrical.DataSource = null;
            gcETC.DataSource = null;

            gcTerminal.DataSource = null;
            gvTerminal.Columns.Clear();
            gcWireseal.DataSource = null;
            gvWireseal.Columns.Clear();
            gcBlankseal.DataSource = null;
            gvBlankseal.Columns.Clear();

            // Relation
            gcRelation.DataSource = null;
            gvRelation.Columns.Clear();
        }

        /// <summary>
        /// 캐비티, Attachment 정보 셋팅.
        /// </summary>
        /// <param name="cavities"></param>
        private void SetCavityAttachmentData(List<CavityData> cavities)
        {
            if (cavities == null) return;

            //===================================================================================================//
            // 개정이력에서 첨구물에 문제가 있을수 있닌 데이터를 캐싱하지 때문에 해당 부품을 조회요청한 사람에게                //
            // 따로 조회하여 해당 부품의 정보와 함께 보여준다.                                                          //
            //===================================================================================================//

            List<string> ids = GetAttachIds(cavities);
            if (ids == null) return;
            if (ids.Count == 0) return;

            // Loads the current records of the attached parts; together with the cavities they are
            // turned into one table per attachment kind.
            Dictionary<string, LibraryInfo> les = CircuitDesignPresentor.Helper.Library.DBCommand.GetLibraryInfosThatWantToBringByIds(ids, CommPackage.Apps.Editor, true, true, false, true, false);
            if (les == null) return;
            if (les.Count == 0) return;

            Dictionary<string, DataTable> dic = CircuitDesignPackage.Library.LibraryGetter.GetCavityAttachmentData(cavities, les);
            if (dic == null) return;
            if (dic.Count == 0) return;

            // The keys "Terminal", "WireSeal" and "BlankSeal" must all be present, as the indexer
            // throws KeyNotFoundException for a missing key.
            gcTerminal.DataSource = dic["Terminal"];
            // Applies the Attribute's visibility, alignment and caption maps to the columns just
            // generated from the table.
            GridStyleHelper.ColumnAttribute(gcTerminal, gvTerminal, _attr.Visible, _attr.Alignment, _attr.Caption, null, null);
            gcWireseal.DataSource = dic["WireSeal"];
            GridStyleHelper.ColumnAttribute(gcWireseal, gvWireseal, _attr.Visible, _attr.Alignment, _attr.Caption, null, null);
            gcBlankseal.DataSource = dic["BlankSeal"];
            GridStyleHelper.ColumnAttribute(gcBlankseal, gvBlankseal, _attr.Visible, _attr.Alignment, _attr.Caption, null, null);
        }

        /// <summary>
        /// 관계 정보 셋팅.
        /// </summary>
        /// <param name="relation"></param>
        private void SetRelationData(RelationData relation)
        {
            if (relation == null) return;

            List<string> childIds = new List<string>();
            List<string> matchIds = new List<string>();

            if (relation.ChildId != null)
            {
                foreach (string s in relation.ChildId)
                {
                    // Only the text after the first slash is used as the id, e.g. "A/123" gives
                    // "123"; entries whose split has no second part are skipped.
                    string[] arr = s.Split('/');

                    if (arr.IsValidIndex(1))
                    {
                        string id = arr[1];

                        // Duplicates are dropped and first-seen order is kept, so each child part
                        // gets at most one row.
                        if (childIds.Contains(id))
                            continue;

                        childIds.Add(id);
                    }
                }
            }

            if (relation.MatchIds != null)
            {
                foreach (string s in relation.MatchIds)
                {
                    string id = s;

                    // The same de-duplication as for child ids, but match ids are used unchanged
                    // without splitting.
                    if (matchIds.Contains(id))
                        continue;

                    matchIds.Add(id);
                }
            }

            List<string> les = new List<string>();

            // Both lists go into one database request; ids the request does not return are skipped
            // below without a row.
            if (childIds.Count != 0) les.AddRange(childIds);
            if (matchIds.Count != 0) les.AddRange(matchIds);

            if (les.Count == 0) return;

            Dictionary<string, LibraryBasis> basis = CircuitDesignPresentor.Helper.Library.DBCommand.GetBaseDatas(les);
            if (basis == null) return;
            if (basis.Count == 0) return;

            DataTable dt = Table();

            // Child rows are added before matching rows, so rows of one category stay adjacent,
            // which gvRelation_CellMerge relies on to merge the category column into one block per
            // group.
            foreach (string id in childIds)
            {
                if (!basis.ContainsKey(id)) continue;

                LibraryBasis b = basis[id];

                DataRow row = dt.NewRow();
                row[CommonCol.Category] = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ChildParts);
                // Child rows show the part's Type, while matching rows put SubType in the same
                // column.
                row[CommonCol.Type] = b.Type;
                row[CommonCol.PartNo] = b.PARTNo;

                dt.Rows.Add(row);
            }

            foreach (string id in matchIds)
            {
                string s = id;

                if (!basis.ContainsKey(s)) continue;

                LibraryBasis b = basis[s];

                DataRow row = dt.NewRow();
                row[CommonCol.Category] = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MatchingParts);
                row[CommonCol.Type] = b.SubType;
                row[CommonCol.PartNo] = b.PARTNo;

                dt.Rows.Add(row);
            }

            gcRelation.DataSource = dt;

            // Type is removed from a copy of the shared Attribute's Visible map, so only this grid
            // shows the Type column; grids styled from lm.Attr afterwards keep their setting.
            Dictionary<string, bool> visible = new Dictionary<string, bool>(_attr.Visible);
            visible.Remove(CommonCol.Type);

            GridStyleHelper.ColumnAttribute(gcRelation, gvRelation, visible, _attr.Alignment, _attr.Caption, null, null);
        }

        /// <summary>
        /// 테이블 설정.
        /// </summary>
        /// <returns>테이블.</returns>
        private DataTable Table()
        {
            // Each name added this way becomes a string column, matching the values written in
            // SetRelationData.
            return new DataTable()
            {
                Columns =
				{
                    CommonCol.Category, CommonCol.Type, CommonCol.PartNo
				}
            };
        }

        /// <summary>
        /// 캐비티 데이터로 부터 ID 목록 추출하기.
        /// </summary>
        /// <param name="cavities"></param>
        /// <returns></returns>
        private List<string> GetAttachIds(List<CavityData> cavities)
        {
            // Collects the id of every attachment pair across all cavities, skipping cavities
            // without a map and pairs whose id is null or empty; the pair's int item is ignored
            // and duplicates are kept.
            List<string> idList = new List<string>();

            foreach (CavityData cavity in cavities)
            {
                if (cavity.AttachMap == null) continue;
                if (cavity.AttachMap.Count == 0) continue;

                foreach (string key in cavity.AttachMap.Keys)
                {
                    foreach (Lemonade.Pair<string, int> pair in cavity.AttachMap[key])
                    {
                        if (string.IsNullOrEmpty(pair.FirstItem))
                            continue;

                        idList.Add(pair.FirstItem);
                    }
                }
            }

            return idList;
        }

        /// <summary>
        /// 터미널 그리드 행 병합 이벤트.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvTerminal_CellMerge(object sender, CellMergeEventArgs e)
        {
            // Defaulting to false means every column except CavityNo never merges. Cells are
            // compared as text, so two adjacent rows with cavity "3" become one cell, while "3"
            // and "4" stay apart; a DBNull value compares as an empty string.
            e.Merge = false;

            if (e.Column.FieldName == CommonCol.CavityNo)
            {
                DataRow row1 = gvTerminal.GetDataRow(e.RowHandle1);
                DataRow row2 = gvTerminal.GetDataRow(e.RowHandle2);

                e.Merge = row1[e.Column.FieldName].ToString().Equals(row2[e.Column.FieldName].ToString());
            }

            // Handled makes the grid use this Merge result instead of its own value comparison.
            e.Handled = true;
        }

        /// <summary>
        /// 피복 그리드 행 병합 이벤트.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvWireseal_CellMerge(object sender, CellMergeEventArgs e)
        {
            // Same rule as the terminal grid: only adjacent CavityNo cells with equal text merge.
            e.Merge = false;

            if (e.Column.FieldName == CommonCol.CavityNo)
            {
                DataRow row1 = gvWireseal.GetDataRow(e.RowHandle1);
                DataRow row2 = gvWireseal.GetDataRow(e.RowHandle2);

                e.Merge = row1[e.Column.FieldName].ToString().Equals(row2[e.Column.FieldName].ToString());
            }

            // Handled tells the grid to use this Merge result instead of its own value comparison.
            e.Handled = true;
        }

        /// <summary>
        /// 블랭크 피복 그리드 행 병합 이벤트.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvBlankseal_CellMerge(object sender, CellMergeEventArgs e)
        {
            // Same CavityNo merge rule as the terminal and wire seal grids.
            e.Merge = false;

            if (e.Column.FieldName == CommonCol.CavityNo)
            {
                DataRow row1 = gvBlankseal.GetDataRow(e.RowHandle1);
                DataRow row2 = gvBlankseal.GetDataRow(e.RowHandle2);

                e.Merge = row1[e.Column.FieldName].ToString().Equals(row2[e.Column.FieldName].ToString());
            }

            e.Handled = true;
        }

        /// <summary>
        /// Merges only the category column, so each group of child or matching parts shows its
        /// category once while the type and part number cells stay separate.
        /// </summary>
        private void gvRelation_CellMerge(object sender, CellMergeEventArgs e)
        {
            e.Merge = false;

            if (e.Column.FieldName == CommonCol.Category)
            {
                DataRow row1 = gvRelation.GetDataRow(e.RowHandle1);
                DataRow row2 = gvRelation.GetDataRow(e.RowHandle2);

                e.Merge = row1[e.Column.FieldName].ToString().Equals(row2[e.Column.FieldName].ToString());
            }

            e.Handled = true;
        }
    }
}
