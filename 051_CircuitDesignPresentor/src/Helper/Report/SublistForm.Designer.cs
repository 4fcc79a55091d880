using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Helper.Report
{
    public class SublistForm : Form
    {
        List<CircuitDesignPackage.Report.WireSublistRecord> _subList;

        #region [ Components ]

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region [ Constructor ]

        public SublistForm(List<CircuitDesignPackage.Report.WireSublistRecord> sublist)
        {
            this.InitializeComponent();

            this._subList = sublist;
            this.setGridColumn();
        }

        #endregion

        #region [ Private Method ]

        private void setGridColumn()
        {
            DataTable binding = new DataTable();

            // 그리드 초기화를 해주기 위한 코드
            this.gridView1.Columns.Clear();

            binding = new DataTable();
            binding.Columns.Add("wireName");
            binding.Columns.Add("material");
            binding.Columns.Add("csa", typeof(double));
            binding.Columns.Add("color");
            binding.Columns.Add("dim", typeof(int));
            binding.Columns.Add("a_dim", typeof(int));
            binding.Columns.Add("dim_p", typeof(int));
            binding.Columns.Add("f_adj", typeof(int));
            binding.Columns.Add("t_adj", typeof(int));
            binding.Columns.Add("fstrip", typeof(double));
            binding.Columns.Add("tstrip", typeof(double));

            binding.Columns.Add("ftml");
            binding.Columns.Add("ftml2");
            binding.Columns.Add("ftml3");
            binding.Columns.Add("fpc");
            binding.Columns.Add("fpc2");
            binding.Columns.Add("fpc3");
            binding.Columns.Add("fpc4");
            binding.Columns.Add("fpc5");

            binding.Columns.Add("ttml");
            binding.Columns.Add("ttml2");
            binding.Columns.Add("ttml3");
            binding.Columns.Add("tpc");
            binding.Columns.Add("tpc2");
            binding.Columns.Add("tpc3");
            binding.Columns.Add("tpc4");
            binding.Columns.Add("tpc5");

            binding.Columns.Add("f_conn");  
            binding.Columns.Add("f_loc");  
            binding.Columns.Add("f_h_no");  

            binding.Columns.Add("j_sym1");  
            binding.Columns.Add("j_sym2");  
            binding.Columns.Add("j_sym3");  
            binding.Columns.Add("j_sym4");  
            binding.Columns.Add("j_sym5");  
            binding.Columns.Add("j_sym6");  
            binding.Columns.Add("j_sym7");  

            binding.Columns.Add("t_conn");  
            binding.Columns.Add("t_loc");  
            binding.Columns.Add("t_h_no");  

            binding.Columns.Add("mdim1", typeof(int));
            binding.Columns.Add("mdim2", typeof(int));
            binding.Columns.Add("mdim3", typeof(int));
            binding.Columns.Add("mdim4", typeof(int));

            binding.Columns.Add("w_internalNumber");  
            binding.Columns.Add("pair");  
            binding.Columns.Add("HV_pair");  

            binding.Columns.Add("sl", typeof(int));
            binding.Columns.Add("tl", typeof(int));

            binding.Columns.Add("m1", typeof(int));
            binding.Columns.Add("m2", typeof(int));
            binding.Columns.Add("m3", typeof(int));
            binding.Columns.Add("m4", typeof(int));

            binding.Columns.Add("sr", typeof(int));
            binding.Columns.Add("tr", typeof(int));

            binding.Columns.Add("lnk_ind");
            
            if (_subList != null)
            {
                foreach (var sublist in _subList)
                {
                    DataRow row = binding.NewRow();

                    row["wireName"] = sublist.wireName;
                    row["material"] = sublist.material;
                    row["csa"] = sublist.csa;
                    row["color"] = sublist.color;
                    row["dim"] = sublist.dim;
                    row["a_dim"] = sublist.a_dim;
                    row["dim_p"] = sublist.dim_p;
                    row["f_adj"] = sublist.f_adj;
                    row["t_adj"] = sublist.t_adj;
                    row["fstrip"] = sublist.fstrip;
                    row["tstrip"] = sublist.tstrip;
                    row["ftml"] = sublist.ftml;
                    row["ftml2"] = sublist.ftml2;
                    row["ftml3"] = sublist.ftml3;
                    row["fpc"] = sublist.fpc;
                    row["fpc2"] = sublist.fpc2;
                    row["fpc3"] = sublist.fpc3;
                    row["fpc4"] = sublist.fpc4;
                    row["fpc5"] = sublist.fpc5;
                    row["ttml"] = sublist.ttml;
                    row["ttml2"] = sublist.ttml2;
                    row["ttml3"] = sublist.ttml3;
                    row["tpc"] = sublist.tpc;
                    row["tpc2"] = sublist.tpc2;
                    row["tpc3"] = sublist.tpc3;
                    row["tpc4"] = sublist.tpc4;
                    row["tpc5"] = sublist.tpc5;
                    row["f_conn"] = sublist.f_conn;
                    row["f_loc"] = sublist.f_loc;
                    row["f_h_no"] = sublist.f_h_no;
                    row["j_sym1"] = sublist.j_sym1;
                    row["j_sym2"] = sublist.j_sym2;
                    row["j_sym3"] = sublist.j_sym3;
                    row["j_sym4"] = sublist.j_sym4;
                    row["j_sym5"] = sublist.j_sym5;
                    row["j_sym6"] = sublist.j_sym6;
                    row["j_sym7"] = sublist.j_sym7;
                    row["t_conn"] = sublist.t_conn;
                    row["t_loc"] = sublist.t_loc;
                    row["t_h_no"] = sublist.t_h_no;
                    row["mdim1"] = sublist.mdim1;
                    row["mdim2"] = sublist.mdim2;
                    row["mdim3"] = sublist.mdim3;
                    row["mdim4"] = sublist.mdim4;
                    row["w_internalNumber"] = sublist.w_internalNumber;
                    row["pair"] = sublist.pair;
                    row["HV_pair"] = sublist.HV_pair;
                    row["sl"] = sublist.sl;
                    row["tl"] = sublist.tl;
                    row["m1"] = sublist.m1;
                    row["m2"] = sublist.m2;
                    row["m3"] = sublist.m3;
                    row["m4"] = sublist.m4;
                    row["sr"] = sublist.sr;
                    row["tr"] = sublist.tr;
                    row["lnk_ind"] = sublist.lnk_ind;

                    binding.Rows.Add(row);
                }
            }

            this.gridControl1.DataSource = binding;
        }

        #endregion

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SublistForm));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            // 
            // gridControl1.EmbeddedNavigator
            // 
            this.gridControl1.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleDescription");
            this.gridControl1.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleName");
            this.gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControl1.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl1.EmbeddedNavigator.Anchor")));
            this.gridControl1.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImage")));
            this.gridControl1.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl1.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl1.EmbeddedNavigator.ImeMode")));
            this.gridControl1.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControl1.EmbeddedNavigator.MaximumSize")));
            this.gridControl1.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControl1.EmbeddedNavigator.TextLocation")));
            this.gridControl1.EmbeddedNavigator.ToolTip = resources.GetString("gridControl1.EmbeddedNavigator.ToolTip");
            this.gridControl1.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl1.EmbeddedNavigator.ToolTipIconType")));
            this.gridControl1.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl1.EmbeddedNavigator.ToolTipTitle");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.IndicatorWidth = 55;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // SublistForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "SublistForm";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
