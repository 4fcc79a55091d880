/*
 * Builds an editable CircuitDesign from a symbol document. Load fetches the stored figure
 * container by document ID under the CircuitSymbol app and copies it into a container for a new
 * CadControl. It then sets layers, sheet, name and symbol layers, rebuilds the guide-line layer
 * from the view size, and wires grid snapping, the controller factory and the ghost grip drawer
 * map. The constructor passes null for the base DesignDB, so this loader works only from the
 * symbol document.
 */
using System.Collections.Generic;

using ZenbeNex;

using CommPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;

using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
using MongoRepository;
using ProjectSystem.Util;


namespace ProjectSystem
{
    internal class DiagramMsgPackLoaderSymbol<T> : DiagramLoader
        where T:IEntity, ISymbolNode
    {
        private readonly T _symbolDocument;
        public override ICircuitDesign Load(bool readOnly, bool loadGeometry = true)
        {
            // Returns null at each missing piece: no document, a document that is not a
            // SymbolDocument despite the generic constraint, or no stored figure container.
            if ( _symbolDocument is null) return null;
            SymbolDocument doc = _symbolDocument as SymbolDocument;
            if (doc is null) return null;
            
            BasicFigureContainer fc = NetObjGetter.GetFcFromId(_app, doc.Id, Apps.CircuitSymbol.ToString());
            if( fc is null) return null;
            ZenbeNex.CadControl cad = new ZenbeNex.CadControl();
            BasicFigureContainer fc2 = CreateFigureContainer(cad, fc);

            // Layers are initialised on the copied container before the CadControl takes it over.
            ZenbeNex.Helper.FigureLoaderHelper.InitLayers(cad, fc2);
            cad.FigureContainer = fc2;

            CircuitDesign cd = new CircuitDesign(_app, null, cad);
            cd.SymDocument = doc;
            cd.Sheet = doc.Sheet;
            cd.Name = doc.Name;
            LayerUtil.InitSymbolLayers(_app, doc, cad);

            // The boolean result is ignored, so Load still returns a design when no guide line
            // could be built.
            UpdateGuideLine(cad, doc.ViewSize);

            // Moves snap to the sheet's grid steps, so dragging follows the symbol's own grid.
            ZenbeNex.Controller.IFigureMoveOffset offset = cad.SelectionService.FigureMoveOffset;
            offset.GridX = doc.Sheet.GridStepX;
            offset.GridY = doc.Sheet.GridStepY;

            cad.SelectionService.FigureControllerFactory = new CircuitDesignPresentor.Controller.CircuitControllerFactory(cd);
            IDictionary<int, int> ghostDrawerMap = new CircuitFigureToGhostGripDrawerMapCreator(0).Create();
            IDictionary<int, int> ghostDrawerMap2 = cad.SelectionService.FigureCategoryToGhostGripDrawerMap;
            // Entries are copied into the selection service's existing dictionary rather than
            // replacing it, so the service keeps its own map instance.
            Lemonade.DictionaryUtil.Copy(ghostDrawerMap, ghostDrawerMap2);
            return cd;
        }

        private bool UpdateGuideLine(CadControl cad, System.Drawing.Size viewSize)
        {
            if (cad is null) return false;

            ILayer layer = cad.FigureContainer.GetLayer(SymbolLayerCategory.GuideLine.ToString());
            List<string> figureIds = new List<string> ();
            // IDs are gathered first and deleted in a second loop, so the layer's figure
            // collection is not changed while it is being enumerated.
            foreach( IFigure figure in layer.Figures)
            {
                figureIds.Add(figure.UniqueName);
            }

            foreach( string figurdId in figureIds)
            {
                layer.DeleteFigure(figurdId);
            }

            // The new guide line is sized from the document's view width and height in "mm". If
            // the creator returns null, the old guide lines are already gone and the layer stays
            // empty.
            GuideLineCreator creator = new GuideLineCreator(cad, viewSize.Width, viewSize.Height, "mm");
            CompoundFigure c = creator.Create();
            if (c is null) return false;

            layer.AddFigure(c);
            return true;
        }

        public DiagramMsgPackLoaderSymbol(IApp app, T symbolDocument, Dictionary<string, Design> cacheDesigns) : base(app, null, cacheDesigns, null)
        {
            _symbolDocument = symbolDocument;
        }
    }
}
