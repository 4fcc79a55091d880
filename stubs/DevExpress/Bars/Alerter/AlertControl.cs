// Stand-in for DevExpress.XtraBars.Alerter (not the real library): the namespace the project imports; no member of AlertControl is called, so the component holds nothing, written from the calls this project makes.
using System.ComponentModel;

namespace DevExpress.XtraBars.Alerter
{
    [ToolboxItem(false)]
    public partial class AlertControl : Component
    {
        public AlertControl() { }

        public AlertControl(IContainer container) : this()
        {
            container?.Add(this);
        }
    }
}
