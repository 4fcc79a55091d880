// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using Localization;
using LocalizationPackage;
namespace CircuitDesignPackage.Foundation
{
    /// <summary>
    /// Holds a number and a boundary area id as strings, both empty by default.
    /// </summary>
    public class SymbolHole
    {
        private string _number;
        private string _boundaryAreaId;

        public SymbolHole()
        {
            _number = "";
            _boundaryAreaId = "";
        }
        /// <summary>
        /// Copies both fields from h after this() sets them empty. Strings are immutable, so later
        /// edits to h do not affect the copy, and a null h throws NullReferenceException.
        /// </summary>
        public SymbolHole(SymbolHole h) : this()
        {
            _number = h._number;
            _boundaryAreaId = h._boundaryAreaId;
        }

        public string Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
            }
        }
        public string BoundaryAreaId
        {
            get { return _boundaryAreaId; }
            set { _boundaryAreaId = value; }
        }
    }
}
