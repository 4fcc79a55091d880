// Stand-in for DevExpress.XtraEditors (not the real library): XtraForm, XtraUserControl and XtraMessageBox on their WinForms counterparts, written from the calls this project makes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>Something that gives editors a shared look (LayoutControl, StyleController).</summary>
    public interface IStyleController
    {
        AppearanceObject Appearance { get; }
        UserLookAndFeel LookAndFeel { get; }
    }

    public partial class FormIconOptions
    {
        public Image Image { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public Icon Icon { get; set; }
        public bool ShowIcon { get; set; } = true;
    }

    /// <summary>A Form with the look-and-feel and appearance settings of the suite; the appearance is applied to the form.</summary>
    public partial class XtraForm : Form
    {
        public XtraForm()
        {
            LookAndFeel = new UserLookAndFeel(this);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            IconOptions = new FormIconOptions();
        }

        public UserLookAndFeel LookAndFeel { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public FormIconOptions IconOptions { get; private set; }
        /// <summary>
        /// FormBorderEffect, AllowFormSkin, AllowFormGlass, HtmlText and the two glow colors are
        /// only stored in this stub, while in DevExpress they change how the form's frame and
        /// caption are drawn.
        /// </summary>
        public FormBorderEffect FormBorderEffect { get; set; }
        public bool AllowFormSkin { get; set; } = true;
        public bool AllowMdiBar { get; set; }
        public DefaultBoolean AllowFormGlass { get; set; }
        public bool HtmlText { get; set; }
        public Color ActiveGlowColor { get; set; }
        public Color InactiveGlowColor { get; set; }
        protected virtual FormShowMode ShowMode { get { return FormShowMode.Default; } }
    }

    /// <summary>A UserControl with the look-and-feel and appearance settings of the suite.</summary>
    public partial class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public UserLookAndFeel LookAndFeel { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public partial class XtraMessageBoxArgs
    {
        public XtraMessageBoxArgs() { Buttons = new DialogResult[] { DialogResult.OK }; }

        public XtraMessageBoxArgs(IWin32Window owner, string text, string caption, DialogResult[] buttons, Icon icon, int defaultButtonIndex)
        {
            Owner = owner; Text = text; Caption = caption; Buttons = buttons; Icon = icon; DefaultButtonIndex = defaultButtonIndex;
        }

        public IWin32Window Owner { get; set; }
        public string Text { get; set; }
        public string Caption { get; set; }
        public DialogResult[] Buttons { get; set; }
        public Icon Icon { get; set; }
        public int DefaultButtonIndex { get; set; }
        public int AutoCloseTimeOut { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
    }

    /// <summary>Message boxes shown with the WinForms MessageBox.</summary>
    public static partial class XtraMessageBox
    {
        public static bool AllowHtmlText { get; set; }
        public static bool SmartTextWrap { get; set; }
        public static bool AllowCustomLookAndFeel { get; set; }

        public static DialogResult Show(string text) { return MessageBox.Show(text ?? ""); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text ?? "", caption ?? ""); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text ?? "", caption ?? "", buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text ?? "", caption ?? "", buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text ?? "", caption ?? "", buttons, icon, defaultButton); }
        /// <summary>
        /// The allowHtmlText argument is ignored here and in the other overloads that take it, so
        /// markup in the text is shown as plain characters, while DevExpress formats it when HTML
        /// text is allowed.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, DefaultBoolean allowHtmlText) { return MessageBox.Show(text ?? "", caption ?? "", buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, DefaultBoolean allowHtmlText) { return MessageBox.Show(text ?? "", caption ?? "", buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text ?? ""); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text ?? "", caption ?? ""); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text ?? "", caption ?? "", buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text ?? "", caption ?? "", buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, text ?? "", caption ?? "", buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, DefaultBoolean allowHtmlText) { return MessageBox.Show(owner, text ?? "", caption ?? "", buttons, icon); }
        /// <summary>
        /// The look-and-feel argument is ignored in this and the next overloads, while DevExpress
        /// paints the box with that look-and-feel's skin.
        /// </summary>
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text) { return MessageBox.Show(text ?? ""); }
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption) { return MessageBox.Show(text ?? "", caption ?? ""); }
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text ?? "", caption ?? "", buttons); }
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text ?? "", caption ?? "", buttons, icon); }
        public static DialogResult Show(UserLookAndFeel lookAndFeel, IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text ?? "", caption ?? "", buttons, icon); }

        public static DialogResult Show(XtraMessageBoxArgs args)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            DialogResult[] b = args.Buttons ?? new DialogResult[0];
            // Only standard WinForms button sets can be shown, while DevExpress shows exactly the
            // buttons given: for example { Yes, No } and { Yes, Cancel } both give Yes and No, {
            // Retry, Cancel } gives OK and Cancel, three buttons without Yes give Abort, Retry and
            // Ignore, and one or four buttons give only OK. Icon, DefaultButtonIndex and
            // AutoCloseTimeOut are also ignored here, although in DevExpress the time-out closes
            // the box on its own.
            if (b.Length == 2 && Array.IndexOf(b, DialogResult.Yes) >= 0) buttons = MessageBoxButtons.YesNo;
            else if (b.Length == 2 && Array.IndexOf(b, DialogResult.Cancel) >= 0) buttons = MessageBoxButtons.OKCancel;
            else if (b.Length == 3 && Array.IndexOf(b, DialogResult.Yes) >= 0) buttons = MessageBoxButtons.YesNoCancel;
            else if (b.Length == 3) buttons = MessageBoxButtons.AbortRetryIgnore;
            return args.Owner != null
                ? MessageBox.Show(args.Owner, args.Text ?? "", args.Caption ?? "", buttons)
                : MessageBox.Show(args.Text ?? "", args.Caption ?? "", buttons);
        }
    }
}
