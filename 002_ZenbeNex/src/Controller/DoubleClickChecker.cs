/*
 * Detects double clicks by counting calls in pairs. The first call of a pair saves the time, and
 * the second reports whether the gap is within the allowed interval in milliseconds, 500 by
 * default.
 */
using System;

namespace ZenbeNex.Controller
{
    public class DoubleClickChecker
    {
        private int _count;
        private int _allowInterval;
        private DateTime _startTime;
        private DateTime _endTime;

        public DoubleClickChecker(int allowInterval = 500)
        {
            _count = 0;
            _allowInterval = allowInterval;
        }
        public bool DoubleClicked()
        {
            _count++;
            // The counter cycles 1, 2, 1, 2, so a slow second click still closes the pair and the
            // next call starts over.
            if(_count > 2) _count = 1;
            if(_count == 1)
            {
                _startTime = DateTime.Now;
                return false;
            }
            _endTime = DateTime.Now;
            var ts = _endTime - _startTime;
            // Only the milliseconds component (0 to 999) is logged, while the test below uses the
            // full elapsed time.
            WriteLineWrapper.Println("DCC: " + ts.Milliseconds);
            // For example, with the default 500 a gap of 600 ms returns false.
            if(ts.TotalMilliseconds > _allowInterval)
                return false;
            return true;
        }
    }
}
