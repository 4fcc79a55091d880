/*
 * A Code carrying drawing settings: R, G and B components plus a stroke thickness and a dash
 * pattern number. Each colour setter accepts only 0 to 255 and otherwise throws a plain Exception
 * before storing, so 255 is kept while 256 or -1 fail and leave the old value; the constructor
 * writes the fields directly as 0.
 */
using System;

namespace WiringSystem.Model.Codes
{
    public class WireProtectionCode : Code
    {
        private int m_r;
        private int m_g;
        private int m_b;

        public WireProtectionCode() : base()
        {
            m_r = 0;
            m_g = 0;
            m_b = 0;
        }

        public int R
        {
            get { return m_r; }

            set
            {
                int colorComponent = value;

                if (!IsColorInRange(colorComponent)) throw new Exception("R is in range of 0 to 255");
                m_r = colorComponent;
            }
        }

        public int G
        {
            get { return m_g; }

            set
            {
                int colorComponent = value;

                if (!IsColorInRange(colorComponent)) throw new Exception("G is in range of 0 to 255");
                m_g = colorComponent;
            }
        }

        public int B
        {
            get { return m_b; }

            set
            {
                int colorComponent = value;

                if (!IsColorInRange(colorComponent)) throw new Exception("B is in range of 0 to 255");
                m_b = colorComponent;
            }
        }

        public float StrokeThickness { get; set; }

        public int DashPattern { get; set; }

        /// <summary>
        /// Inclusive range check shared by the three setters: 0 and 255 pass, 256 does not.
        /// </summary>
        private bool IsColorInRange(int colorComponent)
        {
            if (colorComponent >= 0 && colorComponent <= 255) return true;
            return false;
        }
    }
}
