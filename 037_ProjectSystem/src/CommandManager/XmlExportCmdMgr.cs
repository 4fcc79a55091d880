/*
 * Opens a modeless variant of the report form that runs a wire routing export for one build. Do
 * places the nested form at the cursor and shows it owned by the ribbon's parent. The form hides
 * the report-type checkboxes and report list, then puts an "Execute" button in place of the
 * panel's report button. That button's click handler checks the build selection, saves designs
 * with pending changes, optionally runs a design rule check, then builds
 * CatiaV5WireRoutingExportHelper2 and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPackage;
using GuiLabs.Undo;

namespace ProjectSystem.CommandManager
{
    public class XmlExportCmdMgr
    {
        private AppGuis _guis;
        private CircuitDesignPackage.Document.IApp _app;

        public XmlExportCmdMgr(CircuitDesignPackage.Document.IApp app)
        {
            // The app is read as AboveApp to reach its Guis, which supply the dock panel and the
            // ribbon.
            _guis = (app as AboveApp).Guis;
            _app = app;
        }

        /// <summary>
        /// Show is modeless, so this returns true at once without waiting for the export.
        /// </summary>
        public bool Do()
        {
            FrmReportMainExt frmReportMainExt = new FrmReportMainExt(_app, _guis.DrcDockPanel);
            frmReportMainExt.Location = Cursor.Position;
            frmReportMainExt.Show(_guis.Ribbon.Parent);
            return true;
        }

        class FrmReportMainExt : CircuitDesignPresentor.Gui.Report.FrmReportMain
        {
            private CircuitDesignPresentor.Gui.Report.PnlLogicReport _pnlLogicReport;

            public FrmReportMainExt(CircuitDesignPackage.Document.IApp app, DevExpress.XtraBars.Docking.DockPanel drcpanel)
                : base(app, drcpanel)
            {
                // The logic report panel fills column 1, row 0 of the base form's table layout.
                _pnlLogicReport = new CircuitDesignPresentor.Gui.Report.PnlLogicReport(app, drcpanel);
                this.tableLayoutPanel1.Controls.Add(_pnlLogicReport, 1, 0);
                _pnlLogicReport.Dock =DockStyle.Fill;

                // The hidden checkboxes and label are also taken out of the layout below. They
                // still exist as objects, and the click handler reads their Checked values.
                _pnlLogicReport.Lb_Reports.Visible = false;

                _pnlLogicReport.ChkE_WireList.Visible = false;
                _pnlLogicReport.ChkE_WireListWithDevice.Visible = false;
                _pnlLogicReport.ChkE_NetList.Visible = false;
                _pnlLogicReport.ChkE_ConnectorList.Visible = false;
                _pnlLogicReport.ChkE_ElectricDevice.Visible = false;
                _pnlLogicReport.ChkE_OptionList.Visible = false;
                _pnlLogicReport.ChkE_SymbolDrawing.Visible = false;

                List<DevExpress.XtraEditors.CheckEdit> removeTargets = new List<DevExpress.XtraEditors.CheckEdit>{
                    _pnlLogicReport.ChkE_WireList, 
                    _pnlLogicReport.ChkE_WireListWithDevice, 
                    _pnlLogicReport.ChkE_NetList, 
                    _pnlLogicReport.ChkE_ConnectorList, 
                    _pnlLogicReport.ChkE_ElectricDevice, 
                    _pnlLogicReport.ChkE_OptionList, 
                    _pnlLogicReport.ChkE_SymbolDrawing};

                foreach (var removeTarget in removeTargets)
                    _pnlLogicReport.layoutControl1.Controls.Remove(removeTarget);
                _pnlLogicReport.layoutControl1.Controls.Remove(_pnlLogicReport.Lb_Reports);


                // This button takes the place of the panel's btn_Report, copying its size and
                // location further down.
                DevExpress.XtraEditors.SimpleButton addTarget = new DevExpress.XtraEditors.SimpleButton();
                addTarget.Name = "btn_runReportWithoutOption";
                addTarget.Click += (sender, e) =>
                {
                    // With no build selected the handler shows the MSG199 warning under the RPT8
                    // caption and does nothing more.
                    if (_pnlLogicReport.Lsb_BuildList.SelectedItem == null)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(app.Localizer.GetCaption(LocalizationPackage.MenuStrings.MSG199),
                            app.Localizer.GetCaption(LocalizationPackage.MenuStrings.RPT8), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        string build = _pnlLogicReport.Lsb_BuildList.SelectedItem.ToString();
                        // A build missing from _designsPerBuildList ends the click silently.
                        if (_pnlLogicReport._designsPerBuildList.ContainsKey(build) == false)
                            return;

                        // The design names come from FirstItem of the build's entry; a null or
                        // empty list writes MSG133 to the output and stops.
                        List<string> designNames = _pnlLogicReport._designsPerBuildList[build].FirstItem;
                        if (designNames == null ||  designNames.Count == 0)
                        {
                            app.AppendOutputTxt(LocalizationPackage.MenuStrings.MSG133);
                            return;
                        }
                        List<CircuitDesignPackage.Report.ReportType> reportTypes = new List<CircuitDesignPackage.Report.ReportType>();
                        // These Checked states come from the hidden checkboxes. When none is
                        // checked, the else branch shows MSG135 and stops.
                        if (_pnlLogicReport.ChkE_ConnectorList.Checked) reportTypes.Add(CircuitDesignPackage.Report.ReportType.ConnectorList);
                        if (_pnlLogicReport.ChkE_NetList.Checked) reportTypes.Add(CircuitDesignPackage.Report.ReportType.NetList);
                        if (_pnlLogicReport.ChkE_ElectricDevice.Checked) reportTypes.Add(CircuitDesignPackage.Report.ReportType.ElectricDeviceList);
                        if (_pnlLogicReport.ChkE_OptionList.Checked) reportTypes.Add(CircuitDesignPackage.Report.ReportType.OptionList);
                        if (_pnlLogicReport.ChkE_SymbolDrawing.Checked) reportTypes.Add(CircuitDesignPackage.Report.ReportType.SymbolDrawing);
                        if (_pnlLogicReport.ChkE_WireList.Checked) reportTypes.Add(CircuitDesignPackage.Report.ReportType.WireList);
                        if (_pnlLogicReport.ChkE_WireListWithDevice.Checked) reportTypes.Add(CircuitDesignPackage.Report.ReportType.WireListWithDevice);

                        if (reportTypes.Count > 0)
                        {
                            bool checker = true;
                            // Designs not open in LiveDesigns, or null, are skipped. Each open
                            // design that has undo history or a save-dirty flag is saved, and the
                            // first failed save stops both the loop and the export.
                            foreach (string s in designNames)
                            {
                                if (app.LiveDesigns.ContainsKey(s) == false)
                                    continue;

                                CircuitDesignPackage.Document.ICircuitDesign design = app.LiveDesigns[s];

                                
                                if (design == null)
                                    continue;

                                bool actionResult = design.ActionManager.CanUndo;
                                bool saveResult = design.EnableSaveDirty;
                                if (actionResult || saveResult)
                                {
                                    checker = design.App.SaveDiagramFromOtherProcess(design);
                                    if (checker == false)
                                        break;
                                }
                            }

                            if (checker == false)
                                return;
                        }
                        else
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(app.Localizer.GetCaption(LocalizationPackage.MenuStrings.MSG135), app.Localizer.GetCaption(LocalizationPackage.MenuStrings.RPT8),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // An empty project id ends the click silently.
                        if (string.IsNullOrEmpty(_pnlLogicReport._project.Id) || designNames == null || designNames.Count == 0)
                            return;

                        string msg = app.Localizer.GetCaption(LocalizationPackage.MenuStrings.MSG168);
                        // Yes runs the design rule check and continues, No continues without it,
                        // and Cancel stops before the export.
                        DialogResult drcResult = DevExpress.XtraEditors.XtraMessageBox.Show(msg, string.Empty, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (drcResult == DialogResult.Yes)
                        {
                            _pnlLogicReport.ExecuteDesignRuleCheck();
                        }
                        else if (drcResult == DialogResult.Cancel)
                        {
                            return;
                        }


                        // The export is started by constructing the helper. Any exception is shown
                        // in a "Data Error" box, and the form closes in both cases.
                        try
                        {
                            var temp1 = new CircuitDesignPresentor.Helper.MFG.CatiaV5WireRoutingExportHelper2(app, _pnlLogicReport._project, build, designNames);
                        }
                        catch (Exception ex)
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        this.Close();

                        
                    }
                };
                addTarget.Text = "Execute";
                _pnlLogicReport.layoutControl1.Controls.Add(addTarget);
                // btn_Report is removed from the layout, but its size and location are still read
                // below to place the new button.
                _pnlLogicReport.layoutControl1.Controls.Remove(_pnlLogicReport.btn_Report);

                addTarget.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
                addTarget.Size = new System.Drawing.Size(_pnlLogicReport.btn_Report.Size.Width, _pnlLogicReport.btn_Report.Size.Height);
                addTarget.Location = new System.Drawing.Point(_pnlLogicReport.btn_Report.Location.X, _pnlLogicReport.btn_Report.Location.Y);
                // A fixed dialog border keeps the reworked layout from being resized.
                FormBorderStyle = FormBorderStyle.FixedDialog;
            }
        }

    }
}
