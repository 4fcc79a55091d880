// Stand-in for DevExpress (not the real library): the suite's components and controls that designer
// code brackets with ISupportInitialize.BeginInit/EndInit, as the real ones implement it.
using System.ComponentModel;

namespace DevExpress.XtraEditors
{
    /// <summary>The list is filled between BeginInit and EndInit without repainting.</summary>
    public partial class BaseListBoxControl : ISupportInitialize
    {
        public void BeginInit() { BeginUpdate(); }

        public void EndInit() { EndUpdate(); }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public partial class DXErrorProvider : ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.Utils.Layout
{
    /// <summary>The panel's children are laid out once, at EndInit.</summary>
    public partial class TablePanel : ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); }

        public void EndInit() { ResumeLayout(); }
    }
}

namespace DevExpress.Utils.Behaviors
{
    public partial class BehaviorManager : ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars
{
    /// <summary>The container's children are laid out once, at EndInit.</summary>
    public partial class PopupControlContainer : ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); }

        public void EndInit() { ResumeLayout(); }
    }

    public partial class PopupMenu : ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    public partial class LayoutViewCard : ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }
}
