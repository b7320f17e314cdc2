/*
 * Error codes a DevCommException carries. DevCommErrorToSense.BINDS needs one entry for each
 * member, or first use of that class fails.
 */
namespace Melvitia.Exceptions.DevComm
{
    /// <summary>
    /// This enumeration defines error codes of DevCommException class.
    /// </summary>
    public enum DevCommErrorEnum
    {
        /// <summary>
        /// Value 0, so this is also the value of any DevCommErrorEnum field that was never
        /// assigned.
        /// </summary>
        NotAvailable,
        CannotOpenCommIntf,
        DevCommFailed,
        ErrorResponseFromDevice,
        DetectedDifferentDeviceThenExpected,
        KeyboardSetupActiveDetected,
        PCSetupActiveDetected,
        WebSetupActiveDetected,
        RecordReadActiveDetected,
        NConfChangedDuringKeepingMode,
        UnableToDisableFlagRecordReadActive,
        UnableToDisableFlagPCSetupActive,
        DeviceSignalsFullMemButNotFullMemDownloaded,
        AfterWriteToRtcVerifFailed,
        FailedToResetDevice,
        CommOkButUnknownDeviceDetected,
        SecureCommBadUsernameOrPassword,
        SecureCommCredentialsNotEntered,
        SecureCommNotRequestedByDevice
    }

} // namespace Melvitia.Exceptions.DevComm
