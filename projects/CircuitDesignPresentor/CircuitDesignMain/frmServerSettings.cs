// Written from its caller because no file of the tree held it: frmLogin.btnServerSettings_Click
// (051 and 010) fills the boxes below from AccessConfiguration and access.ini, shows this dialog,
// and on OK writes [AServer]/[MServer] (the data server), [License], [PatchFile] and
// [Settings] ConnectionTimeout back through AccessConfiguration.Ini, then reconnects.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LocalizationPackage;

namespace CircuitDesignMain
{
    /// <summary>
    /// Server address dialog of the login form: data (auth and middleware), licence and patch
    /// server addresses and the reconnection timeout in seconds.
    /// </summary>
    public class frmServerSettings : XtraForm
    {
        /// <summary>
        /// Public so the caller can fill the boxes before showing the dialog and read them after it
        /// closes; the dialog itself loads and saves nothing.
        /// </summary>
        public TextEdit teDataIP;
        public TextEdit teDataPort;
        public TextEdit teLicenseIP;
        public TextEdit teLicensePort;
        public TextEdit teUpdateIP;
        public TextEdit teUpdatePort;
        public TextEdit teReconnectionTimeout;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public frmServerSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OK and Cancel close the dialog only through their DialogResult values, with no
        /// validation, so a port or timeout box may come back empty or non-numeric.
        /// </summary>
        private void InitializeComponent()
        {
            var localizer = Localization.LocalizerUtil.GetMenuLocalizer();

            this.teDataIP = new TextEdit();
            this.teDataPort = new TextEdit();
            this.teLicenseIP = new TextEdit();
            this.teLicensePort = new TextEdit();
            this.teUpdateIP = new TextEdit();
            this.teUpdatePort = new TextEdit();
            this.teReconnectionTimeout = new TextEdit();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();

            int y = 12;
            AddRow("Data server", this.teDataIP, this.teDataPort, "teDataIP", "teDataPort", ref y);
            AddRow("License server", this.teLicenseIP, this.teLicensePort, "teLicenseIP", "teLicensePort", ref y);
            AddRow("Patch server", this.teUpdateIP, this.teUpdatePort, "teUpdateIP", "teUpdatePort", ref y);

            var lblTimeout = new LabelControl() { Text = "Reconnection timeout (s)", Location = new Point(12, y + 3), Size = new Size(130, 20) };
            this.teReconnectionTimeout.Name = "teReconnectionTimeout";
            this.teReconnectionTimeout.Location = new Point(150, y);
            this.teReconnectionTimeout.Size = new Size(70, 20);
            this.Controls.Add(lblTimeout);
            this.Controls.Add(this.teReconnectionTimeout);
            y += 36;

            this.btnOk.Name = "btnOk";
            this.btnOk.Text = localizer.GetCaption(MenuStrings.OK);
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(222, y);
            this.btnOk.Size = new Size(75, 23);

            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = localizer.GetCaption(MenuStrings.Cancel);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(303, y);
            this.btnCancel.Size = new Size(75, 23);

            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);

            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(390, y + 35);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmServerSettings";
            this.Text = "Server settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Each row advances the shared y by 30, so the three rows starting at 12 leave y at 102
        /// for the timeout row; the buttons then sit at 138 and the client height is 173.
        /// </summary>
        private void AddRow(string caption, TextEdit ip, TextEdit port, string ipName, string portName, ref int y)
        {
            var label = new LabelControl() { Text = caption, Location = new Point(12, y + 3), Size = new Size(130, 20) };
            ip.Name = ipName;
            ip.Location = new Point(150, y);
            ip.Size = new Size(150, 20);
            port.Name = portName;
            port.Location = new Point(308, y);
            port.Size = new Size(70, 20);
            this.Controls.Add(label);
            this.Controls.Add(ip);
            this.Controls.Add(port);
            y += 30;
        }
    }
}
