/*
 * Builds a virtual part number from three code segments shown in large labels: client, section
 * item and engine/area codes; project code plus the fixed C01 box; and the revision.
 * InitDataSetting looks up each code in the project's custom code table, falls back to derived
 * defaults, fills the combos and writes the codes into the small editable boxes. Every edit to a
 * box or combo updates the matching code field and redraws the labels through regCodeValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Presentor.Management;
using DevExpress.XtraEditors;
using WiringSystem.Model;

namespace WiringSystem.Presentor.Gui
{
    public partial class VirtualPartNumberForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Context passed in by the caller; InitDataSetting reads client, project name, section
        /// item name and manufacturing revision from these on every run.
        /// </summary>
        private Presentor.Management.Project m_CurrProject;
        private Presentor.Management.SectionItem m_CurrSectionItem;
        private Presentor.Management.Revision m_CurrRevision;

        /// <summary>
        /// Current code segments that the labels show; the change handlers keep them in step with
        /// the boxes and combos.
        /// </summary>
        public string _ClientCode = null;
        public string _SecItmCode = null;
        public string _EngAraCode = null;
        public string _ProjctCode = null;
        public string _RevisnCode = null;

        /// <summary>
        /// Parallel arrays: the combo lists the names, and the code at the same index goes into the
        /// part number, so both arrays must keep the same length and order.
        /// </summary>
        string[] EngineName = { "구분없음", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9"  };
        string[] EngineCode = { "X", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };

        string[] AreaName = { "구분없음", "DOM(내수)", "GEN(일반)", "MES(중동)", "EUR(유럽)", "AUS(호주)", "CANADA(캐나다)", "USA(미국)", "RUS(러시아)", "CHINA(중국)", "BRZ(브라질)", "NAS(북미)", "대만" };
        string[] AreaCode = { "X", "K", "G", "M", "E", "A", "D", "U", "R", "C", "B", "N", "T" };


        public VirtualPartNumberForm(Presentor.Management.Project CurrProject, Presentor.Management.SectionItem CurrSectionItem, Presentor.Management.Revision CurrRevision)
        {
            InitializeComponent();
            m_CurrProject = CurrProject;
            m_CurrSectionItem = CurrSectionItem;
            m_CurrRevision = CurrRevision;

            // Must follow InitializeComponent, because it fills controls that only exist after
            // that call.
            InitDataSetting();
        }
        private void InitDataSetting()
        {
            var CodeTables = HarnessAppSettings.ProjectDB.Items<Presentor.Management.ProjectCustomCode>();
            var codes = (from code in CodeTables select new CodeTable { Category=code.Category, Name=code.Name, Code=code.CustomCode }).ToList();

            _ClientCode = "";
            // Every match overwrites the previous one, so if several rows share a name, the last
            // one wins.
            foreach (var code in codes.Where(code => code.Category.Equals("Client") && code.Name.Equals(m_CurrProject.Client)))
            {
                _ClientCode = code.Code;
            }
            // Without a client mapping, the first character of the client name is used.
            if (_ClientCode == "") _ClientCode = m_CurrProject.Client.Substring(0,1);

            _SecItmCode = "";
            foreach (var code in codes.Where(code => code.Category.Equals("SectionItem") && code.Name.Equals(m_CurrSectionItem.Name)))
            {
                _SecItmCode = code.Code;
            }
            if (_SecItmCode == "") _SecItmCode = "XX";
            _ProjctCode = "";
            foreach (var code in codes.Where(code => code.Category.Equals("Model") && code.Name.Equals(m_CurrProject.Name)))
            {
                _ProjctCode = code.Code;
            }
            // Without a model mapping, the first two characters of the project name are used.
            if (_ProjctCode == "") _ProjctCode = m_CurrProject.Name.Substring(0, 2);
            _RevisnCode = m_CurrRevision.ManufacturingRevision;

            var cmb = this.Cb_Engine.Properties.Items;
            var cmb2 = this.Cb_Region.Properties.Items;
            cmb.BeginUpdate();
            cmb2.BeginUpdate();
            try
            {
                cmb.Clear();
                cmb2.Clear();
                cmb.AddRange(EngineName);
                cmb2.AddRange(AreaName);
            }
            finally
            {
                cmb.EndUpdate();
                cmb2.EndUpdate();
            }

            // Selecting index 0 in Cb_Engine while Cb_Region is still unselected (-1) is skipped
            // by the handler guard; the Cb_Region selection then computes the code.
            Cb_Engine.SelectedIndex = 0;
            Cb_Region.SelectedIndex = 0;
            // Index 0 in both combos gives "X" + "X" = "XX"; engine index 3 with area index 1
            // would give "2K".
            _EngAraCode = EngineCode[Cb_Engine.SelectedIndex] + AreaCode[Cb_Region.SelectedIndex];
            this.Tx_CarMaker.Text = m_CurrProject.Client;
            this.Tx_SecItem.Text = m_CurrSectionItem.Name;
            this.Tx_Project.Text = m_CurrProject.Name;
            this.Tx_Revision.Text = _RevisnCode;
            // Assigning the vl_ boxes raises their EditValueChanged handlers when the value
            // changes, which copy the text back and redraw the labels.
            this.vl_Client.Text = _ClientCode;
            this.vl_Project.Text = _ProjctCode;
            this.vl_Revision.Text = _RevisnCode;
            this.vl_SecItem.Text = _SecItmCode;
        }

        private void btn_Refresh_Click(object sender, EventArgs e)
        {
            // Reruns the lookups, so manual edits in the vl_ boxes and the combo choices are
            // discarded before the labels are redrawn.
            InitDataSetting();
            regCodeValue();
        }
        private void regCodeValue()
        {
            // With client "H", section "XX" and engine/area "XX", the front label reads "HXXX";
            // project "AB" with C01 gives a rear label of "ABC01".
            label_FrontPno.Text = _ClientCode + _SecItmCode + _EngAraCode;
            label_RearPno.Text = _ProjctCode + this.Tx_C01.Text;
            label_Revision.Text = _RevisnCode;
        }
        private void Cb_Engine_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Either combo is -1 while its items are cleared or not yet selected, and indexing the
            // code arrays with -1 would throw.
            if (Cb_Engine.SelectedIndex < 0 || Cb_Region.SelectedIndex < 0) return;
            _EngAraCode = EngineCode[Cb_Engine.SelectedIndex] + AreaCode[Cb_Region.SelectedIndex];
            regCodeValue();
        }
        private void Cb_Region_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Cb_Engine.SelectedIndex < 0 || Cb_Region.SelectedIndex < 0) return;
            _EngAraCode = EngineCode[Cb_Engine.SelectedIndex] + AreaCode[Cb_Region.SelectedIndex];
            regCodeValue();
        }
        private void vl_Client_EditValueChanged(object sender, EventArgs e)
        {
            _ClientCode = this.vl_Client.Text;
            regCodeValue();
        }
        private void vl_SecItem_EditValueChanged(object sender, EventArgs e)
        {
            _SecItmCode = this.vl_SecItem.Text;
            regCodeValue();
        }
        private void vl_Project_EditValueChanged(object sender, EventArgs e)
        {
            _ProjctCode = this.vl_Project.Text;
            regCodeValue();
        }
        private void vl_Revision_EditValueChanged(object sender, EventArgs e)
        {
            _RevisnCode = this.vl_Revision.Text;
            regCodeValue();
        }
        /// <summary>
        /// Any keystroke in a vl_ box enables Refresh so the typed codes can be reset.
        /// </summary>
        private void vl_Text_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.btn_Refresh.Enabled = true;
        }

        /// <summary>
        /// Flattened copy of a custom code row; the constructor defaults keep Category and Name
        /// non-null for Equals.
        /// </summary>
        class CodeTable
        {
            public CodeTable() { Category = ""; Name = ""; Code = ""; }
            public string Category { get; set; }
            public string Name { get; set; }
            public string Code { get; set; }
        }


    }
}
