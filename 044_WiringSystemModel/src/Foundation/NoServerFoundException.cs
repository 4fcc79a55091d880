using System;

namespace WiringSystem.Model.Foundation
{
    /// <summary>
    /// 当不能检测到存在的服务器的时候抛出
    /// </summary>
    [Serializable]
    public class NoServerFoundException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NoServerFoundException"/> class.
        /// </summary>

        public NoServerFoundException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NoServerFoundException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public NoServerFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NoServerFoundException"/> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception, or a null reference (Nothing in Visual Basic) if no inner exception is specified.</param>
        public NoServerFoundException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NoServerFoundException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected NoServerFoundException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
