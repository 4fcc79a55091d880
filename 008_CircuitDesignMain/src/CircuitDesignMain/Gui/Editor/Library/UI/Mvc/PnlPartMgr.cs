/*
 * Hosts either the part editor or the wire editor inside `menuContainer` through a
 * `MainViewModel`, and runs the save, delete, copy/paste and add-data actions for the library
 * record held in `_app.LibraryManager.Data`. `Init` must run with a non-null `Data` before
 * `SetViewModel`, the shortcuts, `ExecuteSave` or `ExecuteDelete`, because they read `_app`.
 * `SetViewModel` picks the editor module from the record's Type. Saving runs in a fixed order:
 * image size check, copying UI input into the record, validation, revision, base data, revisions
 * of matched parts, shape data, and last `ExecuteAfterAction` to refresh the data view. Modules
 * added by the view model are docked into `menuContainer`, and the transition manager animates
 * that container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Mvc;
using CircuitDesignPresentor.Mvc.ViewModel;
using CircuitDesignPresentor.Helper.Library;
using CommPackage;
using DevExpress.Mvvm.POCO;
using DevExpress.Utils.Animation;
using DevExpress.XtraEditors;
using Gui.Library.Event;
using Localization;
using LocalizationPackage;
using NetDataPkg;
using NetDataPkg.LibBaseData;
using CircuitDesignMain.Gui.Editor.Library.UC;
using ProjectSystem;

namespace CircuitDesignMain.Gui.Editor.Library.UI.Mvc
{
    public partial class PnlPartMgr : BaseControl, IMainModule, ISupportModuleLayout, ISupportTransitions
    {
        #region Field
        /// <summary>
        /// Set only by `Init`. Most members use it without a null check, so `Init` must have
        /// received a non-null `Data` first.
        /// </summary>
        private AboveApp _app;
        /// <summary>
        /// Supplies the localized captions for every message box except the revision warning and
        /// the "Dataview Empty" message.
        /// </summary>
        private MenuLocalizer _loc;
        /// <summary>
        /// Created in the constructor. `Modules` maps interface-type names to editor controls, and
        /// `SelectedModule` is the editor currently shown.
        /// </summary>
        private MainViewModel viewModel;
        /// <summary>
        /// Set to true in the constructor; both transition methods do nothing while it is false.
        /// </summary>
        private bool allowTransition;
        private bool transitionEffective;

        /// <summary>
        /// Recomputed from the record's Type on each `SetViewModel` call and passed to
        /// `SelectModule`.
        /// </summary>
        private InterfaceType _tag = InterfaceType.Unknown;
        #endregion

        #region Constructor
        public PnlPartMgr()
        {
            // Must run before `InitViewModel`, because the `ModuleAdded` handler parents each
            // module into `menuContainer`, which is created here.
            InitializeComponent();

            allowTransition = true;
            transitionEffective = false;

            this.InitViewModel();
        }
        #endregion

        #region Event
        /// <summary>
        /// 區域Key事件(主要快捷鍵)
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+S saves. If the save fails, the key goes on to the base handler. After a
            // successful save of an existing record, the hosting `FrmPart` is closed; a new record
            // keeps the form open.
            if (keyData == (Keys.Control | Keys.S))//Save
            {
                bool saved = ExecuteSave();
                if (!saved) return base.ProcessCmdKey(ref msg, keyData);
                if (!_app.LibraryManager.Data.IsNew)
                {
                    var parentFrm = _app.LibraryManager.Gui.Customview as FrmPart;
                    if (parentFrm != null) parentFrm.Close();
                }
                return true;
            }
            else if (keyData == (Keys.Control | Keys.C))//Copy
            {
                // Ctrl+C only clears `CopyId` and does not return, so the key still reaches
                // `base.ProcessCmdKey` at the end of the method.
                _app.LibraryManager.Data.CopyId = string.Empty;
            }
            else if (keyData == (Keys.Control | Keys.V))//Paste
            {
                // Ctrl+V reloads the record named by `CopyId` from the database and makes it the
                // current data as a new, unsaved record. With no `CopyId`, the key is passed to
                // the base handler.
                if (Exception()) return base.ProcessCmdKey(ref msg, keyData);
                var copyId = _app.LibraryManager.Data.CopyId;
                if (string.IsNullOrEmpty(copyId)) return base.ProcessCmdKey(ref msg, keyData);

                var type = _app.LibraryManager.Data.LibBase.Type;
                var info = DBCommand.GetAllDataById(copyId, type);
                // A failed lookup returns false directly, so the base handler is not called.
                if (info == null) return false;

                // `Data` is replaced with a new object, so `CopyId` and `IsNew` are set on it
                // afterwards to keep the copy source and mark it as unsaved.
                var newData = new LibraryInfo(info, true);
                _app.LibraryManager.Data = newData;
                _app.LibraryManager.Data.CopyId = copyId;
                _app.LibraryManager.Data.IsNew = true;

                string interfaceType = InterfaceType.PnlPartStandardInfo.ToString();
                // Wire and Cable parts use the wire editor (PnlWireStandardInfo); every other type uses
                // the part editor (PnlPartStandardInfo). The same rule appears in ExecuteSave, ExecuteAfterAction and
                // SetInterfaceTypeFromPartType and must stay consistent.
                if (type == "Wire" || type == "Cable") interfaceType = InterfaceType.PnlWireStandardInfo.ToString();
                // Refreshes the matching editor so it shows the pasted data. The cast result is
                // used without a null check.
                if (viewModel.Modules.ContainsKey(interfaceType))
                {
                    var uc = viewModel.Modules[interfaceType];
                    var baseControl = uc as BaseControl;
                    baseControl.SetViewModel();//刷新介面
                }
                return true;
            }
            else if (keyData == (Keys.Control | Keys.O))//Add Data
            {
                // Ctrl+O works only when the data view is a `ucNew`; it is then handed to
                // `MainFormEvent.DataColor`.
                var ud = _app.LibraryManager.Gui.Dataview as ucNew;
                if (ud == null) return base.ProcessCmdKey(ref msg, keyData);
                MainFormEvent.DataColor(ud);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Implements ISupportTransitions
        /// <summary>
        /// Records the flag and animates `menuContainer` only when transitions are allowed and
        /// `effective` is true. A matching `EndTransition(true)` finishes the animation.
        /// </summary>
        public void StartTransition(bool effective)
        {
            transitionEffective = effective;
            if (!allowTransition) return;
            if (effective) transitionManager1.StartTransition(menuContainer);
        }

        public void EndTransition(bool effective)
        {
            if (!effective || !allowTransition) return;
            transitionManager1.EndTransition();
        }
        #endregion

        #region Implements ISupportModuleLayout
        /// <summary>
        /// Layout persistence is a no-op for this panel; both methods exist only to satisfy
        /// `ISupportModuleLayout`.
        /// </summary>
        public void SaveLayoutToStream(MemoryStream ms) { }
        public void RestoreLayoutFromStream(MemoryStream ms) { }
        #endregion

        #region Public function
        //刷新UI及Data
        public override void Init()
        {
            // With null `Data`, `_app` stays null and `SetViewModel` returns at once. If `Data` is
            // not an `AboveApp`, `_app` becomes null and the next line throws.
            if (this.Data == null) return;
            _app = this.Data as AboveApp;
            _loc = _app.Localizer;
        }

        public override void SetViewModel()
        {
            if (_app == null) return;
            // The tag is recomputed before selecting because the record's Type may have changed,
            // for example after pasting a Wire.
            this.SetInterfaceTypeFromPartType();
            viewModel.SelectModule(_tag, _app as IApp);

            var bc = viewModel.SelectedModule as BaseControl;
            if (bc == null) return;
            bc.SetLibraryInfo();
        }

        public void ExecuteDelete()
        {
            // A new record has no database row, so it gets a "no data" message instead of a
            // delete. Otherwise the user must confirm, and only the current record's Id is
            // deleted.
            if (Exception()) return;

            var isNew = _app.LibraryManager.Data.IsNew;
            if (isNew)//IsNew => Message
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.Msg_No_Data));
                return;
            }

            var result = XtraMessageBox.Show(_loc.GetCaption(MenuStrings.Title_Del_Data), string.Empty, MessageBoxButtons.YesNo);
            if (result == DialogResult.No) return;

            var ids = new List<string> { _app.LibraryManager.Data.LibBase.Id };
            var delResult = DBCommand.DeleteBaseDatas(ids);                    //刪除基本資料
            if (!delResult)
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.Msg_Del_InvalidData));
                return;
            }
            // On success, the data view and editor are refreshed with the "Del" action.
            ExecuteAfterAction("Del");
        }

        /// <summary>
        /// Returns true only when every step succeeds. Any failure returns false at once, and the
        /// steps already written to the database stay written.
        /// </summary>
        public bool ExecuteSave()
        {
            if (Exception()) return false;
            if (!CheckImagecapacity()) return false;
            bool rtValue = false;

            string interfaceType = InterfaceType.PnlPartStandardInfo.ToString();
            // Wire and Cable records use the wire editor and every other Type uses the part
            // editor; this rule is repeated in `ProcessCmdKey`, `ExecuteAfterAction` and
            // `SetInterfaceTypeFromPartType`.
            if (_app.LibraryManager.Data.LibBase.Type == "Wire" || _app.LibraryManager.Data.LibBase.Type == "Cable") interfaceType = InterfaceType.PnlWireStandardInfo.ToString();

            if (viewModel.Modules == null) return false;
            if (!viewModel.Modules.ContainsKey(interfaceType)) return false;

            var uc = viewModel.Modules[interfaceType];
            var baseControl = uc as BaseControl;
            // `CheckInputData` runs only if the UI values were copied into the record. If either
            // step fails, the cursor is moved to the offending control.
            var setResult = baseControl.SetDataFromUserInterface();                 //取得User資料
            if (setResult) rtValue = baseControl.CheckInputData();                  //檢查使用者輸入資料
            if (!rtValue)
            {
                baseControl.GuideErrorLocation();//輸入資料錯誤,將遊標移至該控件
                return false;
            }

            // A revision mismatch only shows a warning; the save continues with the unchanged Rev.
            var revResult = SetRevisionData();                                      //Set Revision
            if (!revResult)
            {
                XtraMessageBox.Show("Please check the revision.");//Revision不正確，以強制存檔。
            }

            // `Convert.ToInt32` throws on non-numeric Rev text and turns a null Rev into 0, so
            // only a parsed negative value stops the save here.
            var rev = Convert.ToInt32(_app.LibraryManager.Data.LibBase.Rev);        //檢查版號
            if (rev < 0) return false;

            if (!SaveDataToDatabase())                                              //將資料寫入資料庫
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.Msg_NewData_Fail));
                return false;
            }

            // Each matched part gets its numeric Rev raised by one (for example "3" becomes "4";
            // non-numeric Rev is left as is) and gains this record's Id as a match. All of them
            // are then written in one `UpdateDatas` call.
            if (_app.LibraryManager.Data.RelationData.MatchIds.Count != 0)          //Match(更新Match零件版本)
            {
                Dictionary<string, LibraryInfo> infos = DBCommand.GetLibraryInfosByIds(_app.LibraryManager.Data.RelationData.MatchIds, Apps.CircuitDesign);

                if (infos.Count != 0)
                {
                    int intRev = 0;
                    foreach (KeyValuePair<string, LibraryInfo> pair in infos)
                    {
                        var data = pair.Value;
                        if (data == null)
                        {
                            continue;
                        }
                        if (data.RelationData == null) continue;
                        if (data.RelationData.MatchIds == null) data.RelationData.MatchIds = new List<string>();
                        var isConvert = int.TryParse(data.LibBase.Rev, out intRev);
                        if (isConvert)
                        {
                            data.LibBase.Rev = (intRev + 1).ToString();
                        }
                        data.RelationData.AddMatchId(_app.LibraryManager.Data.LibBase.Id);
                    }
                    var updateResult = MainFormEvent.UpdateDatas(infos.Values.ToList());
                    if (!updateResult)
                    {
                        XtraMessageBox.Show(_loc.GetCaption(MenuStrings.Msg_NewData_Fail));
                        return false;
                    }
                }
            }

            // Shape data is written last, after the base record and matched parts have already
            // been saved.
            if (!SaveShapeDataToDatabase())                                             //將Shape資料寫入資料庫
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.Msg_Save_Data_Fail));
                return false;
            }

            ExecuteAfterAction("Save");
            return true;
        }
        #endregion

        #region Private Function
        /// <summary>
        /// Adds up the byte lengths of all non-null images and rejects more than 10485760 bytes (10
        /// × 1024 × 1024), which matches the "10" put into the message. For example, three 4 MB
        /// images give 12582912 bytes and are rejected.
        /// </summary>
        private bool CheckImagecapacity()
        {
            if (_app.LibraryManager.Data.Shape != null && _app.LibraryManager.Data.Shape.ImageMap != null)
            {
                double captity = 0;
                foreach (var image in _app.LibraryManager.Data.Shape.ImageMap)
                {
                    if (image == null) continue;
                    captity = captity + image.Content.Length;  //image size          單位：  1 Byte
                }
                if (captity > 10485760)                         //image size(MB)    單位：1024 kb
                {
                    var str = _loc.GetCaption(MenuStrings.Err_Over_Image_Size);
                    str = str.Replace("%v1", "10");
                    XtraMessageBox.Show(str + " (" + _loc.GetCaption(MenuStrings.Rev_Protect) + ")");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 更新Revision
        /// </summary>
        private bool SetRevisionData()
        {
            // New records skip the check and return true. An existing record is accepted only when
            // its stored Rev equals the revision file's LastNumber + 1; then Rev becomes stored
            // Rev + 1. For example, LastNumber 4 and stored "5" give Rev "6"; a stored "7" returns
            // false and leaves Rev unchanged.
            bool rtBool = true;
            var dataId = _app.LibraryManager.Data.LibBase.Id;
            var isNew = _app.LibraryManager.Data.IsNew;
            if (!isNew)
            {
                //取revision檔內的版號作為參考
                var basisData = DBCommand.FindBaseData(dataId);
                var rev = DBCommand.FindRevision(dataId);
                if (rev != null)
                {
                    var currentRev = basisData.Rev;         //目前資料庫記錄的版號
                    var lastNumber = rev.LastNumber;       //最後編輯的版號
                    var nextRev = Convert.ToInt32(currentRev) + 1;
                    if (Convert.ToInt32(currentRev) == lastNumber + 1)
                    {
                        _app.LibraryManager.Data.LibBase.Rev = nextRev.ToString();
                        rtBool = true;
                    }
                    else
                    {
                        rtBool = false;
                    }
                }
                else
                {
                    rtBool = false;
                }
            }
            return rtBool;
        }

        /// <summary>
        /// 讀取使用者輸入資料後儲存至Entity，存入資料庫中
        /// </summary>
        private bool SaveDataToDatabase()
        {
            // All record sections and the pending deleted cavity and pin Ids go to the database in
            // a single `UpdateData` call.
            LibraryBasis basis = _app.LibraryManager.Data.LibBase;
            PhysicalData physical = _app.LibraryManager.Data.PhysicalData;
            ElectricalData elecData = _app.LibraryManager.Data.ElectricalData;
            ETCData etcData = _app.LibraryManager.Data.EtcData;
            RelationData relData = _app.LibraryManager.Data.RelationData;
            List<CavityData> cavData = _app.LibraryManager.Data.CavityDatas;
            List<PinData> pinData = _app.LibraryManager.Data.PinDatas;
            List<string> delcavData = _app.LibraryManager.DeleteData.DelCavities;
            List<string> delpinData = _app.LibraryManager.DeleteData.DelPins;

            bool rtResult = DBCommand.UpdateData(basis, physical, elecData, etcData, relData, cavData, pinData, delcavData, delpinData);

            return rtResult;
        }

        /// <summary>
        /// 讀取使用者輸入資料後儲存至Entity，存入資料庫中
        /// </summary>
        private bool SaveShapeDataToDatabase()
        {
            // Returns false for an empty Id or a failed symbol-link update. The image delete and
            // update calls do not affect the result.
            if (Exception()) return false;

            var key = _app.LibraryManager.Data.LibBase.Id;
            if (string.IsNullOrEmpty(key)) return false;

            //取得symbol id
            if ((_app.LibraryManager.Data.Shape.SymbolIds != null) && (_app.LibraryManager.Data.Shape.SymbolIds.Count > 0))
            {
                var result = DBCommand.UpdateLibraryToSymbolLinkIds(key, _app.LibraryManager.Data.Shape.SymbolIds);
                if (!result) return result;
            }

            if (_app.LibraryManager.Data.Shape.ImageMap != null)
            {
                Dictionary<string, string> delImageData = new Dictionary<string, string>();
                Dictionary<string, List<SzImageFile>> imgData = new Dictionary<string, List<SzImageFile>>();
                var delData = _app.LibraryManager.Data.Shape.ImageIds;
                var imageData = _app.LibraryManager.Data.Shape.ImageMap;

                // When `ImageIds` is empty, a delete keyed by this record's Id is queued. The
                // whole `ImageMap` is then queued for writing under the same key.
                if (delData.Count == 0)//刪除影像
                {
                    delImageData.Add(key, key);
                }

                if (imageData.Count > 0)//新增影像
                {
                    imgData.Add(key, new List<SzImageFile>());
                    imgData[key].AddRange(_app.LibraryManager.Data.Shape.ImageMap);
                }

                if (delImageData.Count > 0)
                {
                    DBCommand.DeleteImage(delImageData);
                }

                if (imgData.Count > 0)
                {
                    DBCommand.UpdateImages(imgData);
                }
            }

            return true;
        }

        /// <summary>
        /// `action` is passed on to the editor's `RealtimeUpdateData` ("Save" or "Del"). If the
        /// data view is not a `ucNew`, a message is shown and nothing is refreshed.
        /// </summary>
        private void ExecuteAfterAction(string action)
        {
            var type = _app.LibraryManager.Data.LibBase.Type;
            var dataview = _app.LibraryManager.Gui.Dataview as ucNew;
            if (dataview == null) { XtraMessageBox.Show("Dataview Empty"); return; }
            string interfaceType = InterfaceType.PnlPartStandardInfo.ToString();
            if (_app.LibraryManager.Data.LibBase.Type == "Wire" || _app.LibraryManager.Data.LibBase.Type == "Cable") interfaceType = InterfaceType.PnlWireStandardInfo.ToString();

            if (viewModel.Modules == null) return;
            if (viewModel.Modules.ContainsKey(interfaceType))
            {
                var uc = viewModel.Modules[interfaceType];
                var baseControl = uc as BaseControl;
                if (baseControl != null)
                {
                    if (dataview != null) baseControl.RealtimeUpdateData(action, dataview);

                    // After a new record is saved, the editor's library info is reset, and focus
                    // then moves to the selected module.
                    if (_app.LibraryManager.Data.IsNew)//New data need init lib info
                        baseControl.InitLibraryInfo();
                }
            }

            if (_app.LibraryManager.Data.IsNew)//Cursor move to shape name
            {
                var baseControl = viewModel.SelectedModule as BaseControl;
                if (baseControl == null) return;
                baseControl.SetFocus();
            }
        }

        /// <summary>
        /// 根据_app.LibraryManager.Data.LibBase.Type取得對應的PartType
        /// </summary>
        private void SetInterfaceTypeFromPartType()
        {
            // Wire and Cable select the wire editor; any other Type, including null, selects the
            // part editor.
            _tag = InterfaceType.Unknown;
            if (_app.LibraryManager.Data.LibBase.Type != "Wire" && _app.LibraryManager.Data.LibBase.Type != "Cable")
            {
                _tag = InterfaceType.PnlPartStandardInfo;
            }
            else
            {
                _tag = InterfaceType.PnlWireStandardInfo;
            }
        }

        #endregion

        #region ViewModel
        private void InitViewModel()
        {
            // `ViewModelSource.Create` builds the DevExpress POCO view model. The module events
            // are subscribed once, here, for the panel's lifetime.
            this.viewModel = ViewModelSource.Create<MainViewModel>(() => new MainViewModel(this));
            this.viewModel.ModuleAdded += new EventHandler(viewModel_ModuleAdded);
            this.viewModel.ModuleRemoved += new EventHandler(viewModel_ModuleRemoved);
            this.viewModel.ModuleTransitionCompleted += new EventHandler(viewModel_ModuleTransitionCompleted);
        }

        private void viewModel_ModuleAdded(object sender, EventArgs e)
        {
            // The sender is the module control. It is docked to fill `menuContainer`, and both are
            // made transparent. The cast is used without a null check.
            var newModule = sender as Control;
            newModule.Dock = System.Windows.Forms.DockStyle.Fill;
            newModule.Size = menuContainer.ClientSize;
            newModule.Parent = this.menuContainer;
            newModule.BackColor = Color.Transparent;
            this.menuContainer.BackColor = Color.Transparent;
        }

        private void viewModel_ModuleRemoved(object sender, EventArgs e)
        {
            // Only detaches the module from `menuContainer` by clearing its parent; it is not
            // disposed here.
            var newModule = sender as Control;
            newModule.Parent = null;
        }

        private void viewModel_ModuleTransitionCompleted(object sender, EventArgs e)
        {
            // Gives keyboard focus to the module once its transition has completed.
            var newModule = sender as Control;
            newModule.Focus();
        }
        #endregion
    }
}
