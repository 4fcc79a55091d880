// Stand-in for the FadeoutMessage library (not the real library): FadeoutMessageForm, a small modal
// notice that shows a message, fades out and closes itself, written from the calls this project
// makes (AboveApp.ShowAnimationMsg: construct with the text, set StartPosition, ShowDialog).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FadeoutMessage
{
    /// <summary>
    /// A borderless notice with one line of text. Shown modally, it stays for a moment, then its
    /// opacity falls step by step and it closes itself; a click closes it at once.
    /// </summary>
    public class FadeoutMessageForm : Form
    {
        private const int HoldTicks = 20;      // 20 x 50 ms shown at full opacity
        private const double FadeStep = 0.05;  // opacity lost per tick while fading

        private readonly Label _label;
        private readonly Timer _timer;
        private int _ticks;

        public FadeoutMessageForm(string message)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.FromArgb(64, 64, 64);
            Padding = new Padding(16, 10, 16, 10);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            _label = new Label
            {
                Text = message ?? string.Empty,
                AutoSize = true,
                ForeColor = Color.White,
                Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 11f, FontStyle.Bold),
                Dock = DockStyle.Fill,
            };
            _label.Click += (s, e) => Close();
            Controls.Add(_label);
            Click += (s, e) => Close();

            _timer = new Timer { Interval = 50 };
            _timer.Tick += Timer_Tick;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _ticks = 0;
            Opacity = 1.0;
            _timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            _ticks++;
            if (_ticks <= HoldTicks) return;

            double next = Opacity - FadeStep;
            if (next <= 0)
            {
                _timer.Stop();
                Close();
                return;
            }
            Opacity = next;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
