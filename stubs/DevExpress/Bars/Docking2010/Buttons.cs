// Stand-in for DevExpress.XtraBars.Docking2010 (not the real library): WindowsUIButtonPanel with its buttons and button events, and the WindowsUI flyout dialog, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraBars.Docking2010
{
    public enum ButtonStyle { PushButton, CheckButton }

    public interface IButtonProperties
    {
        string Caption { get; set; }
    }

    public interface IButton : DevExpress.XtraEditors.ButtonPanel.IBaseButton
    {
        IButtonProperties Properties { get; }
    }

    public delegate void ButtonEventHandler(object sender, ButtonEventArgs e);

    public partial class BaseButtonEventArgs : EventArgs
    {
        public BaseButtonEventArgs(DevExpress.XtraEditors.ButtonPanel.IBaseButton button)
        {
            Button = button;
        }

        public DevExpress.XtraEditors.ButtonPanel.IBaseButton Button { get; }
    }

    public partial class ButtonEventArgs : BaseButtonEventArgs
    {
        public ButtonEventArgs(IButton button) : base(button) { }

        public new IButton Button => (IButton)base.Button;
    }

    public partial class WindowsUIButtonImageOptions
    {
        public Image Image { get; set; }
        public object SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public int ImageIndex { get; set; } = -1;
    }

    public partial class WindowsUIButton : IButton, IButtonProperties
    {
        internal WindowsUIButtonPanel Owner;
        string caption;
        bool enabled = true;
        bool visible = true;
        bool isChecked;

        public WindowsUIButton() { }

        /// <summary>
        /// The imageIndex and useImage arguments are ignored here. SvgImage, SvgImageSize and
        /// ImageIndex are stored but never drawn, so only Image appears, whereas the DevExpress
        /// button can show images from those options as well.
        /// </summary>
        public WindowsUIButton(string caption, bool isChecked, WindowsUIButtonImageOptions imageOptions, ButtonStyle style, string toolTip,
            int groupIndex, bool enabled, DevExpress.Utils.SuperToolTip superTip, bool useCaption, bool isLeft, bool visible, object tag,
            int imageIndex, bool useImage)
        {
            this.caption = caption;
            this.isChecked = isChecked;
            if (imageOptions != null)
                ImageOptions = imageOptions;
            Style = style;
            ToolTip = toolTip;
            GroupIndex = groupIndex;
            this.enabled = enabled;
            SuperTip = superTip;
            UseCaption = useCaption;
            IsLeft = isLeft;
            this.visible = visible;
            Tag = tag;
        }

        public WindowsUIButtonImageOptions ImageOptions { get; private set; } = new WindowsUIButtonImageOptions();
        public ButtonStyle Style { get; set; }
        public string ToolTip { get; set; }
        public int GroupIndex { get; set; }
        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }
        public bool UseCaption { get; set; } = true;
        public bool IsLeft { get; set; }
        public object Tag { get; set; }
        public Image Image { get => ImageOptions.Image; set { ImageOptions.Image = value; Owner?.RebuildButtons(); } }
        public string Caption { get => caption; set { caption = value; Owner?.RebuildButtons(); } }
        public IButtonProperties Properties => this;
        public bool Enabled { get => enabled; set { enabled = value; Owner?.RebuildButtons(); } }
        public bool Visible { get => visible; set { visible = value; Owner?.RebuildButtons(); } }
        public bool Checked { get => isChecked; set { isChecked = value; Owner?.RebuildButtons(); } }

        public event EventHandler Click;

        internal void PerformClick()
        {
            if (Style == ButtonStyle.CheckButton)
                Checked = !Checked;
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class WindowsUIButtonCollection : CollectionBase
    {
        readonly WindowsUIButtonPanel owner;

        internal WindowsUIButtonCollection(WindowsUIButtonPanel owner)
        {
            this.owner = owner;
        }

        public DevExpress.XtraEditors.ButtonPanel.IBaseButton this[int index] => (DevExpress.XtraEditors.ButtonPanel.IBaseButton)List[index];
        public int Add(DevExpress.XtraEditors.ButtonPanel.IBaseButton button) => List.Add(button);

        public void AddRange(DevExpress.XtraEditors.ButtonPanel.IBaseButton[] buttons)
        {
            foreach (DevExpress.XtraEditors.ButtonPanel.IBaseButton button in buttons)
                Add(button);
        }

        public void Insert(int index, DevExpress.XtraEditors.ButtonPanel.IBaseButton button) => List.Insert(Math.Min(Math.Max(index, 0), Count), button);
        public void Remove(DevExpress.XtraEditors.ButtonPanel.IBaseButton button) => List.Remove(button);

        protected override void OnInsertComplete(int index, object value)
        {
            if (value is WindowsUIButton button)
                button.Owner = owner;
            owner.RebuildButtons();
        }

        protected override void OnRemoveComplete(int index, object value) => owner.RebuildButtons();
        protected override void OnClearComplete() => owner.RebuildButtons();
    }

    /// <summary>A row of flat buttons; ButtonClick is raised with the button pressed.</summary>
    [ToolboxItem(false)]
    public partial class WindowsUIButtonPanel : Panel
    {
        readonly FlowLayoutPanel left;
        readonly FlowLayoutPanel right;
        readonly ToolTip toolTip = new ToolTip();

        public WindowsUIButtonPanel()
        {
            Buttons = new WindowsUIButtonCollection(this);
            right = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, WrapContents = false, BackColor = Color.Transparent };
            left = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.LeftToRight, WrapContents = false, BackColor = Color.Transparent };
            Controls.Add(left);
            Controls.Add(right);
        }

        public WindowsUIButtonCollection Buttons { get; }
        /// <summary>
        /// AllowGlyphSkinning, PeekFormShowDelay, UseButtonBackgroundImages and ContentAlignment
        /// are only stored in this stub and never read. The DevExpress panel applies them when
        /// painting buttons and when showing the peek form, and this stub opens the peek form at
        /// once on hover.
        /// </summary>
        public bool AllowGlyphSkinning { get; set; }
        public bool ShowPeekFormOnItemHover { get; set; }
        public int PeekFormShowDelay { get; set; }
        public bool UseButtonBackgroundImages { get; set; }
        public ContentAlignment ContentAlignment { get; set; } = ContentAlignment.MiddleCenter;

        public event ButtonEventHandler ButtonClick;
        public event ButtonEventHandler ButtonChecked;
        public event ButtonEventHandler ButtonUnchecked;
        public event QueryPeekFormContentEventHandler QueryPeekFormContent;

        /// <summary>
        /// Every visible button goes into the left flow panel, so the right panel stays empty and
        /// IsLeft, GroupIndex and SuperTip have no effect in this stub. The DevExpress panel places
        /// buttons by IsLeft and makes checked buttons that share a GroupIndex exclusive.
        /// </summary>
        internal void RebuildButtons()
        {
            SuspendLayout();
            foreach (FlowLayoutPanel side in new[] { left, right })
            {
                var old = new List<Control>();
                foreach (Control control in side.Controls)
                    old.Add(control);
                side.Controls.Clear();
                foreach (Control control in old)
                    control.Dispose();
            }
            foreach (object entry in Buttons)
            {
                if (!(entry is WindowsUIButton button) || !button.Visible)
                    continue;
                var view = new CheckBox
                {
                    Appearance = Appearance.Button,
                    AutoSize = true,
                    Text = button.UseCaption ? button.Caption : null,
                    Image = button.Image,
                    TextImageRelation = TextImageRelation.ImageAboveText,
                    FlatStyle = FlatStyle.Flat,
                    Enabled = button.Enabled,
                    Checked = button.Style == ButtonStyle.CheckButton && button.Checked,
                    ForeColor = ForeColor,
                    AutoCheck = false,
                    Margin = new Padding(4)
                };
                view.FlatAppearance.BorderSize = 0;
                if (!string.IsNullOrEmpty(button.ToolTip))
                    toolTip.SetToolTip(view, button.ToolTip);
                view.Click += (s, e) => OnButtonClick(button);
                view.MouseEnter += (s, e) =>
                {
                    if (!ShowPeekFormOnItemHover)
                        return;
                    var args = new QueryPeekFormContentEventArgs(button);
                    QueryPeekFormContent?.Invoke(this, args);
                    if (args.Control != null)
                    {
                        var host = new ToolStripControlHost(args.Control) { AutoSize = false, Size = args.Control.Size };
                        var peek = new ToolStripDropDown { AutoClose = true };
                        peek.Items.Add(host);
                        peek.Closed += (o, a) => peek.Items.Clear();
                        peek.Show(view, new Point(0, -args.Control.Height));
                    }
                };
                left.Controls.Add(view);
            }
            ResumeLayout(true);
        }

        void OnButtonClick(WindowsUIButton button)
        {
            if (!button.Enabled)
                return;
            bool wasChecked = button.Checked;
            button.PerformClick();
            ButtonClick?.Invoke(this, new ButtonEventArgs(button));
            if (button.Style == ButtonStyle.CheckButton && wasChecked != button.Checked)
            {
                if (button.Checked)
                    ButtonChecked?.Invoke(this, new ButtonEventArgs(button));
                else
                    ButtonUnchecked?.Invoke(this, new ButtonEventArgs(button));
            }
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.WindowsUI
{

    public partial class FlyoutCommand
    {
        public static readonly FlyoutCommand Yes = new FlyoutCommand("Yes", DialogResult.Yes);
        public static readonly FlyoutCommand No = new FlyoutCommand("No", DialogResult.No);
        public static readonly FlyoutCommand OK = new FlyoutCommand("OK", DialogResult.OK);
        public static readonly FlyoutCommand Cancel = new FlyoutCommand("Cancel", DialogResult.Cancel);

        public FlyoutCommand() { }

        public FlyoutCommand(string text, DialogResult result)
        {
            Text = text;
            Result = result;
        }

        public string Text { get; set; }
        public DialogResult Result { get; set; }
    }

    public partial class FlyoutAction
    {
        public string Caption { get; set; }
        public string Description { get; set; }
        public Image Image { get; set; }
        public List<FlyoutCommand> Commands { get; } = new List<FlyoutCommand>();
    }

    public partial class FlyoutProperties
    {
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;
        public DevExpress.Utils.DefaultBoolean AllowHtmlDraw { get; set; }
        public FlyoutStyle Style { get; set; }
    }

    public enum FlyoutStyle { MessageBox, Popup }

    /// <summary>A modal dialog over its owner that shows a control or a question with command buttons.</summary>
    public partial class FlyoutDialog : Form
    {
        /// <summary>
        /// Alignment, AllowHtmlDraw and Style in the properties are never read here, so the dialog
        /// always centers on its parent as a plain borderless form. DevExpress positions and styles
        /// the flyout from these settings.
        /// </summary>
        public FlyoutDialog(Form owner, Control content, FlyoutProperties properties)
        {
            Owner = owner;
            Properties = properties ?? new FlyoutProperties();
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;
            if (content != null)
            {
                ClientSize = content.Size;
                content.Dock = DockStyle.Fill;
                Controls.Add(content);
            }
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                    DialogResult = DialogResult.Cancel;
            };
        }

        /// <summary>
        /// The action's Image is not shown by this stub, only its caption, its description and one
        /// button per command.
        /// </summary>
        public FlyoutDialog(Form owner, FlyoutAction action) : this(owner, CreateActionControl(action), new FlyoutProperties())
        {
            Action = action;
        }

        public FlyoutProperties Properties { get; }
        public FlyoutAction Action { get; }

        public new DialogResult ShowDialog() => Owner == null ? base.ShowDialog() : base.ShowDialog(Owner);

        public static DialogResult Show(Form owner, FlyoutAction action)
        {
            using (var dialog = new FlyoutDialog(owner, action))
                return dialog.ShowDialog();
        }

        public static DialogResult Show(Form owner, Control content)
        {
            using (var dialog = new FlyoutDialog(owner, content, new FlyoutProperties()))
                return dialog.ShowDialog();
        }

        static Control CreateActionControl(FlyoutAction action)
        {
            var panel = new TableLayoutPanel { Size = new Size(420, 160), ColumnCount = 1, RowCount = 3, Padding = new Padding(12) };
            panel.Controls.Add(new Label { Text = action.Caption, AutoSize = true, Font = new Font(SystemFonts.CaptionFont.FontFamily, 14f) });
            panel.Controls.Add(new Label { Text = action.Description, AutoSize = true, MaximumSize = new Size(390, 0) });
            var buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            for (int i = action.Commands.Count - 1; i >= 0; i--)
                buttons.Controls.Add(new Button { Text = action.Commands[i].Text, DialogResult = action.Commands[i].Result });
            panel.Controls.Add(buttons);
            return panel;
        }
    }
}
