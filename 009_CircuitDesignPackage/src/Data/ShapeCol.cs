namespace CircuitDesignPackage.Data
{
    public class ShapeCol
    {
        /// <summary>
        /// Line Shape
        /// </summary>
        public const string Line = "Line";
        /// <summary>
        /// Circle Shape
        /// </summary>
        public const string Circle = "Circle";
        /// <summary>
        /// Rectangle Shape
        /// </summary>
        public const string Rectangle = "Rectangle";
        /// <summary>
        /// Text Shape
        /// </summary>
        public const string Text = "Text";
    }
}
