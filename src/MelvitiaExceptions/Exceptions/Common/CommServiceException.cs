using System;


namespace Melvitia.Exceptions.Common
{
    /// <summary>
    /// This exception is the base of all exceptions raised by the communication service.
    /// </summary>
    public class CommServiceException : Exception
    {
        #region Constructors

        /// <summary>
        /// Creates instance of CommServiceException class.
        /// </summary>
        public CommServiceException()
        {
        }

        /// <summary>
        /// Creates instance of CommServiceException class.
        /// </summary>
        public CommServiceException(string message)
		:
		base(message)
        {
        }

        /// <summary>
        /// Creates instance of CommServiceException class.
        /// </summary>
        public CommServiceException(string message, Exception innerException)
		:
		base(message, innerException)
        {
        }

        #endregion
    }
}
