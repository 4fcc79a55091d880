// Written for the tray because the tree has no module window for FBD and Cost (issue 23): the
// shortest window that lists a module's screens of WiringSystem.Presentor (053_), one button each,
// which creates and shows the real form.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CADVizorMain
{
    public class FrmModuleScreens : XtraForm
    {
        private readonly FlowLayoutPanel screensPanel;

        /// <param name="screens">Each screen's caption and how its form is created.</param>
        public FrmModuleScreens(string title, IEnumerable<KeyValuePair<string, Func<Form>>> screens)
        {
            screensPanel = new FlowLayoutPanel();
            SuspendLayout();
            screensPanel.Dock = DockStyle.Fill;
            screensPanel.FlowDirection = FlowDirection.TopDown;
            screensPanel.Name = "screensPanel";
            screensPanel.Padding = new Padding(8);
            foreach (KeyValuePair<string, Func<Form>> screen in screens)
            {
                Func<Form> create = screen.Value;
                var button = new SimpleButton();
                button.Name = "btn" + screen.Key.Replace(" ", string.Empty);
                button.Size = new Size(220, 32);
                button.Text = screen.Key;
                button.Click += (s, e) => create().Show(this);
                screensPanel.Controls.Add(button);
            }
            ClientSize = new Size(244, 16 + 38 * screensPanel.Controls.Count);
            Controls.Add(screensPanel);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FrmModuleScreens";
            StartPosition = FormStartPosition.CenterScreen;
            Text = title;
            ResumeLayout(false);
        }
    }
}
