namespace WiringSystem.Presentor.Gui
{
    partial class Mh_FomulaInputForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.pc_Edit = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popUpContainer = new DevExpress.XtraEditors.PopupContainerControl();
            this.FomulaKeyGridControl = new DevExpress.XtraGrid.GridControl();
            this.FomulaKeyGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btn_KeyUpload = new DevExpress.XtraEditors.SimpleButton();
            this.arithmetic_plus = new DevExpress.XtraEditors.SimpleButton();
            this.textEdit_Fomula = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.textEdit_True = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_False = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.arithmetic_minus = new DevExpress.XtraEditors.SimpleButton();
            this.arithmetic_division = new DevExpress.XtraEditors.SimpleButton();
            this.arithmetic_multiply = new DevExpress.XtraEditors.SimpleButton();
            this.cmpr_B_OrMore = new DevExpress.XtraEditors.SimpleButton();
            this.cmpr_Over_B = new DevExpress.XtraEditors.SimpleButton();
            this.cmpr_B_OrLess = new DevExpress.XtraEditors.SimpleButton();
            this.cmpr_Under_B = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Fomula = new DevExpress.XtraEditors.SimpleButton();
            this.arithmetic_close = new DevExpress.XtraEditors.SimpleButton();
            this.arithmetic_open = new DevExpress.XtraEditors.SimpleButton();
            this.cmpr_not = new DevExpress.XtraEditors.SimpleButton();
            this.cmpr_or = new DevExpress.XtraEditors.SimpleButton();
            this.cmpr_and = new DevExpress.XtraEditors.SimpleButton();
            this.fm_Contains = new DevExpress.XtraEditors.SimpleButton();
            this.fm_Equals = new DevExpress.XtraEditors.SimpleButton();
            this.btn_OK = new DevExpress.XtraEditors.SimpleButton();
            this.cmpr_equals = new DevExpress.XtraEditors.SimpleButton();
            this.fm_Dim = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pc_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpContainer)).BeginInit();
            this.popUpContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FomulaKeyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FomulaKeyGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Fomula.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_True.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_False.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pc_Edit
            // 
            this.pc_Edit.Location = new System.Drawing.Point(59, 101);
            this.pc_Edit.Name = "pc_Edit";
            this.pc_Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pc_Edit.Properties.PopupControl = this.popUpContainer;
            this.pc_Edit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.pc_Edit.Size = new System.Drawing.Size(201, 20);
            this.pc_Edit.TabIndex = 2;
            this.pc_Edit.TabStop = false;
            // 
            // popUpContainer
            // 
            this.popUpContainer.Controls.Add(this.FomulaKeyGridControl);
            this.popUpContainer.Location = new System.Drawing.Point(86, 268);
            this.popUpContainer.Name = "popUpContainer";
            this.popUpContainer.Size = new System.Drawing.Size(490, 240);
            this.popUpContainer.TabIndex = 82;
            // 
            // FomulaKeyGridControl
            // 
            this.FomulaKeyGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FomulaKeyGridControl.Location = new System.Drawing.Point(0, 0);
            this.FomulaKeyGridControl.MainView = this.FomulaKeyGridView;
            this.FomulaKeyGridControl.Name = "FomulaKeyGridControl";
            this.FomulaKeyGridControl.Size = new System.Drawing.Size(490, 240);
            this.FomulaKeyGridControl.TabIndex = 7;
            this.FomulaKeyGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.FomulaKeyGridView});
            // 
            // FomulaKeyGridView
            // 
            this.FomulaKeyGridView.Appearance.Row.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FomulaKeyGridView.Appearance.Row.Options.UseFont = true;
            this.FomulaKeyGridView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.FomulaKeyGridView.AppearancePrint.FilterPanel.BackColor2 = System.Drawing.Color.White;
            this.FomulaKeyGridView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
            this.FomulaKeyGridView.AppearancePrint.Row.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FomulaKeyGridView.AppearancePrint.Row.Options.UseFont = true;
            this.FomulaKeyGridView.GridControl = this.FomulaKeyGridControl;
            this.FomulaKeyGridView.Name = "FomulaKeyGridView";
            this.FomulaKeyGridView.OptionsBehavior.Editable = false;
            this.FomulaKeyGridView.OptionsBehavior.ReadOnly = true;
            this.FomulaKeyGridView.OptionsFind.AlwaysVisible = true;
            this.FomulaKeyGridView.OptionsFind.FindDelay = 100;
            this.FomulaKeyGridView.OptionsFind.ShowFindButton = false;
            this.FomulaKeyGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.FomulaKeyGridView.OptionsView.ShowGroupPanel = false;
            this.FomulaKeyGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FomulaKeyGridView_KeyDown);
            this.FomulaKeyGridView.DoubleClick += new System.EventHandler(this.FomulaKeyGridView_DoubleClick);
            // 
            // btn_KeyUpload
            // 
            this.btn_KeyUpload.Location = new System.Drawing.Point(12, 99);
            this.btn_KeyUpload.Name = "btn_KeyUpload";
            this.btn_KeyUpload.Size = new System.Drawing.Size(41, 24);
            this.btn_KeyUpload.TabIndex = 83;
            this.btn_KeyUpload.TabStop = false;
            this.btn_KeyUpload.Text = "Up";
            this.btn_KeyUpload.Click += new System.EventHandler(this.btn_KeyUpload_Click);
            // 
            // arithmetic_plus
            // 
            this.arithmetic_plus.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.arithmetic_plus.Appearance.Options.UseFont = true;
            this.arithmetic_plus.Appearance.Options.UseTextOptions = true;
            this.arithmetic_plus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.arithmetic_plus.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.arithmetic_plus.Location = new System.Drawing.Point(59, 127);
            this.arithmetic_plus.Name = "arithmetic_plus";
            this.arithmetic_plus.Size = new System.Drawing.Size(29, 22);
            this.arithmetic_plus.TabIndex = 84;
            this.arithmetic_plus.TabStop = false;
            this.arithmetic_plus.Text = "+";
            this.arithmetic_plus.Click += new System.EventHandler(this.arithmetic_plus_Click);
            // 
            // textEdit_Fomula
            // 
            this.textEdit_Fomula.Enabled = false;
            this.textEdit_Fomula.Location = new System.Drawing.Point(59, 14);
            this.textEdit_Fomula.Name = "textEdit_Fomula";
            this.textEdit_Fomula.Size = new System.Drawing.Size(399, 20);
            this.textEdit_Fomula.TabIndex = 1;
            this.textEdit_Fomula.Click += new System.EventHandler(this.textEdit_Fomula_Click);
            this.textEdit_Fomula.Enter += new System.EventHandler(this.textEdit_Fomula_Enter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 12);
            this.label2.TabIndex = 87;
            this.label2.Text = "True";
            // 
            // textEdit_True
            // 
            this.textEdit_True.Location = new System.Drawing.Point(59, 40);
            this.textEdit_True.Name = "textEdit_True";
            this.textEdit_True.Size = new System.Drawing.Size(399, 20);
            this.textEdit_True.TabIndex = 0;
            this.textEdit_True.Click += new System.EventHandler(this.textEdit_True_Click);
            this.textEdit_True.Enter += new System.EventHandler(this.textEdit_True_Enter);
            // 
            // textEdit_False
            // 
            this.textEdit_False.Enabled = false;
            this.textEdit_False.Location = new System.Drawing.Point(59, 66);
            this.textEdit_False.Name = "textEdit_False";
            this.textEdit_False.Size = new System.Drawing.Size(399, 20);
            this.textEdit_False.TabIndex = 2;
            this.textEdit_False.Click += new System.EventHandler(this.textEdit_False_Click);
            this.textEdit_False.Enter += new System.EventHandler(this.textEdit_False_Enter);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 12);
            this.label3.TabIndex = 90;
            this.label3.Text = "False";
            // 
            // arithmetic_minus
            // 
            this.arithmetic_minus.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.arithmetic_minus.Appearance.Options.UseFont = true;
            this.arithmetic_minus.Appearance.Options.UseTextOptions = true;
            this.arithmetic_minus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.arithmetic_minus.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.arithmetic_minus.Location = new System.Drawing.Point(94, 127);
            this.arithmetic_minus.Name = "arithmetic_minus";
            this.arithmetic_minus.Size = new System.Drawing.Size(29, 22);
            this.arithmetic_minus.TabIndex = 91;
            this.arithmetic_minus.TabStop = false;
            this.arithmetic_minus.Text = "-";
            this.arithmetic_minus.Click += new System.EventHandler(this.arithmetic_minus_Click);
            // 
            // arithmetic_division
            // 
            this.arithmetic_division.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.arithmetic_division.Appearance.Options.UseFont = true;
            this.arithmetic_division.Appearance.Options.UseTextOptions = true;
            this.arithmetic_division.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.arithmetic_division.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.arithmetic_division.Location = new System.Drawing.Point(164, 127);
            this.arithmetic_division.Name = "arithmetic_division";
            this.arithmetic_division.Size = new System.Drawing.Size(29, 22);
            this.arithmetic_division.TabIndex = 93;
            this.arithmetic_division.TabStop = false;
            this.arithmetic_division.Text = "÷";
            this.arithmetic_division.Click += new System.EventHandler(this.arithmetic_division_Click);
            // 
            // arithmetic_multiply
            // 
            this.arithmetic_multiply.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.arithmetic_multiply.Appearance.Options.UseFont = true;
            this.arithmetic_multiply.Appearance.Options.UseTextOptions = true;
            this.arithmetic_multiply.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.arithmetic_multiply.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.arithmetic_multiply.Location = new System.Drawing.Point(129, 127);
            this.arithmetic_multiply.Name = "arithmetic_multiply";
            this.arithmetic_multiply.Size = new System.Drawing.Size(29, 22);
            this.arithmetic_multiply.TabIndex = 92;
            this.arithmetic_multiply.TabStop = false;
            this.arithmetic_multiply.Text = "×";
            this.arithmetic_multiply.Click += new System.EventHandler(this.arithmetic_multiply_Click);
            // 
            // cmpr_B_OrMore
            // 
            this.cmpr_B_OrMore.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.cmpr_B_OrMore.Appearance.Options.UseFont = true;
            this.cmpr_B_OrMore.Appearance.Options.UseTextOptions = true;
            this.cmpr_B_OrMore.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmpr_B_OrMore.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmpr_B_OrMore.Enabled = false;
            this.cmpr_B_OrMore.Location = new System.Drawing.Point(164, 155);
            this.cmpr_B_OrMore.Name = "cmpr_B_OrMore";
            this.cmpr_B_OrMore.Size = new System.Drawing.Size(29, 22);
            this.cmpr_B_OrMore.TabIndex = 97;
            this.cmpr_B_OrMore.TabStop = false;
            this.cmpr_B_OrMore.Text = "≥";
            this.cmpr_B_OrMore.Click += new System.EventHandler(this.cmpr_B_OrMore_Click);
            // 
            // cmpr_Over_B
            // 
            this.cmpr_Over_B.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.cmpr_Over_B.Appearance.Options.UseFont = true;
            this.cmpr_Over_B.Appearance.Options.UseTextOptions = true;
            this.cmpr_Over_B.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmpr_Over_B.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmpr_Over_B.Enabled = false;
            this.cmpr_Over_B.Location = new System.Drawing.Point(129, 155);
            this.cmpr_Over_B.Name = "cmpr_Over_B";
            this.cmpr_Over_B.Size = new System.Drawing.Size(29, 22);
            this.cmpr_Over_B.TabIndex = 96;
            this.cmpr_Over_B.TabStop = false;
            this.cmpr_Over_B.Text = ">";
            this.cmpr_Over_B.Click += new System.EventHandler(this.cmpr_Over_B_Click);
            // 
            // cmpr_B_OrLess
            // 
            this.cmpr_B_OrLess.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.cmpr_B_OrLess.Appearance.Options.UseFont = true;
            this.cmpr_B_OrLess.Appearance.Options.UseTextOptions = true;
            this.cmpr_B_OrLess.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmpr_B_OrLess.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmpr_B_OrLess.Enabled = false;
            this.cmpr_B_OrLess.Location = new System.Drawing.Point(94, 155);
            this.cmpr_B_OrLess.Name = "cmpr_B_OrLess";
            this.cmpr_B_OrLess.Size = new System.Drawing.Size(29, 22);
            this.cmpr_B_OrLess.TabIndex = 95;
            this.cmpr_B_OrLess.TabStop = false;
            this.cmpr_B_OrLess.Text = "≤";
            this.cmpr_B_OrLess.Click += new System.EventHandler(this.cmpr_B_OrLess_Click);
            // 
            // cmpr_Under_B
            // 
            this.cmpr_Under_B.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.cmpr_Under_B.Appearance.Options.UseFont = true;
            this.cmpr_Under_B.Appearance.Options.UseTextOptions = true;
            this.cmpr_Under_B.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmpr_Under_B.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmpr_Under_B.Enabled = false;
            this.cmpr_Under_B.Location = new System.Drawing.Point(59, 155);
            this.cmpr_Under_B.Name = "cmpr_Under_B";
            this.cmpr_Under_B.Size = new System.Drawing.Size(29, 22);
            this.cmpr_Under_B.TabIndex = 94;
            this.cmpr_Under_B.TabStop = false;
            this.cmpr_Under_B.Text = "<";
            this.cmpr_Under_B.Click += new System.EventHandler(this.cmpr_Under_B_Click);
            // 
            // btn_Fomula
            // 
            this.btn_Fomula.Location = new System.Drawing.Point(12, 12);
            this.btn_Fomula.Name = "btn_Fomula";
            this.btn_Fomula.Size = new System.Drawing.Size(41, 24);
            this.btn_Fomula.TabIndex = 98;
            this.btn_Fomula.TabStop = false;
            this.btn_Fomula.Text = "조건식";
            this.btn_Fomula.Click += new System.EventHandler(this.btn_Fomula_Click);
            // 
            // arithmetic_close
            // 
            this.arithmetic_close.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.arithmetic_close.Appearance.Options.UseFont = true;
            this.arithmetic_close.Appearance.Options.UseTextOptions = true;
            this.arithmetic_close.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.arithmetic_close.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.arithmetic_close.Location = new System.Drawing.Point(234, 127);
            this.arithmetic_close.Name = "arithmetic_close";
            this.arithmetic_close.Size = new System.Drawing.Size(29, 22);
            this.arithmetic_close.TabIndex = 100;
            this.arithmetic_close.TabStop = false;
            this.arithmetic_close.Text = ")";
            this.arithmetic_close.Click += new System.EventHandler(this.arithmetic_close_Click);
            // 
            // arithmetic_open
            // 
            this.arithmetic_open.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.arithmetic_open.Appearance.Options.UseFont = true;
            this.arithmetic_open.Appearance.Options.UseTextOptions = true;
            this.arithmetic_open.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.arithmetic_open.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.arithmetic_open.Location = new System.Drawing.Point(199, 127);
            this.arithmetic_open.Name = "arithmetic_open";
            this.arithmetic_open.Size = new System.Drawing.Size(29, 22);
            this.arithmetic_open.TabIndex = 99;
            this.arithmetic_open.TabStop = false;
            this.arithmetic_open.Text = "(";
            this.arithmetic_open.Click += new System.EventHandler(this.arithmetic_open_Click);
            // 
            // cmpr_not
            // 
            this.cmpr_not.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.cmpr_not.Appearance.Options.UseFont = true;
            this.cmpr_not.Appearance.Options.UseTextOptions = true;
            this.cmpr_not.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmpr_not.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmpr_not.Enabled = false;
            this.cmpr_not.Location = new System.Drawing.Point(269, 155);
            this.cmpr_not.Name = "cmpr_not";
            this.cmpr_not.Size = new System.Drawing.Size(29, 22);
            this.cmpr_not.TabIndex = 103;
            this.cmpr_not.TabStop = false;
            this.cmpr_not.Text = "≠";
            this.cmpr_not.Click += new System.EventHandler(this.cmpr_not_Click);
            // 
            // cmpr_or
            // 
            this.cmpr_or.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.cmpr_or.Appearance.Options.UseFont = true;
            this.cmpr_or.Appearance.Options.UseTextOptions = true;
            this.cmpr_or.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmpr_or.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmpr_or.Enabled = false;
            this.cmpr_or.Location = new System.Drawing.Point(234, 155);
            this.cmpr_or.Name = "cmpr_or";
            this.cmpr_or.Size = new System.Drawing.Size(29, 22);
            this.cmpr_or.TabIndex = 102;
            this.cmpr_or.TabStop = false;
            this.cmpr_or.Text = "or";
            this.cmpr_or.Click += new System.EventHandler(this.cmpr_or_Click);
            // 
            // cmpr_and
            // 
            this.cmpr_and.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.cmpr_and.Appearance.Options.UseFont = true;
            this.cmpr_and.Appearance.Options.UseTextOptions = true;
            this.cmpr_and.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmpr_and.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmpr_and.Enabled = false;
            this.cmpr_and.Location = new System.Drawing.Point(199, 155);
            this.cmpr_and.Name = "cmpr_and";
            this.cmpr_and.Size = new System.Drawing.Size(29, 22);
            this.cmpr_and.TabIndex = 101;
            this.cmpr_and.TabStop = false;
            this.cmpr_and.Text = "and";
            this.cmpr_and.Click += new System.EventHandler(this.cmpr_and_Click);
            // 
            // fm_Contains
            // 
            this.fm_Contains.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.fm_Contains.Appearance.Options.UseFont = true;
            this.fm_Contains.Appearance.Options.UseTextOptions = true;
            this.fm_Contains.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fm_Contains.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.fm_Contains.Location = new System.Drawing.Point(266, 101);
            this.fm_Contains.Name = "fm_Contains";
            this.fm_Contains.Size = new System.Drawing.Size(60, 22);
            this.fm_Contains.TabIndex = 104;
            this.fm_Contains.TabStop = false;
            this.fm_Contains.Text = "MAT 포함";
            this.fm_Contains.Click += new System.EventHandler(this.fm_Contains_Click);
            // 
            // fm_Equals
            // 
            this.fm_Equals.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.fm_Equals.Appearance.Options.UseFont = true;
            this.fm_Equals.Appearance.Options.UseTextOptions = true;
            this.fm_Equals.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fm_Equals.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.fm_Equals.Location = new System.Drawing.Point(332, 101);
            this.fm_Equals.Name = "fm_Equals";
            this.fm_Equals.Size = new System.Drawing.Size(60, 22);
            this.fm_Equals.TabIndex = 105;
            this.fm_Equals.TabStop = false;
            this.fm_Equals.Text = "MAT 일치";
            this.fm_Equals.Click += new System.EventHandler(this.fm_Equals_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(352, 139);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(106, 38);
            this.btn_OK.TabIndex = 106;
            this.btn_OK.TabStop = false;
            this.btn_OK.Text = "OK";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // cmpr_equals
            // 
            this.cmpr_equals.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.cmpr_equals.Appearance.Options.UseFont = true;
            this.cmpr_equals.Appearance.Options.UseTextOptions = true;
            this.cmpr_equals.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmpr_equals.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmpr_equals.Location = new System.Drawing.Point(269, 127);
            this.cmpr_equals.Name = "cmpr_equals";
            this.cmpr_equals.Size = new System.Drawing.Size(29, 22);
            this.cmpr_equals.TabIndex = 107;
            this.cmpr_equals.TabStop = false;
            this.cmpr_equals.Text = "=";
            this.cmpr_equals.Click += new System.EventHandler(this.cmpr_equals_Click);
            // 
            // fm_Dim
            // 
            this.fm_Dim.Appearance.Font = new System.Drawing.Font("돋움체", 9F);
            this.fm_Dim.Appearance.Options.UseFont = true;
            this.fm_Dim.Appearance.Options.UseTextOptions = true;
            this.fm_Dim.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fm_Dim.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.fm_Dim.Location = new System.Drawing.Point(398, 101);
            this.fm_Dim.Name = "fm_Dim";
            this.fm_Dim.Size = new System.Drawing.Size(60, 22);
            this.fm_Dim.TabIndex = 108;
            this.fm_Dim.TabStop = false;
            this.fm_Dim.Text = "MAT 길이";
            this.fm_Dim.Click += new System.EventHandler(this.fm_Dim_Click);
            // 
            // Mh_FomulaInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 189);
            this.Controls.Add(this.fm_Dim);
            this.Controls.Add(this.cmpr_equals);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.fm_Equals);
            this.Controls.Add(this.fm_Contains);
            this.Controls.Add(this.cmpr_not);
            this.Controls.Add(this.cmpr_or);
            this.Controls.Add(this.cmpr_and);
            this.Controls.Add(this.arithmetic_close);
            this.Controls.Add(this.arithmetic_open);
            this.Controls.Add(this.btn_Fomula);
            this.Controls.Add(this.cmpr_B_OrMore);
            this.Controls.Add(this.cmpr_Over_B);
            this.Controls.Add(this.cmpr_B_OrLess);
            this.Controls.Add(this.cmpr_Under_B);
            this.Controls.Add(this.arithmetic_division);
            this.Controls.Add(this.arithmetic_multiply);
            this.Controls.Add(this.arithmetic_minus);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textEdit_False);
            this.Controls.Add(this.textEdit_True);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textEdit_Fomula);
            this.Controls.Add(this.arithmetic_plus);
            this.Controls.Add(this.btn_KeyUpload);
            this.Controls.Add(this.popUpContainer);
            this.Controls.Add(this.pc_Edit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Mh_FomulaInputForm";
            this.Text = "  조립원수 계산식 입력기";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pc_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpContainer)).EndInit();
            this.popUpContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FomulaKeyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FomulaKeyGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Fomula.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_True.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_False.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.PopupContainerControl popUpContainer;
        private DevExpress.XtraGrid.GridControl FomulaKeyGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView FomulaKeyGridView;
        private DevExpress.XtraEditors.SimpleButton btn_KeyUpload;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton arithmetic_plus;
        private DevExpress.XtraEditors.SimpleButton arithmetic_minus;
        private DevExpress.XtraEditors.SimpleButton arithmetic_division;
        private DevExpress.XtraEditors.SimpleButton arithmetic_multiply;
        private DevExpress.XtraEditors.SimpleButton cmpr_B_OrMore;
        private DevExpress.XtraEditors.SimpleButton cmpr_Over_B;
        private DevExpress.XtraEditors.SimpleButton cmpr_B_OrLess;
        private DevExpress.XtraEditors.SimpleButton cmpr_Under_B;
        private DevExpress.XtraEditors.SimpleButton btn_Fomula;
        private DevExpress.XtraEditors.TextEdit textEdit_Fomula;
        private DevExpress.XtraEditors.TextEdit textEdit_True;
        private DevExpress.XtraEditors.TextEdit textEdit_False;
        private DevExpress.XtraEditors.SimpleButton arithmetic_close;
        private DevExpress.XtraEditors.SimpleButton arithmetic_open;
        private DevExpress.XtraEditors.SimpleButton cmpr_not;
        private DevExpress.XtraEditors.SimpleButton cmpr_or;
        private DevExpress.XtraEditors.SimpleButton cmpr_and;
        private DevExpress.XtraEditors.SimpleButton fm_Contains;
        private DevExpress.XtraEditors.SimpleButton fm_Equals;
        private DevExpress.XtraEditors.SimpleButton btn_OK;
        private DevExpress.XtraEditors.SimpleButton cmpr_equals;
        private DevExpress.XtraEditors.SimpleButton fm_Dim;
    }
}
