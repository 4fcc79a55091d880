using System.Collections.Generic;

namespace CircuitDesignPackage.Setting
{
  /// <summary>
  /// Turns stored style indexes into drawing values. Each map is built on first use and then
  /// reused, and an unknown index gives 1 or Solid; e.g. index 3 gives thickness 5, and index 2
  /// gives DashDot.
  /// </summary>
  public static class SettingUtility
  {
    private static Dictionary<short, float> _ltm;
    private static Dictionary<short, int> _dsm;
    public static float GetLineThickness(short idx)
    {
      if (_ltm == null) _ltm = SettingFactory.CreateLineThinknessMap();
      if (_ltm.ContainsKey(idx)) return _ltm[idx];
      else return 1f;
    }
    public static System.Drawing.Drawing2D.DashStyle GetDashStyle(short idx)
    {
      if (_dsm == null) _dsm = SettingFactory.CreateDashStyleMap();
      if (_dsm.ContainsKey(idx)) return (System.Drawing.Drawing2D.DashStyle)_dsm[idx];
      else return System.Drawing.Drawing2D.DashStyle.Solid;
    }
  }
}
