// Written for this build: the handlers that ConnectorPanel.Designer.cs attaches and no part of the
// class holds. The Apply button saves the connector as the library window's save button does
// (FrmLibrarySaveBtnClick). The constructor already loads the data and builds the grids, so Load has
// nothing left to do. dragDropEvents1 is added to no behaviour manager (only dragDropEvents2 is), so
// its three handlers are never raised; drag-over shows the same grid feedback as the terminal and
// seal lists, and a drop or drag continuation is left to the default.
using System;

namespace NewLibrary.Panel
{
    public partial class ConnectorPanel
    {
        private void Sb_apply_Click(object sender, EventArgs e) => FrmLibrarySaveBtnClick();

        private void ConnectorPanel_Load(object sender, EventArgs e) { }

        private void DragAndDropDeviceEdit_DragOver(object sender, DevExpress.Utils.DragDrop.DragOverEventArgs e) => Behavior_DragOver(sender, e);

        private void DragAndDropDeviceEdit_DragDrop(object sender, DevExpress.Utils.DragDrop.DragDropEventArgs e) { }

        private void DragAndDropDeviceEdit_QueryContinueDrag(object sender, DevExpress.Utils.DragDrop.QueryContinueDragEventArgs e) { }
    }
}
