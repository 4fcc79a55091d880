/*
 * Finishes an edit of a jack figure on mouse-up. When a size category is given, a
 * JackResizingUpdator gathers undo actions, and they are registered for the mouse-up event.
 * Otherwise, the figure's port pins are checked and queued for pin-to-wire linking in the batch
 * pool. ExcuteAction reports whether either path was taken as a success.
 */
using System.Collections.Generic;

using Lemonade;
using ZenbeNex;
using ZenbeNex.Actor;

using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPackage.Symbol.Commands;
using CircuitDesignPackage.Schematic.Commands;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Circuit;
using CircuitDesignPresentor.Update.SizeChange;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.InitTabPage;


namespace CircuitDesignPresentor.Controller
{
	public class JackControl : IControllerOperation
	{
		public JackControl( ICircuitDesign design, IFigure fig, IFigure ghostFig, IFigure bndFigure)
		{
			_design = design;
			_figure = fig;
			_ghostFigure = ghostFig;
			_refBndF = bndFigure as RectangleFigure;
			_excuteAction = false;
		}

		public void KeyDownOperate()
		{
		}

		/// <summary>
		/// A sizeCatg of -1 means no resize, so the linking path runs.
		/// </summary>
		public void MouseUpOperate(int sizeCatg, bool disconnMode )
		{
			// Cleared first, so a failed resize leaves it false.
			_excuteAction = false;
			if (sizeCatg != -1 )
			{
				List<GuiLabs.Undo.AbstractAction> acts = new List<GuiLabs.Undo.AbstractAction>();
				JackResizingUpdator rpu = new JackResizingUpdator(_design, _figure, _refBndF);
				if (rpu.Do(acts))
				{
					_excuteAction = true;
					UpdateActionInfo up = new UpdateActionInfo();
					up.AddActionsOnMouseUpEvent(_design, acts);
				}
				else
				{
					// The updater refused the change. No actions are registered, and a message
					// goes to the output.
					_design.App.AppendOutputTxt(LocalizationPackage.MenuStrings.ID_1236_CannotMove_Msg);
				}
			}
			else
			{
				// Set before LinkData, so it stays true even when the collision check inside
				// LinkData fails.
				_excuteAction = true;
				LinkData();
			}
		}

		/// <summary>
		/// Collects final pin positions through a collision check on port entities, and returns
		/// early if that check fails. For a schematic connection tied to a connected library,
		/// segment end points are replaced by an empty map, so no wire end points are passed to the
		/// linker.
		/// </summary>
		private void LinkData()
		{
			//  (edit action이 반영된, 최종 상태의 pin의 위치를 수집한다.)
			var enter = new PinOwnerCollisionChecker(_design, false);
			enter.Execute(_figure, EntityType.Port);
			if (!enter.Success) return;

			SchmConn schConn = FindQueries.Schm(_design, _figure.UniqueName);
			bool libCheck = LibraryCheckHelper.IsConnectedLibrary(_design, schConn);
			if(libCheck) enter.SegmentEndPoints = new Dictionary<string, Pair<CircuitDesignPackage.Data.EdgePoint, CircuitDesignPackage.Data.EdgePoint>>();

			// action이 합쳐질 수 있는 정보 
			var map = _design.BatchActionPool.SegmentPointLinkerInfoMap;
			// Linker actions go into the pool's shared map, where they can be combined with other
			// pending actions.
			CircuitLinkHelper.AddPinAndWireLinkerActions(_design, map, enter, _figure);
		}

		public bool ExcuteAction
		{
			get { return _excuteAction; }
		}

		private ICircuitDesign _design;
		private IFigure _figure;
		private IFigure _ghostFigure;
		private RectangleFigure _refBndF;
		private bool _excuteAction;

	}
}
