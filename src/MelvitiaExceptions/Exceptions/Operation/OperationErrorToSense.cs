/*
 * Maps each OperationErrorEnum value to an ExcSenseEnum value through one static dictionary behind
 * a singleton indexer. The single instance is built during static initialization, and its
 * constructor checks that the dictionary has exactly one entry per enum name. A mismatch therefore
 * surfaces as a failure the first time the type is used, not at lookup time. The mapping is
 * many-to-one, so a sense cannot be mapped back to a single error.
 */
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
            // A plain dictionary lookup. For example,
            // Instance[OperationErrorEnum.SameOpInProgress] yields
            // BeginOp_SameOperationOnSameDeviceInProgress. A key not present in BINDS throws
            // KeyNotFoundException.
            get { return BINDS[index]; }
        }

        #endregion


        #region Constructors

        private OperationErrorToSense()
        {
            // Compares counts only. The enum has 18 names and BINDS has 18 entries. A duplicate
            // key would already have thrown ArgumentException while the dictionary initializer
            // ran.
            if (BINDS.Count != Enum.GetNames(typeof(OperationErrorEnum)).Length)
            {
                // This runs inside the static initializer, so callers see it wrapped in a
                // TypeInitializationException on first access to the class.
                throw new NotImplementedException("OperationErrorToSense is not complete!");
            }
        }

        #endregion

        #region Singleton pattern

        public static OperationErrorToSense Instance
        {
            get { return instance; }
        }

        #endregion


        #region DataMembers

        /// <summary>
        /// Public and readonly only for the reference, so code holding it can still add or remove
        /// entries after the count check has run.
        /// </summary>
        public static readonly Dictionary<OperationErrorEnum, ExcSenseEnum> BINDS = new Dictionary<OperationErrorEnum, ExcSenseEnum>()
                {
                     {OperationErrorEnum.NotAvailable , ExcSenseEnum.NotAvailable},
                     {OperationErrorEnum.Unspecified  , ExcSenseEnum.BeginOp_NotSpecified},
                     {OperationErrorEnum.OpNotSupportedByDevice  , ExcSenseEnum.BeginOp_NotSupportedByDevice},
                     {OperationErrorEnum.OpOnSameConnInProgressButDiffDevType  , ExcSenseEnum.BeginOp_OprationInProgressOnSameInterface},
                     {OperationErrorEnum.SameOpInProgress  , ExcSenseEnum.BeginOp_SameOperationOnSameDeviceInProgress},
                     {OperationErrorEnum.SameOpInProgressWithDiffDevButOnlyOneOpPerIntfAllowed, ExcSenseEnum.BeginOp_SameOperationOnDifferentDeviceInProgress_ButLocked},
                     {OperationErrorEnum.OpInProgressWithNotAllowedConcurency, ExcSenseEnum.BeginOp_OperationInProgressWithNonConcurrency},
                     {OperationErrorEnum.OpNotFndByTicket , ExcSenseEnum.QueryDoneAndGetResult_TicketNotFound},
                     {OperationErrorEnum.OpQueriedForResultButIsNotInDoneState, ExcSenseEnum.QueryDoneAndGetResult_BadState},



                     {OperationErrorEnum.OpIsChainSuccessorButInvalidRequestDataType, ExcSenseEnum.JoinChainOp_FailedBecauseChainOpFailed},
                     {OperationErrorEnum.OpIsChainSuccessorButAncestorOpNotFoundByTicket, ExcSenseEnum.JoinChainOp_FailedBecauseChainOpFailed},
                     {OperationErrorEnum.OpIsChainSuccessorButAncestorIsNotOfSameDevType, ExcSenseEnum.JoinChainOp_FailedBecauseChainOpFailed},
                     {OperationErrorEnum.OpIsChainSuccessorButAncestorIsNotOfDemandedOpType, ExcSenseEnum.JoinChainOp_FailedBecauseChainOpFailed},
                     {OperationErrorEnum.OpIsChainSuccessorButAncestorDevIdentHasDiffSN, ExcSenseEnum.JoinChainOp_FailedBecauseChainOpFailed},
                     {OperationErrorEnum.OpIsChainSuccessorButAncestorDevConnNotEquals, ExcSenseEnum.JoinChainOp_FailedBecauseChainOpFailed},
                     {OperationErrorEnum.OpIsChainSuccessorButAncestorOpNotDoneYet, ExcSenseEnum.JoinChainOp_FailedBecauseChainOpFailed},
                     {OperationErrorEnum.OpIsChainSuccessorButAncestorOpFailed, ExcSenseEnum.JoinChainOp_FailedBecauseChainOpFailed},
                     {OperationErrorEnum.CannotCancelChainAncestorOpAlreadyUndertakenBySuccessorOp, ExcSenseEnum.CancelChainAncestorOp_SuccessorOpAlreadyCalled_CannotCancelAncestor},
                };

        /// <summary>
        /// Static fields initialize in textual order, so BINDS must stay declared above this line.
        /// If it were moved below, the constructor would read a null BINDS and type initialization
        /// would fail.
        /// </summary>
        private static OperationErrorToSense instance = new OperationErrorToSense();

        #endregion
    }
}
