/*
 * Controls a text annotation figure. The text is dragged as a ghost copy, which moves freely when
 * CanSelfMove is set and snaps to the grid otherwise. A guide line from the parent figure to the
 * ghost's centre is drawn when CanShowGuideLine is set. SetRelationControllers derives both flags
 * from the text's one-to-one parent relation and the current selection, and Initialize clears
 * them. On mouse up, a move for the text is queued in AfterMouseUpActions together with moves for
 * dependent figures, and the text's own move is withdrawn in some tag-specific cases. The Up and
 * Down keys reposition an attached colour block above or below the text as a recorded action.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Core;
using Lemonade.Mathmatics;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Controller
{
    public class TextAnnotaionController : BaseHarnessController
    {
        private readonly TextFigure m_text;
        private readonly TextFigure m_ghostText;
        private readonly SolidBrush m_brush;
        /// <summary>
        /// The ghost must be a TextFigure, as the assert states. Its fill uses the colour
        /// complementary to the presenter's background so it stays visible; when the presenter is
        /// not a Control, fixed white shades are used.
        /// </summary>
        public TextAnnotaionController(IHarnessDesign design, IFigure figure) : base(design, figure)
        {
            m_text = Figure as TextFigure;
            m_ghostText = m_ghostFigure as TextFigure;
            Debug.Assert(m_ghostText != null, "m_ghostText != null");
            m_brush = GraphicsFactory.GetSolidBrush("TextAnnotaionController");
            Control presenter = design.Presentor as Control;
            if (presenter != null)
            {
                Color backColor = presenter.BackColor;
                m_brush.Color = GraphicsHelper.GetComplementaryColor(backColor);
                m_ghostText.FillColor = m_brush.Color;
            }
            else
            {
                m_ghostText.FillColor = Color.White;
                m_brush.Color = Color.WhiteSmoke;
            }
            CanShowGuideLine = false;
            CanSelfMove = false;
        }

        /// <summary>
        /// Whether the guide line from the parent to the ghost text is maintained and drawn.
        /// </summary>
        private bool CanShowGuideLine { get; set; }

        /// <summary>
        /// Chooses free movement (true) or grid-snapped movement (false) for both the drag and the
        /// final move.
        /// </summary>
        private bool CanSelfMove { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            // Resets the ghost to the text's current boxes so each drag starts from the real
            // position.
            m_ghostText.FitBox.Set(m_text.FitBox);
            m_ghostText.VisibleBox.Set(m_text.VisibleBox);

			CanShowGuideLine = false;
			CanSelfMove = false;
        }

        public override void SetRelationControllers()
        {
            // Free movement is the default, even for texts with no parent relation.
            CanSelfMove = true;
            IRelationContainer rc = m_design.RelationContainer;

			if (rc.OneToOneRelations.ContainsKey(Figure.UniqueName))
			{
				IOneToOneRelation oneToOneRelation = rc.OneToOneRelations[Figure.UniqueName];
				string parentId = oneToOneRelation.ParentRelationId;



				// The guide line is used only when the parent is not itself part of the selection.
				if (AppHelper.NotSelected(m_selService, parentId))
				{
					CanShowGuideLine = true;
					CanSelfMove = true;
					IFigure parentFigure = GetOwnerFigure(parentId, Figure.Category);
					// If no layer holds the parent, the flags stay true but the guide start point
					// is not set.
					if (parentFigure == null) return;

					// For a OneVector parent, the guide is hidden when that parent's own parent is
					// selected.
					if (parentFigure.Category.Equals((int)CadCategories.OneVector))
					{
						IOneToOneRelation attachridatumplane = rc.OneToOneRelations[parentFigure.UniqueName];

						string parentIdridatumid = attachridatumplane.ParentRelationId;

						if (AppHelper.Selected(m_selService, parentIdridatumid))
						{
							CanShowGuideLine = false;
						}
					}

					// For a Segment parent, selecting either end node hides the guide and switches
					// the text to grid movement.
					if (parentFigure.Category.Equals((int)HarnessCategory.Segment))
					{
						var segROfFigure = m_design.Document.Topologies.FindItem<Segment>(parentFigure.UniqueName);
						if (AppHelper.Selected(m_selService,

									   segROfFigure.StartNodeId) ||
							AppHelper.Selected(m_selService,

									   segROfFigure.EndNodeId))
						{

							CanShowGuideLine = false;
							CanSelfMove = false;
						}
					}

					Debug.Assert(parentFigure != null);
					// The guide runs from the parent (offset 0) to the centre of the text.
					SetGuideSegmentStartPoint(parentFigure, m_guideSegment, 0);
					m_guideSegment.X2 = Figure.FitBox.CenterX;
					m_guideSegment.Y2 = Figure.FitBox.CenterY;
				}
			}
        }

		public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
		{
			Initialize();
			if (IsNotSizeControlling) {
				if (m_text.HitTest( hitInfo,m_view.ViewHandler))
				{
					CanBodyMove = true;
				}
			}
		}

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered) return;
            if (CanBodyMove)
            {

                IFigureMoveOffset offset = m_selService.FigureMoveOffset;
                // Uses the same free-or-grid choice as OnMouseUp, so the ghost matches the final
                // move.
                m_ghostText.Move(CanSelfMove ? offset.OneTickLogicalMovement : offset.OneTickGridLogicalMovement);
                
                if (CanShowGuideLine)
                {
                    // The guide end follows the ghost while it is dragged.
                    m_guideSegment.X2 = m_ghostText.FitBox.CenterX;
                    m_guideSegment.Y2 = m_ghostText.FitBox.CenterY;
                }
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            if (CanAddAction)
            {
                // Collects dependent figures that receive a move by the same vector as the text.
                var sameMoveFigures = new List<IFigure>();
                IFigureMoveOffset offset = m_selService.FigureMoveOffset;
                // Total movement of the drag, free or grid-snapped to match the per-tick choice in
                // OnMouseMove.
                Vector2D vector = CanSelfMove?offset.TotalLogicalMovement:offset.TotalGridLogicalMovement;
                var action = new MoveAction(Figure, new Vector2D(vector));
                Debug.Assert(m_figureContainer != null);
                // The move is queued for after mouse up rather than run now, so later checks can
                // still withdraw it.
                m_selService.AfterMouseUpActions.Add(action);
                ILayer anntLyr = Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                ILayer lyr = Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                var oneToOneRelations = m_design.RelationContainer.OneToOneRelations;
                // Cavity, circuit and FBD sub-material children of the text move along with it.
                var cavityChilds = HarnessControllerHelper.FindCavityChilds(m_design, Figure.UniqueName);
                var circuitChilds = HarnessControllerHelper.FindCircuitChilds(m_design, Figure.UniqueName);
                var fbdSubMaterialChilds = HarnessControllerHelper.FindFBDSubMaterialChilds(m_design, Figure);
                sameMoveFigures.AddRange(cavityChilds);
                sameMoveFigures.AddRange(circuitChilds);
                sameMoveFigures.AddRange(fbdSubMaterialChilds);
                // A VirtualLength text loses its own move when its parent segment is selected.
                if(Figure.Tag != null && Figure.Tag.Equals(Helper.HarnessTags.VirtualLength)  )
                {
                    var parentConnectionId = m_design.RelationContainer.OneToOneRelations[Figure.UniqueName].ParentRelationId;
                    if(AppHelper.Selected(m_selService,parentConnectionId)) 
                        m_selService.AfterMouseUpActions.Remove(action);
                    var parentSegR  = m_design.Document.Topologies.FindItem<Segment>(parentConnectionId);
                    var parentSegmetFigure = m_design.Presentor.FigureContainer.FindFigure(parentConnectionId);
                    // The offsets start at 0 and 1 and are passed by reference to both lookups.
                    // The first lookup uses the ghost text's position; the second finds the line
                    // piece currently used. When the two pieces differ, the annotation is
                    // re-placed on the new piece with a zero vector. When they are the same and
                    // the segment is not selected, the one-level children join the move.
                    int startNodeOffSet = 0;
                    int endNodeOffSet = 1;
                    var nextLineSegment = Helper.AppHelper.GetLineSegmentNearVirtualLengthTxt(m_design,parentSegmetFigure,m_ghostText, parentSegR,ref startNodeOffSet,ref endNodeOffSet);
                    var nowLineSegment = Helper.AppHelper.GetLineSegmentNearVirtualLengthTxt(m_design, parentSegmetFigure, parentSegR, ref startNodeOffSet, ref endNodeOffSet);
                    bool isSameLine = Helper.AppHelper.AreSame(nowLineSegment,nextLineSegment);
                    if (!isSameLine)
                    {
                        var segmentAnnotationMoveStrategy = new Helper.SegmentAnnotationMoveStrategy(m_design,new Vector2D(0,0), parentSegmetFigure,nextLineSegment);
                        segmentAnnotationMoveStrategy.Run();
                    }
                    else
                    {
                        if (!AppHelper.Selected(m_selService, parentConnectionId))
                        {
                            var childrenList = HarnessControllerHelper.FindOneLevelChildFigures(m_design, Figure.UniqueName);
                            sameMoveFigures.AddRange(childrenList);
                        }
                    }
                    
                }
                 if (this.Figure.Tag != null)
                {
                    // Any tagged text looks up its parent on the annotation layer.
                    string parentConnectionId = m_design.RelationContainer.OneToOneRelations[Figure.UniqueName].ParentRelationId;
                    IFigure parentFgr = anntLyr.FindFigure(parentConnectionId);
                    // These tags drop the text's own move when the parent is a VirtualLength text.
                    if ((Figure.Tag.Equals(Helper.HarnessTags.OptionExpression)
                        || Figure.Tag.Equals(Helper.HarnessTags.TappingMaterial)
                        || Figure.Tag.Equals(Helper.HarnessTags.TappingMethod))
                        ||(Figure.Tag.Equals(Helper.HarnessTags.AdjLength)))
                    {
                        if (parentFgr != null && parentFgr.Tag.Equals(Helper.HarnessTags.VirtualLength))
                            m_selService.AfterMouseUpActions.Remove(action);
                    }
                    // For these tags the parent is read as a circuit reference. The text's move is
                    // dropped when neither the parent nor its connector, if there is one, is
                    // selected.
                    if ((Figure.Tag.Equals(Helper.HarnessTags.OptionExpression)
                        || Figure.Tag.Equals(Helper.HarnessTags.CircuitOthers))
                        ||( Figure.Tag.Equals(Helper.HarnessTags.AdjLength)))
                    {
                        if (parentFgr != null)
                        {
                            CircuitReference cir = m_design.Document.Connectivities.FindItem<CircuitReference>(parentFgr.UniqueName);
                            ConnectorAssignment conn = FindHelper.GetConnectorModelByCircuitModel(m_design, cir);
                            if (AppHelper.NotSelected(m_selService, parentConnectionId)
                                && (conn == null || AppHelper.NotSelected(m_selService, conn.Id)))
                            {
                                m_selService.AfterMouseUpActions.Remove(action);
                            }
                        }

                    }
                }

                // Child moves are added whether or not the text's own move was withdrawn.
                foreach (var figure in sameMoveFigures)
                {
                    m_selService.AfterMouseUpActions.Add(new MoveAction(figure, new Vector2D(vector)));
                }
            }
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            
            if(e.KeyCode == Keys.Down)
            {
                // Down moves the block so its centre x matches the text and its top ends at the
                // text's bottom minus 0.3. Example: a text bottom of 10 and a block top of 12 give
                // dy = 10 − 12 − 0.3 = −2.3.
                IFigure blockF = FindColorBlock();
                if (blockF == null) return;

                Vector2D argVctr = new Vector2D(m_text.FitBox.CenterX - blockF.FitBox.CenterX, m_text.FitBox.Bottom - blockF.FitBox.Top - 0.3);
                MoveAction mva = new MoveAction(blockF, argVctr);
                // Recorded through the design's action manager, then the whole view is
                // re-rendered.
                m_design.ActionManager.RecordAction(mva);
                m_design.Presentor.View.RenderAll(true);
            }
            else if(e.KeyCode == Keys.Up)
            {
                IFigure blockF = FindColorBlock();
                if (blockF == null) return;

                // Up mirrors Down: the block's bottom ends at the text's top plus 0.3.
                Vector2D argVctr = new Vector2D(m_text.FitBox.CenterX - blockF.FitBox.CenterX, m_text.FitBox.Top - blockF.FitBox.Bottom + 0.3);
                MoveAction mva = new MoveAction(blockF, argVctr);
                m_design.ActionManager.RecordAction(mva);
                m_design.Presentor.View.RenderAll(true);
            }

        }

        public override void Update()
        {
            base.Update();
            // Repeats the constructor's colour choice so a changed background is picked up.
            Control presenter = m_design.Presentor as Control;
            if (presenter != null)
            {
                Color backColor = presenter.BackColor;
                m_brush.Color = GraphicsHelper.GetComplementaryColor(backColor);
                m_ghostText.FillColor = m_brush.Color;
            }
            else
            {
                m_ghostText.FillColor = Color.White;
                m_brush.Color = Color.WhiteSmoke;
            }

        }

        public override void Redraw(Graphics graphics)
        {
            // A text with a positive rotation angle is outlined through its path points; any other
            // text is outlined by its fit box.
            if (m_text.RotationAngle > 0)
            {
                DrawUtil.DrawPolygon(graphics, m_txtSelectionPen, m_view.ViewHandler,m_text.PathPoints);
            }
            else
            {
                DrawUtil.DrawBox(graphics, m_txtSelectionPen, m_view.ViewHandler, m_text.FitBox);
            }
            
            if (IsControllingTriggered)
            {
                m_ghostText.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, m_brush);
                // The guide line is drawn only while control is active and the flag is set.
                if (CanShowGuideLine)
                {
                    m_guideSegment.HighlightDraw(graphics, m_view.ViewHandler, m_linkPen, null);
                }
            }
        }

        /// <summary>
        /// Searches the layer of each HarnessLayerType in enum order and returns the first figure
        /// with the given name, or null if none is found.
        /// </summary>
        private IFigure GetOwnerFigure(string parentConnectionId, int category = 0)
        {
            Array layerTypes = Enum.GetValues(typeof(HarnessLayerType));
            foreach (object type in layerTypes)
            {
                ILayer layer = WiringSystem.Presentor.Helper.AppHelper.GetLayer(m_design, (HarnessLayerType)type);
                if (layer != null)
                {
                    IFigure parentF = layer.FindFigure(parentConnectionId);
                    if (parentF != null)
                        return parentF;
                }
            }
            return null;
        }
        /// <summary>
        /// Scans every one-to-one relation whose parent is this text and looks up the child on the
        /// Others layer. The first child tagged CircuitBlock is returned; otherwise the result is
        /// null.
        /// </summary>
        private IFigure FindColorBlock()
        {
            var oneToOneRelations = m_design.RelationContainer.OneToOneRelations;
            ILayer lyr = Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            IFigure block = null;
            foreach (KeyValuePair<string, IOneToOneRelation> item in oneToOneRelations)
            {
                if (!item.Value.ParentRelationId.Equals(m_text.UniqueName)) continue;
                block = lyr.FindFigure(item.Key);
                if (block != null)
                {
                    if (block.Tag.Equals(Helper.HarnessTags.CircuitBlock))
                    {
                        break;
                    }
                    // A found figure without the CircuitBlock tag is discarded, so the search goes
                    // on.
                    block = null;
                }
            }
            return block;
        }
    }
}
