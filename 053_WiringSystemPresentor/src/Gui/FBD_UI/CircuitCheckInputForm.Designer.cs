using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
	public class CircuitCheckInputForm : XtraForm
	{
		#region declareField
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.GroupBox groupBox1;
		private DevExpress.XtraEditors.CheckEdit checkEdit_first;
		private DevExpress.XtraEditors.CheckEdit checkEdit_second;
		private System.Windows.Forms.GroupBox groupBox2;
		private DevExpress.XtraEditors.CheckEdit checkEdit_clipcheckjig_vertical;
		private DevExpress.XtraEditors.CheckEdit checkEdit_clipcheckjig_horizontal;
		private DevExpress.XtraEditors.CheckEdit checkEdit_earthcheckjig;
		private DevExpress.XtraEditors.CheckEdit checkEdit_multiConnector_kimil_20CH;
		private DevExpress.XtraEditors.CheckEdit checkEdit_multiConnector_kimil_10CH;
		private DevExpress.XtraEditors.CheckEdit checkEdit_secondInterface_circuit;
		private DevExpress.XtraEditors.CheckEdit checkEdit_firstInterface_circuit_160P;
		private DevExpress.XtraEditors.CheckEdit checkEdit_firstInterface_circuit_80P;
		private DevExpress.XtraEditors.CheckEdit checkEdit_commonInterface_kimil;
		private DevExpress.XtraEditors.CheckEdit checkEdit_ledcontroller;
		private System.Windows.Forms.GroupBox groupBox3;
		private DevExpress.XtraEditors.CheckEdit checkEdit_manual;
		private DevExpress.XtraEditors.CheckEdit checkEdit_auto;
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraEditors.CheckEdit checkEdit_connectorcircuitCheckjig;
		private DevExpress.XtraEditors.CheckEdit circuitCheckjig_box;
		private DevExpress.XtraEditors.CheckEdit circuitCheckjig_socket;
		private DevExpress.XtraEditors.CheckEdit circuitCheckjig_lever;
		private DevExpress.XtraEditors.CheckEdit circuitCheckjig_ncy;
		private DevExpress.XtraEditors.CheckEdit circuitCheckjig_slide;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Panel panel2;
		private DevExpress.XtraEditors.SimpleButton bt_Ok;

		private CircuitCheckList _ccl = new CircuitCheckList();
		#endregion

		#region MyCode
		public CircuitCheckInputForm()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Auto 체크
		/// </summary>
		private void checkEdit_auto_EditValueChanged(object sender, EventArgs e)
		{
			if (checkEdit_auto.Checked)
			{
				_ccl.CreationType.Auto = true;
				_ccl.CreationType.Manual = false;

				checkEdit_manual.Checked = false;
			}
			else
			{
				_ccl.CreationType.Auto = false;
			}
		}
		/// <summary>
		/// Manual 체크
		/// </summary>
		private void checkEdit_manual_EditValueChanged(object sender, EventArgs e)
		{
			if (checkEdit_manual.Checked)
			{
				_ccl.CreationType.Manual = true;
				_ccl.CreationType.Auto = false;

				checkEdit_auto.Checked = false;
				checkEdit_first.Checked = false;
				checkEdit_second.Checked = false;

				_ccl.GenerationType.first = false;
				_ccl.GenerationType.second = false;
			}
			else
			{
				_ccl.CreationType.Manual = false;
			}

			DetailCheckEditByManualCheckbutton(false, null);
		}

		#region Generation
		private void checkEdit_first_EditValueChanged(object sender, EventArgs e)
		{
			bool result = false;
			if(checkEdit_manual.Checked){ return; }

			if (checkEdit_first.Checked)
			{
				_ccl.GenerationType.first = true;
				_ccl.GenerationType.second = false;

				checkEdit_second.Checked = false;

				result = true;
			}
			else
			{
				_ccl.GenerationType.first = false;
			}

			checkEdit_commonInterface_kimil.Checked = result;
			checkEdit_multiConnector_kimil_20CH.Checked = result;
			checkEdit_firstInterface_circuit_160P.Checked = result;
			checkEdit_earthcheckjig.Checked = result;
			checkEdit_connectorcircuitCheckjig.Checked = result;
			checkEdit_clipcheckjig_horizontal.Checked = result;

			_ccl.Fulldetails.CommonInterface_kimil = result;
			_ccl.Fulldetails.MultiConnector_kimil_20CH = result;
			_ccl.Fulldetails.FirstInterface_circuit_160P= result;
			_ccl.Fulldetails.EarthCheckJig = result;
			_ccl.Fulldetails.ConnectorCircuitCheckJig = result;
			_ccl.Fulldetails.ClipCheckJig_horizontal = result;
		}
		private void checkEdit_second_EditValueChanged(object sender, EventArgs e)
		{
			bool result = false;
			if (checkEdit_manual.Checked) { return; }

			if (checkEdit_second.Checked)
			{
				_ccl.GenerationType.second = true;
				_ccl.GenerationType.first = false;

				checkEdit_first.Checked = false;
				result = true;
			}
			else
			{
				_ccl.GenerationType.second = false;
			}

			checkEdit_ledcontroller.Checked= result;
			checkEdit_secondInterface_circuit.Checked = result;
			checkEdit_commonInterface_kimil.Checked = result;
			checkEdit_multiConnector_kimil_20CH.Checked = result;
			checkEdit_earthcheckjig.Checked = result;
			checkEdit_connectorcircuitCheckjig.Checked = result;
			checkEdit_clipcheckjig_horizontal.Checked = result;

			_ccl.Fulldetails.LEDController = result;
			_ccl.Fulldetails.SecondInterface_circuit = result;
			_ccl.Fulldetails.CommonInterface_kimil = result;
			_ccl.Fulldetails.MultiConnector_kimil_20CH = result;
			_ccl.Fulldetails.EarthCheckJig = result;
			_ccl.Fulldetails.ConnectorCircuitCheckJig= result;
			_ccl.Fulldetails.ClipCheckJig_horizontal = result;
		}
		
		#endregion

		#region FullDetails
		private void checkEdit_ledcontroller_EditValueChanged(object sender, EventArgs e)
		{
			if (checkEdit_ledcontroller.Checked)
			{
				if (checkEdit_manual.Checked) DetailCheckEditByManualCheckbutton(false, checkEdit_ledcontroller);
			}

			_ccl.Fulldetails.LEDController = checkEdit_ledcontroller.Checked;
		}
		private void checkEdit_commonInterface_kimil_EditValueChanged(object sender, EventArgs e)
		{
			if (checkEdit_commonInterface_kimil.Checked)
			{
				if (checkEdit_manual.Checked) DetailCheckEditByManualCheckbutton(false, checkEdit_commonInterface_kimil);
			}
			_ccl.Fulldetails.CommonInterface_kimil = checkEdit_commonInterface_kimil.Checked;
		}
		private void checkEdit_firstInterface_circuit_80P_EditValueChanged(object sender, EventArgs e)
		{
			if (checkEdit_firstInterface_circuit_80P.Checked)
			{
				if (checkEdit_manual.Checked) DetailCheckEditByManualCheckbutton(false, checkEdit_firstInterface_circuit_80P);
			}
			_ccl.Fulldetails.FirstInterface_circuit_80P = checkEdit_firstInterface_circuit_80P.Checked;
		}
		private void checkEdit_firstInterface_circuit_160P_EditValueChanged(object sender, EventArgs e)
		{
			if (checkEdit_firstInterface_circuit_160P.Checked)
			{
				if (checkEdit_manual.Checked) DetailCheckEditByManualCheckbutton(false, checkEdit_firstInterface_circuit_160P);
			}
			_ccl.Fulldetails.FirstInterface_circuit_160P = checkEdit_firstInterface_circuit_160P.Checked;
		}
		private void checkEdit_secondInterface_circuit_EditValueChanged(object sender, EventArgs e)
		{
			if (checkEdit_secondInterface_circuit.Checked)
			{
				if (checkEdit_manual.Checked) DetailCheckEditByManualCheckbutton(false, checkEdit_secondInterface_circuit);
			}
			_ccl.Fulldetails.SecondInterface_circuit = checkEdit_secondInterface_circuit.Checked;
		}
		private void checkEdit_multiConnector_kimil_10CH_EditValueChanged(object sender, EventArgs e)
		{
			if (checkEdit_multiConnector_kimil_10CH.Checked)
			{
				if (checkEdit_manual.Checked) DetailCheckEditByManualCheckbutton(false, checkEdit_multiConnector_kimil_10CH);
			}
			_ccl.Fulldetails.MultiConnector_kimil_10CH = checkEdit_multiConnector_kimil_10CH.Checked;
		}
		private void checkEdit_multiConnector_kimil_20CH_EditValueChanged(object sender, EventArgs e)
		{
			if (checkEdit_multiConnector_kimil_20CH.Checked)
			{
				if (checkEdit_manual.Checked) DetailCheckEditByManualCheckbutton(false, checkEdit_multiConnector_kimil_20CH);
			}
			_ccl.Fulldetails.MultiConnector_kimil_20CH = checkEdit_multiConnector_kimil_20CH.Checked;
		}
		private void checkEdit_earthcheckjig_EditValueChanged(object sender, EventArgs e)
		{
			if (checkEdit_earthcheckjig.Checked)
			{
				if (checkEdit_manual.Checked) DetailCheckEditByManualCheckbutton(false, checkEdit_earthcheckjig);
			}
			_ccl.Fulldetails.EarthCheckJig = checkEdit_earthcheckjig.Checked;
		}

		private void checkEdit_connectorcircuitCheckjig_EditValueChanged(object sender, EventArgs e)
		{
			if (checkEdit_connectorcircuitCheckjig.Checked)
			{
				if (checkEdit_manual.Checked) DetailCheckEditByManualCheckbutton(false, checkEdit_connectorcircuitCheckjig);
				circuitCheckjig_slide.Checked = checkEdit_connectorcircuitCheckjig.Checked;
			}
			else if (!checkEdit_connectorcircuitCheckjig.Checked)
			{
				circuitCheckjig_slide.Checked = checkEdit_connectorcircuitCheckjig.Checked;
				circuitCheckjig_ncy.Checked = checkEdit_connectorcircuitCheckjig.Checked;
				circuitCheckjig_lever.Checked = checkEdit_connectorcircuitCheckjig.Checked;
				circuitCheckjig_socket.Checked = checkEdit_connectorcircuitCheckjig.Checked;
				circuitCheckjig_box.Checked = checkEdit_connectorcircuitCheckjig.Checked;
			}
			_ccl.Fulldetails.ConnectorCircuitCheckJig = checkEdit_connectorcircuitCheckjig.Checked;
		}
		private void checkEdit_clipcheckjig_horizontal_EditValueChanged(object sender, EventArgs e)
		{
			if (checkEdit_clipcheckjig_horizontal.Checked)
			{
				if (checkEdit_manual.Checked) DetailCheckEditByManualCheckbutton(false, checkEdit_clipcheckjig_horizontal);
			}
			_ccl.Fulldetails.ClipCheckJig_horizontal = checkEdit_clipcheckjig_horizontal.Checked;
		}
		private void checkEdit_clipcheckjig_vertical_EditValueChanged(object sender, EventArgs e)
		{
			if (checkEdit_clipcheckjig_vertical.Checked)
			{
				if (checkEdit_manual.Checked) DetailCheckEditByManualCheckbutton(false, checkEdit_clipcheckjig_vertical);
			}
			_ccl.Fulldetails.ClipCheckJig_vertical = checkEdit_clipcheckjig_vertical.Checked;
		}
		#endregion
		#endregion

		#region MakeFullDetailsByManualCheckbutton
		private void circuitCheckjig_slide_EditValueChanged(object sender, EventArgs e)
		{
			if (circuitCheckjig_slide.Checked)
			{
				if (checkEdit_connectorcircuitCheckjig.Checked)
				{
					ConnCircuitCheckEditByManualCheckbutton(false, circuitCheckjig_slide);
				}
			}

			_ccl.Fulldetails.CircuitCheckjig_slide = circuitCheckjig_slide.Checked;
		}
		private void circuitCheckjig_ncy_EditValueChanged(object sender, EventArgs e)
		{
			if (circuitCheckjig_ncy.Checked)
			{
				if (checkEdit_connectorcircuitCheckjig.Checked)
				{
					ConnCircuitCheckEditByManualCheckbutton(false, circuitCheckjig_ncy);
				}
			}

			_ccl.Fulldetails.CircuitCheckjig_ncy = circuitCheckjig_ncy.Checked;
		}
		private void circuitCheckjig_lever_EditValueChanged(object sender, EventArgs e)
		{
			if (circuitCheckjig_lever.Checked)
			{
				if (checkEdit_connectorcircuitCheckjig.Checked)
				{
					ConnCircuitCheckEditByManualCheckbutton(false, circuitCheckjig_lever);
				}
			}

			_ccl.Fulldetails.CircuitCheckjig_lever = circuitCheckjig_lever.Checked;
		}
		private void circuitCheckjig_socket_EditValueChanged(object sender, EventArgs e)
		{
			if (circuitCheckjig_socket.Checked)
			{
				if (checkEdit_connectorcircuitCheckjig.Checked)
				{
					ConnCircuitCheckEditByManualCheckbutton(false, circuitCheckjig_socket);
				}
			}

			_ccl.Fulldetails.CircuitCheckjig_socket = circuitCheckjig_socket.Checked;
		}
		private void circuitCheckjig_box_EditValueChanged(object sender, EventArgs e)
		{
			if (circuitCheckjig_box.Checked)
			{
				if (checkEdit_connectorcircuitCheckjig.Checked)
				{
					ConnCircuitCheckEditByManualCheckbutton(false, circuitCheckjig_box);
				}
			}

			_ccl.Fulldetails.CircuitCheckjig_box = circuitCheckjig_box.Checked;
		}

		private void DetailCheckEditByManualCheckbutton(bool chk, DevExpress.XtraEditors.CheckEdit ce)
		{
			if (ce != checkEdit_ledcontroller)
			{
				checkEdit_ledcontroller.Checked = chk;
				_ccl.Fulldetails.LEDController = chk;
			}

			if (ce != checkEdit_commonInterface_kimil)
			{
				checkEdit_commonInterface_kimil.Checked = chk;
				_ccl.Fulldetails.CommonInterface_kimil = chk;
			}

			if (ce != checkEdit_multiConnector_kimil_20CH)
			{
				checkEdit_multiConnector_kimil_20CH.Checked = chk;
				_ccl.Fulldetails.MultiConnector_kimil_20CH = chk;
			}

			if (ce != checkEdit_multiConnector_kimil_10CH)
			{
				checkEdit_multiConnector_kimil_10CH.Checked = chk;
				_ccl.Fulldetails.MultiConnector_kimil_10CH = chk;
			}
			
			if (ce != checkEdit_firstInterface_circuit_160P)
			{
				checkEdit_firstInterface_circuit_160P.Checked = chk;
				_ccl.Fulldetails.FirstInterface_circuit_160P = chk;
			}
			
			if (ce != checkEdit_firstInterface_circuit_80P)
			{
				checkEdit_firstInterface_circuit_80P.Checked = chk;
				_ccl.Fulldetails.FirstInterface_circuit_80P = chk;
			}
			
			if (ce != checkEdit_secondInterface_circuit)
			{
				checkEdit_secondInterface_circuit.Checked = chk;
				_ccl.Fulldetails.SecondInterface_circuit = chk;
			}

			if (ce != checkEdit_earthcheckjig)
			{
				checkEdit_earthcheckjig.Checked = chk;
				_ccl.Fulldetails.EarthCheckJig = chk;
			}

			if (ce != checkEdit_connectorcircuitCheckjig)
			{
				checkEdit_connectorcircuitCheckjig.Checked = chk;
				_ccl.Fulldetails.ConnectorCircuitCheckJig = chk;
			}

			if (ce != checkEdit_clipcheckjig_horizontal)
			{
				checkEdit_clipcheckjig_horizontal.Checked = chk;
				_ccl.Fulldetails.ClipCheckJig_horizontal = chk;
			}
			if (ce != checkEdit_clipcheckjig_vertical)
			{
				checkEdit_clipcheckjig_vertical.Checked = chk;
				_ccl.Fulldetails.ClipCheckJig_vertical = chk;
			}
		}
		private void ConnCircuitCheckEditByManualCheckbutton(bool chk, DevExpress.XtraEditors.CheckEdit ce)
		{
			if (ce != circuitCheckjig_slide)
			{
				circuitCheckjig_slide.Checked = chk;
				_ccl.Fulldetails.CircuitCheckjig_slide = chk;
			}

			if (ce != circuitCheckjig_ncy)
			{
				circuitCheckjig_ncy.Checked = chk;
				_ccl.Fulldetails.CircuitCheckjig_ncy = chk;
			}

			if (ce != circuitCheckjig_lever)
			{
				circuitCheckjig_lever.Checked = chk;
				_ccl.Fulldetails.CircuitCheckjig_lever = chk;
			}

			if (ce != circuitCheckjig_socket)
			{
				circuitCheckjig_socket.Checked = chk;
				_ccl.Fulldetails.CircuitCheckjig_socket = chk;
			}

			if (ce != circuitCheckjig_box)
			{
				circuitCheckjig_box.Checked = chk;
				_ccl.Fulldetails.CircuitCheckjig_box = chk;
			}
		}

		public CircuitCheckList GetCircuitCheckList()
		{
			if (_ccl != null) return _ccl;
			else return null;
		}
		#endregion
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkEdit_second = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_first = new DevExpress.XtraEditors.CheckEdit();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkEdit_connectorcircuitCheckjig = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_clipcheckjig_vertical = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_clipcheckjig_horizontal = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_earthcheckjig = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_multiConnector_kimil_20CH = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_multiConnector_kimil_10CH = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_secondInterface_circuit = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_firstInterface_circuit_160P = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_firstInterface_circuit_80P = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_commonInterface_kimil = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_ledcontroller = new DevExpress.XtraEditors.CheckEdit();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.checkEdit_manual = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit_auto = new DevExpress.XtraEditors.CheckEdit();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.circuitCheckjig_box = new DevExpress.XtraEditors.CheckEdit();
			this.circuitCheckjig_slide = new DevExpress.XtraEditors.CheckEdit();
			this.circuitCheckjig_socket = new DevExpress.XtraEditors.CheckEdit();
			this.circuitCheckjig_ncy = new DevExpress.XtraEditors.CheckEdit();
			this.circuitCheckjig_lever = new DevExpress.XtraEditors.CheckEdit();
			this.panel2 = new System.Windows.Forms.Panel();
			this.bt_Ok = new DevExpress.XtraEditors.SimpleButton();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_second.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_first.Properties)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_connectorcircuitCheckjig.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_clipcheckjig_vertical.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_clipcheckjig_horizontal.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_earthcheckjig.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_multiConnector_kimil_20CH.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_multiConnector_kimil_10CH.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_secondInterface_circuit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_firstInterface_circuit_160P.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_firstInterface_circuit_80P.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_commonInterface_kimil.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_ledcontroller.Properties)).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_manual.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_auto.Properties)).BeginInit();
			this.panel1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.circuitCheckjig_box.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.circuitCheckjig_slide.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.circuitCheckjig_socket.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.circuitCheckjig_ncy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.circuitCheckjig_lever.Properties)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.groupBox3, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 4);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 187F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(390, 400);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkEdit_second);
			this.groupBox1.Controls.Add(this.checkEdit_first);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(3, 53);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(384, 44);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "모듈 구분";
			// 
			// checkEdit_second
			// 
			this.checkEdit_second.Location = new System.Drawing.Point(101, 21);
			this.checkEdit_second.Name = "checkEdit_second";
			this.checkEdit_second.Properties.Caption = "2세대";
			this.checkEdit_second.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.checkEdit_second.Size = new System.Drawing.Size(75, 19);
			this.checkEdit_second.TabIndex = 14;
			this.checkEdit_second.EditValueChanged += new System.EventHandler(this.checkEdit_second_EditValueChanged);
			// 
			// checkEdit_first
			// 
			this.checkEdit_first.Location = new System.Drawing.Point(11, 21);
			this.checkEdit_first.Name = "checkEdit_first";
			this.checkEdit_first.Properties.Caption = "1세대";
			this.checkEdit_first.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.checkEdit_first.Size = new System.Drawing.Size(75, 19);
			this.checkEdit_first.TabIndex = 13;
			this.checkEdit_first.EditValueChanged += new System.EventHandler(this.checkEdit_first_EditValueChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.checkEdit_connectorcircuitCheckjig);
			this.groupBox2.Controls.Add(this.checkEdit_clipcheckjig_vertical);
			this.groupBox2.Controls.Add(this.checkEdit_clipcheckjig_horizontal);
			this.groupBox2.Controls.Add(this.checkEdit_earthcheckjig);
			this.groupBox2.Controls.Add(this.checkEdit_multiConnector_kimil_20CH);
			this.groupBox2.Controls.Add(this.checkEdit_multiConnector_kimil_10CH);
			this.groupBox2.Controls.Add(this.checkEdit_secondInterface_circuit);
			this.groupBox2.Controls.Add(this.checkEdit_firstInterface_circuit_160P);
			this.groupBox2.Controls.Add(this.checkEdit_firstInterface_circuit_80P);
			this.groupBox2.Controls.Add(this.checkEdit_commonInterface_kimil);
			this.groupBox2.Controls.Add(this.checkEdit_ledcontroller);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(3, 103);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(384, 181);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "세부 항목";
			// 
			// checkEdit_connectorcircuitCheckjig
			// 
			this.checkEdit_connectorcircuitCheckjig.Location = new System.Drawing.Point(11, 151);
			this.checkEdit_connectorcircuitCheckjig.Name = "checkEdit_connectorcircuitCheckjig";
			this.checkEdit_connectorcircuitCheckjig.Properties.Caption = "커넥터 회로 검사지그";
			this.checkEdit_connectorcircuitCheckjig.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.checkEdit_connectorcircuitCheckjig.Size = new System.Drawing.Size(150, 19);
			this.checkEdit_connectorcircuitCheckjig.TabIndex = 24;
			this.checkEdit_connectorcircuitCheckjig.EditValueChanged += new System.EventHandler(this.checkEdit_connectorcircuitCheckjig_EditValueChanged);
			// 
			// checkEdit_clipcheckjig_vertical
			// 
			this.checkEdit_clipcheckjig_vertical.Location = new System.Drawing.Point(216, 126);
			this.checkEdit_clipcheckjig_vertical.Name = "checkEdit_clipcheckjig_vertical";
			this.checkEdit_clipcheckjig_vertical.Properties.Caption = "클립 검사지그(세로형)";
			this.checkEdit_clipcheckjig_vertical.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.checkEdit_clipcheckjig_vertical.Size = new System.Drawing.Size(150, 19);
			this.checkEdit_clipcheckjig_vertical.TabIndex = 23;
			this.checkEdit_clipcheckjig_vertical.EditValueChanged += new System.EventHandler(this.checkEdit_clipcheckjig_vertical_EditValueChanged);
			// 
			// checkEdit_clipcheckjig_horizontal
			// 
			this.checkEdit_clipcheckjig_horizontal.Location = new System.Drawing.Point(216, 101);
			this.checkEdit_clipcheckjig_horizontal.Name = "checkEdit_clipcheckjig_horizontal";
			this.checkEdit_clipcheckjig_horizontal.Properties.Caption = "클립 검사지그(가로형)";
			this.checkEdit_clipcheckjig_horizontal.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.checkEdit_clipcheckjig_horizontal.Size = new System.Drawing.Size(150, 19);
			this.checkEdit_clipcheckjig_horizontal.TabIndex = 22;
			this.checkEdit_clipcheckjig_horizontal.EditValueChanged += new System.EventHandler(this.checkEdit_clipcheckjig_horizontal_EditValueChanged);
			// 
			// checkEdit_earthcheckjig
			// 
			this.checkEdit_earthcheckjig.Location = new System.Drawing.Point(216, 76);
			this.checkEdit_earthcheckjig.Name = "checkEdit_earthcheckjig";
			this.checkEdit_earthcheckjig.Properties.Caption = "EARTH단자 검사지그";
			this.checkEdit_earthcheckjig.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.checkEdit_earthcheckjig.Size = new System.Drawing.Size(150, 19);
			this.checkEdit_earthcheckjig.TabIndex = 21;
			this.checkEdit_earthcheckjig.EditValueChanged += new System.EventHandler(this.checkEdit_earthcheckjig_EditValueChanged);
			// 
			// checkEdit_multiConnector_kimil_20CH
			// 
			this.checkEdit_multiConnector_kimil_20CH.Location = new System.Drawing.Point(216, 51);
			this.checkEdit_multiConnector_kimil_20CH.Name = "checkEdit_multiConnector_kimil_20CH";
			this.checkEdit_multiConnector_kimil_20CH.Properties.Caption = "멀티 커넥터(기밀)_20CH";
			this.checkEdit_multiConnector_kimil_20CH.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.checkEdit_multiConnector_kimil_20CH.Size = new System.Drawing.Size(165, 19);
			this.checkEdit_multiConnector_kimil_20CH.TabIndex = 20;
			this.checkEdit_multiConnector_kimil_20CH.EditValueChanged += new System.EventHandler(this.checkEdit_multiConnector_kimil_20CH_EditValueChanged);
			// 
			// checkEdit_multiConnector_kimil_10CH
			// 
			this.checkEdit_multiConnector_kimil_10CH.Location = new System.Drawing.Point(216, 26);
			this.checkEdit_multiConnector_kimil_10CH.Name = "checkEdit_multiConnector_kimil_10CH";
			this.checkEdit_multiConnector_kimil_10CH.Properties.Caption = "멀티 커넥터(기밀)_10CH";
			this.checkEdit_multiConnector_kimil_10CH.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.checkEdit_multiConnector_kimil_10CH.Size = new System.Drawing.Size(165, 19);
			this.checkEdit_multiConnector_kimil_10CH.TabIndex = 19;
			this.checkEdit_multiConnector_kimil_10CH.EditValueChanged += new System.EventHandler(this.checkEdit_multiConnector_kimil_10CH_EditValueChanged);
			// 
			// checkEdit_secondInterface_circuit
			// 
			this.checkEdit_secondInterface_circuit.Location = new System.Drawing.Point(11, 126);
			this.checkEdit_secondInterface_circuit.Name = "checkEdit_secondInterface_circuit";
			this.checkEdit_secondInterface_circuit.Properties.Caption = "2세대 인터페이스(회로)";
			this.checkEdit_secondInterface_circuit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.checkEdit_secondInterface_circuit.Size = new System.Drawing.Size(165, 19);
			this.checkEdit_secondInterface_circuit.TabIndex = 18;
			this.checkEdit_secondInterface_circuit.EditValueChanged += new System.EventHandler(this.checkEdit_secondInterface_circuit_EditValueChanged);
			// 
			// checkEdit_firstInterface_circuit_160P
			// 
			this.checkEdit_firstInterface_circuit_160P.Location = new System.Drawing.Point(11, 101);
			this.checkEdit_firstInterface_circuit_160P.Name = "checkEdit_firstInterface_circuit_160P";
			this.checkEdit_firstInterface_circuit_160P.Properties.Caption = "1세대 인터페이스(회로)_160P";
			this.checkEdit_firstInterface_circuit_160P.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.checkEdit_firstInterface_circuit_160P.Size = new System.Drawing.Size(191, 19);
			this.checkEdit_firstInterface_circuit_160P.TabIndex = 17;
			this.checkEdit_firstInterface_circuit_160P.EditValueChanged += new System.EventHandler(this.checkEdit_firstInterface_circuit_160P_EditValueChanged);
			// 
			// checkEdit_firstInterface_circuit_80P
			// 
			this.checkEdit_firstInterface_circuit_80P.Location = new System.Drawing.Point(11, 76);
			this.checkEdit_firstInterface_circuit_80P.Name = "checkEdit_firstInterface_circuit_80P";
			this.checkEdit_firstInterface_circuit_80P.Properties.Caption = "1세대 인터페이스(회로)_80P";
			this.checkEdit_firstInterface_circuit_80P.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.checkEdit_firstInterface_circuit_80P.Size = new System.Drawing.Size(189, 19);
			this.checkEdit_firstInterface_circuit_80P.TabIndex = 16;
			this.checkEdit_firstInterface_circuit_80P.EditValueChanged += new System.EventHandler(this.checkEdit_firstInterface_circuit_80P_EditValueChanged);
			// 
			// checkEdit_commonInterface_kimil
			// 
			this.checkEdit_commonInterface_kimil.Location = new System.Drawing.Point(11, 51);
			this.checkEdit_commonInterface_kimil.Name = "checkEdit_commonInterface_kimil";
			this.checkEdit_commonInterface_kimil.Properties.Caption = "공용 인터페이스(기밀)";
			this.checkEdit_commonInterface_kimil.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.checkEdit_commonInterface_kimil.Size = new System.Drawing.Size(150, 19);
			this.checkEdit_commonInterface_kimil.TabIndex = 15;
			this.checkEdit_commonInterface_kimil.EditValueChanged += new System.EventHandler(this.checkEdit_commonInterface_kimil_EditValueChanged);
			// 
			// checkEdit_ledcontroller
			// 
			this.checkEdit_ledcontroller.Location = new System.Drawing.Point(11, 26);
			this.checkEdit_ledcontroller.Name = "checkEdit_ledcontroller";
			this.checkEdit_ledcontroller.Properties.Caption = "LED 제어기";
			this.checkEdit_ledcontroller.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.checkEdit_ledcontroller.Size = new System.Drawing.Size(99, 19);
			this.checkEdit_ledcontroller.TabIndex = 14;
			this.checkEdit_ledcontroller.EditValueChanged += new System.EventHandler(this.checkEdit_ledcontroller_EditValueChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.checkEdit_manual);
			this.groupBox3.Controls.Add(this.checkEdit_auto);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox3.Location = new System.Drawing.Point(3, 3);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(384, 44);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "생성 구분";
			// 
			// checkEdit_manual
			// 
			this.checkEdit_manual.Location = new System.Drawing.Point(101, 21);
			this.checkEdit_manual.Name = "checkEdit_manual";
			this.checkEdit_manual.Properties.Caption = "수동생성";
			this.checkEdit_manual.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.checkEdit_manual.Size = new System.Drawing.Size(75, 19);
			this.checkEdit_manual.TabIndex = 16;
			this.checkEdit_manual.EditValueChanged += new System.EventHandler(this.checkEdit_manual_EditValueChanged);
			// 
			// checkEdit_auto
			// 
			this.checkEdit_auto.Location = new System.Drawing.Point(11, 21);
			this.checkEdit_auto.Name = "checkEdit_auto";
			this.checkEdit_auto.Properties.Caption = "자동생성";
			this.checkEdit_auto.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.checkEdit_auto.Size = new System.Drawing.Size(75, 19);
			this.checkEdit_auto.TabIndex = 15;
			this.checkEdit_auto.EditValueChanged += new System.EventHandler(this.checkEdit_auto_EditValueChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox4);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 290);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(384, 71);
			this.panel1.TabIndex = 3;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.circuitCheckjig_box);
			this.groupBox4.Controls.Add(this.circuitCheckjig_slide);
			this.groupBox4.Controls.Add(this.circuitCheckjig_socket);
			this.groupBox4.Controls.Add(this.circuitCheckjig_ncy);
			this.groupBox4.Controls.Add(this.circuitCheckjig_lever);
			this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox4.Location = new System.Drawing.Point(0, 0);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(384, 71);
			this.groupBox4.TabIndex = 0;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "커넥터 회로 검사지그 세부항목";
			// 
			// circuitCheckjig_box
			// 
			this.circuitCheckjig_box.Location = new System.Drawing.Point(285, 46);
			this.circuitCheckjig_box.Name = "circuitCheckjig_box";
			this.circuitCheckjig_box.Properties.Caption = "박스";
			this.circuitCheckjig_box.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.circuitCheckjig_box.Size = new System.Drawing.Size(50, 19);
			this.circuitCheckjig_box.TabIndex = 35;
			this.circuitCheckjig_box.EditValueChanged += new System.EventHandler(this.circuitCheckjig_box_EditValueChanged);
			// 
			// circuitCheckjig_slide
			// 
			this.circuitCheckjig_slide.Location = new System.Drawing.Point(11, 21);
			this.circuitCheckjig_slide.Name = "circuitCheckjig_slide";
			this.circuitCheckjig_slide.Properties.Caption = "뒤판고정(슬라이드)";
			this.circuitCheckjig_slide.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.circuitCheckjig_slide.Size = new System.Drawing.Size(130, 19);
			this.circuitCheckjig_slide.TabIndex = 31;
			this.circuitCheckjig_slide.EditValueChanged += new System.EventHandler(this.circuitCheckjig_slide_EditValueChanged);
			// 
			// circuitCheckjig_socket
			// 
			this.circuitCheckjig_socket.Location = new System.Drawing.Point(157, 46);
			this.circuitCheckjig_socket.Name = "circuitCheckjig_socket";
			this.circuitCheckjig_socket.Properties.Caption = "소켓";
			this.circuitCheckjig_socket.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.circuitCheckjig_socket.Size = new System.Drawing.Size(53, 19);
			this.circuitCheckjig_socket.TabIndex = 34;
			this.circuitCheckjig_socket.EditValueChanged += new System.EventHandler(this.circuitCheckjig_socket_EditValueChanged);
			// 
			// circuitCheckjig_ncy
			// 
			this.circuitCheckjig_ncy.Location = new System.Drawing.Point(157, 21);
			this.circuitCheckjig_ncy.Name = "circuitCheckjig_ncy";
			this.circuitCheckjig_ncy.Properties.Caption = "앞판고정(NCY)";
			this.circuitCheckjig_ncy.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.circuitCheckjig_ncy.Size = new System.Drawing.Size(110, 19);
			this.circuitCheckjig_ncy.TabIndex = 32;
			this.circuitCheckjig_ncy.EditValueChanged += new System.EventHandler(this.circuitCheckjig_ncy_EditValueChanged);
			// 
			// circuitCheckjig_lever
			// 
			this.circuitCheckjig_lever.Location = new System.Drawing.Point(11, 46);
			this.circuitCheckjig_lever.Name = "circuitCheckjig_lever";
			this.circuitCheckjig_lever.Properties.Caption = "앞판고정(레버형)";
			this.circuitCheckjig_lever.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.circuitCheckjig_lever.Size = new System.Drawing.Size(117, 19);
			this.circuitCheckjig_lever.TabIndex = 33;
			this.circuitCheckjig_lever.EditValueChanged += new System.EventHandler(this.circuitCheckjig_lever_EditValueChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.bt_Ok);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 367);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(384, 30);
			this.panel2.TabIndex = 4;
			// 
			// bt_Ok
			// 
			this.bt_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bt_Ok.Location = new System.Drawing.Point(264, 3);
			this.bt_Ok.Name = "bt_Ok";
			this.bt_Ok.Size = new System.Drawing.Size(116, 23);
			this.bt_Ok.TabIndex = 1;
			this.bt_Ok.Text = "OK";
			// 
			// CircuitCheckInputForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(390, 400);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "CircuitCheckInputForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Circuit Controller UI";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_second.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_first.Properties)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_connectorcircuitCheckjig.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_clipcheckjig_vertical.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_clipcheckjig_horizontal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_earthcheckjig.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_multiConnector_kimil_20CH.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_multiConnector_kimil_10CH.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_secondInterface_circuit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_firstInterface_circuit_160P.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_firstInterface_circuit_80P.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_commonInterface_kimil.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_ledcontroller.Properties)).EndInit();
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_manual.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit_auto.Properties)).EndInit();
			this.panel1.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.circuitCheckjig_box.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.circuitCheckjig_slide.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.circuitCheckjig_socket.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.circuitCheckjig_ncy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.circuitCheckjig_lever.Properties)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
