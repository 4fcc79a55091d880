/*
 * Reads part-number lists from Excel workbooks into PartNumber objects, each holding a part
 * number, a description and a map from option names to set/unset flags. GetPartListData is the
 * entry point. A workbook with one table goes to XlsReadPartNumberList, which finds a "P/NO"
 * header on the first non-null table and hands off to GetRecordPartList. A workbook with several
 * tables is read sheet by sheet with GetHeaderPoiont and GetPartListFromOnePoint, and its sheets
 * are merged only when their option columns match. Option cells become bools through
 * PartListOptionCheck, and on errors a message box or FrmError dialog is shown and null is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ProjectSystem;
using CircuitDesignPresentor;
// using CircuitDesignPresentor.Gui.View.List; (no file declares this namespace)
using CircuitDesignPresentor.Gui.Etc;

using ProjectSystem.Util;
namespace ProjectSystem
{
	public class ExcelInputUtil
	{

		/// <summary>
		/// Looks for the cell holding pnoCell with pnameCell directly to its right, first in the
		/// field-name row and then in each record row from the top. Returns a CellPoint with row -1
		/// for a match in the field-name row, or with the record index otherwise. Returns null when
		/// neither search matches.
		/// </summary>
		private static CircuitDesignPresentor.Gui.Report.CellPoint GetHeaderPoiont(ExcelTable table, string pnoCell, string pnameCell)
		{
			bool blnExist = false, blnExist2 = false;
			int tableRow = 0;
			int tableCol = 0;

			int col = table.Columns;
			int row = table.Rows;

			for (int i = 0; i < col; i++)
			{
				string cell = table.GetFieldNames[i];

				// In the field-name row only the first pnoCell.Length characters are compared,
				// ignoring case, so a header such as "P/NO." still matches "P/NO". The record
				// search below needs an exact case-insensitive match.
				if (string.Compare(cell, 0, pnoCell, 0, pnoCell.Length, true) == 0)
				{
					if (i + 1 < col)
					{
						if (string.Compare(table.GetFieldNames[i + 1], pnameCell, true) == 0)
						{
							blnExist = true;
							tableRow = -1;
							tableCol = i;
							break;
						}
					}
				}
			}

			if (!blnExist)
			{
				for (int i = 0; i < row; i++)
				{
					string[] arrField = table.GetRecord(i);
					int fieldCount = arrField.Count();

					for (int j = 0; j < fieldCount; j++)
					{
						string cell = arrField[j];

						if (string.Compare(cell, pnoCell, true) == 0)
						{
							// This neighbour check is bounded by the table's column count, not by
							// the length of the record itself.
							if (j + 1 < col)
							{
								if (string.Compare(arrField[j + 1], pnameCell, true) == 0)
								{
									tableRow = i;
									tableCol = j;
									blnExist2 = true;
									break;
								}
							}
						}
					}

					// Stops at the first matching row, so the topmost header wins.
					if (blnExist2)
						break;
				}
			}

			if (blnExist || blnExist2)
				return new CircuitDesignPresentor.Gui.Report.CellPoint(tableRow, tableCol);
			else
				return null;
		}

		/// <summary>
		/// Returns null for an empty path or when no sheet contributes any part. Otherwise returns
		/// the parts of every accepted sheet, joined in table order.
		/// </summary>
		public static IList<CircuitDesignPackage.Manager.List.PartNumber> GetPartListData(string path)
		{
			if (string.IsNullOrEmpty(path))
				return null;

			ExcelUtil xlsUtil = new ExcelUtil();
			ExcelTable[] tables = xlsUtil.GetExcelTables(path);
			int iTableCount = tables.Count();

			// With a single table the single-sheet reader is used. That reader also accepts the
			// "P/NO ... CIRCUIT" header layout and checks for duplicate part numbers.
			if (iTableCount == 1)
				return XlsReadPartNumberList(path); // 기본

			List<CircuitDesignPackage.Manager.List.PartNumber> lstPartNumber = new List<CircuitDesignPackage.Manager.List.PartNumber>();
			bool blnExist = false;

			List<string> sheetNameList = new List<string>();
			List<string> optionList = new List<string>();

			for (int ii = 0; ii < iTableCount; ii++)
			{
				ExcelTable sheetTable = tables[ii];
				CircuitDesignPresentor.Gui.Report.CellPoint point = GetHeaderPoiont(sheetTable, "P/NO", "P/NAME");

				if (point == null)
					continue;

				// A sheet whose name has already been handled is skipped, so only the first table
				// with a given name is read.
				if (sheetNameList.Contains(sheetTable.Name))
					continue;

				sheetNameList.Add(sheetTable.Name);

				List<CircuitDesignPackage.Manager.List.PartNumber> tempList =
					GetPartListFromOnePoint(sheetTable, point);

				// The option keys of each sheet's first part are compared against a reference set.
				// The first sheet with parts records its keys in optionList, and every later sheet
				// must have exactly the same keys, checked in both directions. For example,
				// reference {A, B} against a sheet with {A, C} fails on C, and against {A} it
				// fails on the missing B.
				if (tempList != null && tempList.Count > 0)
				{
					// 시트별 옵션이 동일한지 확인
					bool blnOptionCheck = true;

					if (optionList.Count == 0)
					{
						foreach (var item in (tempList[0].Options))
						{
							optionList.Add(item.Key);
						}
					}
					else
					{
						foreach (var item in (tempList[0].Options))
						{
							if (!optionList.Contains(item.Key))
							{
								blnOptionCheck = false;
								XtraMessageBox.Show(sheetTable.Name + "시트의 옵션이 상이합니다.");
								break;
							}
						}
						foreach (var item in optionList)
						{
							if (!tempList[0].Options.ContainsKey(item))
							{
								blnOptionCheck = false;
								XtraMessageBox.Show(sheetTable.Name + "시트의 옵션이 상이합니다.");
								break;
							}
						}
					}

					// A mismatching sheet is left out after its message is shown, and the
					// remaining sheets are still read.
					if (blnOptionCheck)
					{
						lstPartNumber.AddRange(tempList);
						blnExist = true;
					}
				}
			}

			if (!blnExist)
				return null;

			return lstPartNumber;
		}

		/// <summary>
		/// Reads the rows under the header at point. Column point.Column is the part number, the
		/// next column is the description, and every later column up to the first empty header cell
		/// is an option.
		/// </summary>
		private static List<CircuitDesignPackage.Manager.List.PartNumber> GetPartListFromOnePoint(ExcelTable table,
			CircuitDesignPresentor.Gui.Report.CellPoint point)
		{
			List<CircuitDesignPackage.Manager.List.PartNumber> partList = new List<CircuitDesignPackage.Manager.List.PartNumber>();
			List<string> duplicatedOption = new List<string>();
			if (table == null)
				return null;

			Dictionary<string, int> partNumberValidator = new Dictionary<string, int>();

			// A header row of -1 means the field-name row, so data starts at record 0. Otherwise
			// data starts one record below the header row.
			string[] arrField = point.Row == -1 ? table.GetFieldNames : table.GetRecord(point.Row);

			// 머리 셀은 테이블 안에 있음. 따라서 N, p, 명 셀 다음부터 읽어야 함

			int row = point.Row + 1;
			int pnoCell = point.Column;
			int pnameCell = pnoCell + 1;
			int optionCell = pnameCell + 1;

			for (int m = row; m < table.Rows; m++)
			{
				string[] arrRecord = table.GetRecord(m);
				CircuitDesignPackage.Manager.List.PartNumber pn = new CircuitDesignPackage.Manager.List.PartNumber();
				pn.PartNo = arrRecord[pnoCell].Replace("\n", "");
				pn.Description = arrRecord[pnameCell].Replace("\n", "");
				Dictionary<string, bool> partNumberOption = new Dictionary<string, bool>();

				for (int n = optionCell; n < table.Columns; n++)
				{
					if (string.IsNullOrEmpty(arrField[n]))
						break;

					// Option keys are upper-cased and trimmed, so "opt a " and "OPT A" collide and
					// count as a duplicate.
					string key = arrField[n].ToUpper().Trim();

					if (!partNumberOption.ContainsKey(key))
					{
						bool blnIsAdd = PartListOptionCheck(arrRecord[n].Replace("\n", ""));
						partNumberOption.Add(key, blnIsAdd);
					}
					else
					{
						duplicatedOption.Add(key);
					}
				}

				// The header is the same for every row, so a duplicate key is caught while reading
				// the first data row. The dialog lists each duplicate once, and the method returns
				// null.
				if (duplicatedOption.Count != 0)
				{
					List<string> errorList = duplicatedOption.Distinct().ToList();
					FrmError error = new FrmError();
					error.SetDuplicateOptionErrorDataTable(errorList, "중복 옵션이 존재합니다.");
					error.ShowDialog();
					return null;
				}

				foreach (var key in partNumberOption.Keys)
					pn.Options.Add(key, partNumberOption[key]);

				// A row with an empty part number is skipped, but reading continues with the next
				// row.
				if (string.IsNullOrEmpty(pn.PartNo))
					continue;

				partList.Add(pn);
			}
			return partList;
		}

		/// <summary>
		/// A cell counts as set when, after upper-casing and trimming, its first character is
		/// "0", "O" or "○". An empty cell is false.
		/// </summary>
		private static bool PartListOptionCheck(string option)
		{
			string value = option.ToUpper().Trim();
			//BOM 아닌 값들은 false로 입력
			if (!string.IsNullOrEmpty(value))
				return (value[0] == '0' ||
						value[0] == 'O' ||
						value[0] == '○');
			else
				return false;
		}

		/// <summary>
		/// Returns null for an empty path, a null table array, a header that cannot be found, or an
		/// index that falls outside a row. Otherwise returns the list built by GetRecordPartList.
		/// </summary>
		public static IList<CircuitDesignPackage.Manager.List.PartNumber> XlsReadPartNumberList(string partNumberPath)
		{
			if (string.IsNullOrEmpty(partNumberPath))
				return null;
			IList<CircuitDesignPackage.Manager.List.PartNumber> partList;

			List<CircuitDesignPackage.Manager.List.PartNumber> lstPNList = new List<CircuitDesignPackage.Manager.List.PartNumber>();
			ExcelUtil xlsUtil = new ExcelUtil();
			ExcelTable[] tables = xlsUtil.GetExcelTables(partNumberPath);

			if (tables == null)
				return null;

			ExcelTable sheetTable = null;

			// Counts the leading null tables so that the first non-null one can be indexed.
			int count = tables.TakeWhile(t => t == null).Count();
			sheetTable = tables[count];


			int m_rowPoint = 0;
			int m_colPoint = 0;
			bool pointFind = false, pointFind2 = false, opFind = false;

			try
			{
				// 테이블의 헤더셀의 위치를 찾는다.

				int iCol = 0;

				iCol = sheetTable.GetFieldNames.Count();

				for (int i = 0; i < iCol; i++)
				{
					string strHeader = sheetTable.GetFieldNames[i].ToUpper().Trim();
					string strHeader2 = "";
					string strHeader3 = "";

					if (i + 1 < iCol)
						strHeader2 = sheetTable.GetFieldNames[(i + 1)].ToUpper().Trim();
					if (i + 2 < iCol)
						strHeader3 = sheetTable.GetFieldNames[(i + 2)].ToUpper().Trim();

					// Two header layouts are accepted: "P/NO" followed by "P/NAME", or "P/NO" with
					// "CIRCUIT" two columns to its right. The second layout sets opFind, which
					// makes the option columns start one column later. Both the cell and its right
					// neighbour must be non-empty.
					if (!string.IsNullOrEmpty(strHeader) && !string.IsNullOrEmpty(strHeader2))
					{
						if (string.Compare(strHeader, "P/NO", true) == 0 && string.Compare(strHeader2, "P/NAME", true) == 0)
						{
							pointFind = true;
							m_rowPoint = -1;
							m_colPoint = i;
							break;
						}
						else if (string.Compare(strHeader, "P/NO", true) == 0 && string.Compare(strHeader3, "CIRCUIT", true) == 0)
						{
							pointFind = true;
							opFind = true;
							m_rowPoint = -1;
							m_colPoint = i;
							break;
						}
					}
				}

				// If the field-name row has no header, each record row is searched from the top,
				// and the first match gives the header row.
				if (!pointFind)
				{
					int iRow = 0;

					iRow = sheetTable.Rows;

					for (int i = 0; i < iRow; i++)
					{
						string[] strArray = sheetTable.GetRecord(i);

						for (int j = 0; j < strArray.Count(); j++)
						{
							string strHeader = strHeader = strArray[j].ToUpper().Trim();
							string strHeader2 = "";
							string strHeader3 = "";

							if (j + 1 < strArray.Count())
								strHeader2 = strArray[(j + 1)].ToUpper().Trim();
							if (j + 2 < strArray.Count())
								strHeader3 = strArray[(j + 2)].ToUpper().Trim();

							if (!string.IsNullOrEmpty(strHeader) && !string.IsNullOrEmpty(strHeader2))
							{
								if (string.Compare(strHeader, "P/NO", true) == 0 && string.Compare(strHeader2, "P/NAME", true) == 0)
								{
									m_rowPoint = i;
									m_colPoint = j;
									pointFind2 = true;
									break;
								}
								else if (string.Compare(strHeader, "P/NO", true) == 0 && string.Compare(strHeader3, "CIRCUIT", true) == 0)
								{
									m_rowPoint = i;
									m_colPoint = j;
									pointFind2 = true;
									opFind = true;
									break;
								}
							}
						}

						if (pointFind2)
							break;

					}

					if (!pointFind2)
					{
						XtraMessageBox.Show("Please check the [Partnumber] excel file again");
						return null;
					}
				}
				// A row of -1 tells GetRecordPartList that the header is the field-name row.
				partList = GetRecordPartList(sheetTable, m_rowPoint, m_colPoint, opFind);
			}
			catch (IndexOutOfRangeException ex)
			{
				// Any IndexOutOfRangeException raised during the search or the row reading, such
				// as from a row shorter than the header, ends in this message and null.
				XtraMessageBox.Show("Please check the [Partnumber] excel file again", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			return partList;
		}

		/// <summary>
		/// Builds parts from the rows below the header at (m_rowPoint, m_colPoint). When flag is
		/// set, the column after the description holds the circuit value and is skipped. Example: a
		/// header at column 1 gives P/NO at 1, P/NAME at 2 and options from column 3, or from
		/// column 4 with flag set.
		/// </summary>
		private static List<CircuitDesignPackage.Manager.List.PartNumber> GetRecordPartList(ExcelTable sheetTable, int m_rowPoint, int m_colPoint, bool flag)
		{
			List<CircuitDesignPackage.Manager.List.PartNumber> partList = new List<CircuitDesignPackage.Manager.List.PartNumber>();
			Dictionary<string, int> partNumberValidator = new Dictionary<string, int>();
			List<string> errorList = new List<string>();
			List<string> duplicatedOption = new List<string>();

			string[] headerList = null;

			headerList = m_rowPoint == -1 ? sheetTable.GetFieldNames : sheetTable.GetRecord(m_rowPoint);

			int row = sheetTable.Rows;

			int pnoCell = m_colPoint;
			int pnameCell = (m_colPoint) + 1;
			int optionCell = pnameCell + 1;

			if (flag) optionCell = pnameCell + 2;

			for (int i = (m_rowPoint + 1); i < row; i++)
			{
				string[] arrField = sheetTable.GetRecord(i);
				CircuitDesignPackage.Manager.List.PartNumber pn = new CircuitDesignPackage.Manager.List.PartNumber();
				Dictionary<string, bool> partNumberOption = new Dictionary<string, bool>();

				// Reading stops at the first row whose part-number cell is empty.
				if (string.IsNullOrEmpty(arrField[pnoCell]))
					break;

				pn.PartNo = arrField[pnoCell].Replace("\n", "");
				pn.Description = arrField[pnameCell].Replace("\n", "");
				for (int j = optionCell; j < sheetTable.Columns; j++)
				{
					// Option keys are taken from the header exactly as written, without
					// upper-casing or trimming.
					if (string.IsNullOrEmpty(headerList[j]))
						break;

					// A second "P/NO" among the option headers, compared case-sensitively, is
					// treated as a wrong file layout and aborts with null.
					if (headerList[j].Equals("P/NO"))
					{
						XtraMessageBox.Show("PART LIST - 파일형식이 맞지 않습니다. 엑셀파일을 확인하세요.");
						return null;
					}

					if (!partNumberOption.ContainsKey(headerList[j]))
					{
						bool blnIsAdd = PartListOptionCheck(arrField[j].Replace("\n", ""));
						partNumberOption.Add(headerList[j], blnIsAdd);
					}
					else
					{
						duplicatedOption.Add(headerList[j]);
					}
				}

				foreach (var key in partNumberOption.Keys)
					pn.Options.Add(key, partNumberOption[key]);

				partList.Add(pn);
				// A duplicate option header shows up on the first data row, so the method returns
				// null before any part-number check.
				if (duplicatedOption.Count != 0)
				{
					List<string> errList = duplicatedOption.Distinct().ToList();
					FrmError error = new FrmError();
					error.SetDuplicateOptionErrorDataTable(errList, "중복 옵션이 존재합니다.");
					error.ShowDialog();
					return null;
				}
				// Part numbers seen more than once are collected. After all rows they are shown
				// once each in an FrmError dialog, and null is returned.
				if (!partNumberValidator.ContainsKey(pn.PartNo))
					partNumberValidator.Add(pn.PartNo, 0);
				else
					errorList.Add(pn.PartNo);

			}
			if (errorList.Count != 0)
			{
				List<string> errList = errorList.Distinct().ToList();
				FrmError error = new FrmError();
				error.SetDuplicatePartnumberErrorDataTable(errList, "중복 파트넘버가 존재합니다.");
				error.ShowDialog();
				return null;
			}
			else
				return partList;
		}
	}
}
