// Written from its caller because no file of the tree held it: ViewOptionDesign (053
// OptionBom_CostTeam/ViewOptionDesign.cs) draws the design once per option on a canvas of its own
// and shows them in this panel as one document, with the background colour chosen in the option
// design dialog and the design's path. The panel lists the options on the left; the picked option's
// canvas fills the rest, zoomed to fit when it is first shown.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenbeNex;
using ZenbeNex.Action;

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public class OptionDesignPanel : XtraUserControl
    {
        private readonly Dictionary<string, CadControl> m_optionCadMap;
        private readonly Color m_backColor;
        private ListBoxControl m_options;
        private Panel m_view;
        private LabelControl m_info;
        private readonly HashSet<string> m_fitted = new HashSet<string>();

        public OptionDesignPanel(Color backColor, string designInfo, Dictionary<string, CadControl> optionCadMap)
        {
            m_backColor = backColor;
            m_optionCadMap = optionCadMap ?? new Dictionary<string, CadControl>();
            InitializeComponent();
            m_info.Text = designInfo;
            foreach (var option in m_optionCadMap.Keys.OrderBy(k => k)) m_options.Items.Add(option);
            if (m_options.Items.Count > 0) m_options.SelectedIndex = 0;
        }

        private void ShowOption()
        {
            string option = m_options.SelectedItem as string;
            if (option == null || !m_optionCadMap.ContainsKey(option)) return;
            CadControl cad = m_optionCadMap[option];
            m_view.Controls.Clear();
            cad.Dock = DockStyle.Fill;
            cad.BackColor = m_backColor;
            m_view.Controls.Add(cad);
            if (m_fitted.Add(option))
            {
                var figures = cad.FigureContainer.AllFigures.ToList();
                if (figures.Count > 0) new ZoomToFiguresAction(cad.View, figures, 1).Run();
            }
            cad.View.RenderAll(true);
        }

        private void InitializeComponent()
        {
            m_info = new LabelControl { Dock = DockStyle.Top, Height = 22 };
            m_options = new ListBoxControl { Dock = DockStyle.Left, Width = 160 };
            m_options.SelectedIndexChanged += (s, e) => ShowOption();
            m_view = new Panel { Dock = DockStyle.Fill };
            Controls.Add(m_view);
            Controls.Add(m_options);
            Controls.Add(m_info);
        }
    }
}
