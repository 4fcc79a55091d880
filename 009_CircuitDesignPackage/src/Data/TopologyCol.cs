namespace CircuitDesignPackage.Data
{
    public class TopologyCol
    {
        /// <summary>
        /// Plugin : 이동
        /// </summary>
        public const string MOVE = "Move";
        /// <summary>
        /// Plugin : Wire 분기
        /// </summary>
        public const string SPLIT = "Split";
        /// <summary>
        /// Plugin : Wire 합침
        /// </summary>
        public const string MERGE = "Merge";
    }
}
