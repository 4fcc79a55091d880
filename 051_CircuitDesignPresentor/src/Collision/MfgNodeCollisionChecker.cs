using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Collision
{
    /// <summary>
    /// MFG 노드와 입력 받은 점 사이의 충돌 체크를 한다.
    /// </summary>
    public class MFGNodeCollisionChecker
    {
        protected ICircuitDesign _design;

        public MFGNodeCollisionChecker(ICircuitDesign design)
        {
            _design = design;
        }
        

        /// <summary>
        /// 마우스 픽이 된 도형 결정하기 위한 검색 방법
        /// 순서상 root 레이어에 위치하여 있는것만 결과로 돌려주는데 레이어가 정리되지 않은 상황에 의존적입니다.
        /// </summary>
        /// <returns></returns>
        public IFigure Execute(PointD pt)
        {
            List<IFigure> tenFigs = new List<IFigure>();
            List<string> nodeNames = new List<string>();
            Dictionary<string, List<IFigure>> nodeGroups = new Dictionary<string, List<IFigure>>();  //노드 이름 쌍으로 피규어를 리스팅 하기 위해서 사용되는 사전.
            
            #region Ten 노드 객체

            //mfg Ten 노드를 찾는다.
            ILayer ten = AppHelper.GetLayer(_design, MfgLayerCategory.TEN);
            // The POST layer is looked up as well; both TEN and POST figures are checked below.
            ILayer post = AppHelper.GetLayer(_design, MfgLayerCategory.POST);
            List<IFigure> nodes = new List<IFigure>(); //포스트/10노드 의 노드들
            IFigure result = null;

            if (ten != null)
                nodes = ten.Figures.ToList();
            if (post != null)
                nodes.AddRange(post.Figures);

            //4개 이상인 경우는 없고 항상 2개이거나 2개 미만이다.
            if (nodes.Count == 0) return null;

            //mfg Ten 체크 영역을 픽셀기반 넉넉하게 확장시킨다.
            foreach (IFigure node in nodes)
            {
                // Each node is enlarged eight times about its own centre so it is easy to hit with
                // the pointer; the copy loses the identifying fields, so they are copied back.
                IFigure newNode = node.ScaleAt(8, new PointD(node.FitBox.CenterX, node.FitBox.CenterY));
                newNode.UniqueName = node.UniqueName;
                newNode.Tag = node.Tag;
                newNode.Category = node.Category;
                // Bounding boxes are rebuilt after the scale and field copies so that containment
                // tests use the enlarged geometry.
                newNode.SetBoundBoxes();
                tenFigs.Add(newNode);
            }

            //X,Y위치가 포함된 mfg 노드 찾기
            foreach (IFigure n in tenFigs)
            {
                //원모양으로 체크하는 방법으로 변경
                bool contains = GeometryUtil.Contains(n as ICircle, pt.X, pt.Y);

                // The first enlarged node that contains the point wins. What is returned is the
                // scaled copy, not the figure on the layer, though its UniqueName matches.
                if (contains)
                {
                    result = n;
                    break;
                }
            }

            #endregion

            return result;
        }        
    }
}
