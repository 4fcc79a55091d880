/*
 * Holds a pair of strings, an Id and a Value.
 */
namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class TmlSeal
    {
        public string Id { set; get; }
        public string Value { set; get; }

        /// <summary>
        /// Both properties start as empty strings rather than null.
        /// </summary>
        public TmlSeal()
        {
            this.Id = string.Empty;
            this.Value = string.Empty;
        }
    }
}
