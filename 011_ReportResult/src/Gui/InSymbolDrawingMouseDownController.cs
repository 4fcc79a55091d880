/*
 * Hosts a property form inside a dock panel and fills it from the figures currently selected in a
 * circuit design. Do records the CAD control and design, and on a right click shows a context menu
 * with a single localized property entry at the cursor. Choosing that entry or calling Set reads
 * the selection service's figure values. With no figures, the panel's first child control is
 * hidden; otherwise the form receives them and is shown. The menu handler relies on the design
 * stored by an earlier Do or Set call.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex;
using CircuitDesignPackage.Document;
using Localization;
using CircuitDesignPresentor.Gui.Property;
using DevExpress.Utils.Menu;
using LocalizationPackage;
using DevExpress.XtraBars.Docking;
using System.Drawing;

namespace ReportResult.Gui
{
    class InSymbolDrawingMouseDownController
    {
        private FrmProperty _fp;
        private DockPanel _dp;
        private ZenbeNex.CadControl _cad;
        private ICircuitDesign _design;

        /// <summary>
        /// Builds the property form once, docks it to fill the panel and sizes the panel to 500 by
        /// 500. Later selection updates reuse this same form.
        /// </summary>
        public InSymbolDrawingMouseDownController(DockPanel dp)
        {
            _dp = dp;
            _fp = new FrmProperty(false){
                Dock = DockStyle.Fill
            };
            _fp.Initial();
            _dp.Controls.Add(_fp);
            if(_dp!=null)
            _dp.Size = new System.Drawing.Size(500,500);
        }

        /// <summary>
        /// Returns true for every button. Only a right click opens the menu, and the stored control
        /// and design are replaced on each call.
        /// </summary>
        public bool Do(MouseEventArgs e, ZenbeNex.CadControl cad, ICircuitDesign design)
        {
            _cad = cad;
            _design = design;
            if (e.Button == MouseButtons.Right)
            {
                
                var loca = LocalizerUtil.GetMenuLocalizer();

                DXPopupMenu contextMenu = new DXPopupMenu();
                var map = loca.GetMenu(MenuStrings.SchemItemProperty);
                contextMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(map.Caption, Property_Click));
                MenuManagerHelper.ShowMenu(contextMenu, null, null, _cad, e.Location);
            }
            return true;
        }

        /// <summary>
        /// Replaces the stored design before reading its selection, so a later menu click uses this
        /// design.
        /// </summary>
        public void Set(ICircuitDesign design) {
            _design = design;
            var fs = _design.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if (fs.Count == 0)
            {
                _dp.Controls[0].Visible = false;
            }
            else {
                _fp.SetInfo2(_design, fs);
                _dp.Controls[0].Visible = true;
                if (_dp.Visibility != DockVisibility.Visible) _dp.Show();
            }
        }

        /// <summary>
        /// Returns early when the panel is already visible, so an open panel keeps its contents
        /// until Set refreshes it.
        /// </summary>
        void Property_Click(object sender, EventArgs e)
        {
            if (_dp == null) return;
            if (_dp.Visibility == DockVisibility.Visible) return ;
            _dp.Visibility = DockVisibility.Visible;
            var fs = _design.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if (fs.Count == 0)
            {
                _dp.Controls[0].Visible = false;
            }
            else
            {
                _fp.SetInfo2(_design, fs);
                _dp.Controls[0].Visible = true;
                if (_dp.Visibility != DockVisibility.Visible) _dp.Show();
            }
        }
    }
}
