/*
 * Turns an exception into a serializable data contract that carries its message, stack trace and
 * runtime type name. The exception's InnerException chain is turned into nested details through
 * ExcHelper.ExceptionToDetail, one level per inner exception. The KnownType attributes let the
 * serializer accept the DevComm and Operation detail subclasses wherever this base type is
 * declared, including the InnerException member.
 */
using System;
using System.Runtime.Serialization;

namespace Melvitia.Exceptions.Common
{
	[DataContract]
    [KnownType(typeof(DevComm.DevCommExcDetail))]
    [KnownType(typeof(Operation.OperationExcDetail))]
    public class CommServiceFaultDetail
    {
		#region Constructors

		public CommServiceFaultDetail(Exception exception)
		{
			// A null argument is rejected before any field is read.
			if (exception == null)
			{
				throw new ArgumentNullException("Parameter exception must not be null.");
			}

			this.message = exception.Message;
			this.stackTrace = exception.StackTrace;
			// This is the runtime type, so a derived exception reports its own namespace-qualified
			// class name, not the declared Exception type.
			this.type = exception.GetType().ToString();

			// When there is no inner exception, innerException stays null and the chain ends at
			// this level.
			if (exception.InnerException != null)
			{
                innerException = ExcHelper.ExceptionToDetail(exception.InnerException);
			}
		} // CommServiceFaultDetail

		#endregion


		#region Properties

		/// <summary>
		/// Get/set inner exception
		/// </summary>
		[DataMember]
		public CommServiceFaultDetail InnerException
		{
			get { return innerException; }
			set { innerException = value; }
		} // InnerException

		/// <summary>
		/// Get/set message
		/// </summary>
		[DataMember]
		public string Message
		{
			get { return message; }
			set { message = value; }
		} // Message

		/// <summary>
		/// Get/set stack trace
		/// </summary>
		[DataMember]
		public string StackTrace
		{
			get { return stackTrace; }
			set { stackTrace = value; }
		} // StackTrace

		/// <summary>
		/// Get/set type
		/// </summary>
		[DataMember]
		public string Type
		{
			get { return type; }
			set { type = value; }
		} // Type

		#endregion


		#region Fields

		private CommServiceFaultDetail innerException;
		private string message;
		private string stackTrace;
		private string type;

		#endregion
	}
}
