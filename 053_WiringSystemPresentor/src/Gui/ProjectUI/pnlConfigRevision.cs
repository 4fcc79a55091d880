/*
 * A WinForms user control that edits one wiring revision in a single-record vertical grid, with
 * general data, BOM settings and tape ratios, and turns the grid back into Revision objects.
 * InitCellValues must run first. It fills the tape material and tape config combo boxes, hooks up
 * the file-picker buttons and sets default cells. For a known id it also loads the stored revision
 * into the cells and reads the slash flag that later controls wire-list parsing.
 * GetUpdateRevision, GetPasteRevision and GetNewRevision then read the same cells and convert
 * ratio labels to numeric pairs through getTapeRatio, each building its revision differently.
 * InitCellValues converts stored numbers back into the same labels, so both mappings must stay in
 * step with the ratio combo items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lemonade.Core;
using WiringSystem.Model;
using Lemonade;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;

using WiringSystem.Presentor.Tool;

namespace WiringSystem.Presentor.Gui.ProjectUI
{
    /// <summary>
    /// Every value lives in column 0 of one grid row, because the grid shows a single record; the
    /// Get methods read those cells and never keep their own copy of the edited data.
    /// </summary>
    public class pnlConfigRevision : UserControl
    {
        /// <summary>
        /// Tape material codes shown in the default tape combo, filled by InitTapeLoad and sorted.
        /// </summary>
        private readonly List<string> m_tappingMaterials = new List<string>();
        /// <summary>
        /// Tape config set names in the order the BOM manager database returns them; the first
        /// entry is the fallback config when none is chosen or stored.
        /// </summary>
        private readonly List<string> m_tapeConfigList = new List<string>(); 
        /// <summary>
        /// Stays false unless InitCellValues finds a stored revision for the id; it is later passed
        /// to GetWireListData for both update and new revisions.
        /// </summary>
        private bool m_bySlash;
        private System.ComponentModel.IContainer components = null;
        public pnlConfigRevision()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults are written before the early return on an empty id, so a caller without an id
        /// still gets connector adjust Plus, tape calc Auto, twist spot on and twist tendril off.
        /// The button handlers are subscribed on each call.
        /// </summary>
        public void InitCellValues(DbOperationType op, string id)
        {
            InitTapeLoad();
            foreach (string str in m_tappingMaterials)
            {
                m_ridefaultTape.Items.Add(str);
            }
            foreach (var str in m_tapeConfigList)
            {
                m_tapeConfig.Items.Add(str);
            }
            m_ribeWireList.ButtonClick += WireList_ButtonClick;
            m_ribePartNumberList.ButtonClick += PartNumberList_ButtonClick;
            m_vGridControl.SetCellValue(m_rowConnectorAdj, 0, (int)ConnectorAdjustPosition.Plus);
            m_vGridControl.SetCellValue(m_rowTapeCalcOption, 0, (int)TapCalcOption.Auto);
            m_vGridControl.SetCellValue(m_rowTwistSpot, 0, true);
            m_vGridControl.SetCellValue(m_rowTwistTendril, 0, false);
            var rm = new MongoRepository.MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);
            // With no id nothing is loaded, m_bySlash keeps its value and the Delete row lock
            // below is never reached.
            if (string.IsNullOrEmpty(id)) return;
            var revision = rm.GetById(id);
            if (revision != null)
                m_bySlash = HarnessProjectHelper.GetWireCodeBySlash(revision);
            // A Create needs at least one loaded tape config name, because entry 0 of the list is
            // written into the config cell.
            if (op == DbOperationType.Create)
            {
                m_vGridControl.SetCellValue(m_rowDefaultTape, 0, "B");
                m_vGridControl.SetCellValue(m_rowConfig, 0, m_tapeConfigList[0]);
            }
            else if (revision != null)
            {
                var tappingMaterial = revision.DefaultTapeMaterial;
                // An empty stored config name falls back to the first config in the list.
                string tappingConfig = string.IsNullOrEmpty(revision.TapeConfigSetName)
                    ? m_tapeConfigList[0]
                    : revision.TapeConfigSetName;
                var twistTendril = revision.TwistTendril;
                m_vGridControl.SetCellValue(m_rowName, 0, revision.ManufacturingRevision);
                m_vGridControl.SetCellValue(m_rowDescription, 0, revision.Description);
                m_vGridControl.SetCellValue(m_rowTwistSpot, 0, revision.ConfigTwistSpot);
                m_vGridControl.SetCellValue(m_rowTwistTendril, 0, twistTendril);
                m_vGridControl.SetCellValue(m_rowDefaultTape, 0, tappingMaterial);
                m_vGridControl.SetCellValue(m_rowTapeCalcOption, 0, revision.TapCalcOption);
                m_vGridControl.SetCellValue(m_rowConnectorAdj, 0, revision.ConnectorAdj);
                m_vGridControl.SetCellValue(m_rowConfig, 0, tappingConfig);

                // Each stored pair is turned back into a label from its first item, using exact
                // equality against the same literals getTapeRatio produces. For example, 0.7 gives
                // "3:7". Any value not in the list, including 0, gives "25mm Only".
                foreach (var ratio in revision.TapeRatios)
                {
                    double bValue = ratio.Value.FirstItem;
                    string aValue = "";

                    if (bValue.Equals(1)) aValue = "19mm Only";
                    else if (bValue.Equals(0.9)) aValue = "1:9";
                    else if (bValue.Equals(0.8)) aValue = "2:8";
                    else if (bValue.Equals(0.7)) aValue = "3:7";
                    else if (bValue.Equals(0.6)) aValue = "4:6";
                    else if (bValue.Equals(0.5)) aValue = "5:5";
                    else if (bValue.Equals(0.4)) aValue = "6:4";
                    else if (bValue.Equals(0.3)) aValue = "7:3";
                    else if (bValue.Equals(0.2)) aValue = "8:2";
                    else if (bValue.Equals(0.1)) aValue = "9:1";
                    else aValue = "25mm Only";

                    // One entry can fill more than one row. If the default tape is "P", the same
                    // label goes to both the Default Tape row and the PE row. A "Q" entry is never
                    // read back, since saving always makes it equal to "P".
                    if (ratio.Key == revision.DefaultTapeMaterial)
                    {
                        m_vGridControl.SetCellValue(m_rowVTARatio, 0, aValue);
                    }

                    if (ratio.Key == "P")
                    {
                        m_vGridControl.SetCellValue(m_rowPETapeRatio, 0, aValue);
                    }

                    if (ratio.Key == "H")
                    {
                        m_vGridControl.SetCellValue(m_rowHTapeRatio, 0, aValue);
                    }
                } 
            }
            // Delete keeps the fields visible but blocks picking new spreadsheet files.
            if (op == DbOperationType.Delete)
            {
                m_rowWireList.Enabled = false;
                m_rowPartNumberList.Enabled = false;
            }
        }

        /// <summary>
        /// Loads combo sources from the part and BOM manager databases; InitCellValues then copies
        /// both lists into the editors.
        /// </summary>
        private void InitTapeLoad()
        {
            // The query is deferred, so the Contains test runs per tape while the list grows, and
            // each material code is added only once even if many tapes share it.
            var tappingMaterialCodes = from t in HarnessAppSettings.PartDB.Parts<Tape>() where !m_tappingMaterials.Contains(t.MaterialCode) select t;
            if (tappingMaterialCodes != null)
            {
                foreach (var tappingMaterialCode in tappingMaterialCodes)
                {
                    m_tappingMaterials.Add(tappingMaterialCode.MaterialCode);
                }
            }
            // Sorted with the default string comparer, so the combo shows codes in that order, not
            // database order.
            m_tappingMaterials.Sort();

            // Config names are appended without a duplicate check.
            IList<MFGTapeManager> tapeConfigs = HarnessAppSettings.BomManagerDB.Items<MFGTapeManager>();
            foreach (var tape in tapeConfigs)
            {
                m_tapeConfigList.Add(tape.name);
            }
        }

        /// <summary>
        /// Raised by the wire list row's button editor; hooked up in InitCellValues.
        /// </summary>
        void WireList_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            AddWireListPath();
        }

        /// <summary>
        /// Raised by the part number row's button editor; hooked up in InitCellValues.
        /// </summary>
        void PartNumberList_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            AddPartNumberListPath();
        }

        /// <summary>
        /// Stores only the chosen path; the workbook is read later by GetUpdateRevision or
        /// GetNewRevision.
        /// </summary>
        private void AddWireListPath()
        {
            var openFile = new System.Windows.Forms.OpenFileDialog
            {
                Filter = "Excel통합문서|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx",
                Title = "Wire List Select"
            };
            openFile.ShowDialog();
            // A cancelled dialog leaves FileName empty, so the cell keeps its previous path.
            if (string.IsNullOrEmpty(openFile.FileName)) return;
            // The cell write is wrapped in a data-update block so the grid applies it as one
            // change.
            m_vGridControl.BeginDataUpdate();
            m_vGridControl.SetCellValue(m_rowWireList, 0, openFile.FileName);
            m_vGridControl.EndDataUpdate();
        }
        
        /// <summary>
        /// Same flow as AddWireListPath, but for the part number workbook path.
        /// </summary>
        private void AddPartNumberListPath()
        {
            var openFile = new System.Windows.Forms.OpenFileDialog
            {
                Filter = "Excel통합문서|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx",
                Title = "PartNumber List Select"
            };
            openFile.ShowDialog();
            if (string.IsNullOrEmpty(openFile.FileName)) return;
            m_vGridControl.BeginDataUpdate();
            m_vGridControl.SetCellValue(m_rowPartNumberList, 0, openFile.FileName);
            m_vGridControl.EndDataUpdate();
        }

        /// <summary>
        /// Builds a copy of oldRevision with the grid's values applied. All cells are read before
        /// validation, and the bool and int cells are unboxed directly, so those cells must hold
        /// values. It shows a stop message and returns null when oldRevision is null or the name is
        /// empty.
        /// </summary>
        public Revision GetUpdateRevision(Revision oldRevision )
        {
            var wireListPath = m_vGridControl.GetCellValue(m_rowWireList, 0) as string;
            var partNumberPath = m_vGridControl.GetCellValue(m_rowPartNumberList, 0) as string;
            var ManufacturingRevision = m_vGridControl.GetCellValue(m_rowName, 0) as string;
            var description = m_vGridControl.GetCellValue(m_rowDescription, 0) as string;
            var twistSpot = (bool)m_vGridControl.GetCellValue(m_rowTwistSpot, 0);
            var twistTendril = (bool)m_vGridControl.GetCellValue(m_rowTwistTendril, 0);
            var defaultTape = m_vGridControl.GetCellValue(m_rowDefaultTape, 0) as string;
            int connectorAdj = (int)m_vGridControl.GetCellValue(m_rowConnectorAdj, 0);
            int TapCalcOption = (int)m_vGridControl.GetCellValue(m_rowTapeCalcOption, 0);
            var tapingConfig = m_vGridControl.GetCellValue(m_rowConfig, 0) as string;

            // Maps a tape material key to a (first, 1 - first) ratio pair from getTapeRatio.
            var dictionary = new Dictionary<string, Lemonade.Pair<double, double>>();

            var vtaRatio = m_vGridControl.GetCellValue(m_rowVTARatio, 0) as string;
            Pair<double, double> VTAPair = getTapeRatio(vtaRatio);
            // The default tape entry is added first, and the indexer writes below overwrite it
            // when the default tape is P, Q or H. For example, with default "H", Default Tape
            // "3:7" and H Tape "5:5", the "H" entry ends as (0.5, 0.5).
            if (!string.IsNullOrEmpty(defaultTape)) dictionary.Add(defaultTape ,VTAPair);

            var peRatio = m_vGridControl.GetCellValue(m_rowPETapeRatio, 0) as string;
            Pair<double, double> PEPair = getTapeRatio(peRatio);
            // "Q" always gets the same pair as "P".
            dictionary["P"] = PEPair;
            dictionary["Q"] = PEPair;

            var hRatio = m_vGridControl.GetCellValue(m_rowHTapeRatio, 0) as string;
            Pair<double, double> HPair = getTapeRatio(hRatio);
            dictionary["H"] = HPair;

            int msg = -1;
            if (oldRevision == null)
                msg = (int)FUNMESSAGE.REVISION_NULL;

            // The name is checked only when the first check passed, so at most one message is
            // shown.
            if(msg<0)
                if (string.IsNullOrEmpty(ManufacturingRevision))
                    msg = (int)FUNMESSAGE.REVISION_REVISION_EMPTY;

            if (msg > 0)
            {
                var reMsg = HarnessAppSettings.ErrorMessageLib.MFG.Message(msg);
                XtraMessageBox.Show(reMsg.Content, reMsg.Section, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }

            // The constructor starts from oldRevision, and the assignments below replace single
            // fields.
            var revision = new Revision(oldRevision);

            // Both workbook paths are parsed here. A null result keeps the old list on the copied
            // revision.
            var wireList = DesignDataExcelInput.GetWireListData(wireListPath, m_bySlash, true);
            var partNumber = DesignDataExcelInput.GetPartListData(partNumberPath, true);
            if (wireList != null)
            {
                // Ferrite core data is carried from the previous wire list into the newly parsed
                // one before the swap.
                DesignDataExcelInput.SetFerriteCore(revision.WireList, wireList);
                revision.WireList = wireList;
            }
            if (partNumber != null)
            {
                // Per-part wire counts are computed against revision.WireList, which is already
                // the new list when a wire list was parsed.
                DesignDataExcelInput.WireCountPerPartnumber(partNumber, revision.WireList);
                revision.PartList = partNumber;
            }
            // Unlike the paste and new paths, the name is stored as typed, without Trim.
            revision.ManufacturingRevision = ManufacturingRevision;
            // An empty description keeps the one copied from oldRevision.
            if (!string.IsNullOrEmpty(description)) revision.Description = description;
            revision.ConfigTwistSpot = twistSpot;
            revision.TwistTendril = twistTendril;
            revision.DefaultTapeMaterial = defaultTape;
            revision.TapeRatios = dictionary;
            revision.ConnectorAdj = connectorAdj;
            revision.TapCalcOption = TapCalcOption;
            revision.TapeConfigSetName = tapingConfig;
            return revision;
        }

        /// <summary>
        /// Returns null when the config cell is empty or holds a non-string value.
        /// </summary>
        public string getTapeConfigName()
        {
           return  m_vGridControl.GetCellValue(m_rowConfig, 0) as string;
        }

        /// <summary>
        /// Builds a fresh revision for sectionItemID from the grid settings, taking only ECONo from
        /// oldRevision. It imports no wire or part lists and validates before reading the other
        /// cells. It returns null after a stop message when oldRevision is null or the name is
        /// empty.
        /// </summary>
        public Revision GetPasteRevision(Revision oldRevision, bool fbdRev, string sectionItemID)
        {
            int msg = -1;
            if (oldRevision == null)
                msg = (int)FUNMESSAGE.REVISION_NULL;
            var ManufacturingRevision = m_vGridControl.GetCellValue(m_rowName, 0) as string;
            if (msg < 0)
                if (string.IsNullOrEmpty(ManufacturingRevision))
                    msg = (int)FUNMESSAGE.REVISION_REVISION_EMPTY;
            if (msg > 0)
            {
                var reMsg = HarnessAppSettings.ErrorMessageLib.MFG.Message(msg);
                XtraMessageBox.Show(reMsg.Content, reMsg.Section, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }

            var description = m_vGridControl.GetCellValue(m_rowDescription, 0) as string;
            var twistSpot = (bool)m_vGridControl.GetCellValue(m_rowTwistSpot, 0);
            var twistTendril = (bool)m_vGridControl.GetCellValue(m_rowTwistTendril, 0);
            var defaultTape = m_vGridControl.GetCellValue(m_rowDefaultTape, 0) as string;
            int connectorAdj = (int)m_vGridControl.GetCellValue(m_rowConnectorAdj, 0);
            int TapCalcOption = (int)m_vGridControl.GetCellValue(m_rowTapeCalcOption, 0);
            var tapingConfig =  m_vGridControl.GetCellValue(m_rowConfig, 0) as string;
            var dictionary = new Dictionary<string, Lemonade.Pair<double, double>>();
            var vtaRatio = m_vGridControl.GetCellValue(m_rowVTARatio, 0) as string;
            Pair<double, double> VTAPair = getTapeRatio(vtaRatio);
            // The same key rules as in GetUpdateRevision apply: P, Q and H overwrite a default
            // tape entry with the same key.
            if (!string.IsNullOrEmpty(defaultTape)) dictionary.Add(defaultTape, VTAPair);
            var peRatio = m_vGridControl.GetCellValue(m_rowPETapeRatio, 0) as string;
            Pair<double, double> PEPair = getTapeRatio(peRatio);
            dictionary["P"] = PEPair;
            dictionary["Q"] = PEPair;

            var hRatio = m_vGridControl.GetCellValue(m_rowHTapeRatio, 0) as string;
            Pair<double, double> HPair = getTapeRatio(hRatio);
            dictionary["H"] = HPair;

            // CreateDate is local time formatted with the current culture. Category is FBD or MFG
            // according to fbdRev.
            var i_revision = new Revision(sectionItemID)
            {
                ManufacturingRevision = ManufacturingRevision,
                Description = description,
                ConfigTwistSpot = twistSpot,
                TwistTendril = twistTendril,
                Category = fbdRev ? DesignCategory.FBD.ToString() : DesignCategory.MFG.ToString(),
                ECONo = oldRevision.ECONo,               
                CreateDate = DateTime.Now.ToString(),
                DefaultTapeMaterial = defaultTape,
                TapeRatios = dictionary,
                ConnectorAdj = connectorAdj,
                TapCalcOption = TapCalcOption,
                TapeConfigSetName = tapingConfig

            };
            // The emptiness check ran on the untrimmed name, so a name made only of spaces passes
            // the check and is stored as an empty string.
            i_revision.ManufacturingRevision = i_revision.ManufacturingRevision.Trim();
            return i_revision;
        }

        /// <summary>
        /// Builds a new revision under parentId, with wire and part lists read from the chosen
        /// workbooks. Each failed check shows its own message, so up to three boxes can appear, and
        /// the method still goes on to build and return a revision.
        /// </summary>
        public Revision GetNewRevision(string parentId, bool fbdRev)
        {
            int msg = -1;
            var wireListPath = m_vGridControl.GetCellValue(m_rowWireList, 0) as string;
            var partNumberPath = m_vGridControl.GetCellValue(m_rowPartNumberList, 0) as string;
            var ManufacturingRevision = m_vGridControl.GetCellValue(m_rowName, 0) as string;
            var description = m_vGridControl.GetCellValue(m_rowDescription, 0) as string;
            var twistSpot = (bool)m_vGridControl.GetCellValue(m_rowTwistSpot, 0);
            var twistTendril = (bool)m_vGridControl.GetCellValue(m_rowTwistTendril, 0);
            var defaultTape = m_vGridControl.GetCellValue(m_rowDefaultTape, 0) as string;
            int connectorAdj = (int)m_vGridControl.GetCellValue(m_rowConnectorAdj, 0);
            int TapCalcOption = (int)m_vGridControl.GetCellValue(m_rowTapeCalcOption, 0);
            var tapingConfig =  m_vGridControl.GetCellValue(m_rowConfig, 0) as string;
            var dictionary = new Dictionary<string, Lemonade.Pair<double, double>>();
            var vtaRatio = m_vGridControl.GetCellValue(m_rowVTARatio, 0) as string;
            Pair<double, double> VTAPair = getTapeRatio(vtaRatio);
            // Unlike the other two builders, the default ratio is always stored under the fixed
            // key "B", whatever material is in the default tape cell.
            dictionary.Add("B", VTAPair);
            var peRatio = m_vGridControl.GetCellValue(m_rowPETapeRatio, 0) as string;
            Pair<double, double> PEPair = getTapeRatio(peRatio);
            dictionary.Add("P", PEPair);
            dictionary.Add("Q", PEPair);

            var hRatio = m_vGridControl.GetCellValue(m_rowHTapeRatio, 0) as string;
            Pair<double, double> HPair = getTapeRatio(hRatio);
            dictionary.Add("H", HPair);

            if (string.IsNullOrEmpty(ManufacturingRevision))
            {
                msg = (int)FUNMESSAGE.REVISION_REVISION_EMPTY;
                var reMsg = HarnessAppSettings.ErrorMessageLib.MFG.Message(msg);
                XtraMessageBox.Show(reMsg.Content, reMsg.Section, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            if (string.IsNullOrEmpty(defaultTape))
            {
                msg = (int)FUNMESSAGE.REVISION_MATERIAL_EMPTY;
                var reMsg = HarnessAppSettings.ErrorMessageLib.MFG.Message(msg);
                XtraMessageBox.Show(reMsg.Content, reMsg.Section, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            if (string.IsNullOrEmpty(tapingConfig))
            {
                msg = (int)FUNMESSAGE.REVISION_TAPECONFIG_EMPTY;
                var reMsg = HarnessAppSettings.ErrorMessageLib.MFG.Message(msg);
                XtraMessageBox.Show(reMsg.Content, reMsg.Section, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            var wireList = DesignDataExcelInput.GetWireListData(wireListPath, m_bySlash, true);
            var partNumber = DesignDataExcelInput.GetPartListData(partNumberPath, true);

            // Null parse results become empty lists, so WireCountPerPartnumber and the new
            // revision always receive non-null lists.
            if (wireList == null)
                wireList = new List<WiringSystem.Presentor.Management.WireList>();

            if (partNumber == null)
                partNumber = new List<WiringSystem.Presentor.Management.PartList>();

            DesignDataExcelInput.WireCountPerPartnumber(partNumber, wireList);
            // WireList and PartList here are the freshly parsed or empty lists; nothing is carried
            // over from an earlier revision.
            var revision = new Revision
            {
                ParentSectionItemId = parentId,
                ManufacturingRevision = ManufacturingRevision,
                Description = description,
                WireList = wireList,
                PartList = partNumber,
                ConfigTwistSpot = twistSpot,
                TwistTendril = twistTendril,
                Category = fbdRev ? DesignCategory.FBD.ToString() : DesignCategory.MFG.ToString(),
                DefaultTapeMaterial = defaultTape,
                TapeRatios = dictionary,
                ConnectorAdj = connectorAdj,
                TapCalcOption = TapCalcOption,
                TapeConfigSetName = tapingConfig
            };

            revision.ManufacturingRevision = revision.ManufacturingRevision.Trim();
            return revision;
        }

        /// <summary>
        /// Maps a ratio label to (first, 1 - first). For example, "3:7" gives (0.7, about 0.3) and
        /// "19mm Only" gives (1, 0). A null or unknown label matches no case and gives (0, 1), the
        /// same as "25mm Only".
        /// </summary>
        private Pair<double, double> getTapeRatio(string bValue)
        {
            double aValue = 0;
            switch (bValue)
            {
                case "19mm Only":
                    {
                        aValue = (double)1; break;
                    }
                case "1:9":
                    {
                        aValue = 0.9; break;
                    }
                case "2:8":
                    {
                        aValue = 0.8; break;
                    }
                case "3:7":
                    {
                        aValue = 0.7; break;
                    }
                case "4:6":
                    {
                        aValue = 0.6; break;
                    }
                case "5:5":
                    {
                        aValue = 0.5; break;
                    }
                case "6:4":
                    {
                        aValue = 0.4; break;
                    }
                case "7:3":
                    {
                        aValue = 0.3; break;
                    }
                case "8:2":
                    {
                        aValue = 0.2; break;
                    }
                case "9:1":
                    {
                        aValue = 0.1; break;
                    }
                case "25mm Only":
                    {
                        aValue = (double)0; break;
                    }
            }
            // The second item is derived by subtraction, so it can carry double rounding, such as
            // 1 - 0.7.
            Pair<double, double> ratio = new Pair<double, double>(aValue, (double)1 - aValue);
            return ratio;
        }

        /// <summary>
        /// Disposes designer components only when called from Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_vGridControl = new DevExpress.XtraVerticalGrid.VGridControl();
            this.m_ritName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.repositoryItemBreadCrumbEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemBreadCrumbEdit();
            this.m_ribeWireList = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.m_ribePartNumberList = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.m_rimeDescription = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.m_riteConnectorAdj = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.m_rirgTapCalcOption = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.m_rirgConnectorAdj = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.m_riteMidStripLen = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.m_ricbTwistSpot = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.m_ridefaultTape = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.m_tapeRatios = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.m_tapeConfig = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.m_ricbTwistTendril = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.category = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.m_rowName = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.m_rowWireList = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.m_rowPartNumberList = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.m_rowDescription = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.category1 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.m_rowConnectorAdj = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.m_rowTapeCalcOption = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.m_rowTwistSpot = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.m_rowTwistTendril = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.m_rowDefaultTape = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.m_rowConfig = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.category2 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.m_rowVTARatio = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.m_rowPETapeRatio = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.m_rowHTapeRatio = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            ((System.ComponentModel.ISupportInitialize)(this.m_vGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ritName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBreadCrumbEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ribeWireList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ribePartNumberList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rimeDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_riteConnectorAdj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rirgTapCalcOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rirgConnectorAdj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_riteMidStripLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ricbTwistSpot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ridefaultTape)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tapeRatios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tapeConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ricbTwistTendril)).BeginInit();
            this.SuspendLayout();
            // 
            // m_vGridControl
            // 
            this.m_vGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_vGridControl.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            this.m_vGridControl.Location = new System.Drawing.Point(0, 0);
            this.m_vGridControl.Name = "m_vGridControl";
            this.m_vGridControl.RecordWidth = 102;
            this.m_vGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_ritName,
            this.repositoryItemColorEdit1,
            this.repositoryItemBreadCrumbEdit1,
            this.m_ribeWireList,
            this.m_ribePartNumberList,
            this.m_rimeDescription,
            this.m_riteConnectorAdj,
            this.m_rirgTapCalcOption,
            this.m_rirgConnectorAdj,
            this.m_riteMidStripLen,
            this.m_ricbTwistSpot,
            this.m_ridefaultTape,
            this.m_tapeRatios,
            this.m_tapeConfig,
            this.m_ricbTwistTendril});
            this.m_vGridControl.RowHeaderWidth = 98;
            this.m_vGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.category,
            this.category1,
            this.category2});
            this.m_vGridControl.Size = new System.Drawing.Size(333, 322);
            this.m_vGridControl.TabIndex = 0;
            // 
            // m_ritName
            // 
            this.m_ritName.AutoHeight = false;
            this.m_ritName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.m_ritName.MaxLength = 2;
            this.m_ritName.Name = "m_ritName";
            // 
            // repositoryItemColorEdit1
            // 
            this.repositoryItemColorEdit1.AutoHeight = false;
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            // 
            // repositoryItemBreadCrumbEdit1
            // 
            this.repositoryItemBreadCrumbEdit1.AutoHeight = false;
            this.repositoryItemBreadCrumbEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemBreadCrumbEdit1.Name = "repositoryItemBreadCrumbEdit1";
            // 
            // m_ribeWireList
            // 
            this.m_ribeWireList.AutoHeight = false;
            this.m_ribeWireList.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_ribeWireList.Name = "m_ribeWireList";
            // 
            // m_ribePartNumberList
            // 
            this.m_ribePartNumberList.AutoHeight = false;
            this.m_ribePartNumberList.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_ribePartNumberList.Name = "m_ribePartNumberList";
            // 
            // m_rimeDescription
            // 
            this.m_rimeDescription.Name = "m_rimeDescription";
            // 
            // m_riteConnectorAdj
            // 
            this.m_riteConnectorAdj.AutoHeight = false;
            this.m_riteConnectorAdj.Name = "m_riteConnectorAdj";
            // 
            // m_rirgTapCalcOption
            // 
            this.m_rirgTapCalcOption.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "자동"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "수동")});
            this.m_rirgTapCalcOption.Name = "m_rirgTapCalcOption";
            // 
            // m_rirgConnectorAdj
            // 
            this.m_rirgConnectorAdj.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "+"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "-"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "없음")});
            this.m_rirgConnectorAdj.Name = "m_rirgConnectorAdj";
            // 
            // m_riteMidStripLen
            // 
            this.m_riteMidStripLen.Appearance.Options.UseTextOptions = true;
            this.m_riteMidStripLen.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_riteMidStripLen.AutoHeight = false;
            this.m_riteMidStripLen.Name = "m_riteMidStripLen";
            // 
            // m_ricbTwistSpot
            // 
            this.m_ricbTwistSpot.AutoHeight = false;
            this.m_ricbTwistSpot.Caption = "";
            this.m_ricbTwistSpot.Name = "m_ricbTwistSpot";
            // 
            // m_ridefaultTape
            // 
            this.m_ridefaultTape.Appearance.Options.UseTextOptions = true;
            this.m_ridefaultTape.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_ridefaultTape.AutoHeight = false;
            this.m_ridefaultTape.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_ridefaultTape.Name = "m_ridefaultTape";
            this.m_ridefaultTape.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // m_tapeRatios
            // 
            this.m_tapeRatios.Appearance.Options.UseTextOptions = true;
            this.m_tapeRatios.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_tapeRatios.AutoHeight = false;
            this.m_tapeRatios.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_tapeRatios.Items.AddRange(new object[] {
            "19mm Only",
            "1:9",
            "2:8",
            "3:7",
            "4:6",
            "5:5",
            "6:4",
            "7:3",
            "8:2",
            "9:1",
            "25mm Only"});
            this.m_tapeRatios.Name = "m_tapeRatios";
            this.m_tapeRatios.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // m_tapeConfig
            // 
            this.m_tapeConfig.Appearance.Options.UseTextOptions = true;
            this.m_tapeConfig.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_tapeConfig.AutoHeight = false;
            this.m_tapeConfig.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_tapeConfig.Name = "m_tapeConfig";
            this.m_tapeConfig.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // m_ricbTwistTendril
            // 
            this.m_ricbTwistTendril.AutoHeight = false;
            this.m_ricbTwistTendril.Caption = "";
            this.m_ricbTwistTendril.Name = "m_ricbTwistTendril";
            // 
            // category
            // 
            this.category.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.m_rowName,
            this.m_rowWireList,
            this.m_rowPartNumberList,
            this.m_rowDescription});
            this.category.Height = 18;
            this.category.Name = "category";
            this.category.Properties.Caption = "일반";
            // 
            // m_rowName
            // 
            this.m_rowName.Appearance.Options.UseTextOptions = true;
            this.m_rowName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_rowName.Height = 18;
            this.m_rowName.Name = "m_rowName";
            this.m_rowName.Properties.Caption = "Revision 번호";
            this.m_rowName.Properties.RowEdit = this.m_ritName;
            // 
            // m_rowWireList
            // 
            this.m_rowWireList.Height = 18;
            this.m_rowWireList.Name = "m_rowWireList";
            this.m_rowWireList.Properties.Caption = "회로 리스트";
            this.m_rowWireList.Properties.RowEdit = this.m_ribeWireList;
            // 
            // m_rowPartNumberList
            // 
            this.m_rowPartNumberList.Height = 18;
            this.m_rowPartNumberList.Name = "m_rowPartNumberList";
            this.m_rowPartNumberList.Properties.Caption = "품번 리스트";
            this.m_rowPartNumberList.Properties.RowEdit = this.m_ribePartNumberList;
            // 
            // m_rowDescription
            // 
            this.m_rowDescription.Height = 52;
            this.m_rowDescription.Name = "m_rowDescription";
            this.m_rowDescription.Properties.Caption = "설명";
            this.m_rowDescription.Properties.RowEdit = this.m_rimeDescription;
            // 
            // category1
            // 
            this.category1.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.m_rowConnectorAdj,
            this.m_rowTapeCalcOption,
            this.m_rowTwistSpot,
            this.m_rowTwistTendril,
            this.m_rowDefaultTape,
            this.m_rowConfig});
            this.category1.Height = 18;
            this.category1.Name = "category1";
            this.category1.Properties.Caption = "BOM 설정";
            // 
            // m_rowConnectorAdj
            // 
            this.m_rowConnectorAdj.Height = 18;
            this.m_rowConnectorAdj.Name = "m_rowConnectorAdj";
            this.m_rowConnectorAdj.Properties.Caption = "와이어 길이보정";
            this.m_rowConnectorAdj.Properties.RowEdit = this.m_rirgConnectorAdj;
            // 
            // m_rowTapeCalcOption
            // 
            this.m_rowTapeCalcOption.Height = 18;
            this.m_rowTapeCalcOption.Name = "m_rowTapeCalcOption";
            this.m_rowTapeCalcOption.Properties.Caption = "테이프 소요량";
            this.m_rowTapeCalcOption.Properties.RowEdit = this.m_rirgTapCalcOption;
            // 
            // m_rowTwistSpot
            // 
            this.m_rowTwistSpot.Appearance.Options.UseTextOptions = true;
            this.m_rowTwistSpot.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_rowTwistSpot.Height = 18;
            this.m_rowTwistSpot.Name = "m_rowTwistSpot";
            this.m_rowTwistSpot.Properties.Caption = "트위스트 SPOT";
            this.m_rowTwistSpot.Properties.RowEdit = this.m_ricbTwistSpot;
            // 
            // m_rowTwistTendril
            // 
            this.m_rowTwistTendril.Appearance.Options.UseTextOptions = true;
            this.m_rowTwistTendril.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_rowTwistTendril.Height = 18;
            this.m_rowTwistTendril.Name = "m_rowTwistTendril";
            this.m_rowTwistTendril.Properties.Caption = "트위스트 권수";
            this.m_rowTwistTendril.Properties.RowEdit = this.m_ricbTwistTendril;
            // 
            // m_rowDefaultTape
            // 
            this.m_rowDefaultTape.Appearance.Options.UseTextOptions = true;
            this.m_rowDefaultTape.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_rowDefaultTape.Height = 18;
            this.m_rowDefaultTape.Name = "m_rowDefaultTape";
            this.m_rowDefaultTape.Properties.Caption = "기본 테이프";
            this.m_rowDefaultTape.Properties.RowEdit = this.m_ridefaultTape;
            // 
            // m_rowConfig
            // 
            this.m_rowConfig.Appearance.Options.UseTextOptions = true;
            this.m_rowConfig.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_rowConfig.Height = 18;
            this.m_rowConfig.Name = "m_rowConfig";
            this.m_rowConfig.Properties.Caption = "Tape Config";
            this.m_rowConfig.Properties.RowEdit = this.m_tapeConfig;
            // 
            // category2
            // 
            this.category2.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.m_rowVTARatio,
            this.m_rowPETapeRatio,
            this.m_rowHTapeRatio});
            this.category2.Name = "category2";
            this.category2.Properties.Caption = "테이프 비율(25mm:19mm)";
            // 
            // m_rowVTARatio
            // 
            this.m_rowVTARatio.Appearance.Options.UseTextOptions = true;
            this.m_rowVTARatio.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_rowVTARatio.Name = "m_rowVTARatio";
            this.m_rowVTARatio.Properties.Caption = "Default Tape";
            this.m_rowVTARatio.Properties.RowEdit = this.m_tapeRatios;
            this.m_rowVTARatio.Properties.Value = "19mm Only";
            // 
            // m_rowPETapeRatio
            // 
            this.m_rowPETapeRatio.Appearance.Options.UseTextOptions = true;
            this.m_rowPETapeRatio.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_rowPETapeRatio.Name = "m_rowPETapeRatio";
            this.m_rowPETapeRatio.Properties.Caption = "PE Tape";
            this.m_rowPETapeRatio.Properties.RowEdit = this.m_tapeRatios;
            this.m_rowPETapeRatio.Properties.Value = "19mm Only";
            // 
            // m_rowHTapeRatio
            // 
            this.m_rowHTapeRatio.Appearance.Options.UseTextOptions = true;
            this.m_rowHTapeRatio.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_rowHTapeRatio.Name = "m_rowHTapeRatio";
            this.m_rowHTapeRatio.Properties.Caption = "H Tape";
            this.m_rowHTapeRatio.Properties.RowEdit = this.m_tapeRatios;
            this.m_rowHTapeRatio.Properties.Value = "19mm Only";
            // 
            // pnlConfigRevision
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_vGridControl);
            this.Name = "pnlConfigRevision";
            this.Size = new System.Drawing.Size(333, 322);
            ((System.ComponentModel.ISupportInitialize)(this.m_vGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ritName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBreadCrumbEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ribeWireList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ribePartNumberList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rimeDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_riteConnectorAdj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rirgTapCalcOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rirgConnectorAdj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_riteMidStripLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ricbTwistSpot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ridefaultTape)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tapeRatios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tapeConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ricbTwistTendril)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Single-record vertical grid holding every editable value of the panel.
        /// </summary>
        private DevExpress.XtraVerticalGrid.VGridControl m_vGridControl;
        /// <summary>
        /// Name editor: input is forced to upper case and limited to two characters.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_ritName;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemBreadCrumbEdit repositoryItemBreadCrumbEdit1;
        /// <summary>
        /// Button editor for the wire list row; its click opens the workbook picker.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit m_ribeWireList;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit m_ribePartNumberList;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit m_rimeDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_riteConnectorAdj;
        /// <summary>
        /// Radio items 0 and 1; the cell stores the item value as an int, which the Get methods
        /// unbox directly.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup m_rirgTapCalcOption;
        /// <summary>
        /// Radio items 0, 1 and 2, stored as an int in the connector adjust cell.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup m_rirgConnectorAdj;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_riteMidStripLen;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_ricbTwistSpot;
        /// <summary>
        /// Combo for the default tape, filled from m_tappingMaterials; typing is disabled, so only
        /// listed codes can be chosen.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_ridefaultTape;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowName;
        /// <summary>
        /// Public, so other code can reach this row; InitCellValues disables it for Delete.
        /// </summary>
        public DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowWireList;
        public DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowPartNumberList;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowDescription;
        public DevExpress.XtraVerticalGrid.Rows.CategoryRow category1;
        public DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowConnectorAdj;
        public DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowTapeCalcOption;
        public DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowTwistSpot;
        public DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowDefaultTape;
        public DevExpress.XtraVerticalGrid.Rows.CategoryRow category2;
        /// <summary>
        /// Ratio rows start at "19mm Only", so an untouched row saves as (1, 0).
        /// </summary>
        public DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowVTARatio;
        public DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowPETapeRatio;
        public DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowHTapeRatio;
        /// <summary>
        /// One combo editor shared by all three ratio rows; its items must match the labels in
        /// getTapeRatio and InitCellValues.
        /// </summary>
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_tapeRatios;
        /// <summary>
        /// Combo for the tape config set, filled from m_tapeConfigList with typing disabled.
        /// </summary>
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_tapeConfig;
        public DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowConfig;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_ricbTwistTendril;
        /// <summary>
        /// Check-box row whose bool value is unboxed directly by the Get methods.
        /// </summary>
        public DevExpress.XtraVerticalGrid.Rows.EditorRow m_rowTwistTendril;
    }
}
