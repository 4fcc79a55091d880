/*
 * Handles edit commands for the active circuit design: undo and redo, copy and paste (internal
 * copies, clipboard text, bitmaps and spreadsheet tables), deletion, find, selection, and a set of
 * manufacturing-layout tools. Most commands either run a command object once or install an
 * interactive tool as the presentor's Controller, which then does the work through mouse events
 * and callbacks. Undo and redo put the object and share trees on hold, run the action manager,
 * regenerate the trees, and in the manufacturing module rebuild the layout maps when the reverted
 * step touched node or segment data. Copy buffers stay in fields until they are replaced or
 * cleared. The rotation command chains two picking tools whose callbacks share the picked node and
 * segment figures, and the object-manager dialog's edits are recorded as one undo transaction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)

using LocalizationPackage;

using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Helper;
using ZenbeNex.IO;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
// using Lemonade.Circuit; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)

using CircuitDesignCommands;
using CircuitDesignCommands.Delete;
using CircuitDesignCommands.SharedCommand;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Manager;
 
using CircuitDesignPresentor;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Edit.MFG;
using CircuitDesignPresentor.Gui.Manager;
using CircuitDesignPresentor.Gui.Editor;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Tool;
using CircuitDesignPresentor.Util;

// using PanelUI.ListMgr; (no file declares this namespace)

using ProjectSystem.UI;
using ProjectSystem.Util;

using CommPackage;

namespace ProjectSystem
{
	/// <summary>
	/// State is kept per instance: the two copy buffers, the library copier, the two figures picked
	/// for rotation and the flag that asks for a manufacturing refresh after undo or redo.
	/// </summary>
	public class EditCmdMgr : CmdMgr
	{
		/// <summary>
		/// Compared with IFigure.Category and SchmConn.Type to recognise node items; it also gates
		/// ExecuteRelation and selects the node figures read in RelationOccured.
		/// </summary>
		private const int NodeCategoryId = -7000;
		/// <summary>
		/// The second category checked by the undo/redo change detector.
		/// </summary>
		private const int SegmentCategoryId = -6999;
		/// <summary>
		/// Key into the filtered selection's CircuitFigureMap that ConnectIndicator looks up.
		/// </summary>
		private const int IndicatorCategoryId = 4000;

		/// <summary>
		/// Circuit copy taken by Copy from a design with a CDocument; Paste uses it before any
		/// clipboard data.
		/// </summary>
		private CopyInfo _cpyInfo = null;
		/// <summary>
		/// Copy taken from the symbol-module document; Paste uses it only when no circuit copy
		/// exists.
		/// </summary>
		private CopyInfoFromSymbolModule _cpyInfoFSM = null;
		/// <summary>
		/// Set by LibraryCopy and kept, so LibraryPaste can paste the same copy several times and
		/// into other designs.
		/// </summary>
		private LibraryCopyPaster _lcp = null;
		/// <summary>
		/// Node picked in the first step of the rotation command; RotateControl reads it.
		/// </summary>
		private IFigure _nodeFig = null;
		/// <summary>
		/// Segment picked in the second step of the rotation command.
		/// </summary>
		private IFigure _segmentFig = null;
		/// <summary>
		/// Set by ActionManager_CollectionChanged while an undo or redo runs, and reset once the
		/// manufacturing map and grid have been rebuilt.
		/// </summary>
		private bool isNeedMfgUpdate = false;

		public EditCmdMgr( IApp app )
			: base( app )
		{ ; }

		public bool ExecuteProperty()
		{
			_app.CmdShowPropertyPnl = true;
			return _app.ActivateProperty( true );
		}

		public bool Undo()
		{
			// 1. Select 모드 외에는 pass
			if( NotSelectMode( _app.ActiveDesign ) == true )
				return false;

			ICircuitDesign ad = _app.ActiveDesign;

			// EnableAction returns false when a step depends on another open design that has its
			// own history. In that case the whole history is dropped and the design is marked
			// dirty for saving, so the CanUndo check below then reports that nothing can be
			// undone.
			if( ad.ActionManager.CanUndo == true && EnableAction( ad ) == false )
			{
				ad.EnableSaveDirty = true;
				ad.ActionManager.Clear();
			}

			if( ad.ActionManager.CanUndo == false )
			{
				_app.AppendOutputTxt( MenuStrings.Ui_EventMessage_CantUndo );
				return false;
			}
			// Figure count before the undo, compared afterwards to detect figures that the undo
			// brought back.
			int fc1 = ad.Presentor.FigureContainer.TotalFigures;

			// Unbound loading and HoldOnUpdate stay on for the whole undo, so the trees take the
			// reverted changes in one batch. Both are released in reverse order only after the
			// trees have been regenerated.
			BeginTreeListUnboundLoad( ad.ObjectTree );
			if( ad.Project != null )
			{
				if( ad.Project.ShareTree != null )
					BeginTreeListUnboundLoad( ad.Project.ShareTree );
			}

			if( ad.ObjectTree != null )
				ad.ObjectTree.HoldOnUpdate = true;
			if( ad.Project != null )
			{
				if( ad.Project.ShareTree != null )
					ad.Project.ShareTree.HoldOnUpdate = true;
			}

			//2019-01-22, MFG도 Layout이 바뀌면 자동 업데이트 기능 적용됨
			if( AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString() )
				ad.ActionManager.CollectionChanged += new System.EventHandler( ActionManager_CollectionChanged );

			// The change handler must already be attached at this point. It reads the action
			// manager's current action when the collection changes during Undo and sets
			// isNeedMfgUpdate for the refresh below.
			ad.ActionManager.Undo();

			// Runs after the undo, so the dirty flags set by the reverted actions are already in
			// place.
			UpdateTreeExecutor( ad );
			UpdateRequestTreeExecutor( ad );

			//2019-01-22, MFG도 Layout이 바뀌면 자동 업데이트 기능 적용됨
			if( AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString() && isNeedMfgUpdate )
			{
				// The design's cached node-length entries are emptied before the map and grid are
				// rebuilt. The flag is then reset, so a later undo refreshes only if its own
				// actions touch manufacturing data.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				if( MFGHelper.NodeLengthMap.ContainsKey( _app.ActiveDesign.Id ) )
					MFGHelper.NodeLengthMap[ _app.ActiveDesign.Id ].Clear();
				MFGHelper.UpdateMfgMapAndGrid( ad, 1, false, false );
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

				isNeedMfgUpdate = false;
			}

			if( ad.ObjectTree != null )
				ad.ObjectTree.HoldOnUpdate = false;
			if( ad.Project != null )
			{
				if( ad.Project.ShareTree != null )
					ad.Project.ShareTree.HoldOnUpdate = false;
			}

			EndTreeListUnboundLoad( _app.ActiveDesign.ObjectTree );
			if( ad.Project != null )
			{
				if( ad.Project.ShareTree != null )
					EndTreeListUnboundLoad( _app.ActiveDesign.Project.ShareTree );
			}

			// 3. Undo해서 figure 개체가 증가지 되면 Z-order를 가장 밑으로 내림.
			int fc2 = ad.Presentor.FigureContainer.TotalFigures;
			// Example: 120 figures before and 123 after give a delta of 3, so the drawing objects
			// are reordered. A drop in count, or no change, leaves the z-order as it is.
			int delta = fc2 - fc1;
			if( delta > 0 )
				CADUtil.ReorderDrawingObjs( _app );

			// Undo & Redo 이후 Link 되어 있는 다른 디자인들을 모두 Render 한다. (Figure 상태의 Sync)
			foreach( var pair in _app.LiveDesigns )
			{
				var d = pair.Value as ICircuitDesign;
				d.Presentor.View.RenderAll( true );
			}

			// Toolbar state and the property panel are refreshed after all trees and views have
			// been updated.
			_app.UpdateToolbarUIs( null );
			_app.ActivateProperty( true );
			return true;
		}

		/// <summary>
		/// //2019-01-17, Action에 Node나 Segment가 있는지 체크
		/// </summary>
		private void ActionManager_CollectionChanged( object sender, EventArgs e )
		{
			// The handler is detached first, even when no MFG change is found, so repeated undo
			// and redo never stack subscriptions.
			_app.ActiveDesign.ActionManager.CollectionChanged -= ActionManager_CollectionChanged;
			// Only a MultiAction current action is examined; any other action leaves the flag
			// unchanged.
			GuiLabs.Undo.ActionManager am = sender as GuiLabs.Undo.ActionManager;
			if( am == null )
				return;
			if( am.CurrentAction == null )
				return;

			GuiLabs.Undo.MultiAction multi = am.CurrentAction as GuiLabs.Undo.MultiAction;
			if( multi == null )
				return;

			// The loop stops at the first sub-action that touches either category in its old or
			// new state, or at any update of a WhtBundle entity.
			List<int> mfgCategoryList = new List<int>() { NodeCategoryId, SegmentCategoryId };

			foreach( var act in multi )
			{
				if( act is ZenbeNex.Command.CreateFigureOnLayerAction )
				{
					var cfola = act as ZenbeNex.Command.CreateFigureOnLayerAction;
					if( mfgCategoryList.Contains( cfola.Figure.Category ) )
					{
						isNeedMfgUpdate = true;
						break;
					}
				}
				else if( act is ZenbeNex.Command.DeleteFigureOnLayerAction )
				{
					var dfola = act as ZenbeNex.Command.DeleteFigureOnLayerAction;
					if( mfgCategoryList.Contains( dfola.Figure.Category ) )
					{
						isNeedMfgUpdate = true;
						break;
					}
				}
				else if( act is CircuitDesignPresentor.Action.ChangeFigureAction )
				{
					var cfa = act as CircuitDesignPresentor.Action.ChangeFigureAction;
					if( mfgCategoryList.Contains( cfa.OldFigure.Category ) || mfgCategoryList.Contains( cfa.NewFigure.Category ) )
					{
						isNeedMfgUpdate = true;
						break;
					}
				}
				else if( act is ZenbeNex.Command.UpdateFigureAction )
				{
					var ufa = act as ZenbeNex.Command.UpdateFigureAction;
					if( mfgCategoryList.Contains( ufa.OldFigure.Category ) || mfgCategoryList.Contains( ufa.UptFigure.Category ) )
					{
						isNeedMfgUpdate = true;
						break;
					}
				}
				else if( act is CircuitDesignPresentor.Action.CreateEntityAction )
				{
					var cea = act as CircuitDesignPresentor.Action.CreateEntityAction;
					// For entity actions the SchmConn's Type is compared with the same category
					// ids; entities of other types are ignored.
					if( cea.Entity is SchmConn piwe )
					{
						if( mfgCategoryList.Contains( piwe.Type ) )
						{
							isNeedMfgUpdate = true;
							break;
						}
					}
				}
				else if( act is CircuitDesignPresentor.Action.DeleteEntityAction )
				{
					var dea = act as CircuitDesignPresentor.Action.DeleteEntityAction;
					if( dea.Entity is SchmConn piwe2 )
					{
						if( mfgCategoryList.Contains( piwe2.Type ) )
						{
							isNeedMfgUpdate = true;
							break;
						}
					}
				}
				else if( act is CircuitDesignPresentor.Action.UpdateEntityAction )
				{
					var uea = act as CircuitDesignPresentor.Action.UpdateEntityAction;
					// Any WhtBundle update counts, whatever its category.
					if( uea.OrgEntity is WhtBundle )
					{
						isNeedMfgUpdate = true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Runs the same sequence as Undo, using Redo in its place. That includes clearing the
		/// history on a cross-design dependency, the manufacturing refresh, the z-order check and
		/// re-rendering every live design. It returns false with a message when nothing can be
		/// redone.
		/// </summary>
		public bool Redo()
		{
			if( NotSelectMode( _app.ActiveDesign ) == true ) return false;

			ICircuitDesign ad = _app.ActiveDesign;

			if( ad.ActionManager.CanRedo == true && EnableAction( ad ) == false )
			{
				ad.EnableSaveDirty = true;
				ad.ActionManager.Clear();
			}

			if( ad.ActionManager.CanRedo == false )
			{
				_app.AppendOutputTxt( MenuStrings.Ui_EventMessage_CantRedo );
				return false;
			}
			int fc1 = ad.Presentor.FigureContainer.TotalFigures;

			BeginTreeListUnboundLoad( ad.ObjectTree );
			if( ad.Project != null )
			{
				if( ad.Project.ShareTree != null )
					BeginTreeListUnboundLoad( ad.Project.ShareTree );
			}

			if( ad.ObjectTree != null )
				ad.ObjectTree.HoldOnUpdate = true;
			if( ad.Project != null )
			{
				if( ad.Project.ShareTree != null )
					ad.Project.ShareTree.HoldOnUpdate = true;
			}

			//2019-01-22, MFG도 Layout이 바뀌면 자동 업데이트 기능 적용됨
			if( AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString() )
				ad.ActionManager.CollectionChanged += new System.EventHandler( ActionManager_CollectionChanged );

			ad.ActionManager.Redo();

			UpdateTreeExecutor( ad );
			UpdateRequestTreeExecutor( ad );

			//2019-01-22, MFG도 Layout이 바뀌면 자동 업데이트 기능 적용됨
			if( AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString() && isNeedMfgUpdate )
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				if( MFGHelper.NodeLengthMap.ContainsKey( _app.ActiveDesign.Id ) )
					MFGHelper.NodeLengthMap[ _app.ActiveDesign.Id ].Clear();
				MFGHelper.UpdateMfgMapAndGrid( ad, 1, false, false );
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

				isNeedMfgUpdate = false;
			}

			if( ad.ObjectTree != null )
				ad.ObjectTree.HoldOnUpdate = false;
			if( ad.Project != null )
			{
				if( ad.Project.ShareTree != null )
					ad.Project.ShareTree.HoldOnUpdate = false;
			}

			EndTreeListUnboundLoad( ad.ObjectTree );
			if( ad.Project != null )
			{
				if( ad.Project.ShareTree != null )
					EndTreeListUnboundLoad( ad.Project.ShareTree );
			}

			// 3. Undo해서 figure 개체가 증가지 되면 Z-order를 가장 밑으로 내림.
			int fc2 = ad.Presentor.FigureContainer.TotalFigures;
			int delta = fc2 - fc1;
			if( delta > 0 )
				CADUtil.ReorderDrawingObjs( _app );

			// Undo & Redo 이후 Link 되어 있는 다른 디자인들을 모두 Render 한다. (Figure 상태의 Sync)
			foreach( var pair in _app.LiveDesigns )
			{
				var d = pair.Value as ICircuitDesign;
				d.Presentor.View.RenderAll( true );
			}

			_app.UpdateToolbarUIs( null );
			_app.ActivateProperty( true );
			return true;
		}

		/// <summary>
		/// Runs one UpdateTreeAction that covers all three dirty flags, then resets the flags so
		/// the next undo does not repeat the regeneration. Nothing happens when all three are
		/// false.
		/// </summary>
		private void UpdateTreeExecutor( ICircuitDesign ad )
		{
			bool ntrd = ad.NeedToRegenDesignTreeDirty;
			bool ntsd = ad.NeedToRegenShareTreeDirty;
			bool ntrs = ad.NeedToRefreshShareTreeDirty;

			if( ntrd || ntsd || ntrs )
			{
				UpdateTreeAction act = new UpdateTreeAction( ad, ntrd, ntsd, ntrs );
				act.Execute();

				ad.NeedToRegenDesignTreeDirty = false;
				ad.NeedToRegenShareTreeDirty = false;
				ad.NeedToRefreshShareTreeDirty = false;
			}
		}

		/// <summary>
		/// When the request tree is marked dirty, the app re-activates the request view for this
		/// design and the flag is cleared.
		/// </summary>
		private void UpdateRequestTreeExecutor( ICircuitDesign ad )
		{
			bool refresh = ad.NeedToRefreshRequestTreeDirty;

			if( refresh )
			{
				ad.App.ActivateRequest( ad );
				ad.NeedToRefreshRequestTreeDirty = false;
			}
		}

		/// <summary>
		/// Returns true when the current controller is not a selection service; Undo and Redo
		/// refuse to run in that case.
		/// </summary>
		private bool NotSelectMode( ICircuitDesign design )
		{
			var controller = design.Presentor.Controller as ZenbeNex.Controller.ISelectionService;

			if( controller != null )
				return false;

			return true;
		}

		/// <summary>
		/// Both buffers are cleared first, so a failed copy leaves nothing for Paste and CanPaste
		/// falls back to the clipboard. A design with both documents fills both buffers, but if the
		/// circuit copy is empty the command stops before it tries the symbol document.
		/// </summary>
		public bool Copy()
		{
			_cpyInfo = null;
			_cpyInfoFSM = null;

			if( _app.ActiveDesign == null )
				return false;

			if( _app.ActiveDesign.Presentor.SelectionService.SelectionFigures.Count == 0 )
				return false;

			string cmdName = _app.Localizer.GetCaption( MenuStrings.Ui_MenuTitle_EditMenu_Copy );

			if( _app.ActiveDesign.CDocument != null )
			{
				_cpyInfo = new CopyInfo( _app.ActiveDesign );
				if( _cpyInfo.Empty == true )
				{
					_cpyInfo = null;
					_app.AppendOutputTxt( cmdName );
					return false;
				}
			}
			if( _app.ActiveDesign.SymDocument != null )
			{
				_cpyInfoFSM = new CopyInfoFromSymbolModule( _app.ActiveDesign );
				if( _cpyInfoFSM.Empty == true )
				{
					_cpyInfoFSM = null;
					_app.AppendOutputTxt( cmdName );
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Paste is offered when an internal copy buffer exists, or when the clipboard holds text,
		/// an image or spreadsheet XML.
		/// </summary>
		public bool CanPaste()
		{
			if( _app.ActiveDesign == null ) return false;

			if( _cpyInfo != null || _cpyInfoFSM != null )
				return true;

			if( Clipboard.ContainsText() || Clipboard.ContainsImage() || Clipboard.ContainsData( "XML Spreadsheet" ) )
				return true;

			return false;
		}

		/// <summary>
		/// Sources are tried in this order: circuit copy, symbol-module copy, spreadsheet XML,
		/// Unicode text, bitmap. Each successful branch installs a placement tool as the controller
		/// instead of inserting the content at once.
		/// </summary>
		public bool Paste()
		{
			if( _app.ActiveDesign == null ) return false;

			if( _cpyInfo != null )
			{
				if( _app.ActiveDesign.CDocument == null )
					return false;

				// A grid-step mismatch beyond 1.0e-3 is accepted only for copies made of
				// primitives alone. For example, a copy taken on a 2.5 grid is refused on a 1.0
				// sheet unless OnlyPrimitive is true.
				if( !_cpyInfo.Grid.AreEqual( _app.ActiveDesign.CDocument.Sheet.GridStepX, 1.0e-3 ) )
				{
					if( !_cpyInfo.OnlyPrimitive )
					{
						_app.AppendOutputTxt( MenuStrings.Ui_EventMessage_GridConflict );
						return false;
					}
				}

				var circuitPasteTool = new CircuitPasteTool( _app.ActiveDesign, _cpyInfo );
				_app.ActiveDesign.Presentor.Controller = circuitPasteTool;
				return true;
			}
			else if( _cpyInfoFSM != null )
			{
				var circuitPasteTool = new CircuitPasteTool( _app.ActiveDesign, _cpyInfoFSM );
				_app.ActiveDesign.Presentor.Controller = circuitPasteTool;
				return true;
			}

			// Reached only when no internal copy exists. The spreadsheet format is checked before
			// plain text, so a table copied from a spreadsheet is pasted as a table.
			IDataObject dataObject = Clipboard.GetDataObject();

			// Excel Paste
			if( PasteExcelTable( dataObject ) == true )
				return true;

			// Text Paste
			string text = Clipboard.GetData( DataFormats.UnicodeText ) as string;
			if( !string.IsNullOrEmpty( text ) )
			{
				var circuitPasteTool = new CircuitPasteTool( _app.ActiveDesign, text );
				_app.ActiveDesign.Presentor.Controller = circuitPasteTool;
				return true;
			}

			// Bitmap Paste
			Bitmap bmp = Clipboard.GetData( DataFormats.Bitmap ) as Bitmap;
			if( bmp != null )
			{
				var circuitPasteTool = new CircuitPasteTool( _app.ActiveDesign, bmp );
				_app.ActiveDesign.Presentor.Controller = circuitPasteTool;
				return true;
			}
			_app.AppendOutputTxt( MenuStrings.Ui_EventMessage_UnknownFormatPaste );
			return false;
		}

		/// <summary>
		/// Needs selected figures and a circuit document; LibraryCopyPaster takes the copy from the
		/// design itself.
		/// </summary>
		public bool LibraryCopy()
		{
			ICircuitDesign ad = _app.ActiveDesign;
			if( ad == null )
				return false;

			IDictionary<string, IFigure> figMap = ad.Presentor.SelectionService.SelectionFigures;
			if( figMap.Count == 0 )
				return false;

			if( _app.ActiveDesign.CDocument == null )
				return false;
				
			_lcp = new LibraryCopyPaster();
			_lcp.Copy( ad );
			return true;
		}

		public bool CanLibraryPaste()
		{

			return false;
		}

		/// <summary>
		/// Pastes the last library copy into whichever design is active now and returns the
		/// paster's own result.
		/// </summary>
		public bool LibraryPaste()
		{
			if( _lcp == null )
				return false;

			ICircuitDesign ad = _app.ActiveDesign;
			if( ad == null )
				return false;

			bool b = _lcp.Paste( ad );

			return b;
		}

		/// <summary>
		/// The trees are put on hold while DeleteCommand runs. They are then released and their
		/// selections cleared, because deleted objects may have been selected there.
		/// </summary>
		public bool Delete() // for shortcut key
		{
			ICircuitDesign ad = _app.ActiveDesign;
			if( ad == null ) return false;

			if( ad.ObjectTree != null )
				ad.ObjectTree.HoldOnUpdate = true;
			if( ad.Project != null )
			{
				if( ad.Project.ShareTree != null )
					ad.Project.ShareTree.HoldOnUpdate = true;
			}

			var command = new DeleteCommand( _app.ActiveDesign );
			bool b = command.Run();

			if( ad.ObjectTree != null )
			{
				ad.ObjectTree.HoldOnUpdate = false;
				ad.ObjectTree.ClearSelect();
			}
			if( ad.Project != null )
			{
				if( ad.Project.ShareTree != null )
				{
					ad.Project.ShareTree.HoldOnUpdate = false;
					ad.Project.ShareTree.ClearSelect();
				}
			}
			return b;
		}

		/// <summary>
		/// Works like Delete, except the context menu's figure map is passed to the command as its
		/// Figures.
		/// </summary>
		public bool DeleteFromCxtMenu( Dictionary<string, IFigure> figMap )
		{
			ICircuitDesign ad = _app.ActiveDesign;
			if( ad == null ) return false;

			if( ad.ObjectTree != null )
				ad.ObjectTree.HoldOnUpdate = true;
			if( ad.Project != null )
			{
				if( ad.Project.ShareTree != null )
					ad.Project.ShareTree.HoldOnUpdate = true;
			}

			var command = new DeleteCommand( _app.ActiveDesign ) { Figures = figMap };
			bool b = command.Run();

			if( ad.ObjectTree != null )
			{
				ad.ObjectTree.HoldOnUpdate = false;
				ad.ObjectTree.ClearSelect();
			}
			if( ad.Project != null )
			{
				if( ad.Project.ShareTree != null )
				{
					ad.Project.ShareTree.HoldOnUpdate = false;
					ad.Project.ShareTree.ClearSelect();
				}
			}
			return b;
		}

		/// <summary>
		/// Installs an IndicatorAdderTool for the given indicator figure, which the user then
		/// places interactively.
		/// </summary>
		public bool AddIndicator( IFigure indicatorF )
		{
			if( indicatorF == null )
				return false;

			ICircuitDesign ad = _app.ActiveDesign;
			if( ad == null )
				return false;

			var tool = new IndicatorAdderTool( ad, indicatorF );
			ad.Presentor.Controller = tool;
			return true;
		}

		/// <summary>
		/// Works only when the selection filters to a single circuit object that includes the
		/// indicator category. The first indicator in that category starts the connection tool.
		/// </summary>
		public bool ConnectIndicator()
		{
			ICircuitDesign ad = _app.ActiveDesign;
			if( ad == null )
				return false;

			SelectionFilterInfo sfi = ContextMenuHelper.FilteredResult( ad, ad.Presentor.SelectionService.SelectionFigures );
			if( !sfi.ContainsCircuitF )
				return false;

			if( sfi.Result != FilterResult.SingleCircuitObject )
				return false;

			if( !sfi.CircuitFigureMap.ContainsKey( IndicatorCategoryId ) )
				return false;

			var indcLst = sfi.CircuitFigureMap[ IndicatorCategoryId ];
			var tool = new IndicatorConnectionTool( ad, indcLst.First() );

			ad.Presentor.Controller = tool;
			return true;
		}

		/// <summary>
		/// Treats the presentor as a CadControl directly. It selects everything, hands a new list
		/// of the selected figures to ClipSelController, then redraws.
		/// </summary>
		public bool SelectAll()
		{
			var cadControl = _app.ActiveDesign.Presentor as ZenbeNex.CadControl;
			cadControl.SelectionService.SelectAll();

			var csc = new ClipSelController( _app, new List<IFigure>( cadControl.SelectionService.SelectionFigures.Values ) );
			csc.Do();
			cadControl.RenderAll( false );
			return true;
		}

		/// <summary>
		/// Runs ExtendSelector once on the active design and always reports success.
		/// </summary>
		public bool ExtendSelection()
		{
			var selector = new ExtendSelector( _app.ActiveDesign );
			selector.Do();
			return true;
		}

		/// <summary>
		/// When the app is an AboveApp, its SearchFormShowed flag limits the app to one find form
		/// at a time; the flag is set here before the form opens. Other app types get no such
		/// guard.
		/// </summary>
		public bool Find()
		{
			ICircuitDesign ad = _app.ActiveDesign;
			if( ad == null )
				return false;

			//2019-04-27, CircuitDesignCommands.Find를 일 끝나는(?)시점까지 막히 부득이하게 FrmFind를 다시 사용함.
			AboveApp aap = ad.App as AboveApp;
			if( aap != null )
			{
				if( aap.SearchFormShowed )
					return false;
				else
					aap.SearchFormShowed = true;
			}

			var frmFind = new FrmFind( ad );
			frmFind.Show();

			return true;
		}

		/// <summary>
		/// Runs the shared find command inside the app's find dock panel and returns the command's
		/// result.
		/// </summary>
		public bool SharedFind()
		{
			ICircuitDesign ad = _app.ActiveDesign;
			if( ad == null )
				return false;

			AppGuis gui = ( _app as AboveApp ).Guis;
			var command = new FindSharedCmd( ad, gui.FindDockPanel, null );
			return command.Run();
		}

		/// <summary>
		/// Needs one or more selected figures; the harness-code dialog edits them modally.
		/// </summary>
		public bool SetAllHarnessCode()
		{
			List<IFigure> figures = CurrentDesign.Presentor.SelectionService.SelectionFigures.Select( d => d.Value ).ToList();
			if( figures.Count == 0 )
			{
				_app.AppendOutputTxt( MenuStrings.Ui_EventMessage_SelectOneOrMore );
				return false;
			}

			var frm = new FrmHarnessCodeEditor( CurrentDesign, figures );
			frm.ShowDialog();
			return true;
		}

		/// <summary>
		/// Delegates to AboveApp.UploadWireSpec; any other app type returns false.
		/// </summary>
		public bool SetWireSpec()
		{
			ICircuitDesign ad = _app.ActiveDesign;
			if( ad == null )
				return false;

			AboveApp aboveApp = _app as AboveApp;
			if( aboveApp != null )
			{
				bool b = aboveApp.UploadWireSpec();
				return b;
			}

			return false;
		}

		/// <summary>
		/// Drops both the circuit and symbol copy buffers, so Paste falls back to clipboard data.
		/// </summary>
		public void InitCopyInfo()
		{
			_cpyInfo = null;
			_cpyInfoFSM = null;
		}

		/// <summary>
		/// Only trees whose GUI is a TreeList are batched; null trees and other GUI types are
		/// skipped. Begin and End calls must be paired on the same tree.
		/// </summary>
		private void BeginTreeListUnboundLoad( IObjectTree ot )
		{
			if( ot == null )
				return;
			var tl = ot.TreeGui as DevExpress.XtraTreeList.TreeList;
			if( tl != null )
				tl.BeginUnboundLoad();
		}

		private void EndTreeListUnboundLoad( IObjectTree ot )
		{
			if( ot == null )
				return;
			var tl = ot.TreeGui as DevExpress.XtraTreeList.TreeList;
			if( tl != null )
				tl.EndUnboundLoad();
		}

		/// <summary>
		/// Scans every undoable MultiAction for name-edit or forced-diagram-update sub-actions. It
		/// returns false as soon as one of them lists a live design of this project that can undo
		/// or redo, and true otherwise. Redo uses this same undoable list.
		/// </summary>
		private bool EnableAction( ICircuitDesign design )
		{
			var actionList = new List<GuiLabs.Undo.IAction>( design.ActionManager.EnumUndoableActions() );
			IProject proj = design.Project;

			foreach( GuiLabs.Undo.IAction mainAction in actionList )
			{
				GuiLabs.Undo.MultiAction multiAction = mainAction as GuiLabs.Undo.MultiAction;
				if( multiAction != null )
				{
					foreach( GuiLabs.Undo.IAction subAction in multiAction )
					{
						EditNameAction editNameAction = subAction as EditNameAction;
						if( editNameAction != null )
						{
							if( EnableUndoRedo( proj, editNameAction.EnforceUpdateDesignIds ) )
								return false;
						}

						EnforceUpdateDiagramsAction eudAction = subAction as EnforceUpdateDiagramsAction;
						if( eudAction != null )
						{
							if( EnableUndoRedo( proj, eudAction.UpdateDesignIds ) )
								return false;
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Returns true when any listed id is a live design with undo or redo history. Ids of
		/// designs that are not live are ignored, and an empty list gives false.
		/// </summary>
		private bool EnableUndoRedo( IProject project, IEnumerable<string> designIds )
		{
			foreach( string desId in designIds )
			{
				if( project.ContainsLiveDesign( desId ) )
				{
					ICircuitDesign d = project.FindLiveDesign( desId );
					if( d.ActionManager.CanUndo || d.ActionManager.CanRedo )
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Loads a drawing model through a file dialog; a null model, such as from a cancelled
		/// dialog, ends the command. The converted figures get new ids and a text width ratio of
		/// 0.85, then are placed interactively through CircuitPasteTool in the active design.
		/// </summary>
		public void ImportDxf()
		{
			var cad = _app.ActiveCAD;
			if( cad == null )
				return;

			// Load WW dxf model
			var model = DxfFileInterface.LoadWwDxfModelWithFileDialog();
			if( model == null )
				return;

			var converter = new AutoCadFileToFigureConverter( cad, model );

			var flist = converter.Convert();
			var container = cad.FigureContainer;
			foreach( var f in flist )
			{
				FigureCvtUtil.ReAssignID( f );
				if( f is IText text )
				{
					text.FontWidthRatio = 0.85f;
				}
			}

			var csc = new CircuitPasteTool( _app.ActiveDesign, new List<IFigure>( flist ) );
			_app.ActiveDesign.Presentor.Controller = csc;
		}

		private bool PasteExcelTable( IDataObject dataObject )
		{
			// Returns false when the clipboard has no spreadsheet XML stream, which lets Paste go
			// on to plain text. Otherwise it reads the alignment styles, sizes the table from its
			// widest row, fills the text and cell grids, and installs a TableTool.
			MemoryStream ms = dataObject?.GetData( "XML Spreadsheet" ) as MemoryStream;
			if( ms == null )
				return false;

			ms.SetLength( ms.Length - 1L ); // delete null string

			// DTDs are ignored, no resolver is set for external resources, and whitespace-only
			// nodes are dropped.
			var readerSettings = new XmlReaderSettings
			{
				DtdProcessing = DtdProcessing.Ignore,
				XmlResolver = null,
				IgnoreWhitespace = true
			};
			XElement xml;
			using( var reader = XmlReader.Create( ms, readerSettings ) )
				xml = XElement.Load( reader );
			string xmlns = "urn:schemas-microsoft-com:office:spreadsheet";
			XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
			XName Worksheet = XName.Get( "Worksheet", xmlns );
			XName Table = XName.Get( "Table", xmlns );
			XName Row = XName.Get( "Row", xmlns );
			XName Cell = XName.Get( "Cell", xmlns );
			XName Data = XName.Get( "Data", xmlns );
			XName Formula = XName.Get( "Formula", xmlns );
			XName Styles = XName.Get( "Styles", xmlns );
			XName Style = XName.Get( "Style", xmlns );
			XName Alignment = XName.Get( "Alignment", xmlns );
			XName ID = XName.Get( "ID", xmlns );
			XName Horizontal = XName.Get( "Horizontal", xmlns );
			XName Vertical = XName.Get( "Vertical", xmlns );
			XName StyleID = XName.Get( "StyleID", xmlns );
			XName Index = XName.Get( "Index", xmlns );

			XElement table = xml.Element( Worksheet ).Element( Table );
			var rows = new List<XElement>( table.Elements( Row ) );
			int rowCnt = rows.Count;
			int colCnt = 0;

			XElement styles = xml.Element( Styles );
			var styleElms = new List<XElement>( styles.Elements( Style ) );
			var styleMap = new Dictionary<string, ExcelClipboardAlignmentStyle>();

			// Keeps only styles that have exactly one Alignment descendant and at least one of
			// Horizontal or Vertical. A missing side defaults to Left or Center, so
			// Vertical="Bottom" alone gives Left and Bottom. For duplicate style ids the first one
			// wins.
			foreach( var styleElm in styleElms )
			{
				XAttribute id = styleElm.Attribute( ID );
				var aligns = new List<XElement>( styleElm.Descendants( Alignment ) );
				if( aligns.Count == 1 )
				{
					XElement align = aligns[ 0 ];
					XAttribute uhorz = align.Attribute( Horizontal );
					XAttribute uvert = align.Attribute( Vertical );
					if( uhorz == null && uvert == null )
						continue;
					string horz = ( uhorz != null ) ? uhorz.Value : "Left";
					string vert = ( uvert != null ) ? uvert.Value : "Center";
					string styleId = id.Value;
					if( !styleMap.ContainsKey( styleId ) )
					{
						var style = new ExcelClipboardAlignmentStyle
						{
							StyleID = styleId,
							Horizontal = horz,
							Vertical = vert
						};
						styleMap.Add( styleId, style );
					}
				}
			}

			// The column count is the largest final position of any row. For example, cells with
			// no index, Index=4 and no index count 1, 4 and 5, so colCnt becomes 5.
			foreach( var oneRow in rows )
			{
				int cnt = 0;
				foreach( var cell in oneRow.Descendants( Cell ) )
				{
					XAttribute attrIndex = cell.Attribute( Index );
					cnt = ( attrIndex != null ) ? int.Parse( attrIndex.Value ) : cnt + 1;
				}
				if( cnt > colCnt )
					colCnt = cnt;
			}
			int r = 0;
			int c = 0;
			// Every slot gets empty text and a new ExcelClipboardCell, so columns skipped by Index
			// stay blank rather than null.
			var txt = new string[ rowCnt, colCnt ];
			var ecc = new ExcelClipboardCell[ rowCnt, colCnt ];
			for( int i = 0; i < rowCnt; i++ )
			{
				for( int j = 0; j < colCnt; j++ )
				{
					txt[ i, j ] = string.Empty;
					ecc[ i, j ] = new ExcelClipboardCell();
				}
			}
			// The column index is reset only after a row is finished, so cells fill left to right
			// in document order. A column index a cell declares (ss:Index) moves placement to
			// that column.
			for( r = 0; r < rowCnt; ++r )
			{
				var cells = rows[ r ].Descendants( Cell );
				foreach( var cell in cells )
				{
					// In the same example the three cells land in columns 0, 3 and 4. A StyleID is
					// copied only when the cell declares one.
					var attrIndex = cell.Attribute( Index );
					if( attrIndex != null )
						c = int.Parse( attrIndex.Value ) - 1;

					var attrStyle = cell.Attribute( StyleID );
					if( attrStyle != null )
						ecc[ r, c ].StyleID = attrStyle.Value;

					txt[ r, c ] = cell.Value;
					ecc[ r, c ].Value = cell.Value;
					++c;
				}
				c = 0;
			}

			// The TableTool receives the cell grid, whose style ids are looked up in styleMap,
			// together with the plain texts, and it becomes the CAD controller.
			var tc = new TableCreationInfo( rowCnt, colCnt );
			var tool = new TableTool( CAD, tc, ecc, styleMap ) { CellTexts = txt };
			CAD.Controller = tool;
			return true;
		}

		/// <summary>
		/// Runs ConvertConnectorCommand on the active design and returns its result.
		/// </summary>
		public bool ExecuteConvertConnector()
		{
			var command = new CircuitDesignCommands.DrawingCommand.MFG.ConvertConnectorCommand( _app.ActiveDesign );
			return command.Run();
		}

		/// <summary>
		/// Needs a single selected figure of the node category. It then installs a picking tool on
		/// the Node layer, and RelationOccured handles the pick.
		/// </summary>
		public bool ExecuteRelation()
		{
			ICircuitDesign ad = _app.ActiveDesign;
			if( ad == null )
				return false;
			IFigure topology = ad.Presentor.SelectionService.GetSingleSelectedFigure();
			if( topology == null )
				return false;
			if( topology.Category != NodeCategoryId )
				return false;

			var tool = new HilightPickingTool( ad, MfgLayerCategory.Node.ToString() );

			ad.Presentor.Controller = tool;
			tool.CollisionOccured += RelationOccured;
			return true;
		}

		/// <summary>
		/// The picked figure becomes the parent and the first selected node figure the child. Both
		/// SchmConn entries are copied, the child copy gets the parent's id and the parent copy
		/// adds the child. Both old/new pairs are applied through CircuitComponentCreation, then
		/// the view returns to selection mode.
		/// </summary>
		private void RelationOccured( ICollisionChecker collCheck )
		{
			ICircuitDesign ad = _app.ActiveDesign;
			IList<IFigure> nodeFigs = ad.Presentor.SelectionService.GetSelectedFigures( NodeCategoryId );
			string parUname = collCheck.CollisionFigure.UniqueName;
			if( nodeFigs == null )
				return;
			string childUname = nodeFigs[ 0 ].UniqueName;

			SchmConn parentConnivity = FindQueries.Schm( ad, parUname );
			SchmConn childConnivity = FindQueries.Schm( ad, childUname );
			if( parentConnivity == null || childConnivity == null )
				return;

			var addedParConn = new SchmConn( parentConnivity );
			var addedPchConn = new SchmConn( childConnivity );

			addedPchConn.ParentId = parentConnivity.Id;

			addedParConn.AddChildId( addedPchConn );

			var info = new EntityOperationInfo();
			info.UpdateSchemCvties.Add( new Lemonade.Pair<ICircuitEntity, ICircuitEntity>( parentConnivity, addedParConn ) );
			info.UpdateSchemCvties.Add( new Lemonade.Pair<ICircuitEntity, ICircuitEntity>( childConnivity, addedPchConn ) );

			var ca = new CircuitComponentCreation( ad, info );
			ca.Execute();

			ad.Presentor.View.RestoreSelectionMode();
		}

		public bool ExecuteMoveLayout()
		{
			ICircuitDesign ad = _app.ActiveDesign;
			if( ad == null )
				return false;

			// Clears the selection before installing the move tool.
			ad.Presentor.SelectionService.ClearAllSelections();
			var tool = new MoveTopologyTool( ad );

			ad.Presentor.Controller = tool;
			return true;
		}

		/// <summary>
		/// Starts the three-step rotation: pick a node, pick a segment, then rotate. It always
		/// returns true.
		/// </summary>
		public bool ExecuteRotationLayout()
		{
			NodeCollision();
			return true;
		}

		public bool ExecuteSplitLayout()
		{
			// Runs SplitTopologyCommand on the active design and returns its result.
			var command = new CircuitDesignCommands.DrawingCommand.MFG.SplitTopologyCommand( _app.ActiveDesign );
			return command.Run();
		}

		public bool ExecuteMergeLayout()
		{
			ICircuitDesign ad = _app.ActiveDesign;
			if( ad == null )
				return false;

			// Clears the selection before installing the merge tool.
			ad.Presentor.SelectionService.ClearAllSelections();
			var tool = new MergeTopologyTool( ad );

			ad.Presentor.Controller = tool;
			return true;
		}

		/// <summary>
		/// The handler is attached after the tool is installed. A pick stores the node figure and
		/// starts the segment pick.
		/// </summary>
		private void NodeCollision()
		{
			var tool = new HilightPickingTool( _app.ActiveDesign, MfgLayerCategory.Node.ToString() );

			_app.ActiveDesign.Presentor.Controller = tool;
			tool.CollisionOccured += NodeCollisionOccured;
		}

		/// <summary>
		/// A null figure stops the chain here, and no segment pick starts.
		/// </summary>
		private void NodeCollisionOccured( ICollisionChecker collcheck )
		{
			_nodeFig = collcheck.CollisionFigure;
			if( _nodeFig == null )
				return;

			SegmentCollision();
		}

		/// <summary>
		/// The second picker works on the Segment layer. Its result completes the pair that
		/// RotateControl needs.
		/// </summary>
		private void SegmentCollision()
		{
			var tool = new HilightPickingTool( _app.ActiveDesign, MfgLayerCategory.Segment.ToString() );

			_app.ActiveDesign.Presentor.Controller = tool;
			tool.CollisionOccured += SegmentCollisionOccured;
		}

		private void SegmentCollisionOccured( ICollisionChecker collcheck )
		{
			_segmentFig = collcheck.CollisionFigure;

			if( _segmentFig == null )
				return;

			RotateControl();
		}

		/// <summary>
		/// Both picked figures are resolved to SchmConn entries by unique name. The
		/// RotateTopologyTool is installed only when both exist.
		/// </summary>
		private void RotateControl()
		{
			SchmConn node = FindQueries.Schm( _app.ActiveDesign, _nodeFig.UniqueName );
			SchmConn segment = FindQueries.Schm( _app.ActiveDesign, _segmentFig.UniqueName );
			if( node != null && segment != null )
				_app.ActiveDesign.Presentor.Controller = new RotateTopologyTool( _app.ActiveDesign, node, segment );
		}

		/// <summary>
		/// Builds an updated copy of the connector's Whpa from the dialog. Terminals are stored
		/// under "TERMINAL/&lt;number&gt;" and seals under "WIRESEAL/&lt;number&gt;", and existing
		/// attributes are overwritten in place on the copy. The method returns true even when the
		/// dialog is cancelled.
		/// </summary>
		public bool ExecuteSelectTerminal()
		{
			if( _app.ActiveDesign == null )
				return false;
			ICircuitDesign cd = _app.ActiveDesign;
			IFigure termF = cd.Presentor.SelectionService.GetSingleSelectedFigure();
			var acts = new List<GuiLabs.Undo.AbstractAction>();
			SchmConn piwe = FindQueries.Schm( cd, termF );
			if( piwe == null )
				return false;
			Whpa whpaBase = FindQueries.EntityById<Whpa>( cd, piwe.Id );
			var fmc = new FrmSelTmlSeal( _app.ActiveDesign, piwe, whpaBase );

			if( fmc.ShowDialog() == DialogResult.OK )
			{
				// Changes go into a copy, so whpaBase stays the old state for UpdateEntityAction.
				// Example: terminal number "3" writes key "TERMINAL/3".
				var whpa = new Whpa( whpaBase );

				foreach( string tNum in fmc.TerminalMap.Keys )
				{
					string termNum = tNum;
					if( !fmc.TerminalMap.ContainsKey( termNum ) )
						continue;
					string nullKey = "TERMINAL/" + termNum;
					TmlSeal val = fmc.TerminalMap[ termNum ];
					if( whpa.Attributes.ContainsKey( nullKey ) )
					{
						whpa.Attributes[ nullKey ].Id = val.Id;
						whpa.Attributes[ nullKey ].Value = val.Value;
					}
					else
					{
						whpa.Attributes.Add( nullKey, new AttributeEntity { Id = val.Id, Value = val.Value } );
					}
				}

				foreach( string seal in fmc.SealMap.Keys )
				{
					string sealNum = seal;
					if( !fmc.SealMap.ContainsKey( sealNum ) )
						continue;
					string nullKey = "WIRESEAL/" + sealNum;
					TmlSeal val = fmc.SealMap[ sealNum ];
					if( whpa.Attributes.ContainsKey( nullKey ) )
					{
						whpa.Attributes[ nullKey ].Id = val.Id;
						whpa.Attributes[ nullKey ].Value = val.Value;
					}
					else
					{
						whpa.Attributes.Add( nullKey, new AttributeEntity { Id = val.Id, Value = val.Value } );
					}
				}

				acts.Add( new UpdateEntityAction( cd.CDocument.EntityMgr, whpaBase, whpa ) );

				// Recording inside one transaction makes the attribute change a single undo step.
				var ts = GuiLabs.Undo.Transaction.Create( _app.ActiveDesign.ActionManager );
				using( ts )
				{
					var am = _app.ActiveDesign.ActionManager as GuiLabs.Undo.ActionManager;

					foreach( GuiLabs.Undo.AbstractAction act in acts )
					{
						am.RecordAction( act );
					}
				}
			}
			return true;
		}

		public bool SwapConnector()
		{
			// Runs SwapConnectorCommand and ignores its result.
			var command = new CircuitDesignCommands.DrawingCommand.MFG.SwapConnectorCommand( _app.ActiveDesign );
			command.Run();

			return true;
		}
		#region // 2018-04-20 ListMgr
		public bool ExecuteListManager()
		{
			// Opens FrmListMgr non-modally for the project id with the connector and wire data
			// panels; an empty id returns false.
			string projectID = _app.ActiveDesign.Project.Id;

			if( string.IsNullOrEmpty( projectID ) )
				return false;

			var guis = ( _app as AboveApp ).Guis;
			var editor = new FrmListMgr( projectID, guis.ConnectorDataPanel, guis.WireDataPanel );

			editor.Show();

			return true;
		}
		#endregion

		#region // 2018-04-20 FrmObjectMgr
		public bool ExecuteObjectManager()
		{
			var climMgrList = new List<EntityOperationInfo>();

			ICircuitDesign ad = _app.ActiveDesign;
			if( ad.Project == null ) return false;
			var optionList = ProjectManagerUtil.GetOptionList( AccessConfigService.AccessConfiguration.ActiveModule, ad.Project.Id );

			var mgr = new FrmManagerMain( _app, optionList );

			// On OK, the dialog's edits become operation lists in this order: segment update,
			// connector add, connector removal, connector update, object update; null lists are
			// skipped. Cancel returns false and records nothing.
			if( mgr.ShowDialog() == System.Windows.Forms.DialogResult.OK )
			{
				var climSeg = ExecuteSegmentUpdate( mgr.Omi.uptSegMap );
				if( climSeg != null )
					climMgrList.AddRange( climSeg );
				var climAdd = ExecuteConnectorAdd( mgr.Omi.addPais );
				if( climAdd != null )
					climMgrList.AddRange( climAdd );
				var climDel = ExecuteConnectorRemove( mgr.Omi.delIds );
				if( climDel != null )
					climMgrList.AddRange( climDel );
				var climConn = ExecuteConnectorUpdate( mgr.Omi.uptConnMap );
				if( climConn != null )
					climMgrList.AddRange( climConn );
				var climObj = ExecuteObjectUpdate( mgr.Omi.uptObjMap );
				if( climObj != null )
					climMgrList.AddRange( climObj );

				var actionSet = new List<GuiLabs.Undo.AbstractAction>();
				foreach( EntityOperationInfo climm in climMgrList )
				{
					// Only each creation's ExecutionItems are collected here; they reach the
					// action manager in the transaction below.
					var ca = new CircuitComponentCreation( _app.ActiveDesign, climm );
					actionSet.AddRange( ca.ExecutionItems );
				}

				// One transaction for all items, so a single undo reverts everything the dialog
				// changed; the active view is re-rendered afterwards.
				var ts = GuiLabs.Undo.Transaction.Create( _app.ActiveDesign.ActionManager );
				using( ts )
				{
					var am = _app.ActiveDesign.ActionManager as GuiLabs.Undo.ActionManager;

					foreach( GuiLabs.Undo.AbstractAction act in actionSet )
					{
						am.RecordAction( act );
					}
				}

				_app.ActiveDesign.Presentor.View.RenderAll( true );

				return true;
			}

			return false;
		}

		/// <summary>
		/// Each segment id must exist in both EntityMgr and SchematicConnMgr, and segments with an
		/// unchanged length are skipped. Example: length 250 changed to 300 gives a WhtBundle copy
		/// with Length 300, and its "Length" text is updated if present or created as "300".
		/// </summary>
		private List<EntityOperationInfo> ExecuteSegmentUpdate( Dictionary<string, UptSegInfo> uptSegMap )
		{
			var climList = new List<EntityOperationInfo>();

			ICircuitDesign cd = _app.ActiveDesign;
			if( cd == null )
				return null;

			Design docm = _app.ActiveDesign.CDocument;
			if( docm == null )
				return null;

			ILayer layer = cd.Presentor.FigureContainer.GetLayer( MfgLayerCategory.Segment.ToString() );
			// One text creator is reused; its _schm and _bnd are reassigned for each segment
			// before text actions are made.
			var tcr = new MFGTextCreator( cd, "Length" );

			foreach( string key in uptSegMap.Keys )
			{
				if( !docm.EntityMgr.Entities.ContainsKey( key ) ) //not in here Segment!!
					continue;

				if( !docm.SchematicConnMgr.Entities.ContainsKey( key ) )
					continue;

				var usInfo = uptSegMap[ key ];
				var climm = new EntityOperationInfo();
				var oldWhtB = docm.EntityMgr.Entities[ key ] as WhtBundle;
				var newWhtB = new WhtBundle( oldWhtB );

				if( oldWhtB.Length == usInfo.Length ) //xml length와 table length가 같으면 pass
					continue;

				var fig = layer.FindFigure( key );
				newWhtB.Length = usInfo.Length;
				var piwe = docm.SchematicConnMgr.Entities[ key ] as SchmConn;
				tcr._schm = piwe;
				tcr._bnd = fig.FitBox;

				if( piwe.FollowTexts.ContainsKey( "Length" ) )
				{
					var txt = tcr.Create( usInfo.Length.ToString(), null );
					climm.TextActions.AddRange( tcr.UpdateActions( txt ) );
				}
				else
				{
					climm.TextActions.AddRange( tcr.CreateActions( usInfo.Length.ToString(), null ) );
				}

				climm.UpdateModels.Add( new Lemonade.Pair<ICircuitEntity, ICircuitEntity>()
				{
					FirstItem = oldWhtB,
					SecondItem = newWhtB,
				} );
				climList.Add( climm );
			}

			return climList;
		}

		/// <summary>
		/// Each connector is moved to a glue point before it is created. The index advances only
		/// when CreateConnector returns operations, so a connector that fails leaves its point to
		/// the next one. The result is never null.
		/// </summary>
		private List<EntityOperationInfo> ExecuteConnectorAdd( List<ObjectPartInfo> opis )
		{
			var climList = new List<EntityOperationInfo>();

			string layerName = MfgLayerCategory.Connector.ToString();
			var tcr = new MFGTextCreator( _app.ActiveDesign );

			int i = 0;
			foreach( ObjectPartInfo opi in opis )
			{
				MoveFigure( opi, i );

				var climm = CreationHelper.CreateConnector( _app.ActiveDesign, opi.pai, opi.pais );

				if( climm == null )
					continue;

				climList.Add( climm );

				i++;
			}

			return climList;
		}

		/// <summary>
		/// Collects the glue points of the node layer. If a point exists at idx, the figure's
		/// centre is moved onto it: point (100,50) and centre (10,20) give a move of (90,30).
		/// Otherwise the figure moves by the document area's (MinX, MaxY). Bounding boxes are then
		/// refreshed.
		/// </summary>
		private void MoveFigure( ObjectPartInfo opi, int idx )
		{
			IMinMaxBox doclBox = _app.ActiveDesign.Presentor.FigureContainer.DocumentArea;

			Vector2D moveVector = new Vector2D();
			double yIncrease = 0.0;

			double defaultX = doclBox.MinX;
			double defaultY = doclBox.MaxY;

			IEnumerable<IFigure> figures = AppHelper.GetLayer( this._app.ActiveDesign, MfgLayerCategory.Node ).Figures;
			var pointMap = FindQueries.GetOneGlueNode( this._app.ActiveDesign, figures.ToList() );
			PointD[] points = new PointD[ pointMap.Count ];
			pointMap.Values.CopyTo( points, 0 );

			if( points.IsValidIndex( idx ) )
			{
				moveVector.X = points[ idx ].X - opi.pai.AssignmentFigure.FitBox.CenterX;
				moveVector.Y = points[ idx ].Y - opi.pai.AssignmentFigure.FitBox.CenterY;
			}
			else
			{
				moveVector.X = defaultX;
				moveVector.Y = defaultY - yIncrease;
				yIncrease += opi.pai.AssignmentFigure.FitBox.Height;
			}

			opi.pai.AssignmentFigure.Move( moveVector );
			opi.pai.AssignmentFigure.SetBoundBoxes();
		}

		/// <summary>
		/// For each id found in both managers, it queues deletion of each follow text's SchmConn
		/// and matching indicator figure. It then queues the connector's entity, its SchmConn and
		/// its connector figure. Ids missing from either manager are skipped.
		/// </summary>
		private List<EntityOperationInfo> ExecuteConnectorRemove( List<string> ids )
		{
			var climList = new List<EntityOperationInfo>();

			ICircuitDesign cd = _app.ActiveDesign;
			if( cd == null )
				return null;

			Design docm = _app.ActiveDesign.CDocument;
			if( docm == null )
				return null;

			string layerParent = MfgLayerCategory.Connector.ToString();
			string layerChild = MfgLayerCategory.Indicator.ToString();
			ILayer layPai = cd.Presentor.FigureContainer.GetLayer( layerParent );
			ILayer layInd = cd.Presentor.FigureContainer.GetLayer( layerChild );

			foreach( string id in ids )
			{
				if( !docm.EntityMgr.Entities.ContainsKey( id ) ) //not in here Connector!!
					continue;

				if( !docm.SchematicConnMgr.Entities.ContainsKey( id ) )
					continue;

				var climm = new EntityOperationInfo();

				var remPai = docm.EntityMgr.Entities[ id ] as WhpaNodeAttachment;
				var remPais = docm.SchematicConnMgr.Entities[ id ] as SchmConn;

				// Follow-text values are unique names used as keys in SchematicConnMgr and on the
				// indicator layer. Entries missing there are skipped by the null checks.
				foreach( string followTextsKey in remPais.FollowTexts.Keys )
				{
					var followText = remPais.FollowTexts[ followTextsKey ];
					var followPais = docm.SchematicConnMgr.Entities[ followText ] as SchmConn;
					var indicFig = layInd.FindFigure( followText );
					if( followPais != null )
						climm.DeleteSchemCvties.Add( followPais );
					if( indicFig != null )
						climm.DeleteFigures.Add( new Lemonade.Pair<IFigure, string>( indicFig, layerChild ) );
				}

				var connFig = layPai.FindFigure( id );
				//저장 전 EntityMgr에서 각 Entity Set되는 2D View에서 삭제되는 List
				climm.DeleteModels.Add( remPai );
				climm.DeleteSchemCvties.Add( remPais );
				climm.DeleteFigures.Add( new Lemonade.Pair<IFigure, string>( connFig, layerParent ) );

				climList.Add( climm );
			}

			return climList;
		}

		/// <summary>
		/// Sets OptionExpression on an EntityPack copy. The "Option" text is updated only when the
		/// SchmConn already lists an "Option" follow text, while the entity update pair is added
		/// for every id found in both managers.
		/// </summary>
		private List<EntityOperationInfo> ExecuteObjectUpdate( Dictionary<string, UptObjInfo> uptObjMap )
		{
			var climList = new List<EntityOperationInfo>();

			ICircuitDesign cd = _app.ActiveDesign;
			if( cd == null )
				return null;

			Design docm = _app.ActiveDesign.CDocument;
			if( docm == null )
				return null;

			ILayer layerP = cd.Presentor.FigureContainer.GetLayer( MfgLayerCategory.Connector.ToString() );
			ILayer layerS = cd.Presentor.FigureContainer.GetLayer( MfgLayerCategory.Indicator.ToString() );
			var tcr = new MFGTextCreator( cd, "Option" );

			foreach( string key in uptObjMap.Keys )
			{
				if( !docm.EntityMgr.Entities.ContainsKey( key ) ) //not in here Segment!!
					continue;

				if( !docm.SchematicConnMgr.Entities.ContainsKey( key ) )
					continue;

				UptObjInfo uptObj = uptObjMap[ key ];
				var climm = new EntityOperationInfo();

				var oldEtt = docm.EntityMgr.Entities[ key ] as EntityPack;
				var newEtt = new EntityPack( oldEtt );
				newEtt.OptionExpression = uptObj.Option;

				var fig = layerP.FindFigure( key );
				var piwe = docm.SchematicConnMgr.Entities[ key ] as SchmConn;
				tcr._schm = piwe;
				tcr._bnd = fig.FitBox;

				IFigure txt = null;
				foreach( string uniqueName in piwe.FollowTexts.Keys )
				{
					if( uniqueName == "Option" )
					{
						if( piwe.FollowTexts.ContainsKey( "Option" ) )
						{
							txt = tcr.Create( uptObj.Option, null );
							climm.TextActions.AddRange( tcr.UpdateActions( txt ) );
						}
						else
						{
							climm.TextActions.AddRange( tcr.CreateActions( uptObj.Option, null ) );
						}
					}
				}

				climm.UpdateModels.Add( new Lemonade.Pair<ICircuitEntity, ICircuitEntity>()
				{
					FirstItem = oldEtt,
					SecondItem = newEtt,
				} );
				climList.Add( climm );
			}

			return climList;
		}

		/// <summary>
		/// Copies the Whpa with the new Name and Option. For each value that changed, the text for
		/// that attribute is updated if it exists or created otherwise. The creator's _attr is
		/// switched before each creation because one creator serves both attributes, and the entity
		/// pair is added even when no text changed.
		/// </summary>
		private List<EntityOperationInfo> ExecuteConnectorUpdate( Dictionary<string, UptConnInfo> uptConnMap )
		{
			var climList = new List<EntityOperationInfo>();

			ICircuitDesign cd = _app.ActiveDesign;
			if( cd == null )
				return null;

			Design docm = _app.ActiveDesign.CDocument;
			if( docm == null )
				return null;

			ILayer layerP = cd.Presentor.FigureContainer.GetLayer( MfgLayerCategory.Connector.ToString() );
			ILayer layerS = cd.Presentor.FigureContainer.GetLayer( MfgLayerCategory.Indicator.ToString() );
			var tcr = new MFGTextCreator( cd, "Option" );

			foreach( string key in uptConnMap.Keys )
			{
				if( !docm.EntityMgr.Entities.ContainsKey( key ) ) //not in here Segment!!
					continue;

				if( !docm.SchematicConnMgr.Entities.ContainsKey( key ) )
					continue;

				UptConnInfo uptConn = uptConnMap[ key ];
				var climm = new EntityOperationInfo();

				var oldPai = docm.EntityMgr.Entities[ key ] as Whpa;
				var newPai = new Whpa( oldPai );
				var fig = layerP.FindFigure( key );

				newPai.Name = uptConn.Name;
				newPai.OptionExpression = uptConn.Option;

				var piwe = docm.SchematicConnMgr.Entities[ key ] as SchmConn;
				tcr._schm = piwe;
				tcr._bnd = fig.FitBox;

				IFigure txt = null;
				if( oldPai.Name != uptConn.Name )
				{
					if( piwe.FollowTexts.ContainsKey( "Name" ) )
					{
						tcr._attr = "Name";
						txt = tcr.Create( uptConn.Name, null );
						climm.TextActions.AddRange( tcr.UpdateActions( txt ) );
					}
					else
					{
						tcr._attr = "Name";
						climm.TextActions.AddRange( tcr.CreateActions( uptConn.Name, null ) );
					}
				}
				if( oldPai.OptionExpression != uptConn.Option )
				{
					if( piwe.FollowTexts.ContainsKey( "Option" ) )
					{
						tcr._attr = "Option";
						txt = tcr.Create( uptConn.Option, null );
						climm.TextActions.AddRange( tcr.UpdateActions( txt ) );
					}
					else
					{
						tcr._attr = "Option";
						climm.TextActions.AddRange( tcr.CreateActions( uptConn.Option, null ) );
					}
				}

				climm.UpdateModels.Add( new Lemonade.Pair<ICircuitEntity, ICircuitEntity>()
				{
					FirstItem = oldPai,
					SecondItem = newPai,
				} );
				climList.Add( climm );
			}

			return climList;
		}
		#endregion
	}
}
