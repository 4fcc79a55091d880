// Stand-in for DevExpress XtraGrid (not the real library): BaseView, the component a GridControl shows,
// written from the calls this project makes.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract partial class BaseView : Component, ISupportInitialize
    {
        /// <summary>
        /// Base of the views. It tracks the owning GridControl and registers itself in that grid's
        /// view collection, becoming the main view if there is none yet. A nesting count shared by
        /// BeginUpdate and BeginInit defers work, and the EndUpdate that brings the count back to
        /// zero calls RefreshData. Subclasses supply RefreshData and the export table, and the
        /// grid's table raises the input events through the internal Raise methods.
        /// </summary>
        private GridControl gridControl;
        private int updateCount;

        public string Name { get; set; } = string.Empty;

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value != null && !value.ViewCollection.Contains(this)) value.ViewCollection.Add(this);
                if (value != null && value.MainView == null) value.MainView = this;
            }
        }

        public object Tag { get; set; }

        public string ViewCaption { get; set; } = string.Empty;

        public string PaintStyleName { get; set; } = "Default";

        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        public object DataSource => gridControl?.DataSource;

        /// <summary>
        /// IsDetailView, ParentView and SourceRowHandle are fixed at false, null and the invalid
        /// handle because this stub has no master-detail views; DevExpress reports the parent view
        /// and parent row of a detail view.
        /// </summary>
        public bool IsDetailView => false;

        public BaseView ParentView => null;

        public int SourceRowHandle => GridControl.InvalidRowHandle;

        /// <summary>
        /// This is true only for the grid's main view, whereas in DevExpress it follows the view
        /// that currently holds focus.
        /// </summary>
        public bool IsFocusedView => gridControl != null && gridControl.MainView == this;

        internal bool IsShownInGrid => gridControl != null && gridControl.MainView == this;

        internal bool IsLocked => updateCount > 0;

        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseWheel;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;
        public event EventHandler DataSourceChanged;
        public event EventHandler Layout;

        public virtual void BeginUpdate() { updateCount++; }

        public virtual void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0) RefreshData();
        }

        public virtual void CancelUpdate() { if (updateCount > 0) updateCount--; }

        public void BeginDataUpdate() { BeginUpdate(); }

        public void EndDataUpdate() { EndUpdate(); }

        public void BeginInit() { updateCount++; }

        public void EndInit() { EndUpdate(); }

        public abstract void RefreshData();

        public virtual void LayoutChanged() { RefreshData(); }

        public void Invalidate() { gridControl?.Table.Invalidate(); }

        public bool Focus()
        {
            if (gridControl == null) return false;
            return gridControl.Table.Focus();
        }

        public virtual void ExportToXlsx(string filePath)
        {
            using (var stream = File.Create(filePath)) ExportToXlsx(stream);
        }

        public virtual void ExportToXlsx(Stream stream)
        {
            XlsxWriter.Write(stream, ViewCaption, GetExportTable());
        }

        public virtual void ExportToCsv(string filePath)
        {
            using (var writer = new StreamWriter(filePath, false, System.Text.Encoding.UTF8))
            {
                foreach (var row in GetExportTable())
                {
                    for (int i = 0; i < row.Length; i++)
                    {
                        if (i > 0) writer.Write(',');
                        string text = row[i] ?? string.Empty;
                        if (text.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0) text = "\"" + text.Replace("\"", "\"\"") + "\"";
                        writer.Write(text);
                    }
                    writer.WriteLine();
                }
            }
        }

        // Header row followed by the display texts of the rows, as the view shows them.
        internal abstract System.Collections.Generic.List<string[]> GetExportTable();

        internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { MouseMove?.Invoke(this, e); }
        internal void RaiseMouseWheel(MouseEventArgs e) { MouseWheel?.Invoke(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        internal void RaiseKeyUp(KeyEventArgs e) { KeyUp?.Invoke(this, e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }
        internal void RaiseClick(EventArgs e) { Click?.Invoke(this, e); }
        internal void RaiseDoubleClick(EventArgs e) { DoubleClick?.Invoke(this, e); }
        internal void RaiseGotFocus() { GotFocus?.Invoke(this, EventArgs.Empty); }
        internal void RaiseLostFocus() { LostFocus?.Invoke(this, EventArgs.Empty); }
        internal void RaiseDataSourceChanged() { DataSourceChanged?.Invoke(this, EventArgs.Empty); }
        internal void RaiseLayout() { Layout?.Invoke(this, EventArgs.Empty); }
    }
}
