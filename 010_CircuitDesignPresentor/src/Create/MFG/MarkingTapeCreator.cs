/*
 * Builds a coloured marking-tape symbol from a cached template, attaches it to a node figure as a
 * child WHPA model, and executes the change at once. The constructor runs three steps in order,
 * and each depends on the one before it. InitData copies the template figures and builds a
 * coloured label. CreateEoi assembles the compound figure, model, connectivity and tree update
 * into _eoi. CreateCrossTape executes _eoi and redraws. If the colour name is empty or unknown, or
 * the template is missing, a later step finds its input unset and nothing is created.
 */
using System.Collections.Generic;
using System.Drawing;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Create.MFG
{
    public class MarkingTapeCreator
    {
        private IApp _app;
        private ICircuitDesign _design;
        private EntityOperationInfo _eoi;

        private IFigure _markingTapeF = null;
        private IFigure _markingTextF = null;
        private IFigure _nodeF;
        private Color _color;
        

        private List<IFigure> _mtfs;
        public MarkingTapeCreator(IApp app, IFigure nodeF, string colName)
        {
            _eoi = new EntityOperationInfo();
            _app = app;
            _design = app.ActiveDesign;
            _nodeF = nodeF;
            InitData(colName);
            CreateEoi();
            CreateCrossTape();
        }
        
        private void InitData(string colName)
        {
            // _mtfs stays null on an empty colour name, and _markingTextF stays null when this
            // method returns early or the colour is not in LibColor; CreateEoi checks both.
            if (string.IsNullOrEmpty(colName)) return;
            _mtfs = new List<IFigure>();
            if (!MFGMemCachedLib.SymTape.ContainsKey("MarkingTape")) return;
            List<IFigure> orgFigs = MFGMemCachedLib.SymTape["MarkingTape"];
            foreach (IFigure orgFig in orgFigs)
            {
                // Later steps recolour and move these figures, so the list holds Copy() results
                // rather than the cached template entries.
                _mtfs.Add(orgFig.Copy());
            }
            if (MFGMemCachedLib.LibColor.ContainsKey(colName))
            {
                _color = Color.FromArgb(MFGMemCachedLib.LibColor[colName].Argb);
                _markingTextF = new TextFigure(colName, new PointD(0, 0), 2)
                {
                    FillColor = _color
                };
                // The label's extent is measured through the view handler and stored as its bound
                // box, because CreateEoi centres the label using FitBox.
                Rectangle2D rect = FigureItemUtil.GetTextBoundBox(_markingTextF as IText
                                                  , _design.Presentor.View.ViewHandler);
                _markingTextF.SetBoundBoxes(rect);
            }
        }
        private void CreateCrossTape()
        {
            // _markingTapeF is set only when CreateEoi ran to the end, so this check guards the
            // whole creation.
            if(_markingTapeF == null) return;
            MfgComponentCreation mcc = new MfgComponentCreation(_design, _eoi);
            mcc.Execute();
            // Redraws the view and restores selection mode once the queued operation has been
            // executed.
            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();
        }

        private void CreateEoi()
        {
            if (_mtfs == null || _markingTextF == null) return;
            string category = MfgLayerCategory.WHPA.ToString();
            // The node's connectivity is copied so that the parent can gain the new child id and
            // be queued as an old/new update pair.
            SchmConn nsCvty = FindQueries.Schm(_design, _nodeF.UniqueName);
            SchmConn psCvty = new SchmConn(nsCvty);
            Whpa whpa = new Whpa() {Name = "MarkingTape", Type = (int)RealEntityCategory.MarkingTape}; 
            _eoi.CreateModels.Add(whpa);
            SchmConn whpaSch = new SchmConn()
                 {Id =whpa.Id, Type = (int)RealEntityCategory.MarkingTape};
            SchmConn csCvty = whpaSch;
            csCvty.ParentId = psCvty.Id;
            _eoi.CreateSchemCvties.Add(csCvty);
            foreach (IFigure mtf in _mtfs)
            {
                mtf.StrokeColor = _color;
                // The label is centred on each Text-category template figure; each move is
                // relative, so with several such figures it ends centred on the last one.
                if (mtf.Category == (int)FigureCategory.Text)
                {
                    mtf.SetBoundBoxes();
                    Vector2D mv = new Vector2D(mtf.FitBox.CenterX - _markingTextF.FitBox.CenterX,
                        mtf.FitBox.CenterY - _markingTextF.FitBox.CenterY);
                    _markingTextF.Move(mv);
                }
            }
            _mtfs.Add(_markingTextF);
            _markingTapeF = new CompoundFigure(_mtfs);
            _markingTapeF.SetBoundBoxes();
            // The copy, not the compound built from _mtfs, is the figure that gets named, moved
            // and queued.
            _markingTapeF = _markingTapeF.Copy();
            _markingTapeF.UniqueName = whpa.Id;
            _markingTapeF.Category = (int)RealEntityCategory.MarkingTape;
            // Centres the tape on the node horizontally and puts its Bottom on the node's centre
            // Y. For example, node centre (50, 30) with tape centre X 10 and Bottom 5 gives a move
            // of (40, 25).
            Vector2D newMv = new Vector2D(_nodeF.FitBox.CenterX - _markingTapeF.FitBox.CenterX,
               _nodeF.FitBox.CenterY - _markingTapeF.FitBox.Bottom);
            _markingTapeF.Move(newMv);
            _markingTapeF.SetBoundBoxes();
            psCvty.AddChildId(csCvty.Id);
            _eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(nsCvty, psCvty));
            _eoi.CreateFigures.Add(new Pair<IFigure, string>(_markingTapeF, category));
            UpdateTreeAction uta = new UpdateTreeAction(_design, true, false, false);
            _eoi.AddedObjectTreeNodeActions.Add(uta);
            
        }
    }
}
