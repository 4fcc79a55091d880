/*
 * Edits the sheet part of a ProjectSetting: LoadData copies a SheetSet into the spin editors and
 * drop-down buttons, and SaveData reads them back into the same fields. The constructor builds the
 * controls and then gives each drop-down button a popup menu of captions from SettingFactory.
 * Clicking a menu item writes its caption to the button text. The two section start-character
 * buttons are linked through a cross map, so choosing one also sets the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using CircuitDesignPackage.Setting;
using DevxWrapper;
using CircuitDesignPackage;
using Localization;

namespace ProjectSettingUI
{
    [Localizable(true)]
    public partial class PnlSheet : DevExpress.XtraEditors.XtraUserControl, IFillProjectSettingData
    {

        #region internal members     
       
        /// <summary>
        /// Pairs each section start character with the one to show on the other axis; it is filled
        /// while the section menus are built, so every caption in those menus must be a key here.
        /// </summary>
        private Dictionary<string, string> _crossSectionCharMap;

        #endregion internal members

        public PnlSheet()
        {
            // InitializeComponent must run first, because InitControls assigns menus to the
            // buttons it creates.
            this.InitializeComponent();

            InitControls();

            this.seGrid.KeyUp += new KeyEventHandler(seGrid_KeyUp);            
            this.seFrameThickness.KeyUp += new KeyEventHandler(seFrameThickness_KeyUp);
        }

        /// <summary>
        /// Both handlers pass 0.01, the same MinValue the designer sets for the grid and frame
        /// thickness editors.
        /// </summary>
        void seGrid_KeyUp(object sender, KeyEventArgs e)
        {
            DevxComponentUtil.SpinEditFitToMinWhenKeyUp(sender, e, 0.01m);
        }

        void seFrameThickness_KeyUp(object sender, KeyEventArgs e)
        {
            DevxComponentUtil.SpinEditFitToMinWhenKeyUp(sender, e, 0.01m);
        }

        public void SaveData(ProjectSetting ps)
        {
            SheetSet ss = ps.SheetSet;

            double grid = 0;
            // Reads the displayed text rather than Value; if the text does not parse, TryParse
            // leaves grid at 0 and that 0 is saved, and the same holds for thc.
            Double.TryParse(seGrid.Text , out grid );
            double thc = 0;
            Double.TryParse( seFrameThickness.Text , out thc);

            // Vertical sections become rows and horizontal sections become columns; the decimal
            // values are truncated to int.
            ss.RowSections = (int)seVertSections.Value;
            ss.ColSections = (int)seHoriSections.Value;          
            ss.GridSize = grid;
            ss.FrameThickness = thc;
            // Only the exact, case-sensitive text "mm" stores 1; "inch", empty text or any other
            // caption stores 2.
            ss.Unit = ddbUnit.Text.Equals("mm") ? 1 : 2;
            ss.PaperSize = ddbPaperSize.Text;
            ss.StartRowChar = ddbVertSecStartChar.Text;
            ss.StartColChar = ddbHoriSecStartChar.Text;
        }

        public void LoadData(ProjectSetting ps)
        {
            SheetSet ss = ps.SheetSet;

            seHoriSections.Value = ss.ColSections;
            seVertSections.Value = ss.RowSections;

            seGrid.EditValue = ss.GridSize;
            seFrameThickness.EditValue = ss.FrameThickness;

            // Any Unit other than 1 shows "inch", so a stored 0 becomes 2 after a LoadData then
            // SaveData round trip.
            ddbUnit .Text = ss.Unit == 1 ?  "mm" : "inch";
            ddbPaperSize.Text = ss.PaperSize;
            ddbHoriSecStartChar.Text = ss.StartColChar;
            ddbVertSecStartChar.Text = ss.StartRowChar;
        }

        private void InitControls()
        {
            SetImageComboBoxDrawingBackground();

            SetDropDownOfUnit();
            SetDropDownOfPaperSize();
            SetDropDownOfSectionChar();
        }

        private void SetImageComboBoxDrawingBackground()
        {
        }
        
        private void SetDropDownOfUnit()
        {
            List<string> ls = SettingFactory.CreateUnits();

            DevExpress.Utils.Menu.DXPopupMenu p = new DevExpress.Utils.Menu.DXPopupMenu();

            foreach (string c in ls)
            {
                // All items share Unit_Click, which reads the clicked item's caption through
                // GetDropDownText.
                p.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(c, Unit_Click));            
            }

            this.ddbUnit.DropDownControl = p;
        }

        private void Unit_Click(object sender, EventArgs e)
        {
            string s = GetDropDownText(sender);
            this.ddbUnit.Text = s;
        }

        private void SetDropDownOfPaperSize()
        {
            //generate paper size chars
            List<string> lsA = SettingFactory.CreatePaperSizeChars("A", 10);
            List<string> lsB = SettingFactory.CreatePaperSizeChars("B", 10);
            List<string> lsC = SettingFactory.CreatePaperSizeChars("C", 10);

            List<List<string>> lsLs = new List<List<string>>() {lsA, lsB, lsC};

            //generate dropdown control
            DevExpress.Utils.Menu.DXPopupMenu p = new DevExpress.Utils.Menu.DXPopupMenu();

            // Items are added as the A, then B, then C lists; the first item of B and of C begins
            // a new group, which separates the three series in the menu.
            for (int i = 0; i < 3; ++i)
            {
                List<string> ls = lsLs[i];

                int lsCount = ls.Count;
                for (int j=0; j< lsCount;++j)
                {
                    DevExpress.Utils.Menu.DXMenuItem di = new DevExpress.Utils.Menu.DXMenuItem(ls[j], PaperSize_Click);

                    if (i > 0 && j == 0)
                    {
                        di.BeginGroup = true;
                    }

                    p.Items.Add(di);
                }
            }            

            this.ddbPaperSize.DropDownControl = p;
        }

        private void PaperSize_Click(object sender, EventArgs e)
        {
            string s = GetDropDownText(sender);
            this.ddbPaperSize.Text = s;
        }

        private void SetDropDownOfSectionChar()
        {
            //generate section chars
            List<string> ls = SettingFactory.CreateSectionChars();

            //generate dropdown control
            DevExpress.Utils.Menu.DXPopupMenu pHoriSec = new DevExpress.Utils.Menu.DXPopupMenu();
            DevExpress.Utils.Menu.DXPopupMenu pVertSec = new DevExpress.Utils.Menu.DXPopupMenu();

            foreach (string c in ls)
            {
                pHoriSec.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(c, HoriSectionStartChar_Click));
                // Each character goes into two separate menus, so each button's clicks reach its
                // own handler.
                pVertSec.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(c, VertSectionStartChar_Click));
            }

            this.ddbHoriSecStartChar.DropDownControl = pHoriSec;
            this.ddbVertSecStartChar.DropDownControl = pVertSec;

            _crossSectionCharMap = SettingFactory.CreateSectionCharCrossMap();
        }

        private void HoriSectionStartChar_Click(object sender, EventArgs e)
        {
            string s = GetDropDownText(sender);
            this.ddbHoriSecStartChar.Text = s;

            // Choosing a horizontal start character also sets the vertical button to its mapped
            // partner; the dictionary lookup throws if the caption is not a key.
            this.ddbVertSecStartChar.Text = _crossSectionCharMap[s];          
        }

        private void VertSectionStartChar_Click(object sender, EventArgs e)
        {
            string s = GetDropDownText(sender);
            this.ddbVertSecStartChar.Text = s;

            // Mirrors the horizontal handler: the vertical choice sets the horizontal button
            // through the same map.
            this.ddbHoriSecStartChar.Text = _crossSectionCharMap[s];           
        }

        private string GetDropDownText(object item)
        {
            // Returns the caption when the sender is a DXMenuItem, and an empty string for null or
            // any other object.
            DevExpress.Utils.Menu.DXMenuItem d = item as DevExpress.Utils.Menu.DXMenuItem;
            if (d != null) return d.Caption;

            return "";
        }

        private void SetDropDownText(DevExpress.XtraEditors.DropDownButton ddb, object item)
        {
            string s = GetDropDownText(item);
            ddb.Text = s;          
        }
    }
}
