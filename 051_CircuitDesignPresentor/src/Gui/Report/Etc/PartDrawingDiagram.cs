/*
 * Builds a CircuitDesign over an existing Design document and an optional CAD control, without
 * loading a saved drawing. Create first settles the grid step from the sheet or the app setting
 * and copies that step to move snapping. When the figure container has no layers, it adds a grid
 * layer, colors from the project setting and one layer per category name. After the design is
 * built, Create binds a controller factory to it, reorders hit layers and adds a jack ghost
 * drawer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.CAD;
using CircuitDesignPresentor.Controller;
using CircuitDesignPresentor.ExtendLayer;
using CircuitDesignPresentor.Util;
using CommPackage;
using ZenbeNex;
using ZenbeNex.Controller;
// using ZenbeNex.Database; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)

namespace CircuitDesignPresentor.Gui.Report.Etc
{
	/// <summary>
	/// 부품도면을 추출
	/// </summary>
	public class PartDrawingDiagram
	{
		private readonly IApp _app;
		private Design _document;
		private CadControl _cad;

		public PartDrawingDiagram(IApp app,Design document, CadControl cad)
		{
			_app = app;
			_document = document;
			_cad = cad;
		}

		/// <summary>
		/// 기존 도면을 로드 하지 않고 빈 Design을 생성한다.
		/// </summary>
		public ICircuitDesign Create(string designName = "")
		{
			// The app-wide grid is used only when the sheet's X step is zero or negative, and it
			// is then written back to the sheet. For example, GridStepX 0 sets both sheet steps to
			// CircuitAppSettings.Grid.
			double gridBuf = CircuitAppSettings.Grid;

			if (_document.Sheet.GridStepX > 0)
			{
				gridBuf = _document.Sheet.GridStepX;
			}
			else
			{
				_document.Sheet.GridStepX = gridBuf;
				_document.Sheet.GridStepY = gridBuf;
			}

			CircuitDesign circuitDesign;
			if (_cad != null)
			{
				IFigureContainer layerNode = _cad.FigureContainer;


				// Moving figures snaps to the same step as the drawn grid.
				IFigureMoveOffset offset = this._cad.SelectionService.FigureMoveOffset;
				offset.GridX = gridBuf;
				offset.GridY = gridBuf;

				ILayer cricuitGridLayer;

				// Layers are built only for an empty container, so a later Create on a filled
				// container adds none.
				if (layerNode.Layers.Count == 0)
				{
					var grid = new CircuitGridLayer(_app, _cad, gridBuf, gridBuf);

					layerNode.AddLayer(grid);


					// Default colors stay in use when there is no app or no matching project.
					ColorSet cs = new ColorSet();
					if (_app != null)
					{
						var project = _app.ProjectTree.FindProject(_document.ProjectId);

						if (project != null)
						{
							cs = FindSettings.ColorSet(project.Setting);
							_document.Sheet.CanvasColorKey = project.Setting.DefaultColorSetKey;
						}
					}

					_cad.BackColor = Color.FromArgb(cs.BackgroundColor);
					grid.PenColor = Color.FromArgb(cs.DotColor);


					//이미지 표시 칼라 레이어 추가
					List<string> layerNames = GetLayerNames();
					foreach (string name in layerNames)
					{
						layerNode.AddLayer(new DefaultLayer(_cad, name, true));
					}
				}

				//  그리드 레이어만 인터락을 걸어서 그리드만 선택이 안되도록 조치 (Alt-A 대응!)
				cricuitGridLayer = _cad.FigureContainer.GetLayer(CircuitLayerCategory.CricuitGrid.ToString());
				cricuitGridLayer.CanEditFigure = false;

			}

			circuitDesign = new CircuitDesign(_app, _document, _cad);
			circuitDesign.Name = designName;

			if (_cad != null)
			{
				// The factory needs the new design, so this step comes after its construction.
				_cad.SelectionService.FigureControllerFactory = new CircuitControllerFactory(circuitDesign);
				CADUtil.ChangeHitLayerOrders(_cad);

				// The jack ghost drawer is added only when the selection service is a
				// SelectionController.
				var selectionController = _cad.SelectionService as SelectionController;
				int ghostDrawerBaseCount = 0;
				if (selectionController != null)
				{
					ghostDrawerBaseCount = selectionController.GhostGripDrawers.Count;
					selectionController.GhostGripDrawers.Add(new JackGhostDrawer());
				}
			}

			return circuitDesign;
		}


		/// <summary>
		/// 색상 적용자 레이어 목록
		/// </summary>
		/// <returns>레이어 명 목록</returns>
		private List<string> GetLayerNames()
		{
			//구성 레이어 목록
			string[] layerNames = new string[] { };
			// Any other active module leaves the array empty, so no color layers are added.
			if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.CircuitDesign.ToString())
				layerNames = Enum.GetNames(typeof(CircuitLayerCategory));
			else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
				layerNames = Enum.GetNames(typeof(MfgLayerCategory));

			int namesLength = layerNames.Length;

			List<string> outList = new List<string>();
			for (int i = 0; i < namesLength; i++)
			{
				outList.Add(layerNames[i]);
			}

			return outList;
		}
	}
}
