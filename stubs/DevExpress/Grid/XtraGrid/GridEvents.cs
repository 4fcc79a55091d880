// Stand-in for DevExpress XtraGrid (not the real library): event arguments and delegates of GridView, its hit
// info and view info, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);
    public delegate void CellMergeEventHandler(object sender, CellMergeEventArgs e);
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
    public delegate void MasterRowGetRelationNameEventHandler(object sender, MasterRowGetRelationNameEventArgs e);
    public delegate void MasterRowGetRelationCountEventHandler(object sender, MasterRowGetRelationCountEventArgs e);
    public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);
    public delegate void MasterRowEmptyEventHandler(object sender, MasterRowEmptyEventArgs e);
    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);
    public delegate void ShowingPopupEditFormEventHandler(object sender, ShowingPopupEditFormEventArgs e);
    public delegate void EditFormShowingEventHandler(object sender, EditFormShowingEventArgs e);
    public delegate void EditFormPreparedEventHandler(object sender, EditFormPreparedEventArgs e);
    public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);

    public partial class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }

    public partial class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance, object cellValue)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
            CellValue = cellValue;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
        public object CellValue { get; }
    }

    // What the row indicator (row header) shows; handlers usually set DisplayText to a row number.
    public partial class IndicatorObjectInfoArgs
    {
        public string DisplayText { get; set; } = string.Empty;
        public int ImageIndex { get; set; } = -1;
        public Rectangle Bounds { get; set; }
        public bool IsRowIndicator { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public partial class RowIndicatorCustomDrawEventArgs : HandledEventArgs
    {
        public RowIndicatorCustomDrawEventArgs(Graphics graphics, Rectangle bounds, int rowHandle, IndicatorObjectInfoArgs info)
        {
            Graphics = graphics;
            Bounds = bounds;
            RowHandle = rowHandle;
            Info = info;
        }

        public Graphics Graphics { get; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache => new DevExpress.Utils.Drawing.GraphicsCache(Graphics);
        public Rectangle Bounds { get; }
        public int RowHandle { get; }
        public IndicatorObjectInfoArgs Info { get; }
        public AppearanceObject Appearance => Info.Appearance;
    }

    public partial class ColumnHeaderCustomDrawEventArgs : HandledEventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(Graphics graphics, Rectangle bounds, GridColumn column, DevExpress.XtraGrid.Drawing.GridColumnInfoArgs info)
        {
            Graphics = graphics;
            Bounds = bounds;
            Column = column;
            Info = info;
        }

        public Graphics Graphics { get; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache => new DevExpress.Utils.Drawing.GraphicsCache(Graphics);
        public Rectangle Bounds { get; }
        public GridColumn Column { get; }
        public DevExpress.XtraGrid.Drawing.GridColumnInfoArgs Info { get; }
        public DevExpress.XtraGrid.Drawing.GridColumnHeaderPainter Painter { get; } = new DevExpress.XtraGrid.Drawing.GridColumnHeaderPainter();
        public AppearanceObject Appearance => Info.Appearance;
    }

    public partial class CellMergeEventArgs : EventArgs
    {
        public CellMergeEventArgs(int rowHandle1, int rowHandle2, GridColumn column, object cellValue1, object cellValue2)
        {
            RowHandle1 = rowHandle1;
            RowHandle2 = rowHandle2;
            Column = column;
            CellValue1 = cellValue1;
            CellValue2 = cellValue2;
        }

        public int RowHandle1 { get; }
        public int RowHandle2 { get; }
        public GridColumn Column { get; }
        public object CellValue1 { get; }
        public object CellValue2 { get; }
        public bool Merge { get; set; }
        public bool Handled { get; set; }
    }

    public partial class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle, GridHitInfo hitInfo)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle;
            HitInfo = hitInfo;
        }

        public int RowHandle { get; }
        public GridHitInfo HitInfo { get; }
        public bool Handled { get; set; }
    }

    public partial class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column, object cellValue)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public bool Handled { get; set; }
    }

    public partial class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(DevExpress.XtraGrid.Menu.GridViewMenu menu, GridHitInfo hitInfo, Point point)
        {
            Menu = menu;
            HitInfo = hitInfo;
            Point = point;
            MenuType = hitInfo.InColumn ? GridMenuType.Column : hitInfo.InRow ? GridMenuType.Row : GridMenuType.User;
        }

        public DevExpress.XtraGrid.Menu.GridViewMenu Menu { get; set; }
        public GridMenuType MenuType { get; }
        public GridHitInfo HitInfo { get; }
        public Point Point { get; }
        public bool Allow { get; set; } = true;
        public bool ShowCustomMenu { get; set; }
    }

    public partial class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, DevExpress.XtraEditors.Repository.RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public DevExpress.XtraEditors.Repository.RepositoryItem RepositoryItem { get; set; }
    }

    public partial class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; }
        public int RelationIndex { get; }
    }

    public partial class MasterRowGetRelationNameEventArgs : CustomMasterRowEventArgs
    {
        public MasterRowGetRelationNameEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }

        public string RelationName { get; set; } = string.Empty;
    }

    public partial class MasterRowGetRelationCountEventArgs : EventArgs
    {
        public MasterRowGetRelationCountEventArgs(int rowHandle) { RowHandle = rowHandle; }

        public int RowHandle { get; }
        public int RelationCount { get; set; }
    }

    public partial class MasterRowGetChildListEventArgs : CustomMasterRowEventArgs
    {
        public MasterRowGetChildListEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }

        public System.Collections.IList ChildList { get; set; }
    }

    public partial class MasterRowEmptyEventArgs : CustomMasterRowEventArgs
    {
        public MasterRowEmptyEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }

        public bool IsEmpty { get; set; }
    }

    public partial class ShowingPopupEditFormEventArgs : CancelEventArgs
    {
        public ShowingPopupEditFormEventArgs(DevExpress.XtraEditors.XtraForm editForm, int rowHandle)
        {
            EditForm = editForm;
            RowHandle = rowHandle;
        }

        public DevExpress.XtraEditors.XtraForm EditForm { get; }
        public int RowHandle { get; }
    }

    public partial class EditFormShowingEventArgs : EventArgs
    {
        public EditFormShowingEventArgs(int rowHandle) { RowHandle = rowHandle; }

        public int RowHandle { get; }
        public bool Allow { get; set; } = true;
    }

    public partial class EditFormPreparedEventArgs : EventArgs
    {
        public EditFormPreparedEventArgs(int rowHandle, Control panel, EditFormBindableControlsCollection bindableControls)
        {
            RowHandle = rowHandle;
            Panel = panel;
            BindableControls = bindableControls;
        }

        public int RowHandle { get; }
        public Control Panel { get; }
        public EditFormBindableControlsCollection BindableControls { get; }
    }

    // Editors of an edit form by column; also found by field name.
    public partial class EditFormBindableControlsCollection : Dictionary<GridColumn, Control>
    {
        public Control this[string fieldName]
        {
            get
            {
                foreach (var pair in this) if (pair.Key.FieldName == fieldName) return pair.Value;
                return null;
            }
        }
    }

    public partial class RowHeightEventArgs : EventArgs
    {
        public RowHeightEventArgs(int rowHandle, int rowHeight)
        {
            RowHandle = rowHandle;
            RowHeight = rowHeight;
        }

        public int RowHandle { get; }
        public int RowHeight { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Row, RowCell, RowIndicator, Column, ColumnPanel, EmptyRow, GroupPanel, Footer, FilterPanel, VScrollBar, HScrollBar, Band, BandPanel, ColumnEdge, RowEdge, CellButton, ViewCaption }

    public partial class GridHitInfo
    {
        public GridView View { get; set; }
        public Point HitPoint { get; set; }
        public GridHitTest HitTest { get; set; }
        public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; set; }
        public DevExpress.XtraGrid.Views.BandedGrid.GridBand Band { get; set; }

        public bool InRow => HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator;
        public bool InRowCell => HitTest == GridHitTest.RowCell;
        public bool InDataRow => InRow && RowHandle >= 0;
        public bool InGroupRow => false;
        public bool InColumn => HitTest == GridHitTest.Column;
        public bool InColumnPanel => HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel;
        public bool InBandPanel => HitTest == GridHitTest.Band || HitTest == GridHitTest.BandPanel;
        public bool InFilterPanel => HitTest == GridHitTest.FilterPanel;
        public bool InGroupPanel => HitTest == GridHitTest.GroupPanel;
        public bool InFooter => HitTest == GridHitTest.Footer;
        public bool IsValid => View != null;
    }

    public partial class GridCellInfo
    {
        public GridCellInfo(int rowHandle, GridColumn column, Rectangle bounds)
        {
            RowHandle = rowHandle;
            Column = column;
            Bounds = bounds;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public Rectangle Bounds { get; }
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo ViewInfo { get; set; }
    }

    public partial class GridGroupRowInfo
    {
        public string GroupText { get; set; } = string.Empty;
        public string GroupValueText { get; set; } = string.Empty;
        public int RowHandle { get; set; }
    }

    public partial class GridViewRects
    {
        public Rectangle Bounds { get; set; }
        public Rectangle Client { get; set; }
        public Rectangle Rows { get; set; }
        public Rectangle ColumnPanel { get; set; }
        public Rectangle IndicatorBounds { get; set; }
    }

    public partial class GridViewInfo : DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo
    {
        public GridViewInfo(GridView view) : base(view)
        {
            var rects = new GridViewRects();
            if (view.GridControl != null)
            {
                var table = view.GridControl.Table;
                rects.Bounds = table.Bounds;
                rects.Client = table.ClientRectangle;
                int header = table.ColumnHeadersVisible ? table.ColumnHeadersHeight : 0;
                int indicator = table.RowHeadersVisible ? table.RowHeadersWidth : 0;
                rects.ColumnPanel = new Rectangle(indicator, 0, Math.Max(0, table.ClientSize.Width - indicator), header);
                rects.Rows = new Rectangle(0, header, table.ClientSize.Width, Math.Max(0, table.ClientSize.Height - header));
                rects.IndicatorBounds = new Rectangle(0, header, indicator, rects.Rows.Height);
            }
            ViewRects = rects;
        }

        public GridViewRects ViewRects { get; }

        public new GridView View => (GridView)base.View;
    }
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public partial class BaseViewInfo
    {
        public BaseViewInfo(BaseView view) { View = view; }

        public BaseView View { get; }

        public Rectangle Bounds => View?.GridControl?.Table.Bounds ?? Rectangle.Empty;
    }
}

namespace DevExpress.XtraGrid.Menu
{
    // Menu the grid shows for a header or row; items come from DevExpress.Utils.Menu.
    public partial class GridViewMenu : DevExpress.Utils.Menu.DXPopupMenu
    {
        public GridViewMenu(DevExpress.XtraGrid.Views.Grid.GridView view) { View = view; }

        public DevExpress.XtraGrid.Views.Grid.GridView View { get; }
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    // Header of a column as handed to CustomDrawColumnHeader.
    public partial class GridColumnInfoArgs
    {
        public GridColumnInfoArgs(GridColumn column, Rectangle bounds, Graphics graphics)
        {
            Column = column;
            Bounds = bounds;
            Graphics = graphics;
            Caption = column?.GetCaption() ?? string.Empty;
        }

        public GridColumn Column { get; }
        public Rectangle Bounds { get; set; }
        public Graphics Graphics { get; }
        public string Caption { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public List<object> InnerElements { get; } = new List<object>();
    }

    // Paints a column header: background, border and caption.
    public partial class GridColumnHeaderPainter
    {
        public void DrawObject(GridColumnInfoArgs info)
        {
            if (info?.Graphics == null) return;
            var bounds = info.Bounds;
            Color back = info.Appearance.BackColor.IsEmpty ? SystemColors.Control : info.Appearance.BackColor;
            Color fore = info.Appearance.ForeColor.IsEmpty ? SystemColors.ControlText : info.Appearance.ForeColor;
            using (var brush = new SolidBrush(back)) info.Graphics.FillRectangle(brush, bounds);
            ControlPaint.DrawBorder3D(info.Graphics, bounds, Border3DStyle.Etched);
            TextRenderer.DrawText(info.Graphics, info.Caption, info.Appearance.Font ?? Control.DefaultFont, bounds, fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}
