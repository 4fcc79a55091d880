namespace CircuitDesignPackage.Data
{
    public class DbCatgCol
    {
        /// <summary>
        /// ProjectDB 분류
        /// </summary>
        public const string ProjectDB = "ProjectDB";
        /// <summary>
        /// DesignDB 분류
        /// </summary>
        public const string DesignDB = "DesignDB";
        /// <summary>
        /// BuildListDB 분류
        /// </summary>
        public const string BuildListDB = "BuildListDB";
        /// <summary>
        /// CircuitSheet 분류
        /// </summary>
        public const string CircuitSheet = "CircuitSheet";
        /// <summary>
        /// PinManager 분류
        /// </summary>
        public const string PinManager = "PinManager";
        /// <summary>
        /// EntityManager 분류
        /// </summary>
        public const string EntityManager = "EntityManager";
        /// <summary>
        /// ObjectCreationManager 분류
        /// </summary>
        public const string ObjectCreationManager = "ObjectCreationManager";
        /// <summary>
        /// UserConstraint 분류
        /// </summary>
        public const string UserConstraint = "UserConstraint";
        /// <summary>
        /// CircuitDocument 분류
        /// </summary>
        public const string CircuitDocument = "CircuitDocument";
        /// <summary>
        /// SymbolDocument 분류
        /// </summary>
        public const string SymbolDocument = "SymbolDocument";
        /// <summary>
        /// ProjectPanel에서 Click한 TreeList Node
        /// </summary>
        public const string Project = "Project";
        /// <summary>
        /// ProjectPanel에서 Click한 TreeList Node
        /// </summary>
        public const string Design = "Design";
        /// <summary>
        /// These two values are entirely lower case, unlike the other keys in this class.
        /// </summary>
        public const string logicsetting = "logicsetting";
        public const string mfgsetting = "mfgsetting";
    }
}
