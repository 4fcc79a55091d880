// Stand-in for DevExpress.XtraSplashScreen and DevExpress.XtraWaitForm (not the real library): SplashScreenManager showing one wait or splash form at a time, SplashScreen, DemoSplashScreenBase, WaitForm and ProgressPanel, written from the calls this project makes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Base of the forms the manager shows; commands sent to the manager arrive in ProcessCommand.</summary>
    public partial class SplashFormBase : XtraForm
    {
        public SplashFormBase()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
        }

        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    public partial class SplashScreen : SplashFormBase
    {
    }

    public partial class DemoSplashScreenBase : SplashScreen
    {
        public enum SplashScreenCommand { Caption, SetCaption, ShowSplashMessage, UpdateProcessStatusString }
    }

    /// <summary>Shows one splash or wait form at a time, on the calling thread, and passes caption, description and commands to it.</summary>
    public partial class SplashScreenManager : Component
    {
        private static readonly SplashScreenManager defaultManager = new SplashScreenManager();
        private Form form;

        /// <summary>The manager of the shown form (never null, so that callers may ask IsSplashFormVisible at any time).</summary>
        public static SplashScreenManager Default { get { return defaultManager; } }

        public bool IsSplashFormVisible { get { return form != null && !form.IsDisposed && form.Visible; } }

        internal Form SplashForm { get { return form; } }

        public static void ShowForm(Type type) { ShowForm(null, type, true, true, true); }

        public static void ShowForm(Type type, bool useFadeIn, bool useFadeOut) { ShowForm(null, type, useFadeIn, useFadeOut, true); }

        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut) { ShowForm(parentForm, type, useFadeIn, useFadeOut, true); }

        /// <summary>
        /// useFadeIn and useFadeOut are ignored here, so the form appears and disappears at once,
        /// unlike DevExpress, which fades it in and out when they are true.
        /// </summary>
        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (defaultManager.IsSplashFormVisible)
            {
                if (throwExceptionIfAlreadyOpened)
                    throw new InvalidOperationException("Splash Form has already been displayed. Only one splash form can be displayed at one time.");
                return;
            }
            defaultManager.Show(parentForm, type);
        }

        public static void CloseForm() { CloseForm(true); }

        /// <summary>
        /// throwExceptionIfAlreadyClosed is ignored in this stub, and nothing is thrown when no
        /// form is shown; DevExpress throws InvalidOperationException in that case when the
        /// argument is true.
        /// </summary>
        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            if (!defaultManager.IsSplashFormVisible)
            {
                defaultManager.form = null;
                return;
            }
            defaultManager.Close();
        }

        public void SetWaitFormCaption(string caption)
        {
            Run(f =>
            {
                var wait = f as WaitForm;
                if (wait != null) wait.SetCaption(caption); else f.Text = caption;
            });
        }

        public void SetWaitFormDescription(string description)
        {
            Run(f =>
            {
                var wait = f as WaitForm;
                if (wait != null) wait.SetDescription(description);
            });
        }

        public void SendCommand(Enum cmd, object arg)
        {
            Run(f =>
            {
                var splash = f as SplashFormBase;
                if (splash != null) splash.ProcessCommand(cmd, arg);
            });
        }

        /// <summary>
        /// The form is created and shown on the calling thread, so it repaints only when Refresh is
        /// called or that thread pumps messages; DevExpress shows splash and wait forms on a
        /// separate thread.
        /// </summary>
        private void Show(Form parentForm, Type type)
        {
            if (type == null) throw new ArgumentNullException("type");
            if (!typeof(Form).IsAssignableFrom(type)) throw new ArgumentException("The splash form type must be a Form.", "type");
            Form shown = (Form)Activator.CreateInstance(type);
            if (parentForm != null && !parentForm.IsDisposed)
            {
                shown.StartPosition = FormStartPosition.Manual;
                shown.Location = new Point(parentForm.Left + (parentForm.Width - shown.Width) / 2, parentForm.Top + (parentForm.Height - shown.Height) / 2);
            }
            form = shown;
            shown.Show();
            shown.Refresh();
        }

        private void Close()
        {
            Form closing = form;
            form = null;
            if (closing.InvokeRequired) closing.BeginInvoke(new Action(closing.Close));
            else closing.Close();
        }

        /// <summary>Applies a change to the shown form on its own thread and repaints it at once, because the caller is usually busy.</summary>
        private void Run(Action<Form> action)
        {
            Form f = form;
            if (f == null || f.IsDisposed) return;
            Action apply = () => { action(f); f.Refresh(); };
            if (f.InvokeRequired) f.BeginInvoke(apply);
            else apply();
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>Base of the wait forms (their Designer code adds a ProgressPanel); caption and description go to the form's progress panel.</summary>
    public partial class WaitForm : SplashFormBase
    {
        public WaitForm()
        {
            ClientSize = new Size(246, 73);
        }

        public virtual void SetCaption(string caption)
        {
            ProgressPanel panel = FindProgressPanel(this);
            if (panel != null) panel.Caption = caption;
        }

        public virtual void SetDescription(string description)
        {
            ProgressPanel panel = FindProgressPanel(this);
            if (panel != null) panel.Description = description;
        }

        private static ProgressPanel FindProgressPanel(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                var panel = child as ProgressPanel ?? FindProgressPanel(child);
                if (panel != null) return panel;
            }
            return null;
        }
    }

    /// <summary>A panel with a moving bar, a bold caption and a description.</summary>
    public partial class ProgressPanel : Control
    {
        private readonly Label captionLabel;
        private readonly Label descriptionLabel;
        private readonly ProgressBar bar;

        public ProgressPanel()
        {
            bar = new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 30, Location = new Point(10, 12), Size = new Size(40, 12) };
            captionLabel = new Label { AutoSize = false, Location = new Point(60, 8), Size = new Size(180, 20), Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold), Text = "Please Wait" };
            descriptionLabel = new Label { AutoSize = false, Location = new Point(60, 32), Size = new Size(180, 34), Text = "Loading ..." };
            captionLabel.Anchor = descriptionLabel.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            Controls.Add(bar);
            Controls.Add(captionLabel);
            Controls.Add(descriptionLabel);
        }

        public string Caption { get { return captionLabel.Text; } set { captionLabel.Text = value; } }
        public string Description { get { return descriptionLabel.Text; } set { descriptionLabel.Text = value; } }
    }
}
