/*
 * Handles mouse-down in the active drawing. Every call first rebuilds both auto-ray helpers. A
 * left double click can request the property panel, a left single click hides the tooltip and
 * records the selection, and a right click selects the figure under the cursor and shows the
 * context menu. Static fields shared by all instances track whether the selection stayed the same
 * from one click to the next.
 */
using System.Collections.Generic;
using CircuitDesignCommands;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor;
using CircuitDesignPresentor.ConnectionFeeder;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Tool;
using ZenbeNex;
using ZenbeNex.Controller;
using System.Windows.Forms;

namespace ProjectSystem
{
	class MouseDownController : ProjectAction
	{
        /// <summary>
        /// 스크롤로 인공적인 애프터 큐를 해주기 때문에 더 정확한 더블클릭을 판별하기 위해서 변수를 만들었음.
        /// </summary>
        private static bool _isSelectedFig = false;
	    /// <summary>
	    /// Ids of the figures selected at the last check. Because the field is static, it outlives
	    /// each controller instance.
	    /// </summary>
	    private static List<string> _oldFigIds = new List<string>();

		public MouseDownController(IApp app)
            : base(app)
		{
		}

		/// <summary>
		/// Returns true only when a context menu was shown; every left-button path ends in false.
		/// </summary>
		public bool Do(MouseEventArgs e)
		{
            SetAutoRay();

            // 좌버튼 클릭. 더블클릭.
            if (e.Button == MouseButtons.Left)
            {
                if (e.Clicks == 2)
                {
                    if (NotSelectMode()) //Make Wire Mode에서 더블클릭 했을 때, 와이어 옵션창 오픈 되는 문제 해결
                        return false;
                    // If the off-page jumper tool handles the double click, the property logic
                    // below is skipped.
                    if (OffPageFinder()) return false;

                    // The mouse-up handler reads this flag to choose a double-click action and
                    // clears it afterwards.
                    _app.DoubleClicked = true;

                    if (!_app.IsVisiblePropertyPanel())
                    {
                        // The panel is requested only when the selection is non-empty and
                        // unchanged since the previous click. For example, a first click selects X
                        // and stores [X]; the double click then still sees X, so the flag stays
                        // true.
                        IsChagnedSelectedFigures();

                        var selectedFigures = _app.ActiveCAD.SelectionService.SelectionFigures;

                        if (_isSelectedFig)
                        {
                            if (selectedFigures.Count != 0)
                                 _app.CmdShowPropertyPnl = true;
                        }

                        // A branch wire anywhere in the selection cancels the panel request, even
                        // if it was set above.
                        foreach (var kvp in selectedFigures)
                        {
                            if (kvp.Value.Category == CircuitFigureCategory.BranchWire)
                                _app.CmdShowPropertyPnl = false;
                        }

                        // Cleared so the next double click must prove an unchanged selection
                        // again.
                        _isSelectedFig = false;
                    }
                }
                else if (e.Clicks == 1)
                {
                    _app.HideToolTip();

                    IsChagnedSelectedFigures();
                }
            }
            
            // 우버튼 클릭.
            if (e.Button != MouseButtons.Right) return false;

		    SelectByRightButton();

            var cxtCmd = new CxtMenuShower(_app, _app.ActiveCAD, _app.ActiveCAD);
	        if (cxtCmd.Do(e.Location)) return true;

            return false;
		}

        /// <summary>
        /// 우클릭 더블 클릭시 속성을 뜨게 하기 위해서 우클릭 시에 도형을 선택하게 한다.
        /// </summary>
	    private void SelectByRightButton()
	    {
            var cad = _app.ActiveCAD;

            if (cad == null) return;

            var selectedCollisionFig = cad.SelectionService.CollisionFigure;

            if (selectedCollisionFig == null) return;

            var sCollisionUniqueName = selectedCollisionFig.UniqueName;

            var selectedFigList = new List<IFigure>(cad.SelectionService.SelectionFigures.Values);

            foreach (var item in selectedFigList)
            {
                // If the figure under the cursor is already selected, the current selection,
                // including any multi-selection, is left as it is.
                if (sCollisionUniqueName.Equals(item.UniqueName)) return;
            }

            // The selection is cleared both in the service and through ClearSelController before
            // the single figure is selected and announced through SelectController.
            cad.SelectionService.ClearAllSelections();

            var csc = new ClearSelController(_app as AboveApp);
            csc.Do();

            _app.HideToolTip();

            cad.SelectionService.Selects(new List<IFigure> { selectedCollisionFig });

            cad.RenderAll(true);

            var sc = new SelectController(_app as AboveApp, selectedCollisionFig);
            sc.Do();
        }

	    private bool NotSelectMode()
	    {
	        var diagram = _app.ActiveDesign;

            // No active design also counts as not being in select mode, so the double click is
            // ignored.
            if (diagram == null) return true;

            var ssctrl = diagram.Presentor.Controller as ISelectionService;

            if (ssctrl != null) return false;

            return true;
	    }

		private bool OffPageFinder()
		{
			var diagram = _app.ActiveDesign;

		    if (diagram == null) return false;

            var ojTool = new OffPageJumperTool(diagram, null);
		    return ojTool.Do();
		}

        private void SetAutoRay()
        {
            var diagram = _app.ActiveDesign;

            if (diagram == null) return;

            AutoRayActor.Build(diagram);
            AutoRayActor_MFG.Build(diagram);
        }

        /// <summary>
        /// Sets the flag true only if the current selection is non-empty and still holds every id
        /// stored last time, then stores the current ids. Example: stored [A,B] and current [A]
        /// gives false; stored [A] and current [A,B] gives true.
        /// </summary>
        private void IsChagnedSelectedFigures()
        {
            var curSelectedFigures = _app.ActiveCAD.SelectionService.SelectionFigures;

            if (curSelectedFigures.Count != 0)
                _isSelectedFig = true;
            else
                _isSelectedFig = false;

            foreach (var id in _oldFigIds)
            {
                if (!curSelectedFigures.Keys.Contains(id))
                    _isSelectedFig = false;
            }

            if (curSelectedFigures.Count == 0)
                _oldFigIds.Clear();
            else
                _oldFigIds = new List<string>(curSelectedFigures.Keys);
            
        }
	}
}
