/*
 * Produces, without running them, the undoable actions that keep a symbol diagram's "Name" label
 * in step with its document name. Do picks Create when the symbol document holds no connectivity
 * for the diagram's Id, and Update otherwise. Create adds a name text figure plus a label
 * connectivity whose FollowTexts entry "Name" points at that figure. Update follows that entry: it
 * replaces a text whose wording differs from the document name, or re-creates and relinks the text
 * when it is gone. Both paths add a show or hide action taken from the visibility map, and new
 * figures are created only when enforced creation is on.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
// using ZenbeNex.MathObject; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Symbol;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPackage.Manager;

namespace CircuitDesignPresentor.Create.Symbol
{
    /// <summary>
    /// The caller runs the action list that Do returns; nothing here changes the document directly.
    /// </summary>
    public class SBDiagramAttributeCreator
    {
        protected ICircuitDesign _diagram;
        protected Dictionary<string, bool> _visibleAttrs;
        /// <summary>
        /// When false, no new text or connectivity is made, though an existing label is still
        /// updated.
        /// </summary>
        protected bool _enfoceCreation;

        protected PointD _point;
        public SBDiagramAttributeCreator(ICircuitDesign diagram, Dictionary<string, bool> visibleAttrs, PointD point, bool enfoceCreation = true)
        {
            _diagram = diagram;
            _point = point;
            _visibleAttrs = new Dictionary<string, bool>();
            // A null map leaves an empty one, so VisibleActions adds no show or hide actions.
            if (visibleAttrs != null) _visibleAttrs = visibleAttrs;
            _enfoceCreation = enfoceCreation;
        }
        /// <summary>
        /// Default visibility map, in which the "Name" label is shown.
        /// </summary>
        public static Dictionary<string, bool> GetTextVisibles()
        {
            Dictionary<string, bool> vAttr = new Dictionary<string, bool>();

            vAttr.Add("Name", true);

            return vAttr;
        }
        public List<AbstractAction> Do()
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            // A diagram without a symbol document yields an empty list rather than an error.
            if (_diagram == null || _diagram.SymDocument == null) return actions;

            SymbolDocument document = _diagram.SymDocument;
            SchmConn diagramCvty = document.FindSchm(_diagram.Id);

            // A missing connectivity means the label was never made, so the whole set is created
            // from scratch.
            if (diagramCvty == null)
            {
                actions.AddRange(Create());
            }
            else
            {
                actions.AddRange(Update());
            }
            return actions;
        }
        private List<AbstractAction> Create()
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (!_enfoceCreation) return actions;
            SymbolDocument document = _diagram.SymDocument;

            FontInfo fi = GetFontInfo();
            IFigure nameTextf = NewTextFigure(document.Name, fi);
            if (nameTextf == null) return actions;
            CadControl diagramControl = _diagram.Presentor as CadControl;
            IFigureContainer figureContainer = diagramControl.FigureContainer;
            ISelectionService selectionService = diagramControl.SelectionService;

            // Figure creation is queued before the connectivity that refers to its UniqueName.
            actions.Add(new ZenbeNex.Command.CreateFigureAction(nameTextf, figureContainer, selectionService));

            actions.AddRange(VisibleActions("Name", nameTextf));

            SchmConn diagramCvty;
            diagramCvty = new SchmConn() { Id = _diagram.Id };
            // The diagram's label connectivity is keyed by the diagram Id, which is what Do and
            // Update later look up.
            diagramCvty.Type = (int)EntityType.VcddLabel;
            diagramCvty.FollowTexts.Add("Name", nameTextf.UniqueName);
            actions.Add(new Action.CreateEntityAction(document.SchematicConnMgr, diagramCvty));
            return actions;
        }

        private List<AbstractAction> Update()
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            SymbolDocument document = _diagram.SymDocument;
            SchmConn diagramCvty = document.FindSchm(_diagram.Id);
            // Re-checked here so that a direct Update call with no connectivity still falls back
            // to Create.
            if (diagramCvty == null) return Create();

            CadControl diagramControl = _diagram.Presentor as CadControl;
            string nameTextfId;
            nameTextfId = diagramCvty.GetFollowTextId("Name");
            IFigure nameTextf = diagramControl.FigureContainer.FindFigure(nameTextfId);
            IFigureContainer fc = diagramControl.FigureContainer;
            ISelectionService ss = diagramControl.SelectionService;
            if (nameTextf != null)
            {
                IText textHandler = nameTextf as IText;

                // The text is replaced only when its wording differs from the document name;
                // otherwise only its visibility is reapplied.
                if (!document.Name.Equals(textHandler.Text))
                {
                    TextUpdator deviceNameUpdator = new TextUpdator(null, null);
                    IFigure newText = deviceNameUpdator.ChangeName(diagramControl.ViewHandler, nameTextf, document.Name, false);
                    // If the updater gives no figure, the list is returned without a change or
                    // visibility action.
                    if (newText == null) return actions;
                    IFigureController cc = AppHelper.Controller(_diagram, nameTextf.UniqueName);
                    ControllerMaintainAction cAction = null;
                    // When a controller is attached to the old text, it is handed to the
                    // replacement through a maintain action tied to the figure change.
                    if (cc != null) cAction = new ControllerMaintainAction(ss, cc, nameTextf, newText);

                    actions.Add(new ChangeFigureAction(nameTextf, newText, null, ss, fc) { ControllerMaintainAction = cAction });
                    actions.AddRange(VisibleActions("Name", newText));
                }
                else
                {
                    actions.AddRange(VisibleActions("Name", nameTextf));
                }
            }
            else
            {
                // The connectivity points at a text that no longer exists; without enforced
                // creation the broken link is left as is.
                if (!_enfoceCreation) return actions;
                FontInfo fi = GetFontInfo();

                IFigure newText = NewTextFigure(document.Name, fi);
                if (newText == null) return actions;

                actions.Add(new ZenbeNex.Command.CreateFigureAction(newText, fc, ss));
                actions.AddRange(VisibleActions("Name", newText));

                // A modified copy is built so that the update action holds both the old and the
                // new connectivity.
                SchmConn newCvty = new SchmConn(diagramCvty);
                if (newCvty.FollowTexts.ContainsKey("Name"))
                    newCvty.FollowTexts["Name"] = newText.UniqueName;
                else
                    newCvty.FollowTexts.Add("Name", newText.UniqueName);

                actions.Add(new UpdateEntityAction(document.SchematicConnMgr, diagramCvty, newCvty));
            }

            return actions;
        }
        private List<AbstractAction> VisibleActions(string attrKey, IFigure textF)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            // Returns nothing unless the map has an entry for the key, so a missing entry leaves
            // the figure's visibility untouched.
            if (!_visibleAttrs.ContainsKey(attrKey)) return actions;
            if (textF == null) return actions;
            bool visible = _visibleAttrs["Name"];

            if (visible)
                actions.Add(new Action.ShowFigureAction(_diagram, textF));
            else
                actions.Add(new Action.HideFigureAction(_diagram, textF));
            return actions;
        }
        /// <summary>
        /// Returns null for an empty name or a failed text build, and both callers then stop
        /// without adding actions.
        /// </summary>
        private IFigure NewTextFigure(string name, FontInfo fi)
        {
            if (string.IsNullOrEmpty(name)) return null;

            CadControl control = _diagram.Presentor as CadControl;
            ZenbeNex.Kernel.Rectangle2D bound = new ZenbeNex.Kernel.Rectangle2D(0, 0, 0, 0);
            ILayer layer = control.FigureContainer.GetLayer(SymbolLayerCategory.DrawerBody.ToString());
            List<IFigure> figures = new List<IFigure>(layer.Figures);
            if (figures.Count != 0)
            {
                bound = FigureItemUtil.GetBoundBox(figures.ToArray());
            }
            Create.Text.GeneralTextCreator generator = new Text.GeneralTextCreator(control);
            IFigure textf = generator.NewBackFillText(name, fi);
            if (textf == null) return null;

            IFigureContainer figureContainer = control.FigureContainer;
            ISelectionService selectionService = control.SelectionService;

            double halfWidth = textf.FitBox.HalfWidth;
            double halfHeight = textf.FitBox.HalfHeight;

            double x = _point.X - halfWidth;
            double y = _point.Y - halfHeight;

            // Moves the box's X,Y to the point minus half its size; e.g. _point (10,5) with an 8
            // by 2 box gives X,Y (6,4), centering it when X,Y is the minimum corner.
            Vector2D moveVec = new Vector2D(x - textf.FitBox.X, y - textf.FitBox.Y);
            textf.Move(moveVec);

            // The category and tag mark the text as a diagram attribute rather than symbol body
            // geometry.
            textf.Category = SymbolAttributeCategory.DiagramAttributeText;
            textf.Tag = "SymbolDiagramAttributes";

            return textf;
        }


        private FontInfo GetFontInfo()
        {
            // 2.2 is used only when there is no symbol document; otherwise the height is the grid
            // step times the font's Scale.
            FontInfo fi = new FontInfo() { Height = 2.2 };
            if (_diagram.SymDocument != null)
            {
                fi.Height = _diagram.SymDocument.Sheet.GridStepX * fi.Scale;
            }
            return fi;
        }
    }
}
