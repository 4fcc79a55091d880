/*
 * Adds a hole area to a symbol drawing: a dotted rectangle on the cavity-area layer plus a number
 * text anchored near its X1/Y2 corner, linked by a SymbolHoleNumber record. Do either asks for a
 * number and hands the rectangle to SymbolHoleDrawTool as the presenter's controller, or, when a
 * number is already given, builds both figures and runs their create actions together. Before the
 * dialog path, a rectangle with a side under 20 units leads to scaling the whole drawing about the
 * origin; hole texts are then moved back onto their areas, matched through the document's hole
 * records. JWProcessBatch runs the same size check without a prompt and only restyles hole texts
 * when the size is fine. Scaling and restyling each go into one transaction on the design's
 * ActionManager.
 */
namespace CircuitDesignPresentor.Create.Symbol
{
    using CircuitDesignPackage;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Foundation;
    using CircuitDesignPresentor.Action;
    using CircuitDesignPresentor.Edit;
    using CircuitDesignPresentor.Gui.Symbol;
    using CircuitDesignPresentor.Helper;
    using DevExpress.XtraEditors;
    using GuiLabs.Undo;
    using ZenbeNex;
    using ZenbeNex.Command;
    using ZenbeNex.Kernel;
    using Lemonade.Mathmatics;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public class CSHoleBndCreator
    {
        /// <summary>
        /// Set to true once RectSizeChange or RectHoleTextChange has recorded its changes; it is
        /// public and is never reset in this class.
        /// </summary>
        public bool _noDraw = false;

        private ICircuitDesign _design;
        /// <summary>
        /// Hole area rectangle in drawing units; both the size check and the new boundary figure
        /// come from it, and Do returns at once when it is null.
        /// </summary>
        private IRect _rectF;
        /// <summary>
        /// Hole number text; when null or empty, Do takes the interactive dialog path instead of
        /// creating figures directly.
        /// </summary>
        private string _holeNum;

        public CSHoleBndCreator(ICircuitDesign design, IRect rectF, string holeNum = null)
        {
            this._design = design;
            this._rectF = rectF;
            this._holeNum = holeNum;
        }

        /// <summary>
        /// Non-interactive size check: returns true when the rectangle was too small, so the
        /// drawing was scaled without a prompt and hole texts were re-anchored; returns false when
        /// the size was fine and only hole texts were restyled. _rectF must be non-null here.
        /// </summary>
        public bool JWProcessBatch()
        {
            if (RectSizeCheck() == false)
            {
                RectSizeChange(false);
                
                // Scaling about the origin also stretches each text's offset from its area corner;
                // repositioning restores the fixed TorX/TorY offset.
                CavityReposition();
                return true;
            }
            else
            {
                RectHoleTextChange();
                return false;
            }
        }

        public void Do()
        {
            if (_rectF == null) return;

            if (string.IsNullOrEmpty(this._holeNum))
            {
                // A too-small rectangle ends hole creation here: the user is asked whether to
                // scale up, and no dialog or figure follows even after scaling.
                if (RectSizeCheck() == false)
                {
                    RectSizeChange();
                    CavityReposition();
                    return;
                }

                // Shape and cavity count are fixed at zero and passed on to the dialog and the
                // draw tool.
                int nHoleShape = 0;
                int nCavityCount = 0;
                string label = "Number";
                FrmHoleNumber fhn = new FrmHoleNumber(label, "1")
                {
                    CavityCount = nCavityCount
                };

                // A negative number from the dialog aborts before it is shown.
                if (fhn.GetHoleNumber() < 0)
                {
                    return;
                }

                if (fhn.ShowDialog() == DialogResult.OK)
                {
                    // The draw tool becomes the presenter's controller and takes over creation;
                    // this method creates no figure on this path.
                    var shtool = new CircuitDesignPresentor.CreationTool.SymbolHoleDrawTool(this._design, fhn, nHoleShape, this._rectF);
                    this._design.Presentor.Controller = shtool;
                }
     
            }
            else
            {
                List<AbstractAction> acts = new List<AbstractAction>();

                var cateStr = CircuitDesignPackage.SymbolLayerCategory.SymbolCavityArea.ToString();
                var holelayer = this._design.Presentor.FigureContainer.GetLayer(cateStr);
                // A new symbol drawing has no hole area layer yet (the symbol layers made with it
                // hold none): it is made here, as the symbol editor makes its guide line layer.
                if (holelayer == null && this._design.Presentor is CadControl cad)
                {
                    holelayer = new DefaultLayer(cad, cateStr, true);
                    this._design.Presentor.FigureContainer.AddLayer(holelayer);
                }
                if (holelayer == null || _rectF == null) return;

                holelayer.CanVisible = true;
                var rectFig = this.BoundaryFigure(_rectF) as RectangleFigure;
                if (rectFig == null) return;
                // Text anchor is the rectangle's X1 plus TorX and Y2 minus TorY; with X1=10 and
                // Y2=50 the anchor is (10, 45.7).
                var pt2D = new PointD(rectFig.X1 + TorX, rectFig.Y2 - TorY);
                var textFig = this.CavityFigure(pt2D, this._holeNum) as TextFigure;
                if (textFig == null) return;


                // The record points at the boundary rectangle by its UniqueName; the action below
                // is given the text's UniqueName, the same key CavityReposition uses to look up
                // SymDocument.Holes.
                var shNum = new SymbolHoleNumber()
                {
                    BoundaryAreaId = rectFig.UniqueName,
                    Number = textFig.Text
                };

                // Action
                var cSHA = new CreateSymbolHoleAction(this._design, textFig.UniqueName, shNum);
                acts.Add(cSHA);

                var selService = this._design.Presentor.SelectionService;
                var figcontainer = this._design.Presentor.FigureContainer;
                // The rectangle goes onto the hole area layer, while the text goes into the figure
                // container.
                var cFOAction = new CreateFigureOnLayerAction(rectFig, holelayer, selService);
                acts.Add(cFOAction);
                var cFAction = new CreateFigureAction(textFig, figcontainer, selService);
                acts.Add(cFAction);

                // All three actions are executed together as one update.
                var update = new UpdateActionInfo(_design, acts);
                update.ExcuteActions();
                return;
            }
        }

        /// <summary>
        /// Selects every figure, then for each text tagged SymbolHoleNum that has a record in
        /// SymDocument.Holes, finds its boundary rectangle in the same selection by BoundaryAreaId
        /// and moves the text onto that rectangle's anchor. Texts without a record, or whose
        /// rectangle is not found, keep their place but still get their bound boxes refreshed. The
        /// moves are made on the figures directly, not as recorded actions.
        /// </summary>
        private void CavityReposition()
        {

            _design.Presentor.SelectionService.SelectAll();
            var selService = _design.Presentor.SelectionService;
            var selFigures = selService.SelectionFigures.Values;
            var undos = new List<IAction>();

            List<IFigure> sFigs = new List<IFigure>();
            foreach (var sfig in selFigures)
            {
                var lay = AppHelper.GetLayer(_design, sfig.Category);
                if (sfig.Tag != null)
                {
                    if (sfig.Tag.ToString() == "SymbolHoleNum")
                    {
                        var text = sfig as TextFigure;
                        string id = text.UniqueName;
                        if (_design.SymDocument.Holes.ContainsKey(id))
                        {
                            SymbolHoleNumber shn_01 = _design.SymDocument.Holes[id];
                            var area = FindCavityAreaBox(selFigures, shn_01.BoundaryAreaId);
                            if (text != null && area != null)
                                RepositionHoleText(text, area);
                        }

                        text.SetBoundBoxes();
                        sFigs.Add(text);
                    }
                }
            }
        }

        /// <summary>
        /// Scales the whole drawing so the rectangle's shorter side reaches 20 units: a 10 by 30
        /// rectangle gives factor 20/10 = 2, and a rectangle of that size would become 20 by 60. A
        /// zero-length side returns before any prompt, and with showMessageBox true the user must
        /// answer Yes. Each figure is replaced by a scaled copy through a change-geometry action,
        /// and all actions go into one transaction so a single undo reverts the scale.
        /// </summary>
        private void RectSizeChange(bool showMessageBox = true)
        {
            double bili = 0;
            double left_11 = Math.Abs(_rectF.X1 - _rectF.X2);
            double right_11 = Math.Abs(_rectF.Y1 - _rectF.Y2);
            double smaller = Math.Min(left_11, right_11);
            if (smaller <= 0) return;
            bili = 20 / smaller;

            if (showMessageBox)
            {
                var rs = XtraMessageBox.Show("Would you like to scale up?", "Incorrect Size", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (rs != DialogResult.Yes) return;
            }

            _design.Presentor.SelectionService.SelectAll();
            var selService = _design.Presentor.SelectionService;
            var selFigures = selService.SelectionFigures.Values;

            var undos = new List<IAction>();
            foreach (var sfig in selFigures)
            {
                var lay = AppHelper.GetLayer(_design, sfig.Category);
                selService.BackToOriginDashStyle(sfig);
                // Scaling is about (0,0), so positions are multiplied by the factor as well as
                // sizes; Tag and Category are copied onto the scaled figure explicitly.
                IFigure currFig = sfig.ScaleAt(bili, new PointD(0, 0));
                currFig.Tag = sfig.Tag;
                currFig.Category = sfig.Category;

                if (currFig.Tag != null)
                {
                    if (currFig.Tag.ToString() == "SymbolHoleNum")
                    {

                        var text = currFig as TextFigure;
                        // Hole texts are set back to height 4 instead of growing with the drawing,
                        // turn white and bold, and their bound box is remeasured from the view
                        // because the height changed.
                        text.Height = 4;
                        text.FillColor = Color.White;
                        text.SetFont(text.FontFamilyName, FontStyle.Bold);
                        Rectangle2D txt = FigureItemUtil.GetTextBoundBox(text, _design.Presentor.View.ViewHandler);
                        text.SetBoundBoxes(txt);
                    }
                }

                if (currFig != null)
                {
                    
                    IAction undo = EditHelper.GetChangeGeomAction(_design, lay, sfig, currFig);
                    undos.Add(undo);
                }
            }

            // An empty drawing records nothing, skips the repaint and leaves _noDraw unchanged.
            if (undos.Count == 0) return;
            ActionManager recorder = _design.ActionManager;
            using (Transaction.Create(recorder))
            {
                foreach (IAction act in undos)
                {
                    recorder.RecordAction(act);
                }
            }

            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();

            _noDraw = true;
        }

        /// <summary>
        /// Restyles hole number texts in place (white fill, bold, bound box remeasured from the
        /// view) without scaling. Every selected figure, changed or not, is recorded as a
        /// change-geometry action whose old and new figure are the same object, all in one
        /// transaction, before the view is repainted.
        /// </summary>
        private void RectHoleTextChange()
        {
            _design.Presentor.SelectionService.SelectAll();
            var selService = _design.Presentor.SelectionService;
            var selFigures = selService.SelectionFigures.Values;

            var undos = new List<IAction>();
            foreach (var sfig in selFigures)
            {
                var lay = AppHelper.GetLayer(_design, sfig.Category);
                selService.BackToOriginDashStyle(sfig);

                if (sfig.Tag != null)
                {
                    if (sfig.Tag.ToString() == "SymbolHoleNum")
                    {
                        var text = sfig as TextFigure;
                        text.FillColor = Color.White;
                        text.SetFont(text.FontFamilyName, FontStyle.Bold);

                        Rectangle2D txt = FigureItemUtil.GetTextBoundBox(text, _design.Presentor.View.ViewHandler);
                        text.SetBoundBoxes(txt);
                    }
                }

                if (sfig != null)
                {
                    IAction undo = EditHelper.GetChangeGeomAction(_design, lay, sfig, sfig);
                    undos.Add(undo);
                }
            }

            if (undos.Count == 0) return;
            ActionManager recorder = _design.ActionManager;
            using (Transaction.Create(recorder))
            {
                foreach (IAction act in undos)
                {
                    recorder.RecordAction(act);
                }
            }

            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();
            _noDraw = true;
        }

        /// <summary>
        /// Returns the first figure whose UniqueName equals figId, cast to RectangleFigure; null
        /// when nothing matches or the match is not a rectangle.
        /// </summary>
        private RectangleFigure FindCavityAreaBox(ICollection<IFigure> sfs, string figId)
        {
            foreach (var sfig in sfs)
            {
                if (sfig.UniqueName != null && sfig.UniqueName == figId)
                {
                    var rect = sfig as RectangleFigure;
                    return rect;
                }
            }
            return null;
        }

        /// <summary>
        /// Moves the text by the difference between its position and the anchor (area.X1 + TorX,
        /// area.Y2 - TorY): a text at (3, 7) with X1=10 and Y2=50 moves by (7, 38.7) to (10, 45.7).
        /// </summary>
        private void RepositionHoleText(TextFigure text, RectangleFigure area)
        {
            Vector2D vec = new Vector2D(area.X1 + this.TorX - text.X, area.Y2 - this.TorY - text.Y);
            text.Move(vec);
        }

        /// <summary>
        /// True only when both sides are at least 20 units; 25 by 15 fails on the height, while 20
        /// by 20 passes.
        /// </summary>
        private bool RectSizeCheck()
        {
            double w = Math.Abs(this._rectF.X1 - this._rectF.X2);
            double h = Math.Abs(this._rectF.Y1 - this._rectF.Y2);
            if (w < 20 || h < 20) return false;
            return true;
        }

        /// <summary>
        /// Builds the hole number text at height 4 with the SymbolHoleNum tag that the reposition
        /// and restyle methods search for; it starts red, and those methods turn it white.
        /// </summary>
        public IText CavityFigure(PointD position, string holeNumber)
        {
            var textFigure = new TextFigure(holeNumber, position, 4);
            textFigure.Category = -3999;
            textFigure.Tag = "SymbolHoleNum";
            textFigure.FillColor = System.Drawing.Color.Red;
            textFigure.SetBoundBoxes();
            return textFigure;
        }

        /// <summary>
        /// Wraps the given rectangle as a dotted yellow RectangleFigure of thickness 3, tagged
        /// SymbolHoleArea; Do relies on the result being a RectangleFigure for its X1 and Y2.
        /// </summary>
        public IRect BoundaryFigure(IRect rect)
        {
            var rctFigure = new RectangleFigure(rect);
            rctFigure.Category = -4000;
            rctFigure.Tag = "SymbolHoleArea";

            rctFigure.StrokeDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            rctFigure.StrokeThickness = 3f;
            rctFigure.StrokeColor = System.Drawing.Color.Yellow;
            rctFigure.SetBoundBoxes();
            return rctFigure;
        }

        /// <summary>
        /// Horizontal and vertical offsets of a hole text from its area's X1/Y2 corner; creation
        /// and repositioning share them, so both place the text alike.
        /// </summary>
        public double TorX
        {
            get { return 0; }
        }

        public double TorY
        {
            get { return 4.3; }
        }
    }
}
