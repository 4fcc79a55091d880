/*
 * Decides whether two calls, one for each click, form a double click by comparing the time between
 * them with an allowed interval in milliseconds, 500 by default.
 */
using System;
using ZenbeNex;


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


        // if double clicked, return true
        public bool DoubleClicked()
        {
            _count++;

            if (_count > 2) _count = 1;

            if (_count == 1)
            {
                _startTime = DateTime.Now;
                return false;
            }
            else
            {
                _endTime = DateTime.Now;
                TimeSpan timeSpan = _endTime - _startTime;

                WriteLineWrapper.Println("DCC: " + timeSpan.Milliseconds);

                if (timeSpan.TotalMilliseconds <= _allowInterval) return true;

                _count = 1;
                _startTime = _endTime;
            }

            return false;
        }

    }



}
