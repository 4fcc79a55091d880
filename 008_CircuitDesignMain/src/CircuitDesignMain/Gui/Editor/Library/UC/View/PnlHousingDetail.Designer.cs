namespace CircuitDesignMain.Gui.Editor.Library.UC.View
{
    partial class PnlHousingDetail
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlHousingDetail));
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.topLayout = new System.Windows.Forms.TableLayoutPanel();
            this.summaryLayout = new System.Windows.Forms.TableLayoutPanel();
            this.te_Description = new DevExpress.XtraEditors.TextEdit();
            this.te_Manufacturer = new DevExpress.XtraEditors.TextEdit();
            this.te_Cavity = new DevExpress.XtraEditors.TextEdit();
            this.te_Cost = new DevExpress.XtraEditors.TextEdit();
            this.te_CustomerNo = new DevExpress.XtraEditors.TextEdit();
            this.te_PartNo = new DevExpress.XtraEditors.TextEdit();
            this.te_SerialNo = new DevExpress.XtraEditors.TextEdit();
            this.lb_Description = new DevExpress.XtraEditors.LabelControl();
            this.lb_Manufacturer = new DevExpress.XtraEditors.LabelControl();
            this.lb_Cavity = new DevExpress.XtraEditors.LabelControl();
            this.lb_Cost = new DevExpress.XtraEditors.LabelControl();
            this.lb_CustomerNo = new DevExpress.XtraEditors.LabelControl();
            this.lb_PartNo = new DevExpress.XtraEditors.LabelControl();
            this.lb_SerialNo = new DevExpress.XtraEditors.LabelControl();
            this.lb_Weight = new DevExpress.XtraEditors.LabelControl();
            this.lb_LowTemperature = new DevExpress.XtraEditors.LabelControl();
            this.lb_HighTemperature = new DevExpress.XtraEditors.LabelControl();
            this.lb_Subtype = new DevExpress.XtraEditors.LabelControl();
            this.te_Weight = new DevExpress.XtraEditors.TextEdit();
            this.te_LowTemperature = new DevExpress.XtraEditors.TextEdit();
            this.te_HighTemperature = new DevExpress.XtraEditors.TextEdit();
            this.te_Subtype = new DevExpress.XtraEditors.TextEdit();
            this.lb_Size = new DevExpress.XtraEditors.LabelControl();
            this.lb_Width = new DevExpress.XtraEditors.LabelControl();
            this.lb_Height = new DevExpress.XtraEditors.LabelControl();
            this.lb_Thickness = new DevExpress.XtraEditors.LabelControl();
            this.te_Size = new DevExpress.XtraEditors.TextEdit();
            this.te_Width = new DevExpress.XtraEditors.TextEdit();
            this.te_Height = new DevExpress.XtraEditors.TextEdit();
            this.te_Thickness = new DevExpress.XtraEditors.TextEdit();
            this.shapePanel = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.centerPanel = new DevExpress.XtraEditors.PanelControl();
            this.centerLayout = new System.Windows.Forms.TableLayoutPanel();
            this.physicalLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lb_HighHumidity = new DevExpress.XtraEditors.LabelControl();
            this.lb_LowHumidity = new DevExpress.XtraEditors.LabelControl();
            this.lb_Depth = new DevExpress.XtraEditors.LabelControl();
            this.lb_WaterProofCapability = new DevExpress.XtraEditors.LabelControl();
            this.lb_InsulatedThickness = new DevExpress.XtraEditors.LabelControl();
            this.lb_SpecificWeight = new DevExpress.XtraEditors.LabelControl();
            this.te_Depth = new DevExpress.XtraEditors.TextEdit();
            this.te_LowHumidity = new DevExpress.XtraEditors.TextEdit();
            this.te_HighHumidity = new DevExpress.XtraEditors.TextEdit();
            this.te_WaterproofCapability = new DevExpress.XtraEditors.TextEdit();
            this.te_InsulatedThickness = new DevExpress.XtraEditors.TextEdit();
            this.te_SpecificWeight = new DevExpress.XtraEditors.TextEdit();
            this.electricalLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lb_ConductorResistance = new DevExpress.XtraEditors.LabelControl();
            this.lb_ContactResistance = new DevExpress.XtraEditors.LabelControl();
            this.lb_InsulationResistance = new DevExpress.XtraEditors.LabelControl();
            this.lb_CurrentRating = new DevExpress.XtraEditors.LabelControl();
            this.lb_AllowableCurrent = new DevExpress.XtraEditors.LabelControl();
            this.lb_RatedVoltage = new DevExpress.XtraEditors.LabelControl();
            this.te_ConductorResistance = new DevExpress.XtraEditors.TextEdit();
            this.te_ContactResistance = new DevExpress.XtraEditors.TextEdit();
            this.te_InsulationResistance = new DevExpress.XtraEditors.TextEdit();
            this.te_CurrentRating = new DevExpress.XtraEditors.TextEdit();
            this.te_AllowableCurrent = new DevExpress.XtraEditors.TextEdit();
            this.te_RatedVoltage = new DevExpress.XtraEditors.TextEdit();
            this.etcLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lb_WaterProof = new DevExpress.XtraEditors.LabelControl();
            this.lb_SealType = new DevExpress.XtraEditors.LabelControl();
            this.lb_Plate = new DevExpress.XtraEditors.LabelControl();
            this.lb_Material = new DevExpress.XtraEditors.LabelControl();
            this.lb_MaterialCode = new DevExpress.XtraEditors.LabelControl();
            this.lb_Color = new DevExpress.XtraEditors.LabelControl();
            this.te_Waterproof = new DevExpress.XtraEditors.TextEdit();
            this.te_Sealtype = new DevExpress.XtraEditors.TextEdit();
            this.te_Plate = new DevExpress.XtraEditors.TextEdit();
            this.te_Material = new DevExpress.XtraEditors.TextEdit();
            this.te_Materialcode = new DevExpress.XtraEditors.TextEdit();
            this.te_Color = new DevExpress.XtraEditors.TextEdit();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.lb_Physical = new DevExpress.XtraEditors.LabelControl();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.lb_Electrical = new DevExpress.XtraEditors.LabelControl();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.lb_Etc = new DevExpress.XtraEditors.LabelControl();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.AdditionalTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.gcTerminal = new DevExpress.XtraGrid.GridControl();
            this.gvTerminal = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcWireseal = new DevExpress.XtraGrid.GridControl();
            this.gvWireseal = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcBlankseal = new DevExpress.XtraGrid.GridControl();
            this.gvBlankseal = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.lb_Terminal = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.lb_Wireseal = new DevExpress.XtraEditors.LabelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.lb_Blankseal = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gcRelation = new DevExpress.XtraGrid.GridControl();
            this.gvRelation = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mainLayout.SuspendLayout();
            this.topLayout.SuspendLayout();
            this.summaryLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_Description.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Manufacturer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cavity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_CustomerNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_PartNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_SerialNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Weight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_LowTemperature.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_HighTemperature.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Subtype.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Size.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Width.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Height.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Thickness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shapePanel)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.centerPanel)).BeginInit();
            this.centerPanel.SuspendLayout();
            this.centerLayout.SuspendLayout();
            this.physicalLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_Depth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_LowHumidity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_HighHumidity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_WaterproofCapability.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_InsulatedThickness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_SpecificWeight.Properties)).BeginInit();
            this.electricalLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_ConductorResistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_ContactResistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_InsulationResistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_CurrentRating.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_AllowableCurrent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_RatedVoltage.Properties)).BeginInit();
            this.etcLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_Waterproof.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Sealtype.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Plate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Material.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Materialcode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Color.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.AdditionalTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcTerminal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTerminal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcWireseal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWireseal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcBlankseal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBlankseal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcRelation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRelation)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayout
            // 
            resources.ApplyResources(this.mainLayout, "mainLayout");
            this.mainLayout.Controls.Add(this.topLayout, 0, 0);
            this.mainLayout.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.mainLayout.Name = "mainLayout";
            // 
            // topLayout
            // 
            resources.ApplyResources(this.topLayout, "topLayout");
            this.topLayout.Controls.Add(this.summaryLayout, 1, 0);
            this.topLayout.Controls.Add(this.shapePanel, 0, 0);
            this.topLayout.Name = "topLayout";
            // 
            // summaryLayout
            // 
            resources.ApplyResources(this.summaryLayout, "summaryLayout");
            this.summaryLayout.Controls.Add(this.te_Description, 1, 6);
            this.summaryLayout.Controls.Add(this.te_Manufacturer, 1, 5);
            this.summaryLayout.Controls.Add(this.te_Cavity, 1, 4);
            this.summaryLayout.Controls.Add(this.te_Cost, 1, 3);
            this.summaryLayout.Controls.Add(this.te_CustomerNo, 1, 2);
            this.summaryLayout.Controls.Add(this.te_PartNo, 1, 1);
            this.summaryLayout.Controls.Add(this.te_SerialNo, 1, 0);
            this.summaryLayout.Controls.Add(this.lb_Description, 0, 6);
            this.summaryLayout.Controls.Add(this.lb_Manufacturer, 0, 5);
            this.summaryLayout.Controls.Add(this.lb_Cavity, 0, 4);
            this.summaryLayout.Controls.Add(this.lb_Cost, 0, 3);
            this.summaryLayout.Controls.Add(this.lb_CustomerNo, 0, 2);
            this.summaryLayout.Controls.Add(this.lb_PartNo, 0, 1);
            this.summaryLayout.Controls.Add(this.lb_SerialNo, 0, 0);
            this.summaryLayout.Controls.Add(this.lb_Weight, 2, 0);
            this.summaryLayout.Controls.Add(this.lb_LowTemperature, 2, 1);
            this.summaryLayout.Controls.Add(this.lb_HighTemperature, 2, 2);
            this.summaryLayout.Controls.Add(this.lb_Subtype, 0, 7);
            this.summaryLayout.Controls.Add(this.te_Weight, 3, 0);
            this.summaryLayout.Controls.Add(this.te_LowTemperature, 3, 1);
            this.summaryLayout.Controls.Add(this.te_HighTemperature, 3, 2);
            this.summaryLayout.Controls.Add(this.te_Subtype, 1, 7);
            this.summaryLayout.Controls.Add(this.lb_Size, 2, 3);
            this.summaryLayout.Controls.Add(this.lb_Width, 2, 4);
            this.summaryLayout.Controls.Add(this.lb_Height, 2, 5);
            this.summaryLayout.Controls.Add(this.lb_Thickness, 2, 6);
            this.summaryLayout.Controls.Add(this.te_Size, 3, 3);
            this.summaryLayout.Controls.Add(this.te_Width, 3, 4);
            this.summaryLayout.Controls.Add(this.te_Height, 3, 5);
            this.summaryLayout.Controls.Add(this.te_Thickness, 3, 6);
            this.summaryLayout.Name = "summaryLayout";
            // 
            // te_Description
            // 
            resources.ApplyResources(this.te_Description, "te_Description");
            this.te_Description.Name = "te_Description";
            this.te_Description.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Description.Properties.Appearance.Font")));
            this.te_Description.Properties.Appearance.Options.UseFont = true;
            this.te_Description.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Description.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Description.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Description.Properties.AutoHeight = ((bool)(resources.GetObject("te_Description.Properties.AutoHeight")));
            this.te_Description.Properties.ReadOnly = true;
            // 
            // te_Manufacturer
            // 
            resources.ApplyResources(this.te_Manufacturer, "te_Manufacturer");
            this.te_Manufacturer.Name = "te_Manufacturer";
            this.te_Manufacturer.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Manufacturer.Properties.Appearance.Font")));
            this.te_Manufacturer.Properties.Appearance.Options.UseFont = true;
            this.te_Manufacturer.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Manufacturer.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Manufacturer.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Manufacturer.Properties.AutoHeight = ((bool)(resources.GetObject("te_Manufacturer.Properties.AutoHeight")));
            this.te_Manufacturer.Properties.ReadOnly = true;
            // 
            // te_Cavity
            // 
            resources.ApplyResources(this.te_Cavity, "te_Cavity");
            this.te_Cavity.Name = "te_Cavity";
            this.te_Cavity.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Cavity.Properties.Appearance.Font")));
            this.te_Cavity.Properties.Appearance.Options.UseFont = true;
            this.te_Cavity.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Cavity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Cavity.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Cavity.Properties.AutoHeight = ((bool)(resources.GetObject("te_Cavity.Properties.AutoHeight")));
            this.te_Cavity.Properties.ReadOnly = true;
            // 
            // te_Cost
            // 
            resources.ApplyResources(this.te_Cost, "te_Cost");
            this.te_Cost.Name = "te_Cost";
            this.te_Cost.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Cost.Properties.Appearance.Font")));
            this.te_Cost.Properties.Appearance.Options.UseFont = true;
            this.te_Cost.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Cost.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Cost.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Cost.Properties.AutoHeight = ((bool)(resources.GetObject("te_Cost.Properties.AutoHeight")));
            this.te_Cost.Properties.ReadOnly = true;
            // 
            // te_CustomerNo
            // 
            resources.ApplyResources(this.te_CustomerNo, "te_CustomerNo");
            this.te_CustomerNo.Name = "te_CustomerNo";
            this.te_CustomerNo.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_CustomerNo.Properties.Appearance.Font")));
            this.te_CustomerNo.Properties.Appearance.Options.UseFont = true;
            this.te_CustomerNo.Properties.Appearance.Options.UseTextOptions = true;
            this.te_CustomerNo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_CustomerNo.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_CustomerNo.Properties.AutoHeight = ((bool)(resources.GetObject("te_CustomerNo.Properties.AutoHeight")));
            this.te_CustomerNo.Properties.ReadOnly = true;
            // 
            // te_PartNo
            // 
            resources.ApplyResources(this.te_PartNo, "te_PartNo");
            this.te_PartNo.Name = "te_PartNo";
            this.te_PartNo.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_PartNo.Properties.Appearance.Font")));
            this.te_PartNo.Properties.Appearance.Options.UseFont = true;
            this.te_PartNo.Properties.Appearance.Options.UseTextOptions = true;
            this.te_PartNo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_PartNo.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_PartNo.Properties.AutoHeight = ((bool)(resources.GetObject("te_PartNo.Properties.AutoHeight")));
            this.te_PartNo.Properties.ReadOnly = true;
            // 
            // te_SerialNo
            // 
            resources.ApplyResources(this.te_SerialNo, "te_SerialNo");
            this.te_SerialNo.Name = "te_SerialNo";
            this.te_SerialNo.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_SerialNo.Properties.Appearance.Font")));
            this.te_SerialNo.Properties.Appearance.Options.UseFont = true;
            this.te_SerialNo.Properties.Appearance.Options.UseTextOptions = true;
            this.te_SerialNo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_SerialNo.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_SerialNo.Properties.AutoHeight = ((bool)(resources.GetObject("te_SerialNo.Properties.AutoHeight")));
            this.te_SerialNo.Properties.ReadOnly = true;
            // 
            // lb_Description
            // 
            this.lb_Description.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Description.Appearance.Font")));
            this.lb_Description.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Description.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Description, "lb_Description");
            this.lb_Description.Name = "lb_Description";
            // 
            // lb_Manufacturer
            // 
            this.lb_Manufacturer.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Manufacturer.Appearance.Font")));
            this.lb_Manufacturer.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Manufacturer.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Manufacturer, "lb_Manufacturer");
            this.lb_Manufacturer.Name = "lb_Manufacturer";
            // 
            // lb_Cavity
            // 
            this.lb_Cavity.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Cavity.Appearance.Font")));
            this.lb_Cavity.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Cavity.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Cavity, "lb_Cavity");
            this.lb_Cavity.Name = "lb_Cavity";
            // 
            // lb_Cost
            // 
            this.lb_Cost.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Cost.Appearance.Font")));
            this.lb_Cost.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Cost.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Cost, "lb_Cost");
            this.lb_Cost.Name = "lb_Cost";
            // 
            // lb_CustomerNo
            // 
            this.lb_CustomerNo.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_CustomerNo.Appearance.Font")));
            this.lb_CustomerNo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_CustomerNo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_CustomerNo, "lb_CustomerNo");
            this.lb_CustomerNo.Name = "lb_CustomerNo";
            // 
            // lb_PartNo
            // 
            this.lb_PartNo.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_PartNo.Appearance.Font")));
            this.lb_PartNo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_PartNo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_PartNo, "lb_PartNo");
            this.lb_PartNo.Name = "lb_PartNo";
            // 
            // lb_SerialNo
            // 
            this.lb_SerialNo.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_SerialNo.Appearance.Font")));
            this.lb_SerialNo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_SerialNo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_SerialNo, "lb_SerialNo");
            this.lb_SerialNo.Name = "lb_SerialNo";
            // 
            // lb_Weight
            // 
            this.lb_Weight.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Weight.Appearance.Font")));
            this.lb_Weight.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Weight.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Weight, "lb_Weight");
            this.lb_Weight.Name = "lb_Weight";
            // 
            // lb_LowTemperature
            // 
            this.lb_LowTemperature.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_LowTemperature.Appearance.Font")));
            this.lb_LowTemperature.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_LowTemperature.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_LowTemperature, "lb_LowTemperature");
            this.lb_LowTemperature.Name = "lb_LowTemperature";
            // 
            // lb_HighTemperature
            // 
            this.lb_HighTemperature.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_HighTemperature.Appearance.Font")));
            this.lb_HighTemperature.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_HighTemperature.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_HighTemperature, "lb_HighTemperature");
            this.lb_HighTemperature.Name = "lb_HighTemperature";
            // 
            // lb_Subtype
            // 
            this.lb_Subtype.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Subtype.Appearance.Font")));
            this.lb_Subtype.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Subtype.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Subtype, "lb_Subtype");
            this.lb_Subtype.Name = "lb_Subtype";
            // 
            // te_Weight
            // 
            resources.ApplyResources(this.te_Weight, "te_Weight");
            this.te_Weight.Name = "te_Weight";
            this.te_Weight.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Weight.Properties.Appearance.Font")));
            this.te_Weight.Properties.Appearance.Options.UseFont = true;
            this.te_Weight.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Weight.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Weight.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Weight.Properties.AutoHeight = ((bool)(resources.GetObject("te_Weight.Properties.AutoHeight")));
            this.te_Weight.Properties.ReadOnly = true;
            // 
            // te_LowTemperature
            // 
            resources.ApplyResources(this.te_LowTemperature, "te_LowTemperature");
            this.te_LowTemperature.Name = "te_LowTemperature";
            this.te_LowTemperature.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_LowTemperature.Properties.Appearance.Font")));
            this.te_LowTemperature.Properties.Appearance.Options.UseFont = true;
            this.te_LowTemperature.Properties.Appearance.Options.UseTextOptions = true;
            this.te_LowTemperature.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_LowTemperature.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_LowTemperature.Properties.AutoHeight = ((bool)(resources.GetObject("te_LowTemperature.Properties.AutoHeight")));
            this.te_LowTemperature.Properties.ReadOnly = true;
            // 
            // te_HighTemperature
            // 
            resources.ApplyResources(this.te_HighTemperature, "te_HighTemperature");
            this.te_HighTemperature.Name = "te_HighTemperature";
            this.te_HighTemperature.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_HighTemperature.Properties.Appearance.Font")));
            this.te_HighTemperature.Properties.Appearance.Options.UseFont = true;
            this.te_HighTemperature.Properties.Appearance.Options.UseTextOptions = true;
            this.te_HighTemperature.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_HighTemperature.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_HighTemperature.Properties.AutoHeight = ((bool)(resources.GetObject("te_HighTemperature.Properties.AutoHeight")));
            this.te_HighTemperature.Properties.ReadOnly = true;
            // 
            // te_Subtype
            // 
            resources.ApplyResources(this.te_Subtype, "te_Subtype");
            this.te_Subtype.Name = "te_Subtype";
            this.te_Subtype.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Subtype.Properties.Appearance.Font")));
            this.te_Subtype.Properties.Appearance.Options.UseFont = true;
            this.te_Subtype.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Subtype.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Subtype.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Subtype.Properties.AutoHeight = ((bool)(resources.GetObject("te_Subtype.Properties.AutoHeight")));
            this.te_Subtype.Properties.ReadOnly = true;
            // 
            // lb_Size
            // 
            this.lb_Size.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Size.Appearance.Font")));
            this.lb_Size.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Size.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Size, "lb_Size");
            this.lb_Size.Name = "lb_Size";
            // 
            // lb_Width
            // 
            this.lb_Width.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Width.Appearance.Font")));
            this.lb_Width.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Width.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Width, "lb_Width");
            this.lb_Width.Name = "lb_Width";
            // 
            // lb_Height
            // 
            this.lb_Height.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Height.Appearance.Font")));
            this.lb_Height.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Height.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Height, "lb_Height");
            this.lb_Height.Name = "lb_Height";
            // 
            // lb_Thickness
            // 
            this.lb_Thickness.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Thickness.Appearance.Font")));
            this.lb_Thickness.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Thickness.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Thickness, "lb_Thickness");
            this.lb_Thickness.Name = "lb_Thickness";
            // 
            // te_Size
            // 
            resources.ApplyResources(this.te_Size, "te_Size");
            this.te_Size.Name = "te_Size";
            this.te_Size.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Size.Properties.Appearance.Font")));
            this.te_Size.Properties.Appearance.Options.UseFont = true;
            this.te_Size.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Size.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Size.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Size.Properties.AutoHeight = ((bool)(resources.GetObject("te_Size.Properties.AutoHeight")));
            this.te_Size.Properties.ReadOnly = true;
            // 
            // te_Width
            // 
            resources.ApplyResources(this.te_Width, "te_Width");
            this.te_Width.Name = "te_Width";
            this.te_Width.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Width.Properties.Appearance.Font")));
            this.te_Width.Properties.Appearance.Options.UseFont = true;
            this.te_Width.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Width.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Width.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Width.Properties.AutoHeight = ((bool)(resources.GetObject("te_Width.Properties.AutoHeight")));
            this.te_Width.Properties.ReadOnly = true;
            // 
            // te_Height
            // 
            resources.ApplyResources(this.te_Height, "te_Height");
            this.te_Height.Name = "te_Height";
            this.te_Height.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Height.Properties.Appearance.Font")));
            this.te_Height.Properties.Appearance.Options.UseFont = true;
            this.te_Height.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Height.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Height.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Height.Properties.AutoHeight = ((bool)(resources.GetObject("te_Height.Properties.AutoHeight")));
            this.te_Height.Properties.ReadOnly = true;
            // 
            // te_Thickness
            // 
            resources.ApplyResources(this.te_Thickness, "te_Thickness");
            this.te_Thickness.Name = "te_Thickness";
            this.te_Thickness.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Thickness.Properties.Appearance.Font")));
            this.te_Thickness.Properties.Appearance.Options.UseFont = true;
            this.te_Thickness.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Thickness.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Thickness.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Thickness.Properties.AutoHeight = ((bool)(resources.GetObject("te_Thickness.Properties.AutoHeight")));
            this.te_Thickness.Properties.ReadOnly = true;
            // 
            // shapePanel
            // 
            resources.ApplyResources(this.shapePanel, "shapePanel");
            this.shapePanel.Name = "shapePanel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.centerPanel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.bottomPanel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.centerLayout);
            resources.ApplyResources(this.centerPanel, "centerPanel");
            this.centerPanel.Name = "centerPanel";
            // 
            // centerLayout
            // 
            resources.ApplyResources(this.centerLayout, "centerLayout");
            this.centerLayout.Controls.Add(this.physicalLayout, 0, 1);
            this.centerLayout.Controls.Add(this.electricalLayout, 1, 1);
            this.centerLayout.Controls.Add(this.etcLayout, 2, 1);
            this.centerLayout.Controls.Add(this.panelControl5, 0, 0);
            this.centerLayout.Controls.Add(this.panelControl6, 1, 0);
            this.centerLayout.Controls.Add(this.panelControl7, 2, 0);
            this.centerLayout.Name = "centerLayout";
            // 
            // physicalLayout
            // 
            resources.ApplyResources(this.physicalLayout, "physicalLayout");
            this.physicalLayout.Controls.Add(this.lb_HighHumidity, 0, 2);
            this.physicalLayout.Controls.Add(this.lb_LowHumidity, 0, 1);
            this.physicalLayout.Controls.Add(this.lb_Depth, 0, 0);
            this.physicalLayout.Controls.Add(this.lb_WaterProofCapability, 0, 3);
            this.physicalLayout.Controls.Add(this.lb_InsulatedThickness, 0, 4);
            this.physicalLayout.Controls.Add(this.lb_SpecificWeight, 0, 5);
            this.physicalLayout.Controls.Add(this.te_Depth, 1, 0);
            this.physicalLayout.Controls.Add(this.te_LowHumidity, 1, 1);
            this.physicalLayout.Controls.Add(this.te_HighHumidity, 1, 2);
            this.physicalLayout.Controls.Add(this.te_WaterproofCapability, 1, 3);
            this.physicalLayout.Controls.Add(this.te_InsulatedThickness, 1, 4);
            this.physicalLayout.Controls.Add(this.te_SpecificWeight, 1, 5);
            this.physicalLayout.Name = "physicalLayout";
            // 
            // lb_HighHumidity
            // 
            this.lb_HighHumidity.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_HighHumidity.Appearance.Font")));
            this.lb_HighHumidity.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_HighHumidity.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_HighHumidity, "lb_HighHumidity");
            this.lb_HighHumidity.Name = "lb_HighHumidity";
            // 
            // lb_LowHumidity
            // 
            this.lb_LowHumidity.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_LowHumidity.Appearance.Font")));
            this.lb_LowHumidity.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_LowHumidity.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_LowHumidity, "lb_LowHumidity");
            this.lb_LowHumidity.Name = "lb_LowHumidity";
            // 
            // lb_Depth
            // 
            this.lb_Depth.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Depth.Appearance.Font")));
            this.lb_Depth.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Depth.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Depth, "lb_Depth");
            this.lb_Depth.Name = "lb_Depth";
            // 
            // lb_WaterProofCapability
            // 
            this.lb_WaterProofCapability.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_WaterProofCapability.Appearance.Font")));
            this.lb_WaterProofCapability.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_WaterProofCapability.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_WaterProofCapability, "lb_WaterProofCapability");
            this.lb_WaterProofCapability.Name = "lb_WaterProofCapability";
            // 
            // lb_InsulatedThickness
            // 
            this.lb_InsulatedThickness.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_InsulatedThickness.Appearance.Font")));
            this.lb_InsulatedThickness.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_InsulatedThickness.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_InsulatedThickness, "lb_InsulatedThickness");
            this.lb_InsulatedThickness.Name = "lb_InsulatedThickness";
            // 
            // lb_SpecificWeight
            // 
            this.lb_SpecificWeight.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_SpecificWeight.Appearance.Font")));
            this.lb_SpecificWeight.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_SpecificWeight.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_SpecificWeight, "lb_SpecificWeight");
            this.lb_SpecificWeight.Name = "lb_SpecificWeight";
            // 
            // te_Depth
            // 
            resources.ApplyResources(this.te_Depth, "te_Depth");
            this.te_Depth.Name = "te_Depth";
            this.te_Depth.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Depth.Properties.Appearance.Font")));
            this.te_Depth.Properties.Appearance.Options.UseFont = true;
            this.te_Depth.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Depth.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Depth.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Depth.Properties.AutoHeight = ((bool)(resources.GetObject("te_Depth.Properties.AutoHeight")));
            this.te_Depth.Properties.ReadOnly = true;
            // 
            // te_LowHumidity
            // 
            resources.ApplyResources(this.te_LowHumidity, "te_LowHumidity");
            this.te_LowHumidity.Name = "te_LowHumidity";
            this.te_LowHumidity.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_LowHumidity.Properties.Appearance.Font")));
            this.te_LowHumidity.Properties.Appearance.Options.UseFont = true;
            this.te_LowHumidity.Properties.Appearance.Options.UseTextOptions = true;
            this.te_LowHumidity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_LowHumidity.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_LowHumidity.Properties.AutoHeight = ((bool)(resources.GetObject("te_LowHumidity.Properties.AutoHeight")));
            this.te_LowHumidity.Properties.ReadOnly = true;
            // 
            // te_HighHumidity
            // 
            resources.ApplyResources(this.te_HighHumidity, "te_HighHumidity");
            this.te_HighHumidity.Name = "te_HighHumidity";
            this.te_HighHumidity.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_HighHumidity.Properties.Appearance.Font")));
            this.te_HighHumidity.Properties.Appearance.Options.UseFont = true;
            this.te_HighHumidity.Properties.Appearance.Options.UseTextOptions = true;
            this.te_HighHumidity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_HighHumidity.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_HighHumidity.Properties.AutoHeight = ((bool)(resources.GetObject("te_HighHumidity.Properties.AutoHeight")));
            this.te_HighHumidity.Properties.ReadOnly = true;
            // 
            // te_WaterproofCapability
            // 
            resources.ApplyResources(this.te_WaterproofCapability, "te_WaterproofCapability");
            this.te_WaterproofCapability.Name = "te_WaterproofCapability";
            this.te_WaterproofCapability.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_WaterproofCapability.Properties.Appearance.Font")));
            this.te_WaterproofCapability.Properties.Appearance.Options.UseFont = true;
            this.te_WaterproofCapability.Properties.Appearance.Options.UseTextOptions = true;
            this.te_WaterproofCapability.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_WaterproofCapability.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_WaterproofCapability.Properties.AutoHeight = ((bool)(resources.GetObject("te_WaterproofCapability.Properties.AutoHeight")));
            this.te_WaterproofCapability.Properties.ReadOnly = true;
            // 
            // te_InsulatedThickness
            // 
            resources.ApplyResources(this.te_InsulatedThickness, "te_InsulatedThickness");
            this.te_InsulatedThickness.Name = "te_InsulatedThickness";
            this.te_InsulatedThickness.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_InsulatedThickness.Properties.Appearance.Font")));
            this.te_InsulatedThickness.Properties.Appearance.Options.UseFont = true;
            this.te_InsulatedThickness.Properties.Appearance.Options.UseTextOptions = true;
            this.te_InsulatedThickness.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_InsulatedThickness.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_InsulatedThickness.Properties.AutoHeight = ((bool)(resources.GetObject("te_InsulatedThickness.Properties.AutoHeight")));
            this.te_InsulatedThickness.Properties.ReadOnly = true;
            // 
            // te_SpecificWeight
            // 
            resources.ApplyResources(this.te_SpecificWeight, "te_SpecificWeight");
            this.te_SpecificWeight.Name = "te_SpecificWeight";
            this.te_SpecificWeight.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_SpecificWeight.Properties.Appearance.Font")));
            this.te_SpecificWeight.Properties.Appearance.Options.UseFont = true;
            this.te_SpecificWeight.Properties.Appearance.Options.UseTextOptions = true;
            this.te_SpecificWeight.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_SpecificWeight.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_SpecificWeight.Properties.AutoHeight = ((bool)(resources.GetObject("te_SpecificWeight.Properties.AutoHeight")));
            this.te_SpecificWeight.Properties.ReadOnly = true;
            // 
            // electricalLayout
            // 
            resources.ApplyResources(this.electricalLayout, "electricalLayout");
            this.electricalLayout.Controls.Add(this.lb_ConductorResistance, 0, 0);
            this.electricalLayout.Controls.Add(this.lb_ContactResistance, 0, 1);
            this.electricalLayout.Controls.Add(this.lb_InsulationResistance, 0, 2);
            this.electricalLayout.Controls.Add(this.lb_CurrentRating, 0, 3);
            this.electricalLayout.Controls.Add(this.lb_AllowableCurrent, 0, 4);
            this.electricalLayout.Controls.Add(this.lb_RatedVoltage, 0, 5);
            this.electricalLayout.Controls.Add(this.te_ConductorResistance, 1, 0);
            this.electricalLayout.Controls.Add(this.te_ContactResistance, 1, 1);
            this.electricalLayout.Controls.Add(this.te_InsulationResistance, 1, 2);
            this.electricalLayout.Controls.Add(this.te_CurrentRating, 1, 3);
            this.electricalLayout.Controls.Add(this.te_AllowableCurrent, 1, 4);
            this.electricalLayout.Controls.Add(this.te_RatedVoltage, 1, 5);
            this.electricalLayout.Name = "electricalLayout";
            // 
            // lb_ConductorResistance
            // 
            this.lb_ConductorResistance.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_ConductorResistance.Appearance.Font")));
            this.lb_ConductorResistance.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_ConductorResistance.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_ConductorResistance, "lb_ConductorResistance");
            this.lb_ConductorResistance.Name = "lb_ConductorResistance";
            // 
            // lb_ContactResistance
            // 
            this.lb_ContactResistance.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_ContactResistance.Appearance.Font")));
            this.lb_ContactResistance.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_ContactResistance.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_ContactResistance, "lb_ContactResistance");
            this.lb_ContactResistance.Name = "lb_ContactResistance";
            // 
            // lb_InsulationResistance
            // 
            this.lb_InsulationResistance.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_InsulationResistance.Appearance.Font")));
            this.lb_InsulationResistance.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_InsulationResistance.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_InsulationResistance, "lb_InsulationResistance");
            this.lb_InsulationResistance.Name = "lb_InsulationResistance";
            // 
            // lb_CurrentRating
            // 
            this.lb_CurrentRating.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_CurrentRating.Appearance.Font")));
            this.lb_CurrentRating.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_CurrentRating.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_CurrentRating, "lb_CurrentRating");
            this.lb_CurrentRating.Name = "lb_CurrentRating";
            // 
            // lb_AllowableCurrent
            // 
            this.lb_AllowableCurrent.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_AllowableCurrent.Appearance.Font")));
            this.lb_AllowableCurrent.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_AllowableCurrent.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_AllowableCurrent, "lb_AllowableCurrent");
            this.lb_AllowableCurrent.Name = "lb_AllowableCurrent";
            // 
            // lb_RatedVoltage
            // 
            this.lb_RatedVoltage.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_RatedVoltage.Appearance.Font")));
            this.lb_RatedVoltage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_RatedVoltage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_RatedVoltage, "lb_RatedVoltage");
            this.lb_RatedVoltage.Name = "lb_RatedVoltage";
            // 
            // te_ConductorResistance
            // 
            resources.ApplyResources(this.te_ConductorResistance, "te_ConductorResistance");
            this.te_ConductorResistance.Name = "te_ConductorResistance";
            this.te_ConductorResistance.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_ConductorResistance.Properties.Appearance.Font")));
            this.te_ConductorResistance.Properties.Appearance.Options.UseFont = true;
            this.te_ConductorResistance.Properties.Appearance.Options.UseTextOptions = true;
            this.te_ConductorResistance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_ConductorResistance.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_ConductorResistance.Properties.AutoHeight = ((bool)(resources.GetObject("te_ConductorResistance.Properties.AutoHeight")));
            this.te_ConductorResistance.Properties.ReadOnly = true;
            // 
            // te_ContactResistance
            // 
            resources.ApplyResources(this.te_ContactResistance, "te_ContactResistance");
            this.te_ContactResistance.Name = "te_ContactResistance";
            this.te_ContactResistance.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_ContactResistance.Properties.Appearance.Font")));
            this.te_ContactResistance.Properties.Appearance.Options.UseFont = true;
            this.te_ContactResistance.Properties.Appearance.Options.UseTextOptions = true;
            this.te_ContactResistance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_ContactResistance.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_ContactResistance.Properties.AutoHeight = ((bool)(resources.GetObject("te_ContactResistance.Properties.AutoHeight")));
            this.te_ContactResistance.Properties.ReadOnly = true;
            // 
            // te_InsulationResistance
            // 
            resources.ApplyResources(this.te_InsulationResistance, "te_InsulationResistance");
            this.te_InsulationResistance.Name = "te_InsulationResistance";
            this.te_InsulationResistance.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_InsulationResistance.Properties.Appearance.Font")));
            this.te_InsulationResistance.Properties.Appearance.Options.UseFont = true;
            this.te_InsulationResistance.Properties.Appearance.Options.UseTextOptions = true;
            this.te_InsulationResistance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_InsulationResistance.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_InsulationResistance.Properties.AutoHeight = ((bool)(resources.GetObject("te_InsulationResistance.Properties.AutoHeight")));
            this.te_InsulationResistance.Properties.ReadOnly = true;
            // 
            // te_CurrentRating
            // 
            resources.ApplyResources(this.te_CurrentRating, "te_CurrentRating");
            this.te_CurrentRating.Name = "te_CurrentRating";
            this.te_CurrentRating.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_CurrentRating.Properties.Appearance.Font")));
            this.te_CurrentRating.Properties.Appearance.Options.UseFont = true;
            this.te_CurrentRating.Properties.Appearance.Options.UseTextOptions = true;
            this.te_CurrentRating.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_CurrentRating.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_CurrentRating.Properties.AutoHeight = ((bool)(resources.GetObject("te_CurrentRating.Properties.AutoHeight")));
            this.te_CurrentRating.Properties.ReadOnly = true;
            // 
            // te_AllowableCurrent
            // 
            resources.ApplyResources(this.te_AllowableCurrent, "te_AllowableCurrent");
            this.te_AllowableCurrent.Name = "te_AllowableCurrent";
            this.te_AllowableCurrent.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_AllowableCurrent.Properties.Appearance.Font")));
            this.te_AllowableCurrent.Properties.Appearance.Options.UseFont = true;
            this.te_AllowableCurrent.Properties.Appearance.Options.UseTextOptions = true;
            this.te_AllowableCurrent.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_AllowableCurrent.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_AllowableCurrent.Properties.AutoHeight = ((bool)(resources.GetObject("te_AllowableCurrent.Properties.AutoHeight")));
            this.te_AllowableCurrent.Properties.ReadOnly = true;
            // 
            // te_RatedVoltage
            // 
            resources.ApplyResources(this.te_RatedVoltage, "te_RatedVoltage");
            this.te_RatedVoltage.Name = "te_RatedVoltage";
            this.te_RatedVoltage.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_RatedVoltage.Properties.Appearance.Font")));
            this.te_RatedVoltage.Properties.Appearance.Options.UseFont = true;
            this.te_RatedVoltage.Properties.Appearance.Options.UseTextOptions = true;
            this.te_RatedVoltage.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_RatedVoltage.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_RatedVoltage.Properties.AutoHeight = ((bool)(resources.GetObject("te_RatedVoltage.Properties.AutoHeight")));
            this.te_RatedVoltage.Properties.ReadOnly = true;
            // 
            // etcLayout
            // 
            resources.ApplyResources(this.etcLayout, "etcLayout");
            this.etcLayout.Controls.Add(this.lb_WaterProof, 0, 0);
            this.etcLayout.Controls.Add(this.lb_SealType, 0, 1);
            this.etcLayout.Controls.Add(this.lb_Plate, 0, 2);
            this.etcLayout.Controls.Add(this.lb_Material, 0, 3);
            this.etcLayout.Controls.Add(this.lb_MaterialCode, 0, 4);
            this.etcLayout.Controls.Add(this.lb_Color, 0, 5);
            this.etcLayout.Controls.Add(this.te_Waterproof, 1, 0);
            this.etcLayout.Controls.Add(this.te_Sealtype, 1, 1);
            this.etcLayout.Controls.Add(this.te_Plate, 1, 2);
            this.etcLayout.Controls.Add(this.te_Material, 1, 3);
            this.etcLayout.Controls.Add(this.te_Materialcode, 1, 4);
            this.etcLayout.Controls.Add(this.te_Color, 1, 5);
            this.etcLayout.Name = "etcLayout";
            // 
            // lb_WaterProof
            // 
            this.lb_WaterProof.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_WaterProof.Appearance.Font")));
            this.lb_WaterProof.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_WaterProof.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_WaterProof, "lb_WaterProof");
            this.lb_WaterProof.Name = "lb_WaterProof";
            // 
            // lb_SealType
            // 
            this.lb_SealType.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_SealType.Appearance.Font")));
            this.lb_SealType.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_SealType.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_SealType, "lb_SealType");
            this.lb_SealType.Name = "lb_SealType";
            // 
            // lb_Plate
            // 
            this.lb_Plate.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Plate.Appearance.Font")));
            this.lb_Plate.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Plate.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Plate, "lb_Plate");
            this.lb_Plate.Name = "lb_Plate";
            // 
            // lb_Material
            // 
            this.lb_Material.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Material.Appearance.Font")));
            this.lb_Material.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Material.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Material, "lb_Material");
            this.lb_Material.Name = "lb_Material";
            // 
            // lb_MaterialCode
            // 
            this.lb_MaterialCode.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_MaterialCode.Appearance.Font")));
            this.lb_MaterialCode.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_MaterialCode.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_MaterialCode, "lb_MaterialCode");
            this.lb_MaterialCode.Name = "lb_MaterialCode";
            // 
            // lb_Color
            // 
            this.lb_Color.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Color.Appearance.Font")));
            this.lb_Color.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Color.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lb_Color, "lb_Color");
            this.lb_Color.Name = "lb_Color";
            // 
            // te_Waterproof
            // 
            resources.ApplyResources(this.te_Waterproof, "te_Waterproof");
            this.te_Waterproof.Name = "te_Waterproof";
            this.te_Waterproof.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Waterproof.Properties.Appearance.Font")));
            this.te_Waterproof.Properties.Appearance.Options.UseFont = true;
            this.te_Waterproof.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Waterproof.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Waterproof.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Waterproof.Properties.AutoHeight = ((bool)(resources.GetObject("te_Waterproof.Properties.AutoHeight")));
            this.te_Waterproof.Properties.ReadOnly = true;
            // 
            // te_Sealtype
            // 
            resources.ApplyResources(this.te_Sealtype, "te_Sealtype");
            this.te_Sealtype.Name = "te_Sealtype";
            this.te_Sealtype.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Sealtype.Properties.Appearance.Font")));
            this.te_Sealtype.Properties.Appearance.Options.UseFont = true;
            this.te_Sealtype.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Sealtype.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Sealtype.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Sealtype.Properties.AutoHeight = ((bool)(resources.GetObject("te_Sealtype.Properties.AutoHeight")));
            this.te_Sealtype.Properties.ReadOnly = true;
            // 
            // te_Plate
            // 
            resources.ApplyResources(this.te_Plate, "te_Plate");
            this.te_Plate.Name = "te_Plate";
            this.te_Plate.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Plate.Properties.Appearance.Font")));
            this.te_Plate.Properties.Appearance.Options.UseFont = true;
            this.te_Plate.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Plate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Plate.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Plate.Properties.AutoHeight = ((bool)(resources.GetObject("te_Plate.Properties.AutoHeight")));
            this.te_Plate.Properties.ReadOnly = true;
            // 
            // te_Material
            // 
            resources.ApplyResources(this.te_Material, "te_Material");
            this.te_Material.Name = "te_Material";
            this.te_Material.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Material.Properties.Appearance.Font")));
            this.te_Material.Properties.Appearance.Options.UseFont = true;
            this.te_Material.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Material.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Material.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Material.Properties.AutoHeight = ((bool)(resources.GetObject("te_Material.Properties.AutoHeight")));
            this.te_Material.Properties.ReadOnly = true;
            // 
            // te_Materialcode
            // 
            resources.ApplyResources(this.te_Materialcode, "te_Materialcode");
            this.te_Materialcode.Name = "te_Materialcode";
            this.te_Materialcode.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Materialcode.Properties.Appearance.Font")));
            this.te_Materialcode.Properties.Appearance.Options.UseFont = true;
            this.te_Materialcode.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Materialcode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Materialcode.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Materialcode.Properties.AutoHeight = ((bool)(resources.GetObject("te_Materialcode.Properties.AutoHeight")));
            this.te_Materialcode.Properties.ReadOnly = true;
            // 
            // te_Color
            // 
            resources.ApplyResources(this.te_Color, "te_Color");
            this.te_Color.Name = "te_Color";
            this.te_Color.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Color.Properties.Appearance.Font")));
            this.te_Color.Properties.Appearance.Options.UseFont = true;
            this.te_Color.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Color.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Color.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Color.Properties.AutoHeight = ((bool)(resources.GetObject("te_Color.Properties.AutoHeight")));
            this.te_Color.Properties.ReadOnly = true;
            // 
            // panelControl5
            // 
            this.panelControl5.Controls.Add(this.lb_Physical);
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.Name = "panelControl5";
            // 
            // lb_Physical
            // 
            resources.ApplyResources(this.lb_Physical, "lb_Physical");
            this.lb_Physical.Name = "lb_Physical";
            // 
            // panelControl6
            // 
            this.panelControl6.Controls.Add(this.lb_Electrical);
            resources.ApplyResources(this.panelControl6, "panelControl6");
            this.panelControl6.Name = "panelControl6";
            // 
            // lb_Electrical
            // 
            resources.ApplyResources(this.lb_Electrical, "lb_Electrical");
            this.lb_Electrical.Name = "lb_Electrical";
            // 
            // panelControl7
            // 
            this.panelControl7.Controls.Add(this.lb_Etc);
            resources.ApplyResources(this.panelControl7, "panelControl7");
            this.panelControl7.Name = "panelControl7";
            // 
            // lb_Etc
            // 
            resources.ApplyResources(this.lb_Etc, "lb_Etc");
            this.lb_Etc.Name = "lb_Etc";
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.AdditionalTableLayout);
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            this.bottomPanel.Name = "bottomPanel";
            // 
            // AdditionalTableLayout
            // 
            resources.ApplyResources(this.AdditionalTableLayout, "AdditionalTableLayout");
            this.AdditionalTableLayout.Controls.Add(this.gcTerminal, 0, 1);
            this.AdditionalTableLayout.Controls.Add(this.gcWireseal, 1, 1);
            this.AdditionalTableLayout.Controls.Add(this.gcBlankseal, 2, 1);
            this.AdditionalTableLayout.Controls.Add(this.panelControl2, 0, 0);
            this.AdditionalTableLayout.Controls.Add(this.panelControl3, 1, 0);
            this.AdditionalTableLayout.Controls.Add(this.panelControl4, 2, 0);
            this.AdditionalTableLayout.Controls.Add(this.panelControl1, 3, 0);
            this.AdditionalTableLayout.Controls.Add(this.gcRelation, 3, 1);
            this.AdditionalTableLayout.Name = "AdditionalTableLayout";
            // 
            // gcTerminal
            // 
            resources.ApplyResources(this.gcTerminal, "gcTerminal");
            this.gcTerminal.MainView = this.gvTerminal;
            this.gcTerminal.Name = "gcTerminal";
            this.gcTerminal.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvTerminal});
            // 
            // gvTerminal
            // 
            this.gvTerminal.GridControl = this.gcTerminal;
            this.gvTerminal.Name = "gvTerminal";
            this.gvTerminal.OptionsBehavior.Editable = false;
            this.gvTerminal.OptionsBehavior.ReadOnly = true;
            this.gvTerminal.OptionsView.AllowCellMerge = true;
            this.gvTerminal.OptionsView.ColumnAutoWidth = false;
            this.gvTerminal.OptionsView.ShowGroupPanel = false;
            this.gvTerminal.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.gvTerminal_CellMerge);
            // 
            // gcWireseal
            // 
            resources.ApplyResources(this.gcWireseal, "gcWireseal");
            this.gcWireseal.MainView = this.gvWireseal;
            this.gcWireseal.Name = "gcWireseal";
            this.gcWireseal.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvWireseal});
            // 
            // gvWireseal
            // 
            this.gvWireseal.GridControl = this.gcWireseal;
            this.gvWireseal.Name = "gvWireseal";
            this.gvWireseal.OptionsBehavior.Editable = false;
            this.gvWireseal.OptionsBehavior.ReadOnly = true;
            this.gvWireseal.OptionsView.AllowCellMerge = true;
            this.gvWireseal.OptionsView.ColumnAutoWidth = false;
            this.gvWireseal.OptionsView.ShowGroupPanel = false;
            this.gvWireseal.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.gvWireseal_CellMerge);
            // 
            // gcBlankseal
            // 
            resources.ApplyResources(this.gcBlankseal, "gcBlankseal");
            this.gcBlankseal.MainView = this.gvBlankseal;
            this.gcBlankseal.Name = "gcBlankseal";
            this.gcBlankseal.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBlankseal});
            // 
            // gvBlankseal
            // 
            this.gvBlankseal.GridControl = this.gcBlankseal;
            this.gvBlankseal.Name = "gvBlankseal";
            this.gvBlankseal.OptionsBehavior.Editable = false;
            this.gvBlankseal.OptionsBehavior.ReadOnly = true;
            this.gvBlankseal.OptionsView.AllowCellMerge = true;
            this.gvBlankseal.OptionsView.ColumnAutoWidth = false;
            this.gvBlankseal.OptionsView.ShowGroupPanel = false;
            this.gvBlankseal.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.gvBlankseal_CellMerge);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.lb_Terminal);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // lb_Terminal
            // 
            resources.ApplyResources(this.lb_Terminal, "lb_Terminal");
            this.lb_Terminal.Name = "lb_Terminal";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.lb_Wireseal);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // lb_Wireseal
            // 
            resources.ApplyResources(this.lb_Wireseal, "lb_Wireseal");
            this.lb_Wireseal.Name = "lb_Wireseal";
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.lb_Blankseal);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            // 
            // lb_Blankseal
            // 
            resources.ApplyResources(this.lb_Blankseal, "lb_Blankseal");
            this.lb_Blankseal.Name = "lb_Blankseal";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // gcRelation
            // 
            resources.ApplyResources(this.gcRelation, "gcRelation");
            this.gcRelation.MainView = this.gvRelation;
            this.gcRelation.Name = "gcRelation";
            this.gcRelation.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRelation});
            // 
            // gvRelation
            // 
            this.gvRelation.GridControl = this.gcRelation;
            this.gvRelation.Name = "gvRelation";
            this.gvRelation.OptionsBehavior.Editable = false;
            this.gvRelation.OptionsBehavior.ReadOnly = true;
            this.gvRelation.OptionsView.AllowCellMerge = true;
            this.gvRelation.OptionsView.ShowGroupPanel = false;
            this.gvRelation.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.gvRelation_CellMerge);
            this.gvRelation.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvRelation_RowCellStyle);
            // 
            // PnlHousingDetail
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayout);
            this.Name = "PnlHousingDetail";
            this.mainLayout.ResumeLayout(false);
            this.topLayout.ResumeLayout(false);
            this.summaryLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.te_Description.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Manufacturer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cavity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_CustomerNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_PartNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_SerialNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Weight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_LowTemperature.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_HighTemperature.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Subtype.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Size.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Width.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Height.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Thickness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shapePanel)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.centerPanel)).EndInit();
            this.centerPanel.ResumeLayout(false);
            this.centerLayout.ResumeLayout(false);
            this.physicalLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.te_Depth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_LowHumidity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_HighHumidity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_WaterproofCapability.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_InsulatedThickness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_SpecificWeight.Properties)).EndInit();
            this.electricalLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.te_ConductorResistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_ContactResistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_InsulationResistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_CurrentRating.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_AllowableCurrent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_RatedVoltage.Properties)).EndInit();
            this.etcLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.te_Waterproof.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Sealtype.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Plate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Material.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Materialcode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Color.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.panelControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            this.panelControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.AdditionalTableLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcTerminal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvTerminal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcWireseal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWireseal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcBlankseal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBlankseal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcRelation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRelation)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mainLayout;
        private System.Windows.Forms.TableLayoutPanel topLayout;
        private System.Windows.Forms.TableLayoutPanel summaryLayout;
        public DevExpress.XtraEditors.TextEdit te_Subtype;
        public DevExpress.XtraEditors.TextEdit te_HighTemperature;
        public DevExpress.XtraEditors.TextEdit te_LowTemperature;
        public DevExpress.XtraEditors.TextEdit te_Weight;
        public DevExpress.XtraEditors.TextEdit te_Description;
        public DevExpress.XtraEditors.TextEdit te_Manufacturer;
        public DevExpress.XtraEditors.TextEdit te_Cavity;
        public DevExpress.XtraEditors.TextEdit te_Cost;
        public DevExpress.XtraEditors.TextEdit te_CustomerNo;
        public DevExpress.XtraEditors.TextEdit te_PartNo;
        public DevExpress.XtraEditors.TextEdit te_SerialNo;
        private DevExpress.XtraEditors.LabelControl lb_Subtype;
        private DevExpress.XtraEditors.LabelControl lb_HighTemperature;
        private DevExpress.XtraEditors.LabelControl lb_LowTemperature;
        private DevExpress.XtraEditors.LabelControl lb_Weight;
        private DevExpress.XtraEditors.LabelControl lb_Description;
        private DevExpress.XtraEditors.LabelControl lb_Manufacturer;
        public DevExpress.XtraEditors.LabelControl lb_Cavity;
        private DevExpress.XtraEditors.LabelControl lb_Cost;
        private DevExpress.XtraEditors.LabelControl lb_CustomerNo;
        private DevExpress.XtraEditors.LabelControl lb_PartNo;
        private DevExpress.XtraEditors.LabelControl lb_SerialNo;
        private DevExpress.XtraEditors.LabelControl lb_Size;
        private DevExpress.XtraEditors.LabelControl lb_Width;
        private DevExpress.XtraEditors.LabelControl lb_Height;
        private DevExpress.XtraEditors.LabelControl lb_Thickness;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public DevExpress.XtraEditors.TextEdit te_Size;
        public DevExpress.XtraEditors.TextEdit te_Width;
        public DevExpress.XtraEditors.TextEdit te_Height;
        public DevExpress.XtraEditors.TextEdit te_Thickness;
        private DevExpress.XtraEditors.PanelControl centerPanel;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private System.Windows.Forms.TableLayoutPanel AdditionalTableLayout;
        public DevExpress.XtraGrid.GridControl gcTerminal;
        public DevExpress.XtraGrid.Views.Grid.GridView gvTerminal;
        public DevExpress.XtraGrid.GridControl gcWireseal;
        public DevExpress.XtraGrid.Views.Grid.GridView gvWireseal;
        public DevExpress.XtraGrid.GridControl gcBlankseal;
        public DevExpress.XtraGrid.Views.Grid.GridView gvBlankseal;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl lb_Terminal;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl lb_Wireseal;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.LabelControl lb_Blankseal;
        private System.Windows.Forms.TableLayoutPanel centerLayout;
        private System.Windows.Forms.TableLayoutPanel physicalLayout;
        private System.Windows.Forms.TableLayoutPanel electricalLayout;
        private System.Windows.Forms.TableLayoutPanel etcLayout;
        private DevExpress.XtraEditors.LabelControl lb_HighHumidity;
        private DevExpress.XtraEditors.LabelControl lb_LowHumidity;
        private DevExpress.XtraEditors.LabelControl lb_Depth;
        private DevExpress.XtraEditors.LabelControl lb_WaterProofCapability;
        private DevExpress.XtraEditors.LabelControl lb_InsulatedThickness;
        private DevExpress.XtraEditors.LabelControl lb_SpecificWeight;
        private DevExpress.XtraEditors.LabelControl lb_ConductorResistance;
        private DevExpress.XtraEditors.LabelControl lb_ContactResistance;
        private DevExpress.XtraEditors.LabelControl lb_InsulationResistance;
        private DevExpress.XtraEditors.LabelControl lb_CurrentRating;
        private DevExpress.XtraEditors.LabelControl lb_AllowableCurrent;
        private DevExpress.XtraEditors.LabelControl lb_RatedVoltage;
        private DevExpress.XtraEditors.LabelControl lb_WaterProof;
        private DevExpress.XtraEditors.LabelControl lb_SealType;
        private DevExpress.XtraEditors.LabelControl lb_Plate;
        private DevExpress.XtraEditors.LabelControl lb_Material;
        private DevExpress.XtraEditors.LabelControl lb_MaterialCode;
        private DevExpress.XtraEditors.LabelControl lb_Color;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.LabelControl lb_Physical;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.LabelControl lb_Electrical;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.LabelControl lb_Etc;
        public DevExpress.XtraEditors.TextEdit te_Depth;
        public DevExpress.XtraEditors.TextEdit te_LowHumidity;
        public DevExpress.XtraEditors.TextEdit te_HighHumidity;
        public DevExpress.XtraEditors.TextEdit te_WaterproofCapability;
        public DevExpress.XtraEditors.TextEdit te_InsulatedThickness;
        public DevExpress.XtraEditors.TextEdit te_SpecificWeight;
        public DevExpress.XtraEditors.TextEdit te_ConductorResistance;
        public DevExpress.XtraEditors.TextEdit te_ContactResistance;
        public DevExpress.XtraEditors.TextEdit te_InsulationResistance;
        public DevExpress.XtraEditors.TextEdit te_CurrentRating;
        public DevExpress.XtraEditors.TextEdit te_AllowableCurrent;
        public DevExpress.XtraEditors.TextEdit te_RatedVoltage;
        public DevExpress.XtraEditors.TextEdit te_Waterproof;
        public DevExpress.XtraEditors.TextEdit te_Sealtype;
        public DevExpress.XtraEditors.TextEdit te_Plate;
        public DevExpress.XtraEditors.TextEdit te_Material;
        public DevExpress.XtraEditors.TextEdit te_Materialcode;
        public DevExpress.XtraEditors.TextEdit te_Color;
        private DevExpress.XtraEditors.PanelControl shapePanel;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.GridControl gcRelation;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRelation;
    }
}
