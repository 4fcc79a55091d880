/*
 * Connector cover part that adds a corrugate size, starting at 0, to Part.
 */
namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// 커넥트 커버 정보
    /// </summary>
    public class ConnectorCover : Part
    {
        public ConnectorCover()
        {
            CorrugateSize = 0;
        }
        public double CorrugateSize { get; set; }
    }
}
