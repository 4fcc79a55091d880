// Stand-in for DevExpress.XtraGrid.Views.Grid (not the real library): DragOverGridEventArgs, the drag-over arguments of a grid view worked out from the row under the mouse; written by the editors part next to the drag-and-drop behavior, from the calls this project makes.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.DragDrop;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>The drag-over arguments worked out for a grid view: where the rows would go.</summary>
    public partial class DragOverGridEventArgs : DevExpress.Utils.DragDrop.DragOverEventArgs
    {
        private DragOverGridEventArgs(DevExpress.Utils.DragDrop.DragOverEventArgs source)
            : base(source.Source, source.Target, source.Data, source.Location, source.Action)
        {
            InsertType = source.InsertType;
            InsertIndicatorLocation = source.InsertIndicatorLocation;
            Cursor = source.Cursor;
        }

        public DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo HitInfo { get; private set; }

        /// <summary>Works out, from the row under the mouse, whether the rows go before or after it and whether the drop is allowed.</summary>
        public static DragOverGridEventArgs GetDragOverGridEventArgs(DevExpress.Utils.DragDrop.DragOverEventArgs e)
        {
            var args = new DragOverGridEventArgs(e);
            var view = e.Target as GridView;
            if (view == null || view.GridControl == null) return args;
            Point point = view.GridControl.PointToClient(e.Location);
            var hit = view.CalcHitInfo(point);
            args.HitInfo = hit;
            if (hit.InDataRow)
            {
                bool nearTop = view.CalcHitInfo(new Point(point.X, point.Y - 6)).RowHandle != hit.RowHandle;
                args.InsertType = nearTop ? InsertType.Before : InsertType.After;
                args.InsertIndicatorLocation = new Rectangle(0, nearTop ? point.Y - 6 : point.Y + 6, view.GridControl.Width, 2);
                args.Action = e.Source == e.Target ? DragDropActions.Move : DragDropActions.Copy;
            }
            else
            {
                args.InsertType = InsertType.None;
                args.Action = DragDropActions.None;
            }
            args.Cursor = args.Action == DragDropActions.None ? Cursors.No : Cursors.Default;
            return args;
        }
    }

}
