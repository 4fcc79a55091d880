/*
 * Counts references with a plain integer under a settable Name; Increase and Decrease step the
 * count by one.
 */
namespace Lemonade
{
    /*************************************/
    // 참조 카운터용 입니다.
    // 이름을 지정해줄 수 있으며, Name 프로퍼티로 조회가능합니다.
    /*************************************/
    public class ReferenceCounter
    {
        private int m_refCounter;

        public ReferenceCounter(string name)
        {
            m_refCounter = 0;
            Name = name;
        }

        public void Increase()
        {
            m_refCounter++;
        }

        public void Decrease()
        {
            // There is no lower bound: two Decrease calls after one Increase leave Number at -1.
            m_refCounter--;
        }

        public int Number
        {
            get
            {
                return m_refCounter;
            }
        }

        public void Init()
        {
            m_refCounter = 0;
        }

        public bool HasNoneReference
        {
            get
            {
                // Treats zero and negative counts alike as having no references.
                return m_refCounter <= 0;
            }
        }

        public string Name { get; set; }
    }
}
