/*
 * Saves a diagram's drawing data as two queries in one message: first the figure container as a
 * drawing document tagged with the diagram id and app id, then the container's images into
 * BinaryImages. The database comes from the app id given to the constructor, not from the active
 * module.
 */
using AccessConfigService;
using CircuitDesignPackage.Document;
using ZenbeNex;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignPresentor.Network {
    /// <summary>
    /// Harness Code Generator에서 사용하는 Data(Figure, ShapeImage)를 업데이트한다.
    /// </summary>
    public class NMCUpdateDrawing : INetMessageCreator {
        private readonly IApp _app;
        private readonly ICircuitDesign _diagram;
        private readonly string _appId;

        public NMCUpdateDrawing(IApp app, ICircuitDesign diagram, string appId) {
            _app = app;
            _diagram = diagram;
            _appId = appId;
        }

        public NetMessage Create() {
            var nm = new NetMessage(AccessConfiguration.User);
            var dbName = DatabaseNames.GetName(AccessConfiguration.Domain, _appId);
            // The as cast gives null for any other container type.
            var figures = _diagram.Presentor.FigureContainer as BasicFigureContainer;
            NetObjAdder.AddSaveSzDrawingDoc(nm, dbName, CollectionNames.Drawing, figures, _diagram.Id, _appId);
            NetObjAdder.AddSaveSzImageDoc(nm, dbName, CollectionNames.BinaryImages, figures);

            return nm;
        }
        public NetMessage Reverse() { return null; }
    }
}
