/*
 * Lets the user join two existing nodes with a segment using two left clicks. A click is accepted
 * only if a node lies within the enlarged pick radius of the exact click position; otherwise the
 * base click counter is rolled back. When the second click picks a different node that is not
 * already joined to the first, SegmentCreation runs with both Node models and the ghost figure.
 * The tool then resets for a fresh pair.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;

using Lemonade.Mathmatics;

using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Collision;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;


namespace WiringSystem.Presentor.CreationTool
{
	public class CreateSegmentTool : CreateHarnessTool, IController
	{
		#region Fields

		private PointD m_movePoint;

		
		private IFigure m_fromNodeFigure;
		private IFigure m_toNodeFigure;

		private readonly SegmentFigure m_ghostSegment;


		/// <summary>
		/// Pick radius 1.2 times the design's node radius, so clicks slightly outside a node circle
		/// still hit it.
		/// </summary>
		private readonly double m_checkNodeRadius;

		#endregion

		#region ctor

		public CreateSegmentTool(IHarnessDesign design)
            : base(design)
		{
			m_movePoint = new PointD(0, 0);

			m_ghostSegment = new SegmentFigure(new PointD(0, 0), new PointD(0, 0));

            m_checkNodeRadius = AppHelper.GetNodeRadius(design) * 1.2f;
		}
		#endregion

		#region Event Handling

		public void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// The counter is raised before picking so that SetNodeFigureAndSegmentPoint fills
				// the start or the end for this click.
				IncreaseClickCounter();

				//클릭한 지점으로 부터 픽킹되는 FromNode 도형과 핵심 포인트를 찾는다.
				if (SetNodeFigureAndSegmentPoint(e.Location) == false)
				{
					// A click that hits no node is undone, so both start and end must be existing
					// nodes.
					DecreaseClickCounter();
				}


				//CanDraw 상태가 아니면 Segment를 화면에 표시하지 않는다.
				if (CanSetStartPoint)
				{
					// On the start click the ghost collapses onto the node centre until the mouse
					// moves.
					m_ghostSegment.X1 = m_startPoint.X;
					m_ghostSegment.Y1 = m_startPoint.Y;

					m_ghostSegment.X2 = m_startPoint.X;
					m_ghostSegment.Y2 = m_startPoint.Y;
				}

				//선분을 그리기 시작한 상태이면 Segment를  생성한다.
				if (CanCreateSegment)
				{
					// Snaps the ghost end to the end node's centre before the figure is handed on.
					MakeGhostSegment();

					//선분의 start node id와  end node를 찾는다.
					Node startNode = Design.Document.Topologies.FindItem<Node>(m_fromNodeFigure.UniqueName);
					// Both nodes are looked up by the figures' unique names in the document
					// topology.
					Node endNode = Design.Document.Topologies.FindItem<Node>(m_toNodeFigure.UniqueName);

					//선분 생성 정보
					SegmentCreationInfo info = new SegmentCreationInfo
						                                {
							                                FromNode = startNode,
							                                ToNode = endNode,
							                                Figure = m_ghostSegment							                                
						                                };

					// The ghost figure itself is passed as the new segment's figure.
					SegmentCreation creation = new SegmentCreation(Design, info);
					creation.Execute();
				}

				// Also runs when creation was refused; the reset does not chain, so the next click
				// starts a new pair.
				if (CanSetEndPoint)
				{
					// 입력 카운터 초기화
					InitClickCounter();

					//ghost Node를 초기화 한다.
					Initialize();

					Design.Presentor.View.RenderAll(false);
				}
			}
		}

		public void OnMouseDoubleDown(MouseEventArgs e)
		{

		}

		public void OnMouseMove(MouseEventArgs e)
		{
			if (CanDraw == false) return;

			// Movement uses the snapped position while clicks use the exact one, so the preview
			// end can differ from the node centre the end click picks.
			SetSnapPoint(e.Location, ref m_movePoint);

			//이동되는 위치의 Segment를 그린다.
			m_ghostSegment.X2 = m_movePoint.X;
			m_ghostSegment.Y2 = m_movePoint.Y;

			Design.Presentor.View.UpdateDynamicView();
		}

		public void OnMouseUp(MouseEventArgs e)
		{

		}


		public void OnKeyDown(KeyEventArgs e)
		{

		}
		#endregion

		#region IController 멤버

		public void Update()
		{
		}

		public void Redraw(Graphics graphics)
		{
			if (CanDraw)
			{
				m_ghostSegment.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
			}
		}
		#endregion

		#region Properties

		public override bool CanDraw
		{
			get
			{
				return m_clickCounter >= 0;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// ghost node를 초기화하고, 시작, 끝 figure를 초기화 한다. 
		/// </summary>
		protected override void Initialize()
		{
			m_fromNodeFigure = null;
			m_toNodeFigure = null;

			m_ghostSegment.X1 = 0;
			m_ghostSegment.Y1 = 0;
			m_ghostSegment.X2 = 0;
			m_ghostSegment.Y2 = 0;
		}

		protected void MakeGhostSegment()
		{
			m_ghostSegment.X2 = m_endPoint.X;
			m_ghostSegment.Y2 = m_endPoint.Y;
		}


		/// <summary>
		/// 클릭한 지점의 포인트와 node figure를 한다.
		/// </summary>		
		private bool SetNodeFigureAndSegmentPoint(Point clickPoint)
		{
			NodeCollisionChecker figureFinder = new  NodeCollisionChecker(Design, m_checkNodeRadius);
			PointD movePoint = new PointD(0, 0);

			// Only the exact click position is tested, with no snapped fallback.
			SetPoint(clickPoint, ref movePoint);
			figureFinder.Execute(movePoint);			

			//만일 기준 좌표로 부터 NodeFigure를 찾았다면, mouse 누른 지점 기준으로 node를 찾는다.
			if (figureFinder.Success)
			{
				IFigure figure = figureFinder.CollisionFigure;
				ICircle circle = figure as ICircle;
				Debug.Assert(circle != null);

				if (CanSetStartPoint)
				{
					m_fromNodeFigure = figure;
					m_startPoint.X = circle.CenterX;
					m_startPoint.Y = circle.CenterY;
				}

				if (CanSetEndPoint)
				{
					m_toNodeFigure = figure;
					m_endPoint.X = circle.CenterX;
					m_endPoint.Y = circle.CenterY;
				}
				// True tells OnMouseDown to keep the counter increment.
				return true;
			}
			return false;
		}

		#region  State

		private bool CanSetStartPoint
		{
			get
			{
				return m_clickCounter == 0;
			}
		}

		private bool CanSetEndPoint
		{
			get
			{
				return m_clickCounter > 0;
			}
		}

		/// <summary>
		/// Segment 생성을 시도 할 수 있는 조건인가?
		/// </summary>
		private bool CanCreateSegment
		{
			get
			{
				//값 조건 검사
				if (m_clickCounter <= 0) return false;
				// Both ends must be nodes, and they must be different nodes.
				if (m_fromNodeFigure == null) return false;
				if (m_toNodeFigure == null) return false;
				if(m_fromNodeFigure == m_toNodeFigure) return false;

				//이미 동일한 종류의 세그멘트가 존재하는지 검사
				if (ExistDuplicatedSegment(m_fromNodeFigure.UniqueName, m_toNodeFigure.UniqueName)) return false;

				return true;
			}
		}

		#endregion

		/// <summary>
		/// 동일한 출발 , 도착지점의 세그먼트가 존재하는지 조회한다.
		/// </summary>		
		/// <param name="fromNodeId">beginning node id</param>
		/// <param name="toNodeId">end node id</param>
		private bool ExistDuplicatedSegment(string fromNodeId, string toNodeId)
		{
			Debug.Assert(fromNodeId != null);
			Debug.Assert(toNodeId != null);

			Node fromNode = Design.Document.Topologies.FindItem<Node>(fromNodeId);
			Debug.Assert(fromNode != null);

			// Any attached segment with the target as either end counts as a duplicate, regardless
			// of direction.
			foreach (SegmentAttachInfo eachAttachInfo in fromNode.ConnectedSegments)
			{
				string eachSegId = eachAttachInfo.SegmentId;

				Segment eachSegment = Design.Document.Topologies.FindItem<Segment>(eachSegId);
				Debug.Assert(eachSegment != null);

				if (eachSegment.StartNodeId.Equals(toNodeId) || eachSegment.EndNodeId.Equals(toNodeId))
				{
					return true;
				} 
			}

			return false;
		}
		#endregion
	}
}
