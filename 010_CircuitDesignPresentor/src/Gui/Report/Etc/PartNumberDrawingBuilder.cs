/*
 * Builds a drawing for one part number. It wraps the source design in a shallow copy and lets a
 * part drawing diagram create a new design. It then copies each figure of the source layers into
 * the new design's same-named layers, unless the part drawing generator lists that figure for
 * removal. Build must set _cpyDesign before Gen runs, because the generator reads the copy. The
 * other private helpers place annotation texts around a box and collect attachment library ids.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Manager.List;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Gui.PropertyM;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.Report.Etc
{
    public class PartNumberDrawingBuilder
    {
        IApp _app;
        ICircuitDesign _orgDesign;
        /// <summary>
        /// Set only by Build. It shares the source's entity manager, schematic connection manager,
        /// presentor and id; only the document wrapper and the sheet are new objects.
        /// </summary>
        ICircuitDesign _cpyDesign;
        PartNumber _partNumber;

        public PartNumberDrawingBuilder(IApp app, ICircuitDesign design, PartNumber partNumber)
        {
            _app = app;
            _orgDesign = design;
            _partNumber = partNumber;
        }

        public ICircuitDesign Build(string partNo)
        {
            // Without a source design, a localized message goes to the application output and null
            // is returned.
            if (_orgDesign == null)
            {
                _app.AppendOutputTxt(MenuStrings.AAA00765);
                return null;
            }

            
            var cad = new CadControl { Dock = DockStyle.Fill };
            cad.Show();
            cad.Invalidate();
            _cpyDesign = new CircuitDesign()
            {
                CDocument = new Design()
                    {
                        EntityMgr = this._orgDesign.CDocument.EntityMgr,
                        SchematicConnMgr = this._orgDesign.CDocument.SchematicConnMgr
                    },
                Sheet = new CircuitSheet(this._orgDesign.Sheet),
                Presentor = this._orgDesign.Presentor,
                Id = this._orgDesign.Id,
            };
            // The diagram creates the new design on the CAD control; the new design then takes the
            // copy's document and is named after partNo.
            var newDesign = new PartDrawingDiagram(_app, this._cpyDesign.CDocument, cad).Create("");
            newDesign.CDocument = this._cpyDesign.CDocument;
            newDesign.Name = partNo;

            // The map has exactly one entry, keyed by partNo. It pairs the figures to drop for
            // each layer type with the generator output that holds the ids to drop.
            var partNumberDrawingData = GetPartNumberDrawingData(partNo);
           
            if (!partNumberDrawingData.ContainsKey(partNo)) return null;
            var partNoDrawingDataPair = partNumberDrawingData[partNo];

            var wireColorViewer = new WireColorViewer(this._orgDesign, cad.Size);
            
            var dimensionLayer = AppHelper.GetLayer(this._orgDesign, MfgLayerCategory.DIMENSION.ToString());

            var orgLayers = this._cpyDesign.Presentor.FigureContainer.Layers;
            var alpLayers = newDesign.Presentor.FigureContainer;
            var annoIdMap = new Dictionary<string, string>();
            
            var symbolIds = GetSymbolIds(orgLayers, newDesign);

            // Because the copy shares the source presentor, these are the original design's
            // layers. A layer is used only if the new design has a layer of the same name and that
            // name parses as a HarnessLayerType.
            foreach (var orgLayer in orgLayers)
            {
                var alpLayer = alpLayers.GetLayer(orgLayer.Name);
                if (alpLayer == null) continue;

                HarnessLayerType orgLayerType;
                var resTry = Enum.TryParse<HarnessLayerType>(alpLayer.Name, out orgLayerType);
                if (!resTry) continue;

                if(orgLayer.Figures == null)
                    continue;
                    foreach (var orgFigure in orgLayer.Figures.ToList())
                    {
                        // A figure is left out when its UniqueName is in this layer type's remover
                        // or in the output's remove ids; otherwise a copy is added to the new
                        // layer.
                        if (
					        partNoDrawingDataPair.FirstItem.Removers[orgLayerType].ContainsKey(orgFigure.UniqueName) ||
                            partNoDrawingDataPair.SecondItem.RemoveIds.ContainsKey(orgFigure.UniqueName)) continue;

                        var alpFigure = orgFigure.Copy();
                        // Category and UniqueName are set from the source so that the copy keeps
                        // the identity the remove checks key on, whatever Copy does with them.
                        alpFigure.Category = orgFigure.Category;
                        alpFigure.UniqueName = orgFigure.UniqueName;
                        alpLayer.AddFigure(alpFigure);
                    }
            }
            return newDesign;
        }

        /// <summary>
        /// For each follow text of fig's schematic connection in the new design, copies the
        /// matching figure from the copy design's annotation layer and gives it fig's Category and
        /// UniqueName. Each annotation id is recorded in annoIdMap, mapped to itself, and ids with
        /// no figure are skipped.
        /// </summary>
        private List<IFigure> GetFollowTextFigs(ICircuitDesign newDesign, IFigure fig, IRectangle2D fitBox, Dictionary<string, string> annoIdMap)
        {
            var figs = new List<IFigure>();
            var schmConn = FindQueries.Schm(newDesign, fig.UniqueName);
            var annoLayer = AppHelper.GetLayer(this._cpyDesign, MfgLayerCategory.ANNOTATION.ToString());

            foreach (var fieldName in schmConn.FollowTexts.Keys)
            {
                var annoId = schmConn.FollowTexts[fieldName];
                if (!annoIdMap.ContainsKey(annoId))
                    annoIdMap.Add(annoId, annoId);
                IFigure newFig = null;
                if (fieldName == "Name")
                {
                    var replica = annoLayer.FindFigure(annoId);
                    if(replica == null)
                    {
                        continue;
                    }
                    newFig = replica.Copy();
                    newFig.Category = fig.Category;
                    newFig.UniqueName = fig.UniqueName;
                    // Example: a box with CenterX 50 and Top 20 and a text with CenterX 10 and
                    // Bottom 5 move the text by (40, 15), centring it on the box with its bottom
                    // on the box's top.
                    newFig.Move(new Vector2D(fitBox.CenterX - newFig.FitBox.CenterX, fitBox.Top - newFig.FitBox.Bottom));
                    newFig.SetBoundBoxes();
                }
                if (fieldName == "Option")
                {
                    var replica = annoLayer.FindFigure(annoId);
                    if (replica == null)
                    {
                        continue;
                    }
                    newFig = replica.Copy();
                    newFig.Category = fig.Category;
                    newFig.UniqueName = fig.UniqueName;
                    // Example: a box with Right 100 and CenterY 30 and a text with Left 0 and
                    // CenterY 4 move the text by (100, 26), so it starts at the box's right edge,
                    // centred vertically.
                    newFig.Move(new Vector2D(fitBox.Right - newFig.FitBox.Left, fitBox.CenterY - newFig.FitBox.CenterY));
                    newFig.SetBoundBoxes();
                }
                figs.Add(newFig);
            }
            return figs;
        }

        private Dictionary<string, Pair<RemoveFigureContainer, PartNumberDesingOutput>> GetPartNumberDrawingData(string partNo)
        {
            var result = new Dictionary<string, Pair<RemoveFigureContainer, PartNumberDesingOutput>>();
            {
                var output = Gen(-1);
                if (!result.ContainsKey(partNo))
                    result.Add(partNo, output);
            }
            return result;
        }

        /// <summary>
        /// Runs the generator on the copy design with no CAD control. The first item of its result
        /// is returned as the remover, and the second becomes the remove ids of a new output
        /// identified by the copy's id and idx.
        /// </summary>
        private Pair<RemoveFigureContainer, PartNumberDesingOutput> Gen(int idx)
        {
            var output = new PartNumberDesingOutput(this._cpyDesign.Id, idx);
            var gen = new PartDrawingGenerator((CadControl)null, _cpyDesign, _partNumber, output.Id);

            var result = gen.Create();
            var remover = result.FirstItem;
            var removeWireIdContainer = result.SecondItem;

            output.SetRemoveIds(removeWireIdContainer);

            return new Pair<RemoveFigureContainer, PartNumberDesingOutput>(remover, output);
        }

        /// <summary>
        /// Collects the LibraryId of each attachment figure whose entity is found by UniqueName. A
        /// missing entity or an empty LibraryId adds nothing, and repeated ids are kept, one per
        /// figure.
        /// </summary>
        private List<string> GetSymbolIds(IList<ILayer>layers, ICircuitDesign design)
        {
            var result = new List<string>();
            foreach (var layer in layers)
                foreach (var fig in layer.Figures)
                {
                    if(fig.Category == (int)EntityType.WireHarnessPartAttachement)   // as the MFG ConnectorCreator draws it
                    {
                        var attach = FindQueries.EntityById<WhpaNodeAttachment>(design, fig.UniqueName);
                        if (attach == null)
                            continue;
                        if (String.IsNullOrEmpty(attach.LibraryId))
                            continue;
                        result.Add(attach.LibraryId);
                    }
                }
            return result;
        }
    }
}
