/*
 * Lets the user assign one plug-in to each domain and save those choices. The constructor fills
 * the tree with domain names and makes one CheckButton per plug-in loaded from the Plugins folder.
 * It then loads the SzPlugin document, or makes a new one, and checks the button of the first
 * domain's plug-in. Selecting a tree node switches _domain and resyncs the buttons, and checking
 * or unchecking a button writes into _sp.Plugins for _domain. The Save button is handed to the
 * bottom panel once the panel has a parent, and it sends the whole _sp to the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using NetDataAccess;
using LocalizationPackage;
using Localization;
// using Localization.XtraForm; (no file declares this namespace)
using AccessConfigService;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using System.IO;
using System.Linq;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Mvc.Helper;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;

namespace CADVizorSetting.Module
{
    public partial class PnlPluginMgr : CircuitDesignPresentor.Mvc.BaseControl
    {

        /// <summary>
        /// Check buttons keyed by plug-in name; when two plug-ins share a name, both are shown but
        /// only the first is kept here.
        /// </summary>
        Dictionary<string, CheckButton> _checkBtns;
        /// <summary>
        /// Domain-to-plug-in map loaded in SetPlugin, edited by cb_CheckedChanged and sent by Save.
        /// </summary>
        SzPlugin _sp;
        ButtonInfo _saveBi;

        MenuLocalizer _loc;

        List<string> _domains;
        /// <summary>
        /// Domain whose plug-in the buttons show and edit; it starts as the first non-empty domain
        /// name and then follows tree selection.
        /// </summary>
        string _domain;

        bool _isCreate;

        public PnlPluginMgr()
        {
            InitializeComponent();
            InitUI();
            // SetTreeList and SetDllButtons must run before SetPlugin, because SetPlugin reads
            // _domains, _domain and _checkBtns.
            InitDatas();
            InitEvent();
        }

        public override void OnTransitionCompleted()
        {
            base.OnTransitionCompleted();

            ButtonPanel();
        }

        private void ButtonPanel()
        {
            if(Parent != null)
            SetButton();
        }
        private void SetButton()
        {
            List<ButtonInfo> bilist = new List<ButtonInfo>();

            bilist.Add(_saveBi);

            // Gives the bottom panel a list holding only the Save button; this runs after every
            // completed transition while the panel has a parent.
            BottomPanel.InitializeButtons(bilist);
        }

        private void InitUI()
        {
            System.Resources.ResourceManager res =
                 CADvizorSettingTest.Properties.Resources.ResourceManager;

            _isCreate = false;
            _loc = LocalizerUtil.GetMenuLocalizer();

            // The Save button is described once here, and its click reaches Save through
            // SaveMouseClick.
            _saveBi = new ButtonInfo()
            {
                Type = typeof(SimpleButton),
                Text = _loc.GetCaption(MenuStrings.Save),
                Name = "Save",
                Image = (Image)res.GetObject("Save"),
                mouseEventHandler = SaveMouseClick
            };
        }
        private void InitDatas()
        {
            SetTreeList();
            SetDllButtons();
            SetPlugin();
        }

        private void SetTreeList()
        {
            _domains = NetObjGetter.GetDomainNames();

            // With no domain list the tree stays empty and _domain stays null, so SetPlugin
            // neither fills defaults nor checks a button.
            if (_domains == null) return;

            TreeListNode node;
            foreach (string domain in _domains)
            {
                if (string.IsNullOrEmpty(_domain))
                    _domain = domain;

                // Each node carries the domain name both as its only cell value and as its Tag;
                // the click handlers read the cell value.
                node = treeList1.Nodes.Add(new object[] { domain });
                node.Tag = domain;
            }
        }

        private void SetDllButtons()
        {
            _checkBtns = new Dictionary<string, CheckButton>();

            string dir = Application.StartupPath;
            string pluginsDir = Path.Combine(dir, "Plugins");

            ICollection<IPlugIn> plugins = GenericPluginLoader<IPlugIn>.LoadPlugins(pluginsDir);
            if (plugins == null) return;

            int tabIndex = 0;
            // Buttons sit in one row, 75 px wide, starting at x 9 and moving 90 px each, so the
            // third button starts at x 189.
            int x = 9, y = 29;
            CheckButton cb;
            foreach (CircuitDesignPackage.Misc.IPlugIn plugin in plugins)
            {
                cb = new CheckButton();
                cb.Location = new Point(x, y);
                cb.Size = new Size(75, 100);
                cb.TabIndex = tabIndex;
                cb.Checked = false;
                cb.ImageList = imageListCheck;
                cb.ImageIndex = 3;
                cb.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
                cb.Appearance.Options.UseTextOptions = true;
                cb.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
                cb.Name = plugin.Name;
                cb.Text = plugin.Name;
                // The handler is attached here, before SetPlugin runs, so the Checked changes that
                // SetPlugin makes already go through cb_CheckedChanged.
                cb.CheckedChanged += cb_CheckedChanged;

                if (!_checkBtns.ContainsKey(plugin.Name))
                    _checkBtns.Add(plugin.Name, cb);

                this.Dll.Controls.Add(cb);
                x += 90;
            }
        }

        private void SetPlugin()
        {
            // The domains' plug-in choices are one document of the auth database's SzPlugin
            // collection (MongoPool keeps SzPlugin there).
            _sp = NetObjGetter.FindDocuments<SzPlugin>("auth", CollectionNames.SzPlugin).Values.FirstOrDefault();

            if (_sp == null)
            {
                _isCreate = true;
                _sp = new SzPlugin();
            }

            // Every known domain gets an entry, and a missing one defaults to "Standard", so later
            // lookups by domain find a value.
            if (_domains != null)
            {
                foreach (string domain in _domains)
                {
                    if (_sp.Plugins.ContainsKey(domain))
                    { }
                    else
                        _sp.Plugins.Add(domain, "Standard");
                }
            }

            string plugin;
            if (_domain != null && _sp.Plugins.ContainsKey(_domain))
            {
                plugin = _sp.Plugins[_domain];

                // Checking the stored plug-in's button fires cb_CheckedChanged, which finds the
                // entry equal to the button name, keeps it and shows the checked image; when no
                // button matches, every button is cleared.
                if (_checkBtns.ContainsKey(plugin))
                    _checkBtns[plugin].Checked = true;
                else
                {
                    foreach (string key in _checkBtns.Keys)
                        _checkBtns[key].Checked = false;
                }
            }
        }

        private void InitEvent()
        {
            treeList1.MouseClick += treeList1_MouseClick;
            treeList1.FocusedNodeChanged += treeList1_FocusedNodeChanged;
        }

        #region 이벤트 처리부
        void treeList1_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            var tree = sender as DevExpress.XtraTreeList.TreeList;
            if (tree == null) return;

            // The record is expected to be an ArrayList whose first item is the domain name added
            // in SetTreeList; anything else ends the handler.
            object obj = treeList1.GetDataRecordByNode(tree.FocusedNode);

            System.Collections.ArrayList arr = obj as System.Collections.ArrayList;
            if (arr == null) return;

            if (arr.Count == 0)
                return;

            _domain = arr[0].ToString();

            if (!_sp.Plugins.ContainsKey(_domain)) return;

            string plugin = _sp.Plugins[_domain];

            // Only the button matching the domain's plug-in ends up checked. Unchecking the others
            // does not clear the entry, because cb_CheckedChanged clears it only when it names
            // that button. An empty or unmatched entry leaves every button unchecked.
            foreach (string s in _checkBtns.Keys)
            {
                if (s == plugin)
                    _checkBtns[s].Checked = true;
                else
                    _checkBtns[s].Checked = false;
            }

        }

        private void treeList1_MouseClick(object sender, MouseEventArgs e)
        {
            var tree = sender as DevExpress.XtraTreeList.TreeList;
            if (tree == null) return;

            object obj = treeList1.GetDataRecordByNode(tree.FocusedNode);

            System.Collections.ArrayList arr = obj as System.Collections.ArrayList;
            if (arr == null) return;

            if (arr.Count == 0)
                return;

            // Does the same sync as a focus change, so clicking the node that already has focus
            // also refreshes the buttons.
            _domain = arr[0].ToString();

            if (_sp.Plugins.ContainsKey(_domain))
            {
                string plugin = _sp.Plugins[_domain];

                foreach (string s in _checkBtns.Keys)
                {
                    if (s == plugin)
                        _checkBtns[s].Checked = true;
                    else
                        _checkBtns[s].Checked = false;
                }
            }
        }

        /// <summary>
        /// Keeps _sp.Plugins[_domain] and the button image (4 checked, 3 unchecked) in step with
        /// the check state; with no _domain or no entry for it, only the image changes.
        /// </summary>
        private void cb_CheckedChanged(object sender, EventArgs e)
        {
            CheckButton cb = sender as CheckButton;

            bool isDuplicatedWorker = false;
            if (cb.Checked)
            {
                cb.ImageIndex = 4;


                if (!string.IsNullOrEmpty(_domain))
                {
                    if (_sp.Plugins.ContainsKey(_domain))
                    {
                        // Only an empty entry or one equal to this button's name can be replaced;
                        // any other value, including the "Standard" default from SetPlugin, marks
                        // the check as a duplicate. For example, if the domain holds "X" and the
                        // user checks "Y", a message is shown and "Y" is unchecked again.
                        if (_sp.Plugins[_domain] == cb.Name || _sp.Plugins[_domain] == string.Empty)
                        {
                            _sp.Plugins[_domain] = cb.Name;
                        }
                        else
                        {
                            isDuplicatedWorker = true;
                        }
                    }

                }
            }
            else
            {
                cb.ImageIndex = 3;

                if (!string.IsNullOrEmpty(_domain))
                {
                    if (_sp.Plugins.ContainsKey(_domain))
                    {
                        // Unchecking clears the entry only when it names this button, so resetting
                        // other buttons leaves the domain's choice intact.
                        if (_sp.Plugins[_domain] == cb.Name)
                            _sp.Plugins[_domain] = string.Empty;
                    }

                }
            }

            if (isDuplicatedWorker)
            {
                string mssg = _loc.GetCaption(MenuStrings.IsExistsPlugIn);

                XtraMessageBox.Show(mssg);

                // Setting Checked to false re-enters this handler, which restores the unchecked
                // image and leaves the entry alone, since the entry names another plug-in.
                cb.Checked = false;
            }
            cb.Refresh();
        }
        #endregion

        #region button events-ok-cancel



        private void SaveMouseClick(object sender, EventArgs e)
        {
            Save();
        }

        private void Save()
        {
            NetMessage msg = new NetMessage() { User = AccessConfiguration.User };

            // Sends the whole map for every domain, not just the domain now selected. A save stores
            // the document whether or not the server had one (_isCreate).
            NetObjAdder.AddSaveDoc(msg, "auth", CollectionNames.SzPlugin, _sp);

            MessageSender ms = new MessageSender(msg);

            NetMessage retmsg = ms.Send(true);
            // When the reply is not a proper message, Save returns without telling the user; the
            // success message appears only otherwise.
            if (NetObjBool.ProperMsg(retmsg) == false) return;

            string mssg = _loc.GetCaption(MenuStrings.OkSave);

            XtraMessageBox.Show(mssg);
        }
        #endregion
    }
}
