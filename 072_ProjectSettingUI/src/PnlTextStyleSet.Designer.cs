using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using System.ComponentModel;

namespace ProjectSettingUI {
  [Localizable(true)]
  public class PnlTextStyleSet : XtraUserControl {
    KeyEditController _kec;

    public DevExpress.XtraGrid.GridControl gc;
    public GridView gv;
    private IContainer components = null;

    public PnlTextStyleSet() {

      InitializeComponent();
      _kec = new KeyEditController(PanelKeys.TxtStyle, gc, gv);
      this.gv.KeyDown += gv_KeyDown;
    }

    void gv_KeyDown(object sender, KeyEventArgs e) {
      this._kec.Do(e);
    }

    public void rife_EditValueChanged(object sender, EventArgs e) {
      this.gv.PostEditor();
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(PnlTextStyleSet));
      this.gc = new DevExpress.XtraGrid.GridControl();
      this.gv = new GridView();
      ((ISupportInitialize)(this.gc)).BeginInit();
      ((ISupportInitialize)(this.gv)).BeginInit();
      this.SuspendLayout();
      // 
      // gc
      // 
      resources.ApplyResources(this.gc, "gc");
      this.gc.MainView = this.gv;
      this.gc.Name = "gc";
      this.gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv});
      // 
      // gv
      // 
      this.gv.GridControl = this.gc;
      this.gv.Name = "gv";
      this.gv.OptionsView.ShowGroupPanel = false;
      // 
      // PnlTextStyleSet
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.gc);
      this.Name = "PnlTextStyleSet";
      ((ISupportInitialize)(this.gc)).EndInit();
      ((ISupportInitialize)(this.gv)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
