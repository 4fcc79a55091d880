/*
 * Checks groups in the active design for each part number the user picks. A dialog gives the part
 * numbers, with "ALL" among the choices. Rows from a shared tree's data source are split by group
 * into connector and wire sets. A background task then asks SubCheckHelper for one detail row per
 * group for each part, and adds one summary row per part. The task reports progress to a progress
 * form through Invoke, and a cancel button stops it between parts. When the task ends, Run closes
 * the progress form and shows both result lists in a result form.
 */
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.DrawSymbol; (no file declares this namespace)
// using CircuitDesignPackage.DrawSymbol.Windows; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Sub
{
    public class CreateSubCheckData
    {
        IApp _app;
        ICircuitDesign _design;

        /// <summary>
        /// One entry per selected item; a null entry stands for "ALL" and is passed as the part
        /// argument to the helper.
        /// </summary>
        List<MFGPartNumberData> _parts;
        List<string> _gps;

        /// <summary>
        /// Keyed by group name; values are deferred LINQ queries over the tree's list, so they are
        /// evaluated when the helper enumerates them.
        /// </summary>
        Dictionary<string, IEnumerable<GroupData>> _gpConnMap;
        Dictionary<string, IEnumerable<GroupData>> _gpWireMap;
        /// <summary>
        /// _source1 gets one summary row per processed part; _source2 gets one row per part and
        /// group, in part-then-group order. Neither list is cleared, so rows add up across calls to
        /// Run.
        /// </summary>
        public List<GroupDetailData> _source1 = new List<GroupDetailData>();
        public List<GroupDetailData> _source2 = new List<GroupDetailData>();

        public CreateSubCheckData(IApp app)
        {
            _app = app;
            // The background checks use this design, while Run reads ActiveDesign again for the
            // dialog, part list and group list.
            _design = app.ActiveDesign;
        }

        public async void Run()
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null) return;

            FrmSelectSubPart_Drc dlg = new FrmSelectSubPart_Drc(design);
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            var dessignParts = SubExClass.PartnumberList(design);
            _parts = new List<MFGPartNumberData>();
            foreach (var p in dlg._selectParts)
            {
                if (p == "ALL") _parts.Add(null);
                else _parts.Add(dessignParts.Where(x => x.PartNumber == p).FirstOrDefault());
            }

            // Closes any splash form already open so that only the preparation message is shown.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null) DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(Gui.FrmProgressPnlSaving));
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Preparing for group DRC..");

            _gps = SubHelper.GetGroupList(design);

            // The group rows come from the tree's DataSource, which must be a List<GroupData>.
            // Each group keeps only its rows with Category "Conn" or "Wire".
            var test = MFGGuiHelper.Tree_GC_Group.DataSource as List<GroupData>;
            _gpConnMap = new Dictionary<string, IEnumerable<GroupData>>();
            _gpWireMap = new Dictionary<string, IEnumerable<GroupData>>();
            foreach (var gp in _gps)
            {
                var gpSource = test.Where(x => gp.Equals(x.Group));
                var gpConns = gpSource.Where(x => x.Category.Equals("Conn"));
                // Add throws if GetGroupList returns the same group name twice.
                _gpConnMap.Add(gp, gpConns);


                var gpWires = gpSource.Where(x => x.Category.Equals("Wire"));
                _gpWireMap.Add(gp, gpWires);
            }

            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

            //progress open


            Gui.MFG.Component.FrmMFGProgress pro = new Gui.MFG.Component.FrmMFGProgress(true);
            pro.sb_Cancel.Click += Sb_Cancel_Click;
            int cnt = _parts.Count();
            pro.labelControl1.Text = "Work drawing group DRC..";
            pro.labelControl2.Text = "0 / " + cnt;
            // The maximum equals the part count, and each processed part calls PerformStep once.
            pro.progressBarControl1.Properties.Maximum = cnt;
            pro.Show();

            // The token is checked only at the start of each part, so a cancel takes effect after
            // the current part's groups are done. The loop then returns normally, the await
            // resumes, and the partial results are still shown.
            cancelTokenSource = new System.Threading.CancellationTokenSource();
            System.Threading.CancellationToken token = cancelTokenSource.Token;

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            int i = 0;
            System.Threading.Tasks.Task t = new System.Threading.Tasks.Task(new System.Action(() =>
            {
                foreach (var d in _parts)
                {
                    if (token.IsCancellationRequested) return;

                    string strPart = d == null ? "ALL" : d.PartNumber;

                    List<GroupDetailData> l1 = new List<GroupDetailData>();

                    foreach (var gp in _gps)
                    {
                        var l2 = SubCheckHelper.GetSubCheckData(_design, _gpConnMap[gp], _gpWireMap[gp], d, gp);
                        _source2.Add(l2);
                        l1.Add(l2);
                    }


                    // Group counts the groups whose Conn or Wire is not "0"; the other numbers are
                    // summed after StringToInt.
                    GroupDetailData l = new GroupDetailData
                    {
                        Partnumber = strPart,
                        Group = l1.Where(x => x.Conn != "0" || x.Wire != "0").Count().ToString(),
                        Conn = l1.Select(x => MFGHelper.StringToInt(x.Conn)).Sum().ToString(),
                        Wire = l1.Select(x => MFGHelper.StringToInt(x.Wire)).Sum().ToString(),
                        Insert = l1.Select(x => MFGHelper.StringToInt(x.Insert)).Sum().ToString(),
                        Total = l1.Select(x => MFGHelper.StringToInt(x.Total)).Sum().ToString(),
                        Rate = string.Empty,
                        FreeWire = l1.Select(x => MFGHelper.StringToInt(x.FreeWire)).Sum().ToString(),
                        FreeConn = l1.Select(x => MFGHelper.StringToInt(x.FreeConn)).Sum().ToString()
                    };

                    int idv = MFGHelper.StringToInt(l.Insert);
                    int idd = MFGHelper.StringToInt(l.Total);
                    // Example: Insert 45 and Total 60 give 45/60*100 = 75, so Rate is "75%". When
                    // Insert is 0, Rate stays empty. Math.Round rounds halves to even, so 62.5
                    // becomes "62%".
                    if (idv == 0)
                    {
                        l.Rate = "";
                    }
                    else
                    {
                        double r = System.Math.Round(((double)idv / (double)idd) * 100.0);
                        l.Rate = r.ToString() + "%";
                    }

                    _source1.Add(l);

                    // i is shared with the UI closures. Invoke waits until its delegate has run,
                    // so the label shows the count for this part.
                    i++;
                    pro.labelControl1.Invoke(new System.Windows.Forms.MethodInvoker(delegate ()
                    {
                        pro.labelControl1.Text = strPart;
                    }));
                    pro.progressBarControl1.Invoke(new System.Windows.Forms.MethodInvoker(delegate ()
                    {
                        pro.progressBarControl1.PerformStep();
                    }));
                    pro.labelControl2.Invoke(new System.Windows.Forms.MethodInvoker(delegate ()
                    {
                        pro.labelControl2.Text = i.ToString() + " / " + _parts.Count();
                    }));
                    pro.labelControl3.Invoke(new System.Windows.Forms.MethodInvoker(delegate ()
                    {
                        pro.labelControl3.Text = GetTimeStr(sw.Elapsed);
                    }));
                    pro.Invoke(new System.Windows.Forms.MethodInvoker(delegate ()
                    {
                        pro.Update();
                    }));
                }
            }), token);

            t.Start();
            // The await resumes on the UI thread, so closing the progress form and opening the
            // result form happen there.
            await t;

            pro.Close();

            // i counts the processed parts, which is fewer than the selection if the run was
            // cancelled.
            _app.AppendOutputTxt("DRC completed. (" + i + "EA) " + GetTimeStr(sw.Elapsed));
            sw.Stop();
            sw = null;

            var rDlg = new FrmSubCheckResult(_source1, _source2);
            rDlg.Show();
        }

        private void Sb_Cancel_Click(object sender, EventArgs e)
        {
            // Only sets the token; the loop stops at its next check.
            cancelTokenSource.Cancel();
        }

        System.Threading.CancellationTokenSource cancelTokenSource;
        private string GetTimeStr(TimeSpan t)
        {
            // Hundredths come from Milliseconds / 10. For example, 75.34 s gives "01:15.34 sec";
            // once an hour has passed, the hours appear as "hh:mm:ss.cc".
            return t.Hours != 0 ? string.Format("{0:00}:{1:00}:{2:00}.{3:00}", t.Hours, t.Minutes, t.Seconds, t.Milliseconds / 10) + " sec" : string.Format("{0:00}:{1:00}.{2:00}", t.Minutes, t.Seconds, t.Milliseconds / 10) + " sec";
        }
    }
}
