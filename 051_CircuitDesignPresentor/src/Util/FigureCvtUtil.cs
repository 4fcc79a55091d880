using ZenbeNex;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Util
{
    /// <summary>
    /// Figure 변환 관련 유틸 클래스
    /// </summary>
    public static class FigureCvtUtil
    {
        /// <summary>
        /// <para>**********</para>
        /// <para>주의 : 본 메서드는 도면(Design)의 Document를 다시 만들 때 사용합니다</para>
        /// <para>Figure UniqueName(UNID) 재할당</para>
        /// <para>GroupFigure 개체의 경우 그룹이 재할당된 UNID에 동기화 되지 않습니다</para>
        /// <para>따라서 GroupFigure 개체의 경우 LayerGruoup 클래스의 AddGroupInfo 메서드로 그룹 정보를 다시 생성해야 합니다</para>
        /// </summary>
        /// <param name="figures">FIgure 리스트 정보</param>
        public static void ReAssignID(List<IFigure> figures)
        {
            foreach (IFigure fig in figures)
            {
                ReAssignID(fig);
            }
        }

        /// <summary>
        /// <para>**********</para>
        /// <para>주의 : 본 메서드는 도면(Design)의 Document를 다시 만들 때 사용합니다</para>
        /// <para>Figure UniqueName(UNID) 재할당</para>
        /// <para>GroupFigure 개체의 경우 그룹이 재할당된 UNID에 동기화 되지 않습니다</para>
        /// <para>따라서 GroupFigure 개체의 경우 LayerGruoup 클래스의 AddGroupInfo 메서드로 그룹 정보를 다시 생성해야 합니다</para>
        /// </summary>
        /// <param name="figure">FIgure 정보</param>
        public static void ReAssignID(IFigure figure)
        {
            if (figure == null)
                return;

            ICompoundFigure cmpFig = figure as ICompoundFigure;
            if (cmpFig == null)
            {
                // Only leaf figures get a new GUID; a compound keeps its own UniqueName while all
                // of its descendants are renamed.
                figure.UniqueName = Guid.NewGuid().ToString();
            }
            else
            {
                foreach (IFigure child in cmpFig.Figures)
                {
                    ReAssignID(child);
                }
            }
        }
    }
}
