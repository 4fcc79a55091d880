/*
 * Builds a marking tape label for a node from a copy of the library MarkingTape symbol stroked in
 * a library colour and a text of the colour name. These are grouped into one compound figure and
 * attached to the node's connectivity as a WHPA child. All work runs from the constructor in the
 * order InitData, CreateEoi, CreateCrossTape: load templates, colour and text; assemble the figure
 * and entity operations; then execute them as one command. If the colour name is empty or unknown,
 * or the template is missing, no figure is built and nothing is executed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
// using Lemonade.Pair; (no file declares this namespace)

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Connectivity;

using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;

using GuiLabs.Undo;
using CircuitDesignPresentor.Helper;
using Lemonade;

namespace CircuitDesignPresentor.Create.MFG
{
    public class MarkingTapeCreator
    {
        IApp _app = null;
        ICircuitDesign _design = null;

        EntityOperationInfo _eoi = null;
        IFigure _markingTapeF = null;
        IFigure _markingTextF = null;

        IFigure _nodeF = null;
        Color _color;
        List<IFigure> _mtfs = null;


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
        
        /// <summary>
        /// Leaves _mtfs null for an empty name and _markingTextF null when the template or the
        /// colour is missing; CreateEoi relies on these nulls to do nothing.
        /// </summary>
        private void InitData(string colName)
        {
            if (string.IsNullOrEmpty(colName))
                return;

            _mtfs = new List<IFigure>();
            if (!MFGMemCachedLib.SymTape.ContainsKey("MarkingTape"))
                return;
            List<IFigure> mtfs = MFGMemCachedLib.SymTape["MarkingTape"];
            foreach (IFigure fig in mtfs)
            {
                _mtfs.Add(fig.Copy());
            }
            if (MFGMemCachedLib.LibColor.ContainsKey(colName))
            {
                _color = Color.FromArgb(MFGMemCachedLib.LibColor[colName].Argb);

                _markingTextF = new TextFigure(colName, new PointD(0, 0), 2)
                {
                    FillColor = _color
                };
                // Text bounds come from the view's measurement and are set before CreateEoi aligns
                // the text against them.
                Rectangle2D textBox = FigureItemUtil.GetTextBoundBox(_markingTextF as IText, _design.Presentor.View.ViewHandler);
                _markingTextF.SetBoundBoxes(textBox);
            }
        }

        private void CreateCrossTape()
        {
            if (_markingTapeF == null)
                return;
            MfgComponentCreation cmd = new MfgComponentCreation(_design, _eoi);
            cmd.Execute();

            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();
        }

        private void CreateEoi()
        {
            if (_mtfs == null || _markingTextF == null)
                return;

            string layer = MfgLayerCategory.OVERAL_LABEL.ToString();

            SchmConn nodeSchmCvty = FindQueries.Schm(_design, _nodeF.UniqueName);
            SchmConn nodeSchmCvtyClone = new SchmConn(nodeSchmCvty);

            //Model 생성           
            Whpa whpaE = new Whpa() { Name= "MarkingTape", Type = MfgElementType.WHPA };
            _eoi.CreateModels.Add(whpaE);

            //Schematic Connectivity
            SchmConn whpaSchmCvty = new SchmConn()
            {
                Id = whpaE.Id,
                Type = MfgElementType.WHPA,
            };
            // The tape model is made a child of the node: its parent id is set here, and the child
            // id is added to the node clone below, which is queued as an update of the node
            // connectivity.
            whpaSchmCvty.ParentId = nodeSchmCvtyClone.Id;
            _eoi.CreateSchemCvties.Add(whpaSchmCvty);

           
            foreach (var item in _mtfs)
            {
                item.StrokeColor = _color;

                //위,아래 중앙 정렬
                if (item.Category == SchematicSymbolType.INK_MARKING_TAPE_PART)
                {
                    item.SetBoundBoxes();

                    Vector2D inkinformVec = new Vector2D((item.FitBox).CenterX - (_markingTextF.FitBox).CenterX, (item.FitBox).CenterY - (_markingTextF.FitBox).CenterY);
                    _markingTextF.Move(inkinformVec);
                }
            }

            _mtfs.Add(_markingTextF);
            _markingTapeF = new CompoundFigure(_mtfs);
            _markingTapeF.SetBoundBoxes();
            _markingTapeF = _markingTapeF.Copy();

            _markingTapeF.UniqueName = whpaE.Id;
            _markingTapeF.Category = MfgElementType.WHPA;
            // Centres the tape horizontally on the node and puts its Bottom edge at the node's
            // centre y. For example, node centre (100, 50) with tape centre x 20 and bottom 10
            // gives a move of (80, 40).
            Vector2D vec = new Vector2D(_nodeF.FitBox.CenterX - _markingTapeF.FitBox.CenterX, _nodeF.FitBox.CenterY - (_markingTapeF.FitBox.Bottom));
            _markingTapeF.Move(vec);
            _markingTapeF.SetBoundBoxes();

            nodeSchmCvtyClone.AddChildId(whpaSchmCvty.Id);
            _eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(nodeSchmCvty, nodeSchmCvtyClone));
            _eoi.CreateFigures.Add(new Pair<IFigure, string>(_markingTapeF, layer));

           
            UpdateTreeAction updateTreeAction = new UpdateTreeAction(_design, true, false, false);
            _eoi.AddedObjectTreeNodeActions.Add(updateTreeAction);
        }
    }
}
