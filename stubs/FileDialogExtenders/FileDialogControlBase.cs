// Stand-in for FileDialogExtenders (not the real library): FileDialogControlBase, a UserControl shown together with an open/save file dialog, written from the calls this project makes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FileDialogExtenders
{
    /// <summary>
    /// Base of a control that extends an open or save file dialog with extra content.
    /// ShowDialog shows the control in a window with the file name, a button that opens the
    /// WinForms file dialog (with the filter, default extension and checks set here) and the
    /// OK / Cancel buttons; after OK, FileDlgFileName holds the chosen path.
    /// </summary>
    public class FileDialogControlBase : UserControl
    {
        public FileDialogControlBase()
        {
            FileDlgFileName = string.Empty;
            FileDlgFilter = string.Empty;
            FileDlgDefaultExt = string.Empty;
            FileDlgOkCaption = "&OK";
            FileDlgCheckFileExists = true;
            FileDlgType = Win32Types.FileDialogType.OpenFileDialog;
        }

        /// <summary>File name proposed before and chosen after the dialog.</summary>
        [DefaultValue("")]
        public string FileDlgFileName { get; set; }

        /// <summary>Filter of the file dialog, in the WinForms "Text|*.ext" form.</summary>
        [DefaultValue("")]
        public string FileDlgFilter { get; set; }

        /// <summary>Extension added to a file name typed without one.</summary>
        [DefaultValue("")]
        public string FileDlgDefaultExt { get; set; }

        /// <summary>Caption of the OK button.</summary>
        [DefaultValue("&OK")]
        public string FileDlgOkCaption { get; set; }

        /// <summary>Whether the chosen file must exist.</summary>
        [DefaultValue(true)]
        public bool FileDlgCheckFileExists { get; set; }

        /// <summary>Whether an open or a save dialog is shown.</summary>
        [DefaultValue(Win32Types.FileDialogType.OpenFileDialog)]
        public Win32Types.FileDialogType FileDlgType { get; set; }

        /// <summary>Shows the dialog with this control in it, modally.</summary>
        public DialogResult ShowDialog()
        {
            using (HostForm host = new HostForm(this))
            {
                DialogResult result = host.ShowDialog();
                host.ReleaseExtension();
                if (result == DialogResult.OK)
                    FileDlgFileName = host.ChosenFileName;
                return result;
            }
        }

        /// <summary>Opens the WinForms file dialog; returns the chosen path, or null when cancelled.</summary>
        internal string BrowseFile(IWin32Window owner, string currentName)
        {
            FileDialog dialog;
            if (FileDlgType == Win32Types.FileDialogType.SaveFileDialog)
                dialog = new SaveFileDialog { OverwritePrompt = false }; // the OK button of the window asks before replacing
            else
                dialog = new OpenFileDialog();

            using (dialog)
            {
                dialog.Filter = FileDlgFilter ?? string.Empty;
                dialog.DefaultExt = FileDlgDefaultExt ?? string.Empty;
                dialog.AddExtension = !string.IsNullOrEmpty(FileDlgDefaultExt);
                dialog.CheckFileExists = FileDlgCheckFileExists;
                if (!string.IsNullOrEmpty(currentName))
                {
                    string directory = Path.GetDirectoryName(currentName);
                    if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
                        dialog.InitialDirectory = directory;
                    dialog.FileName = Path.GetFileName(currentName);
                }
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                    return null;
                return dialog.FileName;
            }
        }

        /// <summary>Adds the default extension to a name typed without any.</summary>
        internal string CompleteFileName(string name)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(FileDlgDefaultExt))
                return name;
            if (Path.HasExtension(name))
                return name;
            return name + "." + FileDlgDefaultExt.TrimStart('.');
        }

        /// <summary>The window that holds the file name row, the extension control and the buttons.</summary>
        private sealed class HostForm : Form
        {
            private readonly FileDialogControlBase m_extension;
            private readonly TextBox m_fileNameBox;

            public HostForm(FileDialogControlBase extension)
            {
                m_extension = extension;

                Text = extension.FileDlgType == Win32Types.FileDialogType.SaveFileDialog ? "Save As" : "Open";
                FormBorderStyle = FormBorderStyle.FixedDialog;
                StartPosition = FormStartPosition.CenterParent;
                MinimizeBox = false;
                MaximizeBox = false;
                ShowInTaskbar = false;

                Label fileNameLabel = new Label { Text = "File name:", AutoSize = true, Location = new Point(8, 12) };
                m_fileNameBox = new TextBox { Location = new Point(80, 8), Text = extension.CompleteFileName(extension.FileDlgFileName) };
                Button browseButton = new Button { Text = "Browse...", Size = new Size(80, 24) };
                browseButton.Click += BrowseButton_Click;

                Button okButton = new Button { Text = extension.FileDlgOkCaption, Size = new Size(80, 24) };
                okButton.Click += OkButton_Click;
                Button cancelButton = new Button { Text = "Cancel", Size = new Size(80, 24), DialogResult = DialogResult.Cancel };

                int width = Math.Max(extension.Width + 16, 420);
                extension.Location = new Point(8, 40);
                int buttonTop = extension.Bottom + 8;

                m_fileNameBox.Width = width - 80 - 8 - 88;
                browseButton.Location = new Point(width - 88, 7);
                okButton.Location = new Point(width - 176, buttonTop);
                cancelButton.Location = new Point(width - 88, buttonTop);

                Controls.Add(fileNameLabel);
                Controls.Add(m_fileNameBox);
                Controls.Add(browseButton);
                Controls.Add(extension);
                Controls.Add(okButton);
                Controls.Add(cancelButton);

                AcceptButton = okButton;
                CancelButton = cancelButton;
                ClientSize = new Size(width, buttonTop + 32);
            }

            public string ChosenFileName { get; private set; }

            /// <summary>Takes the extension control out of the window so that disposing the window leaves it alive.</summary>
            public void ReleaseExtension()
            {
                if (m_extension.Parent == this)
                    Controls.Remove(m_extension);
            }

            private void BrowseButton_Click(object sender, EventArgs e)
            {
                string chosen = m_extension.BrowseFile(this, m_fileNameBox.Text);
                if (chosen != null)
                    m_fileNameBox.Text = chosen;
            }

            private void OkButton_Click(object sender, EventArgs e)
            {
                string name = m_extension.CompleteFileName(m_fileNameBox.Text.Trim());
                if (string.IsNullOrEmpty(name))
                {
                    MessageBox.Show(this, "Enter a file name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (m_extension.FileDlgCheckFileExists && !File.Exists(name))
                {
                    MessageBox.Show(this, "The file \"" + name + "\" does not exist.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (m_extension.FileDlgType == Win32Types.FileDialogType.SaveFileDialog && File.Exists(name)
                    && MessageBox.Show(this, "\"" + name + "\" already exists. Replace it?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
                ChosenFileName = Path.GetFullPath(name);
                DialogResult = DialogResult.OK;
            }
        }
    }
}
