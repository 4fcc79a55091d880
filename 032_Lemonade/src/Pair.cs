/*
 * Holds two values of independent generic types in a mutable object whose properties set and get
 * them without checks.
 */
namespace Lemonade
{
    public class Pair<TU, TV>
    {
        private TU m_firItem;
        private TV m_secItem;

        public Pair(TU firItem, TV secItem)
        {
            m_firItem = firItem;
            m_secItem = secItem;
        }

        public Pair()
        {
            ClearItems();
        }

        public TU FirstItem
        {
            set
            {
                m_firItem = value;
            }

            get
            {
                return m_firItem;
            }
        }

        public TV SecondItem
        {
            set
            {
                m_secItem = value;
            }

            get
            {
                return m_secItem;
            }
        }

        /// <summary>
        /// Resets both slots to their type's default; the parameterless constructor calls this, so
        /// new Pair&lt;string, int&gt;() holds null and 0.
        /// </summary>
        public void ClearItems()
        {
            m_firItem = default(TU);
            m_secItem = default(TV);
        }
    }
}
