/*
 * Creates one Whpa entity with a tape figure for each given node figure and applies the result at
 * once, because all the work runs from the constructor. For each node it creates a Whpa model of
 * type -8995 named by the part number, adds a child connectivity record under the node's record,
 * and places a copy of the tape figure on the node, queuing one owner update pair per node. After
 * the loop it adds a tree refresh, executes everything through MfgComponentCreation, and then
 * re-renders the view and restores selection mode.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
// using CircuitDesignPackage.View; (no file declares this namespace)
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Helper.MFG;
// using CircuitDesignPresentor.Pane; (no file declares this namespace)
// using CircuitDesignPresentor.Selection; (no file declares this namespace)
using DevExpress.XtraTreeList.Nodes;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using System.Collections.Generic;
using System.Drawing;
namespace CircuitDesignPresentor.Create.MFG
{
    internal class TapeCreator
    {
        #region field
        private IApp _app;
        private ICircuitDesign _design;

        private List<IFigure> _nodeFs;
        private CreateTapeInfo _ct;
        private EntityOperationInfo _eoi;

        private PointD _fixPoint;
        private IFigure _tapeF;
        private IFigure _initFigure;
        #endregion

        public TapeCreator(IApp app, List<IFigure> nodeFs, List<IFigure> tapeF, CreateTapeInfo ct)
        {
            _app = app;
            _design = app.ActiveDesign;
            _nodeFs = nodeFs;
            _ct = ct;
            _eoi = new EntityOperationInfo();
            // The passed figures are grouped into one compound figure, which is the template
            // copied for every node.
            _tapeF = new CompoundFigure(tapeF);

            CreateTape();
        }

        private void CreateTape()
        {
            foreach (IFigure node in _nodeFs)
            {
                CreateEoi(node);
            }

            var updateTreeAction = new UpdateTreeAction(_design, true, false, false);
            _eoi.AddedObjectTreeNodeActions.Add(updateTreeAction);

            var mfgComponentCreation = new MfgComponentCreation(_design, _eoi);
            mfgComponentCreation.Execute();

            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();
        }
        private void CreateEoi(IFigure node)
        {
            if (_tapeF == null) return;

            string layerKey = MfgLayerCategory.Connection.ToString();
            SchmConn ownerSchm = FindQueries.Schm(_design, node.UniqueName);
            SchmConn ownerNewSchm = new SchmConn(ownerSchm);

            Whpa whpa = new Whpa() { Name = _ct.PartNumber, Type = -8995 };
            // The model's id also becomes the id of its connectivity record and of its figure.
            _eoi.CreateModels.Add(whpa);

            SchmConn newSchmConn = new SchmConn { Id = whpa.Id, Type = -8995 };

            newSchmConn.ParentId = ownerNewSchm.Id;
            _eoi.CreateSchemCvties.Add(newSchmConn);

            // Each node works on _tapeF.Copy(), which then replaces the template; the move below
            // is relative to the copy's current center, so where the previous node placed it does
            // not affect where this one lands.
            _tapeF = _tapeF.Copy();
            _tapeF.SetBoundBoxes();

            _tapeF.UniqueName = whpa.Id;
            _tapeF.Category = -8995;

            // Centers the tape horizontally on the node and puts its bottom edge at the node's
            // center height: a node center of (6, 3) with a tape center X of 1 and Bottom of 0
            // gives a move of (5, 3).
            Vector2D vector = new Vector2D(node.FitBox.CenterX - _tapeF.FitBox.CenterX, node.FitBox.CenterY - _tapeF.FitBox.Bottom);
            _tapeF.Move(vector);
            _tapeF.SetBoundBoxes();

            ownerNewSchm.AddChildId(newSchmConn.Id);

            // One update pair is queued per node, pairing the node's record with the copy that
            // lists the new tape id.
            _eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(ownerSchm, ownerNewSchm));
            _eoi.CreateFigures.Add(new Pair<IFigure, string>(_tapeF, layerKey));
        }

        #region Add Text
        /// <summary>
        /// Tape Text Figure 추가
        /// </summary>
        private void AddTapeTextFigures(IFigure tapeF)
        {
            CompoundFigure cpFig = tapeF as CompoundFigure;
            if (cpFig == null) return;

            Rectangle2D fitBoundBox = new Rectangle2D(cpFig.FitBox);

            if (!string.IsNullOrEmpty(_ct.PartNumber))
            {
                TextFigure textFig = GetTapeText(tapeF.FitBox, _ct.PartNumber);
                cpFig.Figures.Add(textFig);
                cpFig.SetBoundBoxes();
            }
        }
        /// <summary>
        /// 실제 Text Figure 생성
        /// </summary>
        private TextFigure GetTapeText(IRectangle2D bound, string text)
        {
            if (string.IsNullOrEmpty(text)) return null;

            TextFigure tf = new TextFigure();
            TextFigure btf = new TextFigure();

            Vector2D vec = new Vector2D();
            tf = CreateTextFigure(new PointD(0, 0), text, "PartNumber", 1.2, "RomanS", 0.6, Color.LightGreen);
            vec = new Vector2D(bound.CenterX - tf.FitBox.CenterX, bound.Bottom - tf.FitBox.Top);
            tf.Move(vec);

            return tf;
        }
        /// <summary>
        /// Text figure 추가 정보 
        /// Font, Tag 등
        /// </summary>
        private TextFigure CreateTextFigure(PointD inPt, string text, object tag, double fSize, string font, double ratio, Color color)
        {
            double textSize = _design.Sheet.GridStepX * fSize;
            TextFigure fig = new TextFigure(text, font, inPt, textSize) { Tag = tag, FillColor = color, FontWidthRatio = (float)ratio };
            FigureItemUtil.SetTextBoundBoxes(fig, _design.Presentor.View.ViewHandler);
            return fig;
        }
        #endregion

    }
}
