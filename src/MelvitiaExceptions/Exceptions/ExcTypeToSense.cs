using System;
using System.Collections.Generic;
using System.Linq;

namespace Melvitia.Exceptions
{
    /// <summary>
    /// Singleton for translator from ExcTypeEnum to ExcSenseEnum
    /// </summary>
    public class ExcTypeToSense
    {
        /// <summary>
        /// Get sense from Exception Enum
        /// </summary>
        /// <param name="index">Exception Type</param>
        /// <returns>Sense</returns>
        public ExcSenseEnum this[ExcTypeEnum index]
        {
            // The result is usually passed to ExcSenseToString. For example, FaultException maps
            // to SM, and SM maps to FixExcSM. DevCommException and OperationException both map to
            // NotAvailable.
            get { return BINDS[index]; }
        }

        /// <summary>
        /// Private constructor, to test dictionary consistency
        /// </summary>
        private ExcTypeToSense()
        {
            // As in ExcSenseToString, this forces one entry per ExcTypeEnum name. A missing entry
            // makes the first access to the class fail with TypeInitializationException.
            if (BINDS.Count != Enum.GetNames(typeof(ExcTypeEnum)).Length) throw new NotImplementedException("ExcTypeToSense is not complete!");
        }

        /// <summary>
        /// Instance property
        /// </summary>
        public static ExcTypeToSense Instance { get { return instance; } }

        /// <summary>
        /// Dictionary binding enum to appropriate sense. Used in <see cref="Instance"/>.
        /// </summary>
        private static readonly Dictionary<ExcTypeEnum, ExcSenseEnum> BINDS = new Dictionary<ExcTypeEnum, ExcSenseEnum>()
        {
            { ExcTypeEnum.DevCommException, ExcSenseEnum.NotAvailable},
            { ExcTypeEnum.OperationException, ExcSenseEnum.NotAvailable},
            { ExcTypeEnum.CommServiceException, ExcSenseEnum.CS},
            { ExcTypeEnum.FaultExceptionExcDetail, ExcSenseEnum.SM_UNHANDLED},
            { ExcTypeEnum.FaultExceptionCommException, ExcSenseEnum.SM_CommunicationException},
            { ExcTypeEnum.FaultException, ExcSenseEnum.SM},
            { ExcTypeEnum.OtherException, ExcSenseEnum.Ex_Other},
            { ExcTypeEnum.UnknownError, ExcSenseEnum.UnknownError}
        };

        /// <summary>
        /// This must stay below BINDS, because static fields are initialized in file order and the
        /// constructor reads BINDS.
        /// </summary>
        private static ExcTypeToSense instance = new ExcTypeToSense();
    }
}
