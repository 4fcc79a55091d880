/*
 * Reads a zip archive and uploads its contents as a new project on a background worker. Work
 * treats the first entry as the project: it parses it, checks its type tag against the active
 * module, rewrites its ids and sends it to the server. Every later entry is parsed as a diagram,
 * rewritten with the id maps kept from the project step, and sent under the new project's id. Any
 * failure sets an error Status, sets e.Cancel and returns. AfterCompleteWork adds the recorded
 * project and designs to the project tree, so it needs Work to have run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CommPackage;
using DevExpress.XtraEditors;
using Ionic.Zip;
// using Lemonade.Utility; (no file declares this namespace)
using Localization;
using LocalizationPackage;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using AccessConfigService;

namespace ProjectSystem.IO
{
    public class CircuitProjectImporter : IDataIO
    {
        private readonly AboveApp _app;
        private readonly ProjectDB _inputPrj;
        private readonly string _fileName = "";
        /// <summary>
        /// These are the id maps returned by the project's ReplaceIds and applied to every diagram.
        /// They must be filled before the first diagram is handled.
        /// </summary>
        private Dictionary<string, string> _repGeneralIdMap, _repSharedIdMap;
        private int _workingDesignNumber = 0;
        private int _totalDesigns = 0;
        private ProjectDB _addProject = null;
        /// <summary>
        /// Filled during Work and read by AfterCompleteWork. A design is listed before its upload,
        /// so one whose upload failed still appears here.
        /// </summary>
        private List<DesignDB> _addDesigns;
        private IOStatus _status = IOStatus.Idle;
        private FileProjectMem _fpm;

        public CircuitProjectImporter(AboveApp app, ProjectDB inputPrj, string fileName)
        {
            _app = app;
            _inputPrj = inputPrj;
            _fileName = fileName;
            _addDesigns = new List<DesignDB>();
        }

        public void Work(object sender, DoWorkEventArgs e)
        {
            int p = 0;
            var bw = sender as BackgroundWorker;
            int deltaP = 0;
            var menuLocalizer = _app.Localizer;
            string caption = "";
            string title = "";

            using (var zfile = ZipFile.Read(this._fileName))
            {
                int i = 0;
                int total = zfile.Entries.Count;
                this._totalDesigns = total;
                // Every entry counts as one step, the project included. With 4 entries deltaP is
                // (int)25.0 = 25. With 3 entries it is (int)33.33 = 33, and the last diagram sets
                // p to 100 to cover the truncation.
                deltaP = (int) (1.0/total*100.0);
                foreach (ZipEntry en in zfile.Entries)
                {
                    i++;
                    using (var unzippedStream = new MemoryStream())
                    {
                        en.Extract(unzippedStream);

                        var xmlString = unzippedStream.ToArray();
                        // Only archive order decides the role: the first entry is read as the
                        // project whatever its name, and all others as diagrams.
                        if (i == 1)
                        {
                            #region Project detail
                            _status = IOStatus.WorkingProject;
                            // Cancel returns a flag instead of throwing. Each check therefore ends
                            // Work with a plain return after e.Cancel has been set.
                            if (Cancel(bw, e)) return;
                            System.Threading.Thread.Sleep(100);
                            if (bw != null) bw.ReportProgress(p);
                            caption = menuLocalizer.GetCaption(MenuStrings.Progress_Project);
                            title = menuLocalizer.GetCaption(MenuStrings.Label_Project);
                            _fpm =
                                IOHelper.DszJsonFromBytes<CircuitDesignPackage.Data.FileProjectMem>(_app, ref xmlString, caption);

                            if (null == _fpm)
                            {
                                XtraMessageBox.Show(caption, title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                this._status = IOStatus.Error_Data;
                                e.Cancel = true;
                                return;
                            }

                            // A project whose type tag does not match the active module is
                            // rejected before anything is uploaded.
                            bool match = MatchProjectType(_fpm.Tag);
                            if(!match)
                            {
                               
                                caption = menuLocalizer.GetCaption(MenuStrings.Msg_NoMatches);
                                XtraMessageBox.Show(caption, title, MessageBoxButtons.OK, MessageBoxIcon.Stop);

                                this._status = IOStatus.Error_NoMatches;
                                e.Cancel = true;
                                return;
                            }

                            if (!AddProject(_fpm))
                            {
                                caption = menuLocalizer.GetCaption(MenuStrings.Message_WriteDataFaile);
                                XtraMessageBox.Show(caption, title, MessageBoxButtons.OK, MessageBoxIcon.Stop);

                                this._status = IOStatus.Error_NetServerWrite;
                                e.Cancel = true;
                                return;
                            }
                            this._status = IOStatus.CompleteProject;
                            p += deltaP;
                            if (Cancel(bw, e)) return;
                            System.Threading.Thread.Sleep(100);
                            if (bw != null) bw.ReportProgress(p);

                            #endregion
                        }
                        else
                        {
                            // Counts diagrams only, so WorkingNumber stays one below the entry
                            // index i.
                            _workingDesignNumber++;

                            #region Diagrams
                            this._status = IOStatus.WorkingDiagram;
                            System.Threading.Thread.Sleep(100);
                            if (bw != null) bw.ReportProgress(p);
                            caption = menuLocalizer.GetCaption(MenuStrings.Progress_Diagram);
                            var fdm =
                                IOHelper.DszJsonFromBytes<CircuitDesignPackage.Data.FileDiagramMem>(_app, ref xmlString, caption);

                            // A diagram that cannot be read cancels the import with an error
                            // status. The project and any earlier diagrams stay uploaded.
                            if (null == fdm)
                            {
                                this._status = IOStatus.Error_Data;
                                e.Cancel = true;
                                return;
                            }

                            if (!AddDesign(fdm))
                            {
                                caption = menuLocalizer.GetCaption(MenuStrings.Message_WriteDataFaile);
                                XtraMessageBox.Show(caption, title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                this._status = IOStatus.Error_NetServerWrite;
                                e.Cancel = true;
                                return;
                            }

                            this._status = IOStatus.CompleteDiagram;
                            p += deltaP;
                            if (Cancel(bw, e)) return;
                            if (i == total) p = 100;
                            System.Threading.Thread.Sleep(100);
                            if (bw != null) bw.ReportProgress(p);
                            #endregion
                        }
                    }
                }
            }
        }

        public object RollbackFault { get { return null; } }

        public bool Rollback()
        {
            return true;
        }
        /// <summary>
        /// Appends whatever Work recorded. If the project step never completed, _addProject may
        /// still be null here.
        /// </summary>
        public void AfterCompleteWork()
        {
            this._app.ProjectTree.AppendNode(this._addProject, this._addDesigns);
        }

        public int Totals { get { return this._totalDesigns; } }

        public int WorkingNumber { get { return this._workingDesignNumber; } }

        public IOStatus Status { get { return this._status; } }


        /// <summary>
        /// An empty tag is accepted only when the active module is the Design app. Any other tag
        /// must equal the active module string exactly. For example, a tag of Design passes when
        /// ActiveModule is Design, while an empty tag fails under any other module.
        /// </summary>
        private bool MatchProjectType(string prjType)
        {
            var selectType = AccessConfiguration.ActiveModule;
            if (string.IsNullOrEmpty(prjType))
            {
                if (selectType.Equals(CommPackage.Apps.Design.ToString())) return true;
            }
            else
            {
                if (prjType.Equals(selectType)) return true;
            }
            return false;
        }

        bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            if (bw != null && bw.CancellationPending)
            {
                System.Threading.Thread.Sleep(100);
                e.Cancel = true;
                return true;
            }
            return false;

        }

        private bool AddProject(FileProjectMem fpm)
        {
            // Replacing the project's ids yields the two maps that AddDesign needs for every
            // diagram.
            var maps = fpm.ReplaceIds(false);
            _repGeneralIdMap = maps.FirstItem;
            _repSharedIdMap = maps.SecondItem;

            // Metadata is layered. The file name without extension becomes the name, and the input
            // project's name and revision become the description and revision. Each non-empty
            // input field then overrides. For a file Alpha.zip with an empty input name and
            // description Notes, the result is Name Alpha and Description Notes.
            var name = Path.GetFileNameWithoutExtension(_fileName);
            fpm.MetaData.Name = name;
            fpm.MetaData.Description = _inputPrj.Name;
            fpm.MetaData.Revision = _inputPrj.Revision;
            if (!string.IsNullOrEmpty(_inputPrj.Name)) fpm.MetaData.Name = _inputPrj.Name;
            if (!string.IsNullOrEmpty(_inputPrj.Description)) fpm.MetaData.Description = _inputPrj.Description;
            if (!string.IsNullOrEmpty(_inputPrj.Revision)) fpm.MetaData.Revision = _inputPrj.Revision;
            

            // The project is recorded before the upload, so AfterCompleteWork sees it even when
            // the send fails.
            _addProject = fpm.MetaData;

            var nmc = new NMCProjectImporter(fpm);
            bool ok = false;
            NetObjUtil.Send(nmc, true, out ok);
            if (ok)
            {
                // The setting and user customization take the project's id. The current user is
                // added as a participant with value 0 if missing, and then both are sent.
                if (null != fpm.Setting)
                    fpm.Setting.Id = fpm.MetaData.Id;
                var userCst = fpm.UserCst;
                if (null != userCst)
                {
                    userCst.Id = fpm.MetaData.Id;
                    var user = AccessConfigService.AccessConfiguration.User;
                    if (!userCst.ParticipantUsers.ContainsKey(user)) userCst.ParticipantUsers.Add(user, 0);
                }
                var b1 = true;
                var nmcSetting = new NMCSettingCreate(fpm.Setting, fpm.UserCst);
                // The result of the setting send is not checked, so the method's return value
                // reflects only the project upload.
                NetObjUtil.Send(nmcSetting, true, out b1);

            }

            return ok;
        }


        private bool AddDesign(FileDiagramMem fdm)
        {
            // The asserts require AddProject to have run first, since both maps come from it.
            System.Diagnostics.Debug.Assert(null != _repGeneralIdMap);
            System.Diagnostics.Debug.Assert(null != _repSharedIdMap);
            fdm.ReplaceIds(_repGeneralIdMap, _repSharedIdMap);

            _addDesigns.Add(fdm.MetaData);
            var logger = _app.Logger;
            logger.Info("Begin to write diagram:" + fdm.MetaData.Name);
            // The diagram is sent under the id of the project metadata recorded in AddProject.
            var nmc = new NMCDiagramImporter(fdm, this._addProject.Id);
            bool result = false;
            NetObjUtil.Send(nmc, true, out result);
            logger.Info("End to write diagram:" + result.ToString());
            return result;

        }

    }
}
