/*
 * Holds four values of independent generic types in one mutable object, each read and written
 * through its own property with no checks. The parameterless constructor and ClearItems both
 * return every slot to the default of its type.
 */
namespace Lemonade
{
    public class Fourth<FST, SEC, THD, FOUR>
    {
        private FST m_firItem;
        private SEC m_secItem;
        private THD m_thdItem;
        private FOUR m_fourItem;

        public Fourth(FST firItem, SEC secItem, THD thdItem, FOUR fourItem)
        {
            m_firItem = firItem;
            m_secItem = secItem;
            m_thdItem = thdItem;
            m_fourItem = fourItem;
        }

        /// <summary>
        /// Delegates to ClearItems, so a new Fourth starts with every slot at its type's default.
        /// </summary>
        public Fourth()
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

        public FOUR FourItem
        {
            set
            {
                m_fourItem = value;
            }

            get
            {
                return m_fourItem;
            }
        }

        /// <summary>
        /// Resets every slot to its type's default, so a Fourth&lt;string, int, ...&gt; ends up
        /// holding null in the first slot and 0 in the second.
        /// </summary>
        public void ClearItems()
        {
            m_firItem = default(FST);
            m_secItem = default(SEC);
            m_thdItem = default(THD);
            m_fourItem = default(FOUR);
        }
    }
}
