/*
 * Places a copy of a library jig symbol on each given node figure and applies the edit at once.
 * Creating a JigCreator runs all of the work, because its constructor calls CreateEoi. For each
 * node, CreateEoi adds a Whpa model and a connection parented to an updated copy of the node's
 * connection. It then centres the jig figure on the node, executes everything through
 * MfgComponentCreation and re-renders the view.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Network;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;


namespace CircuitDesignPresentor.Create.MFG {
	public class JigCreator {
		private IApp _app;
		private ICircuitDesign _design;
		private IFigure _jigF = null;
		private IFigure _jigTextF = null;
		private EntityOperationInfo _eoi;
		private List<IFigure> _nodeF;
		private CreateJigInfo _jigInfo = new CreateJigInfo();
		/// <summary>
		/// Building the object applies the changes, so there is nothing left to call afterwards.
		/// </summary>
		public JigCreator(IApp app, List<IFigure> nodeF, CreateJigInfo jigInfo) {
			_eoi = new EntityOperationInfo();
			_app = app;
			_design = app.ActiveDesign;
			_nodeF = nodeF;
			_jigInfo = jigInfo;
			CreateEoi();
			CreateJig();
		}
		private void InitData() {
			_jigTextF = new TextFigure("test123123", new Lemonade.Mathmatics.PointD(0, 0), 2);
			var bb = FigureItemUtil.GetTextBoundBox(_jigTextF as IText, _design.Presentor.View.ViewHandler);
			_jigTextF.SetBoundBoxes(bb);
		}
		private void CreateJig() {
		}
		

		private void CreateEoi() {
			BasicFigureContainer jigF = NetObjGetter.GetMainSymbolFcByLibraryId(_jigInfo.Id, default(SymbolViewType));
			// When no symbol is found, nothing is queued, executed or rendered.
			if (jigF == null) return;
			string layer = MfgLayerCategory.Jig.ToString();
			foreach (IFigure nodeF in _nodeF) {
				// Without a LibEtc entry nothing is created for the node.
				if (!MFGMemCachedLib.LibEtc.ContainsKey(_jigInfo.Id)) {
					continue;
				}
				SchmConn nodeS = FindQueries.Schm(_design, nodeF.UniqueName);
				SchmConn newNodes = new SchmConn(nodeS);

				Whpa jigObj = new Whpa {
					Name = _jigInfo.PartNumber,
					Type = -7997
				};
				_eoi.CreateModels.Add(jigObj);

				SchmConn jigConn = new SchmConn {
					Id = jigObj.Id,
					Type = -7997
				};
				jigConn.ParentId = newNodes.Id;

				_eoi.CreateSchemCvties.Add(jigConn);

				_jigF = new CompoundFigure(jigF.DefaultFigures);
				_jigF = _jigF.Copy();
				_jigF.SetBoundBoxes();
				_jigF.UniqueName = jigObj.Id;
				_jigF.Category = -7997;

				// With a node centre of (10,5) and a jig centre of (2,1), v is (8,4), which puts
				// the jig centre on the node centre.
				Vector2D v = new Vector2D(nodeF.FitBox.CenterX - _jigF.FitBox.CenterX, nodeF.FitBox.CenterY - _jigF.FitBox.CenterY);
				_jigF.Move(v);
				_jigF.SetBoundBoxes();

				newNodes.AddChildId(jigConn.Id);
				_eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(nodeS, newNodes));
				_eoi.CreateFigures.Add(new Pair<IFigure, string>(_jigF, layer));
			}

			// The tree update and execution run once after the loop, even when every node was
			// skipped.
			UpdateTreeAction update = new UpdateTreeAction(_design, true, false, false);
			_eoi.AddedObjectTreeNodeActions.Add(update);

			MfgComponentCreation mcc = new MfgComponentCreation(_design, _eoi);
			mcc.Execute();

			_design.Presentor.View.RenderAll(true);
			_design.Presentor.View.RestoreSelectionMode();
		}
	}
}
