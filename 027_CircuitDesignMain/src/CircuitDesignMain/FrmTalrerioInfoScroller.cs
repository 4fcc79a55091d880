/*
 * Shows a scrolling program-information text in a fixed tool window. The text is chosen by which
 * application is given, and a version read from Version.ini is appended to the title. The scroller
 * is built in Init, added to the form after the title is set, and started only when the form
 * loads.
 */
using System;
using System.Windows.Forms;
using CommPackage;
using DevExpress.XtraEditors;
using Lemonade;
using ZenbeNex;
using Localization;
using LocalizationPackage;

namespace CircuitDesignMain
{
    public partial class FrmTalrerioInfoScroller : XtraForm
    {
        private ExtendedComponents.Scroller _scroller;
        private Apps _apps;

        public FrmTalrerioInfoScroller(Apps apps)
        {
            InitializeComponent();

            _apps = apps;
            Init();

            var code = this.GetVersion();
            if (!string.IsNullOrEmpty(code)) this.Text += " " + code;

            this.Controls.Add(_scroller);
            this.Load += frmInfoScroller_Load;
        }

        private void Init()
        {
            string info1 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.StrPrgInfo1);
            string info2 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.StrPrgInfo2);

            _scroller = new ExtendedComponents.Scroller { Interval = 80, Dock = DockStyle.Fill};
            // Only Simview and Cable get scrolling text; for any other application the scroller is
            // left without text.
            if (_apps == Apps.Simview)
            {
                _scroller.TextToScroll = info1 + "\r\n\n☏ 홍길동 070-0000-0001\r\n☏ 김철수 070-0000-0002\r\n☏ 박영희 070-0000-0003\r\n\r\n" + info2;
            }

            if (_apps == Apps.Cable)
            {
                _scroller.TextToScroll = info1 + "\r\n\n☏ 최민수 070-0000-0004\r\n\r\n" + info2;
            }
        }

        void frmInfoScroller_Load(object sender, EventArgs e)
        {
            _scroller.Start();
        }

        /// <summary>
        /// Builds major.minor.small from the Info section, adding .optional when that value is
        /// present. For Major 2, Minor 1, Small 0 and Optional 3 it returns 2.1.0.3. An empty Major
        /// returns an empty string, so the title is left unchanged.
        /// </summary>
        private string GetVersion()
        {
            var strPath = Application.StartupPath + "\\Version.ini";
            var ini = new IniUtil(strPath);
            var major = ini.GetIniValue("Info", "Major");
            var minor = ini.GetIniValue("Info", "Minor");
            var small = ini.GetIniValue("Info", "Small");
            var optional = ini.GetIniValue("Info", "Optional");
            if (string.IsNullOrEmpty(major)) return "";
            var res = string.Format("{0}.{1}.{2}", major, minor, small);
            if (!string.IsNullOrEmpty(optional)) res += "." + optional;
            return res;
        }
    }
}
