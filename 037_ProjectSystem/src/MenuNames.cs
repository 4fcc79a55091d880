/*
 * Names the keys under which MenuGuis stores and looks up ribbon page groups, quick-access items
 * and panel items. Registration and lookup match only when both use the same string; the
 * dictionaries compare keys by exact, case-sensitive string value. The fields are static readonly
 * rather than const, so callers read the values from this class at run time instead of embedding
 * copies of them.
 */
namespace ProjectSystem
{
    public static class MenuNames
    {
        #region Ribbon Group
        /// <summary>
        /// Of this block, MenuGuis.ActivateRibbons toggles Wire, Component, Pin, AnnotationAdd,
        /// Edit and Clipboard by the diagram's read-only state. Util and Report are not in that
        /// list.
        /// </summary>
        public readonly static string RibbonWire = "Wire";
        public readonly static string RibbonComponent = "Component";
        public readonly static string RibbonPin = "Pin";
        public readonly static string RibbonAnnotationAdd = "AnnotationAdd";
        public readonly static string RibbonEdit = "Edit";
        public readonly static string RibbonClipboard = "Clipboard";
        public readonly static string RibbonUtil = "Util";
        public readonly static string RibbonReport = "Report";
        /// <summary>
        /// ActivateRibbons leaves these groups alone. Once registered, they change only through the
        /// all-group switches in Activate and UnActivate.
        /// </summary>
        public readonly static string RibbonMfgData = "MfgData";
        public readonly static string RibbonMfgReport = "MfgReport";
        public readonly static string RibbonMfgLayout = "MfgLayout";
        public readonly static string RibbonMfgComponent = "MfgComponent";
        public readonly static string RibbonMfgDetailSetting = "MfgDetailSetting";
        public readonly static string RibbonMfgAnnotation = "MfgAnnotation";
        public readonly static string RibbonMfgEdit = "MfgEdit";
        public readonly static string RibbonMfgClipboard = "MfgClipboard";
        public readonly static string RibbonMfgManagement = "MfgManagement";
        public readonly static string RibbonMfgEtc = "MfgEtc";
        public readonly static string RibbonMfgAnalysis = "MfgAnalysis";
        public readonly static string RibbonMfgItemAnalysis = "MfgItemAnalysis";
        public readonly static string RibbonMfgAnalysisView = "MfgAnalysisView";
        public readonly static string RibbonMfgBridge = "MfgBridge";


        /// <summary>
        /// Like the groups above, these are reached only by the all-group switches, not by
        /// ActivateRibbons.
        /// </summary>
        public readonly static string RibbonSubECD = "SubECD";
        public readonly static string RibbonSubGroupData = "SubGroupData";
        public readonly static string RibbonSubGroupWork = "SubGroupWork";
        public readonly static string RibbonSubReport = "SubReport";

        /// <summary>
        /// Symbol groups are likewise outside the ActivateRibbons list.
        /// </summary>
        public readonly static string RibbonSymbolComponent = "SymbolComponent";
        public readonly static string RibbonSymbolAnnotation = "SymbolAnnotation";
        public readonly static string RibbonSymbolEdit = "SymbolEdit";
        public readonly static string RibbonSymbolClipboard = "SymbolClipboard";
        public readonly static string RibbonSymbolUtil = "SymbolUtil";

        public readonly static string RibbonManager = "Manager";

        /// <summary>
        /// These four complete the ten groups that ActivateRibbons enables or disables.
        /// </summary>
        public readonly static string RibbonShape = "Shape";
        public readonly static string RibbonStyle = "Style";
        public readonly static string RibbonAnnotationDetail = "AnnotationDetail";
        public readonly static string RibbonTable = "Table";

        public readonly static string RibbonCamera = "Camera";

        public readonly static string RibbonWindow = "Window";
        /// <summary>
        /// Panel is the one group that UnActivate turns back on after disabling everything.
        /// </summary>
        public readonly static string RibbonPanel = "Panel";
        #endregion


        #region Quick Access Toolbar
        /// <summary>
        /// Save, SaveAll, Undo, Redo and Print are set explicitly by Activate and UnActivate.
        /// OpenProject and NewProject are not named there, so they keep whatever state they have.
        /// </summary>
        public readonly static string QuickAccessOpenProject = "OpenProject";
        public readonly static string QuickAccessNewProject = "NewProject";
        public readonly static string QuickAccessSave = "Save";
        public readonly static string QuickAccessSaveAll = "SaveAll";
        public readonly static string QuickAccessUndo = "Undo";
        public readonly static string QuickAccessRedo = "Redo";
        public readonly static string QuickAccessPrint = "Print";
        #endregion

        #region Panel Bar Item
        /// <summary>
        /// Keys for AddPanelBarItem. Each key lives in one of two separate dictionaries chosen by
        /// the logic flag, so it only has to be unique within that one.
        /// </summary>
        public readonly static string PanelOpenProject = "PanelItemOpenProject";
        public readonly static string PanelNewProject = "PanelItemNewProject";
        public readonly static string PanelProjectSubMenu = "PanelItemProjectSubMenu";
        public readonly static string PanelAddFolder = "PanelItemAddFolder";
        public readonly static string PanelReoderSheetNumbers = "PanelItemReoderSheetNumbers";
        public readonly static string PanelAddDiagram = "PanelItemAddDiagram";
        public readonly static string PanelRefreshProject = "PanelRefreshProject";
        public readonly static string PanelPrintSubMenu = "PanelItemPrintSubMenu";
        public readonly static string PanelWireAutoDescription = "PanelWireAutoDescription";
        public readonly static string PanelEcdUpdate = "PanelEcdUpdate";
        #endregion
    }
}
