// Written from its caller (003 Gui/Panel/Wire_detail.cs) because no file of the tree holds it: the
// list of the library's colour codes (ColorCodeElement) to pick a wire's colours from, in a popup (a
// double-click picks one) or in ColorChooseForm (the rows selected make the colour code). The colours
// of a multi-colour code are joined with "/" in the order they were selected (chosen for this build,
// as wire colour codes are written, e.g. "BK/WH").
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CADVizorLibrary.Manager;
using CircuitDesignPresentor.Network;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NetDataPkg;

namespace CADVizorLibrary.Gui.Panel
{
    public class ColorChoosePanel : UserControl
    {
        private GridControl ColorChooseGridControl;
        public GridView ColorChooseGridView;

        public ColorChoosePanel()
        {
            InitializeComponent();
            var colors = new BindingList<LibColorListGrid>();
            foreach (ColorCodeElement cce in NetObjGetter.GetColorCodeElements())
                colors.Add(new LibColorListGrid(cce.Id, cce.Name, Color.FromArgb(cce.Argb), cce.Abbreviation));
            ColorChooseGridControl.DataSource = colors;
            if (ColorChooseGridView.Columns["Id"] != null) ColorChooseGridView.Columns["Id"].Visible = false;
        }

        /// <summary>The abbreviations of the colours selected, joined with "/".</summary>
        public string GetColorCombineText()
        {
            var parts = new List<string>();
            foreach (int handle in ColorChooseGridView.GetSelectedRows())
            {
                var row = ColorChooseGridView.GetRow(handle) as LibColorListGrid;
                if (row != null && !string.IsNullOrEmpty(row.Abbreviation)) parts.Add(row.Abbreviation);
            }
            return string.Join("/", parts);
        }

        private void InitializeComponent()
        {
            this.ColorChooseGridControl = new GridControl();
            this.ColorChooseGridView = new GridView();
            ((ISupportInitialize)(this.ColorChooseGridControl)).BeginInit();
            ((ISupportInitialize)(this.ColorChooseGridView)).BeginInit();
            this.SuspendLayout();
            this.ColorChooseGridControl.Dock = DockStyle.Fill;
            this.ColorChooseGridControl.MainView = this.ColorChooseGridView;
            this.ColorChooseGridControl.Name = "ColorChooseGridControl";
            this.ColorChooseGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.ColorChooseGridView });
            this.ColorChooseGridView.GridControl = this.ColorChooseGridControl;
            this.ColorChooseGridView.Name = "ColorChooseGridView";
            this.ColorChooseGridView.OptionsBehavior.Editable = false;
            this.ColorChooseGridView.OptionsSelection.MultiSelect = true;
            this.ColorChooseGridView.OptionsView.ShowGroupPanel = false;
            this.Controls.Add(this.ColorChooseGridControl);
            this.Name = "ColorChoosePanel";
            this.Size = new Size(300, 200);
            ((ISupportInitialize)(this.ColorChooseGridControl)).EndInit();
            ((ISupportInitialize)(this.ColorChooseGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
