/*
 * Shows error records in a grid and lets the user export them. Each of the three loaders turns a
 * different input shape into ErrList rows, replaces the grid's data source with them and fits the
 * columns, so a later call replaces earlier rows. Save writes the current grid view to an .xlsx
 * file the user picks, and OK closes the form with DialogResult.OK.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using WiringSystem.Presentor.Report.Data;
#endregion

namespace WiringSystem.Presentor.Report
{
    public partial class FrmBomError : DevExpress.XtraEditors.XtraForm
    {
        public FrmBomError()
        {
			InitializeComponent();
		}
		/// <summary>
		/// Adds one row per ErrorInfo, labelled with the name of its checker type; PartNumber is
		/// left null here.
		/// </summary>
		public void SetErrInfoInListView(Dictionary<CheckerType, List<ErrorInfo>> errMap)
		{
			List<ErrList> ErrListTemp = new List<ErrList>();

			foreach (var val in errMap)
			{
				foreach (var err in val.Value)
				{
					var errTemp = new ErrList
						              {
							              Value = err._key,
							              ErrorMessage = err._errMsg,
							              LibraryType = val.Key.ToString()
						              };

					
					ErrListTemp.Add(errTemp);
				}
			}

			ErrListControl.DataSource = ErrListTemp; //Err 리스트를 ErrListControl에 뿌려준다.
			ErrListView.BestFitColumns();

		}
		public void SetErrInfoInListView(List<string> ErrList)
		{
			// Sorts the caller's list in place. Each entry must split on '|' into at least four
			// parts or indexing throws; "P1|10k|Missing|Res" gives PartNumber P1, Value 10k,
			// ErrorMessage Missing, LibraryType Res.
			ErrList.Sort();
			List<ErrList> ErrListTemp = new List<ErrList>();
			
			foreach (var err in ErrList)
			{
				var str = err.Split('|');
				var errTemp = new ErrList();
				errTemp.PartNumber = str[0];
				errTemp.Value = str[1];
				errTemp.ErrorMessage = str[2];
				errTemp.LibraryType = str[3];

				ErrListTemp.Add(errTemp);
			}

			ErrListControl.DataSource = ErrListTemp; //Err 리스트를 ErrListControl에 뿌려준다.
			ErrListView.BestFitColumns();

		}
		public void SetLibErrInfoInListView(Dictionary<string, LibErrInfo> libErrMap)
		{
			List<ErrList> errList = new List<ErrList>();

			// Entries with equal Val, ErrMsg, LibType and PartNumber become one row, ordered by
			// type and then value.
			var pageList = from val in libErrMap.Values.ToList()
				group val by new { val.Val, val.ErrMsg, val.LibType, val.PartNumber } into grpVal
				orderby grpVal.Key.LibType, grpVal.Key.Val
				select new { grpVal, Count = grpVal.Count() };

			foreach (var grpValEx in pageList)
			{
				var grpVal        = grpValEx.grpVal;
				var key           = grpVal.Key;
				// An empty value shows as "-", and a group of three entries with value R1 shows as
				// "R1 (3)".
				var libCountValue = !String.IsNullOrEmpty(key.Val) ? key.Val : "-";
				if (grpValEx.Count > 1)
				{
					libCountValue = libCountValue + " (" + grpValEx.Count.ToString() + ")";
				}

				var errTemp = new ErrList
					              {
						              Value = libCountValue,
						              ErrorMessage = key.ErrMsg,
						              LibraryType = key.LibType.ToString(),
						              PartNumber = key.PartNumber
					              };

				errList.Add(errTemp);
			}

			ErrListControl.DataSource = errList;
			ErrListView.BestFitColumns();
		}
		private void _Btn_Ok_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void _Btn_Save_Click(object sender, EventArgs e)
		{
			var fname = "ErrList.xlsx";
			var saveFileDialog1 = new SaveFileDialog
				                      {
					                      Filter = "Excel files (*.xlsx)|*.xlsx",
					                      FileName = fname
				                      };
			// The export runs only when the user confirms the dialog.
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				if (ErrListView != null)
					ErrListView.ExportToXlsx(saveFileDialog1.FileName);
		}

		
        /// <summary>
        /// Row type bound to the grid, whose public properties become its columns.
        /// </summary>
        public class ErrList
        {
			public string PartNumber { get; set; }
			public string Value { get; set; }
			public string ErrorMessage { get; set; }
			public string LibraryType { get; set; }
		}
		
    }
}
