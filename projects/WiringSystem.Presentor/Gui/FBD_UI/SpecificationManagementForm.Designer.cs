// Written for this build because no file of the tree holds it: the designer part of
// SpecificationManagementForm (053 Gui/FBD_UI/SpecificationManagementForm*.cs), which declares its
// controls but not their layout. Laid out from what the other parts do with them: the command bar
// (save, convert to JPG, image uploads, multiple screenshots, refresh) above two sheets, the test
// jig specification (jig data, six pictures with notes, notes, connector symbol, pin
// specification, fool-proof items, revisions and the written/reviewed/approved boxes) and the
// test pin specification (pin data, pin type and picture, circuit test pin verification,
// revisions, approval). The label boxes that no code reads carry the captions; the pictures
// and approval boxes take the click handlers their names give (pictureBox_1 ... for the six
// jig pictures; the written, reviewed and approved boxes of each sheet). Captions plain English.

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    partial class SpecificationManagementForm
    {
        private void InitializeComponent()
        {
            this.tileNavPane1 = new DevExpress.XtraBars.Navigation.TileNavPane();
            this.navButton_save = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton_convertToJpg = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton_imageUpload = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton_imagesUpload = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton_multiScreenshots = new DevExpress.XtraBars.Navigation.NavButton();
            this.navButton_refresh = new DevExpress.XtraBars.Navigation.NavButton();
            this.tabControl_specification = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.textEdit13 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_jigNo = new DevExpress.XtraEditors.TextEdit();
            this.textEdit18 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_jigPartName = new DevExpress.XtraEditors.TextEdit();
            this.textEdit10 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_jigPartNumber = new DevExpress.XtraEditors.TextEdit();
            this.textEdit12 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_conColor = new DevExpress.XtraEditors.TextEdit();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_jig1 = new System.Windows.Forms.PictureBox();
            this.textEdit_image1 = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_jig2 = new System.Windows.Forms.PictureBox();
            this.textEdit_image2 = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_jig3 = new System.Windows.Forms.PictureBox();
            this.textEdit_image3 = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_jig4 = new System.Windows.Forms.PictureBox();
            this.textEdit_image4 = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_jig5 = new System.Windows.Forms.PictureBox();
            this.textEdit_image5 = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_jig6 = new System.Windows.Forms.PictureBox();
            this.textEdit_image6 = new DevExpress.XtraEditors.TextEdit();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.memoEdit_jigNotes = new DevExpress.XtraEditors.MemoEdit();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox_connSymbol = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.gridControl_pinSpecification = new DevExpress.XtraGrid.GridControl();
            this.gridView_pinSpecification = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.gridControl_fProof = new DevExpress.XtraGrid.GridControl();
            this.gridView_fProof = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.gridControl_jigRevision = new DevExpress.XtraGrid.GridControl();
            this.gridView_jigRevision = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            this.textEdit7 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit15 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit4 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_jig작성 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_jig검토 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_jig승인 = new DevExpress.XtraEditors.TextEdit();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.textEdit14 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_pinPartName = new DevExpress.XtraEditors.TextEdit();
            this.textEdit17 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_pinPartNumber = new DevExpress.XtraEditors.TextEdit();
            this.textEdit19 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_pinManufactur = new DevExpress.XtraEditors.TextEdit();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkEdit_aType = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_fType = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_mType = new DevExpress.XtraEditors.CheckEdit();
            this.pictureBox_pin = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.gridControl_circuitTestPinVer = new DevExpress.XtraGrid.GridControl();
            this.gridView_circuitTestPinVer = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.gridControl_pinRevision = new DevExpress.XtraGrid.GridControl();
            this.gridView_pinRevision = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            this.textEdit21 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit24 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_pin작성 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_pin검토 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_pin승인 = new DevExpress.XtraEditors.TextEdit();
            this.SuspendLayout();
            // 
            // tileNavPane1
            // 
            this.tileNavPane1.Name = "tileNavPane1";
            this.tileNavPane1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tileNavPane1.Height = 40;
            // 
            // navButton_save
            // 
            this.navButton_save.Name = "navButton_save";
            this.navButton_save.Caption = "Save";
            // 
            // navButton_convertToJpg
            // 
            this.navButton_convertToJpg.Name = "navButton_convertToJpg";
            this.navButton_convertToJpg.Caption = "Convert to JPG";
            // 
            // navButton_imageUpload
            // 
            this.navButton_imageUpload.Name = "navButton_imageUpload";
            this.navButton_imageUpload.Caption = "Upload image";
            // 
            // navButton_imagesUpload
            // 
            this.navButton_imagesUpload.Name = "navButton_imagesUpload";
            this.navButton_imagesUpload.Caption = "Upload images";
            // 
            // navButton_multiScreenshots
            // 
            this.navButton_multiScreenshots.Name = "navButton_multiScreenshots";
            this.navButton_multiScreenshots.Caption = "Multiple screenshots";
            // 
            // navButton_refresh
            // 
            this.navButton_refresh.Name = "navButton_refresh";
            this.navButton_refresh.Caption = "Refresh";
            this.tileNavPane1.Buttons.AddRange(new DevExpress.XtraBars.Navigation.NavElement[] { this.navButton_save, this.navButton_convertToJpg, this.navButton_imageUpload, this.navButton_imagesUpload, this.navButton_multiScreenshots, this.navButton_refresh });
            // 
            // tabControl_specification
            // 
            this.tabControl_specification.Name = "tabControl_specification";
            this.tabControl_specification.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tabPage1
            // 
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "Test jig specification";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 58F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            // 
            // groupBox1
            // 
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "Jig";
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            // 
            // textEdit13
            // 
            this.textEdit13.Name = "textEdit13";
            this.textEdit13.Text = "Jig No.";
            this.textEdit13.Properties.ReadOnly = true;
            this.textEdit13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Controls.Add(this.textEdit13, 0, 0);
            // 
            // textEdit_jigNo
            // 
            this.textEdit_jigNo.Name = "textEdit_jigNo";
            this.textEdit_jigNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Controls.Add(this.textEdit_jigNo, 1, 0);
            // 
            // textEdit18
            // 
            this.textEdit18.Name = "textEdit18";
            this.textEdit18.Text = "Part name";
            this.textEdit18.Properties.ReadOnly = true;
            this.textEdit18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Controls.Add(this.textEdit18, 2, 0);
            // 
            // textEdit_jigPartName
            // 
            this.textEdit_jigPartName.Name = "textEdit_jigPartName";
            this.textEdit_jigPartName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Controls.Add(this.textEdit_jigPartName, 3, 0);
            // 
            // textEdit10
            // 
            this.textEdit10.Name = "textEdit10";
            this.textEdit10.Text = "Part number";
            this.textEdit10.Properties.ReadOnly = true;
            this.textEdit10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Controls.Add(this.textEdit10, 0, 1);
            // 
            // textEdit_jigPartNumber
            // 
            this.textEdit_jigPartNumber.Name = "textEdit_jigPartNumber";
            this.textEdit_jigPartNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Controls.Add(this.textEdit_jigPartNumber, 1, 1);
            // 
            // textEdit12
            // 
            this.textEdit12.Name = "textEdit12";
            this.textEdit12.Text = "Connector colour";
            this.textEdit12.Properties.ReadOnly = true;
            this.textEdit12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Controls.Add(this.textEdit12, 2, 1);
            // 
            // textEdit_conColor
            // 
            this.textEdit_conColor.Name = "textEdit_conColor";
            this.textEdit_conColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Controls.Add(this.textEdit_conColor, 3, 1);
            this.groupBox1.Controls.Add(this.tableLayoutPanel3);
            this.tableLayoutPanel2.Controls.Add(this.groupBox1, 0, 0);
            // 
            // groupBox2
            // 
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Text = "Pictures";
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            // 
            // pictureBox_jig1
            // 
            this.pictureBox_jig1.Name = "pictureBox_jig1";
            this.pictureBox_jig1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_jig1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Controls.Add(this.pictureBox_jig1, 0, 0);
            // 
            // textEdit_image1
            // 
            this.textEdit_image1.Name = "textEdit_image1";
            this.textEdit_image1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Controls.Add(this.textEdit_image1, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 0, 0);
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.ColumnCount = 1;
            this.tableLayoutPanel10.RowCount = 2;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            // 
            // pictureBox_jig2
            // 
            this.pictureBox_jig2.Name = "pictureBox_jig2";
            this.pictureBox_jig2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_jig2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Controls.Add(this.pictureBox_jig2, 0, 0);
            // 
            // textEdit_image2
            // 
            this.textEdit_image2.Name = "textEdit_image2";
            this.textEdit_image2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Controls.Add(this.textEdit_image2, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel10, 1, 0);
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.ColumnCount = 1;
            this.tableLayoutPanel11.RowCount = 2;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            // 
            // pictureBox_jig3
            // 
            this.pictureBox_jig3.Name = "pictureBox_jig3";
            this.pictureBox_jig3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_jig3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Controls.Add(this.pictureBox_jig3, 0, 0);
            // 
            // textEdit_image3
            // 
            this.textEdit_image3.Name = "textEdit_image3";
            this.textEdit_image3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Controls.Add(this.textEdit_image3, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel11, 2, 0);
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.RowCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            // 
            // pictureBox_jig4
            // 
            this.pictureBox_jig4.Name = "pictureBox_jig4";
            this.pictureBox_jig4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_jig4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Controls.Add(this.pictureBox_jig4, 0, 0);
            // 
            // textEdit_image4
            // 
            this.textEdit_image4.Name = "textEdit_image4";
            this.textEdit_image4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Controls.Add(this.textEdit_image4, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel8, 0, 1);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.ColumnCount = 1;
            this.tableLayoutPanel9.RowCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            // 
            // pictureBox_jig5
            // 
            this.pictureBox_jig5.Name = "pictureBox_jig5";
            this.pictureBox_jig5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_jig5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Controls.Add(this.pictureBox_jig5, 0, 0);
            // 
            // textEdit_image5
            // 
            this.textEdit_image5.Name = "textEdit_image5";
            this.textEdit_image5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Controls.Add(this.textEdit_image5, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel9, 1, 1);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.RowCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            // 
            // pictureBox_jig6
            // 
            this.pictureBox_jig6.Name = "pictureBox_jig6";
            this.pictureBox_jig6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_jig6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Controls.Add(this.pictureBox_jig6, 0, 0);
            // 
            // textEdit_image6
            // 
            this.textEdit_image6.Name = "textEdit_image6";
            this.textEdit_image6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Controls.Add(this.textEdit_image6, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel7, 2, 1);
            this.groupBox2.Controls.Add(this.tableLayoutPanel5);
            this.tableLayoutPanel2.Controls.Add(this.groupBox2, 0, 1);
            // 
            // groupBox3
            // 
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Text = "Notes";
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // memoEdit_jigNotes
            // 
            this.memoEdit_jigNotes.Name = "memoEdit_jigNotes";
            this.memoEdit_jigNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Controls.Add(this.memoEdit_jigNotes);
            this.tableLayoutPanel2.Controls.Add(this.groupBox3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.RowCount = 5;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            // 
            // groupBox_connSymbol
            // 
            this.groupBox_connSymbol.Name = "groupBox_connSymbol";
            this.groupBox_connSymbol.Text = "Connector symbol";
            this.groupBox_connSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Controls.Add(this.groupBox_connSymbol, 0, 0);
            // 
            // groupBox4
            // 
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Text = "Pin specification";
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // gridControl_pinSpecification
            // 
            this.gridControl_pinSpecification.Name = "gridControl_pinSpecification";
            this.gridControl_pinSpecification.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_pinSpecification.MainView = this.gridView_pinSpecification;
            this.gridControl_pinSpecification.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView_pinSpecification });
            this.gridView_pinSpecification.GridControl = this.gridControl_pinSpecification;
            this.gridView_pinSpecification.Name = "gridView_pinSpecification";
            this.groupBox4.Controls.Add(this.gridControl_pinSpecification);
            this.tableLayoutPanel4.Controls.Add(this.groupBox4, 0, 1);
            // 
            // groupBox5
            // 
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Text = "Fool-proof items";
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // gridControl_fProof
            // 
            this.gridControl_fProof.Name = "gridControl_fProof";
            this.gridControl_fProof.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_fProof.MainView = this.gridView_fProof;
            this.gridControl_fProof.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView_fProof });
            this.gridView_fProof.GridControl = this.gridControl_fProof;
            this.gridView_fProof.Name = "gridView_fProof";
            this.groupBox5.Controls.Add(this.gridControl_fProof);
            this.tableLayoutPanel4.Controls.Add(this.groupBox5, 0, 2);
            // 
            // groupBox9
            // 
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Text = "Revisions";
            this.groupBox9.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // gridControl_jigRevision
            // 
            this.gridControl_jigRevision.Name = "gridControl_jigRevision";
            this.gridControl_jigRevision.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_jigRevision.MainView = this.gridView_jigRevision;
            this.gridControl_jigRevision.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView_jigRevision });
            this.gridView_jigRevision.GridControl = this.gridControl_jigRevision;
            this.gridView_jigRevision.Name = "gridView_jigRevision";
            this.groupBox9.Controls.Add(this.gridControl_jigRevision);
            this.tableLayoutPanel4.Controls.Add(this.groupBox9, 0, 3);
            // 
            // groupBox7
            // 
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Text = "Approval";
            this.groupBox7.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tableLayoutPanel17
            // 
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.ColumnCount = 3;
            this.tableLayoutPanel17.RowCount = 2;
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // textEdit7
            // 
            this.textEdit7.Name = "textEdit7";
            this.textEdit7.Text = "Written";
            this.textEdit7.Properties.ReadOnly = true;
            this.textEdit7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Controls.Add(this.textEdit7, 0, 0);
            // 
            // textEdit15
            // 
            this.textEdit15.Name = "textEdit15";
            this.textEdit15.Text = "Reviewed";
            this.textEdit15.Properties.ReadOnly = true;
            this.textEdit15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Controls.Add(this.textEdit15, 1, 0);
            // 
            // textEdit4
            // 
            this.textEdit4.Name = "textEdit4";
            this.textEdit4.Text = "Approved";
            this.textEdit4.Properties.ReadOnly = true;
            this.textEdit4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Controls.Add(this.textEdit4, 2, 0);
            // 
            // textEdit_jig작성
            // 
            this.textEdit_jig작성.Name = "textEdit_jig작성";
            this.textEdit_jig작성.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Controls.Add(this.textEdit_jig작성, 0, 1);
            // 
            // textEdit_jig검토
            // 
            this.textEdit_jig검토.Name = "textEdit_jig검토";
            this.textEdit_jig검토.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Controls.Add(this.textEdit_jig검토, 1, 1);
            // 
            // textEdit_jig승인
            // 
            this.textEdit_jig승인.Name = "textEdit_jig승인";
            this.textEdit_jig승인.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Controls.Add(this.textEdit_jig승인, 2, 1);
            this.groupBox7.Controls.Add(this.tableLayoutPanel17);
            this.tableLayoutPanel4.Controls.Add(this.groupBox7, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 1, 0);
            this.tabPage1.Controls.Add(this.tableLayoutPanel1);
            // 
            // tabPage2
            // 
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "Test pin specification";
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.ColumnCount = 2;
            this.tableLayoutPanel12.RowCount = 1;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel13.ColumnCount = 1;
            this.tableLayoutPanel13.RowCount = 2;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // groupBox11
            // 
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Text = "Pin";
            this.groupBox11.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.ColumnCount = 2;
            this.tableLayoutPanel14.RowCount = 3;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            // 
            // textEdit14
            // 
            this.textEdit14.Name = "textEdit14";
            this.textEdit14.Text = "Part name";
            this.textEdit14.Properties.ReadOnly = true;
            this.textEdit14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.Controls.Add(this.textEdit14, 0, 0);
            // 
            // textEdit_pinPartName
            // 
            this.textEdit_pinPartName.Name = "textEdit_pinPartName";
            this.textEdit_pinPartName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.Controls.Add(this.textEdit_pinPartName, 1, 0);
            // 
            // textEdit17
            // 
            this.textEdit17.Name = "textEdit17";
            this.textEdit17.Text = "Part number";
            this.textEdit17.Properties.ReadOnly = true;
            this.textEdit17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.Controls.Add(this.textEdit17, 0, 1);
            // 
            // textEdit_pinPartNumber
            // 
            this.textEdit_pinPartNumber.Name = "textEdit_pinPartNumber";
            this.textEdit_pinPartNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.Controls.Add(this.textEdit_pinPartNumber, 1, 1);
            // 
            // textEdit19
            // 
            this.textEdit19.Name = "textEdit19";
            this.textEdit19.Text = "Manufacturer";
            this.textEdit19.Properties.ReadOnly = true;
            this.textEdit19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.Controls.Add(this.textEdit19, 0, 2);
            // 
            // textEdit_pinManufactur
            // 
            this.textEdit_pinManufactur.Name = "textEdit_pinManufactur";
            this.textEdit_pinManufactur.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.Controls.Add(this.textEdit_pinManufactur, 1, 2);
            this.groupBox11.Controls.Add(this.tableLayoutPanel14);
            this.tableLayoutPanel13.Controls.Add(this.groupBox11, 0, 0);
            // 
            // groupBox13
            // 
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Text = "Pin type";
            this.groupBox13.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tableLayoutPanel18
            // 
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel18.ColumnCount = 1;
            this.tableLayoutPanel18.RowCount = 2;
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // panel2
            // 
            this.panel2.Name = "panel2";
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // checkEdit_aType
            // 
            this.checkEdit_aType.Name = "checkEdit_aType";
            this.checkEdit_aType.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkEdit_aType.Width = 90;
            this.checkEdit_aType.Text = "A type";
            this.panel2.Controls.Add(this.checkEdit_aType);
            // 
            // checkEdit_fType
            // 
            this.checkEdit_fType.Name = "checkEdit_fType";
            this.checkEdit_fType.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkEdit_fType.Width = 90;
            this.checkEdit_fType.Text = "F type";
            this.panel2.Controls.Add(this.checkEdit_fType);
            // 
            // checkEdit_mType
            // 
            this.checkEdit_mType.Name = "checkEdit_mType";
            this.checkEdit_mType.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkEdit_mType.Width = 90;
            this.checkEdit_mType.Text = "M type";
            this.panel2.Controls.Add(this.checkEdit_mType);
            this.tableLayoutPanel18.Controls.Add(this.panel2, 0, 0);
            // 
            // pictureBox_pin
            // 
            this.pictureBox_pin.Name = "pictureBox_pin";
            this.pictureBox_pin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_pin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel18.Controls.Add(this.pictureBox_pin, 0, 1);
            this.groupBox13.Controls.Add(this.tableLayoutPanel18);
            this.tableLayoutPanel13.Controls.Add(this.groupBox13, 0, 1);
            this.tableLayoutPanel12.Controls.Add(this.tableLayoutPanel13, 0, 0);
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel15.ColumnCount = 1;
            this.tableLayoutPanel15.RowCount = 3;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            // 
            // groupBox8
            // 
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Text = "Circuit test pin verification";
            this.groupBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // gridControl_circuitTestPinVer
            // 
            this.gridControl_circuitTestPinVer.Name = "gridControl_circuitTestPinVer";
            this.gridControl_circuitTestPinVer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_circuitTestPinVer.MainView = this.gridView_circuitTestPinVer;
            this.gridControl_circuitTestPinVer.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView_circuitTestPinVer });
            this.gridView_circuitTestPinVer.GridControl = this.gridControl_circuitTestPinVer;
            this.gridView_circuitTestPinVer.Name = "gridView_circuitTestPinVer";
            this.groupBox8.Controls.Add(this.gridControl_circuitTestPinVer);
            this.tableLayoutPanel15.Controls.Add(this.groupBox8, 0, 0);
            // 
            // groupBox10
            // 
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Text = "Revisions";
            this.groupBox10.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // gridControl_pinRevision
            // 
            this.gridControl_pinRevision.Name = "gridControl_pinRevision";
            this.gridControl_pinRevision.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl_pinRevision.MainView = this.gridView_pinRevision;
            this.gridControl_pinRevision.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView_pinRevision });
            this.gridView_pinRevision.GridControl = this.gridControl_pinRevision;
            this.gridView_pinRevision.Name = "gridView_pinRevision";
            this.groupBox10.Controls.Add(this.gridControl_pinRevision);
            this.tableLayoutPanel15.Controls.Add(this.groupBox10, 0, 1);
            // 
            // groupBox6
            // 
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Text = "Approval";
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tableLayoutPanel16
            // 
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.ColumnCount = 3;
            this.tableLayoutPanel16.RowCount = 2;
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // textEdit21
            // 
            this.textEdit21.Name = "textEdit21";
            this.textEdit21.Text = "Written";
            this.textEdit21.Properties.ReadOnly = true;
            this.textEdit21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.Controls.Add(this.textEdit21, 0, 0);
            // 
            // textEdit24
            // 
            this.textEdit24.Name = "textEdit24";
            this.textEdit24.Text = "Reviewed";
            this.textEdit24.Properties.ReadOnly = true;
            this.textEdit24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.Controls.Add(this.textEdit24, 1, 0);
            // 
            // textEdit1
            // 
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Text = "Approved";
            this.textEdit1.Properties.ReadOnly = true;
            this.textEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.Controls.Add(this.textEdit1, 2, 0);
            // 
            // textEdit_pin작성
            // 
            this.textEdit_pin작성.Name = "textEdit_pin작성";
            this.textEdit_pin작성.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.Controls.Add(this.textEdit_pin작성, 0, 1);
            // 
            // textEdit_pin검토
            // 
            this.textEdit_pin검토.Name = "textEdit_pin검토";
            this.textEdit_pin검토.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.Controls.Add(this.textEdit_pin검토, 1, 1);
            // 
            // textEdit_pin승인
            // 
            this.textEdit_pin승인.Name = "textEdit_pin승인";
            this.textEdit_pin승인.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.Controls.Add(this.textEdit_pin승인, 2, 1);
            this.groupBox6.Controls.Add(this.tableLayoutPanel16);
            this.tableLayoutPanel15.Controls.Add(this.groupBox6, 0, 2);
            this.tableLayoutPanel12.Controls.Add(this.tableLayoutPanel15, 1, 0);
            this.tabPage2.Controls.Add(this.tableLayoutPanel12);
            this.tabControl_specification.TabPages.AddRange(new System.Windows.Forms.TabPage[] { this.tabPage1, this.tabPage2 });
            this.checkEdit_aType.EditValueChanged += this.checkEdit_aType_EditValueChanged;
            this.checkEdit_fType.EditValueChanged += this.checkEdit_fType_EditValueChanged;
            this.checkEdit_mType.EditValueChanged += this.checkEdit_mType_EditValueChanged;
            this.gridControl_circuitTestPinVer.MouseClick += this.gridControl_circuitTestPinVer_MouseClick;
            this.gridView_jigRevision.ShowingEditor += this.gridView_jigRevision_ShowingEditor;
            this.gridView_pinRevision.ShowingEditor += this.gridView_pinRevision_ShowingEditor;
            this.gridView_pinSpecification.ShowingEditor += this.gridView_pinSpecification_ShowingEditor;
            this.navButton_refresh.ElementClick += this.navButton_refresh_ElementClick;
            this.tileNavPane1.ElementClick += this.tileNavPane1_ElementClick;
            this.pictureBox_jig1.MouseClick += this.pictureBox_1_MouseClick;
            this.pictureBox_jig2.MouseClick += this.pictureBox_2_MouseClick;
            this.pictureBox_jig3.MouseClick += this.pictureBox_3_MouseClick;
            this.pictureBox_jig4.MouseClick += this.pictureBox_4_MouseClick;
            this.pictureBox_jig5.MouseClick += this.pictureBox_5_MouseClick;
            this.pictureBox_jig6.MouseClick += this.pictureBox_6_MouseClick;
            this.textEdit_jig작성.MouseDown += this.textEdit9_MouseDown;
            this.textEdit_jig검토.MouseDown += this.textEdit3_MouseDown;
            this.textEdit_jig승인.MouseDown += this.textEdit2_MouseDown;
            this.textEdit_pin작성.MouseDown += this.textEdit8_MouseDown;
            this.textEdit_pin검토.MouseDown += this.textEdit6_MouseDown;
            this.textEdit_pin승인.MouseDown += this.textEdit5_MouseDown;
            // 
            // SpecificationManagementForm
            // 
            this.Size = new System.Drawing.Size(1400, 900);
            this.Text = "Specification Management";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Controls.Add(this.tileNavPane1);
            this.Controls.Add(this.tabControl_specification);
            this.Name = "SpecificationManagementForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
