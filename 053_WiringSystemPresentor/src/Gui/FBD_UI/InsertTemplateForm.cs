/*
 * Lets the user put an FBD template drawing onto the design's Others layer, either by
 * double-clicking a stored template name or by typing a width and height for a plain rectangle.
 * The list is filled at construction from symbol-manager entries of the FBD template type, plus
 * one fixed last item that shows the width/height row and OK button when clicked. Both paths first
 * remove the figure already tagged "FBDtemplate" and give the new figure the same tag, so the next
 * insertion finds and replaces it. Each new figure is shifted so its fit box's lower-left corner
 * sits at the origin, then the form closes and the view zooms to the whole document.
 */
using DevExpress.XtraEditors;
using GuiLabs.Undo;
using ZenbeNex;
using Lemonade.Mathmatics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.CompositeAction.DeleteAction;
using WiringSystem.Presentor.Management;

// using Lemonade.Mathmatics.Geometries; (no file declares this namespace)
using WiringSystem.Presentor.Helper;


namespace WiringSystem.Presentor.Gui.FBD_UI
{

    /// <summary>
    /// Plain settable holder for a layout's length, angle, up to three tape materials with
    /// diameters and options, a color and a segment id; every string starts empty and every number
    /// at zero.
    /// </summary>
    public class LayoutUIInfo
    {
        public LayoutUIInfo()
        {
           
             LayoutLength =  0;
            LayoutAngle = 0;
            LayoutOption =  "";
            BaseTape = "";
            Tape1Material ="";
            Diameter1 = 0;
            Option1 ="";
            Tape2Material = "";
            Diameter2 = 0;
            Option2 ="";
            Tape3Material ="";
            Diameter3 = 0;
            Option3 = "";
            // new Color() is the empty color, not black: its IsEmpty is true and its alpha is
            // zero.
            Color = new Color();
            Segmentid = "";
            ImageFigure = false;
            
        }

     

        public int LayoutLength { get; set; }
        public double LayoutAngle { get; set; }
   
        public string LayoutOption { get; set; }

        public string BaseTape { get; set; }




        public string Tape1Material { get; set; }
        public double Diameter1 { get; set; }
        public string Option1 { get; set; }
        public string Tape2Material { get; set; }
        public double Diameter2 { get; set; }
        public string Option2 { get; set; }
        public string Tape3Material { get; set; }
        public double Diameter3 { get; set; }
        public string Option3 { get; set; }

     
        public System.Drawing.Color Color { get; set; }
        
        public string Segmentid { get; set; }

        public bool ImageFigure { get; set; }
    }


    public class InsertTemplateForm : XtraForm
    {

        private GroupBox groupBox1;
        private SplitContainer splitContainer1;
        private ListBoxControl FBDTemplateListBox;
        private TextEdit verticalbox;
        private LabelControl horizontalcontrol;
        /// <summary>
        /// Its DialogResult is OK, so when the form is shown modally a click also ends the dialog,
        /// even when the size boxes are blank.
        /// </summary>
        private SimpleButton btn_ok;
        private LabelControl verticalcontrol;
        private TextEdit horizontalbox;

        /// <summary>
        /// Last template container deserialized by a double-click; it is kept between clicks, so a
        /// name whose lookup finds nothing reuses the previous template.
        /// </summary>
        private IFigureContainer m_findSymbolDB;
        private IHarnessDesign m_design;

        private System.ComponentModel.IContainer components = null;

        public InsertTemplateForm(IHarnessDesign design)
        {
            m_design = design;
            InitializeComponent();
            FBDTemplateListBoxSetting();
        }

        /// <summary>
        /// Lists names of symbol-manager entries typed as FBD templates, appends the fixed
        /// manual-entry item last, then hides the width/height row. If the query returns null the
        /// method stops before the fixed item is added, and the row keeps its designer visibility.
        /// </summary>
        private void FBDTemplateListBoxSetting()
        {
            var resultDatas = HarnessAppSettings.HarnessSymbolManagerDB.Items<HarnessDesignSymbolManager>(f => f.Type.Equals(HarnessTags.FBDTemplate));

            if (resultDatas == null) return;

            foreach (var resultData in resultDatas)
            {
                FBDTemplateListBox.Items.Add(resultData.Name);
            }

            FBDTemplateListBox.Items.Add("치수 수기 입력");

            InputValueVisible();
        }


        private void FBDTemplateListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {


            var layer = m_design.GetLayer(HarnessLayerType.Others);


            // Removes only the first figure tagged FBDtemplate; the loop breaks right after the
            // deletion runs, so no further figure is read from the layer.
            foreach (var currentfigure in layer.Figures)
            {
                if (currentfigure.Tag == null) continue;

                if (currentfigure.Tag.Equals("FBDtemplate"))
                {
                    var otherLayerFigureDeletion = new OtherLayerFigureDeletion(m_design, currentfigure);
                    otherLayerFigureDeletion.Execute();
                    break;
                }
            }



            ListBoxControl datas = sender as ListBoxControl;

            var templateName = datas.Text;


            // Any item other than the manual-entry one hides the width/height row again.
            if (!templateName.Equals("치수 수기 입력"))
                InputValueVisible();



            // The first match's SymbolId picks the stored symbol, whose Content is JSON with
            // embedded type names, so the interface-typed container deserializes to its concrete
            // figure classes.
            var resultDatas = HarnessAppSettings.HarnessSymbolManagerDB.Items<HarnessDesignSymbolManager>(f => f.Name.Equals(templateName));

            if (resultDatas.Count != 0)
            {
                var anotherTable = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(resultDatas[0].SymbolId);

                if (anotherTable == null) return;

                var symbolFigure = JsonConvert.DeserializeObject<IFigureContainer>(anotherTable.Content, new JsonSerializerSettings()
                {
                    TypeNameHandling = TypeNameHandling.Objects
                });
                if (symbolFigure != null)
                    m_findSymbolDB = symbolFigure;
            }
            

            if (m_findSymbolDB != null)
            {
           
                // Wraps every figure of the container in one compound figure so they are tagged,
                // created and moved as one.
                var templateDrawing = new CompoundFigure(m_findSymbolDB.AllFigures);

                templateDrawing.SetBoundBoxes();
                templateDrawing.Tag = "FBDtemplate";
                // The corner is read before creation and applied after it; for a fit box with left
                // 30 and bottom 10 the move is by (-30, -10), putting the lower-left corner at the
                // origin.
                var left = templateDrawing.FitBox.Left;
                var bottom = templateDrawing.FitBox.Bottom;

                var templateCreateAction = new FBDTemplateCreation(m_design, templateDrawing);
                templateCreateAction.Execute();
   
                templateDrawing.Move(new Vector2D(-left, -bottom));            

                Close();

                //줌으로 도면이 다 보이도록
                var tempPresenter = m_design.Presentor as CadControl;
                tempPresenter.ZoomDocumentArea();
                m_design.Presentor.View.UpdateDynamicView();


              
            }           

        }

        /// <summary>
        /// A single click only toggles the width/height row: shown for the manual-entry item,
        /// hidden for any other; an empty selection text changes nothing.
        /// </summary>
        private void FBDTemplateListBox_MouseClick(object sender, MouseEventArgs e)
        {
        
            ListBoxControl data = sender as ListBoxControl;

            var findSymbolDbName = data.Text;

            if (string.IsNullOrEmpty(findSymbolDbName))
                return;

            // 치수 입력 Visible , Unvisible 분기
            if (findSymbolDbName.Equals("치수 수기 입력"))
                InputValueUnVisible();
            else
                InputValueVisible();
           
        }


        /// <summary>
        /// Despite its name, this hides the width/height row and OK button and moves the splitter
        /// to 250, giving the list nearly all of the 252-pixel-high split container.
        /// </summary>
        private void InputValueVisible()
        {
            horizontalcontrol.Visible = false;
            horizontalbox.Visible = false;

            verticalcontrol.Visible = false;
            verticalbox.Visible = false;

            btn_ok.Visible = false;

            splitContainer1.SplitterDistance = 250;

        }

        /// <summary>
        /// Shows the row and button and restores the designer splitter distance of 215, so the
        /// lower panel gets the height left below it.
        /// </summary>
        private void InputValueUnVisible()
        {
            horizontalcontrol.Visible = true;
            horizontalbox.Visible = true;

            verticalcontrol.Visible = true;
            verticalbox.Visible = true;

            btn_ok.Visible = true;

            splitContainer1.SplitterDistance = 215;
        }



        /// <summary>
        /// Unlike the double-click path, the deletion and the rectangle creation are gathered as
        /// execution items into one list and run by a single Execute call.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            var actions = new List<AbstractAction>();
            var layer = m_design.GetLayer(HarnessLayerType.Others);

            foreach (var currentfigure in layer.Figures)
            {
                if (currentfigure.Tag == null)continue;
                
                if (currentfigure.Tag.Equals("FBDtemplate")) 
                {
                    var otherLayerFigureDeletion = new OtherLayerFigureDeletion(m_design, currentfigure);
                    actions.AddRange(otherLayerFigureDeletion.ExecutionItems);
                    break;
                }
            }



            // Both boxes use a numeric mask with format d and start at "0", so they normally hold
            // integer text; a blank box skips the whole insert and Close is not called.
            var width = Convert.ToString(horizontalbox.Text);
            var height = Convert.ToString(verticalbox.Text);
            if (!string.IsNullOrEmpty(width) && !string.IsNullOrEmpty(height))
            {

                // The height value goes in as the third constructor argument and the width as the
                // fourth.
                var rectangle = new RectangleFigure(0, 0, Convert.ToInt32(height), Convert.ToInt32(width));
                rectangle.StrokeColor = Color.White;
                rectangle.SetBoundBoxes();
                rectangle.Tag = "FBDtemplate";

                // Here the shift to the origin is applied before the creation action is built,
                // whereas the template path moves the figure after creating it.
                var left = rectangle.FitBox.Left;
                var bottom = rectangle.FitBox.Bottom;
                rectangle.Move(new Vector2D(-left, -bottom));


                var templateCreateAction = new FBDTemplateCreation(m_design, rectangle);
                actions.AddRange(templateCreateAction.ExecutionItems);
                templateCreateAction.Execute(actions);

                Close();


                //줌으로 도면이 다 보이도록
                var tempPresenter = m_design.Presentor as CadControl;
                tempPresenter.ZoomDocumentArea();
                m_design.Presentor.View.UpdateDynamicView();

            }

        }


        /// <summary>
        /// 사용하는 리소스를 모두 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so only the base call does any
            // disposal here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.FBDTemplateListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.verticalcontrol = new DevExpress.XtraEditors.LabelControl();
            this.horizontalbox = new DevExpress.XtraEditors.TextEdit();
            this.btn_ok = new DevExpress.XtraEditors.SimpleButton();
            this.verticalbox = new DevExpress.XtraEditors.TextEdit();
            this.horizontalcontrol = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FBDTemplateListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalbox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalbox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.splitContainer1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 274);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Template Name";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 19);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.FBDTemplateListBox);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.verticalcontrol);
            this.splitContainer1.Panel2.Controls.Add(this.horizontalbox);
            this.splitContainer1.Panel2.Controls.Add(this.btn_ok);
            this.splitContainer1.Panel2.Controls.Add(this.verticalbox);
            this.splitContainer1.Panel2.Controls.Add(this.horizontalcontrol);
            this.splitContainer1.Size = new System.Drawing.Size(226, 252);
            this.splitContainer1.SplitterDistance = 215;
            this.splitContainer1.TabIndex = 0;
            // 
            // FBDTemplateListBox
            // 
            this.FBDTemplateListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FBDTemplateListBox.ItemAutoHeight = true;
            this.FBDTemplateListBox.Location = new System.Drawing.Point(0, 0);
            this.FBDTemplateListBox.Name = "FBDTemplateListBox";
            this.FBDTemplateListBox.Size = new System.Drawing.Size(226, 215);
            this.FBDTemplateListBox.TabIndex = 4;
            this.FBDTemplateListBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FBDTemplateListBox_MouseClick);
            this.FBDTemplateListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FBDTemplateListBox_MouseDoubleClick);
            // 
            // verticalcontrol
            // 
            this.verticalcontrol.Location = new System.Drawing.Point(88, 10);
            this.verticalcontrol.Name = "verticalcontrol";
            this.verticalcontrol.Size = new System.Drawing.Size(36, 14);
            this.verticalcontrol.TabIndex = 11;
            this.verticalcontrol.Text = "Height";
            // 
            // horizontalbox
            // 
            this.horizontalbox.EditValue = "0";
            this.horizontalbox.Location = new System.Drawing.Point(127, 7);
            this.horizontalbox.Name = "horizontalbox";
            this.horizontalbox.Properties.Mask.EditMask = "d";
            this.horizontalbox.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.horizontalbox.Size = new System.Drawing.Size(43, 20);
            this.horizontalbox.TabIndex = 1;
            // 
            // btn_ok
            // 
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Location = new System.Drawing.Point(177, 7);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(45, 20);
            this.btn_ok.TabIndex = 2;
            this.btn_ok.Text = "확인";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // verticalbox
            // 
            this.verticalbox.EditValue = "0";
            this.verticalbox.Location = new System.Drawing.Point(39, 7);
            this.verticalbox.Name = "verticalbox";
            this.verticalbox.Properties.Mask.EditMask = "d";
            this.verticalbox.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.verticalbox.Size = new System.Drawing.Size(43, 20);
            this.verticalbox.TabIndex = 0;
            // 
            // horizontalcontrol
            // 
            this.horizontalcontrol.Location = new System.Drawing.Point(3, 10);
            this.horizontalcontrol.Name = "horizontalcontrol";
            this.horizontalcontrol.Size = new System.Drawing.Size(33, 14);
            this.horizontalcontrol.TabIndex = 6;
            this.horizontalcontrol.Text = "Width";
            // 
            // InsertTemplateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(232, 274);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "InsertTemplateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.groupBox1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FBDTemplateListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalbox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalbox.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
