/*
 * Maps menu and toolbar actions to drawing work on the active design, and reports through a bool
 * whether the action was carried out. Most methods follow one pattern: check a guard (document
 * kind, the "Edit Symbol Library" permission, or a non-null ActiveDesign), build a command object,
 * call Run, and on success store a RepeatType in _app.RepeatFactory. Other methods install an
 * interactive tool as the presentor's Controller and return at once, so the tool handles the
 * user's input from then on. Another group opens forms, some modeless and some modal, after an
 * optional Yes/No confirmation. The only state the class keeps is the floating connector window
 * and the original parent of the shared tree control it borrows; AddMfgConnector sets both and
 * connForm_FormClosing restores them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using ZenbeNex;
using ZenbeNex.Entity;
using ZenbeNex.Controller;
using ZenbeNex.Figure;
using ZenbeNex.Figures;
using ZenbeNex.Services;
using ZenbeNex.Services.TreeFilter;
// using Lemonade.Mathmatics.Matrices; (no file declares this namespace)

// using Lemonade.Geometry.AlgorithmExtended; (no file declares this namespace)
// using Lemonade.Geometry.Primitives; (no file declares this namespace)

using AccessConfigService;
using LocalizationPackage;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Services;
using WW.Cad.Drawing;

using CircuitDesignCommands;
using CircuitDesignCommands.DrawingCommand;

using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG; 
using CircuitDesignPresentor.Helper.Report;
using CircuitDesignPresentor.Helper.Setting;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Create.Symbol;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Popup;
using CircuitDesignPresentor.Model;
using CircuitDesignPresentor.Model.Symbol;
using CircuitDesignPresentor.Model.Symbol.Splice;
using CircuitDesignPresentor.Figures;
using CircuitDesignPresentor.Figures.Connector;
using CircuitDesignPresentor.Figures.Connector.Component;
using CircuitDesignPresentor.Figures.Protection;
using CircuitDesignPresentor.Figures.Terminal;
using CircuitDesignPresentor.Figures.Terminal.Component;
using CircuitDesignPresentor.Figures.ProcessObject;
using CircuitDesignPresentor.Figures.Symbol;
using CircuitDesignPresentor.Figures.Symbol.Splice;
using CircuitDesignPresentor.Gui.Connector.Const;
using CircuitDesignPresentor.Gui.Splice;
using CircuitDesignPresentor.Gui.Ground;
using CircuitDesignPresentor.Gui.Symbol;
using CircuitDesignPresentor.Gui.Circuit;
using CircuitDesignPresentor.Gui.Popup;
using CircuitDesignPresentor.Commands;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Edit.Symbol;
using CircuitDesignPresentor.Edit.MFG;
using CircuitDesignPresentor.Edit.Symbol.Action;

using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;

using ZenbeNex.Figure;
using ProjectSystem.Components;
using ProjectSystem.ObjectHelper;
using ProjectSystem.Util;

using System.Windows.Forms;
using System.Collections;
using ZenbeNex.Services.TreeFilter;
// using Lemonade.Models.TreeFitterHelper; (no file declares this namespace)
// using Lemonade.Models.Commands; (no file declares this namespace)
// using Lemonade.Models.FilterNode.Expression; (no file declares this namespace)
// using Lemonade.Models.FilterNode.Setting; (no file declares this namespace)
using CircuitDesignPackage.Fitter;
using LocalizationPackage;

using CircuitDesignPresentor.Fitter;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Services;
using WW.Cad.Drawing;

using CircuitDesignCommands;
using CircuitDesignCommands.DrawingCommand;

using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Helper.Report;
using CircuitDesignPresentor.Figures;
using CircuitDesignPresentor.Figures.Connector.Component;
using CircuitDesignPresentor.Create;

// using Lemonade.Models.Commands; (no file declares this namespace)
using CircuitDesignPresentor.Model;
using CircuitDesignPresentor.Create.Symbol;
using CircuitDesignPresentor.Model.Symbol;
using CircuitDesignPresentor.Gui.Splice;
using System.Windows.Forms;

using CircuitDesignPresentor.Gui.Selection;
using CircuitDesignPresentor.Figures.Connector;
using CircuitDesignPresentor.Figures.Terminal;
using CircuitDesignPresentor.Figures.Protection;
using CircuitDesignPresentor.Figures.ProcessObject;
using CircuitDesignPresentor.Figures.Symbol;
using CircuitDesignPresentor.Figures.Symbol.Splice;
using CircuitDesignPresentor.Model.Symbol.Splice;
using CircuitDesignPresentor.Gui.Connector.Const;
using CircuitDesignPresentor.Gui.Popup;
using CircuitDesignPresentor.Gui.MFG.Component;
using ZenbeNex.Controller;
using CircuitDesignPresentor.Core.Symbol;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Edit.MFG;
using CircuitDesignPresentor.Edit;
using ZenbeNex.Figure;
using CircuitDesignPresentor.Commands;
using ProjectSystem.Util;
using PanelUI.ProjectMgr;
// using Lemonade.Utility; (no file declares this namespace)
using CommPackage;
using System.Diagnostics;

// using Lemonade.Geometry.Primitives; (no file declares this namespace)
using CircuitDesignPresentor.Create.MFG;

using CreateObjectCommand = CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand;
using CreateCircuitCommand = CircuitDesignCommands.DrawingCommand.MFG.CreateCircuitCommand;




namespace ProjectSystem
{
    /// <summary>
    /// Command manager for drawing actions. Members such as _app, CurrentDesign and CAD are not
    /// declared here, so they are inherited from CmdMgr.
    /// </summary>
    public class DrawingCmdMgr : CmdMgr
    {
        /// <summary>
        /// The floating connector window while it is open, and null otherwise. AddMfgConnector
        /// builds a window only while this is null, so at most one exists at a time.
        /// connForm_FormClosing sets it back to null.
        /// </summary>
        DevExpress.XtraEditors.XtraForm connForm = null;
        /// <summary>
        /// The container that held MFGGuiHelper.Tree_GC_Conn before it was moved into connForm. It
        /// is kept so the tree can be put back when the window closes.
        /// </summary>
        Control parentControl = null;

        /// <summary>
        /// All state comes from the base class; this constructor only forwards the application
        /// object.
        /// </summary>
        public DrawingCmdMgr(AboveApp app)
            : base(app)
        {
        }


        #region DeviceModelsCommand

        /// <summary>
        /// Convenience overload that passes an empty request id to AddDevice(string).
        /// </summary>
        public bool AddDevice()
        {
            return AddDevice(string.Empty);
        }
        /// <summary>
        /// Runs CreateDeviceCommand on CurrentDesign. It returns false without doing anything
        /// unless the design has a logic document (CDocument).
        /// </summary>
        public bool AddDevice(string requestId)
        {
            if (!EnableLogicDocumentCommand) return false;

            CreateDeviceCommand actCmd = new CreateDeviceCommand(CurrentDesign, requestId);
            bool result = actCmd.Run();
            // The repeat type is stored only on success. A cancelled or failed command therefore
            // leaves the previous repeat target in place.
            if (result)
                _app.RepeatFactory.repeatType = RepeatType.Device;
            return result;
        }
        #endregion

        #region ConnectorModelsCommand
        public bool AddConnector()
        {
            // The active module name is compared with the string form of Apps.LogicGate. In any
            // other module this method does nothing and returns false.
            if(AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.LogicGate.ToString())
                return AddLogicConnector(string.Empty);
            return false;
        }
        /// <summary>
        /// Creates a connector of EntityType.Connector, forwarding requestId to the command. On
        /// success it makes Connector the repeat type.
        /// </summary>
        public bool AddLogicConnector(string requestId)
        {
            if (!EnableLogicDocumentCommand) return false;

            CreateConnectorCommand actCmd = new CreateConnectorCommand(CurrentDesign, EntityType.Connector, requestId);
            bool result = actCmd.Run();
            if (result)
                _app.RepeatFactory.repeatType = RepeatType.Connector;
            return result;
        }

        /// <summary>
        /// Shows the shared connector tree in a small tool window instead of running a command. A
        /// second call while the window is open does nothing, and the method returns true in both
        /// cases.
        /// </summary>
        public bool AddMfgConnector()
        {
            if(connForm == null)
            {
                // The parent must be read before Controls.Add below. A WinForms control has only
                // one parent, and adding it to connForm replaces that parent.
                parentControl = CircuitDesignPresentor.Helper.MFG.MFGGuiHelper.Tree_GC_Conn.Parent;

                connForm = new DevExpress.XtraEditors.XtraForm();
                // Adding the shared tree here removes it from its original container until
                // connForm_FormClosing moves it back.
                connForm.Controls.Add(CircuitDesignPresentor.Helper.MFG.MFGGuiHelper.Tree_GC_Conn);
                connForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                connForm.StartPosition = FormStartPosition.CenterParent;
                connForm.Width = 300;
                connForm.Height = 500;
                // TopMost keeps the 300 by 500 window above the other application windows.
                connForm.TopMost = true;
                connForm.Text = "커넥터 입력";
                // Show is modeless, so the method returns while the window stays open.
                connForm.Show();
                // Removing the handler before adding it keeps exactly one subscription. On a
                // freshly created form the removal has no effect.
                connForm.FormClosing -= new FormClosingEventHandler(connForm_FormClosing);
                connForm.FormClosing += new FormClosingEventHandler(connForm_FormClosing);
            }

            return true;
        }

        /// <summary>
        /// Runs the MFG sub-material command on _app.ActiveDesign. There is no document guard and
        /// no repeat type is stored, so the method simply returns the command's result.
        /// </summary>
        public bool AddMfgSubMaterial()
        {
            CircuitDesignCommands.DrawingCommand.MFG.CreateSubMaterialCommand actCmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateSubMaterialCommand(_app.ActiveDesign);
            bool result = actCmd.Run();
            return result;
        }

        /// <summary>
        /// Calls FrmInputOption on the command instead of Run. It always returns true, whatever
        /// happens in that call.
        /// </summary>
        public bool AddMfgInputOption()
        {
            CircuitDesignCommands.DrawingCommand.MFG.CreateInputOptionCommand actCmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateInputOptionCommand(_app.ActiveDesign);
            actCmd.FrmInputOption();
            return true;
        }

        /// <summary>
        /// Closing a form opened with Show disposes it along with the controls it still holds. The
        /// shared tree is therefore handed back to parentControl first, its old container is
        /// refreshed, and connForm is cleared so the next AddMfgConnector builds a new window.
        /// </summary>
        private void connForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            CircuitDesignPresentor.Helper.MFG.MFGGuiHelper.Tree_GC_Conn.Parent = parentControl;
            CircuitDesignPresentor.Helper.MFG.MFGGuiHelper.Tree_GC_Conn.Parent.Refresh();
            connForm = null;
        }

        /// <summary>
        /// Creates a table-style connector. A CreateConnectorInfo carrying type "Table" and
        /// Connector_MFG_Table is passed together with _app. On success it stores the same
        /// Connector repeat type as AddLogicConnector.
        /// </summary>
        public bool AddTableConnector()
        {
            if (!EnableLogicDocumentCommand) return false;

            CreateConnectorInfo data = new CreateConnectorInfo();
            data.CreateConnType = "Table";
            data.EntityType = EntityType.Connector_MFG_Table;
            CreateConnectorCommand actCmd = new CreateConnectorCommand(CurrentDesign, data, _app);
            bool result = actCmd.Run();
            if (result)
                _app.RepeatFactory.repeatType = RepeatType.Connector;

            return result;
        }

        /// <summary>
        /// Creates an UltrasonicWelding object through CreateConnectorCommand. This runs without
        /// the logic-document check used by AddLogicConnector.
        /// </summary>
        public bool AddUltraSonic()
        {

            CreateConnectorCommand actCmd = new CreateConnectorCommand(CurrentDesign, EntityType.UltrasonicWelding, string.Empty);
            bool result = actCmd.Run();
            if (result)
                _app.RepeatFactory.repeatType = RepeatType.UltraSonic;
            return result;
        }


        /// <summary>
        /// Creates an MFG joint through the fully qualified MFG CreateObjectCommand, the same type
        /// as the alias declared in the using list. On success it stores MFG_Joint as the repeat
        /// type.
        /// </summary>
        public bool AddJoint()
        {

            CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand actCmd = new CircuitDesignCommands.DrawingCommand.MFG.CreateObjectCommand(_app, _app.ActiveDesign, EntityType.Connector_MFG_Joint);
            bool result = actCmd.Run();
            if (result)
                _app.RepeatFactory.repeatType = RepeatType.MFG_Joint;
            return result;
        }

        /// <summary>
        /// Creates an MFG terminal through CreateConnectorCommand with an empty request id. There
        /// is no document guard.
        /// </summary>
        public bool AddTerminal()
        {

            CreateConnectorCommand actCmd = new CreateConnectorCommand(CurrentDesign, EntityType.Connector_MFG_Terminal, string.Empty);
            bool result = actCmd.Run();
            if (result)
                _app.RepeatFactory.repeatType = RepeatType.MFG_Terminal;
            return result;
        }

        /// <summary>
        /// Same as AddTerminal, but for EntityType.RingTerminal with the MFG_RingTerminal repeat
        /// type.
        /// </summary>
        public bool AddRingTerminal()
        {
            CreateConnectorCommand actCmd = new CreateConnectorCommand(CurrentDesign, EntityType.RingTerminal, string.Empty);
            bool result = actCmd.Run();
            if (result)
                _app.RepeatFactory.repeatType = RepeatType.MFG_RingTerminal;
            return result;
        }
        #endregion

        #region InlineConnectorModelsCommand
        /// <summary>
        /// Creates an inline connector on a design that has a logic document, and stores
        /// InlineConnector as the repeat type on success.
        /// </summary>
        public bool AddInlineConnector()
        {
            if (!EnableLogicDocumentCommand) return false;

            CreateInlineConnectorCommand actCmd = new CreateInlineConnectorCommand(CurrentDesign);
            bool result = actCmd.Run();
            if(result)
                _app.RepeatFactory.repeatType = RepeatType.InlineConnector;
            return result;
        }
        #endregion

        #region PinModelsCommand
        /// <summary>
        /// Creates a pin on a design that has a logic document, and stores Pin as the repeat type
        /// on success.
        /// </summary>
        public bool AddPin()
        {
            if (!EnableLogicDocumentCommand) return false;

            CreatePinCommand actCmd = new CreatePinCommand(CurrentDesign);
            bool result = actCmd.Run();
            if (result)
                _app.RepeatFactory.repeatType = RepeatType.Pin;
            return result;
        }
        #endregion

        #region WireModelsCommand
        /// <summary>
        /// Creates a wire on a design that has a logic document, and stores Wire as the repeat type
        /// on success.
        /// </summary>
        public bool AddWire()
        {
            if (!EnableLogicDocumentCommand) return false;

            CreateWireCommand actCmd = new CreateWireCommand(CurrentDesign);
            bool result = actCmd.Run();
            if(result)
                _app.RepeatFactory.repeatType = RepeatType.Wire;
            return result;
        }
        #endregion

        #region NetSegmentModelsCommand
        /// <summary>
        /// Creates a net through CreateNetCommand, but stores NetSegment as the repeat type on
        /// success.
        /// </summary>
        public bool AddNet()
        {
            if (!EnableLogicDocumentCommand) return false;

            CreateNetCommand actCmd = new CreateNetCommand(CurrentDesign);
            bool result = actCmd.Run();
            if(result)
                _app.RepeatFactory.repeatType = RepeatType.NetSegment;
            return result;
        }
        #endregion

        #region SpliceModelsCommand
        /// <summary>
        /// The two splice methods differ only in the numeric code given to CreateSpliceTypeCommand
        /// (4002 here, 4001 in AddSplitSplice) and in the repeat type they store.
        /// </summary>
        public bool AddCenterStripSplice()
        {
            if (!EnableLogicDocumentCommand) return false;

            CreateSpliceTypeCommand actCmd = new CreateSpliceTypeCommand(CurrentDesign, 4002);
            bool result = actCmd.Run();
            if(result)
                _app.RepeatFactory.repeatType = RepeatType.CenterStripSplice;
            return result;
        }

        public bool AddSplitSplice()
        {
            if (!EnableLogicDocumentCommand) return false;

            CreateSpliceTypeCommand actCmd = new CreateSpliceTypeCommand(CurrentDesign, 4001);
            bool result = actCmd.Run();
            if(result)
                _app.RepeatFactory.repeatType = RepeatType.SplitSplice;
            return result;
        }
        #endregion

        #region MulticoreModelsCommand
        /// <summary>
        /// The three multicore methods differ only in the EntityType passed to
        /// CreateMulticoreCommand (Shield, Twist, Coax) and in the matching repeat type.
        /// </summary>
        public bool AddMulticoreShield()
        {
            if (!EnableLogicDocumentCommand) return false;

            CreateMulticoreCommand actCmd = new CreateMulticoreCommand(CurrentDesign, EntityType.Multicore_Shield);
            bool result = actCmd.Run();
            if(result)
                _app.RepeatFactory.repeatType = RepeatType.Multicore_Shield;
            return result;
        }
        public bool AddMulticoreTwist()
        {
            if (!EnableLogicDocumentCommand) return false;

            CreateMulticoreCommand actCmd = new CreateMulticoreCommand(CurrentDesign, EntityType.Multicore_Twist);
            bool result = actCmd.Run();
            if(result)
                _app.RepeatFactory.repeatType = RepeatType.Multicore_Twist;

            return result;
        }
        public bool AddMulticoreCoax()
        {
            if (!EnableLogicDocumentCommand) return false;

            CreateMulticoreCommand actCmd = new CreateMulticoreCommand(CurrentDesign, EntityType.Multicore_Coax);
            bool result = actCmd.Run();
            if(result)
                _app.RepeatFactory.repeatType = RepeatType.Multicore_Coax;
            return result;
        }
        #endregion

        #region PlateModelsCommand
        /// <summary>
        /// The two plate methods differ only in the marker string passed to CreatePlateTypeCommand
        /// ("*" here, "@" in AddPlateSilver). Unlike the other creators, on success they also call
        /// _app.ActivateProperty(true).
        /// </summary>
        public bool AddPlateGold()
        {
            if (!EnableLogicDocumentCommand) return false;

            CreatePlateTypeCommand actCmd = new CreatePlateTypeCommand(CurrentDesign, "*");
            bool result = actCmd.Run();
            if(result)
            {
                _app.RepeatFactory.repeatType = RepeatType.PlateGold;
                _app.ActivateProperty(true);
            }
            return result;
        }
        public bool AddPlateSilver()
        {
            if (!EnableLogicDocumentCommand) return false;

            CreatePlateTypeCommand actCmd = new CreatePlateTypeCommand(CurrentDesign, "@");
            bool result = actCmd.Run();
            if(result)
            {
                _app.RepeatFactory.repeatType = RepeatType.PlateSilver;
                _app.ActivateProperty(true);
            }
            return result;
        }
        #endregion

        #region SymbolPinModelsCommand
        /// <summary>
        /// Creates a symbol pin. It requires the "Edit Symbol Library" permission and a design with
        /// a symbol document (SymDocument) rather than a logic one.
        /// </summary>
        public bool AddSymbolPin()
        {
            // Only the presence of the key in AuthPermissions is tested; its value is ignored. The
            // permission is checked before the document, so a user without it always gets the
            // localized message in the output window, even when no symbol document is open.
            if (!_app.AuthMgr.AuthPermissions.ContainsKey("Edit Symbol Library"))
            {
                string msg = _app.Localizer.GetCaption(MenuStrings.NoEditSymbolPermissions);
                _app.AppendOutputTxt(msg);
                return false;
            }

            if (!EnableSymbolDocumentCommand) return false;

            CircuitDesignCommands.DrawingCommand.Symbol.CreateSymbolPinCommand actCmd =
                new CircuitDesignCommands.DrawingCommand.Symbol.CreateSymbolPinCommand(CurrentDesign);
            bool result = actCmd.Run();
            if (result)
                _app.RepeatFactory.repeatType = RepeatType.SymbolPin;
            return result;
        }
        #endregion

        #region SymbolCavityModelsCommand
        /// <summary>
        /// Places hole numbers on a symbol. After the permission and symbol-document checks, it
        /// builds FrmHoleNumber with the label "Number", a starting value of "1" and CavityCount 0,
        /// then hands drawing over to SymbolHoleDrawTool.
        /// </summary>
        public bool AddHoleNumber()
        {
            if (!_app.AuthMgr.AuthPermissions.ContainsKey("Edit Symbol Library"))
            {
                string msg = _app.Localizer.GetCaption(MenuStrings.NoEditSymbolPermissions);
                _app.AppendOutputTxt(msg);
                return false;
            }

            if (!EnableSymbolDocumentCommand) return false;

            int migrationState = 0;
            int holes = 0;

            string holeNumber = "Number";

            FrmHoleNumber frm = new FrmHoleNumber(holeNumber, "1")
            {
                CavityCount = holes
            };

            // This check runs before the dialog is shown. A negative result logs
            // OutputHoleNumberOverZero and returns false, and the dialog never opens.
            if (frm.GetHoleNumber() < 0)
            {
                _app.AppendOutputTxt(MenuStrings.OutputHoleNumberOverZero);
                return false;
            }
            // Only OK installs the tool and sets the repeat type. A cancelled dialog still falls
            // through to return true.
            if (frm.ShowDialog() == DialogResult.OK)

            {
                // The tool gets the same form instance so it can read the values the user entered.
                // migrationState is passed as 0.
                SymbolHoleDrawTool tool = new SymbolHoleDrawTool(CurrentDesign, frm, migrationState);
                CurrentDesign.Presentor.Controller = tool;
                _app.RepeatFactory.repeatType = RepeatType.SymbolHole;
            } 
            return true;
        }
        #endregion

        #region ShowOrHideCavityBoundaryModelsCommand
        /// <summary>
        /// Toggles visibility of the symbol's cavity layer. The permission and symbol-document
        /// checks are the same as in AddSymbolPin.
        /// </summary>
        public bool ShowOrHideHoleBoundary()
        {
            if (!_app.AuthMgr.AuthPermissions.ContainsKey("Edit Symbol Library"))
            {
                string msg = _app.Localizer.GetCaption(MenuStrings.NoEditSymbolPermissions);
                _app.AppendOutputTxt(msg);
                return false;
            }

            if (!EnableSymbolDocumentCommand) return false;

            string category = SymbolLayerCategory.Cavity.ToString();
            // The layer is looked up by the enum member's name. When the container has no such
            // layer, the method returns false and nothing is redrawn.
            ILayer layer = CurrentDesign.Presentor.FigureContainer.GetLayer(category);
            if (layer == null) return false;
            bool visible = layer.CanVisible;
            visible = !visible;
            // The flag is flipped rather than set, so two calls restore the original state.
            layer.CanVisible = visible;
            // RenderAll(true) redraws the view so the visibility change appears at once.
            CurrentDesign.Presentor.View.RenderAll(true);
            return true;
        }
        #endregion

        #region TemplateModelsCommand
        /// <summary>
        /// Builds a template for the current symbol from options entered in FrmCSTemplateEditor.
        /// This path checks the permission but not for a symbol document. Cancelling the dialog
        /// returns false.
        /// </summary>
        public bool AddSymbolTemplate()
        {
            if (!_app.AuthMgr.AuthPermissions.ContainsKey("Edit Symbol Library"))
            {
                string msg = _app.Localizer.GetCaption(MenuStrings.NoEditSymbolPermissions);
                _app.AppendOutputTxt(msg);
                return false;
            }

            FrmCSTemplateEditor frm = new FrmCSTemplateEditor();
            if (frm.ShowDialog() != DialogResult.OK) return false;
            CSTemplateOptions opt = new CSTemplateOptions();
            opt.AutoSize = frm.IsAutoSize;
            // Minimum width and height are copied only when auto-size is off. With auto-size on
            // they keep the defaults of CSTemplateOptions.
            if (!opt.AutoSize)
            {
                opt.MinWidth = frm.TemplateWidth;
                opt.MinHeight = frm.TemplateHeight;
            }

            // The "as" cast gives the creator null when CAD is not a CadControl.
            CSTemplateCreator creator = new CSTemplateCreator(CAD as CadControl, opt);
            // The creator returns its changes as a list of undo-library actions instead of
            // applying them. UpdateActionInfo then runs the whole list against CurrentDesign, and
            // the view is redrawn afterwards.
            System.Collections.Generic.List<GuiLabs.Undo.AbstractAction> aActions = creator.UpdateActions();
            UpdateActionInfo info = new UpdateActionInfo(CurrentDesign, aActions);
            info.ExcuteActions();
            CurrentDesign.Presentor.View.RenderAll(true);
            return true;
        }
        public bool CheckHoleNumber()
        {
            return true;

        }

        #endregion



        #region Properties
        /// <summary>
        /// Logic-document commands need an active design whose CDocument is set. The &amp;&amp;
        /// stops at a null design, so the property never dereferences null.
        /// </summary>
        private bool EnableLogicDocumentCommand
        {
            get { return CurrentDesign != null && CurrentDesign.CDocument != null; }
        }
        /// <summary>
        /// Symbol-document commands need an active design whose SymDocument is set, with the same
        /// short-circuit on a null design.
        /// </summary>
        private bool EnableSymbolDocumentCommand
        {
            get { return CurrentDesign != null && CurrentDesign.SymDocument != null; }
        }
        #endregion

        #region TestCommand
        /// <summary>
        /// The three NodeWithSegmentTool methods differ only in the two booleans passed to the
        /// tool: (true, false) here, (false, false) for AddFakeSegment and (false, true) for
        /// AddNotInputLengthSegment. Each installs the tool and returns true right away.
        /// </summary>
        public bool AddSegment()
        {
            _app.ActiveDesign.Presentor.Controller =
                (IController)new NodeWithSegmentTool(_app.ActiveDesign, true, false);
            return true;
        }

        public bool AddFakeSegment()
        {
            _app.ActiveDesign.Presentor.Controller =
                (IController)new NodeWithSegmentTool(_app.ActiveDesign, false, false);
            return true;
        }
        public bool AddNotInputLengthSegment()
        {
            _app.ActiveDesign.Presentor.Controller =
                (IController)new NodeWithSegmentTool(_app.ActiveDesign, false, true);
            return true;
        }

        /// <summary>
        /// Installs the polyline variant of the segment tool, and returns true once it is
        /// installed.
        /// </summary>
        public bool AddMultiSegment()
        {
            _app.ActiveDesign.Presentor.Controller =
                (IController)new NodeWithPolySegmentTool(_app.ActiveDesign);
            return true;
        }

        /// <summary>
        /// Tube, clip, jig and the tape-group methods below each run the aliased MFG
        /// CreateObjectCommand for one EntityType and return its result. Unlike AddJoint, none of
        /// them stores a repeat type.
        /// </summary>
        public bool AddTube()
        {
            CreateObjectCommand actCmd = new CreateObjectCommand(_app, _app.ActiveDesign, EntityType.Connector_MFG_Tube);
            return actCmd.Run();
        }

        public bool AddClip()
        {
            CreateObjectCommand actCmd = new CreateObjectCommand(_app, _app.ActiveDesign, EntityType.Connector_MFG_Clip);
            return actCmd.Run();
        }

        public bool AddJig()
        {
            CreateObjectCommand actCmd = new CreateObjectCommand(_app, _app.ActiveDesign, EntityType.MFG_Jig);
            return actCmd.Run();
        }

        #region MFG Tape
        /// <summary>
        /// Creates MFG_Tape through the aliased CreateObjectCommand, like the other methods in this
        /// group.
        /// </summary>
        public bool AddTape()
        {
            CreateObjectCommand actCmd = new CreateObjectCommand(_app, _app.ActiveDesign, EntityType.MFG_Tape);
            return actCmd.Run();
        }

        public bool AddSleeving()
        {
            CreateObjectCommand actCmd = new CreateObjectCommand(_app, _app.ActiveDesign, EntityType.MFG_Sleeving);
            return actCmd.Run();
        }

        public bool AddSprialwrap()
        {
            CreateObjectCommand actCmd = new CreateObjectCommand(_app, _app.ActiveDesign, EntityType.MFG_Sprialwrap);
            return actCmd.Run();
        }

        public bool AddETC()
        {
            CreateObjectCommand actCmd = new CreateObjectCommand(_app, _app.ActiveDesign, EntityType.MFG_ETC);
            return actCmd.Run();
        }

        public bool AddProtector()
        {
            CreateObjectCommand actCmd = new CreateObjectCommand(_app, _app.ActiveDesign, EntityType.MFG_Protector);
            return actCmd.Run();
        }

        public bool AddGrommet()
        {
            CreateObjectCommand actCmd = new CreateObjectCommand(_app, _app.ActiveDesign, EntityType.MFG_Grommet);
            return actCmd.Run();
        }

        public bool AddMarkingTape()
        {
            CreateObjectCommand actCmd = new CreateObjectCommand(_app, _app.ActiveDesign, EntityType.MFG_MarkingTape);
            return actCmd.Run();
        }

        public bool AddCrossTape()
        {
            CreateObjectCommand actCmd = new CreateObjectCommand(_app, _app.ActiveDesign, EntityType.MFG_CrossTape);
            return actCmd.Run();
        }

        public bool AddBundleTape()
        {
            CreateObjectCommand actCmd = new CreateObjectCommand(_app, _app.ActiveDesign, EntityType.MFG_BundleTape);
            return actCmd.Run();
        }
        #endregion
        /// <summary>
        /// Runs the MFG_ETC creation command, the same call as AddETC.
        /// </summary>
        public bool AddEtcOnNode()
        {
            CreateObjectCommand actCmd = new CreateObjectCommand(_app, _app.ActiveDesign, EntityType.MFG_ETC);
            return actCmd.Run();
        }

        /// <summary>
        /// Runs the MFG_ETC creation command, the same call as AddETC and AddEtcOnNode.
        /// </summary>
        public bool AddEtcOnSegment()
        {
            CreateObjectCommand actCmd = new CreateObjectCommand(_app, _app.ActiveDesign, EntityType.MFG_ETC);
            return actCmd.Run();
        }

        /// <summary>
        /// Installs LinearAlignDimensionTool as the controller and returns true. The tool does the
        /// actual placing.
        /// </summary>
        public bool AddDimensionLine()//치수선 생성
        {
            _app.ActiveDesign.Presentor.Controller =
                (ZenbeNex.Controller.IController)new LinearAlignDimensionTool(_app.ActiveDesign);

            return true;
        }

        /// <summary>
        /// Installs LeaderLineTool as the controller and returns true.
        /// </summary>
        public bool AddLeaderLine()//지시선 생성
        {
            _app.ActiveDesign.Presentor.Controller =
                (ZenbeNex.Controller.IController)new LeaderLineTool(_app.ActiveDesign);

            return true;
        }

        /// <summary>
        /// AddCircuit passes false to CreateCircuitCommand and AddAutoCircuit passes true. Nothing
        /// else differs between them.
        /// </summary>
        public bool AddCircuit()
        {
            CreateCircuitCommand actCmd = new CreateCircuitCommand(_app.ActiveDesign, false);
            return actCmd.Run();
        }

        /// <summary>
        /// Runs the MFG command that inserts a row into the multibinded cavity info and returns its
        /// result.
        /// </summary>
        public bool InsertCavityInfoRow()
        {
            CircuitDesignCommands.DrawingCommand.MFG.InsertMultibindedCavityInfoRowCommand actCmd =
                new CircuitDesignCommands.DrawingCommand.MFG.InsertMultibindedCavityInfoRowCommand(_app.ActiveDesign);
            return actCmd.Run();
        }

        /// <summary>
        /// Runs the MFG command that removes a row from the multibinded cavity info.
        /// </summary>
        public bool RemoveCavityInfoRow()
        {
            CircuitDesignCommands.DrawingCommand.MFG.RemoveMultibindedCavityInfoRowCommand actCmd =
                new CircuitDesignCommands.DrawingCommand.MFG.RemoveMultibindedCavityInfoRowCommand(_app.ActiveDesign);
            return actCmd.Run();
        }

        public bool AddAutoCircuit()
        {
            CreateCircuitCommand actCmd = new CreateCircuitCommand(_app.ActiveDesign, true);
            return actCmd.Run();
        }

        /// <summary>
        /// Installs InsertNodeTool as the controller; node insertion happens later inside the tool.
        /// </summary>
        public bool InsertNode()
        {
            _app.ActiveDesign.Presentor.Controller = (IController)new InsertNodeTool(_app.ActiveDesign);
            return true;
        }
        #endregion

        #region MFG Menu
        /// <summary>
        /// Runs FindPathNodeToNodeCommand on the active design without a null check.
        /// </summary>
        public bool FindPathNodetoNode()
        {
            CircuitDesignCommands.DrawingCommand.MFG.FindPathNodeToNodeCommand actCmd =
                new CircuitDesignCommands.DrawingCommand.MFG.FindPathNodeToNodeCommand(_app.ActiveDesign);
            return actCmd.Run();
        }

        /// <summary>
        /// Runs the same command as FindPathNodetoNode, but returns false first when there is no
        /// active design.
        /// </summary>
        public bool FindPathAnalysis_MFG()
        {
            if (_app.ActiveDesign == null) return false;
            CircuitDesignCommands.DrawingCommand.MFG.FindPathNodeToNodeCommand actCmd =
                new CircuitDesignCommands.DrawingCommand.MFG.FindPathNodeToNodeCommand(_app.ActiveDesign);
            return actCmd.Run();
        }

        /// <summary>
        /// Installs ViewSegmentWireTool on the active design, or returns false when none is open.
        /// </summary>
        public bool SegmentWire_MFG()
        {
            if (_app.ActiveDesign == null) return false;
            ViewSegmentWireTool tool = new ViewSegmentWireTool(_app.ActiveDesign);
            _app.ActiveDesign.Presentor.Controller = tool;
            return true;
        }

        /// <summary>
        /// Installs ViewInlineNodeTool on the active design, or returns false when none is open.
        /// </summary>
        public bool ViewInline_MFG()//라인표시
        {
            if (_app.ActiveDesign == null) return false;
            ViewInlineNodeTool tool = new ViewInlineNodeTool(_app.ActiveDesign);
            _app.ActiveDesign.Presentor.Controller = tool;
            return true;
        }

        /// <summary>
        /// Runs the MFG SwapConnectorCommand on the active design and returns its result.
        /// </summary>
        public bool SwapConnector_MFG()
        {
            if (_app.ActiveDesign == null) return false;
            CircuitDesignCommands.DrawingCommand.MFG.SwapConnectorCommand actCmd =
                new CircuitDesignCommands.DrawingCommand.MFG.SwapConnectorCommand(_app.ActiveDesign);
            return actCmd.Run();
        }

        /// <summary>
        /// Opens the connection form modelessly and returns true without waiting for it to close.
        /// </summary>
        public bool WireConnection_MFG()//연결정보 보기
        {
            if (_app.ActiveDesign == null) return false;
            FrmMFGWireConnection _frm = new FrmMFGWireConnection(_app.ActiveDesign);
            _frm.Show();

            return true;
        }

        /// <summary>
        /// Opens the optimal-path form modelessly, then calls Select to give it focus.
        /// </summary>
        public bool OptimalPathReport_MFG()
        {
            if (_app.ActiveDesign == null) return false;

            FrmOptimalPathSpreadForm _frm = new FrmOptimalPathSpreadForm(_app, _app.ActiveDesign);
            _frm.Show();
            _frm.Select();

            return true;
        }

        /// <summary>
        /// Asks for confirmation and then computes item data once. The result is pushed into the
        /// shared item panel and into a modal FrmMFGItemAnalysis.
        /// </summary>
        public bool ItemAnalysis_MFG()
        {
            if (_app.ActiveDesign == null) return false;

            // Answering No returns false before any analysis runs.
            if (XtraMessageBox.Show("Analyze item information?", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No)
                return false;
            
            Dictionary<string, TopologyItemData> _itemdata = TopologyHelper.GetItemAnalysisData(_app.ActiveDesign);

            //아이템 분석을 PnlItemData으로 표시하기 위한 기능추가
            PnlItemData _pnlitemdata = MFGGuiHelper.Tree_UC_ItemPanel as PnlItemData;
            // The panel is filled and refreshed before the modal dialog opens, so both show the
            // same data while the dialog is up.
            _pnlitemdata._itemdata = _itemdata;
            _pnlitemdata.SetRefreshText();
            _pnlitemdata.SetSelectList();
            // The selection-changed handler is called directly with null arguments to rerun its
            // logic against the new data, without any real change in the combo box.
            _pnlitemdata.comboBoxEdit1_SelectedValueChanged(null, null);

            FrmMFGItemAnalysis _frm = new FrmMFGItemAnalysis(_itemdata);
            _frm.ShowDialog();

            return true;
        }

        /// <summary>
        /// After a Yes/No confirmation, opens FrmSingleProductDesign under a wait cursor. Show is
        /// modeless, so the cursor returns to Default as soon as the form has been built and shown,
        /// not when it closes.
        /// </summary>
        public bool SingleHarnessDesign_MFG()
        {
            if (XtraMessageBox.Show("단품도면을 생성하시겠습니까?", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No)
                return false;

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            FrmSingleProductDesign _frm = new FrmSingleProductDesign(_app);
            _frm.Show();
            System.Windows.Forms.Cursor.Current = Cursors.Default;

            return true;
        }

        /// <summary>
        /// The three ChangeConnectorType methods each confirm with a localized message and then
        /// call MFGHelper.ChangeConnectorFigureType. Only the figure-type string ("Text", "Table",
        /// "Symbol") differs; an empty string and 0 are always passed.
        /// </summary>
        public bool ChangeConnectorType_Text_MFG()
        {
            string msg = _app.Localizer.GetCaption(MenuStrings.Dialog_Message_ChangeConnectorFigureType_Text);
            if (XtraMessageBox.Show(msg, "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No)
                return false;

            MFGHelper.ChangeConnectorFigureType(_app, "Text", string.Empty, 0);
            return true;
        }

        public bool ChangeConnectorType_Table_MFG()
        {
            string msg = _app.Localizer.GetCaption(MenuStrings.Dialog_Message_ChangeConnectorFigureType_Table);
            if (XtraMessageBox.Show(msg, "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No)
                return false;

            MFGHelper.ChangeConnectorFigureType(_app, "Table", string.Empty, 0);
            return true;
        }

        public bool ChangeConnectorType_Symbol_MFG()
        {
            string msg = _app.Localizer.GetCaption(MenuStrings.Dialog_Message_ChangeConnectorFigureType_Symbol);
            if (XtraMessageBox.Show(msg, "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No)
                return false;

            MFGHelper.ChangeConnectorFigureType(_app, "Symbol", string.Empty, 0);
            return true;
        }

        /// <summary>
        /// Confirms with a localized message, then calls MFGHelper.AddSymbolDrawings with the
        /// application. It returns true after confirmation whatever that call does.
        /// </summary>
        public bool AddSymbolDrawings()
        {
            string msg = _app.Localizer.GetCaption(MenuStrings.Dialog_Message_AddSymbolDrawings);
            if (XtraMessageBox.Show(msg, "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No)
                return false;

            MFGHelper.AddSymbolDrawings(_app);
            return true;
        }

        #endregion

        #region OpenProperty
        /// <summary>
        /// Returns false when no design is open; otherwise ContextMenuHelper.PropertyPanelControl
        /// handles the property panel.
        /// </summary>
        public bool OpenProperty()
        {
            if (_app.ActiveDesign == null)
                return false;

            ContextMenuHelper.PropertyPanelControl(_app);
            return true;
        }
        #endregion

        #region ShowSymbol
        /// <summary>
        /// ShowSymbol and HideSymbol run ShowSymbolCommand with true and false respectively.
        /// </summary>
        public bool ShowSymbol()
        {
            ShowSymbolCommand actCmd = new ShowSymbolCommand(_app.ActiveDesign, true);
            return actCmd.Run();
        }
        public bool HideSymbol()
        {
            ShowSymbolCommand actCmd = new ShowSymbolCommand(_app.ActiveDesign, false);
            return actCmd.Run();
        }
        #endregion


        /// <summary>
        /// Installs LabelTool, which unlike most tools here also receives the application object.
        /// </summary>
        public bool AddLabel()
        {
            _app.ActiveDesign.Presentor.Controller = (IController)new LabelTool(_app, _app.ActiveDesign);
            return true;
        }

        /// <summary>
        /// Opens the same form as OptimalPathReport_MFG, without the null-design check or the
        /// Select call.
        /// </summary>
        public bool YBK1()
        {
            FrmOptimalPathSpreadForm _frm = new FrmOptimalPathSpreadForm(_app, _app.ActiveDesign);
            _frm.Show();
            return true;
        }

        /// <summary>
        /// Builds one circuit design per part number found in the active design, showing progress
        /// as it goes. The results go into a dictionary keyed by part number, which is handed to
        /// FrmMFGPartDrawing.
        /// </summary>
        public bool ICS2()
        {
            ICircuitDesign design = _app.ActiveDesign;
            IEnumerable<MFGPartNumberData> partList = ReportQueries.FindPartList<MFGPartNumberData>(design);
            PartDrawingCreator creator = new PartDrawingCreator(design);
            Dictionary<string, ICircuitDesign> partDrawings = new Dictionary<string, ICircuitDesign>();

            Stopwatch watch = new Stopwatch();
            watch.Start();

            // Progress runs from 0 to N in steps of 1, where N is the part count. For N = 3, the
            // first pass moves the bar to 1 and shows "1 / 3".
            FrmMFGProgress _frmProgress = new FrmMFGProgress();
            _frmProgress.labelControl1.Text = "Create partnumber drawings";
            _frmProgress.labelControl2.Text = "0 / " + partList.Count();
            _frmProgress.progressBarControl1.EditValue = 0;
            _frmProgress.labelControl1.Refresh();
            _frmProgress.progressBarControl1.Refresh();
            _frmProgress.labelControl2.Refresh();
            _frmProgress.progressBarControl1.Properties.Step = 1;
            _frmProgress.progressBarControl1.Properties.Minimum = 0;
            _frmProgress.progressBarControl1.Properties.Maximum = partList.Count();
            _frmProgress.Show();

            int count = 0;
            foreach (MFGPartNumberData part in partList)
            {
                count++;
                // Progress is advanced before GetCircuitDesign runs, so the labels name the part
                // that is currently being built.
                _frmProgress.progressBarControl1.PerformStep();
                _frmProgress.labelControl1.Text = part.PartNumber;
                _frmProgress.labelControl2.Text = count.ToString() + " / " + partList.Count();
                // Elapsed time is shown as hh:mm:ss plus hundredths. Milliseconds / 10 turns, for
                // example, 1.234 s into "00:00:01.23 sec".
                _frmProgress.labelControl3.Text = string.Format("{0:00}:{1:00}:{2:00}.{3:00}",
                    watch.Elapsed.Hours, watch.Elapsed.Minutes, watch.Elapsed.Seconds, watch.Elapsed.Milliseconds / 10) + " sec";
                // The loop runs on the UI thread, so Update forces the labels and bar to repaint
                // before the next part is built.
                _frmProgress.Update();

                ICircuitDesign partDesign = creator.GetCircuitDesign(part);
                // Dictionary.Add throws ArgumentException if two parts share a PartNumber, which
                // ends the loop with the progress form still open.
                partDrawings.Add(part.PartNumber, partDesign);
            }

            watch.Stop();
            _frmProgress.Close();

            FrmMFGPartDrawing _frm = new FrmMFGPartDrawing(partDrawings);
            _frm.Show();
            // Build is called after Show, so the form is already visible while its content is
            // built.
            _frm.Build();
            return true;
        }

        /// <summary>
        /// Returns false when no design is open. Otherwise it queries the wire list and passes it
        /// to SublistBuilder, whose ordered records are shown in a modeless SublistForm.
        /// </summary>
        public bool PHS3()
        {
            if (_app.ActiveDesign == null)
                return false;

            IEnumerable<MFGWireData> wireList 
                = ReportQueries.FindWireList<MFGWireData>(_app.ActiveDesign);

            SublistBuilder builder 
                = new SublistBuilder(_app.ActiveDesign, wireList);

            List<WireSublistRecord> orderList = builder.GetSubListData();

            SublistForm _frmSublist = new SublistForm(orderList);
            _frmSublist.Show();


            return true;
        }
    }
}
