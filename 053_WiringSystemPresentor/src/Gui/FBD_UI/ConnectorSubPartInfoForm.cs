/*
 * Shows a read-only grid with one row per connector assignment. Each row lists the manufacturer
 * numbers of the connector's cover, lever and clip, plus its molding direction. The sub-part
 * numbers come from matching each associated assignment's InternalNumber against the etc-part map.
 * The map is passed in and re-sorted by FBDHelper.SortEtcMap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ZenbeNex;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public partial class ConnectorSubPartInfoForm : DevExpress.XtraEditors.XtraForm
    {
        IHarnessDesign _design;
        Dictionary<string, EtcPart> _etcMap ;

        public ConnectorSubPartInfoForm(IHarnessDesign design, Dictionary<string, EtcPart> etcMap)
        {
            InitializeComponent();

            _design = design;
            // Only key lookups use the map, so the sort does not change which values are found.
            _etcMap = FBDHelper.SortEtcMap(etcMap);

            CreateConnectorInfo();
        }

        #region Function ============================================================================

        /// <summary>
        /// Builds the row list and binds it to the grid. If the document has no connector
        /// assignments, the method returns before binding, and the grid stays empty.
        /// </summary>
        private void CreateConnectorInfo()
        {
            BindingList<ConnSubPartInfoDataGrid> cspInfoGrid = new BindingList<ConnSubPartInfoDataGrid>();

            ILayer connAnnetationLayer = AppHelper.GetLayer(_design, HarnessLayerType.Annotation);

            IList<ConnectorAssignment> conMs = _design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            if (conMs == null) return;
            foreach (ConnectorAssignment conM in conMs)
            {
                string moddingDirection = string.Empty;
                string lever = string.Empty;
                string cover = string.Empty;
                string clip = string.Empty;

                foreach (var association in conM.AssociatedPartAssignments)
                {
                    DefaultAssignment asm = association.Value.AssignmentItem as DefaultAssignment;
                    // Only DefaultAssignment items with a non-empty InternalNumber are considered.
                    if (asm == null || string.IsNullOrEmpty(asm.InternalNumber)) continue;

                    if (_etcMap.ContainsKey(asm.InternalNumber))
                    {
                        // The type is compared in upper case, so "Lever" matches "LEVER". If
                        // several associated parts share a type, the last one wins.
                        string type = asm.Type.ToUpper();
                        string manufactureNum = _etcMap[asm.InternalNumber].ManufacturerNumber;
                        if (type.Equals("LEVER")) lever = manufactureNum;
						if(type.Equals("COVER"))  cover = manufactureNum;
						if (type.Equals("CLIP")) clip = manufactureNum;
                    }
                    
                    // This compares the raw Type, unlike the upper-cased check above.
                    if (asm.Type.Equals(HarnessTags.MOLDINGDIRECTION))
                    {
                        // InternalNumber is read as a comma-separated list. The last token that
                        // exactly matches L, R, Up or Down wins, so "Up,L" gives "L", while "up"
                        // or " L" match nothing.
                        string[] strSep = asm.InternalNumber.Split(new char[] { ',' });
                        if (strSep.Length > 0)
                        {
                            foreach (var text in strSep)
                            {
                                if (text.ToString().Equals("L")) moddingDirection = "L";
                                if (text.ToString().Equals("R")) moddingDirection = "R";
                                if (text.ToString().Equals("Up")) moddingDirection = "Up";
                                if (text.ToString().Equals("Down")) moddingDirection = "Down";
                            }
                        }
                    }

                }

                ConnSubPartInfoDataGrid connSubPartInfo = new ConnSubPartInfoDataGrid(conM.Id, conM.Name, cover, lever, clip, moddingDirection);
                cspInfoGrid.Add(connSubPartInfo);
            }
            gridControl_connectorInfo.DataSource = cspInfoGrid;

            // "ID" must stay equal to the property name of ConnSubPartInfoDataGrid.ID, since the
            // bound column is found by that name.
            gridView_connectorInfo.Columns["ID"].Visible = false;
            gridView_connectorInfo.BestFitColumns();
            gridView_connectorInfo.ShowingEditor += new System.ComponentModel.CancelEventHandler(gridView_connectorInfo_ShowingEditor);
        }

        private void gridView_connectorInfo_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Cancelling every editor makes the grid read-only. Cell multi-select from the
            // designer still allows selecting cells.
            e.Cancel = true;
        }

        #endregion

        #region Class ============================================================================
        /// <summary>
        /// Row type for the BindingList. Its public properties become the grid columns, in
        /// declaration order.
        /// </summary>
        class ConnSubPartInfoDataGrid
        {
            public string ID { get; set; }
            public string LocationName { get; set; }
            public string Cover { get; set; }
            public string Lever { get; set; }
            public string Clip { get; set; }
            public string MoldingDirection { get; set; }

            public ConnSubPartInfoDataGrid(string sID, string sLocationName, string sCover, string sLever, string sClip, string sMoldingDirection)
            {
                this.ID = sID;
                this.LocationName = sLocationName;
                this.Cover = sCover;
                this.Lever = sLever;
                this.Clip = sClip;
                this.MoldingDirection = sMoldingDirection;
            }
        }
        #endregion
    }
}
