namespace WiringSystem.Presentor.Data
{
    using WiringSystem.Model;
    using WiringSystem.Model.Parts;
    // using WiringSystem.Presentor.Connection.DiagonalLine; (no file declares this namespace)
    using WiringSystem.Presentor.Report.Data;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using WiringSystem.Presentor.Report;
    using WiringSystem.Presentor.Gui;
    // using Lemonade.Utility; (no file declares this namespace)

    using HarnessFigure = ZenbeNex.CompoundFigure;
    using ZenbeNex;
    using ZenbeNex.Kernel;
    using ZenbeNex.View;
    using ZenbeNex.Command;
    using Lemonade.Mathmatics;
    // using WiringSystem.Presentor.Connection.NodeFigure; (no file declares this namespace)
    // using WiringSystem.Presentor.Connection.CompositeConnection; (no file declares this namespace)
    using WiringSystem.Presentor.Properties;
	
    // using Lemonade.CollectionHelper; (no file declares this namespace)

    /// <summary>
    /// Static holder for part libraries loaded from the BOM database, shared across the whole
    /// editor.
    /// </summary>
    public static class DBInfo
    {
        public static bool IsExistDBInfo { get; set; }
        /// <summary>
        ///  WSD 로드작업 (PartSearch기능  위해 parts 필요)
        /// </summary>
        public static void SetDBInfo(IHarnessDesign design, IEnumerable<IFigure> figures)
      {
          BomDBHelper helper = new BomDBHelper();
          ConnPartDic = helper.GetGroupConnLib();
          TapePartDic = helper.GetTapePartByUser();
          EtcPartDic = helper.GetEtcPartLib();
      }

      public static Dictionary<string, ConnectorHousing> ConnPartDic = new Dictionary<string, ConnectorHousing>();
      public static Dictionary<string, Tape> TapePartDic = new Dictionary<string, Tape>();
      public static Dictionary<string, EtcPart> EtcPartDic = new Dictionary<string, EtcPart>();
      public static Dictionary<string, GeneralTerminal> TerminalPartDic = new Dictionary<string, GeneralTerminal>();
    }
}
