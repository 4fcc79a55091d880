// Stand-in for DevExpress.XtraBars.Ribbon.RibbonForm (not the real library): a form that hosts a ribbon and its status bar, written from the calls this project makes.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public partial class RibbonForm : DevExpress.XtraEditors.XtraForm
    {
        RibbonControl ribbon;
        RibbonStatusBar statusBar;

        public RibbonControl Ribbon
        {
            get => ribbon;
            set
            {
                ribbon = value;
                if (ribbon != null && ribbon.Parent == null)
                    Controls.Add(ribbon);
            }
        }

        public RibbonStatusBar StatusBar
        {
            get => statusBar;
            set
            {
                statusBar = value;
                if (statusBar != null && statusBar.Parent == null)
                    Controls.Add(statusBar);
            }
        }

        public DevExpress.Utils.DefaultBoolean AllowFormGlass { get; set; }
        public object HtmlImages { get; set; }
        public bool RibbonVisibility { get; set; } = true;
    }
}
