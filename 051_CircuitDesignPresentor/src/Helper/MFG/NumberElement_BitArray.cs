/*
 * Keeps a run of digits as its original text, unparsed, as Parser.Parse2 produces it; ToString
 * returns that text unchanged.
 */
namespace CircuitDesignPresentor.Helper.MFG
{
    public class NumberElement_BitArray : IElement
    {
        private readonly string number;
        public string getString()
        {
            return number;
        }
        public NumberElement_BitArray(string number)
        {
            this.number = number;
        }
        public override string ToString()
        {
            return number;
        }
    }
}
