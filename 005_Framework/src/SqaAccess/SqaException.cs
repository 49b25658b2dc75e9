using System;

namespace Framework.SqaAccess
{
    /// <summary>
    /// Exception that arises from SQA processing.
    /// </summary>
    public class SqaException : Exception
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public SqaException()
            : base()
        {
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Context information for this exception.</param>
        public SqaException(string message)
            : base(message)
        {
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Context information for this exception.</param>
        /// <param name="inner">
        /// Inner exception, if it exists
        /// </param>
        public SqaException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
