/*
 * Dialog that hosts a PnlOptionEditor built from the given option strings and returns, through
 * OptionExpression, the expression composed in that panel. The panel is created once in the
 * constructor, after the designer setup, and the caller reads OptionExpression after the dialog
 * ends.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Gui.Editor
{
    /// <summary>
    /// 选项过滤窗口
    /// </summary>
    public class FrmOptionFilter : DevExpress.XtraEditors.XtraForm
    {    

        //字段
        List<string> _options = null;

        private IContainer components = null;


        #region 构造函数

        public FrmOptionFilter(List<string> opts)
        {
            InitializeComponent();

            _options = opts;
            Init();
        }
        #endregion


        #region 重写按键处理

        protected override bool ProcessCmdKey(ref Message nm, Keys keyData)
        {
            // Escape sets Cancel, which closes the form when it is shown modally; the key is still
            // passed to the base handler.
            if (keyData == Keys.Escape)
                DialogResult = DialogResult.Cancel;
            return base.ProcessCmdKey(ref nm, keyData);
        }
        #endregion 


        #region 初始化控件设置

        private void Init()
        {          
            PnlOptionEditor pnl = new PnlOptionEditor(_options);           
            Controls.Add(pnl);
        }
        #endregion


        #region 属性

        /// <summary>
        /// 获取选项表达式
        /// </summary>
        public string OptionExpression
        {
            get
            {
                // Reads the first PnlOptionEditor among the form's direct controls, which is the
                // one Init added; an empty string means no such panel is present.
                foreach (var c in Controls)
                {
                    PnlOptionEditor pnl = c as PnlOptionEditor;
                    if (pnl != null)
                        return pnl.OptionExpression;
                }
                return "";
            }
        }

        #endregion 


        #region 设计器

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmOptionFilter));
            SuspendLayout();
            // 
            // FrmOptionFilter
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            KeyPreview = true;
            Name = "FrmOptionFilter";
            ShowIcon = false;
            ResumeLayout(false);
        }

        #endregion
    }
}
