/*
 * Base for interactive controllers of circuit figures. Each controller pairs the live figure with
 * a ghost copy that follows the mouse during a drag or resize. On mouse up it does not edit the
 * figure directly but queues undoable move or geometry actions on the selection service's
 * AfterMouseUpActions list. The state is held in CanBodyMove, SizeCatagory (negative means not
 * sizing) and IsValidMove. Initialize resets these and re-saves the ghost from the figure, so
 * subclasses call it at mouse down, before the ghost is moved. Helpers also enlist controllers for
 * related figures and queue moves for follow texts and follow symbols that travel with the figure.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using CircuitDesignPackage;

using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;

using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;

using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.GraphicsConfig;
using ZenbeNex.Command;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Controller
{
	public abstract class BaseCircuitController : IFigureController
	{		
		protected IView          _view;				
		protected readonly IFigureContainer _figureContainer;
		protected readonly ISelectionService _selService;
		
		protected IFigure _figure;
		/// <summary>
		/// Copy of the figure that is moved or reshaped during an interaction; AddSizeAction takes
		/// its geometry as the resize result.
		/// </summary>
		protected IFigure _ghostFigure;
		
		/// <summary>
		/// Controllers this one registered with the selection service for related figures;
		/// ClearRelationControllers removes them from the service again.
		/// </summary>
		protected readonly List<IFigureController> _coerciveRelationControllers;
		
		protected ICircuitDesign _design;
		
		/// <summary>
		/// Reused for every hit test; its hit rectangle is 12 pixels wide, 6 pixels on each side of
		/// the point.
		/// </summary>
		protected HitTestInfo _hitInfo;
		
		// Cached pen diplayed
		protected Pen _selectPen;
		protected Pen _ghostPen;
		protected Pen _textSelectPen;
		protected Pen _textGuidePen;
		protected Pen _errorPen;
		protected Pen _collisionPen;
		protected Brush _brush;	
				
		/// <summary>
		/// Horizontal grid step of the sheet, or 1 when the design has no sheet.
		/// </summary>
		protected double Grid
		{
			get
			{
				if (_design.Sheet != null)
					return _design.Sheet.GridStepX;
				else
					return 1;
			}
		}
		
		/// <summary>
		/// A tenth of Grid, for example 10 * 0.1 = 1 for a grid step of 10.
		/// </summary>
		protected double Tor
		{
			get
			{
				return Grid * 0.1;
			}
		}		
		
		protected BaseCircuitController(ICircuitDesign design, IFigure figure)
		{			
			_figureContainer = design.Presentor.FigureContainer;			
			_design = design;
		
			_view	  =	 design.Presentor.View;
			_ghostFigure = figure.Copy();
			// The ghost is given the figure's UniqueName so it reports the same name as the figure
			// it shadows.
			_ghostFigure.UniqueName = figure.UniqueName;
			
			_selService = design.Presentor.SelectionService;
					
			_figure = figure;					

			_coerciveRelationControllers = new List<IFigureController>();

			_hitInfo = new HitTestInfo(new Point(0, 0), new PointD(0, 0), new ZenbeNex.Kernel.Rectangle2D(0, 0, 0, 0)) {HitTestRectHalfPixelWidth = 6, HitTestRectPixelWidth = 12};
			
			Figure = figure;			
			GhostFigure = _ghostFigure;
			
			CanBodyMove = false;
			
			// -1 marks "not sizing": IsNotSizeControlling tests < 0 and IsControllingTriggered
			// tests > 0, so a category of 0 satisfies neither.
			SizeCatagory = -1;
		}
		
		int _figureLayerIndex;
		public int FigureLayerIndex
		{
			get
			{
				return _figureLayerIndex;
			}
			set
			{
				_figureLayerIndex = value;
			}
		}
		
		/// <summary>
		/// A null setting is replaced by a default ProjectSetting. Selection pens get the colour
		/// set's SelectionColor, and the ghost and text guide pens get GhostColor. The error and
		/// collision pens keep their configured colours. The brush is recoloured only when it is a
		/// SolidBrush. Subclass Redraw methods draw with these fields.
		/// </summary>
		public void SetPenResouces(ProjectSetting ps)
		{
			if (ps == null)
				ps = new ProjectSetting();
			
			ColorSet colorSet = FindSettings.ColorSet(ps, "");
			
			Color selectColor = Color.FromArgb(colorSet.SelectionColor);
			Color ghostColor = Color.FromArgb(colorSet.GhostColor);

			_selectPen = GraphicsConfigHelper.GetPen(ps, "CircuitSelectPenID");
			_selectPen.Color = selectColor;
			
			_ghostPen = GraphicsConfigHelper.GetPen(ps, "CircuitGhostPenID");
			_ghostPen.Color = ghostColor;
			
			_textSelectPen = GraphicsConfigHelper.GetPen(ps, "CircuitTextSelectPenID");
			_textSelectPen.Color = selectColor;
			
			_textGuidePen = GraphicsConfigHelper.GetPen(ps, "CircuitTextGuidePenID");
			_textGuidePen.Color = ghostColor;
			
			_errorPen = GraphicsConfigHelper.GetPen(ps, "CircuitErrorPenID");
			
			_collisionPen = GraphicsConfigHelper.GetPen(ps, "CircuitCollisionPenID");
			
			_brush = GraphicsFactory.GetSolidBrush("AnnotationTextBrush");
			
			SolidBrush sBrush = _brush as SolidBrush;			
			if (sBrush != null)
				sBrush.Color = ghostColor;
		}
		
		public ICircuitDesign Sheet
		{
			get
			{
				return _design;
			}
			set
			{
				_design = value;
			}
		}
		
		#region Event Handle
		public virtual void OnMouseDown(System.Windows.Forms.MouseEventArgs e, IHitTestInfo hitInfo)
		{
		}
		
		public virtual void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
		}
		
		public virtual void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
		}
		
		public virtual void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{			
		}
		#endregion			

		public virtual void Initialize()
		{			
			CanBodyMove = false;
			IsValidMove = false;
			SizeCatagory = -1;

			SaveGhostControlFigure();
		}
		
		public virtual void SetRelationControllers()
		{
		}
		
		/// <summary>
		/// Each registered controller is removed from the selection service by its figure before
		/// the local list is emptied.
		/// </summary>
		public virtual void ClearRelationControllers()
		{
			foreach (IFigureController fc in _coerciveRelationControllers)
			{
				_selService.DeleteFigureController(fc.Figure);
			}
			_coerciveRelationControllers.Clear();
		}

		public virtual void Update()
		{			
		}
		
		public virtual void Redraw(Graphics graphics)
		{
		}
		
		/// <summary>
		/// Resets the ghost to the figure's current geometry, so the offsets of a new drag start
		/// from where the figure is now.
		/// </summary>
		public virtual void SaveGhostControlFigure()
		{
			// Save the original geometry			
			GhostFigure.Save(Figure);
			// Save the original fit box
			GhostFigure.FitBox.Set(Figure.FitBox);
		}
								
		public virtual void ChangeSizeMethod()
		{
		}
				
		#region Property				
		bool _canBodyMove;
		public bool CanBodyMove
		{
			get
			{
				return _canBodyMove;
			}
			set
			{
				_canBodyMove = value;
			}
		}
		
		bool _isValidMove;
		public bool IsValidMove
		{
			get
			{
				return _isValidMove;
			}
			set
			{
				_isValidMove = value;
			}
		} 
				
		/// <summary>
		/// True while sizing (category above zero) or moving the body.
		/// </summary>
		public bool IsControllingTriggered
		{
			get
			{
				if (SizeCatagory > 0 || CanBodyMove)
					return true;
				else
					return false;
			}
		}
		
		public bool IsNotSizeControlling
		{
			get
			{
				return SizeCatagory < 0;
			}
		}
		
		/// <summary>
		/// True only when not sizing (category below zero) and not moving the body.
		/// </summary>
		public bool IsNotControllingTriggered
		{
			get
			{
				if (SizeCatagory < 0 && !CanBodyMove)
					return true;
				else
					return false;
			}
		}
		
		int _sizeCatagory;
		public int SizeCatagory
		{
			get
			{
				return _sizeCatagory;
			}
			set
			{
				_sizeCatagory = value;
			}
		}
		
		public IFigure Figure
		{
			get
			{
				return _figure;
			}
			set
			{
				_figure = value;
			}
		}
						
		public IFigure GhostFigure
		{
			get
			{
				return _ghostFigure;
			}
			set
			{
				_ghostFigure = value;
			}
		}
		
		public IView View
		{
			get
			{
				return _view;
			}
			set
			{
				_view = value;
			}
		}
		#endregion
		
		#region Protected Methods
		/// <summary>
		/// Queues nothing unless CanAddAction holds. A body drag queues a move by the unsnapped
		/// total offset; otherwise the ghost's geometry is queued as a resize.
		/// </summary>
		public void AddFreeAction()
		{
			if (CanAddAction)
			{
				if (CanBodyMove)
					AddFreeMoveAction();
				else
					AddSizeAction();
			}
		}
		
		/// <summary>
		/// Same as AddFreeAction, except that a body drag uses the grid-snapped total offset.
		/// </summary>
		public void AddGridAction()
		{			
			if (CanAddAction)
			{
				if (CanBodyMove)
					AddGridMoveAction();
				else
					AddSizeAction();
			}
		}
				
		public void AddFreeMoveAction()
		{
			// The total offset is wrapped in a new Vector2D. The action is only queued here and
			// not run.
			MoveAction action = new MoveAction(Figure, new Vector2D(_selService.FigureMoveOffset.TotalLogicalMovement));
			System.Diagnostics.Debug.Assert(_figureContainer != null);
			_selService.AfterMouseUpActions.Add(action);
		}

		public void AddGridMoveAction()
		{						
			MoveAction action = new MoveAction(Figure, new Vector2D(_selService.FigureMoveOffset.TotalGridLogicalMovement));
			System.Diagnostics.Debug.Assert(_figureContainer != null);
			_selService.AfterMouseUpActions.Add(action);
		}
		
		public void AddGridMoveAction(IFigure figure)
		{						
			MoveAction action = new MoveAction(figure, new Vector2D(_selService.FigureMoveOffset.TotalGridLogicalMovement));
			System.Diagnostics.Debug.Assert(_figureContainer != null);
			_selService.AfterMouseUpActions.Add(action);
		}

		public void AddMoveAction(IFigure figure, Vector2D vector2D)
		{						
			MoveAction action = new MoveAction(figure, new Vector2D(vector2D));
			System.Diagnostics.Debug.Assert(_figureContainer != null);
			_selService.AfterMouseUpActions.Add(action);
		}

		/// <summary>
		/// A copy of the ghost is taken at this moment and passed as the target geometry for
		/// Figure.
		/// </summary>
		public void AddSizeAction()
		{			
			ChangeGeometryAction action = new ChangeGeometryAction(Figure, GhostFigure.Copy());				
			System.Diagnostics.Debug.Assert(_figureContainer != null);
			_selService.AfterMouseUpActions.Add(action);
		}
		
		public void AddMouseUpActions(IEnumerable<AbstractAction> actions)
		{
			foreach (var action in actions)
			{
				_selService.AfterMouseUpActions.Add(action);
			}
		}
		
		/// <summary>
		/// Builds an action without queuing it, so callers can collect several and pass them to
		/// AddMouseUpActions.
		/// </summary>
		public AbstractAction GetMoveAction(IFigure figure, Lemonade.Mathmatics.Vector2D moveOffset)
		{
			return new MoveAction(figure, new Vector2D(moveOffset));			
		}
		
		public AbstractAction GetSizeAction(IFigure originFigure, IFigure sizedFigure)
		{
			return new ChangeGeometryAction(originFigure, sizedFigure);
		}
		
		/// <summary>
		/// Figures that already have a controller are skipped, which keeps a figure from being
		/// registered twice. A new controller is initialized, marked as body-moving and recorded
		/// for ClearRelationControllers. With the flag set, it then enlists its own related
		/// controllers, so registration can cascade along a chain of figures.
		/// </summary>
		public void SetFigureControllerByBodyMoving(IFigure figure, bool canSetRelationOtherController)
		{
			string id = figure.UniqueName;

			if (!_selService.FigureControllers.ContainsKey(id))
			{
				_selService.AddFigureController(figure);

				IFigureController fc = _selService.FigureControllers[id];
				fc.Initialize();
				fc.CanBodyMove = true;

				_coerciveRelationControllers.Add(fc);

				if (canSetRelationOtherController)
				{
					fc.SetRelationControllers();
				}
			}
		}
		
		/// <summary>
		/// The cached controller for the figure is dropped from the factory first, so
		/// AddFigureController builds a new one. The category must be positive. Unlike the
		/// body-moving case, this does not cascade to the new controller's relations.
		/// </summary>
		public void SetFigureControllerBySizing(IFigure figure, int sizeCategory)
		{
			System.Diagnostics.Debug.Assert(sizeCategory > 0);

			string id = figure.UniqueName;
			
			_selService.FigureControllerFactory.RemoveControllerInCache(id);
			
			
			if (!_selService.FigureControllers.ContainsKey(id))
			{
				_selService.AddFigureController(figure);

				IFigureController fc = _selService.FigureControllers[id];
				fc.Initialize();
				fc.SizeCatagory = sizeCategory;

				_coerciveRelationControllers.Add(fc);				
			}
		}
		
		public void AddFollowTxtMoveActionsByMove(CircuitLayerCategory lyr)
		{
			AddFollowTxtMoveActionsByMove(Figure, lyr);
		}
		
		/// <summary>
		/// Figures without a schematic connection get no follow-text moves. When the connection has
		/// a parent and is of type 5003 or 5001, its own unselected follow texts are moved first.
		/// The parent's texts are then handled, but each one moves only if this figure is its
		/// nearest child segment. For example, a parent wire with segments A and B and a text
		/// nearest B: A's controller queues nothing for that text and B's controller queues it, so
		/// it moves once.
		/// </summary>
		public void AddFollowTxtMoveActionsByMove(IFigure figure, CircuitLayerCategory lyr)
		{
			SchmConn schm = FindQueries.Schm(_design, figure.UniqueName);
			if (schm == null)
				return;

			bool linkedMoving = false;
			if ((schm as Connectivity).ExistParent)
			{
				if (schm.Type == 5003 || schm.Type == 5001)
				{
					linkedMoving = true;
					foreach (string txtId in schm.FollowTexts.Values)
					{
						// Texts that are selected are skipped here.
						if (!AppHelper.NotSelected(_design, txtId))
							continue;

						IFigure txtFigure = CircuitFindHelper.FindFigure(_design, txtId, lyr);
						if (txtFigure == null)
						{
							continue;
						}

						AddGridMoveAction(txtFigure);
					}

					// For prohibiting to redundant moving
					schm = FindQueries.Schm(_design, (schm as Connectivity).ParentId);
				}
			}

			// For a linked segment, schm is now the parent connection; otherwise it is still the
			// figure's own connection.
			foreach (string txtId in schm.FollowTexts.Values)
			{
				if (AppHelper.NotSelected(_design, txtId))
				{
					IFigure txtFigure = CircuitFindHelper.FindFigure(_design, txtId, lyr);
					if (txtFigure != null)
					{
						if (linkedMoving)
						{
							string minSchmId = FindMinDistWireSegmentSchmId(txtFigure, schm);							
							if (minSchmId.Equals(figure.UniqueName))
								AddGridMoveAction(txtFigure);
						}
						else
						{
							AddGridMoveAction(txtFigure);							
						}
					}							
				}
			}
		}
		
		/// <summary>
		/// Works like AddFollowTxtMoveActionsByMove, with three differences. The figure's own
		/// follow texts are not moved before switching to the parent. Texts move by the given
		/// vector instead of the grid offset. Entries keyed OffPage1 or OffPage2 are never moved.
		/// </summary>
		public void AddFollowTxtMoveActionsBySize(Vector2D vector, CircuitLayerCategory lyr)
		{
			SchmConn schm = FindQueries.Schm(_design, Figure.UniqueName);
			if (schm == null)
				return;
			
			bool linkedMoving = false;
			if ((schm as Connectivity).ExistParent)
			{
				if (schm.Type == 5003 || schm.Type == 5001)
				{
					linkedMoving = true;
					// For prohibiting to redundant moving
					schm = FindQueries.Schm(_design, (schm as Connectivity).ParentId);
				}
			}

			// Check to be moving
			foreach (var item in schm.FollowTexts)
			{
				string textTypeName = item.Key;
				string textId = item.Value;
				if (AppHelper.NotSelected(_design, textId))
				{
					if (textTypeName.Equals("OffPage1") || textTypeName.Equals("OffPage2"))
						continue;

					IFigure txtFigure = CircuitFindHelper.FindFigure(_design, textId, lyr);
					if (txtFigure != null)
					{
						if (linkedMoving)
						{
							string minSchmId = FindMinDistWireSegmentSchmId(txtFigure, schm);							
							if (minSchmId.Equals(Figure.UniqueName))
								AddMoveAction(txtFigure, new Vector2D(vector.X, vector.Y));
						}
						else
						{
							AddMoveAction(txtFigure, new Vector2D(vector.X, vector.Y));							
						}
					}
				}
			}
		}
		
		public void AddFollowSymbolMoveActionsByMove(CircuitLayerCategory lyr)
		{
			AddFollowSymbolMoveActionsByMove(Figure, lyr);
		}
		
		/// <summary>
		/// Each follow schematic found on the layer gets a grid move. Only an entry keyed
		/// "ObjSymbol" is first checked for selection, so followers under other keys are moved even
		/// when selected.
		/// </summary>
		public void AddFollowSymbolMoveActionsByMove(IFigure figure, CircuitLayerCategory lyr)
		{
			SchmConn schm = FindQueries.Schm(_design, figure.UniqueName);
			if (schm == null)
				return;
			
			foreach (string followSchmType in schm.FollowSchms.Keys)
			{
				// Check to be moving
				string followSchmId = schm.FollowSchms[followSchmType];				
				IFigure followFigure = CircuitFindHelper.FindFigure(_design, followSchmId, lyr);
				if (followFigure == null)
				{
					continue;
				}

				if (followSchmType == "ObjSymbol")
				{
					if (!AppHelper.NotSelected(_design, followSchmId))
						continue;
				}
				
				// Make a move action
				AddGridMoveAction(followFigure);
			}
		}
		#endregion
		
		#region Protected Property
		/// <summary>
		/// Actions are queued only while a drag or resize is in progress and the move has been
		/// marked valid.
		/// </summary>
		protected bool CanAddAction
		{
			get
			{
				if (IsControllingTriggered && IsValidMove)
					return true;
				else
					return false;
			}
		}
		#endregion
		
		#region Protected Method
		/// <summary>
		/// Always false for views that are not a CadControl. If the view's hit tester can hit test,
		/// it decides. Otherwise the figure tests itself against _hitInfo, filled with the screen
		/// point and its world conversion.
		/// </summary>
		protected bool HitTest(int x, int y)
		{
			CadControl cadControl = _view as CadControl;
			if (cadControl != null)
			{
				if (cadControl.HitTester.CanHitTest)
				{					
					if (cadControl.HitTester.Hit(Figure, x, y))
					{
						return true;
					}									
				}
				else
				{
					_hitInfo.ScreenPointX = x;
					_hitInfo.ScreenPointY = y;
					_hitInfo.WorldPointX = _view.ViewHandler.XPixelToPosition(x);
					_hitInfo.WorldPointY = _view.ViewHandler.YPixelToPosition(y);
					if (Figure.HitTest(_hitInfo, _view.ViewHandler))
					{
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Returns null when the view is not a CadControl or its hit tester cannot hit test. Only
		/// the screen coordinates of _hitInfo are written before the query.
		/// </summary>
		protected IFigure Hit(Point mouseLocation)
		{
			CadControl cadView = _design.Presentor.View as CadControl;
			if (cadView == null)
				return null;

			if (!cadView.HitTester.CanHitTest)
				return null;

			_hitInfo.ScreenPointX = mouseLocation.X;
			_hitInfo.ScreenPointY = mouseLocation.Y;
			
			IFigure hitFigure = cadView.HitTester.Hit(_hitInfo);	
			return hitFigure;
		}
		
		/// <summary>
		/// Returns an empty list, never null, in the same cases where Hit returns null.
		/// </summary>
		protected List<IFigure> Hits(Point mouseLocation)
		{
			CadControl cadView = _design.Presentor.View as CadControl;
			if (cadView == null)
				return new List<IFigure>();

			if (!cadView.HitTester.CanHitTest)
				return new List<IFigure>();

			_hitInfo.ScreenPointX = mouseLocation.X;
			_hitInfo.ScreenPointY = mouseLocation.Y;
			
			return cadView.HitTester.Hits(_hitInfo);	
		}
				
		protected PointD ConvertToWorld(Point p)
		{
			double wx = _design.Presentor.View.ViewHandler.XPixelToPosition(p.X);
			double wy = _design.Presentor.View.ViewHandler.YPixelToPosition(p.Y);
			return new PointD(wx, wy);
		}
				
		protected Point ConvertToScreen(double x, double y)
		{
			double sx = _design.Presentor.View.ViewHandler.XPositionToPixel(x);
			double sy = _design.Presentor.View.ViewHandler.YPositionToPixel(y);
			// The cast truncates toward zero, so 12.9 becomes 12 and -0.5 becomes 0.
			return new Point ((int)sx, (int)sy);
		}
		
		protected IViewHandler CadView
		{
			get
			{
				return _design.Presentor.View.ViewHandler;
			}
		}
		
		/// <summary>
		/// True only when the selection holds exactly one figure and it is this controller's
		/// figure.
		/// </summary>
		protected bool ThisSingleSelection
		{
			get
			{
				IDictionary<string, IFigure> selSet = _design.Presentor.SelectionService.SelectionFigures;
							
				if (selSet.Count == 1)
				{					
					if (selSet.ContainsKey(Figure.UniqueName))
						 return true;										
				}
				return false;
			}
		}
		

			
		/// <summary>
		/// Copies the source figure's stroke colour and thickness onto every sub-figure of the
		/// compound.
		/// </summary>
		protected void SetStyles(IFigure srcF, CompoundFigure dstCF)
		{
			foreach (IFigure subF in dstCF.Figures)
			{
				subF.StrokeColor = srcF.StrokeColor;
				subF.StrokeThickness = srcF.StrokeThickness;
			}
		}
		
		/// <summary>
		/// The threshold is half a grid step, so with a step of 10, a snapped tick of 10 in X
		/// passes (10 &gt; 5) and a tick of 0 does not. With no sheet the threshold is 0, so any
		/// nonzero snapped tick counts.
		/// </summary>
		protected bool TickGridMovement
		{
			get
			{				
				double smallestGrid = 0;
				if (_design.Sheet != null)
					smallestGrid = _design.Sheet.GridStepX * 0.5;
					
				IFigureMoveOffset offset = _selService.FigureMoveOffset;
				double moveOffsetX = Math.Abs(offset.OneTickGridLogicalMovementX);
				double moveOffsetY = Math.Abs(offset.OneTickGridLogicalMovementY);
				if (moveOffsetX > smallestGrid || moveOffsetY > smallestGrid)
					return true;
				else
					return false;
			}
		}
		
		/// <summary>
		/// Same test as TickGridMovement, applied to the snapped total offset since the drag began.
		/// </summary>
		protected bool TotalGridMovement
		{
			get
			{				
				double smallestGrid = 0;
				if (_design.Sheet != null)
					smallestGrid = _design.Sheet.GridStepX * 0.5;
					
				IFigureMoveOffset offset = _selService.FigureMoveOffset;
				double moveOffsetX = Math.Abs(offset.TotalGridLogicalMovement.X);
				double moveOffsetY = Math.Abs(offset.TotalGridLogicalMovement.Y);
				if (moveOffsetX > smallestGrid || moveOffsetY > smallestGrid)
					return true;
				else
					return false;
			}
		}
		#endregion

		private string FindMinDistWireSegmentSchmId(IFigure txtF, SchmConn wireSchm)
		{
			// The nearest segment is measured for each text and recorded per parent after every
			// lookup.

			ILayer lyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Scm);

			// A single child is returned at once without measuring. Otherwise the child whose fit
			// box centre is closest to the text's centre wins, and ties keep the earlier key. For
			// example, with the text at (0,0) and children centred at (3,4) and (6,8), the
			// distances are 5 and 10, so the first child wins.
			double minDist = double.MaxValue;
			double cx = txtF.FitBox.CenterX;
			double cy = txtF.FitBox.CenterY;
			string minSchmId = "";
			if (wireSchm.ChildIds.Count == 1)
			{
				minSchmId = new List<string>(wireSchm.ChildIds.Keys)[0];				
				_design.MinDistSegmentIdPerWireSchm[wireSchm.Id] = minSchmId;
				return minSchmId;
			}

			foreach(string childSchmId in wireSchm.ChildIds.Keys)
			{
				IFigure childFig = lyr.FindFigure(childSchmId);
				System.Diagnostics.Debug.Assert(childFig != null);
				double cfx = childFig.FitBox.CenterX;
				double cfy = childFig.FitBox.CenterY;
				double dist = ZenbeNex.Util.GeometryUtil.GetDistance(cx, cy, cfx, cfy);
				if (dist < minDist)
				{
					minDist = dist;
					minSchmId = childSchmId;
				}
			}
			
			_design.MinDistSegmentIdPerWireSchm[wireSchm.Id] = minSchmId;				
			return minSchmId;
		}
	}
}
