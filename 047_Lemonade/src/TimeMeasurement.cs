/*
 * A single global stopwatch based on Environment.TickCount. It is used as Start, then Stop, then
 * EllapsedMilliSeconds, which returns the difference and clears both flags so a new cycle can
 * begin. Calls made out of that order throw InvalidOperationException.
 */
using System;

namespace Lemonade
{
    public class TimeMeasurement
    {
        static int m_startTickCount;
        static int m_endTickCount;
        static bool m_isStartSetupCall = false;
        static bool m_isEndSetupCall = false;
        public static void Start()
        {
            // Once Stop has run, the elapsed time must be read before Start can be called again.
            if (m_isEndSetupCall)
                throw new InvalidOperationException("Must be called before EndSetup().");
            m_isStartSetupCall = true;
            m_startTickCount = Environment.TickCount;
        }
        public static void Stop()
        {
            if (!m_isStartSetupCall)
                throw new InvalidOperationException("Must be StartSetup() called.");
            m_isEndSetupCall = true;
            m_endTickCount = Environment.TickCount;
        }
        public static int EllapsedMilliSeconds()
        {
            if (!m_isStartSetupCall || !m_isEndSetupCall)
                throw new InvalidOperationException("Must be call StartSetup(),EndSetup.");
            Initialize();
            return m_endTickCount - m_startTickCount;
        }
        static void Initialize()
        {
            m_isStartSetupCall = false;
            m_isEndSetupCall = false;
        }
    }
}
