/*
 * Exception raised by BExprPreParser when an expression fails validation, carrying an optional
 * detail text.
 */
using System;

namespace ExpressionReducer
{
    public class BExprPreParseException : Exception
    {
        private string details;

        public BExprPreParseException()
        {
            this.details = null;
        }


        public BExprPreParseException(string details)
        {
            this.details = details;
        }

        /// <summary>
        /// Lower-case toString is a separate method, not an override of Object.ToString; getMessage
        /// returns the same text.
        /// </summary>
        public string toString()
        {
            if (this.details != null)
                return "Pre Parse Exception: " + this.details;
            else
                return "Pre Parse Exception";
        }

        public string getMessage()
        {
            return this.toString();
        }
    }
}
