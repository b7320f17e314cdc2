using System;
using System.Collections.Generic;
using System.Linq;
using Melvitia.Exceptions.Operation;
using Melvitia.Exceptions.DevComm;

namespace Melvitia.Exceptions
{
    /// <summary>
    /// Translator from Sense enum to user message
    /// </summary>
    public class ExcSenseToString
    {
        /// <summary>
        /// Method to get user message from Sense enum (this localizates the string)
        /// </summary>
        /// <param name="index">Exception sense</param>
        /// <returns>suitable string for user</returns>
        public string this[ExcSenseEnum index]
        {
            // This throws KeyNotFoundException only for a value that is not a defined enum member.
            // The constructor check has already guaranteed that every defined member has a
            // message.
            get { return BINDS[index]; }
        }

        /// <summary>
        /// Private constructor, to test dictionary consistency
        /// </summary>
        private ExcSenseToString() {
            // A count match is enough to prove full coverage. The initializer throws
            // ArgumentException on a duplicate key, so BINDS never holds the same enum value
            // twice. For example, adding a new ExcSenseEnum member without adding its entry gives
            // a count that is one short. The exception is thrown during static initialization, so
            // the first access to the class fails with TypeInitializationException. An enum that
            // has two names for the same value would also break this count rule.
            if (BINDS.Count != Enum.GetNames(typeof(ExcSenseEnum)).Length) throw new NotImplementedException("ExcSenseToString is not complete!");
        }

        /// <summary>
        /// Instance property
        /// </summary>
        public static ExcSenseToString Instance { get { return instance; } }

        /// <summary>
        /// Dictionary binding enum to appropriate message. Used in <see cref="Instance"/>.
        /// </summary>
        public static readonly Dictionary<ExcSenseEnum, string> BINDS = new Dictionary<ExcSenseEnum, string>()
        {
            {ExcSenseEnum.NotAvailable, Resources.StrLocal.FixNotAvailable},

            // DevCommException assoc
            { ExcSenseEnum.DevCommFailed_DevNotFnd_TryToOpenCommIntf, Resources.StrLocal.FixExcCSDev_CannotOpenCommIntf}, //assoc with DevCommErrorResponseCodes.ERROR_216_DEVICE_NOT_FOUND, DevCommErrorResponseCodes.ERROR_2_SERIALPORTINUSE

            //! This does not have DevCommErrorResponseCodes case
            { ExcSenseEnum.DevCommFailed_General, Resources.StrLocal.FixExcCSDev_DevCommFailed},
            { ExcSenseEnum.DevCommFailed_DeviceRespondedError, Resources.StrLocal.FmtExcCSDev_DeviceRespondedError}, //hlavni response code issue
            { ExcSenseEnum.ErrResponse_DeviceNotExpected, Resources.StrLocal.FixExcCSDev_DetectedDifferentDeviceThenExpected},

            { ExcSenseEnum.BrnNewYkm2Close_KeyboardConnectedAndSetupActive, Resources.StrLocal.FixExcCSDev_KeyboardSetupActiveDetected},
            { ExcSenseEnum.BrnNewYkm2Close_PCConnectedAndSetupActive, Resources.StrLocal.FixExcCSDev_PCSetupActiveDetected},
            { ExcSenseEnum.BrnNewYkm2Close_WebAppConnectedAndSetupActive, Resources.StrLocal.FixExcCSDev_WebSetupActiveDetected},
            { ExcSenseEnum.BrnNewYkm2Close_WebAppConnectedAndInRecordReadModeActive , Resources.StrLocal.FixExcCSDev_RecordReadActiveDetected},
            { ExcSenseEnum.DowConnKpr_CannotCloseConnAfterKeepingModeBecauseNConfChanged, Resources.StrLocal.FixExcCSDev_NConfChangedDuringKeepingMode},

            { ExcSenseEnum.BrnNewYkm01CloseConnAllFlg01_CannotDisableFlag_RecordReadModeActive, Resources.StrLocal.FixExcCSDev_UnableToDisableFlagRecordReadActive},
            { ExcSenseEnum.BrnNewYkm01CloseConnAllFlg01_CannotDisableFlag_PCSetupModeActive, Resources.StrLocal.FixExcCSDev_UnableToDisableFlagPCSetupActive},

            { ExcSenseEnum.BrnNewYkm01_DeviceReportsMemFullButMemoryDownloadedWasntAsWell, Resources.StrLocal.FixExcCSDev_DeviceSignalsFullMemButNotFullMemDownloaded},
            { ExcSenseEnum.VerWriteRtc_RtcVerificationFailed, Resources.StrLocal.FixExcCSDev_AfterWriteToRtcVerifFailed},
            { ExcSenseEnum.DevCommExcError_FailedToResetDevice, Resources.StrLocal.FixExcCSDev_CommServiceDevCommExc_FailedToResetDevice},
            { ExcSenseEnum.DevCommExcError_CommOkButUnknownDevDetected, Resources.StrLocal.FixExcCSDev_CommServiceDevCommExc_CommOkButUnknownDeviceDetected},
            { ExcSenseEnum.DevCommExcError_SecCommBadUsernameOrPasswd, Resources.StrLocal.FixExcCSDev_CommServiceDevCommExc_SecureCommBadUsernameOrPassword},
            { ExcSenseEnum.DevCommExcError_SecCommCredsNeedEnter, Resources.StrLocal.FixExcCSDev_CommServiceDevCommExc_SecureCommCredentialsNotEntered},
            { ExcSenseEnum.DevCommExcError_SecCommNotRequested, Resources.StrLocal.FixExcCSDev_CommServiceDevCommExc_SecureCommNotRequestedByDevice},



            //// OperationException assoc
            { ExcSenseEnum.BeginOp_NotSpecified, Resources.StrLocal.FixExcCSOp_Unspecified}, // assoc with  Error_Unspecified
            { ExcSenseEnum.BeginOp_NotSupportedByDevice, Resources.StrLocal.FixExcCSOp_OpNotSupportedByDevice}, // assoc with  Error_OperationNotSupportedByDevice
            { ExcSenseEnum.BeginOp_OprationInProgressOnSameInterface, Resources.StrLocal.FixExcCSOp_OpOnSameConnInProgressButDiffDevType}, // assoc with  Error_OperationInProgressByDifferentDeviceButConnectionInProgress
            { ExcSenseEnum.BeginOp_SameOperationOnSameDeviceInProgress, Resources.StrLocal.FixExcCSOp_SameOpInProgress}, // assoc with  Error_SameOperationInProgress
            { ExcSenseEnum.BeginOp_SameOperationOnDifferentDeviceInProgress_ButLocked, Resources.StrLocal.FixExcCSOp_SameOpInProgressWithDiffDevButOnlyOneOpPerIntfAllowed}, // assoc with  Error_SameOperationInProgress
            { ExcSenseEnum.BeginOp_OperationInProgressWithNonConcurrency, Resources.StrLocal.FixExcCSOp_OpInProgressWithNotAllowedConcurency}, // assoc with  Error_OperationWithConcurencyTypeNoneInProgress
            { ExcSenseEnum.QueryDoneAndGetResult_TicketNotFound,Resources.StrLocal.FixExcCSOp_OpNotFndByTicket}, // assoc with Error_OperationForTicket_NotFound_UseBeginOperation

            { ExcSenseEnum.QueryDoneAndGetResult_BadState,Resources.StrLocal.FixExcCSOp_OpQueriedForResultButIsNotInDoneState},
            { ExcSenseEnum.JoinChainOp_FailedBecauseChainOpFailed, Resources.StrLocal.FixExcCSOp_JoinChainOpFailed},
            { ExcSenseEnum.CancelChainAncestorOp_SuccessorOpAlreadyCalled_CannotCancelAncestor, Resources.StrLocal.FixExcCSOp_CannotCancelChainAncestorOpAlreadyUndertakenBySuccessorOp},

            ////! CommServiceException assoc
            { ExcSenseEnum.CS, Resources.StrLocal.FixExcCS }, // assoc with exception CommServiceException

            ////! Service Model assoc
            { ExcSenseEnum.SM_UNHANDLED , Resources.StrLocal.FixExcSMUnhandled }, // sever sided exc

            { ExcSenseEnum.SM_CommunicationException , Resources.StrLocal.FixExcSMComm }, // assoc with exception CommunicationException

            { ExcSenseEnum.SM, Resources.StrLocal.FixExcSM}, // assoc with exceptions Faulted, Fault, FaultException

            { ExcSenseEnum.Ex_Other, Resources.StrLocal.FixExc }, //assoc with any general Exception

            { ExcSenseEnum.UnknownError, Resources.StrLocal.FixUnknownErrorNull }   //! unknown or meaningless error 
        };
            
        /// <summary>
        /// Static fields are initialized in the order they appear in the file, so this line must
        /// stay below BINDS. If it were moved above, the constructor would run while BINDS is still
        /// null and throw NullReferenceException.
        /// </summary>
        private static ExcSenseToString instance = new ExcSenseToString();
    }
}
