namespace WiringSystem.Model.Codes
{
    /// <summary>
    /// The material code element.
    /// </summary>
    public class MaterialCodeElement : CodeElement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MaterialCodeElement"/> class.
        /// </summary>
        public MaterialCodeElement()
        {
        }
    }
}
