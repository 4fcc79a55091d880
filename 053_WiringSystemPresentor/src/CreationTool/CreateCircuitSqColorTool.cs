/*
 * Previews a square-and-colour annotation next to each circuit label that has wire data, lets the
 * user nudge all of them together with the arrow keys, and commits them on Enter. The constructor
 * finds each circuit's first matching wire-list row. When that row has a colour and a nonzero
 * cross-section, it asks CircuitAnnotationHelper for an annotation figure and keys it by the
 * circuit figure's unique name. Redraw highlights each pending figure with a dotted link to its
 * circuit label. Enter adds each figure to the annotation layer and records a one-to-one relation
 * whose parent is the circuit key.
 */
using System.Collections.Generic;
using System.Drawing;
using ZenbeNex;
using ZenbeNex.Controller;
using System.Windows.Forms;
// using Lemonade.Utility.Cad; (no file declares this namespace)
using WiringSystem.Model.Foundation;
using ZenbeNex.View;
using WiringSystem.Presentor.Helper;
using WiringSystem.Model.Topology;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
// using WiringSystem.Presentor.Command; (no file declares this namespace)
using Lemonade.Core;
using WiringSystem.Presentor.Management;
using System.Linq;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using ZenbeNex.Command;
using System.Data;
using Lemonade.Core.Action;
using ZenbeNex.Util;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// Create Circuit Square Color Tool
    /// </summary>
    public class CreateCircuitSqColorTool : CreateHarnessTool, IController
    {
        IHarnessDesign m_design;
        /// <summary>
        /// Wire rows are searched by WireName, and only the first match for each circuit is used.
        /// </summary>
        IList<WireList> m_circuitTable;
        ILayer m_annoLyr;

        IDictionary<string, IOneToOneRelation> m_oor;

        /// <summary>
        /// Circuit labels; Redraw looks each one up with the same key used in m_sqColorFigures.
        /// </summary>
        IDictionary<string, TextFigure> m_circuitFigures;

        /// <summary>
        /// Pending annotation figures keyed by the circuit figure's UniqueName; they are on no
        /// layer until Enter.
        /// </summary>
        Dictionary<string, TextFigure> m_sqColorFigures;

        double m_textHeight;

        Pen m_linkPen;

        public CreateCircuitSqColorTool(IHarnessDesign design, IList<WireList> circuitTable, IDictionary<string, TextFigure> circuitFigures)
            : base(design)
        {
            m_design = design;
            m_circuitFigures = circuitFigures;
            m_sqColorFigures = new Dictionary<string, TextFigure>();
            m_circuitTable = circuitTable;
            m_annoLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);

            m_oor = m_design.RelationContainer.OneToOneRelations;

            //hard coding text height
            m_textHeight = m_design.SheetInformation.GridStepX * 0.21;

            // Runs in the constructor, so the pending figures exist before the first Redraw.
            CreateCircuitSqColor();

            m_linkPen = GraphicsFactory.GetPen("CircuitToSqColorPen");
            m_linkPen.Width = 1.0f;
            m_linkPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            m_linkPen.Color = Color.Red;
            m_linkPen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
            m_linkPen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;

            m_design.Presentor.SelectionService.SelectionFigures.Clear();
        }

        public void CreateCircuitSqColor()
        {
            string color = "";
            double crossSectionArea = 0.0;

            foreach (var item in m_circuitFigures.Values)
            {
                // Reset for each circuit so a previous circuit's values can't carry over when this
                // one has no matching row.
                color = "";
                crossSectionArea = 0.0;

                // Looked up by the label's UniqueName; this model's CircuitName is what the wire
                // rows are matched against.
                CircuitReference circuitModel = m_design.Document.Connectivities.FindItem<CircuitReference>(item.UniqueName);

                // The break keeps only the first row whose WireName matches.
                foreach (WireList data in m_circuitTable.Where(data => data.WireName == circuitModel.CircuitName))
                {
                    color = data.Color;
                    crossSectionArea = data.CrossSectionAreaVal;
                    break;
                }

                // A circuit with no colour or a zero cross-section gets no annotation and no
                // dictionary entry.
                if (string.IsNullOrEmpty(color) || crossSectionArea == 0.0)
                    continue;

                TextFigure propertyFigure = CircuitAnnotationHelper.GetSqColorFigure(m_design, item.UniqueName);
                // Dictionary.Add throws if two circuit figures share a UniqueName.
                m_sqColorFigures.Add(item.UniqueName, propertyFigure);
            }
        }

        public void OnMouseDown(MouseEventArgs e)
        {

        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {

        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // All actions are built first and then run in list order, so each figure is
                // created on the layer before its relation.
                List<AbstractAction> actions = new List<AbstractAction>();

                foreach (var item in m_sqColorFigures)
                {

                    CreateFigureOnLayerAction circuitPropertyAction = new CreateFigureOnLayerAction(item.Value, m_annoLyr, m_design.Presentor.SelectionService);
                    actions.Add(circuitPropertyAction);

                    OneToOneRelation oor = new OneToOneRelation(item.Value.UniqueName);
                    // The parent is the circuit figure's key, and the child is the new
                    // annotation's own UniqueName.
                    oor.ParentRelationId = item.Key;

                    actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, oor));
                }

                foreach (AbstractAction action in actions)
                {
                    action.Execute();
                }

                // Enter ends the tool; the arrow keys below only move the pending figures.
                m_design.Presentor.View.RestoreSelectionMode();
            }
            else if (e.KeyCode == Keys.Left)
            {
                foreach (var item in m_sqColorFigures)
                {
                    // Each press moves by 5% of the grid step, so a grid step of 10 gives 0.5 per
                    // press. Up adds to Y and Down subtracts.
                    Vector2D vec = new Vector2D(-(m_design.SheetInformation.GridStepX * 0.05), 0);

                    item.Value.Move(vec);
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                foreach (var item in m_sqColorFigures)
                {
                    Vector2D vec = new Vector2D((m_design.SheetInformation.GridStepX * 0.05), 0);

                    item.Value.Move(vec);
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                foreach (var item in m_sqColorFigures)
                {
                    Vector2D vec = new Vector2D(0, (m_design.SheetInformation.GridStepX * 0.05));

                    item.Value.Move(vec);
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                foreach (var item in m_sqColorFigures)
                {
                    Vector2D vec = new Vector2D(0, -(m_design.SheetInformation.GridStepX * 0.05));

                    item.Value.Move(vec);
                }
            }

            // Every key, handled or not, triggers a full repaint.
            m_design.Presentor.View.RenderAll(true);
        }

        public void Update()
        {

        }

        public void Redraw(System.Drawing.Graphics graphics)
        {
            foreach (var item in m_sqColorFigures)
            {
                item.Value.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, new Pen(Color.Cyan), Brushes.Cyan);

                // Indexing throws if m_circuitFigures has no entry under the annotation's key.
                TextFigure circuitF = m_circuitFigures[item.Key];
                // Dotted, arrowed line from the annotation's centre to its circuit label's centre.
                SegmentFigure linkF = new SegmentFigure(item.Value.FitBox.CenterX, item.Value.FitBox.CenterY, circuitF.FitBox.CenterX, circuitF.FitBox.CenterY);
                linkF.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_linkPen, Brushes.Red);
            }

            Font font = GraphicsFactory.GetFont("Arial");

            // Text lines sit 1.2 scaled units apart, which is 18 units on screen at this 15x
            // scale.
            graphics.ScaleTransform(15.0f, 15.0f);

            //    title
            string title = "Insert Circuit Square & Color";
            graphics.DrawString(title, font, Brushes.White, 0.0f, 0.0f);

            // shortcut key
            string upDown = "←Left, →Right, ↑Up, ↓Down";

            graphics.DrawString(upDown, font, Brushes.White, 0.0f, 1.2f);

            //Item Count
            string itemCount = "Item Count : " + m_circuitFigures.Count.ToString();
            // The count covers every circuit figure passed in, including those skipped for lacking
            // a colour or cross-section.
            graphics.DrawString(itemCount, font, Brushes.White, 0.0f, 2.4f);

            //Cacel
            string cancel = "Cancel : ESC";
            graphics.DrawString(cancel, font, Brushes.White, 0.0f, 3.6f);

            //Create
            string create = "Ok : ENTER";
            graphics.DrawString(create, font, Brushes.White, 0.0f, 4.8f);

            graphics.ResetTransform();

        }

        /// <summary>
        /// Drawing stays enabled while the inherited click counter is -1 or more.
        /// </summary>
        public override bool CanDraw { get { return m_clickCounter >= -1; } }

        private bool CanCreate { get { return m_clickCounter == 0; } }
    }
}
