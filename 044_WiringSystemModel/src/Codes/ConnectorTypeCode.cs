namespace WiringSystem.Model.Codes
{
    /// <summary>
    /// The connector type code.
    /// </summary>
    public class ConnectorTypeCode : Code
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorTypeCode"/> class.
        /// </summary>
        public ConnectorTypeCode()
        {
        }
    }
}
