/*
 * Imports a project from a zip archive on a BackgroundWorker thread: the first entry is read as
 * the serialized project, and every later entry as one diagram. The project step replaces its ids
 * and keeps the resulting general and shared id maps in fields, which each diagram step then
 * reuses so diagram ids match the new project. Each step sends a network command and reports
 * progress; any failure sets Status, cancels the work and stops. Once Work has finished,
 * AfterCompleteWork adds the stored project and designs to the project tree, while Totals,
 * WorkingNumber and Status can be polled during the run.
 */
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using Ionic.Zip;
using Lemonade;
// using Lemonade.Mathmatics.Geometry; (no file declares this namespace)
using LocalizationPackage;
using NetDataPkg;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CommPackage;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Connectivity;
using PanelUI;

namespace ProjectSystem.IO
{
  public class CircuitProjectImporter : IDataIO
  {
    #region Member
    readonly AboveApp _app;
    readonly ProjectDB _inputPrj;
    /// <summary>
    /// Filled by AddProject from the project's id replacement and applied to every diagram; null
    /// until the first entry has been processed.
    /// </summary>
    Dictionary<string, string> _repGeneralIdMap = null;
    Dictionary<string, string> _repSharedIdMap = null;

    /// <summary>
    /// Project metadata after renaming and id replacement; AddDesign takes its Id as the owner of
    /// each diagram.
    /// </summary>
    ProjectDB _addProject = null;
    readonly List<DesignDB> _addDesigns;

    readonly string _fileName = "";
    IOStatus _status;
    int _workingDesignNumber = 0;
    int _totalDesigns = 0;
    FileProjectMem _fpm = null;
    #endregion

    #region Constructor
    public CircuitProjectImporter(AboveApp app, ProjectDB inputPrj, string fileName)
    {
      _app       = app;
      _inputPrj  = inputPrj;
      _fileName  = fileName;
      _addDesigns = new List<DesignDB>();
    }
    #endregion

    #region Method
    public void Work(object sender, DoWorkEventArgs e)
    {
      int i = 0;
      BackgroundWorker bw = sender as BackgroundWorker;
      int persent = 0;
      var menuLocalizer = _app.Localizer;
      var errMsgTitle = "";
      var caption     = "";

      using (ZipFile zip = ZipFile.Read(_fileName))
      {
        var j = 0;
        var totalFiles = zip.Entries.Count;
        // Counts the project entry as well as the diagrams, so Totals is one more than the number
        // of designs.
        _totalDesigns = totalFiles;

        // Progress step per entry, truncated to an int: with 3 entries it is 33, so the steps
        // reach only 99 and the last entry sets 100 explicitly.
        persent = (int)(1d / totalFiles * 100d);
        foreach (var entry in zip.Entries)
        {
          j++;
          using (MemoryStream versionMemory = new MemoryStream())
          {
            ZipEntry version = entry;
            version.Extract(versionMemory);
            byte[] versionBuffur = versionMemory.ToArray();

            // Entry order matters: only the first entry is parsed as the project, and it has to
            // be, because the diagrams rely on the id maps and project id it sets up.
            if (j == 1)
            {
              _status = IOStatus.NewProject;

              if (Cancel(bw, e)) return;
              Thread.Sleep(100);
              if (bw != null) bw.ReportProgress(i);

              errMsgTitle = menuLocalizer.GetCaption(MenuStrings.loadErrTitle);
              caption     = menuLocalizer.GetCaption(MenuStrings.circuitdesignSystemTitile);
              _fpm        = IOHelper.DszJsonFromBytes<FileProjectMem>(_app, ref versionBuffur, errMsgTitle);
              if (_fpm == null)
              {
                XtraMessageBox.Show(errMsgTitle, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _status = IOStatus.LoadProjectDiagramFailed;
                e.Cancel = true;
                return;
              }
              
              // Rejects an archive built for another module before anything is sent over the
              // network.
              var isSameModule = MatchProjectType(_fpm.Tag);
              if (!isSameModule)
              {
                errMsgTitle = menuLocalizer.GetCaption(MenuStrings.Message_MisMatchProjectType);
                XtraMessageBox.Show(errMsgTitle, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _status     = IOStatus.MisMatchProjectType;
                e.Cancel    = true;
                return;
              }

              // Must succeed before any diagram entry, since AddDesign needs the id maps and the
              // project filled in here.
              if (!AddProject(_fpm))
              {
                errMsgTitle = menuLocalizer.GetCaption(MenuStrings.loadErrMessages);
                XtraMessageBox.Show(errMsgTitle, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _status     = IOStatus.CreateImportedProjectFailed;
                e.Cancel    = true;
                return;
              }

              _status =IOStatus.LoadProjectSuccess;
              i += persent;
              if (Cancel(bw, e)) return;
              Thread.Sleep(100);
              if (bw != null) bw.ReportProgress(i);
            }
            else
            {
              // Counts diagrams only, so WorkingNumber runs from 1 up to Totals minus one.
              ++_workingDesignNumber;
              _status = IOStatus.StartingConverting;
              
              Thread.Sleep(100);
              if (bw != null) bw.ReportProgress(i);

              errMsgTitle = menuLocalizer.GetCaption(MenuStrings.loadErrWork);
              FileDiagramMem fdm = IOHelper.DszJsonFromBytes<FileDiagramMem>(_app, ref versionBuffur, errMsgTitle);
              // A diagram that fails to parse cancels the import with a failed status; the designs
              // already added stay in place.
              if (fdm == null)
              {
                _status = IOStatus.LoadProjectDiagramFailed;
                e.Cancel = true;
                return;
              }

              if (!AddDesign(fdm))
              {
                errMsgTitle = menuLocalizer.GetCaption(MenuStrings.loadErrMessages);
                XtraMessageBox.Show(errMsgTitle, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _status = IOStatus.CreateImportedProjectFailed;
                e.Cancel = true;
                return;
              }

              _status = IOStatus.AddNewDesignSuccess;
              i += persent;
              if (Cancel(bw, e)) return;
              // Covers the rounding loss of the truncated step so the final report is 100.
              if (j == totalFiles) i = 100;
              Thread.Sleep(100);
              if (bw != null) bw.ReportProgress(i);
            }
          }
        }
      }
    }

    public object RollbackFault { get { return null; } }

    public bool Rollback()
    {
      if (_addProject != null) { }
      return true;
    }

    public void AfterCompleteWork()
    {
      //Update project tree
      _app.ProjectTree.AppendNode(_addProject, _addDesigns);
    }

    public int Totals
    {
      get { return _totalDesigns; }
    }

    public int WorkingNumber
    {
      get { return _workingDesignNumber; }
    }

    public IOStatus Status
    {
      get { return _status; }
    }
    #endregion

    #region Private Method

    /// <summary>
    ///   匯入的專案類型及目前登入模組是否相同
    /// </summary>
    bool MatchProjectType(string prjType)
    {
      // An empty tag is accepted only when the active module is Cad; otherwise the tag must equal
      // the active module name exactly, compared case-sensitively.
      var curMpdule = AccessConfigService.AccessConfiguration.ActiveModule;
      if (String.IsNullOrEmpty(prjType))
      {
        if (curMpdule.Equals(Apps.Cad.ToString()))
          return true;
      }
      else
      {
        if (prjType.Equals(curMpdule)) return true;
      }
      return false;
    }

    /// <summary>
    /// Sets e.Cancel and returns true when the worker has a pending cancellation; with no worker it
    /// never cancels.
    /// </summary>
    bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
    {
      if (bw != null && bw.CancellationPending)
      {
        Thread.Sleep(100);
        e.Cancel = true;
        return true;
      }
      return false;
    }

    bool AddProject(FileProjectMem fpm)
    {
      // The first map holds general id replacements and the second shared ones; both are kept for
      // AddDesign to apply to every diagram.
      Lemonade.Pair<Dictionary<string, string>, Dictionary<string, string>> replaceIdMap = fpm.ReplaceIds(false);
      _repGeneralIdMap = replaceIdMap.FirstItem;
      _repSharedIdMap  = replaceIdMap.SecondItem;

      // Name defaults to the archive file name without extension and Description to the input
      // project's name, then each non-empty input field overrides; for Board.zip with an empty
      // input name, the project is named Board.
      var name = Path.GetFileNameWithoutExtension(_fileName);
      fpm.MetaData.Name        = name;
      fpm.MetaData.Description = _inputPrj.Name;
      fpm.MetaData.Revision    = _inputPrj.Revision;

      if (!string.IsNullOrEmpty(_inputPrj.Name)) fpm.MetaData.Name                    = _inputPrj.Name;
      if (!string.IsNullOrEmpty(_inputPrj.Description)) fpm.MetaData.Description      = _inputPrj.Description;
      if (!string.IsNullOrEmpty(_inputPrj.Revision)) fpm.MetaData.Revision            = _inputPrj.Revision;
      _addProject              = fpm.MetaData;

      var sender = new NMCProjectImporter(fpm);
      var status = false;
      // status comes back through the ref argument; settings are only created when the project
      // import succeeded, and the method's result reflects the project import alone.
      NetObjUtil.Send(sender, true, ref status);
      if (status)
      {
        if (fpm.Setting != null) fpm.Setting.Id = fpm.MetaData.Id;
        UserConstraint userCst = fpm.UserCst;
        if (userCst != null)
        {
          // The constraint and the setting take the project's id, and the current user is added as
          // a participant with value 0 when absent.
          userCst.Id = fpm.MetaData.Id;

          var curUser = AccessConfigService.AccessConfiguration.User;
          if (!userCst.ParticipantUsers.ContainsKey(curUser))
            userCst.ParticipantUsers.Add(curUser, 0);
        }

        var sender2 = new NMCSettingCreate(fpm.Setting, fpm.UserCst);
        var status2 = true;
        NetObjUtil.Send(sender2, true, ref status2);
      }

      return status;
    }

    bool AddDesign(FileDiagramMem fdm)
    {
      // AddProject must have run first to fill both id maps.
      Debug.Assert(_repGeneralIdMap != null);
      Debug.Assert(_repSharedIdMap != null);

      fdm.ReplaceIds(_repGeneralIdMap, _repSharedIdMap);
      _addDesigns.Add(fdm.MetaData);

      Logger logger = _app.Logger;
      logger.Info("Begin to write diagram:" + fdm.MetaData.Name);
      // Ties the diagram to the imported project through its replaced id.
      var sender   = new NMCDiagramImporter(fdm, _addProject.Id);
      var status   = false;
      NetObjUtil.Send(sender, true, ref status);

      logger.Info("End to write diagram:" + status.ToString());
      return status;
    }

    #endregion

  }
}
