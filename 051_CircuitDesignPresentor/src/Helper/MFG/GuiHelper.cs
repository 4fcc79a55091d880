/*
 * Holds the data records and shared control references used by the MFG screens. MFGDwgConnData
 * ties a text figure to a list of wire records and a library id string, and DWGConnectorData is a
 * flat row of connector strings. MFGGuiHelper is a static class whose properties let other code
 * reach the grid and label controls of the item panels without holding the panels themselves.
 * Every control property is static and so is shared across the whole process. Each one stays null
 * until some code assigns it, so readers must expect null before setup.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using ZenbeNex;
using DevExpress.XtraGrid.Columns;
using CircuitDesignPackage;
// using CircuitDesignPresentor.XtraUC.MFG; (no file declares this namespace)
// using CircuitDesignPresentor.XtraUC.MFG.ItemList; (no file declares this namespace)
// using AccessConfigService.Entities.Design; (no file declares this namespace)
using CircuitDesignPackage.Report;
// using CircuitDesignPackage.Document.Setting; (no file declares this namespace)
using DevExpress.XtraGrid;

namespace CircuitDesignPresentor.Helper.MFG
{
    #region MFG 데이터 etc.
    public class MFGDwgConnData
    {
        public TextFigure TextFg { get; set; }
        public List<MFGWireData> wireData { get; set; }
        public string connLibId { get; set; }

        /// <summary>
        /// Every member gets an empty, non-null value, so an instance made here can be read without
        /// null checks.
        /// </summary>
        public MFGDwgConnData()
        {
            TextFg = new TextFigure();
            wireData = new List<MFGWireData>();
            connLibId = string.Empty;
        }

        /// <summary>
        /// Chains to this(), so the defaults are set first and then overwritten by the arguments. A
        /// null argument therefore leaves that member null. The list reference is stored as given,
        /// so later changes by the caller show through here.
        /// </summary>
        public MFGDwgConnData(TextFigure tf, List<MFGWireData> wireData, string connLibId) : this()
        {
            this.TextFg = tf;
            this.wireData = wireData;
            this.connLibId = connLibId;
        }
    }

    /// <summary>
    /// Has no parameterless constructor, so every instance is built through the six-argument
    /// constructor below.
    /// </summary>
    public class DWGConnectorData
    {
        public string Id { get; set; }
        public string PART_NO { get; set; }
        public string Pin { get; set; }
        public string PART_NAME { get; set; }
        public string WIRE_NO { get; set; }
        public string LocationName { get; set; }

        /// <summary>
        /// The argument order differs from the property order: location name comes second and pin
        /// fourth. All six are strings, so swapped arguments still compile and only show up as
        /// wrong data.
        /// </summary>
        public DWGConnectorData(string sId, string sLocationName, string sPART_NO, string sPin, string sPART_NAME, string sWIRE_NO)
        {
            Id = sId;
            LocationName = sLocationName;
            PART_NO = sPART_NO;
            PART_NAME = sPART_NAME;
            Pin = sPin;
            WIRE_NO = sWIRE_NO;
        }
    }
    #endregion


    #region MFG guiControl

    /// <summary>
    /// Because the properties are static, only one set of controls can be registered at a time.
    /// Assigning a property again replaces the earlier control for every reader.
    /// </summary>
    public static class MFGGuiHelper
    {
        #region Edit List View

        /// <summary>
        /// UC_WireList Panel은 ECD_*를 통해 제어되고,
        /// UC_ItemPanel Panel은 Tree_*를 통해 제어된다.
        /// 아래 변수는 ItemList 항목의 Gridcontrol 아이템이 매핑된다.
        /// </summary>
        public static DevExpress.XtraGrid.GridControl ECD_GC_WireList { get; set; }
        public static DevExpress.XtraGrid.GridControl ECD_GC_ConnectorList { get; set; }
        public static DevExpress.XtraGrid.GridControl ECD_GC_PartNumberList { get; set; }
        #endregion Edit List View


        #region OrgTreeView ElementTreeControl 

        /// <summary>
        /// The Tree_ properties below point at the item panel's grids and labels. They are read and
        /// written separately from the ECD_ wire-list grids above.
        /// </summary>
        public static DevExpress.XtraGrid.GridControl Tree_GC_Conn { get; set; }

        public static DevExpress.XtraGrid.GridControl Tree_GC_ConnDetail { get; set; }

        public static DevExpress.XtraGrid.GridControl Tree_GC_Wire { get; set; }

        public static DevExpress.XtraGrid.GridControl Tree_GC_WireLen { get; set; }

        public static DevExpress.XtraGrid.GridControl Tree_GC_Partnumber { get; set; }

        /// <summary>
        /// Label that shows the wire cost in the item panel.
        /// </summary>
        public static DevExpress.XtraEditors.LabelControl Tree_LC_WireCost { get; set; }

        public static System.Windows.Forms.UserControl Tree_UC_ItemPanel { get; set; }

        public static DevExpress.XtraGrid.GridControl Tree_GC_Group { get; set; }

        public static DevExpress.XtraGrid.GridControl Tree_GC_GroupDetail { get; set; }

        /// <summary>
        /// Binding된 group list 갯수
        /// </summary>
        public static DevExpress.XtraEditors.LabelControl Tree_LC_GroupCnt { get; set; }

        /// <summary>
        /// Binding된 group의 설명
        /// </summary>
        public static DevExpress.XtraEditors.LabelControl Tree_LC_Partnumber { get; set; }

        /// <summary>
        /// Binding된 group의 insert point 용도
        /// </summary>
        public static DevExpress.XtraEditors.LabelControl Tree_LC_InsertPoint { get; set; }

        /// <summary>
        /// Binding된 group의 insert rate 용도
        /// </summary>
        public static DevExpress.XtraEditors.LabelControl Tree_LC_InsertRate { get; set; }
        #endregion 
    }
    #endregion
}
