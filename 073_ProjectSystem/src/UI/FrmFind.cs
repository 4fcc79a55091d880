/*
 * Runs a modeless, top-most find dialog over a circuit design, delegating the search to an
 * INameFinder: a TextFinder when there is no document or the Text module is active, and an
 * EntityFinder otherwise. The dialog restores and persists the search location, the case and
 * whole-match checks, the current keyword and the keyword history through the app's search
 * options. Pressing Enter in the lookup box or clicking Find calls the finder's Find method. The
 * snapshot taken by InitOptions lets each search tell whether an option changed since the previous
 * one. Keywords typed in are added to the history and to the sorted lookup list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PanelUI;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace ProjectSystem.UI
{
    public partial class FrmFind : DevExpress.XtraEditors.XtraForm
    {
        ICircuitDesign _design;
        /// <summary>
        /// Null when the design's App is not an AboveApp.
        /// </summary>
        AboveApp _app;
        INameFinder _finder;

        /// <summary>
        /// Check-box states at the last search, compared by OptionChanged.
        /// </summary>
        bool _prevUpperLowerSep;
        bool _prevExactMatch;

        #region Constructor

        public FrmFind(ICircuitDesign design)
        {
            InitializeComponent();

            // Subscribed before Init runs, so values typed into the editor are handled from the
            // start.
            lueSearch.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(lueSearch_ProcessNewValue);

            _design = design;
            _app = design.App as AboveApp;

            lueSearch.KeyDown += new KeyEventHandler(lueSearch_KeyDown);
            
            this.Load += new EventHandler(FrmFind_Load);
            this.FormClosed += new FormClosedEventHandler(FrmFind_FormClosed);

            if (design.CDocument != null)
            {
                if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Text.ToString())
                    _finder = new TextFinder(design);
                else
                    _finder = new EntityFinder(design);
            }
            else
            {
                _finder = new TextFinder(design);
            }

            // The finder must exist before Init, because InitControls assigns its KeyWord.
            _finder.Init();
            Init();
        }

        #endregion

        #region Private methods

        private void AddDataSource(string keyword)
        {
            if (string.IsNullOrEmpty(keyword)) return;
            // When the options do not accept the keyword, neither the stored keyword nor the
            // lookup list changes.
            if (!_app.Options.SearchOptions.AddPreFindSearchKeyword(keyword)) return;
            _app.Options.SearchOptions.SearchKeyword = keyword;

            // The list always exists once InitLookupEdit or InitControls has assigned it, so the
            // new keyword is appended and the list is re-sorted by name.
            List<AutoCompleteName> names = lueSearch.Properties.DataSource as List<AutoCompleteName>;
            if (names != null)
            {
                names.Add(new AutoCompleteName(keyword));
                names.Sort(SortName);
            }
        }

        private int SortName(AutoCompleteName ac1, AutoCompleteName ac2)
        {
            return ac1.Name.CompareTo(ac2.Name);
        }

        /// <summary>
        /// Parity test acting as an exclusive-or for each option. For example, previous false and
        /// current true gives count 1, which is odd, so the option changed. Both true gives 2,
        /// which is even, so the exact-match pair is checked next.
        /// </summary>
        private bool OptionChanged()
        {
            int count = 0;
            if (_prevUpperLowerSep) count++;
            if (ceLargeSmallCharSep.Checked) count++;

            if ((count % 2) != 0) return true;
            else
            {
                count = 0;

                if (_prevExactMatch) count++;
                if (cePerfectExact.Checked) count++;

                if ((count % 2) != 0) return true;
                else
                    return false;
            }
        }

        #endregion

        #region Initiation

        void Init()
        {
            InitControls();
            InitOptions();
        }

        void InitControls()
        {
            InitLookupEdit();

            // Without an AboveApp the search locations, options and keywords are not restored.
            if (_app == null) return;

            InitSearchLocations();

            DevExpress.Utils.Menu.DXPopupMenu menu = ddbSearchLocation.DropDownControl as DevExpress.Utils.Menu.DXPopupMenu;
            int idx;
            if (menu != null)
            {
                if (_design.CDocument != null)
                {
                    // The stored location picks the menu item whose tag holds it. Without a
                    // document only the "All" item exists, so index 0 is used.
                    idx = (int)_app.Options.SearchOptions.SearchLocation;
                    // First throws unless the stored location matches one of the three tags added
                    // in InitSearchLocations.
                    ddbSearchLocation.Text = menu.Items.Cast<DevExpress.Utils.Menu.DXMenuItem>().First(i => (int)i.Tag == idx).Caption;
                }
                else
                {
                    ddbSearchLocation.Text = menu.Items[0].Caption;
                }
            }

            // Setting Checked fires the CheckedChanged handlers, which write the same values back
            // to the options.
            ceLargeSmallCharSep.Checked = _app.Options.SearchOptions.SeparateUpperLowerChar;
            cePerfectExact.Checked = _app.Options.SearchOptions.EntireMatch;

            Dictionary<string, int> preFindOptions;
            List<AutoCompleteName> names;
            if (_app.Options.SearchOptions.PreFindSearchKeywords.Count > 0)
            {
                preFindOptions = _app.Options.SearchOptions.PreFindSearchKeywords;
                names = new List<AutoCompleteName>();

                // The history's keys become the lookup items; the int values are not read here.
                foreach (KeyValuePair<string, int> item in preFindOptions)
                {
                    names.Add(new AutoCompleteName(item.Key));
                }

                names.Sort(SortName);

                lueSearch.Properties.DataSource = names;
            }

            string keyword = _app.Options.SearchOptions.SearchKeyword;
            if (!string.IsNullOrEmpty(keyword))
            {
                lueSearch.EditValue = keyword;
                _finder.KeyWord = keyword;
            }
        }

        void InitLookupEdit()
        {
            lueSearch.EditValue = "";
            lueSearch.Properties.NullText = "";
            lueSearch.Properties.SearchMode = SearchMode.AutoComplete;
            lueSearch.Properties.ShowHeader = false;
            lueSearch.Properties.CaseSensitiveSearch = true;

            // An empty list is set so that AddDataSource's cast succeeds even when there is no
            // history. With ValueMember set to "Name", EditValue holds the keyword string.
            lueSearch.Properties.DataSource = new List<AutoCompleteName>();
            lueSearch.Properties.DisplayMember = "Name";
            lueSearch.Properties.ValueMember = "Name";
        }

        void InitSearchLocations()
        {
            Localization.MenuLocalizer localizer = _app.Localizer;

            DevExpress.Utils.Menu.DXPopupMenu menu = new DevExpress.Utils.Menu.DXPopupMenu();
            // Each tag stores a SearchLocation as an int, and searchDropdown_Click casts it back.
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(localizer.GetCaption(LocalizationPackage.MenuStrings.AllView), new EventHandler(searchDropdown_Click)) { Tag = (int)SearchLocation.EntireProject });
            
            if (_design.CDocument != null)
            {
                menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(localizer.GetCaption(LocalizationPackage.MenuStrings.SearchWorkSheetOnly), new EventHandler(searchDropdown_Click)) { Tag = (int)SearchLocation.CurrentDiagram });
                menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(localizer.GetCaption(LocalizationPackage.MenuStrings.SearchGridsheetOnly), new EventHandler(searchDropdown_Click)) { Tag = (int)SearchLocation.OpenedDiagrams });
            }

            ddbSearchLocation.DropDownControl = menu;
        }

        void InitOptions()
        {
            // Called after Init and after every search, so the next OptionChanged compares against
            // the options of the last search.
            _prevUpperLowerSep = ceLargeSmallCharSep.Checked;
            _prevExactMatch = cePerfectExact.Checked;
        } 

        void Refocus()
        {
            if (!this.Focused)
            {
                this.Focus();
            }
        }

        #endregion

        #region Event handlers

        private void FrmFind_Load(object sender, EventArgs e)
        {
            this.BringToFront();
            this.Focus();

            // Key preview lets Escape reach FrmFind_KeyDown while a child control has focus.
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(FrmFind_KeyDown);
        }

        private void FrmFind_KeyDown(object sender, KeyEventArgs e)
        {
            // While the lookup popup is open, Escape is left to close the popup rather than the
            // form.
            if (e.KeyCode == Keys.Escape && !lueSearch.IsPopupOpen)
                this.Close();
        }

        private void FrmFind_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_app != null) _app.SearchFormShowed = false;
        }

        private void lueSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // With the popup open, Enter is left to pick the highlighted item.
                if (lueSearch.IsPopupOpen) return;

                // Key preview stays off from here on, so FrmFind_KeyDown only sees keys that reach
                // the form itself.
                this.KeyPreview = false;

                string text = lueSearch.Text;
                string keyword = _finder.KeyWord;

                // A different keyword clears the previous result state before the new keyword is
                // set.
                if (!string.IsNullOrEmpty(keyword) && !text.Equals(keyword))
                    _finder.Clear(true);

                _finder.KeyWord = text;

                // Empty text still resets the finder's keyword but runs no search.
                if (string.IsNullOrEmpty(text)) return;
                AddDataSource(text);

                // Runs btnFind_Click synchronously, then moves focus to the button.
                btnFind.PerformClick();

                btnFind.Focus();
            }
        }

        /// <summary>
        /// Fires for text that is not in the lookup list. Setting Handled accepts the typed value,
        /// which then enters the history.
        /// </summary>
        private void lueSearch_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            _finder.KeyWord = e.DisplayValue as string;
            e.Handled = true;

            AddDataSource(_finder.KeyWord);
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            string keyword = lueSearch.EditValue as string;
            bool newFind = OptionChanged();
            string foundText = string.Empty;

            // newFind is true when either check box differs from the previous search. On success
            // the title becomes the localized app name, ": " and the found text.
            if (_finder.Find(keyword, newFind, cePerfectExact.Checked, ceLargeSmallCharSep.Checked, out foundText))
            {
                Localization.MenuLocalizer localizer = _app.Localizer;
                string appName = localizer.GetCaption(LocalizationPackage.MenuStrings.AppNameLong) + ": ";

                this.Text = appName + foundText;

                Refocus();
            }

            // The snapshot is refreshed whether or not the search found anything.
            InitOptions();
        }

        private void searchDropdown_Click(object sender, EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem menu = sender as DevExpress.Utils.Menu.DXMenuItem;

            if (menu != null)
            {
                ddbSearchLocation.Text = menu.Caption;
                int idx = (int)menu.Tag;

                if (_app != null)
                {
                    // Persists the chosen location immediately, not when a search runs.
                    _app.Options.SearchOptions.SearchLocation = (SearchLocation)idx;
                }
            }
        }

        private void ceLargeSmallCharSep_CheckedChanged(object sender, EventArgs e)
        {
            // Both check boxes write to the options as soon as they change.
            _app.Options.SearchOptions.SeparateUpperLowerChar = ceLargeSmallCharSep.Checked;
        }

        private void cePerfectExact_CheckedChanged(object sender, EventArgs e)
        {
            _app.Options.SearchOptions.EntireMatch = cePerfectExact.Checked;
        }
        #endregion
    }
}
