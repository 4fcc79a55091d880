/*
 * Event data carrying a name, an integer position and a HarnesscodeStatus through plain settable
 * properties with no checks; until set, Name is null and Pos is 0.
 */
using System;

namespace CircuitDesignPresentor.Helper
{
    public class HarnesscodeEventArgs : EventArgs
    {
        string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        int _pos;
        public int Pos
        { 
            get { return _pos; }
            set { _pos = value; }
        }

        HarnesscodeStatus _status;
        public HarnesscodeStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
}
