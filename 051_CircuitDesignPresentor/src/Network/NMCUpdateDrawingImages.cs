/*
 * Saves only the binary images of a diagram's figure container, as one query to the database of
 * the module active when Create runs, leaving drawing documents untouched.
 */
using AccessConfigService;
using CircuitDesignPackage.Document;
using ZenbeNex;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignPresentor.Network {
    /// <summary>
    /// Image만 업데이트한다.
    /// </summary>
    public class NMCUpdateDrawingImages : INetMessageCreator {
        private readonly ICircuitDesign _diagram;
        
        public NMCUpdateDrawingImages(ICircuitDesign diagram) {
            _diagram = diagram;
        }

        public NetMessage Create() {
            var nm = new NetMessage(AccessConfiguration.User);
            var dbName = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
            // The as cast yields null when the container is of another type.
            var figures = _diagram.Presentor.FigureContainer as BasicFigureContainer;
            NetObjAdder.AddSaveSzImageDoc(nm, dbName, CollectionNames.BinaryImages, figures);

            return nm;
        }
        public NetMessage Reverse() { return null; }
    }
}
