// Written from its caller because no file of the tree held it: the backstage's first tab
// (OpenApp). BackStageMain docks it there, selects it first and returns to it whenever the
// backstage closes. It chooses the working module among those PackageEditor keeps a command pool
// for: the module's name goes into AccessConfiguration.ActiveModule (the Apps name the module's
// own code compares), then its pages, project pane and command pool, as the older window's
// AppActivationController switched them; while diagrams are open the switch is refused with that
// controller's message.
using System.Windows.Forms;
using CommPackage;
using DevExpress.XtraEditors;
using Gui.Editor;
using LocalizationPackage;

namespace CircuitDesignMain.Gui.BackStage
{
    public class BsNew : BsPanel
    {
        private readonly Label _module;

        public BsNew(PackageEditor pa) : base(pa, "Start")
        {
            Name = "BsNew";
            AddCommand("Logic", "Circuit diagrams of the Logic projects.", () => Activate(Apps.Logic));
            AddCommand("MFG", "Harness drawings of the MFG projects.", () => Activate(Apps.Mfg));
            AddCommand("Work", "Sub-assemblies and work drawings of the MFG drawings.", () => Activate(Apps.Sub));
            AddCommand("Symbol", "The symbols of the symbol library.", () => Activate(Apps.Symbol));
            _module = AddBottomText("Module: " + AccessConfigService.AccessConfiguration.ActiveModule);
        }

        private void Activate(Apps module)
        {
            if (App.LiveDesigns.Count > 0)
            {
                string noti = App.Localizer.GetCaption(MenuStrings.mssg_CloseDesignsBeforeChangeApp);
                string caption = App.Localizer.GetCaption(MenuStrings.ttl_ChangeApp);
                XtraMessageBox.Show(noti, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            AccessConfigService.AccessConfiguration.ActiveModule = module.ToString();
            _pa.CustomizeVisibility(module);
            _pa.ActivateCmdPool((int)module);
            _module.Text = "Module: " + module;
            App.HideBackStage();
        }
    }
}
