/*
 * A pin-creation settings panel shown on the CAD canvas. The constructor builds the editors,
 * stores a SymbolDocument made from the design's one in _cacheSymdoc and fills the editors from
 * it. When the presentor is a CadControl, it also pins the panel to the canvas's top-right corner
 * and follows its resizes. Callers read the choices through UpdatedSymDoc, PinType, PinCount and
 * IsHorizon, and Refresh reloads name and number from the design. Escape in the layout or any
 * editor calls DestroyPopup, which detaches and disposes the panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.Forms; (no file declares this namespace)
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using ZenbeNex;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Gui.Symbol
{
    public partial class PnlSymbolPinPopup : XtraUserControl
    {
        private ICircuitDesign _design = null;
        /// <summary>
        /// Working document built from the design's one; editor values reach it only when
        /// UpdatedSymDoc runs, and it stays null if the design had no symbol document.
        /// </summary>
        private SymbolDocument _cacheSymdoc = null;

        public PnlSymbolPinPopup(ICircuitDesign design)
        {
            this.InitializeComponent();
            this._design = design;
            this.InitUI();
            // Must run before SetInitInformation, which reads the cache and does nothing while it
            // is null.
            this.SetCopySymbolDocument();
            this.SetInitInformation();

            CadControl cad = design.Presentor as CadControl;
            if (cad != null)
            {
                cad.SizeChanged += new EventHandler(CadControl_SizeChanged);
                this.SetLoadPosition();
            }

            Cursor = Cursors.Arrow;
        }

        private void PnlSymbolPinPopup_Load(object sender, EventArgs e)
        {
            this.SetSkin();
        }

        private void CadControl_SizeChanged(object sender, EventArgs e)
        {
            this.SetLoadPosition();
        }

        private void SetLoadPosition()
        {
            CadControl cad = this._design.Presentor as CadControl;
            if (cad == null)
                return;
            // Right-aligns to the canvas: a surface 1000 wide and a panel 300 wide give x = 700 at
            // y = 0.
            int x = cad.SurfaceWidth - this.Width;
            int y = 0;
            this.Location = new System.Drawing.Point(x, y);
        }

        private void SetSkin()
        {
            string xName = LookAndFeel.ActiveSkinName;
            LookAndFeel.SetSkinStyle(xName);
            // ParentForm is only set once the panel sits on a form, which is why this runs from
            // Load rather than the constructor (under Mono, Load comes while the canvas adds the
            // panel, before it has its parent: the colour then stays the panel's own).
            if (this.ParentForm != null)
                this.BackColor = this.ParentForm.BackColor;
        }

        private void InitUI()
        {
            this.Direction_Edit.Enabled = true;
        }

        private void SetCopySymbolDocument()
        {
            if (this._design.SymDocument == null)
                return;
            this._cacheSymdoc = new SymbolDocument(this._design.SymDocument);
        }

        private void SetInitInformation()
        {
            if (this.CanWork() != true)
                return;

            this.PinName_Edit.Text = this._cacheSymdoc.PrefixPinName;
            // Raises MaxValue when needed so the next pin number fits: with 150 pins created the
            // limit becomes 151 instead of 100, and it is never lowered again.
            this.PinNumber_Edit.Properties.MaxValue = Math.Max(this.PinNumber_Edit.Properties.MaxValue, this._cacheSymdoc.NumOfPinCreated + 1);
            this.PinNumber_Edit.Value = this._cacheSymdoc.NumOfPinCreated + 1;
            this.GridStep_Edit.Text = this._cacheSymdoc.Sheet.GridStepX.ToString();
            this.Direction_Edit.SelectedIndex = 0;
            this.PinCount_Edit.Value = 1;
            // SELECT goes first, so index 0 below preselects it; items are added only here, so
            // Refresh does not duplicate them.
            this.PinType_Edit.Items.Add(CircuitDesignPackage.EntityType.SELECT);
            this.PinType_Edit.Items.Add(CircuitDesignPackage.EntityType.INPUT);
            this.PinType_Edit.Items.Add(CircuitDesignPackage.EntityType.OUTPUT);
            this.PinType_Edit.Items.Add(CircuitDesignPackage.EntityType.POWER);
            this.PinType_Edit.Items.Add(CircuitDesignPackage.EntityType.BIDIRECTIONAL);
            this.PinType_Edit.Items.Add(CircuitDesignPackage.EntityType.TRISTATE);
            this.PinType_Edit.Items.Add(CircuitDesignPackage.EntityType.PASSIVE);
            this.PinType_Edit.Items.Add(CircuitDesignPackage.EntityType.OPEN_DRAIN);
            this.PinType_Edit.Items.Add(CircuitDesignPackage.EntityType.OPEN_EMITTER);
            this.PinType_Edit.Items.Add(CircuitDesignPackage.EntityType.NC);
            this.PinType_Edit.SelectedIndex = 0;
            // DropDownList limits choices to the listed items, which PinType relies on when
            // casting SelectedItem to EntityType.
            this.PinType_Edit.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        #region Keyboard event

        private void layoutControl1_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys other than Escape are ignored; each editor's handler forwards here so Escape
            // works wherever focus is.
            if (e.KeyCode == Keys.Escape)
                this.DestroyPopup();
        }

        private void PinName_Edit_KeyDown(object sender, KeyEventArgs e)
        {
            this.layoutControl1_KeyDown(sender, e);
        }

        private void PinType_Edit_KeyDown(object sender, KeyEventArgs e)
        {
            this.layoutControl1_KeyDown(sender, e);
        }

        private void PinNumber_Edit_KeyDown(object sender, KeyEventArgs e)
        {
            this.layoutControl1_KeyDown(sender, e);
        }

        private void GridStep_Edit_KeyDown(object sender, KeyEventArgs e)
        {
            this.layoutControl1_KeyDown(sender, e);
        }

        private void PinCount_Edit_KeyDown(object sender, KeyEventArgs e)
        {
            this.layoutControl1_KeyDown(sender, e);
        }

        private void Direction_Edit_KeyDown(object sender, KeyEventArgs e)
        {
            this.layoutControl1_KeyDown(sender, e);
        }

        #endregion

        #region User Methodes

        private bool CanWork()
        {
            if (this._cacheSymdoc == null)
                return false;

            return true;
        }

        public void DestroyPopup()
        {
            // If the presentor is not a CadControl the panel is left as is, neither removed nor
            // disposed.
            CadControl cad = this._design.Presentor as CadControl;
            if (cad == null)
                return;

            // Unsubscribing first stops a later canvas resize from repositioning a disposed panel.
            cad.SizeChanged -= this.CadControl_SizeChanged;
            if (cad.Controls.Contains(this) == true)
            {
                cad.Controls.Remove(this);
                cad.Focus();
            }
            this.Dispose();
            cad.View.RestoreSelectionMode();
            return;
        }

        /// <summary>
        /// Writes the editors back into the cache and returns it, expecting _cacheSymdoc to be set.
        /// The number field shows the next pin number, so 5 stores NumOfPinCreated 4, the reverse
        /// of the +1 used when loading.
        /// </summary>
        public SymbolDocument UpdatedSymDoc()
        {
            this._cacheSymdoc.PrefixPinName = this.PinName_Edit.Text;
            this._cacheSymdoc.NumOfPinCreated = System.Convert.ToInt32(PinNumber_Edit.Value) - 1;
            this._cacheSymdoc.Sheet.GridStepX = System.Convert.ToDouble(this.GridStep_Edit.Value);
            return this._cacheSymdoc;
        }

        public EntityType PinType()
        {
            EntityType type = (EntityType)this.PinType_Edit.SelectedItem;
            return type;
        }

        public int PinCount()
        {
            return System.Convert.ToInt32(this.PinCount_Edit.Value);
        }

        /// <summary>
        /// Index 0, the first direction item, means horizontal; index 1 or no selection returns
        /// false.
        /// </summary>
        public bool IsHorizon()
        {
            if (this.Direction_Edit.SelectedIndex == 0)
                return true;
            else
                return false;
        }

        public override void Refresh()
        {
            // A new copy replaces the cache, dropping values written by an earlier UpdatedSymDoc;
            // if the design now has no symbol document the old cache is kept.
            this.SetCopySymbolDocument();

            if (this.CanWork() != true)
                return;

            // Only name and number are reloaded; grid step, direction, count and pin type keep
            // their current values.
            this.PinName_Edit.Text = this._cacheSymdoc.PrefixPinName;
            this.PinNumber_Edit.Properties.MaxValue = Math.Max(this.PinNumber_Edit.Properties.MaxValue, this._cacheSymdoc.NumOfPinCreated + 1);
            this.PinNumber_Edit.Value = this._cacheSymdoc.NumOfPinCreated + 1;
            return;
        }

        #endregion
    }
}
