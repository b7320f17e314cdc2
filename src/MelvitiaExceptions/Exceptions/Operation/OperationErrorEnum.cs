/*
 * Lists the error codes an OperationException can carry. The members are numbered from 0 in order,
 * so NotAvailable is 0 and Unspecified is 1. OperationErrorToSense requires a binding for each
 * member, so adding a member without adding one to BINDS makes that singleton's construction
 * throw.
 */
namespace Melvitia.Exceptions.Operation
{
    /// <summary>
    /// This enumeration defines error codes of OperationException class.
    /// </summary>
    public enum OperationErrorEnum
    {
        NotAvailable,
        /// <summary>
        /// The error given by the message-only OperationException constructor.
        /// </summary>
        Unspecified,
        OpNotSupportedByDevice,
        OpOnSameConnInProgressButDiffDevType,
        SameOpInProgress,
        SameOpInProgressWithDiffDevButOnlyOneOpPerIntfAllowed,
        OpInProgressWithNotAllowedConcurency,
        OpNotFndByTicket,
        OpQueriedForResultButIsNotInDoneState,
        /// <summary>
        /// The members from here through OpIsChainSuccessorButAncestorOpFailed all map to the same
        /// JoinChainOp sense in OperationErrorToSense.
        /// </summary>
        OpIsChainSuccessorButInvalidRequestDataType,
        OpIsChainSuccessorButAncestorOpNotFoundByTicket,
        OpIsChainSuccessorButAncestorIsNotOfSameDevType,
        OpIsChainSuccessorButAncestorIsNotOfDemandedOpType,
        OpIsChainSuccessorButAncestorDevIdentHasDiffSN,
        OpIsChainSuccessorButAncestorDevConnNotEquals,
        OpIsChainSuccessorButAncestorOpNotDoneYet,
        OpIsChainSuccessorButAncestorOpFailed,
        CannotCancelChainAncestorOpAlreadyUndertakenBySuccessorOp
    }

} // namespace Melvitia.Exceptions.Operation
