/*
 * Builds the manufacturing sub-drawings of the active design, shows them in a CAD viewer window,
 * or saves them as DXF and/or PDF files for each selected part number. Each group's figures come
 * from a nesting step over that group's connector and wire rows. A layout drawing can be stacked
 * onto each group. Group blocks are then tiled four per row into one sheet per part. RunDlg
 * collects the options and the part list from a dialog, then Foreach saves the parts one by one on
 * a background task while a progress form is updated on the UI thread.
 */
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
// using CircuitDesignPresentor.Services.Commands.Mfg; (no file declares this namespace)
// using CircuitDesignPresentor.Services.Mfg; (no file declares this namespace)
using ZenbeNex;
// using ZenbeNex.Figures; (no file declares this namespace)
// using ZenbeNex.Utils; (no file declares this namespace)
// using Lemonade.General; (no file declares this namespace)
using Lemonade.Mathmatics;
using CircuitDesignPackage.Report;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSplashScreen;

namespace CircuitDesignPresentor.Sub
{
    public class CreateSubDrawing
    {
        /// <summary>
        /// Host application; its ActiveDesign is read once at construction into _design.
        /// </summary>
        private IApp _app;
        private ICircuitDesign _design;
        private List<MFGWireBOM> _wireBom;
        private List<string> _groupList;
        /// <summary>
        /// Group rows taken from the GUI group tree's data source; "as" leaves this null when the
        /// source is not a List&lt;GroupData&gt;.
        /// </summary>
        private List<GroupData> _gSource;
        private bool _addLayoutDrawing;
        private bool _addQrCode;
        /// <summary>
        /// Export switches read by Save_Partnumber; they stay false until RunDlg sets them, so a
        /// save before that writes no file.
        /// </summary>
        private bool _dwg = false;
        private bool _pdf = false;

        public CreateSubDrawing(IApp app, bool addLayoutDrawing = false, bool qrCode = false)
        {
            this._app = app;
            this._design = app.ActiveDesign;
            this._wireBom = CircuitDesignPresentor.Helper.MFG.MFGHelper.GetMfgWireBom(app.ActiveDesign, null);
            this._groupList = SubHelper.GetGroupList(app.ActiveDesign);
            this._addLayoutDrawing = addLayoutDrawing;
            this._addQrCode = qrCode;
            // The constructor snapshots the wire BOM and the group rows, so later calls work on
            // data as it was when the object was made.
            _gSource = MFGGuiHelper.Tree_GC_Group.DataSource as List<GroupData>;
        }
        /// <summary>
        /// Returns the figures for one group, or null when nesting yields no figures; with
        /// _addLayoutDrawing set, the layout drawing follows the group figures in the list.
        /// </summary>
        private List<IFigure> GetGroupFigures(MFGPartNumberData part, string group)
        {
            var gSrouce =
              this._gSource.Where(x => group.Equals(x.Group));

            // Category values "Conn" and "Wire" split the group's rows into connectors and wires
            // for the check data.
            var components = gSrouce.Where(x => x.Category.Equals("Conn"));
            var wires = gSrouce.Where(x => x.Category.Equals("Wire"));
            GroupDetailData gData = SubCheckHelper.GetSubCheckData(this._design, components, wires, part, group);

            var ff = new NestingCommand(this._app, part, group, this._wireBom, gData, _addQrCode);
            var groupFigure = ff._figures;
            if (groupFigure.Count == 0)
                return null;

            if (!_addLayoutDrawing)
                return groupFigure;
            var lm = new CreateLayoutDrawing(this._app, part, group, gData);
            var ll = lm.GetLayoutDrawing(true);

            // Both drawings mark their frame with a figure whose Tag contains "[BOX]"; only the
            // first match in each list is used.
            var cLBox = ll.Where(x => x.Tag != null && x.Tag.ToString().Contains("[BOX]")).FirstOrDefault();
            var gBox = groupFigure.Where(x => x.Tag != null && x.Tag.ToString().Contains("[BOX]")).FirstOrDefault();

            if (cLBox != null && gBox != null)
            {
                // Aligns the layout box's left edge with the group box's left edge and its bottom
                // edge with the group box's top edge. Example: group box Left 0, Top 295 and
                // layout box Left 10, Bottom -5 give offset (-10, 300).
                var offset = new Vector2D(gBox.FitBox.Left - cLBox.FitBox.Left, gBox.FitBox.Top - cLBox.FitBox.Bottom);
                foreach (var f in ll)
                {
                    f.Move(offset);
                }
            }
            var returnFigures = new List<IFigure>();
            returnFigures.AddRange(groupFigure);
            returnFigures.AddRange(ll);
            return returnFigures;
        }

        /// <summary>
        /// Merges every group's figures for one part into a single grid sheet; the result is never
        /// null, only possibly empty.
        /// </summary>
        private List<IFigure> GetPartnumberFigures(MFGPartNumberData part)
        {
            var returnFigures = new List<IFigure>();
            var grouplist = SubHelper.GetGroupList(this._app.ActiveDesign);

            Dictionary<string, List<IFigure>> grDes = new Dictionary<string, List<IFigure>>();

            // Groups are built in parallel; the lock serialises dictionary writes. For a repeated
            // group name only the first finished result is kept.
            grouplist.AsParallel().ForAll(gp=> {
                var result = GetGroupFigures(part, gp);
                lock (grDes)
                {
                    if (!grDes.ContainsKey(gp))
                        grDes.Add(gp, result);
                }
            });

            int cntX = 0;
            int cntY = 0;
            // Both branches tile four blocks per row; the row pitch is 295 for plain groups and
            // 590 when a layout drawing is stacked on each group.
            if (!_addLayoutDrawing)
            {
                foreach (var gp in grouplist)
                {
                    var groupFigures = grDes[gp];
                    // Groups without figures are skipped before cntX advances, so they leave no
                    // gap. Example: the fifth non-empty group gets cntX 0, cntY 1, offset (0,
                    // -295).
                    if (groupFigures == null)
                        continue;
                    var offset = new Vector2D((double)cntX * 418, -(double)cntY * 295);
                    foreach (var f in groupFigures)
                    {
                        f.Move(offset);
                        returnFigures.Add(f);
                    }
                    cntX++;
                    if(cntX==4)
                    {
                        cntX = 0;
                        cntY++;
                    }
                }
            }
            else
            {
                foreach (var gp in grouplist)
                {
                    var groupFigures = grDes[gp];
                    if (groupFigures == null)
                        continue;
                    var offset = new Vector2D((double)cntX * 418, -(double)cntY * 590);
                    foreach (var f in groupFigures)
                    {
                        f.Move(offset);
                        returnFigures.Add(f);
                    }
                    cntX++;
                    if (cntX == 4)
                    {
                        cntX = 0;
                        cntY++;
                    }
                }
            }
            return returnFigures;
        }

        /// <summary>
        /// Shows one group in a new drawing window; a null part is passed through to the nesting
        /// step and titled "ALL".
        /// </summary>
        public void Run_ViewGroup(MFGPartNumberData part, string group, bool topMost = false)
        {
            // Closes any splash form still open so that ShowForm opens a fresh one.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));
            SplashScreenManager.Default.SetWaitFormDescription("Create work drawing..");

            var cadControl = new CadControl();
            var figures = GetGroupFigures(part, group);
            if (figures == null)
            {
                // The splash form is closed on this early return as well, so it is not left open.
                XtraMessageBox.Show("There is no data in the group.");
                SplashScreenManager.CloseForm();
                return;
            }

            foreach (var f in figures)
            {
                cadControl.FigureContainer.AddFigure(f);
            }

            var p1 = ((CircuitDocument)this._design.Project.PDB).Name;
            var p2 = this._design.Name;
            var p3 = ((CircuitDocument)this._design.Project.PDB).Revision;
            var p4 = part == null ? "ALL" : part.PartNumber;

            // Title is drawing name, design name, revision, part number and group joined by
            // underscores, e.g. "DOC_D1_A_ALL_G1".
            var title = p1 + "_" + p2 + "_" + p3 + "_" + p4 + "_" + group;
            SplashScreenManager.CloseForm();
            var frm = new FrmMFGPartDrawing_Single(title, cadControl, topMost);
            frm.Text = title;
            frm.Show();
            frm.Select();
        }

        /// <summary>
        /// Same as Run_ViewGroup but for a whole part sheet; no empty check is done, so a part with
        /// no figures opens an empty window.
        /// </summary>
        public void Run_ViewPartnumber(MFGPartNumberData part, bool topMost = false)
        {
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));
            SplashScreenManager.Default.SetWaitFormDescription("Create work drawing..");

            var cadControl = new CadControl();
            var figures = GetPartnumberFigures(part);

            foreach (var f in figures)
            {
                cadControl.FigureContainer.AddFigure(f);
            }

            var p1 = ((CircuitDocument)this._design.Project.PDB).Name;
            var p2 = this._design.Name;
            var p3 = ((CircuitDocument)this._design.Project.PDB).Revision;
            var p4 = part == null ? "ALL" : part.PartNumber;

            var title = p1 + "_" + p2 + "_" + p3 + "_" + p4;
            SplashScreenManager.CloseForm();
            var frm = new FrmMFGPartDrawing_Single(title, cadControl, topMost);
            frm.Text = title;
            frm.Show();
            frm.Select();
        }

        /// <summary>
        /// Writes title.dxf and/or title.pdf into path, depending on _dwg and _pdf; the return
        /// value is true in every case.
        /// </summary>
        public bool Save_Partnumber(MFGPartNumberData part, string path)
        {
            var figures = GetPartnumberFigures(part);

            var p1 = ((CircuitDocument)this._design.Project.PDB).Name;
            var p2 = this._design.Name;
            var p3 = ((CircuitDocument)this._design.Project.PDB).Revision;
            var p4 = part == null ? "ALL" : part.PartNumber;

            var title = p1 + "_" + p2 + "_" + p3 + "_" + p4;
            if (_dwg)
            {
                #region dwg
                var exoionfr = new ExportToCadFile_Sub();
                exoionfr.Excute(figures, path, title + ".dxf");
                #endregion
            }
            if (_pdf)
            {
                #region pdf
                // The PDF export is fed from a CadControl, so the figures are first loaded into a
                // fresh control.
                var cadControl = new CadControl();
                foreach (var f in figures)
                {
                    cadControl.FigureContainer.AddFigure(f);
                }
                var pdfEx = new ExportToPdfFile_Sub(cadControl, path, title + ".pdf");
                #endregion
            }
            return true;
        }

        /// <summary>
        /// Reads the options from the save dialog, maps each selected part number to its part data,
        /// and starts the background save.
        /// </summary>
        public void RunDlg()
        {
            var frm = new FrmSelectSubPart_Save(this._design);
            if (frm.ShowDialog() != DialogResult.OK)
                return;
            string path = frm._savePath;
            var parts = frm._selectParts;
            this._addLayoutDrawing = frm.ce_layoutDrawing.Checked;
            this._dwg = frm.ce_subDrawing_dwg.Checked;
            this._pdf = frm.ce_subDrawing_pdf.Checked;
            bool mt = frm.ce_subMaterials.Checked;
            bool wl = frm.ce_subWirelist.Checked;

            var partList = SubExClass.PartnumberList(_design).Where(x => parts.Contains(x.PartNumber));

            Dictionary<string, MFGPartNumberData> pMap = new Dictionary<string, MFGPartNumberData>();
            // The "ALL" key maps to a null part, which the figure builders and titles treat as all
            // parts.
            pMap.Add("ALL", null);
            foreach (var p in partList)
            {
                // For duplicate part numbers, the first part data is kept.
                if (!pMap.ContainsKey(p.PartNumber))
                    pMap.Add(p.PartNumber, p);
            }
            Foreach(path, parts, pMap);
        }
        /// <summary>
        /// async void: RunDlg returns as soon as the first await is reached, and the save loop
        /// continues in the background. Every entry of parts must be a key of pMap, or the lookup
        /// throws.
        /// </summary>
        public async void Foreach(string path, List<string> parts, Dictionary<string, MFGPartNumberData> pMap)
        {
            // Hands the output folder to the shell before any file is written.
            Process.Start(path);

            
            int cnt = parts.Count;

            var pro = new FrmMFGProgress(true);
            pro.sb_Cancel.Click += Sb_Cancel_Click;
            pro.labelControl1.Text = "Save work drawings...";
            pro.labelControl2.Text = "0 / " + cnt;
            pro.progressBarControl1.Properties.Maximum = cnt;
            pro.Show();

            // A new token source is made for each run; the progress form's Cancel button cancels
            // it through Sb_Cancel_Click.
            cancelTokenSource = new CancellationTokenSource();
            var token = cancelTokenSource.Token;
            Stopwatch sw = new Stopwatch();
            sw.Start();
            int i = 0;
            Task t1 = new Task(()=> {
                foreach (var p in parts)
                {
                    // Cancellation is checked only between parts, so a part already being saved is
                    // finished first.
                    if (token.IsCancellationRequested)
                        return;
                    Save_Partnumber(pMap[p], path);
                    i++;
                    // The loop runs off the UI thread, so each control update is marshalled back
                    // to the control's thread with Invoke.
                    pro.labelControl1.Invoke(new MethodInvoker(() => {
                        pro.labelControl1.Text = p;
                    }));
                    pro.progressBarControl1.Invoke(new MethodInvoker(() => {
                        pro.progressBarControl1.PerformStep();
                    }));
                    pro.labelControl2.Invoke(new MethodInvoker(() => {
                        pro.labelControl2.Text = i.ToString() + " / " + cnt;
                    }));
                    pro.labelControl3.Invoke(new MethodInvoker(() => {
                        pro.labelControl3.Text = GetTimeStr(sw.Elapsed);
                    }));
                    pro.Invoke(new MethodInvoker(() => {
                        pro.Update();
                    }));
                }
            }, token);
            t1.Start();
            // The code after the await runs on the context captured when Foreach was called, so
            // the form is closed from the UI thread; i then counts the parts saved before any
            // cancel.
            await t1;
            pro.Close();
            pro.Dispose();
            string sfile = "Save file completed. ( " + i + "EA ) " + GetTimeStr(sw.Elapsed);
            XtraMessageBox.Show(sfile, "작업 완료", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this._app.AppendOutputTxt(sfile);
            sw.Stop();
            sw = null;
        }
        private CancellationTokenSource cancelTokenSource;

        /// <summary>
        /// Starts one task per part at once and blocks the calling thread until all are done. The
        /// reported count is parts.Count, not the number of files written.
        /// </summary>
        public void Parallel(string path, List<string> parts, Dictionary<string, MFGPartNumberData> pMap)
        {
            Process.Start(path);
            Cursor.Current = Cursors.WaitCursor;

            Stopwatch sw = new Stopwatch();
            sw.Start();
            var tasks = new Task[parts.Count];
            int i = 0;
            foreach (var p in parts)
            {
                // Each foreach iteration captures its own p, so every task saves its own part.
                tasks[i] = Task.Factory.StartNew(() =>
                {
                    Save_Partnumber(pMap[p], path);
                });
                i++;
            }
            Task.WaitAll(tasks);
            Cursor.Current = Cursors.Default;

            string str = "Save file completed. ( " + parts.Count + "EA ) " + GetTimeStr(sw.Elapsed);
            XtraMessageBox.Show(str);
            this._app.AppendOutputTxt(str);
            sw.Stop();
            sw = null;
        }

        private void Sb_Cancel_Click(object sender, EventArgs e)
        {
            this.cancelTokenSource.Cancel();
        }

        /// <summary>
        /// Formats elapsed time with hundredths cut from milliseconds. Example: 1 min 5.237 s gives
        /// "01:05.23 sec"; 1 h 2 min 3.456 s gives "01:02:03.45 sec".
        /// </summary>
        private string GetTimeStr(TimeSpan t)
        {
            if (t.Hours == 0)
                return string.Format("{0:00}:{1:00}.{2:00}", t.Minutes, t.Seconds, t.Milliseconds / 10) + " sec";
            else
                return string.Format("{0:00}:{1:00}:{2:00}.{3:00}", t.Hours, t.Minutes, t.Seconds, t.Milliseconds / 10) + " sec";
        }
    }
}
