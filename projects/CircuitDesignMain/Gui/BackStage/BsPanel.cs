// Written for the backstage panels that no file of the tree holds (BsNew, BsImport, BsExport,
// BsExit, BsSetting, BsAccount): the layout they share. BackStageMain docks
// each panel in its tab; AboveApp.UpdateUIs colours the first control of every tab through
// IStageControl (the table of commands and the bottom panel). Layout in code, captions plain English.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Gui.Editor;
using ProjectSystem;

namespace CircuitDesignMain.Gui.BackStage
{
    public class BsPanel : XtraUserControl, IStageControl
    {
        protected readonly PackageEditor _pa;
        protected readonly TableLayoutPanel _table;
        protected readonly PanelControl _bottom;
        protected readonly Label _title;

        protected BsPanel(PackageEditor pa, string title)
        {
            _pa = pa;
            _title = new Label { Text = title, Dock = DockStyle.Top, Height = 40, Font = new Font(Font.FontFamily, 14f), TextAlign = ContentAlignment.MiddleLeft };
            _table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, AutoScroll = true, Padding = new Padding(12) };
            _bottom = new PanelControl { Dock = DockStyle.Bottom, Height = 60 };
            Controls.Add(_table);
            Controls.Add(_bottom);
            Controls.Add(_title);
        }

        /// <summary>Adds one command: a button and, under it, what the command does.</summary>
        protected SimpleButton AddCommand(string caption, string description, Action action)
        {
            var button = new SimpleButton { Text = caption, Width = 220, Height = 36 };
            button.Click += (s, e) => action();
            _table.Controls.Add(button);
            if (!string.IsNullOrEmpty(description))
                _table.Controls.Add(new Label { Text = description, AutoSize = true, Margin = new Padding(3, 0, 3, 12) });
            return button;
        }

        /// <summary>Adds a line of text to the bottom panel.</summary>
        protected Label AddBottomText(string text)
        {
            var label = new Label { Text = text, Dock = DockStyle.Top, AutoSize = false, Height = 20 };
            _bottom.Controls.Add(label);
            label.BringToFront();
            return label;
        }

        protected AboveApp App { get { return _pa.App; } }

        /// <summary>The project selected in the active project tree, or the project open in the application.</summary>
        protected string SelectedProjectId
        {
            get
            {
                string id = App?.ProjectTree?.SelectedProjectId;
                if (string.IsNullOrEmpty(id) && App?.Project != null) id = App.Project.Id;
                return id;
            }
        }

        public void TableLayoutForeColor(Control ctrl, Color color)
        {
            var panel = ctrl as BsPanel;
            if (panel == null) return;
            panel._title.ForeColor = color;
            foreach (Control c in panel._table.Controls) c.ForeColor = color;
        }

        public void BottomPanelForeColor(Control ctrl, Color color)
        {
            var panel = ctrl as BsPanel;
            if (panel == null) return;
            foreach (Control c in panel._bottom.Controls) c.ForeColor = color;
        }
    }
}
