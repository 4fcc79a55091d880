/*
 * Groups a tabbed document view, a dock panel, and the favorites grid control with its grid view,
 * so the four can be passed around as one object. Each property only reads or replaces its backing
 * field; nothing is created here, so each stays null until a caller assigns it.
 */
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace CADVizorLibrary
{
    public class LibraryGuis
    {
        private TabbedView _tabbedView;
        private DockPanel _dockPanel;

        private GridControl _favoriteGridControl;
        private GridView _favoriteGridView;

        public TabbedView TabbedView
        {
            get { return _tabbedView; }
            set { _tabbedView = value; }
        }

        public DockPanel DockPanel
        {
            get { return _dockPanel; }
            set { _dockPanel = value; }
        }

        public GridControl FavoriteGridControl
        {
            get { return _favoriteGridControl; }
            set { _favoriteGridControl = value; }
        }

        public GridView FavoriteGridView
        {
            get { return _favoriteGridView; }
            set { _favoriteGridView = value; }
        }
    }
}
