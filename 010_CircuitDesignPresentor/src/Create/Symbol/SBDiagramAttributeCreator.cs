/*
 * Builds the actions that create or refresh a symbol diagram's Name text figure and record its
 * link in the symbol document's schematic connection manager. Do picks Create when no SchmConn
 * exists for the diagram's Id and Update otherwise; both return action lists rather than changing
 * the drawing directly. New text comes from NewTextFigure, which centres it over the Draw layer
 * using a font sized by GetFontInfo. VisibleActions then applies the caller's visibility map.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using GuiLabs.Undo;
using Lemonade.Mathmatics;
using Manager = CircuitDesignPackage.Manager;

namespace CircuitDesignPresentor.Create.Symbol
{
    /// <summary>
    /// Symbol Diagram Attribute Creator
    /// </summary>
    public class SBDiagramAttributeCreator
    {
        protected ICircuitDesign _diagram;

        /// <summary>
        /// Maps an attribute key to whether its text is shown. An empty map produces no show or
        /// hide action.
        /// </summary>
        protected Dictionary<string, bool> _visibleAttrs;
        /// <summary>
        /// When false, a missing Name text is never created, either on first run or when the linked
        /// figure has gone. Existing text is still updated.
        /// </summary>
        protected bool _enfoceCreation;

        public SBDiagramAttributeCreator(ICircuitDesign diagram, Dictionary<string, bool> visibleAttrs, bool enfoceCreation = true)
        {
            this._diagram = diagram;
            // The caller's dictionary is kept by reference, not copied, so later changes to it
            // affect this creator. A null argument falls back to an empty map.
            this._visibleAttrs = new Dictionary<string, bool>();
            if (visibleAttrs != null)
                this._visibleAttrs = visibleAttrs;
            this._enfoceCreation = enfoceCreation;
        }

        /// <summary>
        /// Returns a fresh default map with only Name visible, so each caller can modify its own
        /// copy.
        /// </summary>
        public static Dictionary<string, bool> GetTextVisibles()
        {
            return new Dictionary<string, bool>()
            {
                { "Name", true },
            };
        }

        public List<AbstractAction> Do()
        {
            List<AbstractAction> acts = new List<AbstractAction>();

            // With no diagram or symbol document there is nothing to attach text to, so an empty
            // list is returned rather than null.
            if (this._diagram == null || this._diagram.SymDocument == null)
                return acts;

            SymbolDocument symDoc = this._diagram.SymDocument;
            SchmConn schm = symDoc.FindSchm(_diagram.Id);
            if (schm == null)
            {
                acts.AddRange(Create());
            }
            else
            {
                acts.AddRange(Update());
            }
            return acts;
        }

        /// <summary>
        /// Action order matters here. The figure is created first, then its visibility is set, and
        /// last a SchmConn is added whose FollowTexts links Name to the new figure's UniqueName.
        /// </summary>
        private List<AbstractAction> Create()
        {
            List<AbstractAction> acts = new List<AbstractAction>();

            if (!this._enfoceCreation)
                return acts;

            SymbolDocument symDoc = this._diagram.SymDocument;
            Manager.FontInfo fi = GetFontInfo();
            IFigure nameF = this.NewTextFigure(symDoc.Name, fi);
            if (nameF == null)
                return acts;

            CadControl cadCtl = this._diagram.Presentor as CadControl;
            IFigureContainer container = cadCtl.FigureContainer;
            ISelectionService selector = cadCtl.SelectionService;

            acts.Add(new CreateFigureAction(nameF, container, selector, -1));
            acts.AddRange(VisibleActions("Name", nameF));

            SchmConn schm = new SchmConn()
            {
                Id = _diagram.Id,
                Type = -2000,
            };
            schm.FollowTexts.Add("Name", nameF.UniqueName);
            acts.Add(new CircuitDesignPresentor.Action.CreateEntityAction(symDoc.SchematicConnMgr, schm));
            return acts;
        }

        private List<AbstractAction> Update()
        {
            List<AbstractAction> acts = new List<AbstractAction>();

            SymbolDocument symDoc = this._diagram.SymDocument;
            // The record is looked up again so Update stands on its own. If the record is missing,
            // Update falls back to Create.
            SchmConn schm = symDoc.FindSchm(_diagram.Id);
            if (schm == null)
                return this.Create();

            CadControl cadCtl = this._diagram.Presentor as CadControl;
            string nameTextId = schm.GetFollowTextId("Name");
            IFigure nameF = cadCtl.FigureContainer.FindFigure(nameTextId);

            IFigureContainer container = cadCtl.FigureContainer;
            ISelectionService selector = cadCtl.SelectionService;
            if (nameF != null)
            {
                IText t = nameF as IText;
                // Only a changed document name produces a replacement figure. An unchanged name
                // just has its visibility reapplied below.
                if (!symDoc.Name.Equals(t.Text))
                {
                    CircuitDesignPresentor.Create.Text.TextUpdator updator = new CircuitDesignPresentor.Create.Text.TextUpdator(null, null);
                    IFigure newTF = updator.ChangeName(cadCtl.ViewHandler, nameF, symDoc.Name, false);
                    if (newTF == null)
                        return acts;

                    //if any fitbox updation need to do, and the fitbox not available when updating
                    ZenbeNex.Controller.IFigureController fc = CircuitDesignPackage.AppHelper.Controller(this._diagram, nameF.UniqueName);
                    // When the old figure has a controller, a maintain action goes with the change
                    // so the controller carries over to the replacement.
                    CircuitDesignPresentor.Action.ControllerMaintainAction ctrllMaintainAct = null;
                    if (fc != null)
                        ctrllMaintainAct = new CircuitDesignPresentor.Action.ControllerMaintainAction(selector, fc, nameF, newTF);

                    acts.Add(new CircuitDesignPresentor.Action.ChangeFigureAction(nameF, newTF, null, selector, container)
                    {
                        ControllerMaintainAction = ctrllMaintainAct
                    });
                    acts.AddRange(VisibleActions("Name", newTF));
                }
                else
                {
                    acts.AddRange(VisibleActions("Name", nameF));
                }
            }
            else
            {
                if (!this._enfoceCreation)
                    return acts;

                Manager.FontInfo fi = GetFontInfo();
                IFigure newNameF = this.NewTextFigure(symDoc.Name, fi);
                if (newNameF == null)
                    return acts;

                acts.Add(new CreateFigureAction(newNameF, container, selector, -1));
                acts.AddRange(VisibleActions("Name", newNameF));

                // Despite its name, this copy is the record that carries the new figure's
                // UniqueName. It replaces or adds the Name link and is passed along with the
                // unchanged current record.
                SchmConn oldSchm = new SchmConn(schm);
                if (oldSchm.FollowTexts.ContainsKey("Name"))
                    oldSchm.FollowTexts["Name"] = newNameF.UniqueName;
                else
                    oldSchm.FollowTexts.Add("Name", newNameF.UniqueName);
                acts.Add(new CircuitDesignPresentor.Action.UpdateEntityAction(symDoc.SchematicConnMgr, schm, oldSchm));
            }
            return acts;
        }

        /// <summary>
        /// Produces no action when the key is absent or no figure is given; otherwise it produces
        /// exactly one show or hide action.
        /// </summary>
        private List<AbstractAction> VisibleActions(string attrKey, IFigure textF)
        {
            List<AbstractAction> acts = new List<AbstractAction>();
            if (!this._visibleAttrs.ContainsKey(attrKey))
                return acts;
            if (textF == null)
                return acts;

            bool visible = this._visibleAttrs["Name"];
            if (visible)
                acts.Add(new CircuitDesignPresentor.Action.ShowFigureAction(this._diagram, textF));
            else
                acts.Add(new CircuitDesignPresentor.Action.HideFigureAction(this._diagram, textF));
            return acts;
        }

        /// <summary>
        /// Returns null for an empty name or when the text creator yields nothing, and callers then
        /// create nothing.
        /// </summary>
        private IFigure NewTextFigure(string name, Manager.FontInfo fi)
        {
            if (string.IsNullOrEmpty(name))
                return null;

            CadControl cadCtl = this._diagram.Presentor as CadControl;
            // With an empty Draw layer the box stays at the origin with zero size, so the text
            // ends up centred on x = 0.
            Rectangle2D drawBoundBox = new Rectangle2D(0.0, 0.0, 0.0, 0.0);
            ILayer drawLayer = cadCtl.FigureContainer.GetLayer(SymbolLayerCategory.Draw.ToString());
            List<IFigure> drawFigures = new List<IFigure>(drawLayer.Figures);
            if (drawFigures.Count != 0)
                drawBoundBox = FigureItemUtil.GetBoundBox(drawFigures.ToArray());

            CircuitDesignPresentor.Create.Text.GeneralTextCreator txtCreater = new CircuitDesignPresentor.Create.Text.GeneralTextCreator(cadCtl);
            IFigure txtF = txtCreater.NewBackFillText(name, fi);
            if (txtF == null)
                return null;

            IFigureContainer container = cadCtl.FigureContainer;
            ISelectionService selector = cadCtl.SelectionService;

            //move to a position
            double x = drawBoundBox.X + drawBoundBox.HalfWidth - txtF.FitBox.HalfWidth;
            double y = drawBoundBox.Top;
            Vector2D offset = new Vector2D(x - txtF.FitBox.X, y - txtF.FitBox.Y);
            txtF.Move(offset);

            txtF.Category = -4999;
            txtF.Tag = "SymbolDiagramAttributes";
            return txtF;
        }

        /// <summary>
        /// Height starts at 2.2 but is replaced by GridStepX times Scale whenever a symbol document
        /// exists; a grid step of 2.5 with Scale 1 gives 2.5. On the paths shown, Do has already
        /// checked the document, so the grid value is used.
        /// </summary>
        Manager.FontInfo GetFontInfo()
        {
            Manager.FontInfo fi = new Manager.FontInfo()
                {
                    Height = 2.2,
                };
            if (this._diagram.SymDocument != null)
            {
                fi.Height = this._diagram.SymDocument.Sheet.GridStepX * fi.Scale;
            }

            return fi;
        }
    }
}
