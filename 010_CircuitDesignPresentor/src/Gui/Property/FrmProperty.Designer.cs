using ZenbeNex;
using CircuitDesignPackage;
using GuiLabs.Undo;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui.Property.Generator;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace CircuitDesignPresentor.Gui.Property
{
	[Localizable(true)]
	public class FrmProperty : XtraUserControl
	{
		public event InitHandler Init;
		public event SetPropertyHandler SetProperty;
		public event UpdatePropertyHandler UpdateModelGraphic;

		public delegate void InitHandler(ICircuitDesign dgn, List<IFigure> figs);
		public delegate void SetPropertyHandler(GridControl gc, LabelControl lc);
		public delegate bool UpdatePropertyHandler(GridControl gc, List<AbstractAction> actions);
        public string ActivateFigureId { get; set; }
        public string ActivateId { get; set; }
        public PropertyGuisProcessor _guiProc { get; set; }

		private IContainer components = null;
		private string ActivatePrgId;
		private IEditModel _em;
		private PropertyInfo _pd = null;
		private PropertyProcessor _proc;

		public FrmProperty(bool isSetLib = true)
		{
			InitializeComponent();

			if (isSetLib)
			{
				_pd = new PropertyInfo();
				_pd.SetLibData();
			}
		}

		public void Initial()
		{
			//PropertyPanel Components Setting.
			PropertyGuis guis = new PropertyGuis()
			{
				ImageList = imgCollection,
				PopUpCtrl = PopUpContainer,
				EntGrid = GridEntity,
				PropertyPanel = this,
				SplitCtrl = SplitCtrl,
				TabCtrl = Tab_Prop,
				GeneralTab = TabPage_General,
				GraphicTab = TabPage_Graphic,
			};
			this._proc = new PropertyProcessor(this, this._pd);
			this._guiProc = new PropertyGuisProcessor(guis, _pd);
			this._guiProc.SetComponent();
		}

		/// <summary>
		/// property panel에 들어있는 generic들의 library를 update합니다.
		/// </summary>
		public void UptLibrary()
		{
			_pd = new PropertyInfo();
			_pd.SetLibData();
		}

		/// <summary>
		/// project 확인 없이 property panel을 set합니다. (FrmProperty.cs)
		/// </summary>
        public void SetInfo2(ICircuitDesign dgn, List<IFigure> figures)
        {
            if (Init != null)
            {
                Init(dgn, figures); // Updating Combo box of General form
                _guiProc.InitGuis(dgn, this._pd); // Updating grid of Graphic form 
            }

            if (SetProperty != null)
            {
                SetProperty(GridEntity, ObjLabel); // Updating label of property panel
                _em = _proc;
                _guiProc.SetGuis(_em, figures); // Updating property grid

                if (TabPage_General.PageVisible) Tab_Prop.SelectedTabPageIndex = 0;
                ActivateFigureId = (figures.Count == 1) ? figures[0].UniqueName : string.Empty;
            }
        }

		/// <summary>
		/// property panel을 set합니다. (FrmProperty.cs)
		/// SymGen등의 PropertyPanel들은 SetProperty Event가 일어납니다.
		/// </summary>
		public void SetInfo(ICircuitDesign dgn, List<IFigure> figures)
		{
            if (dgn.SymDocument == null)
            {
                if (dgn.Project == null) return;
                if (String.IsNullOrEmpty(dgn.Project.Id)) return;

                if (ActivatePrgId != dgn.Project.Id)
                {
                    bool ret = _pd.SetMgr(dgn);
                    if (!ret) return;
                    ActivatePrgId = dgn.Project.Id;
                }
            }

            if (Init != null)
            {
                Init(dgn, figures); // Updating Combo box of General form
                _guiProc.InitGuis(dgn, this._pd); // Updating grid of Graphic form 
            }

            if (SetProperty != null)
            {
                SetProperty(GridEntity, ObjLabel); // Updating label of property panel
                _em = _proc; 
                _guiProc.SetGuis(_em, figures); // Updating property grid
                
                if (TabPage_General.PageVisible) Tab_Prop.SelectedTabPageIndex = 0;
                ActivateId = this._guiProc.ActivateId;
				ActivateFigureId = (figures.Count == 1) ? figures[0].UniqueName : string.Empty;
			}
            if (dgn.ReadOnly) SetReadOnlyMode(GridEntity);
            else SetActivateMode(GridEntity);

        }

		/// <summary>
		/// 현재 Property Panel이 그리고 있는 Figure의 이름을 돌려줍니다. (FrmProperty.cs)
		/// </summary>
		public string GetObjectType(Localization.MenuLocalizer localizer = null)
		{
			if (_em == null) return string.Empty;

			string value = string.Empty;
			EntityType _types = (EntityType)_em.Type;
			MenuLocalizer menuLocalizer = localizer;
			if (menuLocalizer == null)
			{
				menuLocalizer = LocalizerUtil.GetMenuLocalizer();
			}
			switch (_types)
			{
				case EntityType.Device:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Cad_Device);
					break;

				case EntityType.Block:
				case EntityType.BlockSymbol:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Cad_Block);
					break;

				case EntityType.CommonModule:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Cad_CommonModule);
					break;

				case EntityType.Chip:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Cad_Chip);
					break;

				case EntityType.DevicePatternCell:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Cad_PatternCell);
					break;

				case EntityType.Pcb:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Label_Pcb);
					break;

				case EntityType.PcbSymbol:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Label_PcbSymbol);
					break;

				case EntityType.Net:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Cad_Net);
					break;

				case EntityType.Port:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Comn_Port);
					break;

				case EntityType.Wire:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Curve_Wire);
					break;

				case EntityType.PinPoint:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Cad_PinPoint);
					break;

				case EntityType.Text:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Cad_Text);
					break;

				case EntityType.Attribute:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Label_Attribute);
					break;

				case EntityType.GraphicDocument:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Comn_Sheet);
					break;

				case EntityType.Connector:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Label_Connector);
					break;

				case EntityType.Module:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Label_Module);
					break;

				case EntityType.Pattern:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Label_Pattern);
					break;

				case EntityType.Group:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Cad_Group);
					break;

				case EntityType.Polyline:
					value = menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Label_Polyline);
					break;
			}

			if (_types != EntityType.CommonModule
				&& _em.IsSelectedText
				&& _em.IsSelectedObject)
			{
				return string.Empty;
			}
			value = value + " " + menuLocalizer.GetCaption(LocalizationPackage.MenuStrings.Comn_All);
			return value;
		}

		/// <summary>
		/// xgrid control의 모든 component를 readOnly mode로 set합니다.
		/// setting할 control의 type은 xgrid control 전용입니다.
		/// </summary>
		/// <param name="c"></param>
		private void SetReadOnlyMode(Control c)
		{
			if (c is GridControl)
			{
				GridControl gc = (GridControl)c;
				for (int i = 0; i < gc.ViewCollection.Count; i++)
					if (gc.ViewCollection[i] is GridView)
						(gc.ViewCollection[i] as GridView).OptionsBehavior.Editable = false;
			}

			if (this.TabPage_Graphic.Controls.Count != 0)
				this.TabPage_Graphic.Controls[0].Enabled = false;

			var count = Tab_Prop.CustomHeaderButtons.Count;
			for (int i = 0; i < count; i++)
				Tab_Prop.CustomHeaderButtons[i].Visible = false;
		}

		/// <summary>
		/// xgrid control의 모든 component를 edit mode로 set합니다.
		/// setting할 control의 type은 xgrid control 전용입니다.
		/// </summary>
		/// <param name="c"></param>
		private void SetActivateMode(Control c)
		{
			if (c is GridControl)
			{
				GridControl gc = (GridControl)c;
				for (int i = 0; i < gc.ViewCollection.Count; i++)
					if (gc.ViewCollection[i] is GridView)
						(gc.ViewCollection[i] as GridView).OptionsBehavior.Editable = true;
			}
			if (this.TabPage_Graphic.Controls.Count != 0)
				this.TabPage_Graphic.Controls[0].Enabled = true;

			var count = Tab_Prop.CustomHeaderButtons.Count;
			for (int i = 0; i < count; i++)
				Tab_Prop.CustomHeaderButtons[i].Visible = true;
		}

		public void InvokeEnterEventWhenOutSideFocused(bool IsController)
		{
			GvEntity.PostEditor();
			this.UpdateProperty(IsController);
		}

		private void GvEntity_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode.Equals(Keys.Tab))
			{
				if (this.GvEntity.FocusedRowHandle == this.GvEntity.DataRowCount - 1)
					this.GvEntity.MoveFirst();
				else
					this.GvEntity.MoveNext();						

				e.Handled = true;
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Return)
			{
				if (this.GvEntity.ActiveEditor is ComboBoxEdit)
				{
					if (((ComboBoxEdit)this.GvEntity.ActiveEditor).IsPopupOpen)
					{
						return base.ProcessCmdKey(ref msg, keyData);
					}
				}

				this.GvEntity.PostEditor();
				this.UpdateProperty();
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void UpdateProperty(bool IsController = false)
		{
			if (IsController || _em == null) return;
			List<AbstractAction> actions = new List<AbstractAction>();

			//Figure Grid를 수정한 경우, Figure Grid수정 정보를 전달한다.
			if (GridEntity.DataSource != null)
			{
				var p = (GridEntity.DataSource as BindingList<EntityViewManager>).ToDictionary(d => d.PrimaryKey, d => d.Value);
				var visible = (GridEntity.DataSource as BindingList<EntityViewManager>).ToDictionary(d => d.PrimaryKey, d => Convert.ToInt32(d.Visible));
                if (_guiProc.IsDiffObjectInfo(_em, p, visible, this._em.LibraryId, this._em.RevisionNumber) || !this._em.IsSameGraphicInfo())
				{
					if (UpdateModelGraphic != null)
					{
						this._guiProc.UpdateGuis(_em, actions);
                        UpdateModelGraphic(GridEntity, actions);
					}
				}
				else _em.Design.App.AppendOutputTxt(LocalizationPackage.MenuStrings.Note_Nolist);
			}
			else
			{
	            if (!this._em.IsSameGraphicInfo())
	            {
	                if (UpdateModelGraphic != null) UpdateModelGraphic(GridEntity, actions);
	            }
	            else _em.Design.App.AppendOutputTxt(LocalizationPackage.MenuStrings.Note_Nolist);
			}

			//actions가 없다면 종료한다.
			if (actions.Count > 0)
			{
				var manager = _em.Design.ActionManager;

				using (var actGroup = Transaction.Create(manager))
					foreach (var action in actions)
					{
						manager.RecordAction(action);
					}

				_em.Design.App.AppendOutputTxt(LocalizationPackage.MenuStrings.Note_UpdateProp);	// Update happened. Please save before end.
				_em.Design.Presentor.SelectionService.ClearAllSelections();
				_em.Design.Presentor.View.RenderAll(true);
				_em.Design.App.SetPropertyStatusByComp();
			}
		}

		/// <summary>
		/// property Panel에서 사용했던 모든 resource를 dispose합니다.
		/// </summary>
		/// <param name="disposing"></param>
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProperty));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			this.SplitCtrl = new DevExpress.XtraEditors.SplitContainerControl();
			this.gridPanel = new DevExpress.XtraEditors.PanelControl();
			this.gridLayOut = new System.Windows.Forms.TableLayoutPanel();
			this.GridEntity = new DevExpress.XtraGrid.GridControl();
			this.GvEntity = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.ObjLabel = new DevExpress.XtraEditors.LabelControl();
			this.PopUpContainer = new DevExpress.XtraEditors.PopupContainerControl();
			this.totalLayOut = new System.Windows.Forms.TableLayoutPanel();
			this.Tab_Prop = new DevExpress.XtraTab.XtraTabControl();
			this.TabPage_General = new DevExpress.XtraTab.XtraTabPage();
			this.tabLayOut = new System.Windows.Forms.TableLayoutPanel();
			this.TabPage_Graphic = new DevExpress.XtraTab.XtraTabPage();
			this.imgCollection = new DevExpress.Utils.ImageCollection(this.components);
			((System.ComponentModel.ISupportInitialize)(this.SplitCtrl)).BeginInit();
			this.SplitCtrl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
			this.gridPanel.SuspendLayout();
			this.gridLayOut.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridEntity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GvEntity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PopUpContainer)).BeginInit();
			this.totalLayOut.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Tab_Prop)).BeginInit();
			this.Tab_Prop.SuspendLayout();
			this.TabPage_General.SuspendLayout();
			this.tabLayOut.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgCollection)).BeginInit();
			this.SuspendLayout();
			// 
			// SplitCtrl
			// 
			resources.ApplyResources(this.SplitCtrl, "SplitCtrl");
			this.SplitCtrl.Horizontal = false;
			this.SplitCtrl.Name = "SplitCtrl";
			this.SplitCtrl.Panel1.Controls.Add(this.gridPanel);
			resources.ApplyResources(this.SplitCtrl.Panel1, "SplitCtrl.Panel1");
			resources.ApplyResources(this.SplitCtrl.Panel2, "SplitCtrl.Panel2");
			this.SplitCtrl.SplitterPosition = 306;
			// 
			// gridPanel
			// 
			this.gridPanel.Controls.Add(this.gridLayOut);
			resources.ApplyResources(this.gridPanel, "gridPanel");
			this.gridPanel.Name = "gridPanel";
			// 
			// gridLayOut
			// 
			resources.ApplyResources(this.gridLayOut, "gridLayOut");
			this.gridLayOut.Controls.Add(this.GridEntity, 0, 1);
			this.gridLayOut.Controls.Add(this.ObjLabel, 0, 0);
			this.gridLayOut.Name = "gridLayOut";
			// 
			// GridEntity
			// 
			resources.ApplyResources(this.GridEntity, "GridEntity");
			this.GridEntity.MainView = this.GvEntity;
			this.GridEntity.Name = "GridEntity";
			this.GridEntity.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.GvEntity});
			// 
			// GvEntity
			// 
			this.GvEntity.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("GvEntity.Appearance.HorzLine.BackColor")));
			this.GvEntity.Appearance.HorzLine.BackColor2 = ((System.Drawing.Color)(resources.GetObject("GvEntity.Appearance.HorzLine.BackColor2")));
			this.GvEntity.Appearance.HorzLine.Options.UseBackColor = true;
			this.GvEntity.GridControl = this.GridEntity;
			this.GvEntity.Name = "GvEntity";
			this.GvEntity.OptionsFilter.AllowFilterEditor = false;
			this.GvEntity.OptionsFind.ShowClearButton = false;
			this.GvEntity.OptionsFind.ShowCloseButton = false;
			this.GvEntity.OptionsFind.ShowFindButton = false;
			this.GvEntity.OptionsView.ShowGroupPanel = false;
			this.GvEntity.OptionsView.ShowIndicator = false;
			this.GvEntity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GvEntity_KeyDown);
			// 
			// ObjLabel
			// 
			resources.ApplyResources(this.ObjLabel, "ObjLabel");
			this.ObjLabel.Name = "ObjLabel";
			// 
			// PopUpContainer
			// 
			resources.ApplyResources(this.PopUpContainer, "PopUpContainer");
			this.PopUpContainer.Name = "PopUpContainer";
			// 
			// totalLayOut
			// 
			resources.ApplyResources(this.totalLayOut, "totalLayOut");
			this.totalLayOut.Controls.Add(this.Tab_Prop, 0, 0);
			this.totalLayOut.Name = "totalLayOut";
			// 
			// Tab_Prop
			// 
			this.Tab_Prop.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
			new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("Tab_Prop.CustomHeaderButtons"))), resources.GetString("Tab_Prop.CustomHeaderButtons1"), ((int)(resources.GetObject("Tab_Prop.CustomHeaderButtons2"))), ((bool)(resources.GetObject("Tab_Prop.CustomHeaderButtons3"))), ((bool)(resources.GetObject("Tab_Prop.CustomHeaderButtons4"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("Tab_Prop.CustomHeaderButtons5"))), ((System.Drawing.Image)(resources.GetObject("Tab_Prop.CustomHeaderButtons6"))), serializableAppearanceObject1, resources.GetString("Tab_Prop.CustomHeaderButtons7"), resources.GetString("Tab_Prop.CustomHeaderButtons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("Tab_Prop.CustomHeaderButtons9"))), ((bool)(resources.GetObject("Tab_Prop.CustomHeaderButtons10")))),
			new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("Tab_Prop.CustomHeaderButtons11"))), resources.GetString("Tab_Prop.CustomHeaderButtons12"), ((int)(resources.GetObject("Tab_Prop.CustomHeaderButtons13"))), ((bool)(resources.GetObject("Tab_Prop.CustomHeaderButtons14"))), ((bool)(resources.GetObject("Tab_Prop.CustomHeaderButtons15"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("Tab_Prop.CustomHeaderButtons16"))), ((System.Drawing.Image)(resources.GetObject("Tab_Prop.CustomHeaderButtons17"))), serializableAppearanceObject2, resources.GetString("Tab_Prop.CustomHeaderButtons18"), resources.GetString("Tab_Prop.CustomHeaderButtons19"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("Tab_Prop.CustomHeaderButtons20"))), ((bool)(resources.GetObject("Tab_Prop.CustomHeaderButtons21")))),
			new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("Tab_Prop.CustomHeaderButtons22"))), resources.GetString("Tab_Prop.CustomHeaderButtons23"), ((int)(resources.GetObject("Tab_Prop.CustomHeaderButtons24"))), ((bool)(resources.GetObject("Tab_Prop.CustomHeaderButtons25"))), ((bool)(resources.GetObject("Tab_Prop.CustomHeaderButtons26"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("Tab_Prop.CustomHeaderButtons27"))), ((System.Drawing.Image)(resources.GetObject("Tab_Prop.CustomHeaderButtons28"))), serializableAppearanceObject3, resources.GetString("Tab_Prop.CustomHeaderButtons29"), resources.GetString("Tab_Prop.CustomHeaderButtons30"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("Tab_Prop.CustomHeaderButtons31"))), ((bool)(resources.GetObject("Tab_Prop.CustomHeaderButtons32"))))});
			resources.ApplyResources(this.Tab_Prop, "Tab_Prop");
			this.Tab_Prop.Name = "Tab_Prop";
			this.Tab_Prop.SelectedTabPage = this.TabPage_General;
			this.Tab_Prop.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.TabPage_General,
			this.TabPage_Graphic});
			// 
			// TabPage_General
			// 
			this.TabPage_General.Controls.Add(this.tabLayOut);
			this.TabPage_General.Name = "TabPage_General";
			resources.ApplyResources(this.TabPage_General, "TabPage_General");
			// 
			// tabLayOut
			// 
			resources.ApplyResources(this.tabLayOut, "tabLayOut");
			this.tabLayOut.Controls.Add(this.SplitCtrl, 0, 0);
			this.tabLayOut.Name = "tabLayOut";
			// 
			// TabPage_Graphic
			// 
			this.TabPage_Graphic.Name = "TabPage_Graphic";
			resources.ApplyResources(this.TabPage_Graphic, "TabPage_Graphic");
			// 
			// imgCollection
			// 
			this.imgCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgCollection.ImageStream")));
			this.imgCollection.Images.SetKeyName(0, "add.png");
			// 
			// FrmProperty
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.totalLayOut);
			this.Controls.Add(this.PopUpContainer);
			this.Name = "FrmProperty";
			((System.ComponentModel.ISupportInitialize)(this.SplitCtrl)).EndInit();
			this.SplitCtrl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
			this.gridPanel.ResumeLayout(false);
			this.gridLayOut.ResumeLayout(false);
			this.gridLayOut.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridEntity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GvEntity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PopUpContainer)).EndInit();
			this.totalLayOut.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Tab_Prop)).EndInit();
			this.Tab_Prop.ResumeLayout(false);
			this.TabPage_General.ResumeLayout(false);
			this.tabLayOut.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imgCollection)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.TableLayoutPanel totalLayOut;
		private DevExpress.XtraEditors.PopupContainerControl PopUpContainer;
		private DevExpress.XtraTab.XtraTabControl Tab_Prop;
		private DevExpress.XtraTab.XtraTabPage TabPage_General;
		private System.Windows.Forms.TableLayoutPanel tabLayOut;
		private DevExpress.XtraEditors.SplitContainerControl SplitCtrl;
		private DevExpress.XtraEditors.PanelControl gridPanel;
		private System.Windows.Forms.TableLayoutPanel gridLayOut;
		private DevExpress.XtraGrid.GridControl GridEntity;
		private DevExpress.XtraGrid.Views.Grid.GridView GvEntity;
		private DevExpress.XtraEditors.LabelControl ObjLabel;
		private DevExpress.XtraTab.XtraTabPage TabPage_Graphic;
		private DevExpress.Utils.ImageCollection imgCollection;
	}
}
