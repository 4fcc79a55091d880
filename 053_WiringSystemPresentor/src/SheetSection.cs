/*
 * Describes one section of a sheet: its dimension, its number of parts, the first label string and
 * the order in which labels run.
 */
namespace WiringSystem.Presentor
{
    public class SheetSection
    {
        public SheetSection()
        {
            Dimension = 0.0;
            NumberOfParts = 0;
            // A new section has zero dimension and no parts, and its labels start at "A" in
            // ascending order.
            StartString = "A";
            StringOrder = SheetOrder.Ascending;
        }
        /// <summary>
        /// 복사생성자
        /// </summary>
        /// <param name="ss"></param>
        public SheetSection(SheetSection ss)
        {
            // ss must not be null; all four values are taken from it.
            Dimension = ss.Dimension;
            NumberOfParts = ss.NumberOfParts;
            StartString = ss.StartString;
            StringOrder = ss.StringOrder;
        }

        #region Public Properties
        public double Dimension
        {
            get;
            set;
        }
        public int NumberOfParts
        {
            get;
            set;
        }
        public string StartString
        {
            get;
            set;
        }
        public SheetOrder StringOrder
        {
            get;
            set;
        }

        #endregion

    }
}
