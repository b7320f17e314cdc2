/*
 * Senses of exceptions, each tied to a user message. Members take implicit positional values, so
 * inserting one renumbers every member after it.
 */
namespace Melvitia.Exceptions
{
    /// <summary>
    /// This enumeration defines senses of exceptions, each with its user message (see ExcSenseToString).
    /// </summary>
    public enum ExcSenseEnum
    {
        /// <summary>
        /// Value 0. DevCommErrorEnum.NotAvailable maps here.
        /// </summary>
        NotAvailable,

        // DevCommException assoc
        DevCommFailed_DevNotFnd_TryToOpenCommIntf,
        DevCommFailed_General,
        /// <summary>
        /// Target for DevCommException objects built with a device response code, since that
        /// constructor always sets ErrorResponseFromDevice.
        /// </summary>
        DevCommFailed_DeviceRespondedError,
        ErrResponse_DeviceNotExpected,
        BrnNewYkm2Close_KeyboardConnectedAndSetupActive,
        BrnNewYkm2Close_PCConnectedAndSetupActive,
        BrnNewYkm2Close_WebAppConnectedAndSetupActive,
        BrnNewYkm2Close_WebAppConnectedAndInRecordReadModeActive,
        DowConnKpr_CannotCloseConnAfterKeepingModeBecauseNConfChanged,
        BrnNewYkm01CloseConnAllFlg01_CannotDisableFlag_RecordReadModeActive,
        BrnNewYkm01CloseConnAllFlg01_CannotDisableFlag_PCSetupModeActive,
        BrnNewYkm01_DeviceReportsMemFullButMemoryDownloadedWasntAsWell,
        VerWriteRtc_RtcVerificationFailed,
        DevCommExcError_FailedToResetDevice,
        DevCommExcError_CommOkButUnknownDevDetected,
        DevCommExcError_SecCommBadUsernameOrPasswd,
        DevCommExcError_SecCommCredsNeedEnter,
        DevCommExcError_SecCommNotRequested,

        // OperationException assoc
        BeginOp_NotSpecified,
        /// <summary>
        /// No entry of DevCommErrorToSense.BINDS points at this member or any later one. Those
        /// binds use only NotAvailable and the DevComm group above.
        /// </summary>
        BeginOp_NotSupportedByDevice,
        BeginOp_OprationInProgressOnSameInterface,
        BeginOp_SameOperationOnSameDeviceInProgress,
        BeginOp_SameOperationOnDifferentDeviceInProgress_ButLocked,
        BeginOp_OperationInProgressWithNonConcurrency,
        QueryDoneAndGetResult_TicketNotFound,
        QueryDoneAndGetResult_BadState,
        JoinChainOp_FailedBecauseChainOpFailed,
        CancelChainAncestorOp_SuccessorOpAlreadyCalled_CannotCancelAncestor,

        // CommServiceException assoc
        CS,

        // Service Model assoc
        SM_UNHANDLED,
        SM_CommunicationException,
        SM,

        Ex_Other,
        /// <summary>
        /// Last member; ExcTypeEnum also has a member with this name, but it is a separate enum.
        /// </summary>
        UnknownError
    }

} // namespace Melvitia.Exceptions
