/*
 * Tracks whether a selection gesture controls any figure and whether that gesture may move figure
 * bodies, then readies every selected controller for a body move. Initialize clears the state.
 * SetValues is called once per controller and only ever raises the two flags.
 * SetControlFiguresReadyToMoveStatus then acts on the combined result. Because the flags are only
 * raised and never lowered, callers must call Initialize before each new gesture.
 */
using System.Windows.Forms;

using Lemonade;

namespace ZenbeNex.Controller
{
	public class SelectionMarker
	{
		public SelectionMarker()
		{
			this.Initialize();
		}

		public void Initialize()
		{
			this.ChangeControlMethodController = null;
			this.CanBeFigureBodyMove = false;
			this.CanBeFigureControl = false;
		}

		/// <summary>
		/// A null controller leaves the state unchanged. Repeated calls combine the flags with OR,
		/// so one triggered controller is enough to set each flag. ChangeControlMethodController
		/// ends up holding the last triggered, body-movable controller for which the caller passed
		/// true.
		/// </summary>
		public void SetValues(IFigureController figureController, bool setChangeControlMethodController)
		{
			if(CheckUtil.NotExistObject(figureController)) return;

			if(figureController.IsControllingTriggered)
			{
				this.CanBeFigureControl = true;

				if(figureController.CanBodyMove)
				{
					if (setChangeControlMethodController)
					{
						this.ChangeControlMethodController = figureController;
					}
                    this.CanBeFigureBodyMove = true;
				}
			}
		}

		public void SetControlFiguresReadyToMoveStatus(ISelectionService selSvc, MouseEventArgs e)
		{
			// Nothing happens unless an earlier SetValues found a triggered controller that can
			// move its body.
			if(this.CanBeFigureBodyMove)
			{
				if(selSvc.BeforeMoveMouseAction != null) selSvc.BeforeMoveMouseAction.Do(e);

				// The loop runs over a snapshot list of the controllers, not over the dictionary's
				// value collection itself.
				var figCtrlArray = new System.Collections.Generic.List<IFigureController>(selSvc.FigureControllers.Values);
				foreach(IFigureController figureControlFiture in figCtrlArray)
				{
                    // Only figures with a non-negative Category switch the shared offset to
                    // MoveMode.GridStep. Negative categories leave the mode as it was.
                    if (!(figureControlFiture.Figure.Category < 0)) selSvc.FigureMoveOffset.MoveMode = MoveMode.GridStep;

					// 현재 Control을 움직이게 만든다.
					// 따라서 m_figure->m_ghostSelFigure로 업데이트하는 과정에서
					// 정보가 왜곡되지 않게 하기 위한 것이다.
					figureControlFiture.SetRelationControllers();
					// Every selected controller is marked body-movable, including those that were
					// not triggered themselves.
					figureControlFiture.CanBodyMove = true;
				}
			}
		}

		public override string ToString()
		{
			return "CanBeFigureControl = " + this.CanBeFigureControl.ToString() + ", CanBeFigureBodyMove = " + this.CanBeFigureBodyMove.ToString();
		}

		public IFigureController ChangeControlMethodController { get; set; }
		public bool CanBeFigureBodyMove { get; set; }
		public bool CanBeFigureControl { get; set; }
	}
}
