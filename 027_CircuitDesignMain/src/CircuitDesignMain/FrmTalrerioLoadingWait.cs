/*
 * Splash screen that starts with the text Starting... and replaces its status line with the text
 * of each command argument it receives.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

namespace CircuitDesignMain
{
    public partial class FrmTalrerioLoadingWait : SplashScreen
    {
        public FrmTalrerioLoadingWait()
        {
            InitializeComponent();
        }

        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
            labelControl2.Text = arg.ToString();
        }
    }
}
