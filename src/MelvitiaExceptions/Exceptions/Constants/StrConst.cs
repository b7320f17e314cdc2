/*
 * Holds shared string constants: exception message texts, the labels and separator lines used to
 * build readable debug dumps of exception chains, and composite format strings with a {0} slot for
 * a nesting level or a position.
 */
using System;

namespace Melvitia.Exceptions.Constants
{
    #region Constants part of class

    public static class StrConst
	{
		#region Public Constants

		// Exceptions
		public const string FixExceptionNull = "Parameter exception must not be null.";
		/// <summary>
		/// Message text for calls that pass the ErrorResponseFromDevice error to the general
		/// factory. DevCommExcDetail documents that the device response code and device type are
		/// meaningful only for that error.
		/// </summary>
		public const string FixExceptionDeviceRespondedError = "When parameter error==ErrorResponseFromDevice call CreateErrorResponse instead of Create.";
		/// <summary>
		/// Parameter name for the index of a related exception, paired with the message below for
		/// when no related exception exists.
		/// </summary>
		public const string FixExceptionRelatedIndex         = "index";
        public const string FixExceptionRelatedNull          = "No related exception exists.";


        // Fixed constants
        public const string FixColonSpace                  = ": ";
		public const string FixDashSpace                   = "- ";
		public const string FixDebugAppendTitlePrefixTOP   = " TOP";
		public const string FixDebugAppendTitlePrefixDETAIL = "DETAIL";
		public const string FixDebugAppendHelpLink         = "HelpLink";
		public const string FixDebugAppendMessage          = "Message";
		public const string FixDebugAppendSource           = "Source";
		public const string FixDebugAppendStackTrace       = "StackTrace";
		public const string FixDebugAppendType             = "Type";
		/// <summary>
		/// Labels that name the generic WCF FaultException types by their type text for debug
		/// output. They are plain strings and are not type references.
		/// </summary>
		public const string FixDebugCommunicationException = "FaultException<System.ServiceModel.CommunicationException>";
		public const string FixDebugExceptionDetail        = "FaultException<System.ServiceModel.ExceptionDetail>";
		/// <summary>
		/// A separator line of hash characters for setting blocks apart in debug text.
		/// </summary>
		public const string FixDebugLine = "############################################################";
		public const string FixDebugTopMostException = "Top most exception";
		public const string FixDebugAppendDevCommExcError     = "DevCommException.Error";
		public const string FixDebugAppendDevCommExcErrorCode = "DevCommException.DeviceErrorResponseCode";
		public const string FixDebugAppendOpExcError      = "OperationException.Error";
		public const string FixCommServiceFaultDetail     = "CommServiceFaultDetail";
		public const string FixException       = "Exception";
		public const string FixFaultException  = "FaultException";
		public const string FixExceptionDetail = "ExceptionDetail";
		/// <summary>
		/// Messages for binding tables whose entry count does not match their enum.
		/// OperationErrorToSense's constructor performs this kind of count check, though it uses
		/// its own literal text.
		/// </summary>
		public const string FixExceptionDevCommErrSenseRefs = "DEVCOMMERR_SENSE_BINDS is not complete!";
		public const string FixExceptionOpErrSenseRefs      = "OPERR_SENSE_BINDS is not complete!";
		public const string FixExceptionSenseMsgs           = "SENSE_MSGS is not complete!";



        // Format strings
        public const string FmtDebugAppendInnerExcLevel         = "Inner exception level ({0})";
		/// <summary>
		/// The {0} slot takes the zero-based position used with GetRelatedException, while the
		/// format above takes the depth in the inner exception chain.
		/// </summary>
		public const string FmtDebugAppendDevCommExcPosition    = "DevCommExc Related exception position ({0})";



		#endregion
	}

	#endregion
}
