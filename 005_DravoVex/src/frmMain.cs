/*
 * Runs an FTP-based patch updater on a BackgroundWorker that starts as soon as the form is built.
 * Init, on the worker thread, reads two INI files beside the executable, downloads a JSON manifest
 * and picks the patch archives numbered above the locally recorded patch number. It downloads each
 * archive into a per-user application-data folder, extracts it, and copies each extracted file
 * over its match under the startup folder or into a new path there. It then writes the new patch
 * number and version back to the version INI. Progress reaches the UI as a PatchStatus, and the
 * completion handler cleans up, closes the form and may launch the configured program.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using Lemonade;
using System.Net;
using DevExpress.XtraEditors;

namespace DravoVex
{
    public partial class frmMain : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Win32 window class style that disables the close command. It is ORed into ClassStyle in
        /// CreateParams, so the user cannot close the window mid-update, and only the completion
        /// handler closes the form.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x200;

        #region Private members
        /// <summary>
        /// Assigned by Init on the worker thread and read later on the UI thread by the completion
        /// handler's helpers. The worker has finished by then, so the two threads never touch these
        /// at the same time.
        /// </summary>
        SimpleLogger _logger;
        IniUtil _iniVersion;
        IniUtil _iniSetting;

        /// <summary>
        /// Connection defaults. Init replaces the address and port with the setting INI values when
        /// those are present and valid, while the user name and password always come from these
        /// fields.
        /// </summary>
        private string _address         = "203.0.113.10";
        private string _id              = "<FTP_USER>";
        private string _pw              = "<FTP_PASSWORD>";
        private int _port               = 50001;
        /// <summary>
        /// Server-side manifest name, also used as the local file name in the startup folder.
        /// GetJson runs before Init reads PatchFileManagerFile, so the manifest is fetched under
        /// this default.
        /// </summary>
        private string _patchFileName   = "torroro_patch.json";

        private BackgroundWorker _bgw;
        #endregion

        #region Json attribute
        /// <summary>
        /// Manifest keys: the top-level keys hold the latest patch number and the patch list, and
        /// the last two are read from each list entry.
        /// </summary>
        private string _jLastPatchNameKey   = "last_patch_file_name";
        private string _jLastPatchNumKey    = "last_patch_num";
        private string _jPatchFilesKey      = "patch_files";
        private string _jPatchFileNameKey   = "name";
        private string _jPatchFileNumKey    = "number";
        #endregion

        public frmMain()
        {
            // The designer controls must exist before the worker starts, because its first
            // progress report writes to them.
            InitializeComponent();
            _logger = new SimpleLogger(false);
            _bgw = new BackgroundWorker();
            _bgw.DoWork += _bgw_DoWork;
            _bgw.ProgressChanged += _bgw_ProgressChanged;
            _bgw.RunWorkerCompleted += _bgw_RunWorkerCompleted;
            // Must be true before any ReportProgress call, or BackgroundWorker throws
            // InvalidOperationException. All flags and handlers are set before RunWorkerAsync
            // below.
            _bgw.WorkerReportsProgress = true;
            _bgw.WorkerSupportsCancellation = true;
            _bgw.RunWorkerAsync();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;
                // Adds the no-close bit on top of the base styles rather than replacing them.
                param.ClassStyle = param.ClassStyle | CP_NOCLOSE_BUTTON;
                return param;
            }
        }

        #region Background Methods
        /// <summary>
        /// Runs on a thread-pool thread. Any exception escaping Init is caught by BackgroundWorker
        /// and shows up as e.Error in the completion handler.
        /// </summary>
        private void _bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Raised on the UI thread because the worker was created there, so the controls can be
        /// updated directly. Reports without a PatchStatus are ignored.
        /// </summary>
        private void _bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            PatchStatus ps = e.UserState as PatchStatus;

            if( ps == null ) return;

            // Category 1 drives the download row. Any other value drives the patching row, which
            // Init reports with category 2.
            if( ps.UpdateCategory == 1 )
            {
                lblPatchFileDownload.Text                   = ps.Label;
                // EditValue takes the 0 to 100 percentage computed by the caller. The label shows
                // completed count over total, for example "(2/3)".
                this.pgbPatchFileDownLoad.EditValue         = e.ProgressPercentage;
                this.lblPatchFileDownloadProgress.Text      = "(" + ps.CurrentUpdate + "/" + ps.TotalUpdates + ")";
            }
            else
            {
                this.lblPatching.Text                       = ps.Label;
                this.pgbPatching.EditValue                  = e.ProgressPercentage;
                this.lblPatchingProgress.Text               = "(" + ps.CurrentUpdate + "/" + ps.TotalUpdates + ")";
            }
        }

        /// <summary>
        /// Init returns normally from its own failure paths, such as a network error or a running
        /// app, after showing its message, so those cases also reach the final else branch.
        /// </summary>
        private void _bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Task cancelled...");
            }
            else if (e.Error != null)
            {
                _logger.Error("Error in worker thread:" + e.Error.Message);
                DevExpress.XtraEditors.XtraMessageBox.Show("Error while performing background operation!");
            }
            else
            {
                // 파일 압축 해제후 폴더 삭제
                this.DeleteFoldersAfterExecution();

                // 바탕 화면에 배치된 링크 파일 삭제
                this.DeleteDesktopLinksAfterExecution();

                // Only this branch changes the caption. The cleanup, close, file deletion and
                // optional launch below run for every outcome, including errors.
                this.Text = "Update completely.";
            }
            // Blocks the UI thread for about 1.1 s so the final state stays visible before the
            // form closes. Close does not end this method, so the three calls after it still run.
            Thread.Sleep(1110);
            this.Close();
            this.DeleteFilesIntentionally();
            this.StartApp();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Runs every update step in order: INIs, server settings, manifest, running-app check,
        /// patch selection, then per-archive download, extract and copy, and finally INI write-back
        /// and temp cleanup. Each early return skips the INI write-back, so the next run retries
        /// from the old patch number.
        /// </summary>
        private void Init()
        {
            _iniVersion     = GetVersionIni();
            _iniSetting     = GetSettingIni();

            if (_iniVersion == null || _iniSetting == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Update fail : No exist setting file!");
                return;
            }

            // An empty or missing INI value keeps the default address.
            string address  = _iniSetting.GetIniValue("Address", "ServerIP");
            if (!string.IsNullOrEmpty(address)) _address = address;

            string port     = _iniSetting.GetIniValue("Address", "Port");
            // A non-numeric value leaves porti at 0, and zero or negative ports keep the default.
            int porti       = 0;
            int.TryParse(port, out porti);
            if (porti > 0) _port = porti;

            _logger.Info("Download IP:" + address);
            _logger.Info("Download Port:" + port);

            // Returns null when the FTP fetch fails or the file is empty. A malformed manifest
            // makes JObject.Parse throw, which surfaces as e.Error.
            JObject json    = GetJson();
            if (json == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Update fail : Network error!");
                return;
            }

            // Checked after the manifest download but before any archive is fetched or copied, so
            // nothing in the startup folder changes while a listed process runs.
            if (!CheckApps())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Update fail : TorroRo is running! Please terminate it.");
                return;
            }

            string patchName = _iniVersion.GetIniValue("Patch", "PatchFileManagerFile");
            if (!string.IsNullOrEmpty(patchName)) _patchFileName = patchName;
            
            // Null or empty means the local patch number is already current or the manifest has no
            // list. Init then returns quietly and leaves the INI untouched.
            Dictionary<int, string> serverPatchEntries = GetServerPatchFileEntries(json, _iniVersion);
            if (serverPatchEntries == null || serverPatchEntries.Count == 0) return;

            // Sorted ascending so archives apply oldest first, and a file changed by several
            // patches ends with its newest copy. The last element is the highest number, used for
            // the INI write-back.
            List<int> patchIndicies =  serverPatchEntries.Keys.ToList<int>();
            patchIndicies.Sort();

            int cnt = 0;
            // One status object is shared by all downloads. CurrentUpdate counts finished archives
            // out of the number of selected patches.
            PatchStatus ps = new PatchStatus(1, cnt, patchIndicies.Count);
            List<string> toDeletes = new List<string>();
            List<string> toDeleteZips = new List<string>();

            foreach( int num in patchIndicies)
            {
                string downLoadFileNames    = serverPatchEntries[num];
                string aDrive               = AppDataPath();
                if (!Directory.Exists(aDrive)) Directory.CreateDirectory(aDrive);

                // The archive name comes from the server, so the archive path and its extraction
                // folder, which GetLocalPatchFileEntries derives by dropping the extension, must
                // both resolve inside the app-data folder. A name like "..\x.zip" resolves to the
                // parent and stops the whole run, while files copied for earlier archives in this
                // run stay in place.
                string unZipPath            = aDrive + "\\" + downLoadFileNames;
                if (!IsPathUnder(aDrive, unZipPath) ||
                    !IsPathUnder(aDrive, aDrive + "\\" + Path.GetFileNameWithoutExtension(unZipPath)))
                {
                    _logger.Error("Invalid patch file name:" + downLoadFileNames);
                    DevExpress.XtraEditors.XtraMessageBox.Show("Update fail : invalid patch file name!");
                    return;
                }
                // Recorded for DeleteTemp, which removes the downloaded archives after the INI
                // write-back.
                toDeleteZips.Add(unZipPath);

                _logger.Info("Download:" + downLoadFileNames + ", Unzip path:" + unZipPath + ",Patch num:" + num);

                // Download returns false only when the FTP request or size query fails. Exceptions
                // during the transfer itself propagate to e.Error.
                if (!Download(downLoadFileNames, unZipPath, ps))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Update fail : file download error!");
                    return;
                }

                _logger.Info("Download complete...");
                cnt++;
                ps.CurrentUpdate    = cnt;
                ps.Label            = "download complete!";
                // Reports exactly 100 so the download bar ends full, whatever the last chunk's
                // percentage was.
                _bgw.ReportProgress(100, ps);

                string reUnZipDir = "";
                // Extracts the archive and returns a map from each extracted file to its
                // destination path under the startup folder. reUnZipDir is the extraction folder,
                // kept for deletion by DeleteTemp.
                Dictionary<string, string> patchDics = this.GetLocalPatchFileEntries(unZipPath, out reUnZipDir);
                toDeletes.Add(reUnZipDir);

                int totalCnt    = patchDics.Count;
                PatchStatus ps2 = new PatchStatus(2, 0, totalCnt);
                int cnt2        = 0;

                // Cycled per copied file to animate the label. The index wraps from 4 back to 0,
                // so six files show one to five dots, then one dot again.
                List<string> labels = new List<string>();
                labels.Add("Patching.");
                labels.Add("Patching..");
                labels.Add("Patching...");
                labels.Add("Patching....");
                labels.Add("Patching.....");
                List<string> infos  = labels;
                int infoTotal       = infos.Count;
                int infoCnt         = 0;

                foreach (KeyValuePair<string, string> patch in patchDics)
                {
                    // Creation and copy failures are only logged. The loop goes on with the next
                    // file, and the patch number is still advanced at the end.
                    string dstFolderName = Path.GetDirectoryName(patch.Value);
                    if (!Directory.Exists(dstFolderName))
                    {
                        try
                        {
                            Directory.CreateDirectory(dstFolderName);
                        }
                        catch (Exception ex)
                        {
                            _logger.Info("Create directory name:" + dstFolderName);
                            _logger.Error(ex.Message);
                        }
                    }

                    try
                    {
                        // The true argument overwrites an existing destination, which is how files
                        // already in the startup folder get replaced.
                        File.Copy(patch.Key, patch.Value, true);
                    }
                    catch (Exception ex)
                    {
                        _logger.Info("Copy DST:" + patch.Value);
                        _logger.Error(ex.Message);
                    }

                    cnt2++;
                    ps2.CurrentUpdate = cnt2;
                    ps2.Label = infos[infoCnt];
                    // Example: the third of eight files reports (3/8)*100 = 37.5, truncated to 37.
                    // An empty archive never enters the loop, so there is no division by zero.
                    _bgw.ReportProgress((int)(((double)cnt2 / (double)totalCnt) * 100), ps2);

                    infoCnt++;
                    
                    if (infoCnt >= infoTotal) infoCnt = 0;
                }

                // Forces the patching row to full even when the loop did not run.
                ps2.CurrentUpdate   = totalCnt;
                ps2.Label           = "patching complete!";
                _bgw.ReportProgress(100, ps2);
            }
                        
            // The highest selected number becomes the recorded patch number. With patches 4 and 5
            // applied, 5 is written, and the next run compares the manifest's latest number
            // against 5.
            int realPatchAccNum         = patchIndicies[patchIndicies.Count - 1];
            string realPatchAccName     = serverPatchEntries[realPatchAccNum];

            _iniVersion.SetIniValue("Patch", "PatchNumber", realPatchAccNum.ToString());
            _iniVersion.SetIniValue("Patch", "Name", realPatchAccName);

            // GetVersion reads the version from the same manifest. A missing version key makes its
            // int cast throw after the files have already been copied.
            VersionInfo vInfo = GetVersion(json);
            _iniVersion.SetIniValue("Info", "Major", vInfo.Major.ToString());
            _iniVersion.SetIniValue("Info", "Minor", vInfo.Minor.ToString());
            _iniVersion.SetIniValue("Info", "Small", vInfo.Small.ToString());
            _iniVersion.SetIniValue("Info", "Optional", vInfo.Optional);

            // Runs last, after the INI has been updated.
            DeleteTemp(toDeletes, toDeleteZips);
        }

        /// <summary>
        /// Deletes the archives first, then the extraction folders recursively. Each failure is
        /// logged and skipped, so one locked file does not stop the rest.
        /// </summary>
        private void DeleteTemp(List<string> unZipFolders, List<string> unZipPaths)
        {
            foreach( string unZipPath in unZipPaths )
            {
                try
                {
                    File.Delete(unZipPath);
                }
                catch (Exception ex)
                {
                    _logger.Info("Delete zip file:" + unZipPath);
                    _logger.Error(ex.Message);
                }
            }

            foreach( string folder in unZipFolders )
            {
                try
                {
                    Directory.Delete(folder, true /* recursive */);
                }
                catch (Exception ex)
                {
                    _logger.Info("Delete directory name:" + folder);
                    _logger.Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns false as soon as any process named in the comma-separated CheckAppNames list is
        /// running. GetProcessesByName expects names without ".exe", which is why the extension is
        /// stripped. Empty entries, as from "a.exe,,b.exe", are skipped.
        /// </summary>
        private bool CheckApps()
        {
            string appNames = _iniSetting.GetIniValue("Exe", "CheckAppNames");
            string[] apps   = appNames.Trim().Split(',');

            int total = apps.Length;

            for (int n = 0; n < total; n++)
            {
                string appName = Path.GetFileNameWithoutExtension(apps[n]);
                if (string.IsNullOrEmpty(appName)) continue;

                Process[] runns = Process.GetProcessesByName(appName);
                if (runns.Length > 0) return false;
            }

            return true;
         }

        /// <summary>
        /// Launches only when AutoStart parses to a positive number. The program path is relative
        /// to the startup folder, and a missing file is silently skipped.
        /// </summary>
        private void StartApp()
        {
            int autoStart = 0;
            string rss  = _iniSetting.GetIniValue("Exe", "AutoStart");
            int.TryParse(rss, out autoStart);

            if (autoStart > 0)
            {
                string exeFileName  = _iniSetting.GetIniValue("Exe", "StartAppName");
                string path         = Application.StartupPath + "\\" + exeFileName;

                if (File.Exists(path) ) Process.Start(path);
            }
        }

        /// <summary>
        /// Removes one fixed file from the "ko" subfolder of the startup folder. It runs after
        /// Close, on every completion outcome.
        /// </summary>
        private void DeleteFilesIntentionally()
        {
            string file = Application.StartupPath + "\\ko\\CircuitDesignMain.resources.dll";

            if( File.Exists(file) )
            {
                _logger.Info("Intention Delete file:" + file);
                this.DeleteFile(file);
            }
        }

        /// <summary>
        /// Example: local PatchNumber 3, manifest latest 5, and list entries numbered 2, 4 and 5
        /// give {4, 5}. A local number of 5 or more returns null before the list is read. Two
        /// entries with the same number above the local one make Add throw ArgumentException.
        /// </summary>
        private Dictionary<int, string> GetServerPatchFileEntries(JObject json, IniUtil ini)
        {
            string _lastPatchFileName   = (string)json[_jLastPatchNameKey];
            // The cast throws when the key is absent, and the exception ends the worker with
            // e.Error.
            int _lastPatchNum           = (int)json[_jLastPatchNumKey];

            string pc           = ini.GetIniValue("Patch", "PatchNumber");
            int localPatchNum   = 0;
            // A missing or non-numeric PatchNumber counts as 0, so every listed patch numbered
            // above 0 is selected.
            int.TryParse(pc, out localPatchNum);
            if (localPatchNum >= _lastPatchNum) return null;

            JToken patches = json[_jPatchFilesKey];
            if (patches == null) return null;

            Dictionary<int, string> entries = new Dictionary<int, string>();

            foreach (JToken j in patches)
            {
                string fileName = (string)j[_jPatchFileNameKey];
                int patchNum    = (int)j[_jPatchFileNumKey];

                if (patchNum > localPatchNum)
                {
                    entries.Add(patchNum, fileName);
                }
            }

            return entries;
        }

        /// <summary>
        /// Example: for C:\D\p5.zip the archive is extracted to C:\D\p5, and an extracted file
        /// C:\D\p5\bin\a.dll gets the key "bin\a.dll". If the startup folder already holds
        /// bin\a.dll, that existing full path becomes the destination. Otherwise the destination is
        /// the startup path plus "\bin\a.dll".
        /// </summary>
        private Dictionary<string, string> GetLocalPatchFileEntries(string unZipPath, out string reUnZipDir)
        {
            string parentDir        = Path.GetDirectoryName(unZipPath);
            string fileNameNoExt    = Path.GetFileNameWithoutExtension(unZipPath);

            string unzipDir         = parentDir + "\\" + fileNameNoExt;
            string unzipDir2        = unzipDir + "\\";
            reUnZipDir              = unzipDir;

            // 압축을 푼 폴더 제거
            if (Directory.Exists(unzipDir)) Directory.Delete(unzipDir, true);
            // The folder is recreated empty after the delete above, so leftovers from an earlier
            // run are never copied as part of this patch.
            Directory.CreateDirectory(unzipDir);
            Util.ExtractZip(unZipPath, "", unzipDir);

            // 압축 풀린 폴더내의 패치 대상 파일 리스팅
            List<string> unZipDirFileNames = new List<string>();
            Util.ProcessDirectory(unzipDir, unZipDirFileNames);

            Dictionary<string, string> unzipdirEntries = new Dictionary<string, string>();

            foreach (string unzipDirFileName in unZipDirFileNames)
            {
                // Turns each extracted full path into a path relative to the extraction folder by
                // removing the folder prefix plus its separator.
                unzipdirEntries.Add(unzipDirFileName.Replace(unzipDir2, ""), unzipDirFileName);
            }

            // 실제 배포 리스팅
            string startupPath          = Application.StartupPath;
            string startupPath2         = startupPath + "\\";
            List<string> startFileNames = new List<string>();

            // Lists the whole installed tree recursively, so relative paths in subfolders can
            // match too.
            Util.ProcessDirectory(startupPath, startFileNames);

            Dictionary<string, string> startupEntries = new Dictionary<string, string>();
            foreach (string startFileName in startFileNames)
            {
                startupEntries.Add(startFileName.Replace(startupPath2, ""), startFileName);
            }

            // 추가 되는 파일의 경우, 실제 배포 폴더에 없으므로 패치 파일의 경로를 설정해주고
            // 반면, 기존 파일의 경우, 현재 배포된 폴더의 패치 파일을 덮어 씌워주도록 설정한다.
            Dictionary<string, string> results = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> entry in unzipdirEntries)
            {
                string value = entry.Key;

                // The default Dictionary comparer is case-sensitive. A relative path that differs
                // only in case takes the new-file branch, and its destination names the same file
                // on a case-insensitive file system.
                if (startupEntries.ContainsKey(value))
                {
                    results.Add(entry.Value, startupEntries[value]);//overwrite pattern
                }
                else
                {
                    string newPath = startupPath + "\\" + value;
                    results.Add(entry.Value, newPath);//new file pattern
                }
            }

            return results;
        }

        /// <summary>
        /// Reads the last_major_ver, last_minor_ver, last_small_ver and last_opt_ver keys from the
        /// manifest. The three int casts throw when a key is missing.
        /// </summary>
        private VersionInfo GetVersion(JObject json)
        {
            int     major   = (int)json["last_major_ver"];
            int     minor   = (int)json["last_minor_ver"];
            int     small   = (int)json["last_small_ver"];
            string  opt     = (string)json["last_opt_ver"];

            VersionInfo vInfo   = new VersionInfo();
            vInfo.Major         = major;
            vInfo.Minor         = minor;
            vInfo.Small         = small;
            vInfo.Optional      = opt;

            return vInfo;
        }

        private IniUtil GetVersionIni()
        {
            string file     = Application.StartupPath;
            file            += @"\Version.ini" ;
            // The file's existence is not checked here. The IniUtil is built from the path alone
            // and returned.
            IniUtil iu      = new IniUtil(file);

            _logger.Info("Version ini path:" + file);

            return iu;
        }

        private IniUtil GetSettingIni()
        {
            string file     = Application.StartupPath;
            file            += @"\AutoUpdateSetting.ini";
            IniUtil iu      = new IniUtil(file);

            _logger.Info("Setting ini path:" + file);

            return iu;
        }

        private JObject GetJson()
        {
            string downDir  = Application.StartupPath;

            // Downloads the manifest into the startup folder and returns null if the download
            // fails. The local copy is not removed afterwards.
            if (!Util.FtpDownloadUsingWebClient(_address, _port, _id, _pw, _patchFileName, downDir))
                return null;

            downDir         = downDir + "\\" + _patchFileName;
            string json     = File.ReadAllText(downDir);

            if (string.IsNullOrEmpty(json)) return null;

            JObject jobj    = JObject.Parse(json);

            return jobj;
        }

        /// <summary>
        /// Resolves both paths and checks the prefix with a trailing separator. Base C:\A becomes
        /// "C:\A\", so C:\AB\x is rejected, and C:\A\..\B.zip resolves to C:\B.zip, which is also
        /// rejected. Paths that GetFullPath cannot resolve count as outside.
        /// </summary>
        private static bool IsPathUnder(string baseDir, string path)
        {
            try
            {
                string fullBase = Path.GetFullPath(baseDir).TrimEnd('\\') + "\\";
                string fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The per-user roaming application-data folder plus a fixed subfolder, where the archives
        /// are downloaded and extracted.
        /// </summary>
        private static string AppDataPath()
        {
            string appDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string path = appDir + "\\TorroRo";
            
            return path;
        }

        /// <summary>
        /// Makes two FTP requests for the same URL. The first only asks for the file size, used as
        /// the percentage denominator. The second streams the file to localDownloadPath, replacing
        /// any existing file. Only creating the first request or reading the size returns false;
        /// errors during the transfer throw to the caller.
        /// </summary>
        private bool Download(string fileName, string localDownloadPath, PatchStatus ps)
        {
            List<string> infos = new List<string>();
            infos.Add("Patch file down load.");
            infos.Add("Patch file down load..");
            infos.Add("Patch file down load...");
            infos.Add("Patch file down load....");
            infos.Add("Patch file down load.....");
            List<string> infos2 = infos;
            int total           = infos2.Count;

            string reqUrl   = Util.GetFtpAddress(_address, _port, fileName);
            FtpWebRequest request = null;

            _logger.Info("Begin Ftp request...");
            try
            {
                request     = (FtpWebRequest)FtpWebRequest.Create(reqUrl);
            }
            catch( Exception ex )
            {
                _logger.Error(ex.Message);
                return false;
            }
            _logger.Info("End...");

            request.Credentials         = new NetworkCredential(_id, _pw);
            request.Method              = WebRequestMethods.Ftp.GetFileSize;
            request.Proxy               = null;

            _logger.Info("Begin Ftp response...");

            FtpWebResponse response = null;
            try
            {
                response                = (FtpWebResponse)request.GetResponse();
            }
            catch (Exception ex)
            {
                _logger.Error("FTP download:" + ex.Message);
	            return false;
            }
            _logger.Info("End...");

            long fileSize           = response.ContentLength;
            _logger.Info("File size:" + fileSize);

            _logger.Info("Begin Ftp request for file download...");
            try
            {
                request             = (FtpWebRequest)FtpWebRequest.Create(reqUrl);
            }
            catch (Exception ex)
            {
                _logger.Error("FTP download:" + ex.Message);
            }
            _logger.Info("End...");

            request.Credentials     = new NetworkCredential(_id, _pw);
            request.Method          = WebRequestMethods.Ftp.DownloadFile;

            using (FtpWebResponse ftpResponse = (FtpWebResponse)request.GetResponse())
            using (Stream resStream = ftpResponse.GetResponseStream())
            using (FileStream fs = new FileStream(localDownloadPath, FileMode.Create))
            {
                _logger.Info("Begin download...");

                // Read may return fewer bytes than the buffer holds, so each write uses bytesRead
                // rather than the buffer length.
                int bufferSize      = 1024 * 1024; // 1048576
                byte[] fsBuffer     = new byte[bufferSize];
                int bytesRead       = resStream.Read(fsBuffer, 0, bufferSize);
                long total1         = 0;
                int infoCnt         = 0;

                _logger.Info("Byte read:" + bytesRead);

                while (bytesRead > 0)
                {
                    total1          = total1 + (long)bytesRead;
                    fs.Write(fsBuffer, 0, bytesRead);

                    _logger.Info("Total byte read:" + total1);

                    bytesRead       = resStream.Read(fsBuffer, 0, bufferSize);

                    _logger.Info("Next byte read:" + bytesRead);

                    // Short pause per chunk, which also paces how often progress reports reach the
                    // UI.
                    Thread.Sleep(15);

                    ps.Label        = infos2[infoCnt];

                    int progres     = 0;
                    if (bytesRead == 0)
                    {
                        progres     = 100;
                    }
                    else
                    {
                        // Example: with a 3,145,728-byte file and full 1 MiB reads, the reports
                        // are 33 and 66, then 100 once the next read returns 0.
                        progres     = (int)(((double)total1 / (double)fileSize) * 100);
                    }

                    _bgw.ReportProgress(progres, ps);//report to Gui

                    infoCnt++;
                    if (infoCnt >= total) infoCnt = 0;
                }
            }

            _logger.Info("End file download...");
            
            return true;
        }

        /// <summary>
        /// Deletes each folder named in the comma-separated Del/Folders value, relative to the
        /// startup folder, recursively. Missing folders are skipped, and every exception is logged,
        /// so the cleanup never fails the update.
        /// </summary>
        private void DeleteFoldersAfterExecution()
        {
            // 폴더 리스팅
            string folders  = _iniSetting.GetIniValue("Del", "Folders");
            if (string.IsNullOrEmpty(folders)) return;

            string[] folds  = folders.Split(',');
            int foldlength  = folds.Length;
            if (foldlength < 1) return;

            foreach (string folder in folds)
            {
                string foldPath = Application.StartupPath + "\\" + folder;
                if (Directory.Exists(foldPath))
                {
                    _logger.Info("Delete un-necessiry folder: " + foldPath);
                    

                    try
                    {
                        Directory.Delete(foldPath, true);
                    }
                    catch (PathTooLongException ex)
                    {
                        _logger.Error(ex.Message);
                    }
                    catch (DirectoryNotFoundException ex)
                    {
                        _logger.Error(ex.Message);
                    }
                    catch (IOException ex)
                    {
                        _logger.Error(ex.Message);
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        _logger.Error(ex.Message);
                    }
                    catch (ArgumentNullException ex)
                    {
                        _logger.Error(ex.Message);
                    }
                    catch (ArgumentException ex)
                    {
                        _logger.Error(ex.Message);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// For each comma-separated name in Del/DesktopLinks, deletes that file from the desktop
        /// and from a Programs start-menu subfolder named after the startup folder's last segment.
        /// For example, a startup folder C:\Apps\Foo gives &lt;Programs&gt;\Foo.
        /// </summary>
        private void DeleteDesktopLinksAfterExecution()
        {
            string links = _iniSetting.GetIniValue("Del", "DesktopLinks");
            if (string.IsNullOrEmpty(links)) return;

            string[] files = links.Split(',');
            int filelength = files.Length;
            if (filelength < 1) return;

            string deskPath     = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
            string appNamePath  = Path.GetFileName(Application.StartupPath);
            string startMenuPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Programs) + "\\" + appNamePath;

            _logger.Info("Desktop path:" + deskPath);
            _logger.Info("StartMenu path:" + startMenuPath);

            foreach (string file in files)
            {
                string fileTarget   = Path.Combine(deskPath, file);
                _logger.Info("Desktop file path:" + fileTarget);

                if (File.Exists(fileTarget))
                {
                    _logger.Info("Delete un-necessiry desktop link...");
                    DeleteFile(fileTarget);
                }

                string fileTarget2 = Path.Combine(startMenuPath, file);
                _logger.Info("StartMenu file path:" + fileTarget2);
                if (File.Exists(fileTarget2))
                {
                    _logger.Info("Delete un-necessiry start menu link...");
                    DeleteFile(fileTarget2);
                }
            }
        }

        /// <summary>
        /// Wraps File.Delete and logs any exception instead of throwing, so the cleanup helpers can
        /// call it in a loop without guarding each call.
        /// </summary>
        private void DeleteFile(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch (PathTooLongException ex)
            {
                _logger.Error(ex.Message);
            }
            catch (DriveNotFoundException ex)
            {
                _logger.Error(ex.Message);
            }
            catch (FileNotFoundException ex)
            {
                _logger.Error(ex.Message);
            }
            catch (IOException ex)
            {
                _logger.Error(ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                _logger.Error(ex.Message);
            }
            catch (PlatformNotSupportedException ex)
            {
                _logger.Error(ex.Message);
            }
            catch (ArgumentNullException ex)
            {
                _logger.Error(ex.Message);
            }
            catch (ArgumentException ex)
            {
                _logger.Error(ex.Message);
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
            }
        }
        #endregion
    }
}
