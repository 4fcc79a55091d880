/*
 * Loads library data and symbol figures from the database into static dictionaries that the rest
 * of the program reads as an in-memory cache. DBSetting runs SetLibData before SetSym, and that
 * order is required because SetSym walks LibTube to build tube figures. Each call replaces every
 * Lib dictionary with a fresh query result. The Sym dictionaries and DocConn are created only when
 * null and gain entries only for names not yet present, so repeated calls keep earlier figures.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Network;
using CommPackage;
using ZenbeNex;
using ZenbeNex.View;
using NetDataPkg;
using NetDataPkg.LibBaseData;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor
{
    public  static  class      MFGMemCachedLib
    {
        public  static  void   DBSetting()
        {
            SetLibData();
            SetSym();
        }

        /// <summary>
        /// Each assignment replaces the whole dictionary, so code still holding an older dictionary
        /// reference keeps the old data after a reload.
        /// </summary>
        private static void    SetLibData()
        {
            LibConn = DBCommand.GetLibraryBasisByType("Housing");
            LibWire = DBCommand.GetLibraryBasisByType("Wire");

            LibTube = DBCommand.GetLibraryBasisByType("Tube");
            LibClip = DBCommand.GetLibraryBasisByType("Clip");
            LibExterior = DBCommand.GetLibraryBasisByType("Exterior");
            LibSeal = DBCommand.GetLibraryBasisByType("Seal");

            LibEtc  = DBCommand.GetLibraryBasisByType("ETC");

            LibConnPhysical = DBCommand.GetPhysicalDatas("Housing");
            LibWirePhysical = DBCommand.GetPhysicalDatas("Wire");

            LibConnETC = DBCommand.GetETCDatas("Housing");
            LibWireETC = DBCommand.GetETCDatas("Wire");

            LibColor = DBCommand.GetColorMap("Abbreviation");

            // Cable data comes from a separate database whose name is built from the configured
            // domain and the FPC app, unlike the other lists, which come through DBCommand.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.FPC.ToString());
            LibCable = NetObjGetter.FindDocuments<NetDataPkg.NewLibData.Cable>(dbName, CollectionNames.Cable);

            // DocConn is only created here and gets no entries in this class, so an existing one
            // survives reloads with whatever it already holds.
            if (DocConn == null)
                DocConn = new Dictionary<string, SymbolDocument>();
        }

        private static void    SetSym()
        {
            // SymConn is created here but gets no entries in this class.
            if(SymConn == null)
                SymConn = new Dictionary<string, BasicFigureContainer>();
            if(SymTube == null)
                SymTube = new Dictionary<string, IFigure>();
            if(SymClip == null)
                SymClip = new Dictionary<string, List<IFigure>>();
            if(SymTape == null)
                SymTape = new Dictionary<string, List<IFigure>>();

            // A tube figure is stored under the part number, and the first tube with a given
            // PARTNo wins because the ContainsKey check skips later ones.
            foreach (var item in LibTube)
            {
                var symMap = DBCommand.GetMainSymbolFcMapByLibraryId(item.Value.Id, SymbolViewType.BackSize, null);
                // Only a library with exactly one main symbol is used; an empty map or a map of
                // two symbols leaves that tube without a figure.
                if (symMap == null || symMap.Count != 1)
                {
                    continue;
                }
                var symList = symMap.ToList();
                CompoundFigure compoundFigure = new CompoundFigure(symList[0].Value.DefaultFigures);
                // Bound boxes are computed once here, so the cached figure already carries its
                // bounds when any caller reads it.
                compoundFigure.SetBoundBoxes();
                if (!SymTube.ContainsKey(item.Value.PARTNo))
                    SymTube.Add(item.Value.PARTNo, compoundFigure);
            }

            //Clip
            var symMap2 = DBCommand.GetSymbolFcMapBySymbolNodeCategory(1000);

            if (symMap2.Count != 0)
            {
                // The symbol map is keyed by symbol document id; the documents are fetched only to
                // get the name the figures are stored under.
                var docs = NetObjGetter.FindDocuments<SymbolDocument>(Tables.SymbolDocument, symMap2.Keys, Apps.MFG.ToString());
                foreach (var doc in docs)
                {
                    // Names, not ids, are the keys, so when two documents share a name only the
                    // first one's figures are kept.
                    if (SymClip.ContainsKey(doc.Value.Name))
                        continue;
                    var container = symMap2[doc.Value.Id];
                    // ToList builds a new list holding the container's figures, and that list is
                    // what gets cached under the name.
                    var allFigures = container.AllFigures.ToList();
                    SymClip.Add(doc.Value.Name, allFigures);
                }
            }

            //Tape
            var symMap3 = DBCommand.GetSymbolFcMapBySymbolNodeCategory(600);

            // Tapes follow the same steps as clips, using category 600 and filling SymTape.
            if (symMap3.Count != 0)
            {
                var docs = NetObjGetter.FindDocuments<SymbolDocument>(Tables.SymbolDocument, symMap3.Keys, Apps.MFG.ToString());
                foreach (var doc in docs)
                {
                    if (SymTape.ContainsKey(doc.Value.Name))
                        continue;
                    var container = symMap3[doc.Value.Id];
                    var allFigures = container.AllFigures.ToList();
                    SymTape.Add(doc.Value.Name, allFigures);
                }
            }
        }



        public  static  Dictionary<string, LibraryBasis>         LibConn { get; set; }
        public  static  Dictionary<string, LibraryBasis>         LibWire { get; set; }
        public  static  Dictionary<string, LibraryBasis>         LibTube { get; set; }
        public  static  Dictionary<string, LibraryBasis>         LibClip { get; set; }
        public  static  Dictionary<string, LibraryBasis>         LibEtc { get; set; }
        public  static  Dictionary<string, LibraryBasis>         LibExterior { get; set; }
        public  static  Dictionary<string, LibraryBasis>         LibSeal { get; set; }
        public  static  Dictionary<string, NetDataPkg.NewLibData.Cable> LibCable { get; set; }

        public  static  Dictionary<string, ColorCodeElement>     LibColor { get; set; }                //Color 정보를 담고 있는 Dictionary

        public  static  Dictionary<string, PhysicalData>         LibConnPhysical { get; set; }
        public  static  Dictionary<string, PhysicalData>         LibWirePhysical { get; set; }

        public  static  Dictionary<string, ETCData>              LibConnETC { get; set; }
        public  static  Dictionary<string, ETCData>              LibWireETC { get; set; }



        public  static  Dictionary<string, IFigure>              SymTube { get; set; }
        public  static  Dictionary<string, List<IFigure>>        SymClip { get; set; }
        public  static  Dictionary<string, List<IFigure>>        SymTape { get; set; }

        public  static  Dictionary<string, BasicFigureContainer> SymConn { get; set; }
        public  static  Dictionary<string, SymbolDocument>       DocConn { get; set; }

    }
}
