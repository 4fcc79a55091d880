/*
 * Runs an updater window that, on a background worker started from the constructor, reads two INI
 * files from the install folder, downloads a JSON patch manifest, and picks every patch whose
 * number is above the installed PatchNumber. The picked zip archives are downloaded in ascending
 * number order into a folder under the roaming application-data directory. Each archive is then
 * extracted beside itself and its files are copied over the matching relative paths in the install
 * folder. Progress reaches the UI through ReportProgress with a shared PatchStatus object. The
 * shared _updateFailed flag decides what the completion handler does before it closes the window,
 * deletes temporary files and optionally starts the application.
 */
using System;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using Lemonade;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using DevExpress.UserSkins;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace DravoVex
{
    public partial class frmMain : XtraForm
    {
        #region
        /// <summary>
        /// Parsed manifest from GetJson. UpdateVersionSettingFile reads it again for the version
        /// fields, so it must stay set after Init.
        /// </summary>
        private JObject _json;
        /// <summary>
        /// Version INI beside the executable: its PatchNumber is compared with the manifest, and it
        /// is rewritten after a successful patch.
        /// </summary>
        private IniUtil _iniVersion;
        /// <summary>
        /// Setting INI that supplies the server address, port, process names to check, the
        /// auto-start program and the folders and shortcuts to delete.
        /// </summary>
        private IniUtil _iniSetting;
        /// <summary>
        /// Defaults used when the INI files leave a value empty. Init overrides the address, the
        /// port and the manifest name.
        /// </summary>
        private string _address = "203.0.113.10";
        /// <summary>
        /// The credentials and _port are used only on the FTP path.
        /// </summary>
        private string _id = "<ftp-user>";
        private string _pw = "<ftp-password>";
        private int _port = 50001;
        private string _patchFileName = "torroro_patch.json";

        /// <summary>
        /// Runs Init, the downloads and the patching off the UI thread, and reports progress back
        /// to the form.
        /// </summary>
        private BackgroundWorker _bgw;
        /// <summary>
        /// Maps a patch number to its archive file name, holding only patches newer than the
        /// installed one.
        /// </summary>
        private Dictionary<int, string> _updatePatchFiles = new Dictionary<int, string>();
        /// <summary>
        /// Sorted keys of _updatePatchFiles. Downloading and applying follow this order, and its
        /// last element becomes the new installed patch number.
        /// </summary>
        private List<int> _orders = new List<int>();
        /// <summary>
        /// Local paths of the downloaded archives in _orders order. UpdatePatchFiles extracts them
        /// in this order and DeleteTemp removes them.
        /// </summary>
        private List<string> _unZipPaths = new List<string>();
        /// <summary>
        /// One extraction folder per archive, collected so that DeleteTemp can remove them
        /// recursively.
        /// </summary>
        private List<string> _unZipFolders = new List<string>();
        /// <summary>
        /// Set by any failing step. While it is true, the version INI is not rewritten and the
        /// completion handler skips the folder and shortcut removal.
        /// </summary>
        private bool _updateFailed = false;

        /// <summary>
        /// Picks the transport for both the manifest and the archives: true uses HTTP, false uses
        /// FTP with _port, _id and _pw.
        /// </summary>
        private bool _http = true;  //(ftp보내는 방식에 대한 성능이 좋지 않질 않아with server directory quantity possibly(특히 cad100출력자료)) - http로 바꿈
        /// <summary>
        /// WriteFile takes one entry per chunk written, so during a download the label grows from
        /// zero to five dots and then wraps.
        /// </summary>
        private List<string> _downloadLabels = new List<string> { "Patch file down load", "Patch file down load.", "Patch file down load..", "Patch file down load...", "Patch file down load....", "Patch file down load....." };
        #endregion
        #region

        /// <summary>
        /// Manifest keys. The top-level last patch number decides whether anything is pending, and
        /// each element of the patch_files array gives a name and a number.
        /// </summary>
        private string _jLastPatchNameKey = "last_patch_file_name";
        private string _jLastPatchNumKey = "last_patch_num";
        private string _jPatchFilesKey = "patch_files";
        private string _jPatchFileNameKey = "name";
        private string _jPatchFileNumKey = "number";
        #endregion

        /// <summary>
        /// The handlers are attached before RunWorkerAsync so that no event is missed. The worker
        /// starts after InitializeComponent so the labels and bars exist when the first progress
        /// report arrives.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();

            //backgroud workder기본값은 아래대로
            this._bgw = new BackgroundWorker();
            this._bgw.DoWork += this._bgw_DoWork;
            this._bgw.ProgressChanged += this._bgw_ProgressChanged;
            this._bgw.RunWorkerCompleted += this._bgw_RunWorkerCompleted;
            this._bgw.WorkerReportsProgress = true;
            this._bgw.WorkerSupportsCancellation = true;
            this._bgw.RunWorkerAsync();
        }

        #region[프로그램 종료 버튼 삭제]
        /// <summary>
        /// Win32 CS_NOCLOSE class-style bit, which disables the window's close button and the close
        /// item of the system menu.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x200;
        /// <summary>
        /// WinForms reads this when it creates the window handle, so the bit is in place from the
        /// first frame.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams myCp = base.CreateParams;
                myCp.ClassStyle = myCp.ClassStyle | CP_NOCLOSE_BUTTON;
                return myCp;
            }
        }
        #endregion

        #region backgrondworker event handler
        /// <summary>
        /// Runs on a pool thread. StartDownloads runs only when Init left pending patches, so an
        /// Init failure and an up-to-date install both go straight to RunWorkerCompleted. An
        /// exception thrown here reaches that handler as e.Error.
        /// </summary>
        private void _bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Init();

            if (this._orders.Count > 0)
            {
                this.StartDownloads();
            }
        }

        /// <summary>
        /// Runs on the UI thread. The worker keeps mutating the same PatchStatus instance, so the
        /// values read here are the latest ones and not necessarily those at the moment of the
        /// report.
        /// </summary>
        private void _bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var ps = e.UserState as PatchStatus;
            if (ps == null)
                return;

            // Category 1 drives the download row; any other value drives the patching row.
            if (ps.UpdateCategory == 1)
            {
                this.lblPatchFileDownload.Text = ps.Label;
                this.pgbPatchFileDownLoad.EditValue = e.ProgressPercentage;
                // For example, after the second of three archives this shows (2/3).
                this.lblPatchFileDownloadProgress.Text = "(" + ps.CurrentUpdate + "/" + ps.TotalUpdates + ")";
            }
            else
            {
                this.lblPatching.Text = ps.Label;
                this.pgbPatching.EditValue = e.ProgressPercentage;
                this.lblPatchingProgress.Text = "(" + ps.CurrentUpdate + "/" + ps.TotalUpdates + ")";
            }
        }

        /// <summary>
        /// Temporary archives and extraction folders are deleted in every outcome, before any
        /// message box appears.
        /// </summary>
        private void _bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.DeleteTemp();
            if (e.Cancelled)
            {
                XtraMessageBox.Show("Task cancelled...");
            }
            else if ((e.Error != null))
            {
                XtraMessageBox.Show("Error while performing background operation!");
            }
            else if (!this._updateFailed)
            {
                //작업완료
                this.DeleteFoldersAfterExecution();
                // Reached when nothing failed, which includes a run that found no newer patch,
                // because _updateFailed stays false then as well.
                this.DeleteDesktopLinksAfterExecution();
                this.Text = "Update completely.";
            }
            // Pauses the UI thread for about 1.1 seconds so the final state stays visible before
            // the window closes.
            System.Threading.Thread.Sleep(1110);
            // Close does not end this handler; the two calls below still run afterwards.
            this.Close();

            // The fixed resource file is removed before StartApp launches the application, whether
            // or not the update succeeded.
            this.DeleteFilesIntentionally();
            this.StartApp();
        }
        #endregion

        #region funcs
        /// <summary>
        /// Each failure sets _updateFailed, shows a message and returns with _orders still empty,
        /// so DoWork skips the downloads. The setting and version INI files are read before GetJson
        /// so that a configured server and manifest name are already in place.
        /// </summary>
        private void Init()
        {
            this._iniVersion = this.GetVersionIni();
            this._iniSetting = this.GetSettingIni();

            if (this._iniVersion == null || this._iniSetting == null)
            {
                this._updateFailed = true;
                XtraMessageBox.Show("Update fail : No exist setting file!");
                return;
            }

            // An empty or missing ServerIP keeps the current address.
            var address = this._iniSetting.GetIniValue("Address", "ServerIP");
            if (!string.IsNullOrEmpty(address))
                this._address = address;

            // The port changes only when the value parses to a positive number: "0", "abc" or a
            // missing value keep 50001.
            var port = this._iniSetting.GetIniValue("Address", "Port");
            var n = 0;
            int.TryParse(port, out n);
            if (n > 0)
                this._port = n;

            // The manifest file name comes from the version INI, not the setting INI.
            var patchFile = this._iniVersion.GetIniValue("Patch", "PatchFileManagerFile");
            if (!string.IsNullOrEmpty(patchFile))
                this._patchFileName = patchFile;

            this._json = this.GetJson();
            if (this._json == null)
            {
                this._updateFailed = true;
                XtraMessageBox.Show("Update fail : Network error!");
                return;
            }

            // Runs after the manifest is fetched. A listed process that is still running aborts
            // the update before any file is touched.
            if (!CheckApps())
            {
                this._updateFailed = true;
                XtraMessageBox.Show("Update fail : TorroRo is running! Please terminate it.");
                return;
            }

            // Null means the installed number is already at or above the manifest's last number,
            // or the manifest has no patch list. Either case returns without orders and does not
            // count as a failure.
            this._updatePatchFiles = this.GetServerPatchFileEntries(this._json, this._iniVersion);
            if (this._updatePatchFiles == null || (this._updatePatchFiles.Count == 0))
                return;

            // Dictionary key order is not guaranteed, so sorting turns keys 7, 5, 6 into 5, 6, 7.
            // Patches are then applied oldest first, and later archives overwrite files from
            // earlier ones.
            this._orders = this._updatePatchFiles.Keys.ToList();
            this._orders.Sort();
        }

        /// <summary>
        /// Every archive is downloaded before any is applied, so a download failure leaves the
        /// install folder untouched.
        /// </summary>
        private void StartDownloads()
        {
            bool result = this.DownloadPatchCompressionFiles();
            if (result == true)
            {
                // The version INI is written only when every copy succeeded. After a failed copy,
                // the next run starts again from the old PatchNumber.
                this.UpdatePatchFiles();
                if (!this._updateFailed)
                    this.UpdateVersionSettingFile();
            }
            else
            {
                this._updateFailed = true;
                XtraMessageBox.Show("Update fail : Fail to downloads!");
            }
        }

        /// <summary>
        /// Downloads each pending archive in _orders order. One PatchStatus (category 1, total
        /// equal to the archive count) is shared by this loop and by WriteFile. The method returns
        /// false at the first archive whose download reports failure, and later archives are not
        /// fetched.
        /// </summary>
        private bool DownloadPatchCompressionFiles()
        {
            var count = 0;
            var ps = new PatchStatus(1, count, this._orders.Count);
            foreach (var order in this._orders)
            {
                var fileName = this._updatePatchFiles[order];
                // The download folder is created on demand so that a first run works.
                var baseDownloadPath = AppDataPath();
                if (!Directory.Exists(baseDownloadPath))
                    Directory.CreateDirectory(baseDownloadPath);

                // The archive keeps its manifest name inside the download folder.
                var downloadPath = baseDownloadPath + Path.DirectorySeparatorChar + fileName;
                // The path is recorded before downloading, so DeleteTemp also removes a file left
                // behind by a failed download.
                this._unZipPaths.Add(downloadPath);

                bool result = true;
                if (this._http)
                {
                    // The URL is built from the server address and the archive name.
                    string url = Util.GetHttpDownloadUrl(this._address, fileName);
                    result = this.HttpDownload(url, downloadPath, ps);
                }
                else
                {
                    result = this.FtpDownload(fileName, downloadPath, ps);
                }

                // Only a false return is handled here. An exception from a download goes up to
                // DoWork and ends the worker with an error.
                if (!result)
                {
                    XtraMessageBox.Show("Update fail : file download error!");
                    return false;
                }

                // After each archive the counter moves on, for example to (1/3). The bar is set to
                // 100 before WriteFile restarts it near zero for the next file.
                count++;
                ps.CurrentUpdate = count;
                ps.Label = "Download complete!";
                this._bgw.ReportProgress(100, ps);
            }

            return true;
        }

        /// <summary>
        /// For each archive in download order, extracts it and copies every extracted file onto its
        /// target in the install folder, overwriting existing files. A failed copy sets
        /// _updateFailed, but the loop still goes on with the remaining files and archives.
        /// </summary>
        private void UpdatePatchFiles()
        {
            foreach (var filePath in this._unZipPaths)
            {
                string reUnZipDir;
                var local = this.GetLocalPatchFileEntries(filePath, out reUnZipDir);
                // The extraction folder is registered so that DeleteTemp removes it later.
                this._unZipFolders.Add(reUnZipDir);

                var totalCount = local.Count;
                // A new status object is created per archive (category 2), so the counter restarts
                // at 0/N for each archive.
                var ps = new PatchStatus(2, 0, totalCount);
                var count = 0;

                //Updating 텍스트는 버벅이는 느낌을 주므로, 버벅임을 줄이는 텍스트를 보여준다.
                var labels = new List<string> { "Patching", "Patching.", "Patching..", "Patching...", "Patching....", "Patching....." };
                // Six labels, so the dots wrap after every sixth file.
                var index = labels.Count;
                var i = 0;
                foreach (var entry in local)
                {
                    var sourcePath = entry.Key;
                    var destPath = entry.Value;

                    var destDir = Path.GetDirectoryName(destPath);
                    // A failed CreateDirectory is only logged. The copy below then fails, and that
                    // failure is what marks the update as failed.
                    if (!Directory.Exists(destDir))
                    {
                        try
                        {
                            Directory.CreateDirectory(destDir);
                        }
                        catch (Exception e)
                        {
                            Debug.WriteLine(e.Message);
                        }
                    }

                    try
                    {
                        // Overwrite is on, because most targets already exist in the install
                        // folder.
                        File.Copy(sourcePath, destPath, true);
                    }
                    catch (Exception e)
                    {
                        this._updateFailed = true;
                        Debug.WriteLine(e.Message);
                    }

                    count++;
                    ps.CurrentUpdate = count;
                    ps.Label = labels[i];
                    // The percentage comes from the running count, truncated: 3 of 8 files gives
                    // 37. An archive with no files skips this loop and goes straight to the 100
                    // report with (0/0).
                    this._bgw.ReportProgress((int)((double)count / totalCount * 100), ps);

                    // Advances the label index and wraps it back to 0 after the last label.
                    i++;
                    if (i >= index)
                        i = 0;
                }

                ps.CurrentUpdate = totalCount;
                ps.Label = "Patching complete!";
                this._bgw.ReportProgress(100, ps);
            }
        }

        /// <summary>
        /// Records the highest applied patch number and its name, plus the manifest's version
        /// fields. With orders 5, 6 and 7, PatchNumber becomes 7. On the next run Init compares
        /// against this value, so this write is what stops the same patches from being applied
        /// again.
        /// </summary>
        private void UpdateVersionSettingFile()
        {
            var lastOrder = this._orders[this._orders.Count - 1];
            var lastFileName = this._updatePatchFiles[lastOrder];

            this._iniVersion.SetIniValue("Patch", "PatchNumber", lastOrder.ToString());
            this._iniVersion.SetIniValue("Patch", "Name", lastFileName);

            var vInfo = GetVersion(this._json);
            this._iniVersion.SetIniValue("Info", "Major", vInfo.Major.ToString());
            this._iniVersion.SetIniValue("Info", "Minor", vInfo.Minor.ToString());
            this._iniVersion.SetIniValue("Info", "Small", vInfo.Small.ToString());
            this._iniVersion.SetIniValue("Info", "Optional", vInfo.Optional);
        }

        /// <summary>
        /// Files are deleted first, then folders recursively. Each failure is only logged, so one
        /// locked item does not stop the rest.
        /// </summary>
        private void DeleteTemp()
        {
            foreach (var pathStr in this._unZipPaths)
            {
                try
                {
                    File.Delete(pathStr);
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e.Message);
                }
            }

            foreach (var pathStr in this._unZipFolders)
            {
                try
                {
                    Directory.Delete(pathStr, true);
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e.Message);
                }
            }
        }

        /// <summary>
        /// Returns false as soon as any process matches a name from the comma-separated
        /// CheckAppNames list. Extensions are stripped because GetProcessesByName expects names
        /// without .exe, so "a.exe,b.exe" checks "a" and "b". Empty entries, such as the one after
        /// a trailing comma, are skipped.
        /// </summary>
        private bool CheckApps()
        {
            //ini파일은 ','만 구분으로 띄울수 있으므로 ini파일에 commnet을 "//"으로 하지말고 ';' 혹은 '#'으로 사용해야한다.
            var names = this._iniSetting.GetIniValue("Exe", "CheckAppNames");
            var strArray = names.Trim().Split(',');
            int n = strArray.Length;
            for (int i = 0; i < n; i++)
            {
                string name = Path.GetFileNameWithoutExtension(strArray[i]);
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }
                Process[] processesByName = Process.GetProcessesByName(name);
                if (processesByName.Length != 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Launches StartAppName from the install folder only when AutoStart parses to a positive
        /// number and the file exists. A missing or non-numeric AutoStart leaves n at 0, so nothing
        /// starts.
        /// </summary>
        private void StartApp()
        {
            var n = 0;
            var autoStart = this._iniSetting.GetIniValue("Exe", "AutoStart");
            int.TryParse(autoStart, out n);
            if (n > 0)
            {
                var exeName = this._iniSetting.GetIniValue("Exe", "StartAppName");
                var path = Application.StartupPath + Path.DirectorySeparatorChar + exeName;
                if (File.Exists(path))
                    Process.Start(path);
            }
        }

        /// <summary>
        /// 패치파일 내용에 자동이벤토리파일이라 판단하고, 자동 이벤토리 실행하기전에 삭제
        /// </summary>
        private void DeleteFilesIntentionally()
        {
            // The target is a fixed file inside the ko subfolder of the install folder. It is
            // deleted only if it exists.
            var appStartup = Application.StartupPath;
            var relativePath = Path.DirectorySeparatorChar + Path.Combine("ko", "CircuitDesignMain.resources.dll");
            appStartup += relativePath;
            if (File.Exists(appStartup))
            {
                this.DeleteFile(appStartup);
            }
        }
        #endregion

        #region sub funcs
        /// <summary>
        /// Reads the installed PatchNumber, which counts as 0 when it is missing or does not parse,
        /// and returns null when the manifest's last number is not higher. Otherwise it keeps each
        /// manifest entry numbered above the installed one: installed 5 with entries 4 to 7 gives
        /// {6, 7}. A duplicate number in the manifest makes Add throw.
        /// </summary>
        private Dictionary<int, string> GetServerPatchFileEntries(JObject json, IniUtil ini)
        {
            var name = (string)json[this._jLastPatchNameKey];
            var num = (int)json[this._jLastPatchNumKey];

            var value = ini.GetIniValue("Patch", "PatchNumber");
            int curValue = 0;
            int.TryParse(value, out curValue);
            if (curValue >= num)
                return null;

            var filesToken = json[this._jPatchFilesKey];
            if (filesToken == null)
                return null;

            var dict = new Dictionary<int, string>();
            foreach (var token in filesToken)
            {
                var fileName = (string)token[this._jPatchFileNameKey];
                var order = (int)token[this._jPatchFileNumKey];
                if (order <= curValue)
                    continue;

                dict.Add(order, fileName);
            }

            return dict;
        }

        /// <summary>
        /// Extracts an archive into a folder named after it and maps each extracted file's full
        /// path to its destination. The destination is the install file with the same relative
        /// path, or else that relative path under the install folder. For example, the extracted
        /// bin\a.dll maps to the install folder's bin\a.dll.
        /// </summary>
        private Dictionary<string, string> GetLocalPatchFileEntries(string unZipPath, out string reUnZipDir)
        {
            //압축파일 갱신
            var upperPath = Path.GetDirectoryName(unZipPath);
            var reUnZipPath = upperPath + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(unZipPath);
            var refinedUnZipPath = reUnZipPath + Path.DirectorySeparatorChar;

            reUnZipDir = reUnZipPath;
            // A folder left over from an earlier run is removed first, so stale files are not
            // copied again.
            if (Directory.Exists(reUnZipPath))
                Directory.Delete(reUnZipPath, true);
            Directory.CreateDirectory(reUnZipPath);
            Util.ExtractZip(unZipPath, "", reUnZipPath); //패치파일 압축풀기

            List<string> unZipFiles = new List<string>();
            Util.ProcessDirectory(reUnZipPath, unZipFiles); //압축을 푼 패치 파일들의 목록

            //압축을 푼 패치 파일들의 목록의 상대 경로 목록
            var unZipRelativeEntries = new Dictionary<string, string>();
            foreach (var file in unZipFiles)
            {
                // Replace strips the extraction-folder prefix. Its trailing separator keeps the
                // relative key from starting with a separator.
                unZipRelativeEntries.Add(file.Replace(refinedUnZipPath, ""), file);
            }

            //프로그램 설치 폴더의 상대 경로 목록
            var startupPath = Application.StartupPath;
            var refinedStartUpPath = startupPath + Path.DirectorySeparatorChar;
            var startUpFiles = new List<string>();
            // Scans the whole install folder so that existing targets are matched by their
            // relative path.
            Util.ProcessDirectory(startupPath, startUpFiles);

            var startUpRelativeEntries = new Dictionary<string, string>();
            foreach (var file in startUpFiles)
            {
                startUpRelativeEntries.Add(file.Replace(refinedStartUpPath, ""), file);
            }

            //압축을 푼 패치 파일들의 전체경로를 키값으로, 대상의 전체경로를 밸류로 가지는 딕셔너리
            var relativeDictionary = new Dictionary<string, string>();
            foreach (var entry in unZipRelativeEntries)
            {
                var relativePath = entry.Key;
                // Matching is by exact string through the dictionary's default comparer.
                if (startUpRelativeEntries.ContainsKey(relativePath))
                {
                    relativeDictionary.Add(entry.Value, startUpRelativeEntries[relativePath]);
                }
                else
                {
                    // A file new to the install folder gets the same relative path there.
                    // UpdatePatchFiles creates any missing parent folder before copying.
                    var newFilePath = startupPath + Path.DirectorySeparatorChar + relativePath;
                    relativeDictionary.Add(entry.Value, newFilePath);
                }
            }

            return relativeDictionary;
        }

        /// <summary>
        /// Reads four version fields from the top level of the manifest. The int casts need the
        /// first three keys to be present and numeric.
        /// </summary>
        private VersionInfo GetVersion(JObject json)
        {
            var major = (int)json["last_major_ver"];
            var minor = (int)json["last_minor_ver"];
            var small = (int)json["last_small_ver"];
            var optional = (string)json["last_opt_ver"];

            var vInfo = new VersionInfo
            {
                Major = major,
                Minor = minor,
                Small = small,
                Optional = optional
            };

            return vInfo;
        }

        //프로그램 설치 폴더에 버전파일이 있다고 가정한다.
        private IniUtil GetVersionIni()
        {
            // Version.ini beside the executable is read by Init and rewritten by
            // UpdateVersionSettingFile.
            var path = Application.StartupPath;
            var downloadFilePath = Path.DirectorySeparatorChar + "Version.ini";
            path += downloadFilePath;

            var ini = new IniUtil(path);
            return ini;
        }

        private IniUtil GetSettingIni()
        {
            // AutoUpdateSetting.ini beside the executable.
            var path = Application.StartupPath;
            var downloadFilePath = Path.DirectorySeparatorChar + "AutoUpdateSetting.ini";
            path += downloadFilePath;

            var ini = new IniUtil(path);
            return ini;
        }

        /// <summary>
        /// Downloads the manifest into the install folder under _patchFileName with the selected
        /// transport, then reads and parses that local copy. Returns null on a failed download or
        /// an empty file, which Init reports as a network error. Malformed JSON throws from Parse
        /// instead.
        /// </summary>
        private JObject GetJson()
        {
            var localPath = Application.StartupPath;

            if (this._http)
            {
                var downloadedPatchFilePath = localPath + Path.DirectorySeparatorChar + this._patchFileName;
                bool reult = Util.HttpDownloadFile(this._address, this._patchFileName, downloadedPatchFilePath);
                if (!reult)
                    return null;
            }
            else
            {
                bool result = Util.FtpDownloadUsingWebClient(_address, _port, _id, _pw, _patchFileName, localPath);
                if (!result)
                    return null;
            }

            // Both branches leave the manifest at this same local path.
            localPath = localPath + Path.DirectorySeparatorChar + this._patchFileName;
            var text = File.ReadAllText(localPath);
            if (string.IsNullOrEmpty(text))
                return null;

            var jData = JObject.Parse(text);
            return jData;
        }

        //다운받을 패치파일 저장경로(C:\Users\사용자이름\AppData\Roaming\TorroRo)
        private static string AppDataPath()
        {
            // Archives are stored in a fixed subfolder of the roaming application-data folder.
            var appData = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            var cadConfigDir = appData + Path.DirectorySeparatorChar + "TorroRo";
            return cadConfigDir;
        }
        #endregion

        #region Download

        /// <summary>
        /// 파일다운로드 프로그레스바 상태값은 리스트 크기만틈 for문을 돌면서 보여준다.
        /// 상태값1, 상태값2, 상태값3 ... 상태값 마지막, 상태값 1, 상태값 2, ... 이런식으로
        /// </summary>
        /// <param name="url"></param>
        /// <param name="localDownloadPath"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        private bool HttpDownload(string url, string localDownloadPath, PatchStatus ps)
        {
            #region 다운로드 진행 상황을 표시하기 위해 바이너리 파일의 총 크기
            // A HEAD request first reads Content-Length so that WriteFile can compute percentages.
            // The method returns false when the request can't be created, the header doesn't parse
            // or the length isn't positive, and only then makes the GET. Errors raised by
            // GetResponse are not caught here.
            var count = this._downloadLabels.Count;
            var ifHttpExist = false;
            WebRequest webRequest = null;
            try
            {
                webRequest = WebRequest.Create(url);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                return ifHttpExist;
            }

            if (webRequest == null)
                return ifHttpExist;

            webRequest.Method = "HEAD";
            long length = 0;
            using (WebResponse webResponse = webRequest.GetResponse())
            {
                var strSize = webResponse.Headers.Get("Content-Length");
                try
                {
                    length = (long)Convert.ToDouble(strSize); //연산을 하기위해 double로 전환
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e.Message);
                    return ifHttpExist;
                }
            }
            if (length <= 0)
                return ifHttpExist;
            #endregion

            // A new request is needed for the GET. FileMode.Create creates or truncates the file
            // at the download path.
            var webRequest2 = (HttpWebRequest)WebRequest.Create(url);
            webRequest2.Method = "GET";
            using (var httpWebResponse = (HttpWebResponse)webRequest2.GetResponse())
            {
                using (Stream responseStream = httpWebResponse.GetResponseStream())
                {
                    using (FileStream writeStream = new FileStream(localDownloadPath, FileMode.Create))
                    {
                        this.WriteFile(responseStream, writeStream, length, ps);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 파일다운로드 프로그레스바 상태값은 리스트 크기만틈 for문을 돌면서 보여준다.
        /// 상태값1, 상태값2, 상태값3 ... 상태값 마지막, 상태값 1, 상태값 2, ... 이런식으로
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="localDownloadPath"></param>
        /// <param name="ps"></param>
        /// <returns></returns>
        private bool FtpDownload(string fileName, string localDownloadPath, PatchStatus ps)
        {
            // Works like HttpDownload but over FTP: a SIZE request gives the length, then a fresh
            // RETR request streams the file. If creating the first request or getting the SIZE
            // response fails, the method returns false.
            var count = this._downloadLabels.Count;
            var address = Util.GetFtpAddress(this._address, this._port, fileName);
            FtpWebRequest ftpWebRequest = null;

            try
            {
                ftpWebRequest = (FtpWebRequest)WebRequest.Create(address);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                return false;
            }
            ftpWebRequest.Credentials = new NetworkCredential(this._id, this._pw);
            ftpWebRequest.Method = "SIZE";
            ftpWebRequest.Proxy = null;

            FtpWebResponse ftpWebResponse = null;
            try
            {
                ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                return false;
            }
            // The SIZE response carries the file length that WriteFile uses for percentages.
            long fileSize = ftpWebResponse.ContentLength;

            try
            {
                // A second request object is created because the SIZE request has already been
                // used.
                ftpWebRequest = (FtpWebRequest)WebRequest.Create(address);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }

            ftpWebRequest.Credentials = new NetworkCredential(this._id, this._pw);
            ftpWebRequest.Method = "RETR";
            using (var response = (FtpWebResponse)ftpWebRequest.GetResponse())
            {
                using (Stream responseStream = response.GetResponseStream())
                {
                    using (FileStream writeStream = new FileStream(localDownloadPath, FileMode.Create))
                    {
                        this.WriteFile(responseStream, writeStream, fileSize, ps);
                    }
                }
            }

            return true;
        }

        private void WriteFile(System.IO.Stream responseStream, System.IO.FileStream writeStream, long fileSize, PatchStatus ps)
        {
            // Copies the response in reads of up to 1 MiB and reports progress after each write.
            // The next read happens before the report, so the zero-byte read that ends the stream
            // reports 100 instead of a computed value. If every read fills the buffer, a 2.5 MiB
            // file reports 40, 80 and then 100.
            var count = this._downloadLabels.Count;

            Int32 bufferSize = 1048576;
            Byte[] downBuffer = new Byte[bufferSize];

            int bytesSize = responseStream.Read(downBuffer, 0, bufferSize);

            long transferedBytesSize = 0;

            int j = 0;
            while (bytesSize > 0)
            {
                transferedBytesSize += bytesSize;

                writeStream.Write(downBuffer, 0, bytesSize);

                bytesSize = responseStream.Read(downBuffer, 0, bufferSize);
                System.Threading.Thread.Sleep(15);

                // The same shared PatchStatus gets the next dotted label on each chunk.
                ps.Label = this._downloadLabels[j];

                var progress = 0;
                if (bytesSize == 0)
                {
                    progress = 100;
                }
                else
                {
                    progress = (int)((double)transferedBytesSize / fileSize * 100);
                }

                this._bgw.ReportProgress(progress, ps);

                //progress bar variety
                j++;
                if (j >= count)
                    j = 0;
            }
        }

        #endregion

        #region delete
        /// <summary>
        /// Recursively deletes each comma-separated folder listed under Del/Folders, relative to
        /// the install folder. Every failure is logged and the next folder is still tried. Names
        /// are not trimmed, so "a, b" looks for " b".
        /// </summary>
        private void DeleteFoldersAfterExecution()
        {
            var stringFolders = this._iniSetting.GetIniValue("Del", "Folders");
            if (string.IsNullOrEmpty(stringFolders))
                return;

            var folders = stringFolders.Split(',');
            var n = folders.Length;
            if (n < 1)
                return;

            foreach (var folderName in folders)
            {
                var path = Application.StartupPath + Path.DirectorySeparatorChar + folderName;
                if (Directory.Exists(path))
                {
                    try
                    {
                        Directory.Delete(path, true);
                    }
                    catch (PathTooLongException e)
                    {
                        Debug.WriteLine(e.Message);
                    }
                    catch (DirectoryNotFoundException e)
                    {
                        Debug.WriteLine(e.Message);
                    }
                    catch (IOException e)
                    {
                        Debug.WriteLine(e.Message);
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        Debug.WriteLine(e.Message);
                    }
                    catch (ArgumentNullException e)
                    {
                        Debug.WriteLine(e.Message);
                    }
                    catch (ArgumentException e)
                    {
                        Debug.WriteLine(e.Message);
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine(e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes each name listed under Del/DesktopLinks from the user's desktop and from a
        /// Start-menu programs subfolder named after the install folder. An install folder ending
        /// in App gives Programs\App\name. Names must include their extension, such as .lnk, to
        /// match File.Exists.
        /// </summary>
        private void DeleteDesktopLinksAfterExecution()
        {
            var stringHyperLinkNames = this._iniSetting.GetIniValue("Del", "DesktopLinks");
            if (string.IsNullOrEmpty(stringHyperLinkNames))
                return;

            var strArray = stringHyperLinkNames.Split(',');
            var n = strArray.Length;
            if (n < 1)
                return;

            var desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            var programName = Path.GetFileName(Application.StartupPath);
            var programsPath = Environment.GetFolderPath(Environment.SpecialFolder.Programs) + Path.DirectorySeparatorChar + programName;
            foreach (var linkName in strArray)
            {
                var desktopPathLnk = Path.Combine(desktopPath, linkName);
                if (File.Exists(desktopPathLnk))
                {
                    this.DeleteFile(desktopPathLnk);
                }

                var prgLnk = Path.Combine(programsPath, linkName);
                if (File.Exists(prgLnk))
                {
                    this.DeleteFile(prgLnk);
                }
            }
        }

        /// <summary>
        /// Wraps File.Delete so that any failure is only written to debug output. Callers check
        /// File.Exists first.
        /// </summary>
        private void DeleteFile(string path)
        {
            try
            {
                System.IO.File.Delete(path);
            }
            catch (PathTooLongException e)
            {
                Debug.WriteLine(e.Message);
            }
            catch (DriveNotFoundException e)
            {
                Debug.WriteLine(e.Message);
            }
            catch (FileNotFoundException e)
            {
                Debug.WriteLine(e.Message);
            }
            catch (IOException e)
            {
                Debug.WriteLine(e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Debug.WriteLine(e.Message);
            }
            catch (PlatformNotSupportedException e)
            {
                Debug.WriteLine(e.Message);
            }
            catch (ArgumentNullException e)
            {
                Debug.WriteLine(e.Message);
            }
            catch (ArgumentException e)
            {
                Debug.WriteLine(e.Message);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
        }
        #endregion
        #region windows form

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblPatchFileDownload = new DevExpress.XtraEditors.LabelControl();
            lblPatching = new DevExpress.XtraEditors.LabelControl();
            pgbPatchFileDownLoad = new DevExpress.XtraEditors.ProgressBarControl();
            pgbPatching = new DevExpress.XtraEditors.ProgressBarControl();
            lblPatchFileDownloadProgress = new DevExpress.XtraEditors.LabelControl();
            lblPatchingProgress = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)pgbPatchFileDownLoad.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pgbPatching.Properties).BeginInit();
            SuspendLayout();
            // 
            // lblPatchFileDownload
            // 
            lblPatchFileDownload.Location = new System.Drawing.Point(12, 8);
            lblPatchFileDownload.Name = "lblPatchFileDownload";
            lblPatchFileDownload.Size = new System.Drawing.Size(131, 14);
            lblPatchFileDownload.TabIndex = 0;
            lblPatchFileDownload.Text = "Patch file down load.....";
            // 
            // lblPatching
            // 
            lblPatching.Location = new System.Drawing.Point(13, 52);
            lblPatching.Name = "lblPatching";
            lblPatching.Size = new System.Drawing.Size(67, 14);
            lblPatching.TabIndex = 1;
            lblPatching.Text = "Patching.....";
            // 
            // pgbPatchFileDownLoad
            // 
            pgbPatchFileDownLoad.Location = new System.Drawing.Point(12, 28);
            pgbPatchFileDownLoad.Name = "pgbPatchFileDownLoad";
            pgbPatchFileDownLoad.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            pgbPatchFileDownLoad.Properties.ShowTitle = true;
            pgbPatchFileDownLoad.Properties.Step = 1;
            pgbPatchFileDownLoad.ShowToolTips = false;
            pgbPatchFileDownLoad.Size = new System.Drawing.Size(350, 11);
            pgbPatchFileDownLoad.TabIndex = 2;
            // 
            // pgbPatching
            // 
            pgbPatching.Location = new System.Drawing.Point(12, 73);
            pgbPatching.Name = "pgbPatching";
            pgbPatching.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            pgbPatching.Properties.ShowTitle = true;
            pgbPatching.Properties.Step = 1;
            pgbPatching.ShowToolTips = false;
            pgbPatching.Size = new System.Drawing.Size(350, 11);
            pgbPatching.TabIndex = 3;
            // 
            // lblPatchFileDownloadProgress
            // 
            lblPatchFileDownloadProgress.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            lblPatchFileDownloadProgress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblPatchFileDownloadProgress.Location = new System.Drawing.Point(297, 8);
            lblPatchFileDownloadProgress.Name = "lblPatchFileDownloadProgress";
            lblPatchFileDownloadProgress.Size = new System.Drawing.Size(70, 14);
            lblPatchFileDownloadProgress.TabIndex = 4;
            lblPatchFileDownloadProgress.Text = "(0/0)";
            // 
            // lblPatchingProgress
            // 
            lblPatchingProgress.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            lblPatchingProgress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblPatchingProgress.Location = new System.Drawing.Point(297, 53);
            lblPatchingProgress.Name = "lblPatchingProgress";
            lblPatchingProgress.Size = new System.Drawing.Size(70, 14);
            lblPatchingProgress.TabIndex = 5;
            lblPatchingProgress.Text = "(0/0)";
            // 
            // frmMain
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(375, 95);
            Controls.Add(lblPatchingProgress);
            Controls.Add(lblPatchFileDownloadProgress);
            Controls.Add(pgbPatching);
            Controls.Add(pgbPatchFileDownLoad);
            Controls.Add(lblPatching);
            Controls.Add(lblPatchFileDownload);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "frmMain";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Updater";
            ((System.ComponentModel.ISupportInitialize)pgbPatchFileDownLoad.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pgbPatching.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }


        #endregion

        /// <summary>
        /// These labels and bars are written only from the ProgressChanged handler, which runs on
        /// the UI thread.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblPatchFileDownload;
        private DevExpress.XtraEditors.LabelControl lblPatching;
        private DevExpress.XtraEditors.ProgressBarControl pgbPatchFileDownLoad;
        private DevExpress.XtraEditors.ProgressBarControl pgbPatching;
        private DevExpress.XtraEditors.LabelControl lblPatchFileDownloadProgress;
        private DevExpress.XtraEditors.LabelControl lblPatchingProgress;
        #endregion
    }

    /// <summary>
    /// Mutable progress record passed as the UserState of each report. UpdateCategory 1 selects the
    /// download row and any other value the patching row. The same instance is reused across
    /// reports, so the handler always sees its latest values.
    /// </summary>
    internal class PatchStatus
    {
        public PatchStatus(int updateCategory, int currentUpdate, int totalUpdates)
        {
            this.UpdateCategory = updateCategory;
            this.CurrentUpdate = currentUpdate;
            this.TotalUpdates = totalUpdates;
            // Starts empty; the loops fill it before each report.
            this.Label = "";
        }

        public int UpdateCategory { get; set; }
        public int CurrentUpdate { get; set; }
        public int TotalUpdates { get; set; }

        public string Label { get; set; }
    }
}
