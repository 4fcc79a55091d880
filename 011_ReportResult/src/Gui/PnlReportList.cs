/*
 * Builds a tabbed, read-only view of report data. The constructor stores the report map, the
 * optional DataTables and the column list from NetObjGetter.GetSzReportColumn, then calls
 * SetDataInGrid, which creates one XtraTabPage with its own GridControl and GridView for each map
 * key except the one equal to the localized BOM caption. Each grid is bound to the DataTable of
 * the same key when a table dictionary was given, and otherwise to that key's ReportData list.
 * Column visibility starts from the SzReportColumn list and is then widened or narrowed by rules
 * chosen by comparing the panel's report name with localized menu captions, and that comparison
 * also picks SetCaption or SetErpCaption for the headers. Double-clicking a row passes its design,
 * id and entity type to IApp, and ExportToExcel hands the built grids and their tab names, kept in
 * matching order, to ExcelHepler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CircuitDesignPackage;
// using ReportResult.Algorithom; (no file declares this namespace)
using DevExpress.XtraBars;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.Events;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
// using ReportResult.Setting; (no file declares this namespace)
// using ReportResult.Framework; (no file declares this namespace)
// using ReportResult.Algorithom.E_E; (no file declares this namespace)

using CircuitDesignPackage.Data;
// using CommonReportUI.Framework; (no file declares this namespace)
// using ReportResult.Setting.ErpInterface; (no file declares this namespace)
using CircuitDesignPackage.Report;
using Localization;
using DevExpress.XtraPrinting;
using CircuitDesignPackage.Document;

using AccessConfigService;
using DevExpress.XtraGrid.Export;
using DevExpress.XtraGrid;
// using NetDataPkg.Enums; (no file declares this namespace)

namespace ReportResult.Gui
{
    [Localizable(true)]
    public partial class PnlReportList : XtraUserControl
    {
        /// <summary>
        /// Maps a report name to its rows. The keys give the tab names and the order in which tabs
        /// are built, and the lists are the grid data when no DataTable dictionary is supplied; the
        /// constructor stores the reference as given.
        /// </summary>
        Dictionary<string, List<ReportData>> _reportMap;
        /// <summary>
        /// get report map data
        /// </summary>
        public Dictionary<string, List<ReportData>> Reports { get { return _reportMap; } }

        /// <summary>
        /// Maps the position of each built tab (0, 1, 2 and so on) to its tab name. It is filled in
        /// step with _grids, so entry i of both describes the same tab, and ExportToExcel depends
        /// on that pairing.
        /// </summary>
        private Dictionary<int, string> _indexToSheetName;

        /// <summary>
        /// Holds the grids in the order their tabs were added, using the same index as
        /// _indexToSheetName.
        /// </summary>
        private List<GridControl> _grids;

        /// <summary>
        /// Optional DataTables, one per report name. When the dictionary is not null it replaces
        /// _reportMap as the data source, matched by key; the constructor defaults it to null.
        /// </summary>
        Dictionary<string, DataTable> _tables;

        /// <summary>
        /// Column list whose Columns keys set the first visibility of every grid column. If it is
        /// null, SetDataInGrid builds no tabs.
        /// </summary>
        SzReportColumn _src = null;
        /// <summary>
        /// Supplies the localizer, the output text, and the link and property calls used on
        /// double-click.
        /// </summary>
        IApp _app;
        /// <summary>
        /// Name of the report this whole panel shows. It is compared with localized menu captions
        /// to choose caption and visibility rules, and it is separate from the per-tab keys of
        /// _reportMap.
        /// </summary>
        string _reportNm = string.Empty;
        /// <summary>
        /// InitializeComponent must run first because SetDataInGrid adds pages to the
        /// designer-created TabControl and hides AllTabPg. _src must be fetched before that call
        /// because SetDataInGrid checks it, so all grids exist by the time construction ends.
        /// </summary>
        public PnlReportList(Dictionary<string, List<ReportData>> reportMap, IApp app, string reportNm, Dictionary<string, DataTable> dts=null)
        {
            InitializeComponent();
            _reportMap = reportMap;
            _indexToSheetName = new Dictionary<int, string>();
            _grids = new List<GridControl>();
            _app = app;
            _reportNm = reportNm;
            _tables = dts;
            _src = NetObjGetter.GetSzReportColumn();
            SetDataInGrid();
        }

        private void SetDataInGrid()
        {
            // The map keys and _reportNm are compared with captions from this localizer, so they
            // only match if they come from the same localized text.
            Localization.MenuLocalizer Localizer = _app.Localizer;
            // With a null map, nothing is built and the designer's single empty AllTabPg tab stays
            // visible.
            if (_reportMap == null)
                return;
            // Without the column list, only an output message is written. No tabs are built, so a
            // later ExportToExcel call returns without writing anything.
            if (_src == null)
            {
                string str = Localizer.GetCaption(LocalizationPackage.MenuStrings.ReportSzColumFileErrMsg);
                _app.AppendOutputTxt(str);
            }
            else
            {
                // Localized BOM caption; the map key equal to it is skipped below.
                string strBom = Localizer.GetCaption(LocalizationPackage.MenuStrings.BOM);
                // The designer's placeholder tab is hidden before real tabs are added. If every
                // key is skipped, the control ends up with no visible tab.
                AllTabPg.PageVisible = false;
                // Counts only the tabs actually built, so a skipped key leaves no gap: keys A,
                // BOM, C give 0 for A and 1 for C.
                int index = 0;
                foreach (string reportNm in _reportMap.Keys)
                {
                    if (reportNm == strBom)
                        continue;
                    // The map key is both the tab name and the tab text, and this Name is later
                    // recorded as the sheet name.
                    XtraTabPage tabPage = new XtraTabPage() { Name = reportNm, Text = reportNm };
                    GridControl gc = new GridControl();
                    GridView view = new GridView();
                    tabPage.Controls.Add(gc);
                    TabControl.TabPages.Add(tabPage);
                    gc.Dock = DockStyle.Fill;
                    gc.MainView = view;
                    // Grid and view names are the key with a prefix, and dictionary keys are
                    // unique, so no two built grids share a name.
                    gc.Name = "m_Gc" + reportNm;
                    gc.ViewCollection.AddRange(new BaseView[] { view });
                    view.GridControl = gc;
                    view.Name = "m_Gv" + reportNm;
                    view.OptionsBehavior.Editable = false;
                    view.OptionsPrint.AutoWidth = false;
                    view.OptionsView.ColumnAutoWidth = false;
                    view.OptionsView.ShowGroupPanel = false;
                    // Widens the row header to make room for the row numbers drawn by
                    // gv_CustomDrawRowIndicator.
                    view.IndicatorWidth = 40;

                    // All views share both handlers, which find their view through the sender.
                    view.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gv_CustomDrawRowIndicator);
                    view.MouseDown += new MouseEventHandler(gv_MouseDown);

                    // A given table dictionary fully replaces the map as the data source. A key
                    // with no table leaves its grid without data; there is no fallback to the
                    // ReportData list.
                    if (_tables != null)
                    {
                        if (_tables.ContainsKey(reportNm))
                            gc.DataSource = _tables[reportNm];
                    }
                    else
                    {
                        if (_reportMap.ContainsKey(reportNm))
                            gc.DataSource = _reportMap[reportNm];
                    }
                    
                    // Widths are fitted after binding, once the columns have been generated from
                    // the data source. ColumnAutoWidth is off, so the fitted widths are kept
                    // rather than squeezed into the grid's width.
                    view.BestFitColumns();

                    // The name is added together with the grid so that both collections share the
                    // same index.
                    _indexToSheetName.Add(index, tabPage.Name);
                    _grids.Add(gc);
                    index++;

                    // Walks the columns generated for the single view just attached. Later
                    // assignments win: the _src filter sets the base visibility, then the
                    // report-specific blocks below force some columns on or off.
                    foreach (GridColumn col in ((ColumnView)gc.Views[0]).Columns)
                    {
                       if (_src != null)
                        {
                            // Fields not listed in the column file start hidden. For example, a
                            // field present in the data but absent from _src.Columns stays hidden
                            // unless a later rule shows it.
                            if (_src.Columns.ContainsKey(col.FieldName))
                                col.Visible = true;
                            else
                                col.Visible = false;
                        }

                        // BOM report: captions come from SetCaption. ItemNo, Division, Rev and Qty
                        // are shown whatever _src says, and DesignId, Id and EntType are hidden;
                        // hidden columns remain in the view, so gv_MouseDown can still read their
                        // values.
                        if (_reportNm == Localizer.GetCaption(LocalizationPackage.MenuStrings.BOMReportMenu))
                        {
                            col.Caption = SetCaption(col.FieldName);
                            if (col.FieldName == "ItemNo" || col.FieldName == MFGReportCol.Division || col.FieldName == "Rev" || col.FieldName == "Qty")
                                col.Visible = true;
                            if (col.FieldName == "DesignId" || col.FieldName == "Id" || col.FieldName == "EntType")
                                col.Visible = false;
                            // For this one domain value, extra BOM columns are switched on. The
                            // helper only ever sets Visible to true.
                            if (AccessConfiguration.Domain == "DRARIREL1")
                                SetBomAdditionalColumn(col);
                        }

                        // The wiring table and MFG routing reports share the caption mapping and a
                        // fixed set of wiring columns that are always shown.
                        if (_reportNm == Localizer.GetCaption(LocalizationPackage.MenuStrings.WiringTableMenu)
                        || _reportNm == Localizer.GetCaption(LocalizationPackage.MenuStrings.MFGRoutingMenu))
                        {
                            col.Caption = SetCaption(col.FieldName);
                            // Division is forced visible only for the MFG routing report, not for
                            // the wiring table.
                            if (_reportNm == Localizer.GetCaption(LocalizationPackage.MenuStrings.MFGRoutingMenu))
                                if (col.FieldName == MFGReportCol.Division)
                                    col.Visible = true;
                            if (col.FieldName == "ItemNo" || col.FieldName == "Rev" || col.FieldName == "WireName" ||
                                col.FieldName == "Length" ||
                                col.FieldName == "FromConnector" || col.FieldName == "ToConnector" ||
                                col.FieldName == "FromCavity" || col.FieldName == "ToCavity" ||
                                col.FieldName == "FromTerminal" || col.FieldName == "ToTerminal" ||
                                col.FieldName == "FromSeal" || col.FieldName == "ToSeal")
                                col.Visible = true;
                            // Under the same domain value, extra wiring columns are switched on.
                            // As with the BOM helper, this only shows columns and never hides
                            // them.
                            if (AccessConfiguration.Domain == "DRARIREL1")
                                SetWiringTableAdditionalColumn(col);
                        }


                        // ERP report: every column is shown regardless of _src, and headers come
                        // from SetErpCaption. A field not listed there gets an empty caption.
                        if (_reportNm == Localizer.GetCaption(LocalizationPackage.MenuStrings.ERPMenu))
                        {
                            col.Caption = SetErpCaption(col.FieldName);
                            col.Visible = true;
                        }

                        // Header centering applies to every column of every report. BestFit runs
                        // after the caption has been set, so the width accounts for the final
                        // header text.
                        col.AppearanceHeader.Options.UseTextOptions = true;
                        col.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                        col.BestFit();
                    }
                }
            }
        }

        /// <summary>
        /// Maps ERP field names to header text using independent exact comparisons, and a name not
        /// listed returns string.Empty. Paired fields share one caption: "FROM CCH" and "TO CCH"
        /// both give "CCH", "Part Rev" and "Rev" both give "Rev", and the four numbered "소요량"
        /// fields all give "소요량". Headers alone therefore do not tell such columns apart.
        /// </summary>
        private string SetErpCaption(string fieldName)
        {
            string caption = string.Empty;
            if (fieldName == "Rev")
                caption = "Rev";
            if (fieldName == "No.")
                caption = "No.(Seq)";
            if (fieldName == "Grp1")
                caption = "Grp1";
            if (fieldName == "Grp2")
                caption = "Grp2";
            if (fieldName == "From")
                caption = "From (Circuit No.)";
            if (fieldName == "To")
                caption = "To (Circuit No.)";
            if (fieldName == "TwistNo.")
                caption = "No.(Twist)";
            if (fieldName == "WIRE_CD")
                caption = "WIRE_CD";
            if (fieldName == "Part Rev")
                caption = "Rev";
            if (fieldName == "NAME")
                caption = "Name";
            if (fieldName == "SQ")
                caption = "SQ";
            if (fieldName == "COLOR")
                caption = "COLOR";
            if (fieldName == "LEN")
                caption = "LEN";
            if (fieldName == "FROM 수동" || fieldName == "TO 수동")
                caption = "수동";
            if (fieldName == "FROM ID" || fieldName == "TO ID")
                caption = "ID";
            if (fieldName == "FROM Terminal" || fieldName == "TO Terminal")
                caption = "Terminal";
            if (fieldName == "FROM 사출 후" || fieldName == "TO 사출 후")
                caption = "사출 후";
            if (fieldName == "FROM Strip" || fieldName == "TO Strip")
                caption = "Strip";
            if (fieldName == "FROM CCH" || fieldName == "TO CCH")
                caption = "CCH";
            if (fieldName == "FROM CCH 공차" || fieldName == "TO CCH 공차")
                caption = "공차";
            if (fieldName == "FROM CCW" || fieldName == "TO CCW")
                caption = "CCW";
            if (fieldName == "FROM CCW 공차" || fieldName == "TO CCW 공차")
                caption = "공차";
            if (fieldName == "FROM ICH" || fieldName == "TO ICH")
                caption = "ICH";
            if (fieldName == "FROM ICH 공차" || fieldName == "TO ICH 공차")
                caption = "공차";
            if (fieldName == "FROM ICW" || fieldName == "TO ICW")
                caption = "ICW";
            if (fieldName == "FROM ICW 공차" || fieldName == "TO ICW 공차")
                caption = "공차";
            if (fieldName == "SEAL LEFT")
                caption = "LEFT(SEAL)";
            if (fieldName == "SEAL RIGHT")
                caption = "RIGHT(SEAL)";
            if (fieldName == "TUBE1")
                caption = "TUBE1";
            if (fieldName == "TUBE2")
                caption = "TUBE2";
            if (fieldName == "TUBE3")
                caption = "TUBE3";
            if (fieldName == "->LEN 1" || fieldName == "->LEN 2" || fieldName == "->LEN 3")
                caption = "->LEN";
            if (fieldName == "설비명")
                caption = "설비명";
            if (fieldName == "FROM Grp" || fieldName == "TO Grp")
                caption = "Grp";
            if (fieldName == "FROM TUBE" || fieldName == "TO TUBE")
                caption = "TUBE";
            if (fieldName == ">FROM LEN" || fieldName == ">TO LEN")
                caption = "->LEN";
            if (fieldName == "FROM CONNECTOR" || fieldName == "TO CONNECTOR")
                caption = "CONNECTOR";
            if (fieldName == "FROM CLIP" || fieldName == "TO CLIP")
                caption = "CLIP";
            if (fieldName == "FROM RETN" || fieldName == "TO RETN")
                caption = "RETN";
            if (fieldName == "FROM TPA" || fieldName == "TO TPA")
                caption = "TPA";
            if (fieldName == "FROM CAV NO" || fieldName == "TO CAV NO")
                caption = "CAV NO";
            if (fieldName == "FROM CAV EA" || fieldName == "TO CAV EA")
                caption = "CAV EA";
            if (fieldName == "ACC1 CD")
                caption = "ACC CD (1)";
            if (fieldName == "ACC2 CD")
                caption = "ACC CD (2)";
            if (fieldName == "ACC3 CD")
                caption = "ACC CD (3)";
            if (fieldName == "ACC4 CD")
                caption = "ACC CD (4)";
            if (fieldName == "소요량 1" || fieldName == "소요량 2" || fieldName == "소요량 3" || fieldName == "소요량 4")
                caption = "소요량";
            if (fieldName == "BULB")
                caption = "BULB";
            if (fieldName == "INSERT NO")
                caption = "INSERT NO";
            if (fieldName == "FUNCTION")
                caption = "FUNCTION";
            if (fieldName == "공정1")
                caption = "공정1";
            if (fieldName == "공정2")
                caption = "공정2";
            if (fieldName == "공정3")
                caption = "공정3";
            if (fieldName == "공정4")
                caption = "공정4";
            return caption;
        }

        /// <summary>
        /// Maps field names to ReportCaption texts by exact, case-sensitive comparison. The checks
        /// are independent and the names are distinct, so at most one matches, and an unknown name
        /// returns string.Empty. Both the BOM and the wiring/MFG reports use it, so it holds the
        /// fields of both.
        /// </summary>
        private string SetCaption(string fieldName)
        {
            string caption = string.Empty;
            if (fieldName == "PartNumber")
                caption = ReportCaption.PartNumber;
            if (fieldName == "PartName")
                caption = ReportCaption.PartName;
            if (fieldName == "SerialNumber")
                caption = ReportCaption.SerialNumber;
            if (fieldName == "SerialName")
                caption = ReportCaption.SerialName;
            if (fieldName == "Manufacturer")
                caption = ReportCaption.Manufacturer;
            if (fieldName == "Cost")
                caption = ReportCaption.Cost;
            if (fieldName == "Type")
                caption = ReportCaption.Type;
            if (fieldName == "SubType")
                caption = ReportCaption.SubType;
            if (fieldName == "Description")
                caption = ReportCaption.Description;
            if (fieldName == "Qty")
                caption = ReportCaption.Qty;
            if (fieldName == "Rev")
                caption = ReportCaption.Rev;
            if (fieldName == "PartRev")
                caption = ReportCaption.PartRev;

            // Part property fields; these get captions here but are shown only if _src lists them.
            if (fieldName == "Size")
                caption = ReportCaption.Size;
            if (fieldName == "Weight")
                caption = ReportCaption.Weight;
            if (fieldName == "InsertionForce")
                caption = ReportCaption.InsertionForce;
            if (fieldName == "InsertionSound")
                caption = ReportCaption.InsertionSound;
            if (fieldName == "LowTempRange")
                caption = ReportCaption.LowTempRange;
            if (fieldName == "HighTempRange")
                caption = ReportCaption.HighTempRange;
            if (fieldName == "LowHumidityRange")
                caption = ReportCaption.LowHumidityRange;
            if (fieldName == "HighHumidityRange")
                caption = ReportCaption.HighHumidityRange;
            if (fieldName == "WaterProofCapability")
                caption = ReportCaption.WaterProofCapability;
            if (fieldName == "Thickness")
                caption = ReportCaption.Thickness;
            if (fieldName == "Width")
                caption = ReportCaption.Width;
            if (fieldName == "Height")
                caption = ReportCaption.Height;
            if (fieldName == "Depth")
                caption = ReportCaption.Depth;
            if (fieldName == "Strip")
                caption = ReportCaption.Strip;
            if (fieldName == "SQ_L")
                caption = ReportCaption.SQ_L;
            if (fieldName == "SQ_H")
                caption = ReportCaption.SQ_H;
            if (fieldName == "CSA")
                caption = ReportCaption.CSA;
            if (fieldName == "JSCA")
                caption = ReportCaption.JSCA;
            if (fieldName == "OutsideDiameter")
                caption = ReportCaption.OutsideDiameter;
            if (fieldName == "SpecificWeight")
                caption = ReportCaption.SpecificWeight;
            if (fieldName == "Diameter")
                caption = ReportCaption.Diameter;
            if (fieldName == "MaxDiameter")
                caption = ReportCaption.MaxDiameter;
            if (fieldName == "InsulatedThickness")
                caption = ReportCaption.InsulatedThickness;
            if (fieldName == "AllowableLowTemp")
                caption = ReportCaption.AllowableLowTemp;
            if (fieldName == "AllowableHighTemp")
                caption = ReportCaption.AllowableHighTemp;
            if (fieldName == "StandardLength")
                caption = ReportCaption.StandardLength;
            if (fieldName == "MinOutSideDiameter")
                caption = ReportCaption.MinOutSideDiameter;
            if (fieldName == "MaxOutSideDiameter")
                caption = ReportCaption.MaxOutSideDiameter;
            if (fieldName == "Unit")
                caption = ReportCaption.Unit;
            if (fieldName == "CurrentRating")
                caption = ReportCaption.CurrentRating;
            if (fieldName == "ContactResisTance")
                caption = ReportCaption.ContactResisTance;
            if (fieldName == "InsulationResistance")
                caption = ReportCaption.InsulationResistance;
            if (fieldName == "DieletricStriength")
                caption = ReportCaption.DieletricStriength;
            if (fieldName == "RatedVoltage")
                caption = ReportCaption.RatedVoltage;
            if (fieldName == "VoltageDrop")
                caption = ReportCaption.VoltageDrop;
            if (fieldName == "ConductorResistance")
                caption = ReportCaption.ConductorResistance;
            if (fieldName == "Color")
                caption = ReportCaption.Color;
            if (fieldName == "SealType")
                caption = ReportCaption.SealType;
            if (fieldName == "Plate")
                caption = ReportCaption.Plate;
            if (fieldName == "Material")
                caption = ReportCaption.Material;
            if (fieldName == "MaterialCode")
                caption = ReportCaption.MaterialCode;
            if (fieldName == "Abbreviation")
                caption = ReportCaption.Abbreviation;

            //WiringTableReport
            if (fieldName == "ItemNo")
                caption = ReportCaption.ItemNo;
            // Wiring-table fields. Several of them, such as FromStrip or ToManual, are shown only
            // by SetWiringTableAdditionalColumn or by _src.
            if (fieldName == "SUBGROUP")
                caption = ReportCaption.SUBGROUP;
            if (fieldName == "WireNo")
                caption = ReportCaption.WireNo;
            if (fieldName == "WireName")
                caption = ReportCaption.WireName;
            if (fieldName == "Length")
                caption = ReportCaption.Length;
            if (fieldName == "From")
                caption = ReportCaption.From;
            if (fieldName == "FromConnector")
                caption = ReportCaption.FromConnector;
            if (fieldName == "FromCavity")
                caption = ReportCaption.FromCavity;
            if (fieldName == "FromTerminal")
                caption = ReportCaption.FromTerminal;
            if (fieldName == "FromSeal")
                caption = ReportCaption.FromSeal;
            if (fieldName == "FromStrip")
                caption = ReportCaption.FromStrip;
            if (fieldName == "FromManual")
                caption = ReportCaption.FromManual;
            if (fieldName == "FromBeforeCrimp")
                caption = ReportCaption.FromBeforeCrimp;
            if (fieldName == "To")
                caption = ReportCaption.To;
            if (fieldName == "ToConnector")
                caption = ReportCaption.ToConnector;
            if (fieldName == "ToCavity")
                caption = ReportCaption.ToCavity;
            if (fieldName == "ToTerminal")
                caption = ReportCaption.ToTerminal;
            if (fieldName == "ToSeal")
                caption = ReportCaption.ToSeal;
            if (fieldName == "ToStrip")
                caption = ReportCaption.ToStrip;
            if (fieldName == "ToManual")
                caption = ReportCaption.ToManual;
            if (fieldName == "ToBeforeCrimp")
                caption = ReportCaption.ToBeforeCrimp;
            if (fieldName == "TUBE")
                caption = ReportCaption.TUBE;
            if (fieldName == "INSERT")
                caption = ReportCaption.INSERT;
            if (fieldName == "LeftStrip")
                caption = ReportCaption.LeftStrip;
            if (fieldName == "RightStrip")
                caption = ReportCaption.RightStrip;

            // Left and right height, insulation and width/insulation min/max fields. The same
            // names appear in SetWiringTableAdditionalColumn, so a rename must be made in both
            // places to keep both caption and visibility.
            if (fieldName == "LHEIGHT")
                caption = ReportCaption.LHEIGHT;
            if (fieldName == "LINSULATION")
                caption = ReportCaption.LINSULATION;
            if (fieldName == "RHEIGHT")
                caption = ReportCaption.RHEIGHT;
            if (fieldName == "RINSULATION")
                caption = ReportCaption.RINSULATION;
            if (fieldName == "LWMIN")
                caption = ReportCaption.LWMIN;
            if (fieldName == "LWMAX")
                caption = ReportCaption.LWMAX;
            if (fieldName == "LIMIN")
                caption = ReportCaption.LIMIN;
            if (fieldName == "LIMAX")
                caption = ReportCaption.LIMAX;
            if (fieldName == "RWMIN")
                caption = ReportCaption.RWMIN;
            if (fieldName == "RWMAX")
                caption = ReportCaption.RWMAX;
            if (fieldName == "RIMIN")
                caption = ReportCaption.RIMIN;
            if (fieldName == "RIMAX")
                caption = ReportCaption.RIMAX;

            // Twenty-five numbered JointG fields, each with its own ReportCaption entry. A new
            // number needs an entry here to get a caption and an entry in
            // SetWiringTableAdditionalColumn to be force-shown.
            if (fieldName == "JointG1")
                caption = ReportCaption.JointG1;
            if (fieldName == "JointG2")
                caption = ReportCaption.JointG2;
            if (fieldName == "JointG3")
                caption = ReportCaption.JointG3;
            if (fieldName == "JointG4")
                caption = ReportCaption.JointG4;
            if (fieldName == "JointG5")
                caption = ReportCaption.JointG5;
            if (fieldName == "JointG6")
                caption = ReportCaption.JointG6;
            if (fieldName == "JointG7")
                caption = ReportCaption.JointG7;
            if (fieldName == "JointG8")
                caption = ReportCaption.JointG8;
            if (fieldName == "JointG9")
                caption = ReportCaption.JointG9;
            if (fieldName == "JointG10")
                caption = ReportCaption.JointG10;
            if (fieldName == "JointG11")
                caption = ReportCaption.JointG11;
            if (fieldName == "JointG12")
                caption = ReportCaption.JointG12;
            if (fieldName == "JointG13")
                caption = ReportCaption.JointG13;
            if (fieldName == "JointG14")
                caption = ReportCaption.JointG14;
            if (fieldName == "JointG15")
                caption = ReportCaption.JointG15;
            if (fieldName == "JointG16")
                caption = ReportCaption.JointG16;
            if (fieldName == "JointG17")
                caption = ReportCaption.JointG17;
            if (fieldName == "JointG18")
                caption = ReportCaption.JointG18;
            if (fieldName == "JointG19")
                caption = ReportCaption.JointG19;
            if (fieldName == "JointG20")
                caption = ReportCaption.JointG20;
            if (fieldName == "JointG21")
                caption = ReportCaption.JointG21;
            if (fieldName == "JointG22")
                caption = ReportCaption.JointG22;
            if (fieldName == "JointG23")
                caption = ReportCaption.JointG23;
            if (fieldName == "JointG24")
                caption = ReportCaption.JointG24;
            if (fieldName == "JointG25")
                caption = ReportCaption.JointG25;
            // INS fields are the last mapped names; anything after them in the data falls through
            // to the empty caption.
            if (fieldName == "INS1")
                caption = ReportCaption.INS1;
            if (fieldName == "INS2")
                caption = ReportCaption.INS2;
            if (fieldName == "INS_L")
                caption = ReportCaption.INS_L;
            if (fieldName == "INS_R")
                caption = ReportCaption.INS_R;
            return caption;

        }

        /// <summary>
        /// Only sets listed fields visible and never hides anything, so it can only widen the set
        /// left by the earlier rules. ItemNo, Division and Qty are already forced on by the caller,
        /// and the rest depend on this call or on _src.
        /// </summary>
        private void SetBomAdditionalColumn(GridColumn col)
        {
            //추가해야 하는 컬럼들
            if (col.FieldName == "ItemNo" || col.FieldName == MFGReportCol.Division || col.FieldName == "Type" ||
                col.FieldName == "PartName" || col.FieldName == "PartNumber" || col.FieldName == "Description" ||
                col.FieldName == "Manufacturer" || col.FieldName == "Unit" || col.FieldName == "Qty")
            {
                col.Visible = true;
            }
        }

        /// <summary>
        /// Follows the same show-only rule as SetWiringTableAdditionalColumn's BOM counterpart. It
        /// covers part revision, endpoints, strip, crimp, manual, tube, insert, height and
        /// insulation limits, the 25 JointG fields and the INS fields.
        /// </summary>
        private void SetWiringTableAdditionalColumn(GridColumn col)
        {
            //추가해야 하는 컬럼들
            if (col.FieldName == "PartRev" || col.FieldName == "From" || col.FieldName == "To" ||
                col.FieldName == "FromBeforeCrimp" || col.FieldName == "ToBeforeCrimp" ||
                col.FieldName == "FromStrip" || col.FieldName == "ToStrip" ||
                col.FieldName == "FromManual" || col.FieldName == "ToManual" || col.FieldName == "TUBE" || col.FieldName == "INSERT" || col.FieldName == "LeftStrip" ||
                col.FieldName == "RightStrip" ||
                col.FieldName == "SUBGROUP" || col.FieldName == "WireNo" ||
                col.FieldName == "LHEIGHT" || col.FieldName == "RHEIGHT" ||
                col.FieldName == "LINSULATION" || col.FieldName == "RINSULATION" ||
                col.FieldName == "LWMIN" || col.FieldName == "LWMAX" || col.FieldName == "LIMIN" || col.FieldName == "LIMAX" ||
                col.FieldName == "RWMIN" || col.FieldName == "RWMAX" || col.FieldName == "RIMIN" || col.FieldName == "RIMAX" ||
                col.FieldName == "JointG1" || col.FieldName == "JointG2" || col.FieldName == "JointG3" || col.FieldName == "JointG4" || col.FieldName == "JointG5" ||
                col.FieldName == "JointG6" || col.FieldName == "JointG7" || col.FieldName == "JointG8" || col.FieldName == "JointG9" || col.FieldName == "JointG10" ||
                col.FieldName == "JointG11" || col.FieldName == "JointG12" || col.FieldName == "JointG13" || col.FieldName == "JointG14" || col.FieldName == "JointG15" ||
                col.FieldName == "JointG16" || col.FieldName == "JointG17" || col.FieldName == "JointG18" || col.FieldName == "JointG19" || col.FieldName == "JointG20" ||
                col.FieldName == "JointG21" || col.FieldName == "JointG22" || col.FieldName == "JointG23" || col.FieldName == "JointG24" || col.FieldName == "JointG25" ||
                col.FieldName == "INS1" || col.FieldName == "INS2" ||
                col.FieldName == "INS_L" || col.FieldName == "INS_R")
                col.Visible = true;
        }

        private void gv_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            // Only a second or later click in a burst opens the link; a single click is ignored
            // here.
            if (e.Clicks < 2)
                return;
            // Clicks on headers, the indicator area or empty space are not in a row and are
            // ignored.
            GridHitInfo info = view.CalcHitInfo(e.X, e.Y);
            if (!info.InRow)
                return;
            int rowHandle = info.RowHandle;
            // Reads the link fields by field name even when their columns are hidden. In a data
            // source without these fields the values are null, and the click then does nothing.
            object objDesignId = view.GetRowCellValue(rowHandle, "DesignId");
            object objId = view.GetRowCellValue(rowHandle, "Id");
            object objType = view.GetRowCellValue(rowHandle, "EntType");

            // All three values must be present, and DesignId must be non-empty.
            if (objDesignId == null || objId == null || objType == null)
                return;
            if (string.IsNullOrEmpty(objDesignId.ToString()))
                return;
            // Only a non-empty Id opens the link; an empty Id leaves the click with no effect.
            if (string.IsNullOrEmpty(objId.ToString()))
            {
            }
            else
            {
                // Any exception from the conversion or from the IApp calls is caught, and its
                // message is only stored in a local, so the double click ends with no visible
                // result.
                try
                {
                    // EntType must convert to an integer; a cell holding 3 or "3" gives EntityType
                    // value 3, and that same number is passed on as an int.
                    int type = Convert.ToInt32(objType);
                    EntityType entType = (EntityType)type;
                    // Passes a one-element id list for the clicked row, with the design id taken
                    // as text.
                    _app.ShowLinkData(objDesignId.ToString(), new List<string>() { objId.ToString() }, (int)entType, false);
                    // The property panel refresh of IApp (ShowLinkData has opened that design).
                    _app.ActivateProperty(false);
                }
                catch(Exception ex)
                {
                    string str = ex.Message;
                }
            }
        }

        /// <summary>
        /// Writes a 1-based row number into the row indicator: handle 0 shows "1" and handle 41
        /// shows "42". Handles that are not valid keep the default drawing.
        /// </summary>
        private void gv_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }


        /// <summary>
        /// Save the Output report Data Into Excel file
        /// NOTE::Before Export Excel  OutputReportData First Finished the Algorithm of Report Calculate
        /// </summary>
        /// <param name="filePath"> Excel file location</param>
        public void ExportToExcel(string filePath)
        {
            // Nothing is written when no tab was built, for example with a null map, a missing
            // column file, or a map holding only the BOM key.
            if (_indexToSheetName.Count == 0 || _grids.Count == 0)
                return;
            // The index-to-name map and the grid list are passed together, and entry i of one
            // belongs to entry i of the other. Only tabs built in SetDataInGrid are included, so
            // the designer's hidden AllTabPg grid is never exported.
            ExcelHepler helper = new ExcelHepler(_indexToSheetName, _grids, filePath);
            helper.ExportToMutliSheetExcel();
        }
    }
}
