/*
 * Builds a symbol-editing CircuitDesign from a symbol document. It fetches the symbol's stored
 * figure container over the network, keyed by the document Id and the SymbolEditor app name, and
 * wraps a copy of it in a new CadControl. It then sets up that control from the document: layers,
 * a rebuilt guide line sized to the view, grid snapping, figure controllers and the ghost-grip
 * drawer map. Load returns null, and builds nothing, when the document is null, is not a
 * SymbolDocument, or has no stored container.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Controller;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Helper;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using MongoDB.Bson.Serialization.Attributes;
using MongoRepository;
using ProjectSystem.Util;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace ProjectSystem
{
    /// <summary>
    /// T can be any entity that is also a symbol node, but Load goes on only when the instance is a
    /// SymbolDocument.
    /// </summary>
    class DiagramMsgPackLoaderSymbol<T> : DiagramLoader where T : IEntity, ISymbolNode
    {
        private readonly T _symbolDocument;

        /// <summary>
        /// The two other base arguments are passed as null, and cacheDesigns is forwarded
        /// unchanged.
        /// </summary>
        public DiagramMsgPackLoaderSymbol(IApp app, T symbolDocument, Dictionary<string, Design> cacheDesigns = null) : base(app, null, cacheDesigns, null)
        {
            _symbolDocument = symbolDocument;
        }

        public override ICircuitDesign Load(bool readOnly = false, bool loadGeometry = true)
        {
            if (_symbolDocument == null) return null;
            // Any other ISymbolNode implementation gives null here, so Load returns no design for
            // it.
            SymbolDocument doc = _symbolDocument as SymbolDocument;
            if (doc == null) return null;

            // A null result means nothing is stored for this symbol under the SymbolEditor key, so
            // no design is made.
            BasicFigureContainer fc = NetObjGetter.FindFigureContainer(_app, doc.Id, CommPackage.Apps.SymbolEditor.ToString());
            if (fc == null) return null;

            CadControl scad = new CadControl();
            // The container is built for scad from the fetched one, and its layers are set up
            // before it is assigned to the control.
            BasicFigureContainer figureContainer = this.CreateFigureContainer(scad, fc);
            ZenbeNex.Helper.FigureLoaderHelper.InitLayers(scad, figureContainer);
            scad.FigureContainer = figureContainer;

            // No circuit document, as the 073 copy loads it: the symbol saver alone saves it.
            CircuitDesign newDesign = new CircuitDesign(_app, null, scad);
            newDesign.SymDocument = doc;
            newDesign.Sheet = doc.Sheet;
            newDesign.Name = doc.Name;

            // The symbol layers are set up on scad before UpdateGuideLine looks up the GuideLine
            // layer on the container.
            LayerUtil.InitSymbolLayers(_app, doc, scad);

            UpdateGuideLine(scad, doc.ViewSize);

            // Figure moves in the editor use the sheet's own X and Y grid steps.
            IFigureMoveOffset op = scad.SelectionService.FigureMoveOffset;
            op.GridX = doc.Sheet.GridStepX;
            op.GridY = doc.Sheet.GridStepY;

            scad.SelectionService.FigureControllerFactory = new CircuitControllerFactory(newDesign);

            // A freshly created map is copied into the dictionary the selection service already
            // holds.
            IDictionary<int, int> mapForCreate = new CircuitFigureToGhostGripDrawerMapCreator(0).Create();
            IDictionary<int,int> mapForScad = scad.SelectionService.FigureCategoryToGhostGripDrawerMap;
            Lemonade.DictionaryUtil.Copy(mapForCreate, mapForScad);

            return newDesign;
        }

        /// <summary>
        /// Returns false when cad is null or the creator yields no figure, and true once the new
        /// guide line is added.
        /// </summary>
        private bool UpdateGuideLine(CadControl cad, Size viewSize)
        {
            if (cad == null) return false;

            ILayer guideLayer = cad.FigureContainer.GetLayer(SymbolLayerCategory.GuideLine.ToString());
            // The names are collected first and deleted in a second loop, so Figures is not
            // changed while it is being enumerated.
            List<string> figNames = new List<string>();
            foreach(IFigure fig in guideLayer.Figures)
            {
                figNames.Add(fig.UniqueName);
            }
            foreach(string name in figNames)
            {
                guideLayer.DeleteFigure(name);
            }

            // Any old guide-line figures are gone by this point, and the new guide line is sized
            // from the document's view width and height in "mm".
            GuideLineCreator guideLineCreator = new GuideLineCreator(cad, viewSize.Width, viewSize.Height, "mm");

            CompoundFigure cfig = guideLineCreator.Create();
            if (cfig == null) return false;

            guideLayer.AddFigure(cfig);

            return true;
        }
    }
}
