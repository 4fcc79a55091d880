namespace WiringSystem.Model.Codes
{
    /// <summary>
    /// The jig type code.
    /// </summary>
    public class JigTypeCode : Code
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JigTypeCode"/> class.
        /// </summary>
        public JigTypeCode()
        {
        }
    }
}
