namespace CircuitDesignPackage.Data
{
    public class EdgeCol
    {
        /// <summary>
        /// 사각형 Edge 갯수
        /// </summary>
        public const int Rect = 4;
    }
}
