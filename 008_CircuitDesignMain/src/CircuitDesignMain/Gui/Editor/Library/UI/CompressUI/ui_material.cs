/*
 * Shows a read-only grid of distinct material names and returns the user's pick when a row is
 * double-clicked. The constructor clears the selection properties, stores the mode flag and
 * compress data, then fills the grid. When isSearch is false the names come from the wire library
 * entries; when true they come from each compress record's MaterialCombi. A double-click copies
 * the first column of the selected rows into SelMat and sets DialogResult to OK, so callers read
 * SelMat after the dialog closes. This class only ever sets SelCsa to empty.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
// using NetDataPkg.LibBaseData.Compress; (no file declares this namespace)
using CircuitDesignPresentor.Helper.Library;
using CommPackage;
using CircuitDesignPackage.Data;

namespace CircuitDesignMain.Gui.Editor.Library.UI.CompressUI
{
    /// <summary>
    /// 파일경로  : CircuitDesignLibraryMain/CircuitDesignLibraryMain/Gui/Editor/Library/UI/CompressUI/ui_material.cs
    /// 설명      : 재질 선택
    /// 작성일    : 2015-10-15
    /// </summary>
    public partial class ui_material : XtraForm
    {
        #region 생성자
        public ui_material(List<CompressData> cds, bool isSearch)
        {
            InitializeComponent();

            // SelMat must start empty so that, outside search mode, the double-click handler adds
            // no leading comma before the first value.
            SelMat = string.Empty;
            SelCsa = string.Empty;

            IsSearch   = isSearch;
            _cds = cds;

            MaterialInfo();
        }
        #endregion
        
        #region 멤버변수
        /// <summary>
        /// 검색 클릭
        /// </summary>
        private bool IsSearch;        
        /// 압착 범위
        private List<CompressData> _cds;

        /// <summary>
        /// 선택된 값
        /// </summary>
        public string SelMat { get; set; }
        public string SelCsa { get; set; }
        #endregion

        #region 재질 정보

        /// <summary>
        /// 재질 정보
        /// </summary>
        private void MaterialInfo()
        {
            List<LibraryMaterial> datas = new List<LibraryMaterial>();

            // The dictionary is used only as a set to drop duplicate names: the first occurrence
            // wins, and the grid keeps the order in which names first appear.
            Dictionary<string, string> list = new Dictionary<string, string>();
            if (!IsSearch)
            {
                Dictionary<string, LibraryInfo> infos = DBCommand.GetLibraryInfosByType("Wire", Apps.CADian);
                // On a null result the method returns before binding, so the grid stays empty and
                // the double-click handler is never attached.
                if (infos == null)
                    return;

                foreach (LibraryInfo Info in infos.Values)
                {
                    if (Info == null)
                        continue;

                    if (Info.EtcData == null)
                        continue;

                    if (string.IsNullOrEmpty(Info.EtcData.Material))
                        continue;

                    if (list.ContainsKey(Info.EtcData.Material))
                        continue;

                    list.Add(Info.EtcData.Material, Info.EtcData.Material);
                    LibraryMaterial mm = new LibraryMaterial() { Mat = Info.EtcData.Material };
                    datas.Add(mm);

                }
            }
            else
            {
                // A null list in search mode leaves an empty grid, but the handler is still
                // attached.
                if(_cds!=null)
                {
                    foreach (CompressData cd in _cds)
                    {
                        if (string.IsNullOrEmpty(cd.MaterialCombi))
                            continue;

                        if (list.ContainsKey(cd.MaterialCombi))
                            continue;

                        list.Add(cd.MaterialCombi, cd.MaterialCombi);
                        LibraryMaterial mm = new LibraryMaterial() { Mat = cd.MaterialCombi };
                        datas.Add(mm);
                    }
                }
                
            }

            
            GcControl.DataSource = datas;
            GvControl.BestFitColumns();

            // MaterialInfo runs once, from the constructor, so the handler is subscribed once.
            GvControl.MouseDown += GvControl_MouseDown;
        }

        private void GvControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Single clicks are ignored. Only a double-click, where Clicks is 2 or more, commits
            // the selection.
            if (e.Clicks < 2)
                return;
            
            int[] rowList = GvControl.GetSelectedRows();

            foreach (int rowHandle in rowList)
            {
                object value = GvControl.GetRowCellValue(rowHandle, GvControl.Columns[0]);
                if (value == null)
                    continue;

                // In search mode each selected row overwrites SelMat, so the last one read wins.
                // Otherwise the values are joined with commas: selected rows "CU" and "AL" give
                // "CU,AL".
                if(IsSearch)
                    SelMat = value.ToString();
                else
                {
                    if (string.IsNullOrEmpty(SelMat))
                        SelMat += value;
                    else    
                        SelMat += "," + value;
                }
            }
            // OK is set even when no row yielded a value, in which case SelMat stays empty.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        #endregion

    }
}
