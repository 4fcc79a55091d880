/*
 * Declares the application shell. It covers tab and back-stage control, and folder, symbol,
 * project and diagram commands. It also covers the output, debug and history panes, status-bar
 * fields and toolbar refreshes. Shared state includes the active design and CAD controls, live
 * designs, settings, font maps and mode flags. Most commands return a bool.
 */
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Data;
using ZenbeNex;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Localization;
using DevExpress.XtraBars.Docking2010.Views;
using NLog;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Report;
using LocalizationPackage;
// using Lemonade.Drawing; (no file declares this namespace)

namespace CircuitDesignPackage.Document {
    /// <summary>
    /// ICircuitDesign, IProject, IProjectTree and ISymbolTree each hand back an IApp through their
    /// App property, so code holding any of them can reach the members below.
    /// </summary>
    public interface IApp {
        void InitUiControllers();

        Color SkinCustomColor(string commonColor);

        Control GetActivatedControl(string designId);

        string DiagramDialogCaption(string diagramName);

        /// <summary>
        /// Two overloads: this one picks the tab from a design together with a DiagramActions
        /// value, the next one from the CadControl itself.
        /// </summary>
        bool ActivateTab(ICircuitDesign icd, DiagramActions diagramAction);
        bool ActivateTab(CadControl cadcon);

        bool ActivateBackStageTab(int idx);

        bool ShowBackStage();
        bool HideBackStage();

        bool HideToolTip();

        void SetPropertyStatusByComp();
        bool IsVisiblePropertyPanel();
        bool GetPropertyStatus(ICircuitDesign icd);
        void ClearPropertyPanel();

        void ActivateLogin();

        Dictionary<string, int> UnOpenedDiagramIds(IEnumerable<string> ids);

        void RefreshCrossHair();

        bool CreateFolder(string parentId, int nodeLevel);
        bool EditFolder(string id);
        bool DeleteFolder(string id);

        // Symbol Api
        bool CreateSymbolProject();
        bool DeleteSymbolProject();
        bool EditSymbolProject();
        bool CreateSymbolDiagram();
        /// <summary>
        /// Unlike the parameterless overload, which returns only a bool, this one takes a parent
        /// node id and returns the created design, so the caller can keep working on it.
        /// </summary>
        ICircuitDesign CreateSymbolDiagram(string parentnodeId);
        bool LoadSymbolDiagram(string diagramId);
        /// <summary>
        /// Overloaded with the parameterless DeleteSymbolDiagram below; this one names the symbol
        /// by a category string and an id.
        /// </summary>
        bool DeleteSymbolDiagram(string symbolCatg, string symbolId);
        bool ExportSymbolDiagram(string symbolId, int category);
        bool EditSymbolDiagram();
        bool DeleteSymbolDiagram();
        // End of Symbol API

        bool CreateProject();
        bool OpenProject();        
        bool CopyProject(string projectId);
        bool UnloadProject(string projectId);        
        bool EditProject(string projectId);
        bool DeleteProject(string projectId);
        bool RevisionProject(string projectId);
        bool RefreshProject(string projectId);
        bool RepairProject(string projectId);
        bool ReplaceOption(string projectId);

        bool ImportProject();        
        /// <summary>
        /// The json flag selects between two export forms for the same project id.
        /// </summary>
        bool ExportProject(string projectId, bool json);

        bool Sync(string projectId);

        bool LogicSync(string projectId);

        bool ExportPdfProject(string projectId, bool color);
        bool ExportDrawing(string name, string id);
        bool ImportDrawing(string projectId, string parentNodeId);
        bool PrintProject(string projectId);
        void GenReportInProject();
        bool UploadWireSpec();

        /// <summary>
        /// CreateNewDiagram places a diagram under a project and a parent node; CreateEmptyDiagram
        /// builds one from a DesignDB already at hand.
        /// </summary>
        ICircuitDesign CreateNewDiagram(string projectId, string parentId);
        ICircuitDesign CreateEmptyDiagram(DesignDB dgnDB);        
        bool ExistActiveDesign(string projectId);
        /// <summary>
        /// The overloads accept either the BaseDocument of a tab or a design id.
        /// </summary>
        bool SetActiveDesign(BaseDocument document);
        bool SetActiveDesign(string designId);
        void SaveActiveDiagram();
        bool SaveDiagram(ICircuitDesign icd, bool closeDiagramNonSave, 
            bool closingTab);
        bool SaveDiagramFromOtherProcess(ICircuitDesign dgn);
        /// <summary>
        /// Takes a batch of design ids; the single guardUndo flag applies to the whole batch.
        /// </summary>
        void SaveDiagramsEnforceably(IEnumerable<string> designIds, bool guardUndo);
        bool SaveAllDiagrams(bool exit);

        bool ContainsDiagram(string designId);
        bool RelockActiveDiagrams();
        bool SyncShareBeforeCloseDiagram(ICircuitDesign icd);
        bool DeleteDiagram(string designId);
        bool LoadDesign(string designId, bool readOnly);
        bool EditDesign(string designId);
        bool CopyDesign(string designId);
        bool UnlockDiagram(string projectId, string designId, string designName);
        /// <summary>
        /// GetLiveDesign and FindLiveDesign both take an id and return an ICircuitDesign; IProject
        /// declares a FindLiveDesign with the same signature, so a lookup can go through either the
        /// app or a project.
        /// </summary>
        ICircuitDesign GetLiveDesign(string designId);
        ICircuitDesign FindLiveDesign(string id);
        /// <summary>
        /// Returns a DialogResult rather than a bool, so the caller gets the dialog answer and not
        /// just success.
        /// </summary>
        DialogResult CloseDesignTab(BaseDocument doc);
        bool IsReadOnlyProject(string projectId);
        bool IsReadOnlyDiagram(string designId);

        /// <summary>
        /// Callers that guard a user action pass only the permission name; they get the refusal
        /// written to the output, as the ones that pass true do.
        /// </summary>
        bool EnabledByAuth(string authStr, bool outputText = true);

        void ClearUndoHistory(IEnumerable<string> designIds);

        bool ReorderSheetNumbers(string projectId);

        /// <summary>
        /// The output, debug and history panes follow one pattern: each takes raw text or a
        /// MenuStrings value and has its own Clear.
        /// </summary>
        void ShowAnimationMsg(string nm);
        void AppendOutputTxt(string nm);
        void AppendOutputTxt(MenuStrings ms);
        void ClearOutputTxt();
        void AppendDbgTxt(string nm);
        void AppendDbgTxt(MenuStrings ms);
        void ClearDbgTxt();
        void AppendHistoryTxt(string nm);
        void AppendHistoryTxt(MenuStrings ms);
        void ClearHistoryTxt();

        void ShowSaveTime(string user, string time);
        void CloseNotification();

        void SetStatus(string nm);
        void SetLanguage(string lang);

        /// <summary>
        /// Each status-bar field has a Set and a Clear: coordinates take x and y, the two grid
        /// fields take a grid step.
        /// </summary>
        void SetCoordinateGuiStatus(double x, double y);
        void ClearCoordinateGuiStatus();

        void SetGridGuiStatus(double gridStep);
        void ClearGridGuiStatus();

        void SetViewGridGuiStatus(double gridStep);
        void ClearViewGridGuiStatus();

        /// <summary>
        /// Both overloads take a design id, a list of ids and an int cet. The second works on
        /// entity ids and adds three flags that default to false, so ShowLinkData(d, ids, cet)
        /// passes false for all three.
        /// </summary>
        bool ShowLinkDataUsingSchmIds(string designId, List<string> schmIds,
            int cet);
        bool ShowLinkData(string designId, List<string> entityIds,
            int cet, bool findOffpage = false, bool clearSelection = false, bool openReadOnly = false);

        /// <summary>
        /// refreshOnly defaults to false, so a bare ActivateProperty() call passes false.
        /// </summary>
        bool ActivateProperty(bool refreshOnly = false);
        void ActivateRequest(ICircuitDesign icd);

        void SelectRequestRowByRequestIds(ICircuitDesign design, List<string> requestIds);
        void SelectRequestRowByFigureIds(ICircuitDesign design, List<string> figureIds);

        void UpdateUIs();
        void UpdateSymbolToolbarUIs(bool boolChk);
        void UpdateToolbarUIs(List<IFigure> figures);
        void UpdateFontSizeAndNameMenus(List<IFigure> figures);
        void UpdateDocumentToolbarUIs(ICircuitDesign sendDiagram);
        void UpdateBackColorGallery();
        void UpdateGridStepGallery();

        void RegisterFontFileNames();
        void ProjectItemUpdate(string designId);

        /// <summary>
        /// Counterparts for a single CadControl.
        /// </summary>
        void AddEvents(CadControl cad);
        void RemoveEvents(CadControl cad);

        MenuLocalizer Localizer { get; set; }
        RepeatFactory RepeatFactory { get; set; }
        Settings Settings { get; set; }
        AuthManager AuthMgr { get; set; }
        /// <summary>
        /// IProject declares its own settable ActiveDesign as well.
        /// </summary>
        ICircuitDesign ActiveDesign { get; set; }
        CadControl ActiveCAD { get; set; }
        CadControl SymbolCAD { get; set; }
        CadControl SymbolMCAD { get; set; }
        IProject Project { get; set; }
        IProjectTree ProjectTree { get; set; }
        ISymbolTree SymbolProjectTree { get; set; }
        ISymbolTree SymbolTree { get; set; }
        /// <summary>
        /// The only property here without a setter: the map can be fetched but not replaced through
        /// this interface.
        /// </summary>
        Dictionary<string, ICircuitDesign> LiveDesigns { get; }
        Logger Logger { get; set; }
        Control ReportMain { get; set; }
        /// <summary>
        /// Three font maps: a font name to its list of file names, a full path to a file name, and
        /// in RegisteredFonts a flag per key.
        /// </summary>
        Dictionary<string, List<string>> FontNameToFileNames { get; set; }
        Dictionary<string, string> FontFullPathNameToFileNames { get; set; }
        Dictionary<string, bool> RegisteredFonts { get; set; }
        Dictionary<string, bool> ToolTipToggles { get; set; }
        LibraryManager LibraryManager { get; set; }

        /// <summary>
        /// Plain mode flags; each one is settable by any holder of the IApp.
        /// </summary>
        bool CloseAllDiagrams { get; set; }
        bool DrawMode { get; set; }
        bool DoubleClicked { get; set; }
        bool ExcuteNameEditor { get; set; }
        bool ExcuteProperty { get; set; }
        bool CmdShowPropertyPnl { get; set; }
        bool ViewWireColor { get; set; }
        bool EditReinforcementMode { get; set; }
    }
}
