/*
 * Keeps a registry of named commands, each a delegate returning bool, with their keyboard
 * shortcuts and two name sets. One set marks commands for read-only handling and the other marks
 * commands usable without an active diagram. Callers register through AddCommand, either by name
 * or by toolbar button, and the pool files each shortcut under a modifier bitmask and keeps the
 * button list. Lookups by name, by button or by key all end in GetCommand, which refuses flagged
 * commands while the active design is read-only. CmdMgr is the base for command groups that reach
 * the active design and its presentor.
 */
using CircuitDesignPackage.Document;
using DevExpress.XtraBars;
using LocalizationPackage;
using ZenbeNex;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;

namespace ProjectSystem
{
    #region // CmdPool and CmdMgr



    public partial class CmdPool
    {
        public delegate bool ExcuteCommand();
        /// <summary>
        /// Modifier flags are single bits so they can be ORed together: Ctrl+Shift is 1 | 4 = 5,
        /// and 0 means no modifier.
        /// </summary>
        public const int OnControlKey = 1 << 0;
        public const int OnAltKey = 1 << 1;
        public const int OnShiftKey = 1 << 2;

        Dictionary<string, ExcuteCommand> _commands;
        /// <summary>
        /// Two-level shortcut table: the outer key is the modifier bitmask and the inner table maps
        /// a key code to a command name, so Ctrl+S and plain S are separate entries.
        /// </summary>
        Dictionary<int, Dictionary<Keys, string>> _combiKeyToCmdsByKeyCodeMap; // key: combination of OnControlKey, OnAltKey, OnShiftKey
        /// <summary>
        /// These dictionaries act as name sets: only ContainsKey is consulted, and every stored
        /// value is 0.
        /// </summary>
        Dictionary<string, int> _noneRequiredActiveDiagramCommands;
        Dictionary<string, int> _readOnlySupportDiagramCommands;
        List<BarButtonItem> _barButtonItems;
        IApp _app;

        //permission set 
        Dictionary<string, List<string>> _permissionSet;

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

        public List<BarButtonItem> BarButtonItems
        {
            get { return _barButtonItems; }
        }

        public Dictionary<string, ExcuteCommand> Commands
        {
            get { return _commands; }
        }
        /// <summary>
        /// The read-only rule is checked first. A name in the read-only set is refused, with
        /// MSG_NO_UPDATE written to the output, whenever an active design exists and is read-only.
        /// Otherwise the method returns the registered delegate, or null for an empty or unknown
        /// name.
        /// </summary>
        public ExcuteCommand GetCommand(string commandName)
        {
            if (IsReadOnlySupportCommand(commandName))
            {
                ICircuitDesign design = _app.ActiveDesign;
                if (design != null && design.ReadOnly)
                {
                    _app.AppendOutputTxt(MenuStrings.MSG_NO_UPDATE);
                    return null;
                }
            }

            if (string.IsNullOrEmpty(commandName))
                return null;

            if (_commands.ContainsKey(commandName))
                return _commands[commandName];

            return null;

        }
        /// <summary>
        /// Resolves the button's name with the same Tag-then-Name rule used at registration, so a
        /// button registered by its Tag is found by its Tag.
        /// </summary>
        public ExcuteCommand GetCommand(BarButtonItem item)
        {
            string commandName = CommandName(item);
            return GetCommand(commandName);
        }

        /// <summary>
        /// Returns null when nothing is bound to that key under exactly this modifier mask; for
        /// example, Shift+R bound under mask 4 is not found with mask 5.
        /// </summary>
        public ExcuteCommand GetCommandByKey(Keys keyCode, int functionKeyCombination)
        {
            string commandName = GetCommandNameByKey(keyCode, functionKeyCombination);
            if (string.IsNullOrEmpty(commandName))
                return null;

            return GetCommand(commandName);
        }

        /// <summary>
        /// Builds the mask that GetCommandByKey expects from a key event; Ctrl+Alt gives 1 | 2 = 3.
        /// </summary>
        public int GetCombinationKey(KeyEventArgs e)
        {
            int key = 0;

            if (e.Control)
                key |= OnControlKey;
            if (e.Alt)
                key |= OnAltKey;
            if (e.Shift)
                key |= OnShiftKey;
            return key;
        }


        /// <summary>
        /// Returns an empty string, never null, when either the mask or the key has no binding.
        /// </summary>
        public string GetCommandNameByKey(Keys keyCode, int functionKeyCombination)
        {
            string commandName = "";
            if (!_combiKeyToCmdsByKeyCodeMap.ContainsKey(functionKeyCombination))
                return commandName;

            Dictionary<Keys, string> commandsByKeyCode = _combiKeyToCmdsByKeyCodeMap[functionKeyCombination];
            if (commandsByKeyCode.ContainsKey(keyCode))
                commandName = commandsByKeyCode[keyCode];

            return commandName;
        }


        /// <summary>
        /// An empty or already registered name is refused with false, so the first registration of
        /// a name wins. Every accepted command creates the inner table for its mask, even when it
        /// has no key. A key already bound under that mask keeps its first command, and the
        /// collision is only written to debug output. With the default readOnlyModeSpport of true,
        /// the name joins the read-only set that GetCommand blocks on read-only designs.
        /// </summary>
        public bool AddCommand(string commandName, ExcuteCommand command, Keys keyCode = Keys.None, int functionKeyCombination = 0, bool readOnlyModeSpport = true)
        {
            if (string.IsNullOrEmpty(commandName))
                return false;
            if (_commands.ContainsKey(commandName))
                return false;
            

            //update command
            if (!_commands.ContainsKey(commandName))
                _commands.Add(commandName, command);
            else
                Debug.WriteLine("Command name collision: " + commandName);


            //update _combiKeyToCmdsByKeyCodeMap
            Dictionary<Keys, string> commandsByKeyCode = null;
            if (_combiKeyToCmdsByKeyCodeMap.ContainsKey(functionKeyCombination))
            {
                commandsByKeyCode = _combiKeyToCmdsByKeyCodeMap[functionKeyCombination];
            }
            else
            {
                commandsByKeyCode = new Dictionary<Keys, string>();
                _combiKeyToCmdsByKeyCodeMap.Add(functionKeyCombination, commandsByKeyCode);
            }

            if (keyCode != Keys.None)
            {
                if (!commandsByKeyCode.ContainsKey(keyCode))
                    commandsByKeyCode.Add(keyCode, commandName);
                else
                    Debug.WriteLine("Command key collision: " + commandName);
            }

            if(readOnlyModeSpport)
                 AddReadOnlySupportCommand(commandName);

            return true;
        }

        public bool AddCommand(BarButtonItem barButton, ExcuteCommand command, Keys keyCode, int functionKeyCombination, bool readOnlyModeSpport = true)
        {
            if (barButton == null)
                return false;
            string commandName = barButton.Tag as string;
            if (string.IsNullOrEmpty(commandName))
                commandName = barButton.Name;
            // A Shift+R binding is always registered under the fixed name "Repeat", whatever the
            // button's Tag or Name.
            if (keyCode == Keys.R && functionKeyCombination == OnShiftKey)
                commandName = "Repeat";

            bool bRet = AddCommand(commandName, command, keyCode, functionKeyCombination, readOnlyModeSpport);
            // The button is kept in BarButtonItems whether or not AddCommand accepted its name.
            _barButtonItems.Add(barButton);
            return bRet;

        }

        /// <summary>
        /// Marks the button's command as usable without an active diagram; returns false for an
        /// empty name or a name already marked.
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


        /// <summary>
        /// Adding the same name twice returns false and leaves the set unchanged.
        /// </summary>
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

        public bool IsReadOnlySupportCommand(BarButtonItem item)
        {
            string commandName = CommandName(item);
            return _readOnlySupportDiagramCommands.ContainsKey(commandName);

        }

        public bool IsReadOnlySupportCommand(string commandName)
        {
            if (string.IsNullOrEmpty(commandName))
                return false;

            return _readOnlySupportDiagramCommands.ContainsKey(commandName);

        }

        /// <summary>
        /// Prefers a non-empty string Tag over the button's Name; AddCommand(BarButtonItem, ...)
        /// follows the same rule apart from its Shift+R case.
        /// </summary>
        private string CommandName(BarButtonItem item)
        {
            string commandName = item.Tag as string;
            if (!string.IsNullOrEmpty(commandName))
                return commandName;
            else
            {
                commandName = item.Name;
                return commandName;
            }
        }
    }

    /// <summary>
    /// Base for command groups: holds the app and exposes its active design and that design's
    /// presentor.
    /// </summary>
    public class CmdMgr
    {
        protected IApp _app;

        public CmdMgr(IApp app)
        {
            _app = app;
        }

        protected ICircuitDesign CurrentDesign
        {
            get { return _app.ActiveDesign; }
        }

        /// <summary>
        /// Null when no design is active; otherwise the active design's Presentor, read fresh on
        /// every access.
        /// </summary>
        protected ICadPresentor CAD
        {
            get
            {
                if (CurrentDesign == null)
                    return null;

                return CurrentDesign.Presentor;
            }
        }
    }
    #endregion
}
