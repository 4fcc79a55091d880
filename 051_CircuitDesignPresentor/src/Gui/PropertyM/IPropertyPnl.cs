using ZenbeNex;
using System.Collections.Generic;
using CircuitDesignPackage.Document;


namespace CircuitDesignPresentor.Gui.PropertyM
{
    /// <summary>
    /// Grid 타입 property panel interface for polymorphism
    /// </summary>
    internal interface IPropertyPnl
    {
        /// <summary>
        /// 정보를 출력한다.
        /// </summary>
        /// <param name="design">대상 design</param>
        /// <param name="figures">figure 리스트</param>
        /// <returns>출력 성공하면 true, 아니면 false</returns>
        bool Do(ICircuitDesign design, Dictionary<string, IFigure> figures);

        /// <summary>
        /// 정보가 변경되었는지 확인
        /// </summary>
        /// <returns>변경되었으면 true, 아니면 false</returns>
        bool IsChanged();

        /// <summary>
        /// 변경된 정보를 저장한다.
        /// </summary>
        void Save();

        /// <summary>
        /// property panel 초기화
        /// </summary>
        void Clear();
    }
}
