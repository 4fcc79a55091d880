/*
 * Carries one row of pin data as seven string properties, each a plain get/set over its own
 * private field with no checks.
 */
namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class InLineData
    {
        public string Pin
        {
            get => pin;
            set => pin = value;
        }

        public string Inline1
        {
            get => inline1;
            set => inline1 = value;
        }

        public string Col1
        {
            get => col1;
            set => col1 = value;
        }

        public string Sq1
        {
            get => sq1;
            set => sq1 = value;
        }

        /// <summary>
        /// Inline2, Col2 and Sq2 mirror the first group; nothing here links or compares the two
        /// groups.
        /// </summary>
        public string Inline2
        {
            get => inline2;
            set => inline2 = value;
        }

        public string Col2
        {
            get => col2;
            set => col2 = value;
        }

        public string Sq2
        {
            get => sq2;
            set => sq2 = value;
        }

        /// <summary>
        /// Fields default to null, so an unset property reads back null.
        /// </summary>
        string pin;
        string inline1;
        string col1;
        string sq1;
        string inline2;
        string col2;
        string sq2;
    }
}
