/*
 * Tests figures for a hit and records the first hit figure together with the location the caller
 * checked. Execute clears earlier results with Initialize, then searches either the figure list
 * given to the constructor or, when that list is null, every figure of every layer in order.
 * Afterwards callers read Success, CollisionFigure and CollisionLocation, which hold their values
 * until the next Execute or Initialize call.
 */
using System.Collections.Generic;
using ZenbeNex.Controller;
using ZenbeNex.View;
using ZenbeNex;
using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    /// <summary>레이어에 속한 모든 도형중에서 마우스와 충돌 되었는지 검사한다.</summary>
    public class CollisionCheckerAll : ICollisionChecker
    {
        // 전역에서 사용될 데이터 필드
        private readonly IView m_view;
        private readonly ISelectionService m_selSvc;
        private readonly List<ILayer> m_Layers;
        
        // 결과를 받을때 사용될 데이터 필드
        private PointD m_collisionLocation;
        /// <summary>
        /// When this list is not null it replaces the layer search entirely, even if it is empty,
        /// so an empty list always ends with Success false.
        /// </summary>
        private IList<IFigure> m_collCheckFigures;
        /// <summary>충돌 검사를 합니다.</summary>
        /// <param name="checkLocation">셀좌표값에서 검사 하고 싶은 좌표를 넣어 준다.</param>
        public void Execute(PointD checkLocation)
        {
            // A miss must leave Success false, CollisionFigure null and the location at (0,0)
            // rather than the previous call's result.
            Initialize();  // 기본 초기화

            if (m_collCheckFigures != null)
            {
                foreach (IFigure fig in m_collCheckFigures)
                {
                    // The hit test reads the selection service's HitTestInfo and the view handler,
                    // not checkLocation, which is only copied into the result.
                    if (fig.HitTest(m_selSvc.HitTestInfo, m_view.ViewHandler))
                    {
                        SetProperties(checkLocation, fig);
                        break;
                    }
                }
            }
            else
            {
                // With no layers the reset state from Initialize is the result.
                if (m_Layers.Count == 0) return;

                // 현재 활성화 되어 있는 레이어의 도형들 중에서 충돌이 일어났는지 검사
                foreach (ILayer lay in m_Layers)
                {
                    foreach (IFigure fig in lay.Figures)
                    {
                        if (fig.HitTest(m_selSvc.HitTestInfo, m_view.ViewHandler))
                        {
                            SetProperties(checkLocation, fig);
                            // This break leaves only the inner loop, so later layers are still
                            // tested and a hit there replaces the earlier result; with hits in
                            // layers 1 and 3, layer 3's figure is reported.
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>충돌 검사기를 생성합니다.</summary>
        public CollisionCheckerAll(IView view, ISelectionService selSvc, List<ILayer> Layers, IList<IFigure> collCheckFigures) 
        {
            m_view = view;
            m_selSvc = selSvc;
            m_Layers = Layers;

            m_collisionLocation = PointD.Empty;

            m_collCheckFigures = collCheckFigures;
            Success = false;
        }
        /// <summary>성공 여부</summary>
        bool mc;
        public bool Success
        {
            get { return mc; }
            set { mc = value; }
        }
        /// <summary>충돌 위치</summary>
        public PointD CollisionLocation
        {
            get { return m_collisionLocation; }
            set { m_collisionLocation = value; }
        }
        /// <summary>충돌 X 위치</summary>
        public double CollisionLocationX
        {
            get { return m_collisionLocation.X; }
            set { m_collisionLocation.X = value; }
        }
        /// <summary>충돌 Y 위치</summary>
        public double CollisionLocationY
        {
            get { return m_collisionLocation.Y; }
            set { m_collisionLocation.Y = value; }
        }
        /// <summary>충돌된 도형</summary>
        IFigure md;
        public IFigure CollisionFigure
        {
            get { return md; }
            set { md = value; }
        }
        /// <summary>초기화</summary>
        public void Initialize()
        {
            Success = false;
            CollisionFigure = null;
            m_collisionLocation.X = 0;
            m_collisionLocation.Y = 0;
        }
        /// <summary>멤버 변수 설정</summary>
        private void SetProperties(PointD checkLocation, IFigure figure)
        {
            Success = true;
            CollisionFigure = figure;
            m_collisionLocation.X = checkLocation.X;
            m_collisionLocation.Y = checkLocation.Y;
        }
    }
}
