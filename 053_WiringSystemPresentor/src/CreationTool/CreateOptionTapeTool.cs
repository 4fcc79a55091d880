using System.Collections.Generic;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Helper;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoRepository;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// Tool that outlines option tape over the segments referenced by the given assignment. Clicks
    /// collect outline points, and Enter or a right click offsets them into a closed polyline and
    /// asks for the tape part, quantity and option.
    /// </summary>
    public class CreateOptionTapeTool : CreateHarnessTool, IController
    {
        #region Field

        private readonly IHarnessDesign m_design;

        //input point 처리
        private readonly List<PointD> m_clickPoints;

        //cad객체 생성
        private PolylineFigure m_ghostPoly = null;

        // 사용자의 유정보 처리
        private readonly MultiSegmentLocationAssignment m_msla;

        //링크태스크별 선택된 선분들을 복사해두는 영역이다.
        private readonly Dictionary<string, IFigure> m_copySegmentFigureMap;

        // 허용 입력점 카운트
        private const int MIN_DRAW_POINT = 2; //고스트 polyline 그리기 시작을 위한 point의 minimum 수
        private const int MIN_CREATE_POINT = 2; //polyline을 생성하기 위한 mouse down의 minimum 수

        // 텍스트에 의한 업데이트
        private Dictionary<string, EtcPart> _etcMap;

        /// <summary>
        /// OptionTape는 인접한 위치로 offset이 가능하도록 구현되었음
        /// </summary>
        private readonly double m_optionTapeOffset;

        //Panel에 출력되는 입력 포인트 하나 하나의 PixelToPosition 된값.
        private PointD m_intPoint = new PointD();

        /// <summary>
        /// Orthogonal mode인지 여부.
        /// </summary>
        private bool m_canOrthogonalMode = true;

        #endregion

        #region Constructor
        public CreateOptionTapeTool(IHarnessDesign design, MultiSegmentLocationAssignment msla, Dictionary<string, EtcPart> etcMap) : base(design)
        {
            this.m_design = design;
            m_msla = msla;

            m_clickPoints = new List<PointD>();
            // The offset is read once per tool instance. A change to the design's offset setting
            // while the tool is active is not picked up.
            m_optionTapeOffset = AppHelper.GetOptionTapeOffset(design);
            _etcMap = etcMap;

            m_copySegmentFigureMap = new Dictionary<string, IFigure>();

            //msla의 ReferenceSegment를 따라 SegmentFigureLayer에서 도형을 찾아 복사해둔다.
            foreach (string refSegId in m_msla.ReferenceSegments)
            {
                // FindFigure's result is used without a null check. Every reference segment id in
                // the assignment must have a figure on the segment layer, or the Copy call below
                // fails.
                IFigure original = AppHelper.GetLayer(design, HarnessLayerType.Segment).FindFigure(refSegId);
                IFigure newFig = original.Copy();

                //키는 Original의 유니크이름으로 한다.
                m_copySegmentFigureMap.Add(newFig.UniqueName, newFig);
            }

        }
        #endregion

        #region Event Handling
        public void OnMouseDown(MouseEventArgs e)
        {
            #region right button일 경우. option tape 완료와 Selection Mode로 변경
			// A right click finishes the tape through Create. With no ghost polyline yet, Create
			// does nothing and the tool stays in input mode.
			if (e.Button == MouseButtons.Right)
			{
               Create();
			}
            #endregion

            #region left button일 경우 Option Tape Draw Mode 진입(mouse down counter 조정, 입력 포인트 생성)
            if (e.Button == MouseButtons.Left)
            {
                // The click counter is kept in step with the base tool, but this tool decides
                // CanDraw from the stored click points, not from the counter.
                IncreaseClickCounter();

                //입력점 처리
                m_intPoint = GetRefinementPoint(e.Location);
                //작성한 라인객체를 위해 입력 포인트를 저장해둔다.
                m_clickPoints.Add(new PointD(m_intPoint));


            }
            #endregion
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {
            if (CanDraw == false) return;

            MakeGhostPolyline(e.Location); //polyline 하나를 만듬
            Design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.O)
            {
                //키보드에서 'O'가 눌리면 'O'는 포인팅 좌표계는 orthogonal 옵션식으로 on off 된다.
                m_canOrthogonalMode = !m_canOrthogonalMode;
            }

			if (e.KeyCode == Keys.Return)
			{
				Create();
			}
        }
        #endregion

		#region Create

        private void Create()
        {
			// The ghost polyline only exists after the mouse has moved to a point different from
			// the last click. A click followed by Enter, with no move in between, creates nothing.
			if (m_ghostPoly != null && CanMakePolyline(m_clickPoints.Count))
            {
                //OptionTape의 offset계산
                PointD[] originalOptionTape = new PointD[m_clickPoints.Count];
                for (int i = 0; i < m_clickPoints.Count; i++)
                {
                    // The outline is rebuilt from the clicked points alone, so the trailing mouse
                    // position shown in the preview is dropped from the final tape.
                    originalOptionTape[i].X = m_clickPoints[i].X;
                    originalOptionTape[i].Y = m_clickPoints[i].Y;
                }
                PointD[] offsetOptionTape = GeometryUtil.CreateOffsettedPolygon(originalOptionTape, m_optionTapeOffset);
                m_ghostPoly = new PolylineFigure(offsetOptionTape, true);

                // 마지막 그려진 폴리곤 잠시 남기고 인스턴스 리셋
                Design.Presentor.View.UpdateDynamicView();

                // GetById's result is used without a null check. The design's parent revision must
                // exist in the project repository.
                var _thisRevision = new MongoRepository.MongoRepository<Revision>(HarnessAppSettings.ProjectAddress).GetById(Design.ParentRevisionId);

                var cfgTapeName = _thisRevision.TapeConfigSetName;
                var _tapeMfgDBs =  HarnessAppSettings.BomManagerDB.Items<MFGTapeManager>();

                Tape _findTape = null;

                // If several managers or tapes match, the loop keeps the last match. If none
                // match, the part number field starts empty.
                foreach (var tape in from tfm in _tapeMfgDBs
                                     where tfm.name.Equals(cfgTapeName)
                                     let tapes = HarnessAppSettings.PartDB.Parts<Tape>()
                                     from tape in tapes
                                     where tape.Id.Equals(tfm.OptionTapeID)
                                     select tape)
                {
                    _findTape = tape;
                }

                
                string _firstSelectedTapeNum = _findTape == null ? "" : _findTape.InternalNumber;

                Insert_OptionTape insert_OptionTape = new Insert_OptionTape(m_design, "MultiSegmentCmd", _etcMap);
                insert_OptionTape.tx_InternalNumber.Text = _firstSelectedTapeNum;
                // The quantity field is pre-filled with 0.01 as the dialog's starting value.
                insert_OptionTape.tx_Qty.Text = "0.01";

                // Cancelling the dialog returns before the click points are reset, so the outline
                // is kept and can be finished again.
                if (insert_OptionTape.ShowDialog() != DialogResult.OK) return;
              
                m_msla.PartNumber = insert_OptionTape.tx_InternalNumber.Text;
                m_msla.OptionExpression.Content = insert_OptionTape.text_Option.Text;
                m_msla.Qty = Convert.ToDouble(insert_OptionTape.tx_Qty.Text);
                m_msla.SubMaterials = insert_OptionTape.m_SubMaterialList;

                // The label anchor is moved from the last clicked point by grid fractions. With
                // GridStepX = 4, it moves right by 1 and up the Y axis by 3. Both shifts use
                // GridStepX.
                m_intPoint.X += m_design.SheetInformation.GridStepX * 0.25;
                m_intPoint.Y -= m_design.SheetInformation.GridStepX * 0.75;


                PartAdditionOnMultiSegment partAddition = new PartAdditionOnMultiSegment(Design, m_msla, (m_ghostPoly), m_intPoint);
                partAddition.Execute();

                InitClickCounter();

                // Clears the ghost polyline and the click points. This must come after Execute,
                // which still uses m_ghostPoly.
                Initialize();

                //Selection 모드로 변경 및 문구 변경
                Design.Presentor.View.RenderAll(false);
                Design.Presentor.View.RestoreSelectionMode();

            }
        }
		#endregion

        #region IController 구현

        public void Update()
        {

        }

        public void Redraw(Graphics graphics)
        {

            var selectPen = PenSettingHelper.HilightPen_100YellowGreen10Round();

            //참조 Segment들을 하이라이트 처리
            foreach (IFigure drawSeg in m_copySegmentFigureMap.Values)
            {
                drawSeg.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, selectPen, null);
            }

            //입력 포인트가 있으면 미리보기 폴리라인 표시 (mouse move시)
            if (CanDraw)
            {
                //polyline이 생성이 된 경우
                if (m_ghostPoly != null)
                {
                    m_ghostPoly.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
                }
            }

            //안내문구
            graphics.ScaleTransform(15, 15);

            string title = "[OptionTape Input Mode]";
            graphics.DrawString(title, GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 0);

            string description1 = "Draw OptionTape, and then press the Enter key.";
            graphics.DrawString(description1, GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 1.2f);

            string description2 = "Cancel : ESC";
            graphics.DrawString(description2, GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 2.4f);

            graphics.ResetTransform();
        }
        #endregion
        #region Properties

        public override bool CanDraw
        {
            get
            {
                // Drawing starts after the first click, because the mouse position supplies the
                // second point.
                return m_clickPoints.Count >= 1;
            }
        }
        #endregion

        #region Methods

        protected override void Initialize()
        {
            m_ghostPoly = null;
            m_clickPoints.Clear();
        }

        /// <summary>
        /// 입력 포인트와 마우스 위치로 테이프 offset만큼의 고스트 폴리라인을 만든다.
        /// </summary>
        /// <param name="mouseLocation"></param>
        protected void MakeGhostPolyline(Point mouseLocation)
        {
            PointD newPoint = GetRefinementPoint(mouseLocation);

            //동일한 입력 점에 대해서는 고스트 폴리라인을 만들지 않는다.
            if (m_clickPoints[m_clickPoints.Count - 1].Equals(newPoint)) return;

            // Holds one slot per click plus one for the live mouse position.
            PointD[] originalOptionTape = new PointD[m_clickPoints.Count + 1];
            
            // offset 계산
            for (int i = 0; i < m_clickPoints.Count; i++)
            {
                originalOptionTape[i].X = m_clickPoints[i].X;
                originalOptionTape[i].Y = m_clickPoints[i].Y;
            }

            //마우스가 이동하는 좌표도 이전 입력 점에 추가하여 이동하는 선분을 만듬
            originalOptionTape[m_clickPoints.Count].X = newPoint.X;
            originalOptionTape[m_clickPoints.Count].Y = newPoint.Y;

            //polyline을 생성할 조건이 되면 폴리라인을 만듬
            if (CanMakeMovingPolyline(originalOptionTape.Length))
            {
                //let's make option tape
                PointD[] offsetOptionTape = GeometryUtil.CreateOffsettedPolygon(originalOptionTape, m_optionTapeOffset);
                //cad객체 생성
                m_ghostPoly = new PolylineFigure(offsetOptionTape, true);
            }
            else
            {
                m_ghostPoly = null;
            }
        }

        /// <summary>
        ///A mouse location로 부터 찾은 실제 position값을 반환한다. 
        /// </summary>
        protected PointD GetRefinementPoint(Point mouseLocation)
        {
            PointD position = new PointD(0, 0);

            //타겟목표 좌표 기준을 찾는다.
            SetPoint(mouseLocation, ref position);

            // 배선의 최초 시작점은 grid에 의거한다.
            if (m_clickPoints.Count == 0)
                return position;

            // orthogonal mode가 아닌 경우
            if (!m_canOrthogonalMode)
                return position;
            // orthogonal mode

            // 현재 배선의 입력중인 가장 마지막 입력 점의 인덱스 (최초 입력 점은 0번 인덱스)
            int currentWiringIndex = m_clickPoints.Count - 1;
            // PixelPosition
            PointD formerPixelPosition = m_clickPoints[currentWiringIndex];
            // The previous point is converted to pixels so it can be compared with the mouse
            // position in the same space.
            Point ptEnd = new Point(0, 0) { X =(int)Design.Presentor.View.ViewHandler.XPositionToPixel(formerPixelPosition.X), Y = (int)Design.Presentor.View.ViewHandler.YPositionToPixel(formerPixelPosition.Y) };

            GeometryUtil.SetOrthogonalEndPoint(ptEnd, mouseLocation, formerPixelPosition, ref position);

            return position;
        }

        ///<summary>
        /// cad cliek point array수와 MIN_DRAW_POINT(배선 object가 그려을 수 있는 최소 cad click point 수) 
        ///을 비교해 배선을 생성 할것 인지 결정한다.
        /// </summary>
        protected bool CanMakeMovingPolyline(int numOfPoint)
        {
            return numOfPoint >= MIN_DRAW_POINT;
        }

        private bool CanMakePolyline(int numOfPoint)
        {
            return numOfPoint >= MIN_CREATE_POINT;
        }
        #endregion
    }
}
