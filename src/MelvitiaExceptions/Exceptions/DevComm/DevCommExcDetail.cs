/*
 * Adds a DevCommException's error value, device response code and device type to the base fault
 * detail. The exception's related exceptions are copied by recursion into a list of details.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Melvitia.Exceptions.Common;
using Melvitia.Types;

namespace Melvitia.Exceptions.DevComm
{
	[DataContract]
	public class DevCommExcDetail : Common.CommServiceFaultDetail
    {
		#region Constructors

		public DevCommExcDetail(DevCommException exception)
			:
			base(exception)
		{
			// The base constructor has already run by this point, so message, stack trace, type
			// name and the inner chain are already filled in.
			this.Error = exception.Error;

			this.DeviceErrorResponseCode = exception.DeviceErrorResponseCode;

			this.DevTypeForDevErrorResponse = exception.DevTypeForDevErrorResponse;



			// With no related exceptions, RelatedExceptions stays null rather than empty, so
			// readers must check for null.
			if (exception.RelatedExceptionsCount() > 0)
			{
				RelatedExceptions = new List<DevCommExcDetail>();

				for (int i = 0; i < exception.RelatedExceptionsCount(); i++)
				{
					// Each related exception goes through this same constructor, so its own
					// related exceptions and inner chain are copied too, to any depth.
					RelatedExceptions.Add(new DevCommExcDetail(exception.GetRelatedException(i)));
				}
			}
		} // DevCommExcDetail

		#endregion


		#region Properties

		/// <summary>
		/// Get error code
		/// </summary>
		[DataMember]
		public DevCommErrorEnum Error { get; private set; }

		/// <summary>
		/// Get response code if error==ErrorResponseFromDevice otherwise undone
		/// </summary>
		[DataMember]
		public byte DeviceErrorResponseCode { get; private set; }

		/// <summary>
		/// Get device type if error==ErrorResponseFromDevice otherwise undone
		/// </summary>
		[DataMember]
		public DevType DevTypeForDevErrorResponse { get; private set; }

		/// <summary>
		/// A public field rather than a property, serialized like the other members because of
		/// DataMember.
		/// </summary>
		[DataMember]
		public List<DevCommExcDetail> RelatedExceptions;

		#endregion
	}
}
