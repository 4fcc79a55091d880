// Written from its caller (037 ProjectSystem ObjectTreeCom.cs) because no file of the tree held it:
// the object tree's TreeView, double-buffered so that refilling and expanding it does not flicker.
using System.Windows.Forms;

namespace PanelUI
{
    public class BufferedTreeView : TreeView
    {
        public BufferedTreeView()
        {
            DoubleBuffered = true;
        }
    }
}
