/*
 * Maps short indexes to line thickness and dash style. Each lookup table is built from
 * SettingFactory on first use and then kept in a static field. Indexes not in a table fall back to
 * thickness 1 and DashStyle.Solid.
 */
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace CircuitDesignPackage.Setting
{
    public static class SettingUtility
    {
        private static Dictionary<short, float> _ltm;
        private static Dictionary<short, int> _dsm;

        public static float GetLineThickness(short idx)
        {
            if (_ltm == null)
                _ltm = SettingFactory.CreateLineThinknessMap();

            if (_ltm.ContainsKey(idx))
                return _ltm[idx];

            return 1;
        }

        public static DashStyle GetDashStyle(short idx)
        {
            if (_dsm == null)
                _dsm = SettingFactory.CreateDashStyleMap();

            // The table stores ints, which are cast to DashStyle here.
            if (_dsm.ContainsKey(idx))
                return (DashStyle)_dsm[idx];

            return DashStyle.Solid;
        }
    }
}
