using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    // 스냅대상이 아니라는 것이다. -> circuitDesign의 Skip 개념과는 다르다
    // 이 것은 rotate 및 scale하는 경우 스냅 기준점을 어떤것으로 할 지 결정하는 것이다.
    // 여기서는 제외 목록에 도면(1000), 도형(-3000), 그룹(6005), 편집불가 그리드(-1000)가 포함된다
    internal class DefaultSkipFilter
    {
        private Dictionary<int, int> _skipFilter;
        public DefaultSkipFilter()
        {
            _skipFilter = new Dictionary<int, int>();
            _skipFilter.Add(1000, 1000);    // 도면
            _skipFilter.Add(-3000, -3000);  // 도형
            _skipFilter.Add(6005, 6005);    // 그룹
            _skipFilter.Add(-1000, -1000);  // 편집불가 그리드
        }

        /// <summary>
        /// Returns true when the category is in the list, meaning it is excluded as a snap
        /// reference.
        /// </summary>
        public bool Pass(int entityType)
        {
            return _skipFilter.ContainsKey(entityType);
        }
    }
}
