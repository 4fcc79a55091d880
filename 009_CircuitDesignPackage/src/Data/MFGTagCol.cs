namespace CircuitDesignPackage.Data
{
    public class MFGTagCol
    {
        /// <summary>
        /// SymbolText
        /// </summary>
        public const string Text = "Text";
        /// <summary>
        /// Symbol 이름
        /// </summary>
        public const string Symbol = "Symbol";
        /// <summary>
        /// SymbolTable
        /// </summary>
        public const string Table = "Table";
        /// <summary>
        /// Joint 이름
        /// </summary>
        public const string Joint = "Joint";
        /// <summary>
        /// JointSpName
        /// </summary>
        public const string JointSpName = "JointSpName";
        /// <summary>
        /// Left
        /// </summary>
        public const string Left = "Left";
        /// <summary>
        /// Right
        /// </summary>
        public const string Right = "Right";
        /// <summary>
        /// Unknown
        /// </summary>
        public const string Unknown = "Unknown";
        /// <summary>
        /// CrossTape
        /// </summary>
        public const string CrossTape = "CrossTape";
        /// <summary>
        /// MarkingTape
        /// </summary>
        public const string MarkingTape = "MarkingTape";
        /// <summary>
        /// Connector 이름
        /// </summary>
        public const string Connector = "Connector";
        /// <summary>
        /// Connector Symbol 위치 정보
        /// </summary>
        public const string CircuitHole = "CircuitHole";
        /// <summary>
        /// CircuitName
        /// </summary>
        public const string Circuit = "Circuit";
        /// <summary>
        /// JointPosition
        /// </summary>
        public const string JointPosition = "JointPosition";
        /// <summary>
        /// ConnLocation
        /// </summary>
        public const string ConnLocation = "ConnLocation";
        /// <summary>
        /// PartNumber
        /// </summary>
        public const string PartNumber = "PartNumber";
        /// <summary>
        /// PartCavityNum
        /// </summary>
        public const string Cavity = "Cavity";
        /// <summary>
        /// SymbolHoleNum
        /// </summary>
        public const string SymbolHoleNum = "SymbolHoleNum";
        /// <summary>
        /// CircuitReference
        /// </summary>
        public const string CircuitReference = "CircuitReference";
        /// <summary>
        /// EndLength
        /// </summary>
        public const string EndLength = "EndLength";
        /// <summary>
        /// SubMaterial
        /// </summary>
        public const string SubMaterial = "SubMaterial";
        /// <summary>
        /// OptionExpression
        /// </summary>
        public const string OptionExpression = "OptionExpression";
        /// <summary>
        /// SegmentLength
        /// </summary>
        public const string SegmentLength = "SegmentLength";
        /// <summary>
        /// 재료도 소재코드
        /// </summary>
        public const string TapeMatMet = "TapeMatMet";
    }
}
