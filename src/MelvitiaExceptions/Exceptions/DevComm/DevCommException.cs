using System;
using System.Collections.Generic;

using Melvitia.Exceptions.Common;
using Melvitia.Types;


namespace Melvitia.Exceptions.DevComm
{
    /// <summary>
    /// This exception is designated for communication with devices.
    /// </summary>
    public class DevCommException : CommServiceException
    {
        #region Constructors

        /// <summary>
        /// Creates instance of DevCommException class.
        /// </summary>
        public DevCommException(string message, DevCommErrorEnum error)
		:
		base(message)
        {
            this.error = error;
        }

        /// <summary>
        /// Creates instance of DevCommException class.
        /// </summary>
        public DevCommException(string message, Exception innerException, DevCommErrorEnum error)
		:
		base(message, innerException)
        {
            this.error = error;
        }

        /// <summary>
        /// Creates instance of DevCommException class for an error response from device (error==ErrorResponseFromDevice).
        /// </summary>
        public DevCommException(string message, byte deviceErrorResponseCode, DevType devTypeForDevErrorResponse)
		:
		base(message)
        {
            this.error = DevCommErrorEnum.ErrorResponseFromDevice;
            this.deviceErrorResponseCode = deviceErrorResponseCode;
            this.devTypeForDevErrorResponse = devTypeForDevErrorResponse;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Gets error code.
        /// </summary>
        public DevCommErrorEnum Error { get { return error; } }

        /// <summary>
        /// Gets response code if error==ErrorResponseFromDevice otherwise undone
        /// </summary>
        public byte DeviceErrorResponseCode { get { return deviceErrorResponseCode; } }

        /// <summary>
        /// Gets device type if error==ErrorResponseFromDevice otherwise undone
        /// </summary>
        public DevType DevTypeForDevErrorResponse { get { return devTypeForDevErrorResponse; } }

        #endregion


        #region Related exceptions

        /// <summary>
        /// Adds further failure reported together with this one.
        /// </summary>
        public void AddRelatedException(DevCommException relatedException)
        {
            relatedExceptions.Add(relatedException);
        }

        /// <summary>
        /// Gets count of related exceptions.
        /// </summary>
        public int RelatedExceptionsCount()
        {
            return relatedExceptions.Count;
        }

        /// <summary>
        /// Gets related exception at index.
        /// </summary>
        public DevCommException GetRelatedException(int index)
        {
            return relatedExceptions[index];
        }

        #endregion


        #region Member variables

        private DevCommErrorEnum error;
        private byte deviceErrorResponseCode;
        private DevType devTypeForDevErrorResponse;
        private readonly List<DevCommException> relatedExceptions = new List<DevCommException>();

        #endregion
    }
}
