/*
 * Maps each DevCommErrorEnum code to the ExcSenseEnum sense that carries its user message, using a
 * public static dictionary and a single instance whose indexer reads from it. Static
 * initialization fills the dictionary first and then builds the instance. The instance's
 * constructor checks that the dictionary has as many entries as the enum has names, so a code
 * added without a bind makes the first use of the class fail.
 */
using System;
using System.Collections.Generic;

namespace Melvitia.Exceptions.DevComm
{
    /// <summary>
    /// This class binds DevCommException errors (error codes in DevCommErrorEnum) to ExcSenseEnum.
    /// This class is a Singleton.
    /// </summary>
    public class DevCommErrorToSense
    {
        #region Properties

        /// <summary>
        /// Get error sense
        /// </summary>
        /// <param name="index">error index</param>
        /// <returns>error sense</returns>
        public ExcSenseEnum this[DevCommErrorEnum index]
        {
            // Looks the code up in BINDS: ErrorResponseFromDevice, for example, gives
            // DevCommFailed_DeviceRespondedError. A value with no entry, such as an integer cast
            // outside the enum, throws KeyNotFoundException.
            get { return BINDS[index]; }
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Private, so the static field instance is the only object, built once during static
        /// initialization.
        /// </summary>
        private DevCommErrorToSense()
        {
            // Compares counts only: with 19 names and 19 entries it passes. A repeated key would
            // already have thrown ArgumentException while BINDS was being filled.
            if (BINDS.Count != Enum.GetNames(typeof(DevCommErrorEnum)).Length)
            {
                // Thrown inside the static initializer, so callers see it wrapped in a
                // TypeInitializationException, and the type stays unusable from then on.
                throw new NotImplementedException("DevCommErrorToSense is not complete!");
            }
        }

        #endregion


        #region Singleton pattern

        /// <summary>
        /// Returns the object built at type initialization. No lock is needed, because the runtime
        /// runs static initializers once.
        /// </summary>
        public static DevCommErrorToSense Instance
        {
            get { return instance; }
        }

        #endregion


        #region DataMembers

        /// <summary>
        /// Must stay above instance: static field initializers run in text order, and the
        /// constructor reads BINDS, which would still be null if instance came first.
        /// </summary>
        public static readonly Dictionary<DevCommErrorEnum, ExcSenseEnum> BINDS = new Dictionary<DevCommErrorEnum, ExcSenseEnum>()
                {
                     {DevCommErrorEnum.NotAvailable, ExcSenseEnum.NotAvailable},
                     {DevCommErrorEnum.CannotOpenCommIntf, ExcSenseEnum.DevCommFailed_DevNotFnd_TryToOpenCommIntf},
                     {DevCommErrorEnum.DevCommFailed, ExcSenseEnum.DevCommFailed_General},
                     {DevCommErrorEnum.ErrorResponseFromDevice, ExcSenseEnum.DevCommFailed_DeviceRespondedError},
                     {DevCommErrorEnum.DetectedDifferentDeviceThenExpected, ExcSenseEnum.ErrResponse_DeviceNotExpected},
                     {DevCommErrorEnum.KeyboardSetupActiveDetected, ExcSenseEnum.BrnNewYkm2Close_KeyboardConnectedAndSetupActive},
                     {DevCommErrorEnum.PCSetupActiveDetected, ExcSenseEnum.BrnNewYkm2Close_PCConnectedAndSetupActive},
                     {DevCommErrorEnum.WebSetupActiveDetected, ExcSenseEnum.BrnNewYkm2Close_WebAppConnectedAndSetupActive},
                     {DevCommErrorEnum.RecordReadActiveDetected, ExcSenseEnum.BrnNewYkm2Close_WebAppConnectedAndInRecordReadModeActive},
                     {DevCommErrorEnum.NConfChangedDuringKeepingMode, ExcSenseEnum.DowConnKpr_CannotCloseConnAfterKeepingModeBecauseNConfChanged},
                     {DevCommErrorEnum.UnableToDisableFlagRecordReadActive, ExcSenseEnum.BrnNewYkm01CloseConnAllFlg01_CannotDisableFlag_RecordReadModeActive},
                     {DevCommErrorEnum.UnableToDisableFlagPCSetupActive, ExcSenseEnum.BrnNewYkm01CloseConnAllFlg01_CannotDisableFlag_PCSetupModeActive},
                     {DevCommErrorEnum.DeviceSignalsFullMemButNotFullMemDownloaded, ExcSenseEnum.BrnNewYkm01_DeviceReportsMemFullButMemoryDownloadedWasntAsWell},
                     {DevCommErrorEnum.AfterWriteToRtcVerifFailed, ExcSenseEnum.VerWriteRtc_RtcVerificationFailed},
                     {DevCommErrorEnum.FailedToResetDevice, ExcSenseEnum.DevCommExcError_FailedToResetDevice},
                     {DevCommErrorEnum.CommOkButUnknownDeviceDetected, ExcSenseEnum.DevCommExcError_CommOkButUnknownDevDetected},
                     {DevCommErrorEnum.SecureCommBadUsernameOrPassword, ExcSenseEnum.DevCommExcError_SecCommBadUsernameOrPasswd},
                     {DevCommErrorEnum.SecureCommCredentialsNotEntered, ExcSenseEnum.DevCommExcError_SecCommCredsNeedEnter},
                     {DevCommErrorEnum.SecureCommNotRequestedByDevice, ExcSenseEnum.DevCommExcError_SecCommNotRequested},
                };

        private static DevCommErrorToSense instance = new DevCommErrorToSense();

        #endregion
    }
}
