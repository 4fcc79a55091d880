/*
 * Applies a mouse-up on a plug either as a resize or as a relink. MouseUpOperate picks the path
 * from sizeCatg. Any value other than -1 runs PlugResizingUpdator against the reference bound
 * rectangle and queues its actions, or writes a message to the output text when the updater fails.
 * A value of -1 first removes the plug's current device link, in disconnect mode only, and then
 * queues new wire and device links found by collision checking. ExcuteAction reports afterwards
 * whether an action path was taken.
 */
using System.Collections.Generic;
using System.Linq;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Document.Strategy;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Update.SizeChange;

using ZenbeNex;

using GuiLabs.Undo;

using LocalizationPackage;

namespace CircuitDesignPresentor.Controller
{
  public class PlugControl : IControllerOperation
  {
    private ICircuitDesign _design;
    private IFigure _figure;
    private IFigure _ghostFigure;
    private RectangleFigure _refBndF;

    private bool _excuteAction;

    public PlugControl(ICircuitDesign design, IFigure figure, IFigure ghostFigure, IFigure bndFigure)
    {
      _design = design;
      _figure = figure;
      _ghostFigure = ghostFigure;
      // The as-cast leaves _refBndF null when bndFigure is not a RectangleFigure.
      _refBndF = bndFigure as RectangleFigure;

      _excuteAction = false;
    }

    public void KeyDownOperate()
    {
    }

    public void MouseUpOperate(int sizeCatg, bool disconnMode)
    {
      _excuteAction = false;

      if (sizeCatg != -1)
      {
        var actionSet = new List<AbstractAction>();
        var updater = new PlugResizingUpdator(_design, _figure, _refBndF);
        if (updater.Do(actionSet))
        {
          // The flag is set only when the updater reports success, so a failed resize leaves
          // ExcuteAction false.
          _excuteAction = true;

          var ai = new UpdateActionInfo();
          ai.AddActionsOnMouseUpEvent(_design, actionSet);
        }
        else
        {
          _design.App.AppendOutputTxt(MenuStrings.요소이동불가);
        }
      }
      else
      {
        // The relink path sets the flag before linking, so ExcuteAction is true even when
        // collision checking finds nothing to link.
        _excuteAction = true;

        UnLinkData(disconnMode);
        LinkData(disconnMode);
      }
    }

    void UnLinkData(bool disconnMode)
    {
      if (!disconnMode)
        return;

      var plug = FindQueries.Schm(_design, _figure.UniqueName);
      // Inline plugs and plugs without a parent have no device link to remove.
      if (!plug.ExistParent || plug.Inline)
        return;

      var device = CircuitFindHelper.FindFigure(_design, plug.ParentId);
      if (device == null)
        return;

      var plinkerInfoMap = _design.BatchActionPool.PinOwnerLinkerInfoMap;
      CircuitLinkHelper.AddDeviceAndPlugLinkerActions(_design, plinkerInfoMap, device,
                                                      new List<IFigure>() { _figure }, false);
    }

    void LinkData(bool disconnMode)
    {
      var checker = new PinOwnerCollisionChecker(_design, disconnMode);
      checker.Execute(_figure, EntityType.Plug);

      if (!checker.Success)
        return;

      var plug = FindQueries.Schm(_design, _figure.UniqueName);
      bool connLib = CircuitDesignPresentor.Helper.Circuit.LibraryCheckHelper.IsConnectedLibrary(_design, plug);

      // For a plug connected to a library, the checker's segment end points are replaced by an
      // empty map before the checker is passed to AddPinAndWireLinkerActions.
      if (connLib)
        checker.SegmentEndPoints = new Dictionary<string, Lemonade.Pair<EdgePoint, EdgePoint>>();

      // 선-핀 연결 정보를 추가한다.
      var swinkerInfoMap = _design.BatchActionPool.SegmentPointLinkerInfoMap;
      CircuitLinkHelper.AddPinAndWireLinkerActions(_design, swinkerInfoMap, checker, _figure);

      // Inline plugs receive wire links but never a device link.
      if (plug.Inline)
        return;

      // 충돌된 장치 목록을 가져온다.
      var hitDevices = checker.HitDevices.Values.ToList();

      if (hitDevices.Count == 0)
        return;

      // 겹치는 장치가 여러개인 경우 max 값 찾기( 키값이 오름차순 정렬이므로  first())
      var device = hitDevices.First();

      var linkerInfoMap = _design.BatchActionPool.PinOwnerLinkerInfoMap;
      // Only the first collided device is linked to the plug, and any other hit devices are
      // ignored.
      CircuitLinkHelper.AddDeviceAndPlugLinkerActions(_design, linkerInfoMap, hitDevices.First(),
                                                      new List<IFigure>() { _figure }, true);
    }

    public bool ExcuteAction
    {
      get { return _excuteAction; }
    }
  }
}
