/*
 * Provides a command that opens a trimmed report window whose only action is an Execute button
 * that exports body routing data as JSON. Do creates the nested form at the cursor. The form's
 * constructor embeds a PnlLogicReport, takes its check boxes, label and report button out of the
 * layout, and puts a new button in their place. On a click, the handler checks the build
 * selection, saves modified open designs and asks about a design rule check. On a No answer it
 * runs CatiaV5BodyRoutingExportHelper, waits for it, and writes its result to one or more JSON
 * files chosen through a save dialog.
 */
using System;
using System.Collections.Generic;
using ProjectSystem.UI;
using System.Text;
using System.Windows.Forms;

using CircuitDesignPresentor.Gui.Report;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Base; (no file declares this namespace)
using LocalizationPackage;
using CircuitDesignPackage.Data;
using DevExpress.XtraEditors;
using CircuitDesignPackage.Report;
using GuiLabs.Undo;
// using CircuitDesignPackage.Entity.System; (no file declares this namespace)
using CircuitDesignPresentor.Gui;
using DevExpress.XtraBars.Docking;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using System.Data;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using CircuitDesignPresentor.Gui.Print;
// using CircuitDesignPackage.Util; (no file declares this namespace)
using ZenbeNex;
using ProjectSystem.Controller;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPackage.Entity;
using Localization;
using System.IO;
// using CircuitDesignPackage.Entity.Define; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
// using CircuitDesignPackage.Base.Define; (no file declares this namespace)
using CommPackage;
using DevExpress.XtraLayout.Utils;
// using CircuitDesignCommands.Command; (no file declares this namespace)
using CircuitDesignPresentor.Helper.Report;
using FileDlgExtenders;
using Simulation;
// using Lemonade.Geometry.GraphPath; (no file declares this namespace)
using CircuitDesignPresentor.Helper.MFG;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.AccessControl;


namespace ProjectSystem.CommandManager
{
    /// <summary>
    /// Holds the application and its GUI set, so Do can build and show the export form each time it
    /// is called.
    /// </summary>
    public class CATIADataInputCmdMgr
    {
        /// <summary>
        /// Provides the DRC dock panel passed to the form and the ribbon whose parent owns the
        /// form.
        /// </summary>
        AppGuis _guis;
        IApp _app;
        /// <summary>
        /// The app must be an AboveApp: the as-cast yields null for any other IApp, and reading
        /// Guis then throws.
        /// </summary>
        public CATIADataInputCmdMgr(IApp app)
        {
            _guis = (app as AboveApp).Guis;
            _app = app;
        }

        #region Do

        /// <summary>
        /// Shows the form modelessly, owned by the ribbon's parent and placed at the mouse
        /// position; the result is always true and does not depend on what the user later does in
        /// the form.
        /// </summary>
        public bool Do ()
        {
            FrmReportMainExt frm = new FrmReportMainExt(_app, _guis.DrcDockPanel);
            frm.Location = Cursor.Position;
            frm.Show(_guis.Ribbon.Parent);
            return true;
        }

        #region nested class FrmReportMainExt


        /// <summary>
        /// Reuses FrmReportMain's window and table layout but puts its own PnlLogicReport in column
        /// 1, row 0, so the form serves only the export run.
        /// </summary>
        class FrmReportMainExt : FrmReportMain
        {
            PnlLogicReport _pnlLogicReport;

            public FrmReportMainExt(IApp app, DockPanel drcpanel)
                : base (app, drcpanel)
            {
                // The panel gets the same app and DRC dock panel as the base form; Fill makes it
                // take the whole cell.
                _pnlLogicReport = new PnlLogicReport(app, drcpanel);
                tableLayoutPanel1.Controls.Add(_pnlLogicReport, 1, 0);
                _pnlLogicReport.Dock = DockStyle.Fill;

                // Hiding alone would leave empty layout slots, so the check boxes and label are
                // also removed from layoutControl1 below; the click handler still reads their
                // Checked values.
                _pnlLogicReport.Lb_Reports.Visible = false;
                _pnlLogicReport.ChkE_WireList.Visible = false;
                _pnlLogicReport.ChkE_WireListWithDevice.Visible = false;
                _pnlLogicReport.ChkE_NetList.Visible = false;
                _pnlLogicReport.ChkE_ConnectorList.Visible = false;
                _pnlLogicReport.ChkE_ElectricDevice.Visible = false;
                _pnlLogicReport.ChkE_OptionList.Visible = false;
                _pnlLogicReport.ChkE_SymbolDrawing.Visible = false;

                CheckEdit[] checker = { _pnlLogicReport.ChkE_WireList, _pnlLogicReport.ChkE_WireListWithDevice, _pnlLogicReport.ChkE_NetList, _pnlLogicReport.ChkE_ConnectorList,
                                      _pnlLogicReport.ChkE_ElectricDevice, _pnlLogicReport.ChkE_OptionList, _pnlLogicReport.ChkE_SymbolDrawing};

                foreach (CheckEdit chk in checker)
                    _pnlLogicReport.layoutControl1.Controls.Remove(chk);

                _pnlLogicReport.layoutControl1.Controls.Remove(_pnlLogicReport.Lb_Reports);
                // The original button is hidden and shrunk rather than discarded because the new
                // button copies its style controller, size and location.
                _pnlLogicReport.btn_Report.Visible = false;
                _pnlLogicReport.btn_Report.Size = new System.Drawing.Size(10, 10);
                SimpleButton btn_runReportWithoutOption = new SimpleButton();
                btn_runReportWithoutOption.Name = "btn_runReportWithoutOption";
                btn_runReportWithoutOption.StyleController = _pnlLogicReport.btn_Report.StyleController;
                // Runs the whole export; an early return leaves the form open unless that path
                // calls Close itself.
                btn_runReportWithoutOption.Click += delegate(object sender, EventArgs e)
                {
                    // If no build is picked in Lsb_BuildList, the handler warns and stops.
                    if (_pnlLogicReport.Lsb_BuildList.SelectedItem == null)
                    {
                        XtraMessageBox.Show(app.Localizer.GetCaption(MenuStrings.BuildListSelectNotValid),
                                app.Localizer.GetCaption(MenuStrings.Model), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    string buildName = _pnlLogicReport.Lsb_BuildList.SelectedItem.ToString();
                    // A build name missing from _designsPerBuildList ends the click silently.
                    if (!_pnlLogicReport._designsPerBuildList.ContainsKey(buildName))
                        return;
                    // FirstItem holds the design names that the save step and the export work on;
                    // a null or empty list is reported in the output window and ends the click.
                    List<string> firstItem = _pnlLogicReport._designsPerBuildList[buildName].FirstItem;
                    if (firstItem == null || firstItem.Count == 0)
                    {
                        app.AppendOutputTxt(MenuStrings.NoOpenFilesWithSelectedBuild);
                        return;
                    }
                    // Collects one ReportType per checked box; the list only acts as a gate, since
                    // an empty list shows the FinishNotOption warning and stops.
                    List<ReportType> listRepoerts = new List<ReportType>();
                    if (_pnlLogicReport.ChkE_ConnectorList.Checked)
                        listRepoerts.Add(ReportType.ConnectorList);
                    if (_pnlLogicReport.ChkE_NetList.Checked)
                        listRepoerts.Add(ReportType.NetList);
                    if (_pnlLogicReport.ChkE_ElectricDevice.Checked)
                        listRepoerts.Add(ReportType.ElectricDeviceList);
                    if (_pnlLogicReport.ChkE_OptionList.Checked)
                        listRepoerts.Add(ReportType.OptionList);
                    if (_pnlLogicReport.ChkE_SymbolDrawing.Checked)
                        listRepoerts.Add(ReportType.SymbolDrawing);
                    if (_pnlLogicReport.ChkE_WireList.Checked)
                        listRepoerts.Add(ReportType.WireList);
                    if (_pnlLogicReport.ChkE_WireListWithDevice.Checked)
                        listRepoerts.Add(ReportType.WireListWithDevice);

                    if (listRepoerts.Count != 0)
                    {
                        // Stays true unless a save is refused, so a build whose designs are all
                        // unmodified or not loaded passes straight on.
                        bool dirty = true;
                        foreach (string name in firstItem)
                        {
                            // Names that are not in LiveDesigns are skipped and are not treated as
                            // failures.
                            if (!app.LiveDesigns.ContainsKey(name))
                                continue;
                            ICircuitDesign design = app.LiveDesigns[name];
                            if (design != null)
                            {
                                // A design counts as modified when it has undo history or its
                                // EnableSaveDirty flag is set; only such designs go to
                                // SaveDiagramFromOtherProcess.
                                bool isDesignDirty = design.ActionManager.CanUndo;
                                bool isEnableSaveDirty = design.EnableSaveDirty;
                                if (isDesignDirty || isEnableSaveDirty)
                                {
                                    dirty = design.App.SaveDiagramFromOtherProcess(design);
                                    // The first refused save stops the loop and, through the check
                                    // below, ends the whole click, so the export never runs after
                                    // a refused save.
                                    if (!dirty)
                                        break;
                                }
                            }
                        }
                        if (!dirty)
                            return;
                    }
                    else
                    {
                        XtraMessageBox.Show(app.Localizer.GetCaption(MenuStrings.FinishNotOption),
                            app.Localizer.GetCaption(MenuStrings.Model), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // An empty project Id ends the click silently; the firstItem test repeats the
                    // earlier guard.
                    if (string.IsNullOrEmpty(_pnlLogicReport._project.Id) || firstItem == null || firstItem.Count == 0)
                        return;

                    string str = app.Localizer.GetCaption(MenuStrings.QRunDesignRuleCheckBeforeCreateReport);
                    DialogResult result = XtraMessageBox.Show(str, string.Empty,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    // Yes runs the design rule check and the handler ends there without exporting;
                    // Cancel ends it; only No goes on to the export.
                    if (result == DialogResult.Yes)
                    {
                        _pnlLogicReport.ExecuteDesignRuleCheck();
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                    else
                    {

                        try
                        {
                            // The helper gets the project, build name and design names; the loop
                            // below treats its work as running in the background until
                            // backWokerEnd becomes true.
                            CatiaV5BodyRoutingExportHelper cvbreh = new CatiaV5BodyRoutingExportHelper(app, _pnlLogicReport._project, buildName, firstItem);

                            // Each pass sleeps one second, so 300 passes cap the wait at about
                            // five minutes; on timeout the code carries on with whatever Warnings,
                            // clssHasError and Result hold at that moment.
                            int nTimeOut = 300;
                            int dealyTime = 0;
                            while (!cvbreh.backWokerEnd )
                            {
                                if ( dealyTime >= nTimeOut )
                                {
                                    break;
                                }
                                // DoEvents keeps the UI thread processing messages while it waits
                                // between sleeps.
                                Application.DoEvents();
                                System.Threading.Thread.Sleep(1000);
                                dealyTime++;
                            }


                            // Joins the warnings into one message, one per line.
                            if (cvbreh.Warnings().Count > 0)
                            {
                                string msg = "";
                                List<string> tempList = cvbreh.Warnings();
                                int cnt = 0;
                                foreach (string m in tempList)
                                {
                                    msg += m + "\r\n";
                                    cnt++;
                                    // cnt is tested after the line is added, so at most 11
                                    // warnings are shown: the 11th raises cnt to 11 and breaks.
                                    if (cnt > 10)
                                    {
                                        break;
                                    }
                                }
                                XtraMessageBox.Show(msg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            // A helper error skips saving, but the form is still closed after the
                            // try block.
                            if ( !cvbreh.clssHasError )
                            {
                                SaveFileDialog sdlg = new SaveFileDialog();
                                sdlg.Title = "Save a JSON File";
                                sdlg.AddExtension = true;
                                sdlg.DefaultExt = "json";
                                sdlg.OverwritePrompt = true;
                                // Suggests the active design's name as the file name, not the
                                // build name.
                                sdlg.FileName = app.ActiveDesign.Name;
                                sdlg.Filter = "json File (*.json)|*.json";
                                // Cancelling the dialog reports a failed save and closes the form;
                                // an OK with an empty name warns and returns with the form left
                                // open.
                                if (sdlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    if (sdlg.FileName == "")
                                    {
                                        XtraMessageBox.Show("Please enter the file name", "Save");
                                        return;
                                    }
                                }
                                else
                                {
                                    XtraMessageBox.Show("Failed to save", "Save");
                                    this.Close();
                                    return;
                                }

                                // The result is converted to text and trimmed; empty text, or an
                                // error flag set since the earlier check, means there is nothing
                                // to write.
                                string bodyRouting = cvbreh.Result().ToString().Trim();
                                if (bodyRouting.Equals("") || cvbreh.clssHasError)
                                {
                                    XtraMessageBox.Show("There is no content to save.", "Save");
                                    this.Close();
                                    return;
                                }

                                // Tries to parse the text as a JSON object first, and as an array
                                // only if that fails; parse exceptions are swallowed and only set
                                // the flags.
                                bool isJObj = false;
                                bool isJArr = false;

                                try
                                {
                                    JObject jObj = JObject.Parse(bodyRouting);
                                    isJObj = true;
                                }
                                catch
                                {
                                    isJObj = false;
                                }

                                if (!isJObj)
                                {
                                    try
                                    {
                                        JArray jArr = JArray.Parse(bodyRouting);
                                        isJArr = true;
                                    }
                                    catch
                                    {
                                        isJArr = false;
                                    }
                                }

                                // An array produces one file per element, each named after the
                                // chosen path plus a suffix.
                                if (isJArr)
                                {
                                    JArray jArr = JArray.Parse(bodyRouting);
                                    if (jArr.Count > 0)
                                    {
                                        // The 1-based position of the element; it advances for
                                        // every element, so it matches the element's place even
                                        // where an AssemName suffix is used instead.
                                        int cavityIdx = 1;
                                        foreach (JToken jt in jArr)
                                        {
                                            // The cast throws if an element is not an object, and
                                            // the outer catch then shows the message as a data
                                            // error.
                                            JObject jObj = (JObject)jt;
                                            string assemName = (string)jObj.GetValue("AssemName");
                                            JObject jObjContent = (JObject)jObj.GetValue("Content");

                                            string dirName = Path.GetDirectoryName(sdlg.FileName);
                                            string fileName = Path.GetFileName(sdlg.FileName);
                                            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(sdlg.FileName);
                                            string extension = Path.GetExtension(sdlg.FileName);

                                            // An element with both an AssemName string and a
                                            // Content object writes only its Content; any other
                                            // element is written whole. Example: for a chosen
                                            // harness.json and an array of an element with
                                            // AssemName "A" plus one without, the files are
                                            // harness_A.json and harness_2.json in the same
                                            // folder.
                                            if (assemName != null && jObjContent != null)
                                            {
                                                string newPath = dirName + "\\" + fileNameWithoutExtension + "_" + assemName + extension;
                                                string content = jObjContent.ToString();
                                                File.WriteAllText(newPath, content, Encoding.Default);
                                            }
                                            else
                                            {
                                                string newPath = dirName + "\\" + fileNameWithoutExtension + "_" + cavityIdx + extension;
                                                string content = jObj.ToString();
                                                File.WriteAllText(newPath, content, Encoding.Default);
                                            }
                                            cavityIdx++;
                                        }
                                    }
                                }
                                else
                                {
                                    // Reached for an object and also for text that is neither an
                                    // object nor an array; in that case JObject.Parse throws here
                                    // and the outer catch reports it.
                                    JObject jObj = JObject.Parse(bodyRouting);
                                    string content = jObj.ToString();


                                    string dirName = Path.GetDirectoryName(sdlg.FileName);
                                    string fileName = Path.GetFileName(sdlg.FileName);
                                    string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(sdlg.FileName);
                                    string extension = Path.GetExtension(sdlg.FileName);
                                    // Rebuilding the path from its parts gives back the chosen
                                    // file; the object is written in the layout JObject.ToString
                                    // produces.
                                    string newPath = dirName + "\\" + fileNameWithoutExtension + extension;
                                    File.WriteAllText(newPath, content, Encoding.Default);
                                }

                                XtraMessageBox.Show("Save Complete", "Save");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception from the helper, the parsing or the file writing ends
                            // up here; an open splash screen is closed so it does not stay on top.
                            XtraMessageBox.Show(ex.Message, "Data Error",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);

                            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
                        }

                        // Runs after the No path completes or fails; of the returns inside the
                        // try, only the empty-file-name one leaves the form open.
                        this.Close();
                    }
                   
                };
                btn_runReportWithoutOption.Text = "Execute";
                _pnlLogicReport.layoutControl1.Controls.Add(btn_runReportWithoutOption);
                // btn_Report leaves the layout only after the new button is added, and its size
                // and location are still read below.
                _pnlLogicReport.layoutControl1.Controls.Remove(_pnlLogicReport.btn_Report);
                btn_runReportWithoutOption.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left))));
                // Copies the values btn_Report has at this point, including the 10 by 10 size set
                // above.
                btn_runReportWithoutOption.Size = new System.Drawing.Size(_pnlLogicReport.btn_Report.Size.Width, _pnlLogicReport.btn_Report.Size.Height);
                btn_runReportWithoutOption.Location = new System.Drawing.Point(_pnlLogicReport.btn_Report.Location.X, _pnlLogicReport.btn_Report.Location.Y);
                // A fixed dialog border stops the user from resizing the form.
                FormBorderStyle = FormBorderStyle.FixedDialog;
            }

        }
        #endregion
        #endregion
    }
}
