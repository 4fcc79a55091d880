/*
 * An error record that cannot be changed after construction: an identity key, a type, an optional
 * name and a message, read through getters only.
 */
namespace CircuitDesignPackage.Report.Error
{
    /// <summary>
    /// Product data's error
    /// </summary>
    public class ErrInfo
    {
        private ErrType _et;
        private string _identity; //id
        private string _nm; //name
        private string _msg;

        /// <summary>
        /// Leaves the name unset, so Name returns null for errors built this way.
        /// </summary>
        public ErrInfo(string key, ErrType et, string msg)
        {
            _et = et;
            _identity = key;
            _msg = msg;           
        }
        public ErrInfo(string key, ErrType et, string nm, string msg)
        {
            _et = et;
            _identity = key;
            _nm = nm;
            _msg = msg;
        }

        public string Identity { get { return _identity; } }
        public string Name { get { return _nm; } }
        public string ErrMessage { get { return _msg; } }
    }
}
