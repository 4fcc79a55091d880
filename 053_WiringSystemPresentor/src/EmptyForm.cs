/*
 * Turns parts-library records and connector data into Excel files by way of a single DevExpress
 * grid on this form. Each public export method clears the view's columns and builds a
 * System.Data.DataTable with one row per input item. It then binds the table as the grid's data
 * source, sizes the columns to their content and writes an .xlsx with a fixed name into the given
 * folder. All six methods share the one gridControl and gridView, so each call replaces whatever
 * the previous call bound. InitializeComponent must have run, which the constructor ensures,
 * before any export.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WiringSystem.Model;
using WiringSystem.Model.Parts;

namespace WiringSystem.Presentor{
    /// <summary>
    /// Form whose only control is gridControl, docked to fill it; the export methods below reuse
    /// this grid and its view for every file they write.
    /// </summary>
    public class EmptyForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Public, as is gridView, so callers can reach the grid; gridView is registered as its
        /// MainView in InitializeComponent.
        /// </summary>
        public DevExpress.XtraGrid.GridControl gridControl;
        /// <summary>
        /// The view every export method clears, best-fits and exports from.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView gridView;
        /// <summary>
        /// Never assigned by InitializeComponent, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public EmptyForm()
        {
            // Creates gridControl and gridView; until this runs both fields are null and any
            // export call would throw.
            InitializeComponent();
        }

        /// <summary>
        /// Exports reference-table records to 엑셀dbref.xlsx inside filePath: eight columns, one row
        /// per list item in list order; an empty list still writes a header-only file.
        /// </summary>
        public void XlsRef(List<dbfRefTable> dbrefTbl, string filePath)
        {
            // Clearing first lets the view rebuild its columns from the new table's schema instead
            // of keeping those of an earlier export from the same grid.
            gridView.Columns.Clear();
            // Columns added by name alone are string columns; only the ones given a type below
            // hold numbers.
            System.Data.DataTable t = new System.Data.DataTable();
            t.Columns.Add("idno");
            t.Columns.Add("desc_");
            t.Columns.Add("vender");
            t.Columns.Add("venderno");
            t.Columns.Add("hmcno");
            t.Columns.Add("unit");
            // Typed double so the cell holds a number; the assigned value is converted on set, and
            // one that cannot be converted to double makes the assignment throw.
            t.Columns.Add("rmn1", typeof(double));
            t.Columns.Add("mattype");
            foreach (dbfRefTable r in dbrefTbl)
            {
                System.Data.DataRow row = t.NewRow();
                row["idno"] = r.idno;
                row["desc_"] = r.desc_;
                row["vender"] = r.vender;
                row["venderno"] = r.venderno;
                row["hmcno"] = r.hmcno;
                row["unit"] = r.unit;
                row["rmn1"] = r.rmn1;
                row["mattype"] = r.mattype;
                t.Rows.Add(row);
            }

            // Binding the table makes the view create one grid column per DataTable column, in the
            // order they were added.
            gridControl.DataSource = t;
            // ColumnAutoWidth is off in InitializeComponent, so this is what sizes each column to
            // its content before export.
            gridView.BestFitColumns();
            // One backslash is always inserted between filePath and the fixed name, so filePath is
            // expected to be a folder path without a trailing separator.
            gridView.ExportToXlsx(filePath + "\\" + "엑셀dbref.xlsx");
        }

        /// <summary>
        /// Same flow as XlsRef for terminal-table records: twelve columns, of which strip, rmn1,
        /// sq_l, sq_h and w_qty are doubles, written to 엑셀dbtml.xlsx.
        /// </summary>
        public void XlsTml(List<dbfTmlTable> dbtmlTbl, string filePath)
        {
            gridView.Columns.Clear();
            System.Data.DataTable t = new System.Data.DataTable();
            t.Columns.Add("idno");
            t.Columns.Add("desc_");
            t.Columns.Add("vender");
            t.Columns.Add("venderno");
            t.Columns.Add("hmcno");
            t.Columns.Add("strip",typeof(double));
            t.Columns.Add("rmn1", typeof(double));
            t.Columns.Add("sq_l",typeof(double));
            t.Columns.Add("sq_h",typeof(double));
            t.Columns.Add("w_qty",typeof(double));
            t.Columns.Add("finish");
            t.Columns.Add("mattype");
            foreach (dbfTmlTable r in dbtmlTbl)
            {
                System.Data.DataRow row = t.NewRow();
                row["idno"] = r.idno;
                row["desc_"] = r.desc_;
                row["vender"] = r.vender;
                row["venderno"] = r.venderno;
                row["hmcno"] = r.hmcno;
                row["strip"] = r.strip;
                row["rmn1"] = r.rmn1;
                row["sq_l"] = r.sq_l;
                row["sq_h"] = r.sq_h;
                row["w_qty"] = r.w_qty;
                row["finish"] = r.finish;
                row["mattype"] = r.mattype;
                t.Rows.Add(row);
            }

            gridControl.DataSource = t;
            gridView.BestFitColumns();
            gridView.ExportToXlsx(filePath + "\\" + "엑셀dbtml.xlsx");
        }

        /// <summary>
        /// Same flow for seal-table records: thirteen columns, seven of them doubles (rmn1, both
        /// dia values and the four sq values), written to 엑셀dbseal.xlsx.
        /// </summary>
        public void XlsSeal(List<dbfSealTable> dbSealTbl, string filePath)
        {
            gridView.Columns.Clear();
            System.Data.DataTable t = new System.Data.DataTable();
            t.Columns.Add("idno");
            t.Columns.Add("desc_");
            t.Columns.Add("vender");
            t.Columns.Add("venderno");
            t.Columns.Add("hmcno");
            t.Columns.Add("rmn1", typeof(double));
            t.Columns.Add("dia_l", typeof(double));
            t.Columns.Add("dia_h", typeof(double));
            t.Columns.Add("sq_l1", typeof(double));
            t.Columns.Add("sq_l2", typeof(double));
            t.Columns.Add("sq_h1", typeof(double));
            t.Columns.Add("sq_h2", typeof(double));
            t.Columns.Add("mattype");
            foreach (dbfSealTable r in dbSealTbl)
            {
                System.Data.DataRow row = t.NewRow();
                row["idno"] = r.idno;
                row["desc_"] = r.desc_;
                row["vender"] = r.vender;
                row["venderno"] = r.venderno;
                row["hmcno"] = r.hmcno;
                row["rmn1"] = r.rmn1;
                row["dia_l"] = r.dia_l;
                row["dia_h"] = r.dia_h;
                row["sq_l1"] = r.sq_l1;
                row["sq_l2"] = r.sq_l2;
                row["sq_h1"] = r.sq_h1;
                row["sq_h2"] = r.sq_h2;
                row["mattype"] = r.mattype;
                t.Rows.Add(row);
            }
            gridControl.DataSource = t;
            gridView.BestFitColumns();
            gridView.ExportToXlsx(filePath + "\\" + "엑셀dbseal.xlsx");
        }

        /// <summary>
        /// Same flow for housing-table records with forty-two columns; pole, pin, w_in and w_out
        /// are ints, rmn1 and the dia pair are doubles, and the rest are text. Output goes to
        /// 엑셀dbhsg.xlsx.
        /// </summary>
        public void XlsHsg(List<dbfHsgTable> dbHsgTbl, string filePath)
        {
            gridView.Columns.Clear();
            System.Data.DataTable t = new System.Data.DataTable();
            t.Columns.Add("idno");
            t.Columns.Add("desc_");
            t.Columns.Add("vender");
            t.Columns.Add("venderno");
            t.Columns.Add("hmcno");
            t.Columns.Add("rmn1", typeof(double));
            // Int32 columns: each assigned value is converted to int on set, and the assignment
            // throws if that conversion fails.
            t.Columns.Add("pole", typeof(int));
            t.Columns.Add("pin", typeof(int));
            t.Columns.Add("w_in", typeof(int));
            t.Columns.Add("w_out", typeof(int));
            t.Columns.Add("seal");
            t.Columns.Add("plate_l");
            t.Columns.Add("plate_h");
            t.Columns.Add("dia_l", typeof(double));
            t.Columns.Add("dia_h", typeof(double));
            // Nine tml, five seal_ and nine sub_ slots plus blk_1 are copied as text, one column
            // per record field.
            t.Columns.Add("tml_1");
            t.Columns.Add("tml_2");
            t.Columns.Add("tml_3");
            t.Columns.Add("tml_4");
            t.Columns.Add("tml_5");
            t.Columns.Add("tml_6");
            t.Columns.Add("tml_7");
            t.Columns.Add("tml_8");
            t.Columns.Add("tml_9");
            t.Columns.Add("seal_1");
            t.Columns.Add("seal_2");
            t.Columns.Add("seal_3");
            t.Columns.Add("seal_4");
            t.Columns.Add("seal_5");
            t.Columns.Add("blk_1");
            t.Columns.Add("sub_1");
            t.Columns.Add("sub_2");
            t.Columns.Add("sub_3");
            t.Columns.Add("sub_4");
            t.Columns.Add("sub_5");
            t.Columns.Add("sub_6");
            t.Columns.Add("sub_7");
            t.Columns.Add("sub_8");
            t.Columns.Add("sub_9");
            t.Columns.Add("hv");
            t.Columns.Add("type");
            t.Columns.Add("mattype");
            foreach (dbfHsgTable r in dbHsgTbl)
            {
                System.Data.DataRow row = t.NewRow();
                row["idno"] = r.idno;
                row["desc_"] = r.desc_;
                row["vender"] = r.vender;
                row["venderno"] = r.venderno;
                row["hmcno"] = r.hmcno;
                row["rmn1"] = r.rmn1;
                row["pole"] = r.pole;
                row["pin"] = r.pin;
                row["w_in"] = r.w_in;
                row["w_out"] = r.w_out;
                row["seal"] = r.seal;
                row["plate_l"] = r.plate_l;
                row["plate_h"] = r.plate_h;
                row["dia_l"] = r.dia_l;
                row["dia_h"] = r.dia_h;
                row["tml_1"] = r.tml_1;
                row["tml_2"] = r.tml_2;
                row["tml_3"] = r.tml_3;
                row["tml_4"] = r.tml_4;
                row["tml_5"] = r.tml_5;
                row["tml_6"] = r.tml_6;
                row["tml_7"] = r.tml_7;
                row["tml_8"] = r.tml_8;
                row["tml_9"] = r.tml_9;
                row["seal_1"] = r.seal_1;
                row["seal_2"] = r.seal_2;
                row["seal_3"] = r.seal_3;
                row["seal_4"] = r.seal_4;
                row["seal_5"] = r.seal_5;
                row["blk_1"] = r.blk_1;
                row["sub_1"] = r.sub_1;
                row["sub_2"] = r.sub_2;
                row["sub_3"] = r.sub_3;
                row["sub_4"] = r.sub_4;
                row["sub_5"] = r.sub_5;
                row["sub_6"] = r.sub_6;
                row["sub_7"] = r.sub_7;
                row["sub_8"] = r.sub_8;
                row["sub_9"] = r.sub_9;
                row["hv"] = r.hv;
                row["type"] = r.type;
                row["mattype"] = r.mattype;
                t.Rows.Add(row);
            }
            gridControl.DataSource = t;
            gridView.BestFitColumns();
            gridView.ExportToXlsx(filePath + "\\" + "엑셀dbhsg.xlsx");
        }

        /// <summary>
        /// Writes one row per map entry to CONN_OPT.xlsx. The key is split on '|' and fields 1 to 3
        /// become Connector, Option and InternalNumber, while field 0 is not used. The value list
        /// becomes one comma-joined WireOption cell.
        /// </summary>
        public void xlsConOptMap(Dictionary<string, List<String>> ConnOptMap, string filePath)
        {
            System.Data.DataTable t = new System.Data.DataTable();
            gridView.Columns.Clear();

            t = new System.Data.DataTable();
            t.Columns.Add("Connector");
            t.Columns.Add("Option");
            t.Columns.Add("InternalNumber");
            t.Columns.Add("WireOption");

            // A null map is not an error: the table keeps its four columns and no rows, and a
            // header-only file is still exported.
            if (ConnOptMap != null)
            {
                foreach (KeyValuePair<string, List<String>> wo in ConnOptMap)
                {
                    string optionsText = "";
                    // The key needs at least four '|'-separated fields, or termInfo[3] throws
                    // IndexOutOfRangeException; e.g. "x|C12|OPT1|4711" gives Connector C12, Option
                    // OPT1, InternalNumber 4711.
                    string[] termInfo = wo.Key.Split(new char[] { '|' });

                    foreach (String op in wo.Value)
                    {
                        // The comma depends on whether optionsText is still empty, not on
                        // position: ["A","B"] gives "A,B", but ["", "B"] gives "B" because the
                        // empty first item leaves optionsText empty.
                        string separetor = string.IsNullOrEmpty(optionsText) ? "" : ",";
                        optionsText += separetor + op;
                    }

                    System.Data.DataRow r = t.NewRow();
                    r["Connector"] = termInfo[1];
                    r["Option"] = termInfo[2];
                    r["InternalNumber"] = termInfo[3];
                    r["WireOption"] = optionsText;

                    t.Rows.Add(r);
                }
            }

            gridControl.DataSource = t;
            gridView.BestFitColumns();
            gridView.ExportToXlsx(filePath + "\\" + "CONN_OPT.xlsx");
        }

        /// <summary>
        /// Writes one row per connector housing to CONN_Extension.xlsx, keyed by its dictionary
        /// key. Cavity numbers are grouped by insertion direction and rework keys are comma-joined.
        /// Each size value appears only when greater than zero. Connectors with nothing to report
        /// are left out.
        /// </summary>
        public void XlsConnExtension(Dictionary<string, ConnectorHousing> _connMap, string filePath)
        {
            System.Data.DataTable t = new System.Data.DataTable();
            gridView.Columns.Clear();

            t = new System.Data.DataTable();
            t.Columns.Add("InternalNumber");
            t.Columns.Add("Direction_L");
            t.Columns.Add("Direction_R");
            t.Columns.Add("Direction_U");
            t.Columns.Add("Direction_D");
            t.Columns.Add("ReworkKey");
            t.Columns.Add("BaseConnector_Width");
            t.Columns.Add("BaseConnector_Height");
            t.Columns.Add("BaseConnector_Depth");
            t.Columns.Add("WireInsertion_Depth");
            t.Columns.Add("BackHoldSlide_Width");
            t.Columns.Add("BackHoldSlide_Height");
            t.Columns.Add("BackHoldSlide_Depth");
            t.Columns.Add("FrontHoldNCY_Width");
            t.Columns.Add("FrontHoldNCY_Height");
            t.Columns.Add("FrontHoldNCY_Depth");
            t.Columns.Add("FrontHoldLever_Width");
            t.Columns.Add("FrontHoldLever_Height");
            t.Columns.Add("FrontHoldLever_Depth");
            t.Columns.Add("Socket_Width");
            t.Columns.Add("Socket_Height");
            t.Columns.Add("Socket_Depth");
            t.Columns.Add("Box_Width");
            t.Columns.Add("Box_Height");
            t.Columns.Add("Box_Depth");
            t.Columns.Add("DiagonalLength");
            t.Columns.Add("FormingJig_Width");
            t.Columns.Add("FormingJig_Height");
            t.Columns.Add("FormingEndJig_Width");
            t.Columns.Add("FormingEndJig_Height");


            // Declared once but reset for every connector before it is evaluated, so one
            // connector's data never carries over to the next.
            bool isInputData = false;
            foreach (KeyValuePair<string, ConnectorHousing> wo in _connMap)
            {
                ConnectorHousing conn = wo.Value;
                // Slots 0 to 3 hold the L, R, U and D cavity lists; a Direction other than these
                // four letters matches no case and is dropped.
                String[] dirTxt = new string[]{"", "", "", ""};
                foreach (InsertionDirection id in conn.TerminalInsertionDirection)
                {
                    switch (id.Direction)
                    {
                        case "L":
                            // mergeText appends with commas in iteration order, e.g. cavities 1
                            // (L), 2 (R), 3 (L) give Direction_L "1,3" and Direction_R "2".
                            dirTxt[0] = mergeText(dirTxt[0], id.CavityNumber.ToString());
                            break;
                        case "R":
                            dirTxt[1] = mergeText(dirTxt[1], id.CavityNumber.ToString());
                            break;
                        case "U":
                            dirTxt[2] = mergeText(dirTxt[2], id.CavityNumber.ToString());
                            break;
                        case "D":
                            dirTxt[3] = mergeText(dirTxt[3], id.CavityNumber.ToString());
                            break;
                    }
                }

                string reworkTxt = "";
                foreach (string rk in conn.ReworkKeys)
                {
                    reworkTxt = mergeText(reworkTxt, rk);
                }

                System.Data.DataRow r = t.NewRow();
                r["InternalNumber"] = wo.Key;
                r["Direction_L"] = dirTxt[0];
                r["Direction_R"] = dirTxt[1];
                r["Direction_U"] = dirTxt[2];
                r["Direction_D"] = dirTxt[3];
                r["ReworkKey"] = reworkTxt;

                // ConnectorSize and each part read from it below are dereferenced without checks,
                // so a null there throws NullReferenceException for the whole export.
                ConnectorSize cs = conn.ConnectorSize;
                // All these columns are strings; values are stored via ToString in the current
                // culture, and a zero or negative value leaves the cell empty (DBNull) instead of
                // writing "0".
                if (cs.BaseConnector.Width > 0)
                    r["BaseConnector_Width"] = cs.BaseConnector.Width.ToString();
                if (cs.BaseConnector.Height > 0)
                    r["BaseConnector_Height"] = cs.BaseConnector.Height.ToString();
                if (cs.BaseConnector.Depth > 0)
                    r["BaseConnector_Depth"] = cs.BaseConnector.Depth.ToString();
                if (cs.WireInsDepth > 0)
                    r["WireInsertion_Depth"] = cs.WireInsDepth.ToString();
                if (cs.BackHoldSlide.Width > 0)
                    r["BackHoldSlide_Width"] = cs.BackHoldSlide.Width.ToString();
                if (cs.BackHoldSlide.Height > 0)
                    r["BackHoldSlide_Height"] = cs.BackHoldSlide.Height.ToString();
                if (cs.BackHoldSlide.Depth > 0)
                    r["BackHoldSlide_Depth"] = cs.BackHoldSlide.Depth.ToString();
                if (cs.FrontHoldNCY.Width > 0)
                    r["FrontHoldNCY_Width"] = cs.FrontHoldNCY.Width.ToString();
                if (cs.FrontHoldNCY.Height > 0)
                    r["FrontHoldNCY_Height"] = cs.FrontHoldNCY.Height.ToString();
                if (cs.FrontHoldNCY.Depth > 0)
                    r["FrontHoldNCY_Depth"] = cs.FrontHoldNCY.Depth.ToString();
                
                if (cs.FrontHoldLever.Width > 0)
                    r["FrontHoldLever_Width"] = cs.FrontHoldLever.Width.ToString();
                if (cs.FrontHoldLever.Height > 0)
                    r["FrontHoldLever_Height"] = cs.FrontHoldLever.Height.ToString();
                if (cs.FrontHoldLever.Depth > 0)
                    r["FrontHoldLever_Depth"] = cs.FrontHoldLever.Depth.ToString();


                if (cs.Socket.Width > 0)
                    r["Socket_Width"] = cs.Socket.Width.ToString();
                if (cs.Socket.Height > 0)
                    r["Socket_Height"] = cs.Socket.Height.ToString();
                if (cs.Socket.Depth > 0)
                    r["Socket_Depth"] = cs.Socket.Depth.ToString();
                if (cs.Box.Width > 0)
                    r["Box_Width"] = cs.Box.Width.ToString();
                if (cs.Box.Height > 0)
                    r["Box_Height"] = cs.Box.Height.ToString();
                if (cs.Box.Depth > 0)
                    r["Box_Depth"] = cs.Box.Depth.ToString();
                // DiagonalLength is read from the housing itself, not from ConnectorSize, but
                // follows the same greater-than-zero rule.
                if (conn.DiagonalLength > 0)
                    r["DiagonalLength"] = conn.DiagonalLength.ToString();

                if (cs.FormingJig.Width > 0)
                    r["FormingJig_Width"] = cs.FormingJig.Width.ToString();
                if (cs.FormingJig.Height > 0)
                    r["FormingJig_Height"] = cs.FormingJig.Height.ToString();
                if (cs.FormingEndJig.Width > 0)
                    r["FormingEndJig_Width"] = cs.FormingEndJig.Width.ToString();
                if (cs.FormingEndJig.Height > 0)
                    r["FormingEndJig_Height"] = cs.FormingEndJig.Height.ToString();

                // Decides whether the row is kept: true once any direction list, the rework text
                // or any size value tested above is non-empty or positive. The conditions mirror
                // the cell writes, so a new column must be added to both lists.
                isInputData = false;
                foreach (var item in dirTxt)
                {
                    if (!string.IsNullOrEmpty(item)) isInputData = true;
                }

                if (!string.IsNullOrEmpty(reworkTxt)) isInputData = true;
                if (cs.BaseConnector.Width > 0) isInputData = true;
                if (cs.BaseConnector.Height > 0) isInputData = true;
                if (cs.BaseConnector.Depth > 0) isInputData = true;
                if (cs.WireInsDepth > 0) isInputData = true;
                if (cs.BackHoldSlide.Width > 0) isInputData = true;
                if (cs.BackHoldSlide.Height > 0) isInputData = true;
                if (cs.BackHoldSlide.Depth > 0) isInputData = true;
                if (cs.FrontHoldNCY.Width > 0) isInputData = true;
                if (cs.FrontHoldNCY.Height > 0) isInputData = true;
                if (cs.FrontHoldNCY.Depth > 0) isInputData = true;
                if (cs.FrontHoldLever.Width > 0) isInputData = true;
                if (cs.FrontHoldLever.Height > 0) isInputData = true;
                if (cs.FrontHoldLever.Depth > 0) isInputData = true;
                if (cs.Socket.Width > 0) isInputData = true;
                if (cs.Socket.Height > 0) isInputData = true;
                if (cs.Socket.Depth > 0) isInputData = true;
                if (cs.Box.Width > 0) isInputData = true;
                if (cs.Box.Height > 0) isInputData = true;
                if (cs.Box.Depth > 0) isInputData = true;
                if (conn.DiagonalLength > 0) isInputData = true;
                if (cs.FormingJig.Width > 0) isInputData = true;
                if (cs.FormingJig.Height > 0) isInputData = true;
                if (cs.FormingEndJig.Width > 0) isInputData = true;
                if (cs.FormingEndJig.Height > 0) isInputData = true;

                // A connector whose row would be blank apart from InternalNumber is not added, so
                // it does not appear in the file at all.
                if (isInputData)
                    t.Rows.Add(r);
            }

            // Even when no connector qualifies, the header-only table is bound and the file is
            // still written.
            gridControl.DataSource = t;
            gridView.BestFitColumns();
            gridView.ExportToXlsx(filePath + "\\" + "CONN_Extension.xlsx");
        }

        /// <summary>
        /// Text 값을 추가한다.
        /// </summary>
        private string mergeText(string orgText, string nText)
        {
            // A null or empty orgText returns nText alone, so the first value has no leading
            // comma: "" then "4" then "7" builds "4", then "4,7". nText is not checked, so
            // appending "" to "4" gives "4,".
            if (string.IsNullOrEmpty(orgText))
                return nText;
            else
                return orgText + "," + nText;
        }

        /// <summary>
        /// Releases components when present, then lets the base Form dispose its controls,
        /// including gridControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grid and its view, links them both ways and docks the grid.
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the setup so the controls
        /// settle only once. ColumnAutoWidth is set off so BestFitColumns can widen columns beyond
        /// the visible area, and the group panel is hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(574, 271);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.ColumnAutoWidth = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // EmptyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 271);
            this.Controls.Add(this.gridControl);
            this.Name = "EmptyForm";
            this.Text = "EmptyForm";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
