using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Gui.PropertyM;
// using CircuitDesignPresentor.Presentor; (no file declares this namespace)
using GuiLabs.Undo;
using LocalizationPackage;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Etc;
using WorldPoint = Lemonade.Mathmatics.PointD;
using PixelPoint = System.Drawing.Point;

namespace CircuitDesignPresentor.CreationTool
{
	/// <summary>
	/// 넷 그리기 사용자 인터페이스 컨트롤러
	/// </summary>
	public class NetDrawTool : CreateHarnessTool, IController
	{
		#region IController 멤버
		private PixelPoint _moveLocation = PixelPoint.Empty;
		private WorldPoint _movePoint = WorldPoint.Empty;
		private PolylineFigure _ghostFigures = null;
		private List<WorldPoint> _points = null;
		private SchmConn netSchmConn = null;
		private SegmentPointLinkerInfo _spli = null;
		private WireCollisionChecker _moveFilter = null;
		private AutoRouteActor _routeActor = null;
		private Pair<bool, List<IFigure>> _collideNetOne = null;
		private Pair<bool, List<IFigure>> _collideNetTwo = null;
		private IFigure _distanceArrow = null;
		private IFigure _collidePin = null;
		private List<NoteGraphics> _ngs = null;
		private CircuitDesignPackage.Document.ICircuitDesign design = null;
		public IFigure lastFigure = null;
		public Dictionary<string, WorldPoint> centerPoint;
		public string fromName;
		public NetDrawTool(ICircuitDesign design)
			: base(design)
		{
			this.design = design;
			_points = new List<WorldPoint>();
			_spli = new SegmentPointLinkerInfo();
			_moveFilter = new WireCollisionChecker(design);
			_routeActor = new AutoRouteActor(design, EntityType.NET);
			_collideNetOne = new Pair<bool, List<IFigure>>();
			_collideNetTwo = new Pair<bool, List<IFigure>>();

			//CreationPreview
			_ngs = NoteCreator.CreateNet(_design.Project.Setting);
		}
		public void CreateRequestNet(PixelPoint p, PixelPoint endP)
		{
			// centerPoint and fromName must be set before this is called. Dictionary.ContainsKey
			// throws on a null key, and a null centerPoint throws here.
			if (centerPoint.ContainsKey(fromName))
			{
				WorldPoint point = centerPoint[fromName];
				double y = point.Y;
				p = _moveFilter.PixelPoint(new WorldPoint(point.X, point.Y));
			}
			// EndPoint reads the hit state left by the last AddPoints call. No other collision
			// check may run between adding the end point and EndPoint.
			AddPoints(p);
			AddPoints(endP);
			// FixPoints must run before EndPoint and CreateNet, because NetCreator receives
			// _points by reference.
			FixPoints();
			if (EndPoint())
			{
				netSchmConn = null;
				CreateNet();
				if (netSchmConn != null)
					InvisibleFollowText();
			}
		}
		private void InvisibleFollowText()
		{
			//기존처럼 팔로우 텍스트를 하나씩 숨기고 aderly로 정리하면 post-op과정에서 이름 팔로우 텍스트가 사라지고
			//제거 대상이어서 새로 만들지 않는다는 히스토리만 기록됨.
			//정이 양방향 이동성에 문제가 발생함. pre-op에서 followxt의 이동성을 잡도록. 
			SchmConn schm = PropertyUpdateFactory.UptSchm(design, netSchmConn);

			// All actions are collected first and recorded together below, so the whole label
			// change can be undone as one step.
			List<AbstractAction> loadAction = new List<AbstractAction>();
			PropertyUpdateFactory.UptSchm(design, netSchmConn);
			AttributesUtil.AddFollowTextVisibleActions(loadAction, design, schm, "Name");


			//여전히 post-op 과정에 문제가 또 있었음.
			//immovable이 아닌 다른 타입을 바꾸면(예를 들어 net를 movable 로 바꾸면) visiblilty가 바뀌지 않음.
			//HideAction이 변화가 없다고 판정했기 때문
			string name = schm.GetFollowTextId("Name");
			loadAction.Add(new HideFigureAction(_design, name));
			// This is set after the hide action has been built, and then written back through
			// UptSchm, so the stored attribute agrees with the recorded hide.
			schm.VisibleAttributes["Name"] = 0;
			PropertyUpdateFactory.AddEtcActions(loadAction);
			PropertyUpdateFactory.UptSchm(design, schm);
			ActionManager manager = design.ActionManager;
			// The transaction groups every recorded action into a single undo entry.
			using (Transaction.Create(manager))
			{
				foreach (AbstractAction act in loadAction)
				{
					manager.RecordAction(act);
				}
			}
		}
		/// <summary>
		/// 넷을 생성할 시 자동으로 넷의 포인트를 조율하여 만들어줌
		/// </summary>
		void FixPoints()
		{
			if (_points.Count < 2)
				return;
			if (_points.Count < 3)
			{
				return;
			}
			else
			{
				// The first bend column sits 10 world units right of the start point. For example,
				// a start at X=200 puts points 1 and 2 at X=210, so the wire leaves its start
				// horizontally before turning.
				double x = _points[0].X + 10;

				_points[1] = new WorldPoint(x, _points[1].Y);
				_points[2] = new WorldPoint(x, _points[2].Y);
				tempSplitRequestNetPoint();
				//3번재 포인트부터는 사용자가 생성을 요청할때 결정한대로 만들어준다.
				if (_points[0].X > _points[1].X && _points[0].X - _points[1].X > 10)
				{
					double centerX = (_points[0].X + _points[_points.Count - 1].X) / 2;
					_points[1] = new WorldPoint(centerX, _points[1].Y);
					_points[2] = new WorldPoint(centerX, _points[2].Y);
				}

				// When the start came from centerPoint and the path has more than three points,
				// point 1 drops onto the start's X at point 2's height and point 2 is removed.
				// This makes the first leg vertical.
				if (centerPoint.ContainsKey(fromName) && _points.Count > 3)
				{
					WorldPoint point = centerPoint[fromName];
					double y = point.Y;
					_points[1] = new WorldPoint(_points[0].X, _points[2].Y);
					_points.RemoveAt(2);
				}

				//이점을 없애면 넷이 2개가 생성되는 현상이 발생한다. 원인은 잘못 추측한 점을 결합점으로 잡아서 
				//하나의 넷이 사라지고 그 결합점에 2개의 넷이 다시 생성되는 현상이 발생하기 때문이다.
				//다행히 모든 넷에 문제가 발생하는 것은 아니엇다.(다시 찾는 경우의 수가 너무 많았다)
				//이 코드를 삭제할 경우에는 다른 부분도 문제점이 발생할 수 있음.
				if (!(_points[1].X % Grid == 0))
					_points[1] = new WorldPoint(_points[1].X - 1, _points[1].Y);
				if (!(_points[2].X % Grid == 0))
					_points[2] = new WorldPoint(_points[2].X - 1, _points[2].Y);
			}
		}

		/// <summary>
		/// net 생성 요청 결정시, 마지막 포인트의 x값과 일치하는 net segment를 찾아서 통합할 목적
		/// </summary>
		private void tempSplitRequestNetPoint()
		{
			// This runs only on paths of five or more points. Every interior point moves to 10
			// units left of the last point's X, so the last vertical run lines up with the end.
			if (_points.Count < 5)
				return;

			WorldPoint lastDevicePoint = _points.Last();
			double x = lastDevicePoint.X - 10;
			var temp = _points.ToList();
			for (int cnt = 0; cnt < temp.Count; cnt++)
			{
				// Points are compared by value, so an interior point that equals the first or last
				// point is also left unmoved.
				if (_points[cnt] == _points.First() || _points[cnt] == _points.Last())
				{
					continue;

				}
				_points[cnt] = new WorldPoint(x, _points[cnt].Y);
			}
		}
		public void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;

			// 들어오는 포인트가 벽체 또는 핀이면 계속 진행한다.
			if (_moveFilter.Success() && _clickCounter > -1)
			{

				AddPoints(e.Location);
				if (EndPoint())
				{
					CreateNet();
					_design.Presentor.View.RenderAll(true);
					_design.Presentor.View.RestoreSelectionMode();
				}
			}
			else
			{
				IncreaseClickCounter();
				AddPoints(e.Location);
			}
		}

		public void OnMouseDoubleDown(MouseEventArgs e)
		{

			// The result of EndPoint is ignored here. CreateNet still runs whenever at least two
			// points exist, even if the end linked to nothing.
			EndPoint();//multi
			CreateNet();
			_design.Presentor.View.RenderAll(true);
			_design.Presentor.View.RestoreSelectionMode();

		}

		public void OnMouseMove(MouseEventArgs e)
		{
			List<WorldPoint> temp = new List<WorldPoint>();
			// An empty auto-route result, or auto-route being off, falls back to the plain preview
			// line.
			if (!MakeAutoRoutePolyLineByMoving(e.Location, temp))
				MakePolyLineByMoving(e.Location);

			_moveLocation = e.Location;
			_movePoint = GetSnapPoint(e.Location);

			_design.Presentor.View.UpdateDynamicView();
		}

		public void OnMouseUp(MouseEventArgs e)
		{
		}

		public void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Back)
			{
				// The first point is never removed, so a started net keeps its origin.
				if (_points.Count > 1)
				{
					int lastIndex = _points.Count - 1;

					_points.RemoveAt(lastIndex);
					MakePolyLineByMoving(_moveLocation);

					_design.Presentor.View.RenderAll(true);
				}
			}
			if (e.KeyCode == Keys.Return)
			{

				EndPoint();//multi
				CreateNet();
				_design.Presentor.View.RenderAll(true);
				_design.Presentor.View.RestoreSelectionMode();
			}
		}
		public void Redraw(System.Drawing.Graphics graphics)
		{
			EditHelper.DrawNoteGraphics(graphics, _ngs);
			if (_ghostFigures != null)
				_ghostFigures.HighlightDraw(graphics, CadView, _drawPen);
			if (_collidePin != null)
				_collidePin.HighlightDraw(graphics, CadView, _collistionPen);
			if (_distanceArrow != null)
				_distanceArrow.HighlightDraw(graphics, CadView, _collistionPen, _brush);
			if (_collideNetOne.SecondItem != null)
			{
				foreach (IFigure fig in _collideNetOne.SecondItem)
						fig.HighlightDraw(graphics, CadView, _collistionPen);
			}
			if (_collideNetTwo.SecondItem != null)
			{
				foreach (IFigure fig in _collideNetTwo.SecondItem)
					fig.HighlightDraw(graphics, CadView, _collistionPen);
			}

			DrawSnapPoint(graphics, _movePoint);
			DrawCrossHair(graphics, _movePoint);
		}
		public void Update()
		{
		}
		public override bool CanDraw
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// 점 리스트를 더 추가
		/// 오토 라우팅일때는 랜덤으로 이어진 경로를 사용하여 점 리스트를 더 추가할 수 있음
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		private bool AddPoints(PixelPoint p)
		{
			// The first point always goes through AddPoint, even in auto-route mode, so it can
			// link to a pin as the start.
			if (!IsAutoRouteMode || _points.Count == 0)
				return AddPoint(p);
			else
			{
				List<WorldPoint> temp = new List<WorldPoint>();
				// This returns true even when routing finds no path. In that case nothing is
				// added.
				if (MakeAutoRoutePolyLineByMoving(p, temp))
					_points.AddRange(temp);

				return true;
			}
		}
		/// <summary>
		/// 마우스다운 좌표에서 net 끝점을 찾아서 포인트를 추가, 끝점으 못찾으면 snap point를 적용함
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		private bool AddPoint(PixelPoint p)
		{
			PixelPoint pp = OrthogonalPointConvertor(p);
			_moveFilter.Execute(pp, true);
			WorldPoint wp = WorldPoint.Empty;
			// net 생성 시작 시점이면 핀에 last segment 가 연결되도록 한다.
			if (_points.Count == 0)
			{
				if (HitLinker(PointType.Start))
				{
					wp = _moveFilter.HitPoint;
				}
			}
			if (wp.IsEmpty)
			{
				if (HitChecker())
					wp = _moveFilter.HitPoint;
				else
					SetSnapPoint(pp, ref wp);
			}
			// 중복 포인트 처리
			if (_points.Count > 0)
			{
				WorldPoint old = _points[_points.Count - 1];
				// A click within Tor of the previous point is dropped, which keeps zero-length
				// segments out of the path.
				if (EqualPoint(old, wp))
					return false;
			}
			_points.Add(wp);
			return true;
		}
		private bool EndPoint()//multi
		{
			int count = _points.Count;
			if (count < 2)
				return false;
			// 시작 포인트와 끝 포인트가 같으면 넷을 그리지 않는다.
			WorldPoint firstWp = _points[0];
			WorldPoint lastWp = _points[count - 1];
			// When the start and end coincide within Tor, the link info gathered so far is
			// discarded.
			if (EqualPoint(firstWp, lastWp))
			{
				_spli.Initialize();
				_design.App.AppendOutputTxt(MenuStrings.SamePointError);
				return false;
			}
			return HitLinker(PointType.End);
		}
		private bool HitLinker(PointType pType)
		{
			Pair<IFigure, WorldPoint> pinInfo1;
			//여기서 선택된 핀을 미리 정리해준다.
			if ( DrawHelper.Instance.pinFigure != null && DrawHelper.Instance.pinFigure.Count != 0)
			{
				DrawHelper draw = DrawHelper.Instance;

				IFigure hitPin = draw.pinFigure.First().Figures.Values.First();

				List<Pair<IFigure, WorldPoint>> pairList = new List<Pair<IFigure, WorldPoint>>();
				Pair<IFigure, WorldPoint> selPinInfo = new Pair<IFigure, WorldPoint>(hitPin, new WorldPoint(hitPin.FitBox.X, hitPin.FitBox.Y));



				// This consumes the front pin of the shared preselection queue, so each
				// preselected pin is used once.
				draw.pinFigure.RemoveAt(0);
				////핀과 네트를 찾아준다.
				HitChecker();//선택된 핀에 따라서 적부를 판단한다.
				List<int> testFilter = new List<int>() { MfgConstant.CT_NET, MfgConstant.CT_P };
				var filter = _moveFilter.Filter(testFilter);
				//핀 루틴 먼저 실행 핀 닿을 때와 5001에 닿을 때고 핀을 선택시 이쪽 폴더에 있어서 핀과 5001이 있다면
				//아래부터 수행이 안됨
				if (filter.Count > 1)
				{
					if (SetPinLink(selPinInfo, pType))
						return true;
				}


				// net 끝이 닿으면 연결
				Pair<IFigure, WorldPoint> selNetInfo = _moveFilter.Filter(MfgConstant.CT_NET);
				if (SetNetLink(selNetInfo, pType))
					return true;

				//또는 핀이 닿으면 연결
				if (SetPinLink(selPinInfo, pType))
					return true;
				//또는 핀이 닿으면 연결
				if (draw.pinFigure.Count != 0)
				{
					_moveFilter.HitFigMap.Clear();
					_moveFilter.HitFigMap.Add(MfgConstant.CT_P, draw.pinFigure.First());
				}
			}
			// 핀이 닿으면 연결
			pinInfo1 = _moveFilter.HitedPinFilter();
			if (SetPinLink(pinInfo1, pType))
				return true;
			// 핀 오너가 닿으면 연결
			Pair<IFigure, WorldPoint> pinOwnerInfo = _moveFilter.HitedPinOwnerFilter();
			if (SetPinOwnerLink(pinOwnerInfo, pType))
				return true;
			// net 끝이 닿으면 연결
			Pair<IFigure, WorldPoint> netInfo = _moveFilter.Filter(MfgConstant.CT_NET);
			if (SetNetLink(netInfo, pType))
				return true;
			// indicator 닿으면 연결
			Pair<IFigure, WorldPoint> spliceInfo = _moveFilter.HitedIndicatorFilter(6002);
			if (SetSpliceLink(spliceInfo, pType, true))
				return true;
			return false;

		}
		private bool SetPinLink(Pair<IFigure, WorldPoint> pinInfo, PointType pType)
		{
			// 핀을 읽지 못했다면 핀 링크는 성공하지 못했음으로 false를 리턴.
			if (pinInfo == null)
				return false;

			// pin 2p link되어 넷이 스냅을 무시하게 함
			if (pType == PointType.Start)
			{
				_spli.LinkPinPair.FirstItem = pinInfo.FirstItem;
				_design.App.AppendDbgTxt("Start pin contact point OK!");
			}
			else
			{
				_spli.LinkPinPair.SecondItem = pinInfo.FirstItem;
				_design.App.AppendDbgTxt("End pin contact point OK!");
			}

			return true;
		}
		private bool SetPinOwnerLink(Pair<IFigure, WorldPoint> pinOwnerInfo, PointType pType)
		{
			// 핀 소유자를 읽으 못했다면 핀 링크는 성공하지 못했음으로 false를 리턴.
			if (pinOwnerInfo == null)
				return false;
			//선택된 핀중 실제 닿은 핀만 정규화한다.
			PinOwnerCollisionChecker checker = new PinOwnerCollisionChecker(_design, false);
			IFigure pinOwner = pinOwnerInfo.FirstItem;
			WorldPoint testPoint = pinOwnerInfo.SecondItem;
			Pair<EdgeInfo, WorldPoint> edgeInfo = checker.ExcutePointContactor(pinOwner, testPoint);
			if (edgeInfo == null)
				return false;

			string hitPinOwnerName = "";
			if (pType == PointType.Start)
			{
				_spli.CreatePinOwnerPinOne = pinOwnerInfo;
				hitPinOwnerName = "Start";
			}
			else
			{
				_spli.CreatePinOwnerPinTwo = pinOwnerInfo;
				hitPinOwnerName = "End";
			}

			if(pinOwnerInfo.FirstItem.Category == MfgConstant.CT_D)
				hitPinOwnerName += " device";
			else
				hitPinOwnerName += " connector";

			_design.App.AppendDbgTxt(hitPinOwnerName + " contact point OK!");

			return true;
		}
		private bool SetNetLink(Pair<IFigure, WorldPoint> segInfo, PointType pType)
		{
			// net 정보를 읽지 못했다면 net 링크는 성공하지 못했음으로 false를 리턴.
			if (segInfo == null)
				return false;

			//2018.11.06 segment의 시작점과 끝점에도 핏닿을 수 있기 때문에 조건문을 추가함
			Pair<IFigure, WorldPoint> pinPair = _moveFilter.IsPointInPinAreaFromSegInfo(segInfo, null);
			// 주어진 세그먼트가 핀에 1p link된 연결 상태이면 넷이 스냅을 무시하게 함
			if (pinPair != null)
			{
				//Start 이든 End 이든 핀을 연결 시키지 않기 때문에 setNetlink를 사용해도 문제가 없음
				SetPinLink(pinPair, pType);
					return true;
			}
			
			PointType end = _moveFilter.IsSegmentEndPoint(segInfo, MinTor, null);
			// 시작점 또는 끝점을 만났을 경우 처리
			// 2018.11.06 : HitFigMap에 netcatlayer와 dynamicmetacatlayer의 index 초기화 및 셋팅 막음
			// net과 dynamicmetacatlayer가 HitFigMap의 index를 나눠가지고 있기 때문에 두개 이상의 타입이 또 다른타입의 index를 물리쳐 의도하지 않는 오류 발생
			// 클릭한 것에 맞춰 하이라이트 그림(HighLightDraw) 하지만 셋팅한 것과 아예 다른 fig가 머지되는 경우 있었음
			if (end != PointType.NONE)
			{
				if (pType == PointType.Start)
				{
					_spli.MergeToSegmentEndPointOne = segInfo;
					_design.App.AppendDbgTxt("Start net contact point OK!");
				}
				else
				{
					_spli.MergeToSegmentEndPointTwo = segInfo;
					_design.App.AppendDbgTxt("End net contact point OK!");
				}
			}
			else
			{
				if (pType == PointType.Start)
				{
					_spli.JointToSegmentPointOne = segInfo;
					_collideNetOne.FirstItem = true;
					_design.App.AppendDbgTxt("Start net contact point OK!");
				}
				else
				{
					_spli.JointToSegmentPointTwo = segInfo;
					_collideNetTwo.FirstItem = true;
					_design.App.AppendDbgTxt("End net contact point OK!");
				}
			}

			return true;
		}
		private bool SetSpliceLink(Pair<IFigure, WorldPoint> spliceInfo, PointType pType, bool indicator = false)
		{
			// indicator 정보를 읽지 못했다면 indicator 링크는 성공하지 못했음으로 false를 리턴.
			if (spliceInfo == null)
				return false;

			if (indicator)
			{
				// 주어진 indicator 포인트가 피벗 포인트이면 연결하지 않는다.
				PointType indeType = _moveFilter.IsIndicatorrPivotPoint(spliceInfo, MinTor, null);
				// An indicator hit away from both of its pivot points is not linked.
				if (indeType == PointType.NONE)
					return false;
			}

			if (pType == PointType.Start)
			{
				_spli.CreateSplicePinOne = spliceInfo;
				_collideNetOne.FirstItem = true;
				_design.App.AppendDbgTxt("Start splice contact point OK!");
			}
			else
			{
				_spli.CreateSplicePinTwo = spliceInfo;
				_collideNetTwo.FirstItem = true;
				_design.App.AppendDbgTxt("End splice contact point OK!");
			}

			return true;
		}
		// 마우스 무브 시 라인 만들기
		private bool MakePolyLineByMoving(PixelPoint p)
		{
			PixelPoint pp = OrthogonalPointConvertor(p);
			_moveFilter.Execute(pp, true);
			WorldPoint movePoint = WorldPoint.Empty;
			// 무브 시 net 충돌 체크
			// net 생성 시 충돌 체크
			if (HitChecker())
				movePoint = _moveFilter.HitPoint;
			if (movePoint.IsEmpty)
				SetSnapPoint(pp, ref movePoint);

			if (_points.Count == 0)
				return false;

			var worldPoints = _points.ToList();
			worldPoints.Add(movePoint);
			if (worldPoints.Count < 2)
			{
				_ghostFigures = null;
				return false;
			}

			_ghostFigures = new PolylineFigure(worldPoints.ToArray());

			return true;
		}
		private bool MakeAutoRoutePolyLineByMoving(PixelPoint p, List<WorldPoint> pathPoints)
		{
			if (!IsAutoRouteMode || _points.Count == 0)
				return false;

			WorldPoint origPoint = _points.Last();
			// The route starts one grid step out from a pin in the direction the pin faces. This
			// makes the route leave the pin straight.
			WorldPoint origVirPoint = VirtualPoint(origPoint);

			WorldPoint movePoint = WorldPoint.Empty;
			WorldPoint destVirPoint = WorldPoint.Empty;
			_moveFilter.Execute(p, true);


			if (HitChecker())
				movePoint = _moveFilter.HitPoint;
			if (movePoint.IsEmpty)
			{
				SetSnapPoint(p, ref movePoint);
				// A snapped free point has no pin, so it needs no offset.
				destVirPoint = movePoint;
			}
			else
			{
				destVirPoint = VirtualPoint(movePoint);
			}
			pathPoints.AddRange(_routeActor.GetPoints(origVirPoint, destVirPoint));
			if (pathPoints.Count == 0)
				return false;

			// The router may return the start point itself, and keeping it would double the last
			// stored point.
			if (GeometryUtil.AreEqual(origPoint, pathPoints.First(), 0.0001))
				pathPoints.RemoveAt(0);
			// The route ends at the offset point, so the real end point is appended.
			if (!GeometryUtil.AreEqual(pathPoints.Last(), movePoint, 0.0001))
				pathPoints.Add(movePoint);

			var worldPoints = _points.ToList();
			worldPoints.AddRange(pathPoints);
			if (worldPoints.Count < 2)
			{
				_ghostFigures = null;
				return false;
			}


			_ghostFigures = new PolylineFigure(worldPoints.ToArray());

			return true;
		}

		private WorldPoint VirtualPoint(WorldPoint point)
		{
			_moveFilter.Execute(point, true);
			// This value matches no direction, so a point with no connector hit is returned
			// unshifted.
			Direction pinDr = (Direction)(-1);

			Pair<IFigure, WorldPoint> pinPair = _moveFilter.HitedConnectorFilter();
			if (pinPair != null)
				pinDr = DirectionUtil.GetPinDirectionFromPinOwner(_design, pinPair.FirstItem, point, MinTor);

			WorldPoint virtualPoint = new WorldPoint(point);
			if (pinDr == Direction.LEFT)
				virtualPoint.X -= Grid;
			if (pinDr == Direction.RIGHT)
				virtualPoint.X += Grid;
			if (pinDr == Direction.BOTTOM)
				virtualPoint.Y += Grid;
			if (pinDr == Direction.TOP)
				virtualPoint.Y -= Grid;

			return virtualPoint;
		}
		private PixelPoint OrthogonalPointConvertor(PixelPoint p)
		{
			PixelPoint orrPoint = new PixelPoint(p.X, p.Y);

			// Ortho locking applies only when Shift alone is held. Shift combined with another
			// modifier does not lock.
			if (Control.ModifierKeys != Keys.Shift)
				return orrPoint;

			if (_points.Count == 0)
				return orrPoint;

			WorldPoint lastPoint = _points[_points.Count - 1];
			PixelPoint lastPixelPoint = _moveFilter.PixelPoint(lastPoint);
			int diffX = Math.Abs(orrPoint.X - lastPixelPoint.X);
			int diffY = Math.Abs(orrPoint.Y - lastPixelPoint.Y);
			// The axis with the larger move wins. For example, dx=30 and dy=5 keep Y fixed, which
			// gives a horizontal leg.
			if (diffX < diffY)
			{
				orrPoint.X = lastPixelPoint.X;
			}
			else
			{
				orrPoint.Y = lastPixelPoint.Y;
			}
			return orrPoint;
		}

		/// <summary>
		/// 마우스 다운 또는 마우스 무브 시 net 끝점이 다른 넷 또는 핀에 콜라이드되면 강조 표시 처리를 함.
		/// </summary>
		/// <returns></returns>
		private bool HitChecker()
		{
			_collidePin = null;
			_distanceArrow = null;

			// Once a start or end link is set, its highlight list is kept rather than reset on
			// every move.
			if (!_collideNetOne.FirstItem)
				_collideNetOne.SecondItem = new List<IFigure>();
			if (!_collideNetTwo.FirstItem)
				_collideNetTwo.SecondItem = new List<IFigure>();
			///////////////////////////////////
			/// PinCatLayer의 실제 FigureList에는 Figure가 없기 때문에 
			/// HitPinOwner 과정에서 HitedFigure에 추가하면 안됨
			///  -> 현재 추가하고 있음, 핀의 true index가 있으면 pinhighlightpen이 표시 되어 tempdrawmap에 표시 안된 핀이 노출됨
			///         Net Highlight도 동일하게 적용됨
			////////////////////////////////
			Pair<IFigure, WorldPoint> pinInfo = _moveFilter.HitedPinFilter();
			if (SetPinCheck(pinInfo))
				return true;

			Pair<IFigure, WorldPoint> pinOwnerInfo = _moveFilter.HitedPinOwnerFilter();
			if (SetPinOwnerCheck(pinOwnerInfo))
				return true;

			Pair<IFigure, WorldPoint> segInfo = _moveFilter.Filter(MfgConstant.CT_NET);
			if (SetNetCheck(segInfo))
				return true;

			Pair<IFigure, WorldPoint> idcInfo = _moveFilter.HitedIndicatorFilter(6002);
			if (SetIndicatorChecker(idcInfo))
				return true;

			return false;
		}
		/// <summary>
		/// 특정 핀 아이콘을 하이라이트 그림
		/// </summary>
		/// <param name="pinInfo"></param>
		/// <returns></returns>
		private bool SetPinCheck(Pair<IFigure, WorldPoint> pinInfo)
		{
			if (pinInfo == null)
				return false;

			WorldPoint glue = pinInfo.SecondItem;

			// The highlight circle is drawn 1.5 times the pin radius so it shows around the pin
			// icon.
			_collidePin = new PixelCircleFigure(glue, CircuitAppSettings.PinPixelRadius * 1.5);

			return true;
		}
		private bool SetPinOwnerCheck(Pair<IFigure, WorldPoint> pinOwnerInfo)
		{
			if (pinOwnerInfo == null)
				return false;
			PinOwnerCollisionChecker checker = new PinOwnerCollisionChecker(_design, false);
			IFigure pinOwner = pinOwnerInfo.FirstItem;
			WorldPoint testPoint = pinOwnerInfo.SecondItem;

			Pair<EdgeInfo, WorldPoint> edgeInfo = checker.ExcutePointContactor(pinOwner, testPoint);
			if (edgeInfo == null)
				return false;

			WorldPoint hlPoint = testPoint;
			_collidePin = new PixelCircleFigure(hlPoint, CircuitAppSettings.PinPixelRadius * 1.5);
			PinDistanceFilter pf = new PinDistanceFilter(_design);
			_distanceArrow = pf.Do(edgeInfo);

			return true;
		}
		/// <summary>
		/// 벽체 끝점에 부딪쳤을 경우, 강조 포인트를 계산해서 저장
		/// </summary>
		/// <param name="segInfo"></param>
		/// <returns></returns>
		private bool SetNetCheck(Pair<IFigure, WorldPoint> segInfo)
		{
			//wire(net) 끝점에 부딪쳤을 경우, 표시할 도형 그리기
			List<IFigure> figs = new List<IFigure>();
			if (segInfo != null)
			{
				PointType end = _moveFilter.IsSegmentEndPoint(segInfo, MinTor, null);
				if (end == PointType.NONE)
				{
					var line = segInfo.FirstItem as ILineSegment;
					if (line == null)
						return false;

					WorldPoint core = segInfo.SecondItem;
					figs.Add(new SegmentFigure(line.X1, line.Y1, core.X, core.Y));
					figs.Add(new SegmentFigure(core.X, core.Y, line.X2, line.Y2));
					figs.Add(new PixelCircleFigure(core, CircuitAppSettings.PinPixelRadius * 1.5));
				}
			}
			// HitUnitIconFigures에 도형 추가
			if (!_collideNetOne.FirstItem)
				_collideNetOne.SecondItem = figs;
			else
				_collideNetTwo.SecondItem = figs;

			if (figs.Count == 0)
				return false;

			return true;
		}
		private bool SetIndicatorChecker(Pair<IFigure, WorldPoint> idcInfo)
		{
			if (idcInfo == null)
				return false;
			Pair<WorldPoint, WorldPoint> pivotInfo = GeometryHelper.GetIndicatorPivotPoint(idcInfo.FirstItem);
			if (pivotInfo == null)
				return false;
			if (!CollideShieldEndPoint(idcInfo.SecondItem, pivotInfo.FirstItem, pivotInfo.SecondItem))
				return false;
			List<IFigure> figs = new List<IFigure>();
			figs.Add(new PixelCircleFigure(pivotInfo.FirstItem, CircuitAppSettings.PinPixelRadius * 1.5));
			figs.Add(new PixelCircleFigure(pivotInfo.SecondItem, CircuitAppSettings.PinPixelRadius * 1.5));
			_collidePin = new CompoundFigure(figs);

			return true;
		}
		/// <summary>
		/// indiocator의 끝점의 충돌을 검사한다.
		/// </summary>
		/// <param name="testPoint"></param>
		/// <param name="firstP"></param>
		/// <param name="secondP"></param>
		/// <returns></returns>
		private bool CollideShieldEndPoint(WorldPoint testPoint, WorldPoint firstP, WorldPoint secondP)
		{
			// The hit radius is an eighth of the grid step. A step of 10 gives 1.25.
			double radius = _design.Sheet.GridStepX * 0.125;
			double x = testPoint.X;
			double y = testPoint.Y;
			if (GeometryUtil.IsPointInCircle(x, y, firstP.X, firstP.Y, radius))
				return true;
			else if (GeometryUtil.IsPointInCircle(x, y, secondP.X, secondP.Y, radius))
				return true;
			else
				return false;
		}
		#endregion
		#region 멤버 메소드
		private bool EqualPoint(WorldPoint p1, WorldPoint p2)
		{
			if (GeometryUtil.AreEqual(p1, p2, Tor))
				return true;
			return false;
		}
		private bool IsAutoRouteMode
		{
			get
			{
				// The Ctrl override also needs Ctrl alone, with no other modifier.
				if (CircuitAppSettings.OnAutoRoute || Control.ModifierKeys == Keys.Control)
					return true;

				return false;
			}
		}
		private void CreateNet()
		{
			if (_points.Count < 2)// multi
				return;

			// The pin mapper reads _spli before the operation is built from it.
			CircuitLinkHelper.ShowPinMapper(_design, _spli);
			IOperation oper = NetOperator();
			EntityOperationInfo info = oper.Operate();

			if (info == null)
				return;

			CircuitComponentCreation creator = new CircuitComponentCreation(_design, info);
			// First throws if the operation created no schematic connection.
			netSchmConn = info.CreateSchemCvties.First() as SchmConn;

			creator.Execute();
		}
		private IOperation NetOperator()
		{
			return new NetCreator(_design, _points, _spli);
		}
		#endregion
	}
}
