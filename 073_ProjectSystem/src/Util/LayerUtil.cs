/*
 * Makes sure a symbol document's CAD control has the layers that symbol editing needs: a grid
 * layer, a symbol section layer whose figures can't be edited, a visible pin layer and an anchor
 * point layer. Layers that already exist are looked up by name and adjusted in place, and missing
 * ones are created and added. Before the grid layer reads the sheet's grid step, a step that isn't
 * positive is replaced by the minimum grid.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPresentor.ExtendLayer;

namespace ProjectSystem.Util
{
    public static class LayerUtil
    {
        public static void InitSymbolLayers(IApp app, SymbolDocument symDoc, CadControl cad)
        {
            if (app == null || symDoc == null || cad == null)
                return;

            // Only X is tested. A zero or negative X resets both X and Y, while a sheet with a
            // valid X and a zero Y is left unchanged.
            if (symDoc.Sheet.GridStepX <= 0)
            {
                symDoc.Sheet.GridStepX = CircuitAppSettings.MinGrid;
                symDoc.Sheet.GridStepY = CircuitAppSettings.MinGrid;
            }

            // Only the layer names are used, as a set. A repeated name is skipped, so Add never
            // meets a duplicate key.
            Dictionary<string, int> layers = new Dictionary<string, int>();
            IList<ILayer> ls = cad.FigureContainer.Layers;
            foreach (var item in ls)
            {
                if (layers.ContainsKey(item.Name))
                    continue;

                layers.Add(item.Name, 0);
            }

            string gridLayer = CircuitLayerCategory.Grid.ToString();
            if (layers.ContainsKey(gridLayer) == false)
            {
                CircuitDesignPackage.Setting.ColorSet oh = new CircuitDesignPackage.Setting.ColorSet();

                double gridStepX = symDoc.Sheet.GridStepX;
                // gridStepX is passed for both axes, so a newly created grid layer is square even
                // when the sheet's GridStepY differs. The existing-layer branch below sets X and Y
                // separately.
                CircuitGridLayer gLayer = new CircuitGridLayer(app, cad, gridStepX, gridStepX);
                gLayer.PenColor = System.Drawing.Color.FromArgb(oh.DotColor);
                cad.FigureContainer.AddLayer(gLayer);
            }
            else
            {
                CircuitGridLayer gLayer = cad.FigureContainer.GetLayer(gridLayer) as CircuitGridLayer;
                gLayer.GridStepX = symDoc.Sheet.GridStepX;
                gLayer.GridStepY = symDoc.Sheet.GridStepY;
            }

            string symbolLayer = SymbolLayerCategory.SimbolSection.ToString();
            if (layers.ContainsKey(symbolLayer) == false)
            {
                DefaultLayer l = new DefaultLayer(cad, symbolLayer);
                l.CanEditFigure = false;
                cad.FigureContainer.AddLayer(l);
            }
            else
            {
                ILayer l = cad.FigureContainer.GetLayer(symbolLayer);
                l.CanEditFigure = false;
            }

            string pinLayer = SymbolLayerCategory.Pin.ToString();
            if (layers.ContainsKey(pinLayer) == false)
            {
                DefaultLayer l = new DefaultLayer(cad, SymbolLayerCategory.Pin.ToString());
                l.CanVisible = true;
                cad.FigureContainer.AddLayer(l);
            }
            else
            {
                ILayer l = cad.FigureContainer.GetLayer(pinLayer);
                l.CanVisible = true;
            }

            // Unlike the other three layers, an existing anchor point layer is left untouched.
            string anchorPointLayer = SymbolLayerCategory.AnchorPoint.ToString();
            if (layers.ContainsKey(anchorPointLayer) == false)
            {
                DefaultLayer l = new DefaultLayer(cad, SymbolLayerCategory.AnchorPoint.ToString());
                cad.FigureContainer.AddLayer(l);
            }
        }
    }
}
