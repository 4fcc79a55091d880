/*
 * Holds six mutable values, PX, PY, SX, SY, R and an Apply flag, with a default constructor, a
 * full constructor and a copy constructor.
 */
namespace ZenbeNex.IO
{
    public class InsertTransformInfo
    {
        // Member Variables
        private double m_px;
        private double m_py;
        private double m_sx;
        private double m_sy;
        private double m_r;
        private bool m_apply;

        /// <summary>
        /// Defaults: SX and SY start at 1, PX, PY and R at 0, and Apply at false.
        /// </summary>
        public InsertTransformInfo()
        {
            this.m_px = 0;
            this.m_py = 0;
            this.m_sx = 1;
            this.m_sy = 1;
            this.m_r = 0;
            this.m_apply = false;
        }

        /// <summary>
        /// Stores the values as given, without any checks.
        /// </summary>
        public InsertTransformInfo(double px, double py, double sx, double sy, double r, bool apply)
        {
            this.m_px = px;
            this.m_py = py;
            this.m_sx = sx;
            this.m_sy = sy;
            this.m_r = r;
            this.m_apply = apply;
        }

        /// <summary>
        /// Copies all six values through the source's properties; they are value types, so the two
        /// objects change independently afterwards. A null source throws NullReferenceException.
        /// </summary>
        public InsertTransformInfo(InsertTransformInfo iti)
            : this(iti.PX, iti.PY, iti.SX, iti.SY, iti.R, iti.Apply)
        {

        }

        public double PX
        {
            get { return m_px; }
            set { m_px = value; }
        }

        public double PY
        {
            get { return m_py; }
            set { m_py = value; }
        }

        public double SX
        {
            get { return m_sx; }
            set { m_sx = value; }
        }
        public double SY
        {
            get { return m_sy; }
            set { m_sy = value; }
        }

        public double R
        {
            get { return m_r; }
            set { m_r = value; }
        }
        public bool Apply
        {
            get { return m_apply; }
            set { m_apply = value; }
        }

    }
}
