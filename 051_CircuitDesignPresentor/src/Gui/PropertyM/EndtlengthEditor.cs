using GuiLabs.Undo;
using CircuitDesignPackage.Document;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using ZenbeNex;
using LocalizationPackage;
using CommPackage;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraGrid.Localization;
using AccessConfigService;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    /// <summary>
    /// Row for one wire end's length. Every member is a string, so the value is kept as typed and
    /// is not checked as a number here.
    /// </summary>
#if DUPLICATE_COPY // EndLengthData builds from 010_CircuitDesignPresentor/src/Gui/PropertyM/EndLengthData.cs
    public class EndLengthData
    {

        public string Wire { get; set; }

        public string Pin { get; set; }

        public string Connector { get; set; }

        public string EndLen { get; set; }
        
        
        public string SubMat { get; set; }
    }
#endif

    /// <summary>
    /// Row for an added wire length between two connectors. The constructor sets every field to
    /// empty, so no member starts as null.
    /// </summary>
    public class AddLengthData
    {
       
        public string Wire { get; set; }

        public string F_Conn { get; set; }

        public string T_Conn { get; set; }

        public string Case { get; set; }

        public string AddLen { get; set; }

        public AddLengthData()
        {
            Wire = string.Empty;
            F_Conn = string.Empty;
            T_Conn = string.Empty;
            Case = string.Empty;
            AddLen = string.Empty;
        }
    }

}
