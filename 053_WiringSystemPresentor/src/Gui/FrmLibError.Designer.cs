namespace WiringSystem.Presentor.Gui {
    partial class FrmLibError {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent( ) {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._LvError = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this._Btn_Ok = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this._LvError, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._Btn_Ok, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point( 0, 0 );
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size( 820, 439 );
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // _LvError
            // 
            this._LvError.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this._LvError.Dock = System.Windows.Forms.DockStyle.Fill;
            this._LvError.Location = new System.Drawing.Point( 3, 3 );
            this._LvError.Name = "_LvError";
            this._LvError.Size = new System.Drawing.Size( 814, 401 );
            this._LvError.TabIndex = 2;
            this._LvError.UseCompatibleStateImageBehavior = false;
            this._LvError.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Value";
            this.columnHeader1.Width = 178;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "ErrorMsg";
            this.columnHeader2.Width = 494;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "..";
            this.columnHeader3.Width = 119;
            // 
            // _Btn_Ok
            // 
            this._Btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._Btn_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._Btn_Ok.Location = new System.Drawing.Point( 742, 413 );
            this._Btn_Ok.Name = "_Btn_Ok";
            this._Btn_Ok.Size = new System.Drawing.Size( 75, 23 );
            this._Btn_Ok.TabIndex = 1;
            this._Btn_Ok.Text = "확인";
            this._Btn_Ok.Click += new System.EventHandler( this._Btn_Ok_Click );
            // 
            // FrmLibError
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 820, 439 );
            this.Controls.Add( this.tableLayoutPanel1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmLibError";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "  오류 리스트";
            this.tableLayoutPanel1.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListView _LvError;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private DevExpress.XtraEditors.SimpleButton _Btn_Ok;
    }
}
