/*
 * Runs a drawing-view mode in which the user clicks a slot figure and attaches a fuse, relay,
 * diode or other part to that slot's assignment. The constructor takes the slot figures from the
 * slot-to-connector map and makes them the only candidates for a collision checker. OnMouseMove
 * feeds the cursor position to that checker, and Redraw highlights every candidate plus the one
 * under the cursor. A left click on a hit resolves the slot assignment, gathers its circuits'
 * option expressions, opens a selection dialog and, on OK, creates an EtcAssignment with a text
 * label through EtcCreation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ZenbeNex;
using ZenbeNex.View;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
// using Lemonade.Collections; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Relation; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)

using WiringSystem.Model;
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.CompositeAction;

using GuiLabs.Undo;
// using WiringSystem.Model.Errors; (no file declares this namespace)

namespace WiringSystem.Presentor.CreationTool
{
    public class SelectSlotTool : CreateHarnessTool, IController
    {
        public delegate void CreateEnableHandler();

        #region field

        /// <summary>
        /// Design whose document, layers and presenter every lookup and action in this tool goes
        /// through.
        /// </summary>
        private readonly IHarnessDesign m_design;
        /// <summary>
        /// Part table passed on unchanged to the selection dialog.
        /// </summary>
        private Dictionary<string, EtcPart> m_etcDbMap;

        private PointD m_movePoint;
        /// <summary>
        /// Candidate slot figures mapped to their unique names; its keys drive the highlight loop
        /// and the slot count shown in Redraw.
        /// </summary>
        private Dictionary<IFigure, string> m_copySlotFigureMap;
        /// <summary>
        /// Slot figure to connector id, supplied by the caller; read on click to set
        /// m_connnectorId.
        /// </summary>
        private Dictionary<IFigure, string> m_slotToConnectorMap;
        private Dictionary<string, IFigure> m_selectedSlotIFigureMap;

        private readonly ICollisionChecker m_collCheck;

        private Pen m_highlightPen;
        private Pen m_collPen;
        private Brush m_brush;
        private string m_connnectorId = null;

        #endregion

        #region constructor

        /// <summary>
        /// Builds the candidate set once, so slots added to the drawing after construction are not
        /// selectable in this tool instance.
        /// </summary>
        public SelectSlotTool(IHarnessDesign design, Dictionary<IFigure, string> slotToConnectorMap, Dictionary<string, EtcPart> etcDbMap) : base(design)
        {
            m_design = design;
            m_etcDbMap = etcDbMap;

            m_movePoint = new PointD(0, 0);
            m_slotToConnectorMap = slotToConnectorMap;
            m_copySlotFigureMap = new Dictionary<IFigure, string>();
            m_selectedSlotIFigureMap = new Dictionary<string, IFigure>();

            m_highlightPen = PenSettingHelper.HilightPen_200Red10Round();
            m_collPen = PenSettingHelper.HilightPen_255YellowGreen10Round();
            m_brush = Brushes.Red;

            foreach (IFigure figure in m_slotToConnectorMap.Keys)
            {
                // Keys come from a dictionary, so Add cannot hit a duplicate key here.
                m_copySlotFigureMap.Add(figure, figure.UniqueName);
            }

            List<IFigure> figures = m_copySlotFigureMap.Keys.ToList();
            // Only the copied slot figures are hit-tested; Success and CollisionFigure are read
            // later by OnMouseDown and Redraw.
            m_collCheck = new CollisionChecker<IFigure>(m_design.Presentor.View, m_design.Presentor.SelectionService, null, figures);
        }
        #endregion

        /// <summary>
        /// Fallback used when a slot figure's unique name is not a SlotAssignment id: it finds a
        /// cavity figure inside the slot's box and returns the first slot assignment listing that
        /// cavity, or null.
        /// </summary>
        private SlotAssignment GetSlotModelBySlotFigure(IFigure slotF)
        {
            // Bound boxes are refreshed first so the FitBox edges read below match the figure's
            // current geometry.
            slotF.SetBoundBoxes();
            string cavityId = GetCavityId(slotF.FitBox.Left, slotF.FitBox.Right, slotF.FitBox.Top, slotF.FitBox.Bottom);

            IList<SlotAssignment> slots = m_design.Document.Connectivities.GetItems<SlotAssignment>();
            foreach (SlotAssignment s in slots)
            {
                if (s.CavityAssignments.Contains(cavityId)) return s;
            }

            return null;
        }

        /// <summary>
        /// Returns the unique name of the first CavityAssignment figure on the Annotation layer
        /// whose box center lies strictly inside the given bounds, or null. The Y test needs top to
        /// be the larger value, e.g. top 50 and bottom 30 accept a center at Y 40.
        /// </summary>
        private string GetCavityId(double left, double right, double top, double bottom)
        {
            ILayer annotLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            foreach (IFigure ft in annotLayer.Figures)
            {
                if (ft.Category != (int)ItemCategory.CavityAssignment) continue;
                if (ft.FitBox.CenterX > left && ft.FitBox.CenterX < right && ft.FitBox.CenterY < top && ft.FitBox.CenterY > bottom)
                {
                    return ft.UniqueName;
                }
            }

            return null;
        }

        #region override method

        public void OnMouseDown(MouseEventArgs e)
        {
            // Clicks that miss every slot, and every button other than left, do nothing, and
            // selection mode stays as it is.
            if (m_collCheck.Success && e.Button == MouseButtons.Left)
            {
                string slotId = m_collCheck.CollisionFigure.UniqueName;
                SlotAssignment slot = m_design.Document.Connectivities.FindItem<SlotAssignment>(slotId);
                // Tries the direct id match first, then the geometric cavity lookup.
                if (slot == null) slot = GetSlotModelBySlotFigure(m_collCheck.CollisionFigure);

                if (slot == null)
                {
                    // On failure the handler returns before RestoreSelectionMode, so the tool
                    // stays active for another click.
                    DevExpress.XtraEditors.XtraMessageBox.Show("슬롯모델을 찾을 수 없습니다.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Picks the connector for the clicked slot by comparing unique names rather than
                // figure references.
                foreach (KeyValuePair<IFigure, string> pair in m_slotToConnectorMap)
                {
                    if (pair.Key.UniqueName != slotId) continue;
                    m_connnectorId = pair.Value;
                    break;
                }

                #region 슬롯에 FUSE/RELAY/DIODE 분류에 따른 필터링 코드
                // Circuit name to option expression text, handed to the dialog; when several
                // cavities reach the same circuit, the first one seen wins.
                Dictionary<string, string> circuitNameFilterMap = new Dictionary<string, string>();

                // Cavity의 WireNameScript를 모두 받아옴
                foreach (string cavityid in slot.CavityAssignments)
                {
                    CavityAssignment modelCavity = m_design.Document.Connectivities.FindItem<CavityAssignment>(cavityid);
                    Dictionary<string, CircuitReference> cavityAndCircuitModelMap = FindHelper.GetCircuitModelMapByCavityModel(m_design, modelCavity);
                    foreach (CircuitReference circuitmodel in cavityAndCircuitModelMap.Values)
                    {
                        if (!circuitNameFilterMap.ContainsKey(circuitmodel.CircuitName))
                            circuitNameFilterMap.Add(circuitmodel.CircuitName, circuitmodel.OptionExpression.Content);
                    }
                }
                
                // 받아온 WireNameScript를 FilterMapping에 넘겨줌
                
                IFigure fig = m_collCheck.CollisionFigure;

                Gui.Insert_FuseAndRelay frmFR = new Gui.Insert_FuseAndRelay(circuitNameFilterMap, m_design, m_etcDbMap);
                
                // Cancelling the dialog creates nothing, but the view is still re-rendered and
                // selection mode restored below.
                if (frmFR.ShowDialog() == DialogResult.OK)
                {
                    EtcPart part = frmFR.m_dbFuseRelayDiode;
                    string fill = frmFR.m_textOption;
                    // Part-number fields are copied from the chosen part, while unit, quantity and
                    // process are fixed values; the option text comes from the dialog.
                    EtcAssignment assignment = new EtcAssignment() { Category = (int)FigureCategory.EtcAssignment, OptionExpression = { Content = fill } };
                    assignment.PartNumber = part.InternalNumber;
                    assignment.InternalNumber = part.InternalNumber;
                    assignment.ManufactureNumber = part.ManufacturerNumber;
                    assignment.MaterialType = part.MaterialType;
                    assignment.Unit = "EA";
                    assignment.Qty = 1;
                    assignment.Process = "A";
                    assignment.PartId = part.Id;

                    #region 자재 종류별 표시 텍스트
                    EtcAssignment result = assignment;
                    string text = result.InternalNumber;
                    // Label is chosen by the first keyword found in the upper-cased material type,
                    // checked in this order; any other type shows the internal number. For
                    // example, "Mini Fuse" becomes "FUSE".
                    if (result.MaterialType.ToUpper().Contains("FUSE"))
                        text = "FUSE";
                    else if (result.MaterialType.ToUpper().Contains("RELAY"))
                        text = "RELAY";
                    else if (result.MaterialType.ToUpper().Contains("DIODE"))
                        text = "DIODE";
                    else if (result.MaterialType.ToUpper().Contains("RETAINER"))
                        text = "RETAINER";

                    // Label starts at the slot's left edge at its vertical center, size 6, and
                    // shares the assignment's id as its unique name so the two can be matched.
                    TextFigure txt = new TextFigure(text, new PointD(fig.FitBox.Left, fig.FitBox.CenterY), 6);
                    txt.FillColor = Color.White;
                    txt.UniqueName = result.Id;
                    txt.Category = (int)FigureCategory.EtcAssignment;
                    FigureItemUtil.SetTextBoundBoxes(txt, m_design.Presentor.View.ViewHandler);
                    #endregion

                    var pai = new PartAdditionInfo()
                    {
                        OwnerId = slotId,
                        AssignmentItem = assignment,
                        AssignmentFigure = txt
                    };

                    // When any figure in the container already carries the new label's unique
                    // name, a delete action for the label on the Others layer runs before the
                    // creation.
                    if (m_design.Presentor.FigureContainer.AllFigures.Any(fg => fg.UniqueName == pai.AssignmentFigure.UniqueName))
                    {
                        DeleteFigureOnLayerAction action = new DeleteFigureOnLayerAction(txt, AppHelper.GetLayer(m_design, HarnessLayerType.Others), m_design.Presentor.SelectionService);
                        action.Execute();
                    }

                    // Creation receives the slot id as owner together with the assignment and its
                    // label.
                    EtcCreation eCreation = new EtcCreation(m_design, pai);
                    eCreation.Execute();
                }
                m_design.Presentor.View.RenderAll(true);
                #endregion

                m_design.Presentor.View.RestoreSelectionMode();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Screen position is converted into the drawing's coordinates in place, and the
            // collision check runs on that point.
            ViewUtil.ConvertToCadCoord(m_design.Presentor.View, e.Location, ref m_movePoint);
            m_design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            m_collCheck.Execute(m_movePoint);

            // Triggers a dynamic redraw so the highlight follows the cursor.
            if (CanDraw) m_design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {

        }

        public void Update()
        {

        }

        /// <summary>
        /// Draws every candidate in red, then the hovered slot in yellow-green over it, then a
        /// white and yellow legend in the top-left corner.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            foreach (IFigure fig in m_copySlotFigureMap.Keys)
            {
                fig.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_highlightPen, m_brush);
            }

            if (m_collCheck.Success)
            {
                m_collCheck.CollisionFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_collPen, null);
            }

            // Scaling by 15 makes the legend rows at 0, 1.2, 2.4 and 3.6 fall 18 device units
            // apart; ResetTransform at the end keeps the scale from leaking into later drawing.
            graphics.ScaleTransform(15, 15);
            const string text1 = "[Slot Select Mode]";
            graphics.DrawString(text1, GraphicsFactory.GetFont("Arial"), Brushes.White, 0f, 0f);
            string text = "Slot Count : " + m_copySlotFigureMap.Count.ToString();
            graphics.DrawString(text, GraphicsFactory.GetFont("Arial"), Brushes.White, 0f, 1.2f);

            string text2 = "Please select Slot!";
            // With no candidates, the prompt line reports that the drawing has no slots instead of
            // asking for a selection.
            if (m_copySlotFigureMap.Count == 0)
                text2 = "Slot has not exist in Drawing";
            graphics.DrawString(text2, GraphicsFactory.GetFont("Arial"), Brushes.Yellow, 0f, 2.4f);

            const string text3 = "Cancel : ESC";
            graphics.DrawString(text3, GraphicsFactory.GetFont("Arial"), Brushes.White, 0f, 3.6f);

            graphics.ResetTransform();
        }

        public override bool CanDraw
        {
            // Drawing stays enabled while the inherited click counter is -1 or higher.
            get { return this.m_clickCounter >= -1; }
        }
        #endregion

        #region helper
        private bool CanCreate
        {
            get { return m_clickCounter == 0; }
        }
        #endregion
    }
}
