/*
 * Holds one user's login session; AccessGap gives the milliseconds from InitTime to LastTime,
 * truncated to int and negative if LastTime is earlier.
 */
using System;

namespace NetDataAccess
{
    public class UserLogin
    {
        public SzUser User { get; set; }
        public DateTime InitTime { get; set; }
        public DateTime LastTime { get; set; }
        public long NetworkId { get; set; }

        public int AccessGap()
        {
            return (int)(LastTime - InitTime).TotalMilliseconds;
        }
    }
}
