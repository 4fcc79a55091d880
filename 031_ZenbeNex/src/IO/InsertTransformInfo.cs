/*
 * Carries the offset, scale, rotation and apply flag passed down as inserts nest; each nesting
 * level copies its parent's transform and changes the copy.
 */
namespace ZenbeNex.IO
{
    public class InsertTransformInfo
    {
        /// <summary>
        /// Identity transform: no offset, unit scale, no rotation, not applied.
        /// </summary>
        public InsertTransformInfo()
        {
            this.PX = 0.0;
            this.PY = 0.0;
            this.SX = 1.0;
            this.SY = 1.0;
            this.R = 0.0;
            this.Apply = false;
        }

        public InsertTransformInfo(double px, double py,
                                   double sx, double sy,
                                   double r, bool apply)
        {
            this.PX = px;
            this.PY = py;
            this.SX = sx;
            this.SY = sy;
            this.R = r;
            this.Apply = apply;
        }

        /// <summary>
        /// Copies all six values into a new instance, so a child level can change its copy without
        /// touching the parent's.
        /// </summary>
        public InsertTransformInfo(InsertTransformInfo iti)
            : this(iti.PX, iti.PY,
                   iti.SX, iti.SY,
                   iti.R, iti.Apply)
        {
        }

        public double PX { get; set; }

        public double PY { get; set; }

        public double SX { get; set; }

        public double SY { get; set; }

        /// <summary>
        /// GetBlock stores degrees here.
        /// </summary>
        public double R { get; set; }

        public bool Apply { get; set; }
    }
}
