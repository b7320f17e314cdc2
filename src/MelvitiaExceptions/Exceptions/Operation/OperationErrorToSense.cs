using System;
using System.Collections.Generic;

namespace Melvitia.Exceptions.Operation
{
    /// <summary>
    /// This class binds OperationException errors (error codes in OperationErrorEnum) to ExcSenseEnum.
    /// This class is a Singleton.
    /// </summary>
    public class OperationErrorToSense
    {
        #region Properties

        /// <summary>
        /// Get error sense
        /// </summary>
        /// <param name="index">error index</param>
        /// <returns>error sense</returns>
        public ExcSenseEnum this[OperationErrorEnum index]
        {
            get { return BINDS[index]; }
        }

        #endregion


        #region Constructors

        private OperationErrorToSense()
        {
            if (BINDS.Count != Enum.GetNames(typeof(OperationErrorEnum)).Length)
            {
                throw new NotImplementedException("OperationErrorToSense is not complete!");
            }
        }

        #endregion

        #region Singleton pattern

        private static OperationErrorToSense instance = new OperationErrorToSense();

        public static OperationErrorToSense Instance
        {
            get { return instance; }
        }

        #endregion


        #region DataMembers

        public static readonly Dictionary<OperationErrorEnum, ExcSenseEnum> BINDS = new Dictionary<OperationErrorEnum, ExcSenseEnum>()
                {
                     {OperationErrorEnum.NotAvailable , ExcSenseEnum.NotAvailable},
                     {OperationErrorEnum.Unspecified  , ExcSenseEnum.OpUnspecified},
                     {OperationErrorEnum.OpNotSupportedByDevice  , ExcSenseEnum.OpNotSupportedByDevice},
                     {OperationErrorEnum.OpOnSameConnInProgressButDiffDevType  , ExcSenseEnum.OpOnSameConnInProgressButDiffDevType},
                     {OperationErrorEnum.SameOpInProgress  , ExcSenseEnum.SameOpInProgress},
                     {OperationErrorEnum.SameOpInProgressWithDiffDevButOnlyOneOpPerIntfAllowed, ExcSenseEnum.SameOpInProgressWithDiffDevButOnlyOneOpPerIntfAllowed},
                     {OperationErrorEnum.OpInProgressWithNotAllowedConcurency, ExcSenseEnum.OpInProgressWithNotAllowedConcurency},
                     {OperationErrorEnum.OpNotFndByTicket , ExcSenseEnum.OpNotFndByTicket},
                     {OperationErrorEnum.OpQueriedForResultButIsNotInDoneState, ExcSenseEnum.OpQueriedForResultButIsNotInDoneState},



                     {OperationErrorEnum.OpIsChainSuccessorButInvalidRequestDataType, ExcSenseEnum.JoinChainOpFailed},
                     {OperationErrorEnum.OpIsChainSuccessorButAncestorOpNotFoundByTicket, ExcSenseEnum.JoinChainOpFailed},
                     {OperationErrorEnum.OpIsChainSuccessorButAncestorIsNotOfSameDevType, ExcSenseEnum.JoinChainOpFailed},
                     {OperationErrorEnum.OpIsChainSuccessorButAncestorIsNotOfDemandedOpType, ExcSenseEnum.JoinChainOpFailed},
                     {OperationErrorEnum.OpIsChainSuccessorButAncestorDevIdentHasDiffSN, ExcSenseEnum.JoinChainOpFailed},
                     {OperationErrorEnum.OpIsChainSuccessorButAncestorDevConnNotEquals, ExcSenseEnum.JoinChainOpFailed},
                     {OperationErrorEnum.OpIsChainSuccessorButAncestorOpNotDoneYet, ExcSenseEnum.JoinChainOpFailed},
                     {OperationErrorEnum.OpIsChainSuccessorButAncestorOpFailed, ExcSenseEnum.JoinChainOpFailed},
                     {OperationErrorEnum.CannotCancelChainAncestorOpAlreadyUndertakenBySuccessorOp, ExcSenseEnum.CannotCancelChainAncestorOpAlreadyUndertakenBySuccessorOp},
                };

        #endregion
    }
}
