using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Service; (no file declares this namespace)
// using CircuitDesignPackage.Entity.Custom; (no file declares this namespace)
// using CircuitDesignPackage.Entity.Gesture; (no file declares this namespace)
// using CircuitDesignPackage.Entity.Geometry; (no file declares this namespace)
using CircuitDesignPackage.IO;

using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;

using CommPackage;

using NetDataPkg;

// using ProjectSystem.Mongo; (no file declares this namespace)
// using ProjectSystem.Mongo.Model; (no file declares this namespace)

using WW.Cad.Base;
// using MongoServerUtility; (no file declares this namespace)
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Math;

// using ServerCommon = CircuitDesignPackage.Document.ServerCommon; (no file declares this type)
using CircuitDesignPackage.Foundation;
// using Lemonade.CollectionHelper.Extension; (no file declares this namespace)
// using ServerCommunication.Logic; (no file declares this namespace)
// using CommunicationServer; (no file declares this namespace)

namespace ProjectSystem
{
    /// <summary>
    /// Sends the design's drawing images through the default network channel.
    /// </summary>
    public class DiagramImageSaver
    {
        /// <summary>
        /// Stored but not used by Save.
        /// </summary>
        private readonly AboveApp _app;
        private readonly ICircuitDesign _design;

        public DiagramImageSaver(AboveApp app, ICircuitDesign design) {
            _app = app;
            _design = design;
        }

        /// <summary>
        /// Returns the send result; nothing is retried or rolled back here.
        /// </summary>
        public bool Save() {
            var creator = new NMCUpdateDrawingImages(_design);
            var success = NetObjUtil.SendDefault(creator);
            return success;
        }
    }
}
