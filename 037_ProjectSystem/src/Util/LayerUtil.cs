/*
 * Makes sure a symbol view's CAD control has grid, boundary, interface and metafile layers,
 * creating any that are missing and adjusting some that already exist. The existing layer names
 * are gathered first, then each required layer is checked against that set in a fixed order.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPresentor.ExtendLayer;
using ZenbeNex;
using ZenbeNex.View;
using ProjectSystem.Util.Excel;

namespace ProjectSystem.Util
{
    public static class LayerUtil
    {

        public static void InitSymbolLayers(IApp app, SymbolDocument symDoc, CadControl cad)
        {
            // With no app, document or CAD control, nothing is done.
            if (app == null || symDoc == null) return;

            if (cad == null) return;
            // A non-positive X step resets both steps to CircuitAppSettings.MinGrid before any
            // grid layer reads them, so the Y step is reset even when it was valid.
            if (symDoc.Sheet.GridStepX <= 0.0)
            {
                symDoc.Sheet.GridStepX = CircuitAppSettings.MinGrid;
                symDoc.Sheet.GridStepY = CircuitAppSettings.MinGrid;
            }

            // 우선 레이어 이름들을 가져온다 
            Dictionary<string, int> dicLayerArray = new Dictionary<string, int>();
            // Names are collected once, before any layer is added. The dictionary only records
            // presence, so a repeated name counts once.
            IList<ILayer> layers = cad.FigureContainer.Layers;

            foreach (ILayer layer in layers)
            {
                if (dicLayerArray.ContainsKey(layer.Name))
                {
                    continue;
                }

                dicLayerArray.Add(layer.Name, 0);
            }

            #region Constraint Layer 생성 
            string layerGrid = CircuitLayerCategory.Grid.ToString();

            if (!dicLayerArray.ContainsKey(layerGrid))
            {
                CircuitDesignPackage.Setting.ColorSet colorSet = new CircuitDesignPackage.Setting.ColorSet();

                double stepX = symDoc.Sheet.GridStepX;
                double stepY = symDoc.Sheet.GridStepY;
                // A new grid layer takes the sheet's steps and the dot colour from a fresh
                // ColorSet.
                CircuitGridLayer grid = new CircuitGridLayer(app, cad, stepX, stepY);

                grid.PenColor = System.Drawing.Color.FromArgb(colorSet.DotColor);

                cad.FigureContainer.AddLayer(grid);
            }
            else
            {
                // An existing grid layer is not rebuilt. It only receives the sheet's current
                // steps.
                CircuitGridLayer gridLayer = cad.FigureContainer.GetLayer(layerGrid) as CircuitGridLayer;

                gridLayer.GridStepX = symDoc.Sheet.GridStepX;
                gridLayer.GridStepY = symDoc.Sheet.GridStepY;
            }


            string layerBoundary = SymbolLayerCategory.Boundary.ToString();

            if (!dicLayerArray.ContainsKey(layerBoundary))
            {
                DefaultLayer boundaryLayer = new DefaultLayer(cad, layerBoundary, true);

                // The boundary layer is made non-editable here and in the branch for an existing
                // layer.
                boundaryLayer.CanEditFigure = false;

                cad.FigureContainer.AddLayer(boundaryLayer);
            }
            else
            {
                ILayer boundaryLayer = cad.FigureContainer.GetLayer(layerBoundary);
                boundaryLayer.CanEditFigure = false;
            }

            string layerInter = SymbolLayerCategory.Interface.ToString();

            if (!dicLayerArray.ContainsKey(layerInter))
            {
                DefaultLayer interLayer = new DefaultLayer(cad, SymbolLayerCategory.Interface.ToString(), true);

                // The interface layer is made visible whether it is new or already present.
                interLayer.CanVisible = true;

                cad.FigureContainer.AddLayer(interLayer);
            }
            else
            {
                ILayer interLayer = cad.FigureContainer.GetLayer(layerInter);

                interLayer.CanVisible = true;
            }

            string layerMetafile = SymbolLayerCategory.Metafile.ToString();

            // The metafile layer is only created when missing. An existing one is left as it is.
            if (!dicLayerArray.ContainsKey(layerMetafile))
            {
                DefaultLayer metafileLayer = new DefaultLayer(cad, SymbolLayerCategory.Metafile.ToString(), true);

                cad.FigureContainer.AddLayer(metafileLayer);
            }

            #endregion
        }
    }
}
