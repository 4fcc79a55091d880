/*
 * Holds references to the DevExpress controls that make up a property editing UI, so they can be
 * passed around together. An enum for mapping actions sits alongside. The class has no logic: each
 * property only reads or replaces its backing field, and nothing is created, validated or disposed
 * here.
 */
using System.Drawing.Drawing2D;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using ZenbeNex;
using ZenbeNex.Command;
// using ZenbeNex.Geometry; (no file declares this namespace)
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Connectivity;
using DevExpress.XtraTab;
using CircuitDesignPackage.Entity;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace CircuitDesignPresentor.Gui.Property.Generator
{
    /// <summary>
    /// Every member stays null until the code that builds the controls assigns it.
    /// </summary>
    public class PropertyGuis
    {
        PanelControl _graphicPropPanel;

        public PanelControl GraphicPropPanel
        {
            set { _graphicPropPanel = value; }
            get { return _graphicPropPanel; }
        }
        PopupContainerControl _popUpCtrl;

        public PopupContainerControl PopUpCtrl
        {
            set { _popUpCtrl = value; }
            get { return _popUpCtrl; }
        }
        ImageCollection _imageList;

        public ImageCollection ImageList
        {
            set { _imageList = value; }
            get { return _imageList; }
        }
        GridControl _entGrid;

        public GridControl EntGrid
        {
            set { _entGrid = value; }
            get { return _entGrid; }
        }
        SplitContainerControl _splitCtrl;

        public SplitContainerControl SplitCtrl
        {
            set { _splitCtrl = value; }
            get { return _splitCtrl; }
        }
        XtraUserControl _propertyPanel;

        public XtraUserControl PropertyPanel
        {
            set { _propertyPanel = value; }
            get { return _propertyPanel; }
        }
        /// <summary>
        /// The tab control and its graphic and general pages are stored separately; assigning one
        /// does not update the others.
        /// </summary>
        XtraTabControl _tabCtrl;

        public XtraTabControl TabCtrl
        {
            set { _tabCtrl = value; }
            get { return _tabCtrl; }
        }
        XtraTabPage _graphicTab;

        public XtraTabPage GraphicTab
        {
            set { _graphicTab = value; }
            get { return _graphicTab; }
        }
        XtraTabPage _generalTab;

        public XtraTabPage GeneralTab
        {
            set { _generalTab = value; }
            get { return _generalTab; }
        }
    }

    /// <summary>
    /// Three states of a mapping step: no action, map, or unmap.
    /// </summary>
    public enum Act { Empty, Mapping, UnMapping }
}
