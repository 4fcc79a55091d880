/*
 * Prepares loaded figures for display on a CadControl. It rebuilds the control's visible layer
 * list from a BasicFigureContainer, then walks the container's figures to turn tags into strings,
 * give nested figures fresh unique names and compute bounding boxes. Text bounds depend on font
 * measurement, so they are taken through the control's IViewHandler rather than from geometry
 * alone. InitLayers drives the whole sequence and calls the container's name map, color hash and
 * ordering steps only after the figures have been reset and measured.
 */
using System;
using System.Collections.Generic;

namespace ZenbeNex.Helper
{
    using ZenbeNex.Kernel;
    using Lemonade.Mathmatics;
    using MongoDB.Bson;
    using System.Collections;
    using View;

    public class FigureLoaderHelper
    {
        public static void InitLayers(CadControl cadControl, BasicFigureContainer bfc)
        {
            // If clearing leaves no visible layer, one base layer is added before the container's
            // layers; with three container layers that gives four visible layers.
            cadControl.ClearVisibleFigureLayers();
            if (cadControl.NumberOfVisibleLayerCount == 0) {
                cadControl.AddVisibleFigureLayer();
            }

            foreach (var layer in bfc.Layers) {
                layer.View = cadControl;
                cadControl.AddVisibleFigureLayer();
            }

            InitFigure(cadControl, bfc.AllFigures);

            // Runs after InitFigure, so the map is rebuilt from the unique names that Reset has
            // just assigned to nested figures.
            bfc.RestoreUniqueNameToFigureMap();

            bfc.RebuildColorHashs();
            bfc.Reorder(false);
        }

        public static void InitFigure(CadControl cadControl, IEnumerable<IFigure> figures)
        {
            IViewHandler vh = cadControl.ViewHandler;
            foreach (var figure in figures) {
                Reset(figure);
                if (IsNotTextFigure(figure)) {
                    if (IsNotCompoundFigure(figure)) {
                        figure.SetBoundBoxes();
                    }
                    else {
                        var comFigure = figure as ICompoundFigure;
                        var txtFigures = FindTextFigures(comFigure);
                        foreach (var txtFigure in txtFigures) {
                            Rectangle2D txtRectBound = FigureItemUtil.GetTextBoundBox(txtFigure, vh);
                            txtFigure.SetBoundBoxes(txtRectBound);
                        }
                        figure.SetBoundBoxes();
                    }
                }
                else {
                    // Only TextFigure instances are measured; other IText implementations fall
                    // through with no bounds set.
                    TextFigure txtFigure = figure as TextFigure;
                    if (txtFigure != null) {
                        Rectangle2D txtRectBound = FigureItemUtil.GetTextBoundBox(txtFigure, vh);
                        txtFigure.SetBoundBoxes(txtRectBound);
                    }
                }
            }
        }

        private static bool IsNotTextFigure(IFigure fg)
        {
            IText txttt = fg as IText;
            if (txttt == null) return true;
            else return false;
        }

        private static bool IsNotCompoundFigure(IFigure fg)
        {
            CompoundFigure cf = fg as CompoundFigure;
            if (cf == null) return true;
            else return false;
        }

        private static List<TextFigure> FindTextFigures(ICompoundFigure comFigure)
        {
            if (comFigure == null) return new List<TextFigure>();
            List<TextFigure> textFigures = new List<TextFigure>();
            AddRecursiveTextFigures(comFigure, textFigures);
            return textFigures;
        }

        private static void AddRecursiveTextFigures(ICompoundFigure comFigure, List<TextFigure> txtFigures)
        {
            // Collects only TextFigure children whose GeomType equals one of the two constants,
            // and descends into every nested compound, so such text is found at any depth.
            if (comFigure == null || comFigure.Figures == null) return;
            const int NonePrintableText = -86;
            const int LegacyText = -83;
            foreach (var fig in comFigure.Figures) {
                int geomType = fig.GeomType;
                if (geomType == NonePrintableText || geomType == LegacyText) {
                    TextFigure txtFig = fig as TextFigure;
                    if (txtFig != null) txtFigures.Add(txtFig);
                }
                var c2d = fig as ICompoundFigure;
                if (c2d != null) {
                    AddRecursiveTextFigures(c2d, txtFigures);
                }
            }
        }

        private static void Reset(IFigure f)
        {
            // Tag is replaced by its string form, so later code sees a string tag.
            if (f.Tag != null) f.Tag = f.Tag.ToString();
            var cf = f as ICompoundFigure;
            if (cf != null && cf.Figures != null) {
                foreach (var fg in cf.Figures) {
                    // Each descendant except those tagged "Slot" gets a new ObjectId string as its
                    // unique name; the figure passed in keeps its own name.
                    if (fg.Tag == null || !fg.Tag.ToString().Equals("Slot"))
                    {
                        fg.UniqueName = ObjectId.GenerateNewId().ToString();
                    }
                    Reset(fg);
                }
            }
        }
    }
}
