/*
 * Produces a sequence of opaque colors, each returned as an int ARGB value, by counting through
 * red, then green, then blue. It keeps its counters between calls, so each Generate call gives the
 * next color.
 */
using System.Collections.Generic;
using System.Drawing;




namespace ZenbeNex.View
{
    public class ColorHashGenerator
    {
        public ColorHashGenerator()
        {
            Init();
        }


        /// <summary>
        /// Opaque white; it is static, so it does not depend on the state of the generator.
        /// </summary>
        public static Color BackColor {
            get {
                return Color.FromArgb(255, 255, 255, 255);
            }
        }

        /// <summary>
        /// Turns true once blue has reached 254; Generate does not check this flag itself.
        /// </summary>
        public bool Full
        {
            get {
                return m_b >= 254;
            }
        }

        /// <summary>
        /// Resets all channels to zero and returns to the red phase. The constructor calls it, and
        /// any later call restarts the sequence at (1, 0, 0).
        /// </summary>
        public void Init()
        {
            m_r = 0;
            m_g = 0;
            m_b = 0;

            m_redBase = true;
            m_greenBase = false;
            m_blueBase = false;
        }

        /// <summary>
        /// From Init, calls 1 to 255 give red 1 to 255 with green and blue at 0. Call 256 gives (0,
        /// 1, 0). Green then counts up, and each time it wraps it goes back to 1 and red rises,
        /// giving (1, 1, 0) next.
        /// </summary>
        public int Generate()
        {
            if (m_redBase)
            {
                m_r ++;
                if (m_r > 255)
                {
                    m_redBase = false;
                    m_greenBase = true;
                    m_r = 0;
                }
            }

            if (m_greenBase)
            {
                m_g ++;
                if (m_g > 255)
                {
                    m_g = 1;
                    m_r ++;
                }
                // When red overflows during the green phase, blue takes over within the same call.
                if (m_r > 255)
                {
                    m_greenBase = false;
                    m_blueBase = true;
                    m_g = 0;
                }
            }

            // The blue phase lasts for one call: it raises blue, zeroes red and green, and so
            // yields (0, 0, b) before red counts up again.
            if (m_blueBase)
            {
                m_redBase = true;
                m_blueBase = false;
                m_greenBase = false;

                m_b ++;
                m_r = 0;
                m_g = 0;
            }

            Color c = Color.FromArgb(255, (int)m_r, (int)m_g, (int)m_b);
            // Alpha 255 sets the top bit, so every returned value is a negative int.
            int n = c.ToArgb();
            return n;
        }

        uint m_r;
        uint m_g;
        uint m_b;

        bool m_redBase = false;

        bool m_greenBase = false;

        bool m_blueBase = false;

        Dictionary<int, int> m_dbgHashMap = new Dictionary<int, int>();

        Color m_backColor = Color.FromArgb(255, 255, 255, 255); 
    }
}
