/*
 * Wraps a single name string in an object, set by the constructor and changeable afterwards
 * through Name.
 */
namespace CircuitDesignPackage.Misc
{
    public class AutoCompleteName
    {
        string _name;

        public AutoCompleteName(string name)
        {
            Name = name;
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

    }
}
