/*
 * Holds one error report: an identity key, an error type, an optional name and a message. All are
 * fixed at construction and exposed read-only, and the three-argument constructor leaves Name
 * null.
 */
namespace CircuitDesignPackage.Report.Error
{
    public class ErrInfo
    {
        ErrType _et;
        string _identity;
        string _nm;
        string _msg;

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

        public string Identity
        {
            get { return _identity; }
        }

        public string Name
        {
            get { return _nm; }
        }

        public string ErrMessage
        {
            get { return _msg; }
        }
    }
}
