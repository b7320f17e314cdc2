/*
 * Adds an OperationException's error code to the base fault detail so it is serialized with the
 * message, stack trace, type name and inner chain.
 */
using System.Runtime.Serialization;

using Melvitia.Exceptions.Common;


namespace Melvitia.Exceptions.Operation
{
    [DataContract]
    public class OperationExcDetail : Common.CommServiceFaultDetail
    {
        #region Constructors

		public OperationExcDetail(OperationException exception)
		:
		base(exception)
		{
            // The base constructor runs first and throws on a null exception, so this line never
            // dereferences null.
            error = exception.Error;

        } // OperationExcDetail

        #endregion


        #region Properties

        /// <summary>
        /// Gets/sets error code.
        /// </summary>
        [DataMember]
        public OperationErrorEnum Error { get { return error; } set { error = value; } }

        #endregion


        #region Member variables

        private OperationErrorEnum error;

        #endregion
    }
}
