/*
 * Loads part-library and symbol data from the databases into static dictionaries that the rest of
 * the program reads directly. DBSetting runs the library load first and the symbol load second.
 * The library dictionaries are replaced on every call. The clip and tape symbol maps and DocConn
 * are created once and after that only grow. Clip and tape symbols are keyed by symbol document
 * name and hold a copied list of that symbol's figures.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Network;
using ZenbeNex;
using NetDataPkg;
using NetDataPkg.NewLibData;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor
{
    public static class MFGMemCachedLib
    {
        /// <summary>
        /// Call this before reading the properties below; until it or a setter runs, they are null.
        /// </summary>
        public static void DBSetting()
        {
            SetLibData();
            SetSym();
        }

        
        /// <summary>
        /// Each call fetches fresh dictionaries and replaces the previous ones, so references taken
        /// earlier still point at the old data. WireCostMap is reset to empty on every load.
        /// </summary>
        private static void SetLibData()
        {

            // Where the library tool stores them: its connector panel in the SymbolGraphicEditor
            // database, the other parts (LibraryPartGrid) in the Library database.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Library.ToString());
            LibConn = NetObjGetter.FindDocuments<Connector>(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolGraphicEditor.ToString()), CollectionNames.Connector);
            LibCable = NetObjGetter.FindDocuments<Cable>(dbName, CollectionNames.Cable);
            LibWire = NetObjGetter.FindDocuments<Wire>(dbName, CollectionNames.Wire);
            LibSeal = NetObjGetter.FindDocuments<Seal>(dbName, CollectionNames.Seal);
            LibEtc = NetObjGetter.FindDocuments<ETC>(dbName, CollectionNames.ETC);
            LibColor = MFGHelper.GetColorMap();
            MFGHelper.WireCostMap = new Dictionary<string, double>();
            // DocConn is only created here and not filled, so its contents survive repeated loads.
            if(DocConn == null)
            DocConn = new Dictionary<string, SymbolDocument>();
        }
        /// <summary>
        /// Clip and tape are read the same way: the figure-container map for the category gives the
        /// document ids, those symbol documents are fetched from the WiringSystem database, and
        /// each document's figures are stored under its name.
        /// </summary>
        private static void SetSym()
        {
            if (SymClip == null) SymClip = new Dictionary<string, List<IFigure>>();
            if (SymTape == null) SymTape = new Dictionary<string, List<IFigure>>();

            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.WiringSystem.ToString());

            //clip
            var docSymbolFcMap = NetObjGetter.GetSymbolFcMapBySymbolNodeCategory((int)PartType.Clip);

            // With no symbols in the category, the document query is skipped.
            if (docSymbolFcMap.Count != 0)
            {
                var docMap = NetObjGetter.FindDocuments<SymbolDocument>(dbName, CollectionNames.Symbol, docSymbolFcMap.Keys);

                foreach (var temp in docMap)
                {
                    // A name already present keeps its first figure list; later documents with
                    // that name, in this call or a later one, are ignored, so these maps are never
                    // refreshed.
                    if (SymClip.ContainsKey(temp.Value.Name))
                    {

                    }
                    else
                    {
                        // The figure map is keyed by document id, while the result map is keyed by
                        // document name.
                        var fc = docSymbolFcMap[temp.Value.Id] as BasicFigureContainer;
                        var figs = fc.AllFigures.ToList();
                        SymClip.Add(temp.Value.Name, figs);
                    }

                }
            }
            //tape
            docSymbolFcMap = NetObjGetter.GetSymbolFcMapBySymbolNodeCategory((int)PartType.Tape);
            
            if (docSymbolFcMap.Count != 0)
            {
                var docMap = NetObjGetter.FindDocuments<SymbolDocument>(dbName, CollectionNames.Symbol, docSymbolFcMap.Keys);

                foreach (var temp in docMap)
                {
                    if (SymTape.ContainsKey(temp.Value.Name))
                    {

                    }
                    else
                    {
                        var fc = docSymbolFcMap[temp.Value.Id] as BasicFigureContainer;
                        var figs = fc.AllFigures.ToList();
                        SymTape.Add(temp.Value.Name, figs);
                    }

                }
            }

        }

        public static Dictionary<string, Connector> LibConn { get; set; }
        public static Dictionary<string, Cable> LibCable { get; set; }
        public static Dictionary<string, Wire> LibWire { get; set; }
        public static Dictionary<string, ETC> LibEtc { get; set; }
        public static Dictionary<string, Seal> LibSeal { get; set; }
        public static Dictionary<string, ColorCodeElement> LibColor { get; set; }
        public static Dictionary<string, List<IFigure>> SymClip { get; set; }
        public static Dictionary<string, List<IFigure>> SymTape { get; set; }
        public static Dictionary<string, SymbolDocument> DocConn { get; set; }
      
    }
}
