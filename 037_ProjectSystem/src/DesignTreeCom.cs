using System.Windows.Forms;

using CircuitDesignPackage;

using CircuitDesignPackage.Document;


namespace ProjectSystem
{
    /// <summary>
    /// Manage matching between Schematic and Tree node
    /// Selection synchronization to Tree.
    /// </summary>
    public partial class DesignTreeCom : ObjectTreeCom, CircuitDesignPackage.Document.IDesignTree
    {
        ICircuitDesign _design;
        WinfDesignTreeController _controller;

        /// <summary>
        /// The controller gets the tree view from the base class, so base(imgList) must run first.
        /// Build then fills the tree at once.
        /// </summary>
        public DesignTreeCom(ICircuitDesign design, ImageList imgList)
            : base(imgList)
        {
            _design = design;
            _controller = new WinfDesignTreeController(design, _treeView);
            Build();
        }
    }
}
