/*
 * Stores a set of numbered on/off flags packed 31 per int, so a flag index maps to an int slot by
 * division by 31 and to a bit inside it by the remainder. Callers turn flags on with SetBit and
 * query them with IsTurnOn, the count properties, or the whole ints. Equals and GetHashCode
 * compare the int count, the remainder and every int, so patterns can serve as dictionary keys,
 * and GenerateKey gives a string form.
 */
using System.Linq;
using System.Text;

namespace Lemonade
{
    public class BitPattern
    {
        /// <summary>
        /// Using 31 rather than 32 keeps the sign bit clear, so every int stays non-negative and
        /// the "&gt; 0" tests elsewhere hold.
        /// </summary>
        const int MaxBits = 31;
        int m_numOfIntegers;
        int m_numOfRemainders;
        int[] m_integers;

        public BitPattern(int numOfBits)
        {
            Init(numOfBits);
        }
        /// <summary>
        /// The given array is stored as the backing storage without copying, and the remainder
        /// stays 0, so Equals treats this pattern as unequal to one built from a bit count with a
        /// nonzero remainder.
        /// </summary>
        public BitPattern(int[] arry)
        {
            m_integers = arry;
            m_numOfIntegers = arry.Length;
        }

        void Init(int numOfBits)
        {
            m_numOfIntegers = 0;
            m_numOfRemainders = 0;

            // For 70 bits, 70 / 31 = 2 and 70 % 31 = 8, so the partial third slot raises the count
            // to 3 ints.
            m_numOfIntegers = numOfBits / MaxBits;
            m_numOfRemainders = numOfBits % MaxBits;
            if (m_numOfRemainders > 0) m_numOfIntegers++;

            m_integers = new int[m_numOfIntegers];
            for (int i = 0; i < m_numOfIntegers; i++)
            {
                m_integers[i] = 0;
            }
        }

        public void SetBit(int idxBit)
        {
            // For index 40 this gives slot 1 and bit 9, so the mask is 1 << 9. An index past the
            // allocated slots throws from the array access.
            int idxInt = idxBit / MaxBits;
            int idxRmdr = idxBit % MaxBits;

            int tInt = m_integers[idxInt];
            int tOne = 1 << idxRmdr;

            tInt |= tOne;

            m_integers[idxInt] = tInt;
        }

        public bool IsTurnOn(int idxBit)
        {
            int idxInt = idxBit / MaxBits;
            int idxRmdr = idxBit % MaxBits;

            int tInt = m_integers[idxInt];
            int tOne = 1 << idxRmdr;
            int result = tInt & tOne;

            // The mask never reaches bit 31, so a set bit always gives a positive result here.
            if (result > 0) return true;
            else return false;
        }

        /// <summary>
        /// return the integer that holds the bit of the given index
        /// </summary>
        public int GetInteger(int idxBit)
        {
            int idxInt = idxBit / MaxBits;
            return (m_integers[idxInt]);
        }
        #region properties
        public int NumOfIntegers
        {
            get
            {
                return m_numOfIntegers;
            }
        }
        public int NumOfRemainders
        {
            get
            {
                return m_numOfRemainders;
            }
        }
        public bool NoneTurnOn
        {
            get
            {
                // With zero ints the loop never runs and the result is true.
                for (int i = 0; i < m_numOfIntegers; i++)
                {
                    if (m_integers[i] != 0) return false;
                }
                return true;
            }
        }

        public int this[int idx]
        {
            get { return m_integers[idx]; }
        }
        #endregion
        public override bool Equals(object obj)
        {
            BitPattern rght = obj as BitPattern;
            if (rght == null) return false;

            int rghtNumInts = rght.NumOfIntegers;
            int rghtRemainders = rght.NumOfRemainders;
            if (NumOfIntegers != rghtNumInts) return false;
            if (NumOfRemainders != rghtRemainders) return false;

            /*
             * even if the lenghth is same, we must check the each integer value
             */
            {
                for (int i = 0; i < rghtNumInts; i++)
                {
                    int lftItem = this[i];
                    int rghtItem = rght[i];
                    if (lftItem != rghtItem) return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The arithmetic is unchecked, so overflow wraps instead of throwing. It combines
                // the same fields Equals compares, so equal patterns hash alike.
                int hash = m_numOfIntegers * 31 + m_numOfRemainders;
                for (int i = 0; i < m_numOfIntegers; i++)
                    hash = hash * 31 + m_integers[i];
                return hash;
            }
        }
        public string GenerateKey()
        {
            int numOfIntegers = NumOfIntegers;
            int idxBegin = numOfIntegers - 1;
            StringBuilder sb = new StringBuilder();
            // The highest slot is appended first, so the string lists the highest-numbered flags
            // first.
            for (int i = idxBegin; i >= 0; i--)
            {
                string bits = StringUtil.ToBitString(m_integers[i]);
                sb.Append(bits);
            }
            return sb.ToString();
        }
        /// <summary>
        /// turn on means '1'
        /// </summary>
        public int NumOfTurnOnBits
        {
            get
            {
                int cnt = 0;

                int numOfIntegers = NumOfIntegers;
                for (int i = 0; i < NumOfIntegers; i++)
                {
                    int iValue = this[i];
                    // Skipping zero slots only saves work, because a zero slot contributes no set
                    // bits.
                    if (iValue != 0) //if 0, no bit is turn on
                    {
                        int curSize = GetOneBitCount(iValue);
                        cnt += curSize;
                    }
                }
                return cnt;
            }
        }
        public static int GetOneBitCount(int num)
        {
            int n = 0;
            int cnt = 0;

            for (int i = 0; i < 32; i++)
            {
                n = 1 << i;
                int result = n & num;
                // At i = 31 the mask is negative, so the AND is never positive there. Only bits 0
                // to 30 are counted, which are the only bits SetBit uses.
                if (result > 0) cnt++;
            }
            return cnt;
        }
    }
}
