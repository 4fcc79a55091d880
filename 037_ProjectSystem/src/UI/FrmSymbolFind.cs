/*
 * Finds text in a circuit design and shows the finder's result message in the form's title bar.
 * The constructor builds a TextFinder for the design. It then copies the saved case and
 * whole-match options, the keyword history and the last keyword from the application's search
 * options into the controls. A typed keyword that is not in the list reaches the finder and the
 * history through ProcessNewValue. A search, from the button or the Enter key, first resets the
 * CAD view when the text differs from the previous search. It then tells the finder whether either
 * option flipped since the previous search and makes the current options the new baseline. Closing
 * the form resets the CAD view again and clears the application's SearchFormShowed flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;        
using CircuitDesignPackage.Document;
using Localization;
using LocalizationPackage;
using ZenbeNex;
using CircuitDesignPackage.Misc;
// using CircuitDesignPackage.Instance; (no file declares this namespace)

namespace ProjectSystem.UI
{
    public class FrmSymbolFind : XtraForm
    {
        /// <summary>
        /// Design whose text the finder searches; changeActiveDesign replaces it together with the
        /// finder.
        /// </summary>
        private ICircuitDesign                  _activeDesign;
        /// <summary>
        /// Set with an `as` cast, so it is null when design.App is not an AboveApp; InitControls
        /// and InitSearchLocations return early in that case.
        /// </summary>
        private AboveApp                        _app = null;
        private INameFinder                     _finder = null;
        /// <summary>
        /// Text of the previous search; btnFind_Click compares against it to decide whether the CAD
        /// view must be reset first.
        /// </summary>
        private string                          _text = "";
        /// <summary>
        /// Check-box states at the previous search; OptionChanged compares them with the current
        /// states.
        /// </summary>
        private bool                            _prevUpperLowerSep = false;
        private bool                            _prevExactMatch = false;
        /// <summary>
        /// CAD presenter whose view initCad restores and redraws.
        /// </summary>
        private ICadPresentor _cad = null;

        private DevExpress.XtraEditors.DropDownButton ddbSearchLocation;
        private DevExpress.XtraEditors.CheckEdit ceLargeSmallCharSep;
        private DevExpress.XtraEditors.CheckEdit cePerfectExact;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton btnFind;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LookUpEdit lueSearch;
        private System.ComponentModel.IContainer components = null;

        public FrmSymbolFind(ICircuitDesign design, ICadPresentor cad)
        {
            // Must run first, because every later step touches controls created here.
            InitializeComponent();
            // The LookUpEdit raises ProcessNewValue when the typed text matches no entry in its
            // data source.
            this.lueSearch.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(lueSearch_ProcessNewValue);

            _cad = cad;

            _activeDesign = design;
            _app = design.App as AboveApp;
            this.lueSearch.KeyDown += new KeyEventHandler(this.lueSearch_KeyDown);
            Load += new EventHandler(this.FrmFind_Load);
            FormClosed += new FormClosedEventHandler(FrmFind_FormClosed);

            // The finder is created and initialized before Init because InitControls may assign
            // its KeyWord.
            _finder = new TextFinder(design, true);
            _finder.Init();

            Init();
        }
        private void Init()
        {
            // InitControls loads the saved check states before InitOptions snapshots them, so the
            // first search reports no option change.
            InitControls();
            InitOptions();
        }
        private void InitControls()
        {
            // LookUpEdit control
            InitLookupEdit();

            // 검색위치 control
            InitSearchLocations();

            // 검색옵션
            if (_app == null)
                return;

            // Setting Checked raises the CheckedChanged handlers, which write the same values back
            // into the options.
            ceLargeSmallCharSep.Checked = _app.Options.SearchOptions.SeparateUpperLowerChar;
            cePerfectExact.Checked = _app.Options.SearchOptions.EntireMatch;

            // 검색키워드 history
            if (_app.Options.SearchOptions.PreFindSearchKeywords.Count > 0)
            {
                Dictionary<string, int> keywords = _app.Options.SearchOptions.PreFindSearchKeywords;
                List<AutoCompleteName> results = new List<AutoCompleteName>();

                // Only the dictionary keys are used; the int values play no part in the list.
                foreach (var entry in keywords)
                {
                    results.Add(new AutoCompleteName(entry.Key));
                }
                
                results.Sort(SortName);

                // Replaces the empty list set by InitLookupEdit with another
                // List<AutoCompleteName>, so the cast in AddDataSource still succeeds.
                this.lueSearch.Properties.DataSource = results;
            }            

            // 검색키워드
            string searchKeyword = _app.Options.SearchOptions.SearchKeyword;
            if (!String.IsNullOrEmpty(searchKeyword))
            {
                this.lueSearch.EditValue = searchKeyword;
                // Preloads the finder so the last keyword is active without being retyped.
                _finder.KeyWord = searchKeyword;
            }
        }
        private void InitLookupEdit()
        {
            this.lueSearch.EditValue = "";
            this.lueSearch.Properties.NullText = "";

            // Both DisplayMember and ValueMember are "Name", so EditValue is the keyword string
            // itself, which btnFind_Click reads with `as string`.
            this.lueSearch.Properties.SearchMode = SearchMode.AutoComplete;
            this.lueSearch.Properties.ShowHeader = false;
            this.lueSearch.Properties.CaseSensitiveSearch = true;
            this.lueSearch.Properties.DataSource = new List<AutoCompleteName>();
            this.lueSearch.Properties.DisplayMember = "Name";
            this.lueSearch.Properties.ValueMember = "Name";
        }

        private void InitSearchLocations()
        {
            if (_app == null)
                return;

            MenuLocalizer loc = _app.Localizer;

            DevExpress.Utils.Menu.DXPopupMenu searchDropDownMenu = new DevExpress.Utils.Menu.DXPopupMenu();
            // The menu holds a single item tagged 0, with a localized caption and
            // searchDropdown_Click as its handler.
            searchDropDownMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(loc.GetCaption(MenuStrings.zProjectFind), 
                searchDropdown_Click) { Tag = 0 });

            ddbSearchLocation.DropDownControl = searchDropDownMenu;
        }
        private void InitOptions()
        {
            // Records the current check states as the baseline for the next OptionChanged call.
            _prevUpperLowerSep = ceLargeSmallCharSep.Checked;
            _prevExactMatch = cePerfectExact.Checked;
        }
        private void AddDataSource(string keyword)
        {
            // Null or empty keywords never reach the history.
            if (string.IsNullOrEmpty(keyword))
                return;

            // The list and the current keyword change only when AddPreFindSearchKeyword returns
            // true.
            if (_app.Options.SearchOptions.AddPreFindSearchKeyword(keyword))
            {
                _app.Options.SearchOptions.SearchKeyword = keyword;

                List<AutoCompleteName> data = this.lueSearch.Properties.DataSource as List<AutoCompleteName>;
                if (data != null)
                {
                    // The list is the object bound as DataSource, so the new entry is added in
                    // place and re-sorted.
                    data.Add(new AutoCompleteName(keyword));
                    data.Sort(SortName);
                }
            }
        }
        private int SortName(AutoCompleteName ac1, AutoCompleteName ac2)
        {
            // Uses string.CompareTo, which compares with the current culture.
            return ac1.Name.CompareTo(ac2.Name);
        }
        private bool OptionChanged()
        {
            // Counts how many of the previous and current states are true; an odd count means
            // exactly one is true, so the option flipped. For example, previous false and current
            // true gives t = 1, which returns true; both true gives t = 2, which moves on to the
            // next option.
            int t = 0;
            if (_prevUpperLowerSep)     t++;
            if (ceLargeSmallCharSep.Checked)    t++;

            if (t % 2 != 0)
                return true;

            t = 0;
            if (_prevExactMatch)    t++;
            if (cePerfectExact.Checked)    t++;

            if (t % 2 != 0)
                return true;

            return false;
        }
        private void Refocus()
        {
            if (!Focused)
            {
                Focus();
            }
        }

        private void initCad()
        {
            // Restores the view's selection mode and redraws everything; this runs before a search
            // with new text and when the form closes.
            _cad.View.RestoreSelectionMode();
            _cad.View.RenderAll(true);
        }

        public void changeActiveDesign(ICircuitDesign design)
        {
            _activeDesign = design;
            // The new finder gets no KeyWord here; btnFind_Click passes the search text to Find
            // directly.
            _finder = new TextFinder(design, true);
            _finder.Init();
        }

        // Form Event
        private void FrmFind_Load(object sender, EventArgs e)
        {
            this.BringToFront();
            this.Focus();

            // Get key input on this form
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(FrmFind_KeyDown);            
        }

        private void FrmFind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // While the dropdown is open, Escape only closes the popup, and the form stays
                // open.
                if (!this.lueSearch.IsPopupOpen)
                    this.Close();
            }
        }

        private void FrmFind_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_app != null) _app.SearchFormShowed = false;
        }

        private void lueSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // Enter runs the same path as clicking Find, then moves focus to the button.
                btnFind.PerformClick();
                btnFind.Focus();
            }            
        }

        private void lueSearch_ProcessNewValue(object sender, DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs e)
        {
            _finder.KeyWord = e.DisplayValue as string;  // search keyword
            // Marks the typed value as processed so the editor accepts it, and AddDataSource then
            // adds it to the list.
            e.Handled = true;

            AddDataSource(_finder.KeyWord);
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            // Null when EditValue is not a string.
            string findStr = this.lueSearch.EditValue as string;

            if (_text != findStr)
            {
                _text = findStr;
                initCad();
            }

            bool optionChanged = OptionChanged();
            string message = string.Empty;
            // The finder receives the text, whether the options flipped since the previous search,
            // and the current flags. Only a true result updates the title with the localized
            // result caption plus the finder's message.
            if (_finder.Find(findStr, optionChanged, this.cePerfectExact.Checked, this.ceLargeSmallCharSep.Checked, out message))
            {
                MenuLocalizer loc = _app.Localizer;
                string title = loc.GetCaption(MenuStrings.zFindResult) + ": ";

                this.Text = title + message;
                Refocus();
            }

            // The baseline is updated whether or not the search succeeded.
            InitOptions();
        }

        private void searchDropdown_Click(object sender, EventArgs e)
        {
        }

        private void ceLargeSmallCharSep_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling a check box stores the new value in the application options at once, so it
            // persists beyond this form.
            _app.Options.SearchOptions.SeparateUpperLowerChar = ceLargeSmallCharSep.Checked;
        }

        private void cePerfectExact_CheckedChanged(object sender, EventArgs e)
        {
            _app.Options.SearchOptions.EntireMatch = cePerfectExact.Checked;
        }

        private void FrmSymbolFind_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Resets the CAD view's selection mode and redraw on every close.
            initCad();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSymbolFind));
            this.ddbSearchLocation = new DevExpress.XtraEditors.DropDownButton();
            this.ceLargeSmallCharSep = new DevExpress.XtraEditors.CheckEdit();
            this.cePerfectExact = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnFind = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lueSearch = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLargeSmallCharSep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cePerfectExact.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lueSearch.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ddbSearchLocation
            // 
            resources.ApplyResources(this.ddbSearchLocation, "ddbSearchLocation");
            this.ddbSearchLocation.Name = "ddbSearchLocation";
            // 
            // ceLargeSmallCharSep
            // 
            resources.ApplyResources(this.ceLargeSmallCharSep, "ceLargeSmallCharSep");
            this.ceLargeSmallCharSep.Name = "ceLargeSmallCharSep";
            this.ceLargeSmallCharSep.Properties.Caption = resources.GetString("ceLargeSmallCharSep.Properties.Caption");
            this.ceLargeSmallCharSep.Properties.DisplayValueChecked = resources.GetString("ceLargeSmallCharSep.Properties.DisplayValueChecked");
            this.ceLargeSmallCharSep.Properties.DisplayValueGrayed = resources.GetString("ceLargeSmallCharSep.Properties.DisplayValueGrayed");
            this.ceLargeSmallCharSep.Properties.DisplayValueUnchecked = resources.GetString("ceLargeSmallCharSep.Properties.DisplayValueUnchecked");
            this.ceLargeSmallCharSep.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("ceLargeSmallCharSep.Properties.GlyphVerticalAlignment")));
            this.ceLargeSmallCharSep.CheckedChanged += new System.EventHandler(this.ceLargeSmallCharSep_CheckedChanged);
            // 
            // cePerfectExact
            // 
            resources.ApplyResources(this.cePerfectExact, "cePerfectExact");
            this.cePerfectExact.Name = "cePerfectExact";
            this.cePerfectExact.Properties.Caption = resources.GetString("cePerfectExact.Properties.Caption");
            this.cePerfectExact.Properties.DisplayValueChecked = resources.GetString("cePerfectExact.Properties.DisplayValueChecked");
            this.cePerfectExact.Properties.DisplayValueGrayed = resources.GetString("cePerfectExact.Properties.DisplayValueGrayed");
            this.cePerfectExact.Properties.DisplayValueUnchecked = resources.GetString("cePerfectExact.Properties.DisplayValueUnchecked");
            this.cePerfectExact.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("cePerfectExact.Properties.GlyphVerticalAlignment")));
            this.cePerfectExact.CheckedChanged += new System.EventHandler(this.cePerfectExact_CheckedChanged);
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.cePerfectExact);
            this.groupControl1.Controls.Add(this.ceLargeSmallCharSep);
            this.groupControl1.Name = "groupControl1";
            // 
            // btnFind
            // 
            resources.ApplyResources(this.btnFind, "btnFind");
            this.btnFind.Name = "btnFind";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // lueSearch
            // 
            resources.ApplyResources(this.lueSearch, "lueSearch");
            this.lueSearch.Name = "lueSearch";
            this.lueSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lueSearch.Properties.Buttons"))))});
            this.lueSearch.Properties.DisplayMember = "Name";
            this.lueSearch.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // FrmSymbolFind
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lueSearch);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.ddbSearchLocation);
            this.Name = "FrmSymbolFind";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSymbolFind_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ceLargeSmallCharSep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cePerfectExact.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lueSearch.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
