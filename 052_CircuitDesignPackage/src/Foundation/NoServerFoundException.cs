/*
 * Exception type offering the three usual constructors, which pass the message and inner exception
 * to Exception, plus a protected serialization constructor.
 */
using System;

namespace CircuitDesignPackage.Foundation
{
    public class NoServerFoundException : Exception
    {
        public NoServerFoundException() { }
        public NoServerFoundException(string message) : base(message) { }
        public NoServerFoundException(string message, Exception inner) : base(message, inner) { }
        protected NoServerFoundException(System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context) { }
    }
}
