using System;
using System.ServiceModel;
using Melvitia.Exceptions.Common;
using Melvitia.Exceptions.DevComm;
using Melvitia.Exceptions.Operation;

namespace Melvitia.Exceptions
{
    /// <summary>
    /// Helper methods for komodo exceptions
    /// </summary>
    public static class ExcHelper
    {
        /// <summary>
        /// Helper method to convert C# exception on the server side to WCF fault suitable for client.
        /// </summary>
        /// <param name="e">server side exception</param>
        /// <returns>suitable fault exception for client</returns>
        public static FaultException ExceptionToFault(Exception e)
        {
            // e must not be null, because e.Message is read to become the fault reason. The same
            // exception also fills the typed detail, so the client receives both the text and the
            // structured data.
            return new FaultException<CommServiceFaultDetail>(ExceptionToDetail(e), e.Message);
        }

        /// <summary>
        /// Helper method to convert C# exception on the server side to adequate fault detail (this method is used in ExceptionToFault).
        /// </summary>
        /// <param name="e">server side exception</param>
        /// <returns>suitably adapted for fault exception for the server</returns>
        public static CommServiceFaultDetail ExceptionToDetail(Exception e)
        {
            // The specific types are tested before the general fallback. Subclasses of these types
            // also match here.
            if (e is DevCommException) return new DevCommExcDetail((DevCommException)e);
            if (e is OperationException) return new OperationExcDetail((OperationException)e);
            // Any other exception, including a null reference, gets the base detail.
            return new CommServiceFaultDetail(e);
        }
    }
}
