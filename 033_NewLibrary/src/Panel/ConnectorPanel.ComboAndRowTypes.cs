using CircuitDesignPackage;
using CircuitDesignPresentor;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
using LocalizationPackage;
using NetDataPkg.NewLibData;
using CircuitDesignPresentor.Helper;
// using CircuitDesignPresentor.PartListTable; (no file declares this namespace)
// using CircuitDesignPackage.Attribute; (no file declares this namespace)
using CommPackage;
// using CommPackage.ServiceEntry.LibCommService; (no file declares this namespace)
using DevExpress.XtraCharts;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using NetDataAccess;
// using NewLibrary.BaseUI; (no file declares this namespace)
using NewLibrary.Helper;
// using NewLibrary.Statistics; (no file declares this namespace)
using System.Collections.Generic;
using System.Windows.Forms;

namespace NewLibrary.Panel
{
    public partial class ConnectorPanel : UserControl
    {
        /// <summary>
        /// Fills a grid combo editor with fixed choices. Items are appended, so calling this twice
        /// on the same editor duplicates the list and attaches a second KeyDown handler.
        /// </summary>
        void InitComboBox(RepositoryItemComboBox combo, List<string> items)
        	{
        		combo.Items.AddRange(items);
        		combo.KeyDown += new KeyEventHandler(Combo_KeyDown);
        		// HideTextEditor stops typing, so the cell can only hold a value picked from
        		// Items.
        		combo.TextEditStyle = TextEditStyles.HideTextEditor;
        	}
        /// <summary>
        /// Pairs a grid view with a row handle so a row can be addressed later; both are set once
        /// in the constructor.
        /// </summary>
        class RowInfo
        {
        	public GridView View { get; private set; }
        	public int RowHandle { get; private set; }

        	public RowInfo(GridView view, int rowHandle)
        	{
        		RowHandle = rowHandle;
        		View = view;
        	}
        }
        
        /// <summary>
        /// Holds a connector's mating pair; IsPairChanged marks whether the pair must be saved.
        /// </summary>
        class PairConnector
        {
          //수정여부
        	public bool IsPairChanged { get; set; }
        	//도번
        	public string RecConnPartNum { get; set; }
        	//ID
        	public string RecConnId { get; set; }
            //참조 ID
        	public string ReqConnId { get; set; }
            //이전에 받았던 pair ID
        	public string PrevPairConnId { get; set; }
        }
    }
}
