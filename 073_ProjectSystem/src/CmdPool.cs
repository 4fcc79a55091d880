/*
 * Keeps a registry of named commands, each a parameterless delegate that returns bool, plus a
 * keyboard map from modifier mask and key to command name. Commands are registered with
 * AddCommand, either by name or by a BarButtonItem whose name comes from its Tag string or else
 * its Name. Keyboard dispatch runs GetCombinationKey, then GetCommandNameByKey, then GetCommand.
 * GetCommand refuses commands in the read-only-support set while the active design is ReadOnly. A
 * separate set records commands that need no active diagram; its values are always 0 and only key
 * presence matters.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LocalizationPackage;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor;
using DevExpress.XtraBars;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.View;
using MongoRepository;
using CircuitDesignPresentor.Settings;
using MongoRepository.Defaults;
using CircuitDesignPackage.Misc;
using CircuitDesignCommands;
using DevExpress.XtraEditors;
using CircuitDesignPresentor.Editor.Drawing.Labels;
using CircuitDesignCommands.DrawingCommand;
using CircuitDesignCommands.DrawingCommand.AssistiveToosmCmds;
using CircuitDesignCommands.DrawingCommand.ViewportCommands;
using CircuitDesignCommands.EditCommand;
using CircuitDesignCommands.RepeatCmds;
using CircuitDesignCommands.SharedCommand;
using CircuitDesignCommands.SplicingCommand;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Simulation;
using CircuitDesignPresentor.Print;
using CircuitDesignPresentor.Gui.DesignSettings;
using System.Diagnostics;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using CircuitDesignPresentor.Controls;
using CircuitDesignPresentor.Settings.ConnectivityLayout;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Gui.Simulation;
using CircuitDesignPresentor.Gui.Project;
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPresentor.Gui.CapInspector;
using CircuitDesignPresentor.Gui.Help;
using CircuitDesignPresentor.Gui.Print;
using ProjectSystem.Util;
using Utility.WinForm;
using CircuitDesignPresentor.Properties;
using DevExpress.XtraTabbedMdi;
using NetDataPkg;
using AccessConfigService;
using CircuitDesignPackage;

namespace ProjectSystem
{
    public class CmdPool
    {
        /// <summary>
        /// The bool result is the command's own success flag. CmdPool itself never invokes it.
        /// </summary>
        public delegate bool ExcuteCommand();

        /// <summary>
        /// The modifier flags are OR-ed into one mask, so Ctrl+Shift is 1|4 = 5 and 0 means no
        /// modifier. Each mask value gets its own key-to-name dictionary.
        /// </summary>
        public const int OnControlKey = 1; /* 0001*/
        public const int OnAltKey = 1 << 1;/* 0010*/
        public const int OnShiftKey = 1 << 2; /* 0100*/

        /// <summary>
        /// CommandName to Excutable function
        /// </summary>
        private Dictionary<string, ExcuteCommand> _commands = null;

        /// <summary>
        /// KeyCode Combination (ex: F2, Ctrl + f2) to detail command name
        ///         Each KeyCode cotains command string
        ///         (ex: Ctrl => NewFile, Shift => SaveFile, Alt => Exit)
        ///         Each KeyCode contains detailed command string about that key
        /// </summary>
        private Dictionary<int, Dictionary<Keys, string>> _combiKeyToCmdsByKeyCodeMap = null;

        /// <summary>
        /// Active App Design is not required
        /// ex) tab, print tab,...
        /// </summary>
        private Dictionary<string, int> _noneRequiredActiveDiagramCommands = null;

        /// <summary>
        /// If read mode, the following commands should be passed that surpport command
        ///  ex) If dsgn.Drc == true, Drc feature should be treated.
        /// </summary>
        private Dictionary<string, int> _readOnlySupportDiagramCommands = null;

        /// <summary>
        /// Every button given to the BarButtonItem overload of AddCommand is appended here, even
        /// when its registration returned false.
        /// </summary>
        private List<BarButtonItem> _barButtonItems = null;
        private IApp _app = null;

        /// <summary>
        /// Key : Command,
        /// Value : User Group List
        /// </summary>
        private Dictionary<string, List<string>> _permissionSet = null;

        #region func
        /// <summary>
        /// All maps start empty. Nothing resolves until AddCommand has been called.
        /// </summary>
        public CmdPool(IApp app)
        {
            _app = app;
            _commands = new Dictionary<string, ExcuteCommand>();
            _combiKeyToCmdsByKeyCodeMap = new Dictionary<int, Dictionary<Keys, string>>();
            _noneRequiredActiveDiagramCommands = new Dictionary<string, int>();
            _readOnlySupportDiagramCommands = new Dictionary<string, int>();
            _permissionSet = new Dictionary<string, List<string>>();

            _barButtonItems = new List<BarButtonItem>();
        }

        /// <summary>
        /// The read-only test runs first. A command in _readOnlySupportDiagramCommands yields null
        /// and writes a message to the output pane whenever an active design exists and is
        /// ReadOnly.
        /// </summary>
        public ExcuteCommand GetCommand(string commandName)
        {
            if(IsReadOnlySupportCommand(commandName))
            {
                ICircuitDesign dsgn = _app.ActiveDesign;
                if (dsgn != null && dsgn.ReadOnly)
                {
                    //Cannot execute - In Read mode
                    _app.AppendOutputTxt(MenuStrings.MSG_CannotExcuteInReadModeDesignn);
                    return null;
                }
            }
            


            // Empty and unregistered names both give null, so callers must null-check before
            // invoking the result.
            if (string.IsNullOrEmpty(commandName)) return null;

            if (_commands.ContainsKey(commandName)) return _commands[commandName];
            return null;
        }

        public ExcuteCommand GetCommand(BarButtonItem item)
        {
            // The name is resolved exactly as at registration: the Tag string if it is non-empty,
            // otherwise the item's Name.
            string name = CommandName(item);

            return GetCommand(name);
        }

        /// <summary>
        /// Because the call goes through GetCommand, the read-only refusal applies to shortcuts as
        /// well as to buttons.
        /// </summary>
        public ExcuteCommand GetCommandByKey(Keys keyCode, int functionKeyCombination)
        {
            string commandName = GetCommandNameByKey(keyCode, functionKeyCombination);
            if (string.IsNullOrEmpty(commandName)) return null;
            return GetCommand(commandName);
        }

	    /// <summary>
	    /// For example, Ctrl+Alt gives 1|2 = 3, which must match the functionKeyCombination the
	    /// command was registered with.
	    /// </summary>
	    public int GetCombinationKey (KeyEventArgs e)
	    {
            int key = 0;
            if (e.Control) key |= OnControlKey;
            if (e.Alt) key |= OnAltKey;
            if (e.Shift) key |= OnShiftKey;
            return key;
	    }

        /// <summary>
        /// Returns "" rather than null both when no command uses this modifier mask and when the
        /// key is unmapped for that mask.
        /// </summary>
        public string GetCommandNameByKey(Keys keyCode, int functionKeyCombination)
        {
            string commandName = "";
            if (!_combiKeyToCmdsByKeyCodeMap.ContainsKey(functionKeyCombination)) return commandName;
            
            Dictionary<Keys, string> dic = _combiKeyToCmdsByKeyCodeMap [functionKeyCombination];
            if (dic.ContainsKey (keyCode)) commandName = dic [keyCode];
            return commandName;
        }

        /// <summary>
        /// An empty or already-registered name returns false before the key maps are touched. A key
        /// already taken under the same mask keeps its first command: the later one is only logged
        /// and still returns true. With the default readOnlyModeSpport=true, the command is added
        /// to the set that GetCommand refuses in read-only designs.
        /// </summary>
        public bool AddCommand(string commandName, ExcuteCommand command, Keys keyCode, int functionKeyCombination, bool readOnlyModeSpport = true)
        {
            if (string.IsNullOrEmpty(commandName)) return false;
            if (_commands.ContainsKey(commandName)) return false;
            if (!_commands.ContainsKey(commandName)) _commands.Add(commandName, command);
            else Debug.WriteLine("Command name collision: " + commandName);

            //Commands by key code initialization
            Dictionary<Keys, string> commandsByKeyCode = null;
            // The inner dictionary for the mask is created on first use, even when keyCode is
            // None.
            if (_combiKeyToCmdsByKeyCodeMap.ContainsKey(functionKeyCombination))
            {
                commandsByKeyCode = _combiKeyToCmdsByKeyCodeMap[functionKeyCombination];
            }
            else
            {
                commandsByKeyCode = new Dictionary<Keys, string>();
                _combiKeyToCmdsByKeyCodeMap.Add(functionKeyCombination, commandsByKeyCode);
            }

            // Keys.None registers the command by name only, with no shortcut.
            if (keyCode != Keys.None)
            {
                if (!commandsByKeyCode.ContainsKey(keyCode))
                    commandsByKeyCode.Add(keyCode, commandName);
                else Debug.WriteLine("Command key collision: " + commandName);
            }

            if (readOnlyModeSpport)
                AddReadOnlySupportCommand(commandName);

            return true;
        }

        /// <summary>
        /// Shift+R is special-cased. The delegate is stored under "Repeat" with that shortcut, and
        /// under the button's own name with no key. For example, a button tagged "FileNew"
        /// registered with Keys.R and OnShiftKey gives "Repeat" on Shift+R and "FileNew" by name.
        /// The returned value reflects only the first registration.
        /// </summary>
        public bool AddCommand(BarButtonItem barButton, ExcuteCommand command, Keys keyCode, int functionKeyCombination, bool readOnlyModeSpport = true)
        {
            if (barButton == null) return false;

            string itemName = CommandName(barButton);
            string name = itemName;
            if ((keyCode == Keys.R) && (functionKeyCombination == CmdPool.OnShiftKey)) name = "Repeat";
            bool success = AddCommand(name, command, keyCode, functionKeyCombination, readOnlyModeSpport);
            if (itemName != name) AddCommand(itemName, command, Keys.None, functionKeyCombination, readOnlyModeSpport);
            _barButtonItems.Add(barButton);
            return success;
        }

        public List<BarButtonItem> BarButtonItems { get { return _barButtonItems; } }

        /// <summary>
        /// Returns false for an empty name or for a command that is already marked.
        /// </summary>
        public bool AddNoneRequireActiveDiagramCommand(BarButtonItem item)
        {
            string commandName = CommandName(item);
            if (string.IsNullOrEmpty(commandName)) return false;
            if (_noneRequiredActiveDiagramCommands.ContainsKey(commandName)) return false;
            _noneRequiredActiveDiagramCommands.Add(commandName, 0);

            return true;
        }

        public bool IsNoneRequiredActiveDiagramCommand(BarButtonItem item)
        {
            string commandName = CommandName(item);
            return _noneRequiredActiveDiagramCommands.ContainsKey(commandName);
        }

        public bool IsNoneRequiredActiveDiagramCommand(string commandName)
        {
            return _noneRequiredActiveDiagramCommands.ContainsKey(commandName);
        }

        public bool AddReadOnlySupportCommand(BarButtonItem item)
        {
            string commandName = CommandName(item);
            if (string.IsNullOrEmpty(commandName)) return false;
            if (_readOnlySupportDiagramCommands.ContainsKey(commandName)) return false;
            _readOnlySupportDiagramCommands.Add(commandName, 0);
            return true;
        }

        public bool AddReadOnlySupportCommand(string commandName)
        {
            if (string.IsNullOrEmpty(commandName)) return false;
            if (_readOnlySupportDiagramCommands.ContainsKey(commandName)) return false;
            _readOnlySupportDiagramCommands.Add(commandName, 0);
            return true;
        }

        /// <summary>
        /// Unlike the string overload, this one does not guard against an empty name before the
        /// lookup.
        /// </summary>
        public bool IsReadOnlySupportCommand(BarButtonItem item)
        {
            string commandName = CommandName(item);
            return _readOnlySupportDiagramCommands.ContainsKey(commandName);
        }

        public bool IsReadOnlySupportCommand(string commandName)
        {
            if (string.IsNullOrEmpty(commandName)) return false;
            return _readOnlySupportDiagramCommands.ContainsKey(commandName);
        }

        /// <summary>
        /// The item must be non-null. Two buttons with the same Tag string resolve to the same
        /// command name.
        /// </summary>
        private string CommandName(BarButtonItem item)
        {
            string name = item.Tag as string;
            if (!string.IsNullOrEmpty(name)) return name; //ex) "FirstRun", "FileNew";
            name = item.Name;

            return name;
        }
        #endregion /*func*/
    }
}
