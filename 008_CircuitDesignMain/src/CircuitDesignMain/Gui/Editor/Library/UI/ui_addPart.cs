/*
 * Declares a DevExpress form whose fields hold its layout containers (a center panel, a tab
 * control with two pages, table layout panels) and its labels, text, combo-box and button editors.
 * Many editors are public, so code outside the form can read or set their values directly. The
 * form also keeps a string and a public DataTable. Its Dispose override releases the designer's
 * component container before handing disposal to the base form.
 */
using System.Data;
using System.Windows.Forms;
// using CircuitDesign.Model.EditDocumentModel; (no file declares this namespace)
// using CircuitDesign.Model.ImplPartInfoModel; (no file declares this namespace)
// using CircuitDesign.Model.PartInfoModel; (no file declares this namespace)
// using CircuitDesignMain.Enum.LibraryEnum; (no file declares this namespace)

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab;


namespace CircuitDesignMain.Gui.Editor.Library.UI {
    public partial class ui_addPart : XtraForm {
        /// <summary>
        /// Panel typed as a DevExpress PanelControl; its role in the layout is set where the
        /// controls are built, not in these declarations.
        /// </summary>
        private PanelControl centerPanel;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel PartTableLayout;
        /// <summary>
        /// Public editor: any holder of a ui_addPart reference can read or change its value without
        /// going through the form.
        /// </summary>
        public ComboBoxEdit te_PartNo;
        /// <summary>
        /// Public layout panel, so outside code can reach the container itself as well as the
        /// editors.
        /// </summary>
        public TableLayoutPanel CsaTableLayout;
        public TextEdit te_CSA_special;
        public TextEdit te_AWG;
        private LabelControl lb_sq;
        private LabelControl lb_AWG;
        private LabelControl lb_PartNo;
        public TextEdit te_InSideDia;
        public ButtonEdit be_Image;
        private LabelControl lb_Image;
        private LabelControl lb_Rev;
        private LabelControl labelControl10;
        public TextEdit te_Rev;
        private LabelControl lb_Cost;
        private LabelControl lb_Description;
        public TextEdit te_Description;
        public ComboBoxEdit cb_SubType;
        public TextEdit te_Material;
        private LabelControl lb_Color;
        private LabelControl lb_InSideDia;
        private LabelControl lb_Material;
        private LabelControl lb_CSA;
        private LabelControl lb_Manufacturer;
        private LabelControl lb_OutSideDia;
        public TextEdit te_Manufacturer;
        public TextEdit te_Cost;
        public ButtonEdit be_Color;
        public TextEdit te_OutSideDia;
        /// <summary>
        /// ComboBoxEdit offers its items in a drop-down; with its default settings the user may
        /// also type free text.
        /// </summary>
        public ComboBoxEdit cb_unit;
        private LabelControl labelControl2;
        private TableLayoutPanel tableLayoutPanel1;
        public TextEdit te_PartName;
        public TextEdit te_SerialName;
        private LabelControl lb_SerialName;
        public TextEdit textEdit1;
        private LabelControl labelControl1;
        public TextEdit te_CustomerNo;
        private LabelControl lb_PartName;
        public LabelControl lb_Cavity;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        public TextEdit textEdit2;
        public TextEdit textEdit3;
        private LabelControl labelControl5;
        public TextEdit textEdit4;
        public ComboBoxEdit comboBoxEdit1;
        private LabelControl lb_SubType;
        public TextEdit te_Cavity;
        public TextEdit textEdit5;
        private LabelControl labelControl6;
        public ButtonEdit buttonEdit1;
        private LabelControl labelControl7;
        private LabelControl lb_CustomerNo;
        private LabelControl lb_SerialNo;
        public TextEdit te_SerialNo;
        private TableLayoutPanel tableLayoutPanel3;
        private PanelControl panelControl1;
        private SimpleButton simpleButton1;
        private string _pname;
        /// <summary>
        /// Public DataTable field; callers can assign or swap the table at any time, and the form
        /// does nothing to keep it in step with the editors.
        /// </summary>
        public DataTable _dt;
        // The designer's components container (its Designer file, a repeat of these fields, stays out).
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs with disposing true from an explicit Dispose call and false from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Managed components are released only on the explicit path. The null check covers a
            // form that never created the container.
            if (disposing && components != null) {
                components.Dispose();
            }
            // Called last, so the base form frees its own resources after the container's
            // components are released.
            base.Dispose(disposing);
        }
    }
}
