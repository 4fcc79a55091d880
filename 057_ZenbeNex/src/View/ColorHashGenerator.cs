/*
 * Hands out opaque ARGB colors as int ids, stepping red first, then green, then blue. Each blue
 * level yields 65536 ids before blue moves up. Init resets the sequence and the constructor runs
 * it. Full tells callers when blue is near its top.
 */
using System.Drawing;
using System.Collections.Generic;

namespace ZenbeNex.View
{
    public class ColorHashGenerator
    {
        private Dictionary<int, int> m_dbgHashMap = new Dictionary<int, int>();
        /// <summary>
        /// Channel counters are uint, so the &gt; 255 checks see the overflow before FromArgb is
        /// called.
        /// </summary>
        private uint m_r;
        private uint m_g;
        private uint m_b;        
        /// <summary>
        /// Between calls exactly one of red or green phase is true. Blue is set only inside
        /// Generate and cleared in the same call.
        /// </summary>
        private bool m_redBase = false;
        private bool m_greenBase = false;
        private bool m_blueBase = false;
        private Color m_backColor = Color.FromArgb(255,255,255,255);

        public ColorHashGenerator()
        {
            Init();
        }

        /// <summary>
        /// Opaque white. Generate can return it only at blue 255, after Full has already turned
        /// true.
        /// </summary>
        public static Color BackColor
        {
            get
            {
                return Color.FromArgb(255,255,255,255);
            }
        }

        public bool Full
        {
            get
            {
                // Blue level b starts at call b × 65536, so Full turns true after call 16,646,144.
                return (m_b >= 254);
            }
        }

        public void Init()
        {
            // Calling this again restarts at red 1 and repeats ids already handed out.
            m_r = 0;
            m_g = 0;
            m_b = 0;
            m_redBase = true;
            m_greenBase = false;
            m_blueBase = false;
        }

        /// <summary>
        /// From Init, calls 1 to 255 give (1,0,0) to (255,0,0), and call 256 switches to green and
        /// gives (0,1,0). Call 511 gives (1,1,0), and call 65536 reaches (0,0,1).
        /// </summary>
        public int Generate()
        {
            if( m_redBase == true)
            {
                m_r ++;
                if( m_r > 255 )
                {
                    m_redBase = false;
                    m_greenBase = true;
                    m_r = 0;
                }
            }
            
            if( m_greenBase == true)
            {
                m_g ++;
                if( m_g > 255 )
                {
                    // Green wraps to 1, not 0, and carries into red, so (r,0,b) with r above 0
                    // only comes from the red phase.
                    m_g = 1;
                    m_r ++;
                }
                // Checked outside the wrap, so the carry that pushes red past 255 ends the green
                // phase in the same call.
                if( m_r > 255 )
                {
                    m_greenBase = false;
                    m_blueBase = true;
                    m_g = 0;
                }
            }

            // Runs in the same call as the switch above, so that call returns (0,0,b) for the new
            // blue, and the next call restarts red at 1.
            if( m_blueBase == true)
            {
                m_redBase = true;
                m_blueBase = false;
                m_greenBase = false;
                m_b ++;
                m_r = 0;
                m_g = 0;
            }
             

            // With alpha 255, ToArgb puts 0xFF in the top byte, so every id is a negative int.
            Color hashColor  = Color.FromArgb(255, (int)m_r, (int)m_g, (int)m_b);
            
            int hashId = hashColor.ToArgb();

            return hashId;
        }

    }
}
