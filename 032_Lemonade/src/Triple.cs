/*
 * Holds three values of independent generic types in one mutable object, each exposed through a
 * property that gets and sets it without checks.
 */
namespace Lemonade
{
    public class Triple<FST, SEC, THD>
    {
        private FST m_firItem;
        private SEC m_secItem;
        private THD m_thdItem;

        public Triple(FST firItem, SEC secItem, THD thdItem)
        {
            m_firItem = firItem;
            m_secItem = secItem;
            m_thdItem = thdItem;
        }

        /// <summary>
        /// Delegates to ClearItems, so a new Triple starts with every slot at its type's default.
        /// </summary>
        public Triple()
        {
            ClearItems();
        }

        public FST FirstItem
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

        public SEC SecondItem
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

        public THD ThirdItem
        {
            set
            {
                m_thdItem = value;
            }

            get
            {
                return m_thdItem;
            }
        }

        /// <summary>
        /// Sets each slot to its type's default, such as null for a string slot and 0 for an int
        /// slot.
        /// </summary>
        public void ClearItems()
        {
            m_firItem = default(FST);
            m_secItem = default(SEC);
            m_thdItem = default(THD);
        }
    }
}
