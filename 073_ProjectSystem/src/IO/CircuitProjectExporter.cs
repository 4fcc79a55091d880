/*
 * Writes the current project and its selected designs into one zip archive on a background worker.
 * Work serializes the project to JSON and adds it as the first entry. It then fetches each
 * selected design's diagram over the network, serializes it and adds it as a further entry.
 * Finally it saves the archive to the path given to the constructor. Progress goes through the
 * BackgroundWorker, while Totals, WorkingNumber and Status expose the running count and phase to
 * the caller.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage.IO;
using System.ComponentModel;
using System.Windows.Forms;
using CommPackage.UserControls.ZipProgressBarDialog;
using DevExpress.XtraEditors;
using Ionic.Zip;
using Localization;
using LocalizationPackage;
using Newtonsoft.Json;
using NLog;

namespace ProjectSystem.IO
{
    public class CircuitProjectExporter : IDataIO
    {
        private AboveApp _app;

        private ProjectDB _outputPrj;

        private IOStatus _status = IOStatus.Idle;
        private int _totalDesigns = 0;
        private int _workingDesignNumber = 0;

        private FileProjectMem _fileProject;
        private int _fileLen = 0;
        private readonly string _fileName = "";

        public CircuitProjectExporter(AboveApp app, string fileName)
        {
            _app = app;
            _fileName = fileName;
        }

        /// <summary>
        /// Cancellation travels as an OperationCanceledException from CheckCancel. The catch
        /// swallows it only when e.Cancel was set, so any other cancellation still propagates.
        /// </summary>
        public void Work(object sender, DoWorkEventArgs e)
        {
          try
          {
            int p = 0;
            var bw = sender as BackgroundWorker;
            int deltaP = 0;
            var menuLocalizer = _app.Localizer;
            string caption = "";
            string title = "";
          
          using (ZipFile zfile = new ZipFile())
          {
              #region Get digs and set ready to export
              deltaP = 10;
              _status = IOStatus.PreWorking;
              if (bw != null) bw.ReportProgress(p);
              CheckCancel(bw, e);
              System.Threading.Thread.Sleep(100);
              _fileProject = new FileProjectMem(_app.HProject);
              List<DesignDB> designs = _app.ProjectTree.GetSelectedDesigns();
              _totalDesigns = designs.Count + 1; // diagrams + project setting
              // The extra one counts the project entry. Each step is a truncated share of a 10
              // percent band. With 3 designs, _totalDesigns is 4 and deltaP is (int)2.5 = 2, so
              // steps advance by 2 until the final report of 100.
              deltaP = (int) (10.0 / _totalDesigns);

              #region ZipProjectDetail

              _status = IOStatus.WorkingProject;
              caption = menuLocalizer.GetCaption(MenuStrings.Progress_Project);
              var jsonString = JsonConvert.SerializeObject(_fileProject);
              byte[] projectCharStreams = jsonString.ToByteArray();
              // The project entry is named after the project with .sdz appended. It is added
              // before any diagram entry, and the importer reads its first entry as the project.
              zfile.AddEntry(_app.HProject.Name + ".sdz", projectCharStreams);
              p += deltaP;
              CheckCancel(bw, e);
              System.Threading.Thread.Sleep(100);
              if (bw != null) bw.ReportProgress(p);

              #endregion
              
              #endregion

              #region ziop diagrams

              foreach (var designDb in designs)
              {
                  System.Threading.Thread.Sleep(200);
                  // The counter advances for every design, including one that is later skipped, so
                  // WorkingNumber counts attempts rather than written entries.
                  _workingDesignNumber++;
                  _status = IOStatus.WorkingDiagram;
                  if (bw != null) bw.ReportProgress(p);
                  caption = menuLocalizer.GetCaption(MenuStrings.Progress_Diagram);
                  // A design whose fetch fails gets a message box, no entry and no progress step,
                  // and the loop moves on to the next design.
                  if (!WriteOneDesign(designDb, zfile, caption)) continue;
                  p += deltaP;

                  CheckCancel(bw, e);
                  if (bw != null) bw.ReportProgress(p);
              }
              #endregion

              // The archive is built in memory and written to disk only here, at the constructor's
              // path.
              zfile.Save(this._fileName);
          }
            
            CheckCancel(bw, e);
            if (bw != null) bw.ReportProgress(100);
          }
          catch (OperationCanceledException)
          {
              if (!e.Cancel) throw;
          }
        }

        public object RollbackFault { get; private set; }

        public bool Rollback()
        {
            return true;
        }

        public void AfterCompleteWork()
        {

        }
        public int Totals { get { return this._totalDesigns; } }

        public int WorkingNumber { get { return this._workingDesignNumber; } }

        public IOStatus Status { get { return this._status; } }

        /// <summary>
        /// Fetches one diagram from the server by design id and name. It returns false without
        /// touching the archive when the request fails, and uses title as the message box caption.
        /// </summary>
        private bool WriteOneDesign(DesignDB designDb, ZipFile zfile, string title)
        {
            System.Diagnostics.Trace.WriteLine("Write one design to stream: " + designDb.Name);

            CircuitDesignPresentor.NMCDiagramLoader nmc = new NMCDiagramLoader(designDb.Id, designDb.Name);
            bool ok =false;
            if(!NetObjUtil.Send(nmc, true, out ok))
            {
                XtraMessageBox.Show("Write data error!", title, System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Hand,
                                     System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return false;
            }

            // A diagram fetched without a logic root clears LogicRoot on the caller's DesignDB, so
            // the in-memory design matches what was fetched.
            if(null == nmc.Response.Diagram.LogicRoot)
            {
                designDb.LogicRoot = null;
            }

            FileDiagramMem fdm = new FileDiagramMem(nmc.Response.Diagram);
            var jsonString = JsonConvert.SerializeObject(fdm);
            byte[] fileCharStreams = jsonString.ToByteArray();
            // The entry name is the design name followed by the DesignDB extension constant.
            var fileName = String.Format(designDb.Name + PreHeader.CircuitDesignPackage.Document.DesignDB.SegDszExtensioName);
            zfile.AddEntry(fileName, fileCharStreams);
            return true;
        }
        void CheckCancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            // CheckCancel sets e.Cancel and then throws to end the work. No code after a
            // cancelled check runs, including Save.
            if (bw != null && bw.CancellationPending)
            {
                System.Threading.Thread.Sleep(100);
                e.Cancel = true;
                throw new OperationCanceledException();
            }
        }
    }
}
