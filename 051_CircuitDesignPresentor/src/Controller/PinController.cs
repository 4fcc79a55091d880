using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Edit;
// using CircuitDesignPresentor.EntityController; (no file declares this namespace)
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Circuit;
// using CircuitDesignPresentor.Setting; (no file declares this namespace)
using CircuitDesignPresentor.Update;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Controller
{
  /// <summary>
  /// 핀에 대한 컨트롤러
  /// </summary>
  public class PinController : BaseCircuitController
  {
    /// <summary>
    /// True while the pin is stepped between fixed positions with arrow keys. SetNextIndex sets it
    /// and Initialize clears it.
    /// </summary>
    public bool _moveFromKeyboard { get; set; }

    #region variable

    Dictionary<int, PinFigure> _ghostPinPositionNumberMap;
    Pair<int, PinFigure> _collPinPositionNumber; // FirstItem: 번호, SecondItem: 선분

    List<NoteGraphics> _ngs;

    #endregion

    #region constructor

    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="design">도면 접근자</param>
    /// <param name="figure">대상 도형</param>
    public PinController(ICircuitDesign design, IFigure figure)
      : base(design, figure)
    {
      _ngs = NoteCreator.MovePin(_design.Project.Setting);
    }

    #endregion

    #region IFigureController Members.

    /// <summary>
    /// BaseController를 초기화한다.
    /// </summary>
    public override void Initialize()
    {
      // 갱신할 뒤 기존 Base의 초기화를 하고, 해당 Controller를 갱신한다.
      base.Initialize();

      // 클래스의 변한값을 초기화한다.
      _ghostPinPositionNumberMap = new Dictionary<int, PinFigure>();
      // A null SecondItem makes IsExistPinMovePosition false, so the next arrow press searches for
      // the nearest position again.
      _collPinPositionNumber = new Pair<int, PinFigure>(-999, null);

      _moveFromKeyboard = false;
    }

    public override void SetRelationControllers()
    {
      // While moving by keyboard, no owner or segment controllers are attached, so nothing follows
      // the ghost pin.
      if (_moveFromKeyboard)
        return;

      // 핀과 핀-연결 도형의 이동에 관여하는 컨트롤러를 연결해준다.
      CircuitControlAgent.SetPinToPinOwnerController(_design, this, _figure);

      // 선분 세그먼트 쪽 엔드 포인트 이동에 대한 컨트롤러를 연결해준다.
      CircuitControlAgent.SetPinToSegmentController(_design, this, _figure);
    }

    public override void OnKeyDown(KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Down ||
          e.KeyCode == Keys.Right ||
          e.KeyCode == Keys.Up ||
          e.KeyCode == Keys.Left)
      {
        // Arrow keys act only on a single selected pin whose parent is of a movable type.
        if (!ThisSingleSelection || !IsMovablePin())
          return;

        // 화살표를 누른 방향에 따라, 이동할 핀의 위치를 다음으로 설정한다.
        _moveFromKeyboard = SetNextIndex(e.KeyCode);

        // False means no ghost or no candidate position, so keyboard mode stays off and nothing is
        // redrawn.
        if (!_moveFromKeyboard)
          return;

        _design.Presentor.View.UpdateDynamicView();    // 현재 동적 표시 화면을 다시 그린다.
      }

      // Return commits only after an arrow key has started keyboard mode.
      if (_moveFromKeyboard && e.KeyCode == Keys.Return)
      {
        // 유령 손잡이가 위치할 핀의 위치가 없으므로 핀-PinOwner 츨돌검사에서 silent하게 리턴.
        if (!IsExistPinMovePosition())
          return;

        using (Transaction.Create(_design.ActionManager))
        {
          var pin = _collPinPositionNumber.SecondItem;
          // SecondItem is the enlarged marker built in SetNextIndex, so its radius is reset before
          // its geometry goes into the ghost.
          pin.Radius = CircuitAppSettings.PinPixelRadius;

          _ghostFigure.Save(pin);
          _ghostFigure.SetBoundBoxes();

          var ai = new UpdateActionInfo();

          var pinUpdater = new PinPositionUpdater(_design, Figure, _ghostFigure);
          ai.Actions = pinUpdater.Do();

          // Returning here skips Initialize and RenderAll, so keyboard mode stays active.
          if (ai.Actions.Count == 0)
            return;

          ai.ExcuteActions(_design, ai.Actions);
        }

        // Resetting after the commit makes the next arrow press search for the nearest position
        // again.
        Initialize();
        _design.Presentor.View.RenderAll(true);
      }
    }

    public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
    {
      Initialize();

      // 핀이 히트된 경우..
      if (HitTest(e.X, e.Y))
      {
        CanBodyMove = true;
      }
    }

    public override void OnMouseMove(MouseEventArgs e)
    {
      if (CanBodyMove)
      {
        if (CircuitControlAgent.FreezeSegmentPointMove) return;

        // Moves snap to grid ticks and stop while segment endpoint moves are frozen.
        _ghostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);
        _ghostFigure.SetBoundBoxes();
      }
    }

    public override void OnMouseUp(MouseEventArgs e)
    {
      // Keyboard moves commit on Return, so mouse up must not also add a grid action.
      if (_moveFromKeyboard)
        return;

      AddGridAction();
      AddFollowTxtMoveActionsByMove(CircuitLayerCategory.ModelNumber02Layer);
    }

    public override void Redraw(Graphics graphics)
    {
      _figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen, null);

      if (_moveFromKeyboard)
      {
        // 키보드에 의해 이동되고 있는 경우에는 위치 유령 핀과 바인딩되는 핸들을 그린다.
        if (_ghostPinPositionNumberMap != null)
        {
          // Draws every candidate position so the user can see where the pin may go.
          foreach (var gp in _ghostPinPositionNumberMap)
          {
            var gpf = gp.Value;
            gpf.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
          }
        }

        if (IsExistPinMovePosition())
        {
          // 어디에 위치할지에 대한 충돌 정보(Pin 번호, Pin 도형) 확인
          var pin = _collPinPositionNumber.SecondItem;
          pin.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _collisionPen, null);
        }
      }
      else
      {
        if (IsControllingTriggered)
          _ghostFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
      }

      // The note is shown only when arrow-key moves are possible.
      if (ThisSingleSelection && IsMovablePin()) EditHelper.DrawNoteGraphics(graphics, _ngs);
    }

    #endregion

    #region variable process

    /// <summary>
    /// 유령(고스트) 핀이 이동될 인덱스( GhostPinPositionNumberMap<key, value> 의 key) 를 설정하는 과정이다.
    /// (1) 선택한 독립핀의 Center좌표와 가장 가까운 pinMovePosition  FirstItem, SecondItem 을 찾는다.
    /// (2) if loop 를 빠져나오면 키보드 화살표에 따라 이동된 인덱스(번호)를 찾는다.
    /// (3) 변화된 핀 위치 번호에 대한 pinMovePosition 가 null; 
    ///     ex) pinMovePosition null 경우 pinMovePosition = _ghostPinPositionNumberMap[end] or[start];
    /// (4) 변화한 핀번호에 대한 행 쌍(pinMovePosition)을 반환한다.
    /// (5) 핀을 중심으로, 기존 핀의 1.5배 크기의 X(FirstItem) 표시를 표시한다.
    /// </summary>
    /// <param name="keyCode"></param>
    /// <returns></returns>
    bool SetNextIndex(Keys keyCode)
    {
      if (_ghostFigure == null)
        return false;

      var isFindPin = false;

      // 유령 핀이 위치할 핀 위치 번호와 핀 위치 도형을 찾아
      //    핀 위치 도형의 중심을 찾고, 그 핀 위치를 포함한 핀이 위치할 핀 위치 정보를 찾는다.
      if (!IsExistPinMovePosition()) // 단지 한번만 수행한다~!
      {
        // pinMovePosition 에 키보드로 인해 새롭게 이동될 핀 위치의 번호와 도형을 저장하는 것.
        var pinPositionMover = new PinPositionMover(_design, _figure);
        // The map is built only on the first arrow press. Later presses step from the stored
        // number.
        _ghostPinPositionNumberMap = pinPositionMover.GetGhostPinPositionNumberMap();

        // 아래체 체크는 핀 위치(PinPosition)를 기준으로 유령핀이 위치할 핀의 번호(pinPosition__) 을 찾는 과정이다.
        var pc = _ghostFigure as ICircle;
        var linkedPoint = new PointD(pc.CenterX, pc.CenterY);

        var distance = double.MaxValue;
        
        foreach (var k in _ghostPinPositionNumberMap)
        {
          var number = k.Key;
          var pinFigure = k.Value;

          // A position that holds the ghost center wins and the arrow step is applied. Otherwise
          // the nearest center is kept and isFindPin stays false, so the first press only snaps
          // without stepping.
          if (CircuitCheckHelper.IsPointInPinFigure(_design, pinFigure, linkedPoint))
          {
            _collPinPositionNumber.FirstItem = number;
            _collPinPositionNumber.SecondItem = pinFigure;
            isFindPin = true;
          }

          if (isFindPin)
            break;

          var newCenter = new PointD(pinFigure.CenterX, pinFigure.CenterY);
          var length = GeometryUtil.GetDistance(newCenter.X, newCenter.Y, linkedPoint.X, linkedPoint.Y);

          if (length < distance)
          {
            _collPinPositionNumber.FirstItem = number;
            _collPinPositionNumber.SecondItem = pinFigure;

            distance = length;
          }
        }
      }
      else // 핀을 이동하는 과정~!
        isFindPin = true;

      if (_ghostPinPositionNumberMap == null || _ghostPinPositionNumberMap.Count == 0)
        return false;

      if (!IsExistPinMovePosition())
        return false;

      // 핀 이동 후 핀이 위치하고자 하는 핀 위치 번호에 대한 핀 위치 도형을 찾는다.
      // _ghostPinPositionNumberMap 에서 가장 가깝게 선택된 핀 위치 번호를 가져온다.
      var pinNumber = _collPinPositionNumber.FirstItem;

      // For example, at position 3, Down or Right gives 4 and Up or Left gives 2.
      if (isFindPin)
      {
        // 가장 가까운 핀 위치 번호에서, 키보드 방향키 값만큼 위치 번호를 조정한다.
        //   ex) 아래 방향이면 +1, 위 방향이면 -1
        if (keyCode == Keys.Down || keyCode == Keys.Right) { pinNumber++; }
        if (keyCode == Keys.Up || keyCode == Keys.Left) { pinNumber--; }
      }

      // Wraps around the ends. If start is 1 and the map holds 5 positions, 0 becomes 5 and 6
      // becomes 1.
      if (!_ghostPinPositionNumberMap.ContainsKey(pinNumber))
      {
        // 딕셔너리를 이용하고 1부터 시작하도록 통일하여, 빼는식으로 처리한다.
        int start = PublicConstraints.PinPositionStartCount;
        int end = _ghostPinPositionNumberMap.Count;

        if (pinNumber < start)
        {
          _collPinPositionNumber.FirstItem = end;
          _collPinPositionNumber.SecondItem = _ghostPinPositionNumberMap[end];
        }

        if (pinNumber > end)
        {
          _collPinPositionNumber.FirstItem = start;
          _collPinPositionNumber.SecondItem = _ghostPinPositionNumberMap[start];
        }
      }
      else
      {
        _collPinPositionNumber.FirstItem = pinNumber;
        _collPinPositionNumber.SecondItem = _ghostPinPositionNumberMap[pinNumber];
      }

      // 기존 핀의 1.5배 크기의 X 표시를 위해..
      if (_collPinPositionNumber.SecondItem != null)
      {
        var pinFigure = _collPinPositionNumber.SecondItem;
        var newCenter = new PointD(pinFigure.CenterX, pinFigure.CenterY);
        var radius = pinFigure.Radius * PublicConstraints.PinCollisionPointRadian;

        // Replaces the map's figure with a new circle at the same center, scaled by
        // PinCollisionPointRadian. The map entry itself is left unchanged.
        _collPinPositionNumber.SecondItem = new PinFigure(newCenter, radius);
      }

      return true;
    }

    #endregion

    #region validation process

    /// <summary>
    /// False when the pin or its parent schematic is missing, or when the parent is not Terminal,
    /// Electric, Connector, Plug or Unit.
    /// </summary>
    bool IsMovablePin()
    {
      var pin = FindQueries.Schm(_design, Figure.UniqueName);
      if (pin == null)
        return false;

      if (pin.Type != (int)EntityType.Pin)
        return false;

      var pinParent = FindQueries.Schm(_design, pin.ParentId);
      if (pinParent == null)
        return false;

      if ((pinParent.Type == (int)EntityType.Terminal)
      || (pinParent.Type == (int)EntityType.Electric)
      || (pinParent.Type == (int)EntityType.Connector)
      || (pinParent.Type == (int)EntityType.Plug)
      || (pinParent.Type == (int)EntityType.Unit))
        return true;

      return false;
    }

    /// <summary>
    /// 핀을 이동할 다음 핀 위치 번호와 실제 핀 위치에 대한 도형이 있는지 확인하는 과정
    ///   (1) start 위치가 1보다 작으면 p.end 위치 번호 및 핀 위치 도형을 찾는다.
    ///   (2) start 위치가 end 위치보다 크면 p.start 위치 번호 및 핀 위치 도형을 찾는다.
    ///   (3) 핀 위치 번호에 대한 핀 위치 번호 도형이 null이면
    ///       2. else if 문에서 알고리즘에 의해 핀 위치 번호가 -1 or +1 값을 빠져나오면서
    ///       키보드 방향키에 의해 얻을 수 있는 새로운 핀 위치 번호가 1~end 사이에 있지 않고
    ///       이로 인해 핀 위치 도형이 없어서 silent 하게 종료됨.
    ///       => false
    /// </summary>
    /// <returns></returns>
    private bool IsExistPinMovePosition()
    {
      int startPinNumber = PublicConstraints.PinPositionStartCount;

      // True only when a number at or above the start count and a figure are both set.
      if (_collPinPositionNumber.FirstItem < startPinNumber || _collPinPositionNumber.SecondItem == null)
        return false;

      return true;
    }

    #endregion
  }
}
