/*
 * Plain settable holder for a named parameter: a point, a name and a numeric value, starting at an
 * empty point, an empty name and 0.
 */
using Lemonade.Mathmatics;

namespace WiringSystem.Presentor.CreationTool
{
    public class ParameterData
    {
        public ParameterData()
        {
           ParameterPoint = new PointD();
           ParameterName = "";
            ParameterValue = 0;
        }

        public PointD ParameterPoint { get; set; }
        public string ParameterName { get; set; }
        public double ParameterValue { get; set; }
    }
}
