/*
 * Holds a length with a text option; a new instance starts at length 0 with an empty option.
 */
namespace CircuitDesignPackage.Entity
{
    public class VertualLength
    {
        int length;
        string option;

        public VertualLength()
        {
            Length = 0;
            Option = string.Empty;
        }

        public int Length { get => length; set => length = value; }
        public string Option { get => option; set => option = value; }
    }
}
