/*
 * Holds one piece of a wire name: a code wrapped by front and rear text, plus an order value;
 * ToString joins the three strings.
 */
namespace CircuitDesignPackage.Setting
{
    public class WireNameCompositionItem
    {
        #region Properties

        private string m_front;
        public string FrontChar
        {
            get => m_front;
            set => m_front = value;
        }

        private string m_code;
        public string Code
        {
            get => m_code;
            set => m_code = value;
        }

        private string m_rear;
        public string RearChar
        {
            get => m_rear;
            set => m_rear = value;
        }

        private int m_order;
        public int Order
        {
            get => m_order;
            set => m_order = value;
        }

        #endregion

        #region Constructor

        public WireNameCompositionItem()
        {
            FrontChar = string.Empty;
            Code = string.Empty;
            RearChar = string.Empty;
            // Order starts at -1; nothing in this class reads it.
            Order = -1;
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // Joins with no separator, e.g. "(" + "A" + ")" gives "(A)"; a null part adds nothing,
            // because C# concatenation treats null as empty.
            var new_str = FrontChar + Code + RearChar;
            return new_str;
        }

        #endregion
    }
}
