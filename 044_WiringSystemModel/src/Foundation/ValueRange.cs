/*
 * A minimum/maximum range that carries a unit. By default it spans every double value.
 */
namespace WiringSystem.Model.Foundation
{
    public class ValueRange : ValueWithUnit
    {
        #region public properties

        public double Minimum { get; set; }

        public double Maximum { get; set; }

        #endregion

        #region public methods

        public ValueRange()
        {
            Minimum = double.MinValue;
            Maximum = double.MaxValue;
        }

        public ValueRange(double min, double max)
        {
            Minimum = min;
            Maximum = max;
        }

        /// <summary>
        /// Widens both bounds by tor and uses strict comparisons. For example, with Minimum 1,
        /// Maximum 2 and the default tor of 0.0001, the value 2.00005 falls inside but 2.0002 falls
        /// outside.
        /// </summary>
        public bool Contains(double val, double tor = 0.0001)
        {
            var small = Minimum - tor;
            var big = Maximum + tor;
            if (val > small && val < big)
                return true;

            return false;
        }

        #endregion
    }
}
