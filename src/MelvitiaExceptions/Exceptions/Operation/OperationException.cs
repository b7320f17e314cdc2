using System;

using Melvitia.Exceptions.Common;


namespace Melvitia.Exceptions.Operation
{
    /// <summary>
    /// This exception is designated for operations.
    /// </summary>
    public class OperationException : CommServiceException
    {
        #region Constructors

        /// <summary>
        /// Creates instance of OperationException class.
        /// </summary>
        public OperationException(string message)
		:
		base(message)
        {
            // The only constructor that picks the error itself. Every other constructor takes it
            // from the caller.
            error = OperationErrorEnum.Unspecified;
        }

        /// <summary>
        /// Creates instance of OperationException class.
        /// </summary>
        public OperationException(OperationErrorEnum error)
        {
            this.error = error;
        }

        /// <summary>
        /// Creates instance of OperationException class.
        /// </summary>
        public OperationException(string message, OperationErrorEnum error)
		:
		base(message)
        {
            this.error = error;
        }

        /// <summary>
        /// Creates instance of OperationException class.
        /// </summary>
        public OperationException(Exception innerException, OperationErrorEnum error)
		:
		base(string.Empty, innerException)
        {
            // Passes string.Empty, not null, as the message, while keeping the inner exception.
            this.error = error;
        }

        /// <summary>
        /// Creates instance of OperationException class.
        /// </summary>
        public OperationException(string message, Exception innerException, OperationErrorEnum error)
		:
		base(message, innerException)
		{
            this.error = error;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Gets error code.
        /// </summary>
        public OperationErrorEnum Error { get { return error; } }

        #endregion


        #region Member variables

        /// <summary>
        /// Every constructor assigns this, and no member changes it afterwards.
        /// </summary>
        private OperationErrorEnum error;

        #endregion
    }
}
