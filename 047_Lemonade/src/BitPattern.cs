/*
 * Stores a set of numbered bit flags packed 31 to an int. A pattern is either sized from a bit
 * count or wraps an existing int array. SetBit and IsTurnOn map a bit index to an int slot and a
 * position in it. Equals, GetHashCode and GenerateKey compare, hash or serialize the packed ints
 * as a whole.
 */
using System.Linq;
using System.Text;

namespace Lemonade
{
    public class BitPattern
    {
        /// <summary>
        /// Bits used per int; keeping to 31 means SetBit never touches the sign bit, so IsTurnOn
        /// can test its mask result with "&gt; 0".
        /// </summary>
        const int MaxBits = 31;

        int m_numOfIntegers = 0;
        int m_numOfRemainders = 0;
        int[] m_integers = null;

        public BitPattern(int numOfBits)
        {
            this.Init(numOfBits);
        }

        /// <summary>
        /// Uses the given array itself as storage, so SetBit writes into it; the remainder count
        /// stays 0 here, and Equals compares that count.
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

            // Rounds up: for 70 bits, 70 / 31 = 2 and 70 % 31 = 8, giving 3 ints with 8 bits used
            // in the last one.
            m_numOfIntegers = numOfBits / MaxBits;
            m_numOfRemainders = numOfBits % MaxBits;

            if (m_numOfRemainders > 0)
                m_numOfIntegers++;

            m_integers = new int[m_numOfIntegers];

            for (int i = 0; i < m_numOfIntegers; i++)
            {
                m_integers[i] = 0;
            }
        }

        public void SetBit(int idxBit)
        {
            // Bit 40 maps to int 1, position 9, mask 512; an index at or beyond NumOfIntegers * 31
            // makes the array access throw IndexOutOfRangeException.
            int idxInteger = idxBit / MaxBits;
            int idxBitPos = idxBit % MaxBits;

            int num = m_integers[idxInteger];
            int b = 1 << idxBitPos;

            num = num | b;
            m_integers[idxInteger] = num;
        }

        public bool IsTurnOn(int idxBit)
        {
            int idxInteger = idxBit / MaxBits;
            int idxBitPos = idxBit % MaxBits;

            int num = m_integers[idxInteger];
            int b = 1 << idxBitPos;
            int result = (num & b);

            if (result > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the whole packed int that holds the bit, not the bit itself.
        /// </summary>
        public int GetInteger(int idxBit)
        {
            int idxInteger = idxBit / MaxBits;
            return m_integers[idxInteger];
        }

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
                for (int i = 0; i < m_numOfIntegers; i++)
                {
                    if (m_integers[i] != 0)
                        return false;
                }
                return true;
            }
        }

        public int this[int idx]
        {
            get
            {
                return m_integers[idx];
            }
        }

        /// <summary>
        /// Equal only when int count, remainder count and every packed int all match, so the same
        /// bits built through different constructors can compare unequal by remainder.
        /// </summary>
        public override bool Equals(object obj)
        {
            BitPattern bp = obj as BitPattern;
            if (bp == null)
                return false;

            int numOfInteger = bp.NumOfIntegers;
            int numOfRemainder = bp.NumOfRemainders;

            if (this.NumOfIntegers != numOfInteger)
                return false;

            if (this.NumOfRemainders != numOfRemainder)
                return false;

            for (int i = 0; i < numOfInteger; i++)
            {
                int num1 = this[i];
                int num2 = bp[i];
                if (num1 != num2)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Folds in the same three inputs that Equals compares, so equal patterns hash alike;
        /// unchecked lets the multiply wrap instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = m_numOfIntegers * 31 + m_numOfRemainders;
                for (int i = 0; i < m_numOfIntegers; i++)
                    hash = hash * 31 + m_integers[i];
                return hash;
            }
        }

        /// <summary>
        /// Appends the ints' bit strings from the highest index down, so the last slot's bits lead
        /// the key.
        /// </summary>
        public string GenerateKey()
        {
            int numOfInteger = this.NumOfIntegers;
            int endIdx = numOfInteger - 1;

            StringBuilder sb = new StringBuilder();

            for (int i = endIdx; i >= 0; i--)
            {
                string bitstr = StringUtil.ToBitString(m_integers[i]);
                sb.Append(bitstr);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Skips zero ints and sums GetOneBitCount over the rest.
        /// </summary>
        public int NumOfTurnOnBits
        {
            get
            {
                int num = 0;
                int numOfInteger = this.NumOfIntegers;

                for (int i = 0; i < this.NumOfIntegers; i++)
                {
                    int integer = this[i];
                    if (integer != 0)
                    {
                        int cnt = GetOneBitCount(integer);
                        num = num + cnt;
                    }
                }

                return num;
            }
        }

        /// <summary>
        /// Tests all 32 positions; at position 31 the mask is negative, so a set sign bit gives a
        /// negative AND result and is not counted.
        /// </summary>
        public static int GetOneBitCount(int num)
        {
            int b = 0;
            int cnt = 0;

            for (int i = 0; i < 32; i++)
            {
                b = 1 << i;
                int result = (b & num);
                if (result > 0)
                    cnt++;
            }
            return cnt;
        }
    }
}
