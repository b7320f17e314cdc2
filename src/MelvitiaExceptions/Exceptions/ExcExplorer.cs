/*
 * Wraps a caught exception, classifies it once in the constructor into an ExcTypeEnum, and from
 * that classification builds a short user message, a list of all messages, a full debug dump and
 * the DevComm or Operation error codes. WCF faults carrying a CommServiceFaultDetail and the
 * matching exceptions thrown in process are handled in parallel branches, so the same DevComm or
 * Operation error yields the same text whichever way it arrives. Message text comes from the
 * ExcTypeToSense, DevCommErrorToSense and OperationErrorToSense tables, turned into strings
 * through ExcSenseToString. The static helpers walk inner-exception chains, device related
 * exceptions and aggregated exceptions recursively, and each one returns a string.
 */
using System;
using System.Linq;
using System.Text;
using System.ServiceModel;
using Melvitia.StringUtils;
using Melvitia.Exceptions.Common;
using Melvitia.Exceptions.DevComm;
using Melvitia.Exceptions.Operation;

namespace Melvitia.Exceptions
{
    /// <summary>
    /// Service specific debug helper class.
    /// Helper for clients who are catching <see cref="Exception"/> exceptions. Not only FaultException
    /// </summary>
    public class ExcExplorer
    {
        // Very specific helpers
        private const int INDENT_VALUES = 2;
        /// <summary>
        /// Extra indentation per nesting level for related and inner exception blocks in the debug
        /// dump, while INDENT_VALUES indents each value under its label.
        /// </summary>
        private const int INDENT_RELATED_EXCS = 4;

        /// <summary>
        /// The order of tests matters: FaultException&lt;T&gt; derives from FaultException, so the
        /// typed fault checks must come before the plain FaultException check, or every typed fault
        /// would be classified as FaultException. A null e matches no test and ends as
        /// OtherException.
        /// </summary>
        public ExcExplorer(Exception e)
        {
            Exc = e;
            if (e is FaultException<CommServiceFaultDetail>)
            {
                // The runtime type of the detail, not the fault's type argument, chooses between
                // DevComm, Operation and plain CommService; a null Detail falls through to
                // CommServiceException.
                CommServiceFaultDetail detail = (e as FaultException<CommServiceFaultDetail>).Detail;
                if (detail is DevCommExcDetail) ExcType = ExcTypeEnum.DevCommException;
                else if (detail is OperationExcDetail) ExcType = ExcTypeEnum.OperationException;
                else ExcType = ExcTypeEnum.CommServiceException;
            }
            else if (e is FaultException<ExceptionDetail>) ExcType = ExcTypeEnum.FaultExceptionExcDetail;
            else if (e is FaultException<CommunicationException>) ExcType = ExcTypeEnum.FaultExceptionCommException;
            else if (e is FaultException) ExcType = ExcTypeEnum.FaultException;
            else if (e is CommServiceException)
            {
                // The more specific types are tested first; a CommServiceException that is neither
                // stays CommServiceException.
                if (e is DevCommException) ExcType = ExcTypeEnum.DevCommException;
                else if (e is OperationException) ExcType = ExcTypeEnum.OperationException;
                else ExcType = ExcTypeEnum.CommServiceException;
            }
            else ExcType = ExcTypeEnum.OtherException;
        }
        
        /// <summary> Source exception. </summary>
        public Exception Exc { get; private set; }

        /// <summary> Type (assuming catching <see cref="Exception"/> exceptions). </summary>
        public ExcTypeEnum ExcType { get; private set; }

        /// <summary>
        /// Message suitable to show to normal user.
        /// </summary>
        public string UserMessage
        {
            // Builds a two-part text: a localized sense message and, on the next line, the
            // exception's own message from TopMessage. For example, a plain FaultException maps to
            // sense SM, so the result is the SM string, a line break and Exc.Message.
            get
            {
                if (Exc == null) return Resources.StrLocal.FixExcCannotGetInfoBecauseNull;

                string senseBased;
                // Types with a fixed sense take their text straight from the table; in the shown
                // ExcTypeToSense table only DevCommException and OperationException map to
                // NotAvailable, and those need their concrete error code to choose a sense.
                if (ExcTypeToSense.Instance[ExcType] != ExcSenseEnum.NotAvailable)
                {
                    senseBased = ExcSenseToString.Instance[ExcTypeToSense.Instance[ExcType]];
                }
                else
                {
                    if (Exc is FaultException<CommServiceFaultDetail>)
                    {
                        if (ExcType == ExcTypeEnum.DevCommException)
                        {
                            // The cast holds because the constructor sets DevCommException for a
                            // fault only when its detail is a DevCommExcDetail.
                            DevCommExcDetail det = (DevCommExcDetail)(Exc as FaultException<CommServiceFaultDetail>).Detail;
                            string devCommBasedHelper = ExcSenseToString.Instance[DevCommErrorToSense.Instance[det.Error]];
                            // The DeviceRespondedError text is a format string; the device
                            // response code, rendered for the device type, is inserted into its
                            // placeholder. Other senses are used as they are.
                            if (DevCommErrorToSense.Instance[det.Error] == ExcSenseEnum.DevCommFailed_DeviceRespondedError)
                            {
                                devCommBasedHelper = string.Format(devCommBasedHelper, DevErrorResponseCodes.ToString(det.DeviceErrorResponseCode, det.DevTypeForDevErrorResponse));
                            }
                            senseBased = devCommBasedHelper;
                        }
                        else if (ExcType == ExcTypeEnum.OperationException)
                        {
                            senseBased = ExcSenseToString.Instance[OperationErrorToSense.Instance[((Exc as FaultException<CommServiceFaultDetail>).Detail as OperationExcDetail).Error]];
                        }
                        else
                        {
                            // Reached when a CommServiceFaultDetail fault has a type whose sense
                            // is NotAvailable but which is neither DevComm nor Operation.
                            throw new NotImplementedException(string.Format(Resources.StrLocal.FmtExcUserMessageNotImplemented, ExcType));
                        }
                    }
                    else if (Exc is CommServiceException)
                    {
                        if (ExcType == ExcTypeEnum.DevCommException)
                        {
                            // Same lookup and formatting as the fault branch above, read from the
                            // exception object instead of the fault detail.
                            DevCommException devExc = (DevCommException)Exc;
                            string devCommBasedHelper = ExcSenseToString.Instance[DevCommErrorToSense.Instance[devExc.Error]];
                            if (DevCommErrorToSense.Instance[devExc.Error] == ExcSenseEnum.DevCommFailed_DeviceRespondedError)
                            {
                                devCommBasedHelper = string.Format(devCommBasedHelper, DevErrorResponseCodes.ToString(devExc.DeviceErrorResponseCode, devExc.DevTypeForDevErrorResponse));
                            }
                            senseBased = devCommBasedHelper;
                        }
                        else if (ExcType == ExcTypeEnum.OperationException)
                        {
                            senseBased = ExcSenseToString.Instance[OperationErrorToSense.Instance[(Exc as OperationException).Error]];
                        }
                        else
                        {
                            throw new NotImplementedException(string.Format(Resources.StrLocal.FmtExcUserMessageNotImplemented, ExcType));
                        }
                    }
                    else
                    {
                        // The type's sense is NotAvailable, but Exc is neither a
                        // CommServiceFaultDetail fault nor a CommServiceException.
                        throw new NotImplementedException(string.Format(Resources.StrLocal.FmtExcUserMessageTypeMismatch, ExcType));
                    }
                }

                // The technical message goes on its own line below the sense text and is left out
                // when it is empty.
                string exceptionBased = TopMessage();
                if (exceptionBased != string.Empty)
                {
                    return new StringBuilder(senseBased).AppendLine().Append(exceptionBased).ToString();
                }
                else
                {
                    return senseBased;
                }
            }
        }
        /// <summary>
        /// Message suitable to show to normal user with all messages in exceptions shown.
        /// </summary>
        public string UserMessageWithAllMessages
        {
            get
            {
                // Without this early return a null Exc would produce the null-info text twice,
                // once from UserMessage and once from AllMessages.
                if (Exc == null) return Resources.StrLocal.FixExcCannotGetInfoBecauseNull;
                return new StringBuilder()
                                            .AppendLine(UserMessage)
                                            .AppendLine(AllMessages)
                                            .ToString();
            }
        }

        /// <summary>
        /// Message suitable to show to debugger.
        /// </summary>
        public string FullDebug
        {
            get
            {
                if (Exc == null) return Resources.StrLocal.FixExcCannotGetInfoBecauseNull;

                // Starts with a title block; the branches below either append to it or replace it.
                string res = GetDebugTitle("Top most exception");

                // For a CommServiceFaultDetail fault the detail is dumped here and, because the
                // chain below starts with a separate if, its final else also appends the dump of
                // the fault exception itself.
                if (Exc is FaultException<CommServiceFaultDetail>)
                {
                    res += GetCommServiceFaultDetailAllDebug((Exc as FaultException<CommServiceFaultDetail>).Detail, 1, 0);
                }
                if (Exc is FaultException<ExceptionDetail>)
                {
                    // Assignment, not append: the title block is replaced by
                    // GetFaultExceptionTopDebug, which supplies its own TOP and DETAIL titles, and
                    // the ExceptionDetail chain follows.
                    res  = GetFaultExceptionTopDebug(Exc as FaultException, "FaultException<System.ServiceModel.ExceptionDetail>")
                         + GetServiceModelFaultDetailAllDebug((Exc as FaultException<ExceptionDetail>).Detail, 1);
                }
                else if (Exc is FaultException<CommunicationException>)
                {
                    // Same pattern for a CommunicationException detail, which is itself an
                    // exception and so goes through GetExcAllDebug.
                    res = GetFaultExceptionTopDebug(Exc as FaultException, "FaultException<System.ServiceModel.CommunicationException>")
                        + GetExcAllDebug((Exc as FaultException<CommunicationException>).Detail, 1, 0);
                }
                else
                {
                    res += GetExcAllDebug(Exc, 1, 0);
                }
                StringBuilder sb = new StringBuilder();
                // Ends with the resolved sense as text and enum name, e.g. the SM string followed
                // by "(SM)" for a plain FaultException.
                sb.AppendLine("ExcSense").AppendTextWithIndent(string.Format("{0} ({1})", ExcSenseToString.Instance[ExcSense], ExcSense));
                res += sb.ToString();
                return res;
            }
        }

        /// <summary>
        /// Reads the error code from whichever carrier it came in, and any other type gives
        /// NotAvailable. The casts rely on the constructor, which sets DevCommException only when
        /// the detail or exception really is of that type.
        /// </summary>
        public DevCommErrorEnum DevCommExcError 
        { get
            {
                if (ExcType == ExcTypeEnum.DevCommException)
                {
                    if (Exc is FaultException<CommServiceFaultDetail>)
                    {
                        return ((Exc as FaultException<CommServiceFaultDetail>).Detail as DevCommExcDetail).Error;
                    }
                    else 
                    {
                        return (Exc as DevCommException).Error; 
                    }
                }
                else return DevCommErrorEnum.NotAvailable;
            }
        }

        public OperationErrorEnum OperationExcError
        {
            get
            {
                // Same rule as DevCommExcError: the constructor sets OperationException only for
                // an OperationExcDetail or OperationException, so the casts below hold.
                if (ExcType == ExcTypeEnum.OperationException)
                {
                    if (Exc is FaultException<CommServiceFaultDetail>)
                    {
                        return ((Exc as FaultException<CommServiceFaultDetail>).Detail as OperationExcDetail).Error;
                    }
                    else
                    {
                        return (Exc as OperationException).Error;
                    }
                }
                else return OperationErrorEnum.NotAvailable;
            }
        }

        public ExcSenseEnum ExcSense
        {
            get
            {
                // Resolves the sense in two stages: the per-type sense from ExcTypeToSense, or,
                // where that is NotAvailable, the per-error sense from the DevComm or Operation
                // error code. UserMessage performs the same resolution inline.
                if (ExcTypeToSense.Instance[ExcType] != ExcSenseEnum.NotAvailable)
                {
                    return ExcTypeToSense.Instance[ExcType];
                }
                else if (ExcType == ExcTypeEnum.DevCommException)
                {
                    return DevCommErrorToSense.Instance[DevCommExcError];
                }
                else if (ExcType == ExcTypeEnum.OperationException)
                {
                    return OperationErrorToSense.Instance[OperationExcError];
                }
                else 
                {
                    // Any type newly mapped to NotAvailable in ExcTypeToSense needs a branch here
                    // and in UserMessage.
                    throw new NotImplementedException("ExcExplorer.ExcSense not implemented.");
                }
            }
        }
        #region  Helpers

        /// <summary>
        /// Take only top level message to inform user (for <see cref="UserMessage"/>)
        /// </summary>
        /// <returns>message</returns>
        private string TopMessage()
        {
            if (Exc == null) return Resources.StrLocal.FixExcCannotGetInfoBecauseNull;

            // For the CommService family a fault carries the server exception's data in its
            // detail, as ExcHelper.ExceptionToDetail builds it, so the detail message is used; an
            // exception thrown in process gives its own message.
            if (ExcType == ExcTypeEnum.DevCommException || ExcType == ExcTypeEnum.OperationException || ExcType == ExcTypeEnum.CommServiceException)
            {
                if (Exc is FaultException<CommServiceFaultDetail>)
                {
                    return (Exc as FaultException<CommServiceFaultDetail>).Detail.Message;
                }
                else
                {
                    return Exc.Message;
                }
            }
            else if (ExcType == ExcTypeEnum.FaultExceptionExcDetail)
            {
                // Joins the two as "fault message: detail message".
                return Exc.Message + ": " + (Exc as FaultException<ExceptionDetail>).Detail.Message;
            }
            else if (ExcType == ExcTypeEnum.FaultExceptionCommException)
            {
                return Exc.Message + ": " + (Exc as FaultException<CommunicationException>).Detail.Message;
            }
            else if (ExcType == ExcTypeEnum.FaultException)
            {
                // A plain FaultException and any other type both give just the exception message.
                return Exc.Message;
            }
            else
            {
                return Exc.Message;
            }
        }

        /// <summary>
        /// Message to inform user (for <see cref="UserMessageWithAllMessages"/>)
        /// </summary>
        /// <returns>message</returns>
        private string AllMessages
        {
            get
            {
                if (Exc == null) return Resources.StrLocal.FixExcCannotGetInfoBecauseNull;

                if (Exc is FaultException<CommServiceFaultDetail>)
                {
                    // Lists only the detail chain, without the fault's own message, while the two
                    // branches below put the fault message on its own line first.
                    return GetCommServiceFaultDetailAllMessages((Exc as FaultException<CommServiceFaultDetail>).Detail);
                }
                else if (Exc is FaultException<ExceptionDetail>)
                {
                    return Exc.Message + Environment.NewLine + GetServiceModelFaultDetailAllMessages((Exc as FaultException<ExceptionDetail>).Detail);
                }
                else if (Exc is FaultException<CommunicationException>)
                {
                    return Exc.Message + Environment.NewLine + GetExcAllMessages((Exc as FaultException<CommunicationException>).Detail);
                }
                else
                {
                    // Also covers exceptions thrown in process, including CommServiceException and
                    // its subtypes.
                    return GetExcAllMessages(Exc);
                }
            }
        }

        /// <summary>
        /// Lists the detail's message as a "- " item, then each related DevComm detail recursively,
        /// indented by INDENT_VALUES under its parent, then the inner detail chain at the same
        /// level. For a detail A with related R and inner B, the order is A, then R indented, then
        /// B.
        /// </summary>
        private static string GetCommServiceFaultDetailAllMessages(CommServiceFaultDetail detail)
        {
            if (detail == null) return string.Format(Resources.StrLocal.FmtExcCannotGetInfoBecauseNull, "CommServiceFaultDetail");
            StringBuilder sb = new StringBuilder();
            sb.AppendListItem("- ", detail.Message);

            // Only a DevCommExcDetail has related exceptions; a null list is skipped.
            if (detail is DevCommExcDetail && (detail as DevCommExcDetail).RelatedExceptions != null)
            {
                foreach (DevCommExcDetail relExc in (detail as DevCommExcDetail).RelatedExceptions)
                {
                    sb.AppendTextWithIndent(GetCommServiceFaultDetailAllMessages(relExc), INDENT_VALUES);
                }
            }

            if (detail.InnerException != null)
            {
                sb.Append(GetCommServiceFaultDetailAllMessages(detail.InnerException));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same listing for a WCF ExceptionDetail, which has an inner chain but no related
        /// exceptions.
        /// </summary>
        private static string GetServiceModelFaultDetailAllMessages(ExceptionDetail detail)
        {
            if (detail == null) return string.Format(Resources.StrLocal.FmtExcCannotGetInfoBecauseNull, "ExceptionDetail");
            StringBuilder sb = new StringBuilder();
            sb.AppendListItem("- ", detail.Message);
            if (detail.InnerException != null)
            {
                sb.Append(GetServiceModelFaultDetailAllMessages(detail.InnerException));
            }
            return sb.ToString();
        }


        /// <summary>
        /// Counterpart for exceptions thrown in process: related exceptions are read by index
        /// through RelatedExceptionsCount and GetRelatedException. Only the InnerException chain is
        /// followed; AggregateException.InnerExceptions is not walked here, unlike in
        /// GetExcAllDebug.
        /// </summary>
        private static string GetExcAllMessages(Exception e)
        {
            if (e == null ) return string.Format(Resources.StrLocal.FmtExcCannotGetInfoBecauseNull, "Exception");
            StringBuilder sb = new StringBuilder();
            sb.AppendListItem("- ", e.Message);

            if (e is DevCommException && (e as DevCommException).RelatedExceptionsCount() > 0)
            {
                var devExc = e as DevCommException;
                for (int i = 0; i < devExc.RelatedExceptionsCount(); i++)
                {
                    sb.AppendTextWithIndent(GetExcAllMessages(devExc.GetRelatedException(i)), INDENT_VALUES);
                }
            }

            if (e.InnerException != null)
            {
                sb.Append(GetExcAllMessages(e.InnerException));
            }
            return sb.ToString();
        }
        #endregion

        #region FullDebug helpers
        /// <summary>
        /// Dumps one detail as labelled fields, then its related and inner details recursively.
        /// innerExcLevel numbers the inner-chain titles; indentLevel counts related nesting and
        /// sets the offset of nested blocks to indentLevel * INDENT_RELATED_EXCS.
        /// </summary>
        private static string GetCommServiceFaultDetailAllDebug(CommServiceFaultDetail detail, int innerExcLevel, int indentLevel)
        {
            if (detail == null) return string.Format(Resources.StrLocal.FmtExcCannotGetInfoBecauseNull, "CommServiceFaultDetail");
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Type").AppendTextWithIndent(detail.Type, INDENT_VALUES);
            sb.AppendLine("Message").AppendTextWithIndent(detail.Message, INDENT_VALUES);
            sb.AppendLine("StackTrace").AppendTextWithIndent(detail.StackTrace, INDENT_VALUES);
            if (detail is DevCommExcDetail)
            {
                var dexc = detail as DevCommExcDetail;
                sb.AppendLine("DevCommException.Error").AppendTextWithIndent(dexc.Error.ToString(), INDENT_VALUES);
                sb.AppendLine("DevCommException.DeviceErrorResponseCode").AppendTextWithIndent(DevErrorResponseCodes.ToString(dexc.DeviceErrorResponseCode, dexc.DevTypeForDevErrorResponse), INDENT_VALUES);
                if (dexc.RelatedExceptions != null)
                {
                    // Positions start at 1, and each related detail's recursive call receives its
                    // position as innerExcLevel, so inner numbering inside a related detail starts
                    // there: the first inner title of the second related detail reads level (2).
                    int position = 1;
                    foreach (DevCommExcDetail relExc in dexc.RelatedExceptions)
                    {
                        // Related blocks sit one level deeper than the current one: offset 4 at
                        // the top level (0 * 4 + 4) and 8 one related level down (1 * 4 + 4).
                        sb.AppendTextWithIndent(GetDebugTitle(string.Format("DevCommExc Related exception position ({0})", position)), indentLevel * INDENT_RELATED_EXCS + INDENT_RELATED_EXCS);
                        sb.AppendTextWithIndent(GetCommServiceFaultDetailAllDebug(relExc, position, indentLevel + 1), indentLevel * INDENT_RELATED_EXCS + INDENT_RELATED_EXCS);
                        position++;
                    }
                }
            }
            if (detail is OperationExcDetail)
            {
                var oexc = detail as OperationExcDetail;
                sb.AppendLine("OperationException.Error").AppendTextWithIndent(oexc.Error.ToString(), INDENT_VALUES);
            }
            if (detail.InnerException != null)
            {
                // Inner details keep the current indentLevel, so an inner chain reads as a flat
                // run of numbered levels; the level is incremented before the recursive call so
                // the next inner title shows n + 1.
                sb.AppendTextWithIndent(GetDebugTitle(string.Format("Inner exception level ({0})", innerExcLevel)), indentLevel*INDENT_RELATED_EXCS);
                innerExcLevel++;
                sb.AppendTextWithIndent(GetCommServiceFaultDetailAllDebug(detail.InnerException, innerExcLevel, indentLevel), indentLevel * INDENT_RELATED_EXCS);
            }
            return sb.ToString();
        }

        private static string GetServiceModelFaultDetailAllDebug(ExceptionDetail detail, int innerExcLevel)
        {
            if (detail == null) return string.Format(Resources.StrLocal.FmtExcCannotGetInfoBecauseNull, "ExceptionDetail");
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Type").AppendTextWithIndent(detail.Type, INDENT_VALUES);
            sb.AppendLine("Message").AppendTextWithIndent(detail.Message, INDENT_VALUES);
            sb.AppendLine("HelpLink").AppendTextWithIndent(detail.HelpLink, INDENT_VALUES);
            sb.AppendLine("StackTrace").AppendTextWithIndent(detail.StackTrace, INDENT_VALUES);
            if (detail.InnerException != null)
            {
                // The inner chain of a WCF ExceptionDetail is appended without indentation; only
                // the level number in the title changes.
                sb.Append(GetDebugTitle(string.Format("Inner exception level ({0})", innerExcLevel)));
                innerExcLevel++;
                sb.AppendLine(GetServiceModelFaultDetailAllDebug(detail.InnerException, innerExcLevel));
            }
            return sb.ToString();
        }

        private static string GetExcAllDebug(Exception exc, int innerExcLevel, int indentLevel)
        {
            if (exc == null) return string.Format(Resources.StrLocal.FmtExcCannotGetInfoBecauseNull, "Exception");
            StringBuilder sb = new StringBuilder();
            // Fullest dump of the helpers: type, message, help link, source and stack trace, then
            // DevComm and Operation fields, the inner chain, and finally each exception of an
            // AggregateException.
            sb.AppendLine("Type").AppendTextWithIndent(exc.GetType().ToString(), INDENT_VALUES);
            sb.AppendLine("Message").AppendTextWithIndent(exc.Message, INDENT_VALUES);
            sb.AppendLine("HelpLink").AppendTextWithIndent(exc.HelpLink, INDENT_VALUES);
            sb.AppendLine("Source").AppendTextWithIndent(exc.Source, INDENT_VALUES);
            sb.AppendLine("StackTrace").AppendTextWithIndent(exc.StackTrace, INDENT_VALUES);

            if (exc is DevCommException)
            {
                var dexc = exc as DevCommException;
                sb.AppendLine("DevCommException.Error").AppendTextWithIndent(dexc.Error.ToString(), INDENT_VALUES);
                sb.AppendLine("DevCommException.DeviceErrorResponseCode").AppendTextWithIndent(DevErrorResponseCodes.ToString(dexc.DeviceErrorResponseCode, dexc.DevTypeForDevErrorResponse), INDENT_VALUES);
                if (dexc.RelatedExceptionsCount() > 0)
                {
                    int position = 1;
                    for (int i = 0; i < dexc.RelatedExceptionsCount(); i++)
                    {
                        sb.AppendTextWithIndent(GetDebugTitle(string.Format("DevCommExc Related exception position ({0})", position)), indentLevel * INDENT_RELATED_EXCS + INDENT_RELATED_EXCS);
                        // Same nesting rules as in GetCommServiceFaultDetailAllDebug: the position
                        // becomes the nested inner level and the indent grows by
                        // INDENT_RELATED_EXCS.
                        sb.AppendTextWithIndent(GetExcAllDebug(dexc.GetRelatedException(i), position, indentLevel + 1), indentLevel * INDENT_RELATED_EXCS + INDENT_RELATED_EXCS);
                        position++;
                    }
                }

            }
            if (exc is OperationException)
            {
                var oexc = exc as OperationException;
                sb.AppendLine("OperationException.Error").AppendTextWithIndent(oexc.Error.ToString(), INDENT_VALUES);
            }

            // The copy is incremented instead of innerExcLevel so the aggregated titles below
            // still show the current level.
            int position_ = innerExcLevel;
            if (exc.InnerException != null)
            {
                sb.AppendTextWithIndent(GetDebugTitle(string.Format("Inner exception level ({0})", position_)), indentLevel * INDENT_RELATED_EXCS);
                position_++;
                sb.AppendTextWithIndent(GetExcAllDebug(exc.InnerException, position_, indentLevel), indentLevel * INDENT_RELATED_EXCS);
            }

            if (exc is AggregateException)
            {
                var aggregatedExceptions = exc as AggregateException;
                int i = 0;
                // For an AggregateException whose InnerExceptions are X and Y and whose
                // InnerException is X, X was already dumped under the inner-level title, so index
                // 0 prints only the note and index 1 dumps Y in full. The comparison is by
                // reference.
                foreach (var ex in aggregatedExceptions.InnerExceptions)
                {
                    sb.AppendTextWithIndent(GetDebugTitle(string.Format("AGGREGATED on: Inner exc level ({0}), Aggregated exc index ({1}):", innerExcLevel, i)), indentLevel * INDENT_RELATED_EXCS);
                    
                    // Check if aggregated exception meanwhile is the same as InnerException 
                    // (which printed it out - to avoid printing this exception again)
                    if (exc.InnerException != null && exc.InnerException == ex)
                    {
                        sb.AppendTextWithIndent(string.Format("...aggregated[({0})] is same as inner exception above", i));
                    }
                    else
                    {
                        // Aggregated exceptions are dumped at the same level and indent as their
                        // parent, not one deeper.
                        sb.AppendTextWithIndent(GetExcAllDebug(ex, innerExcLevel, indentLevel), indentLevel * INDENT_RELATED_EXCS);
                    }
                    i++;
                }
            }
            return sb.ToString();
        }


        /// <summary>
        /// Header block for typed faults: a TOP title, the fault's own fields, and a DETAIL title
        /// under which the caller appends the detail dump.
        /// </summary>
        private static string GetFaultExceptionTopDebug(FaultException exc, string titlePrefix)
        {
            if (exc == null) return string.Format(Resources.StrLocal.FmtExcCannotGetInfoBecauseNull, "FaultException");
            StringBuilder sb = new StringBuilder();
            sb.Append(GetDebugTitle(titlePrefix + " TOP"));
            sb.AppendLine("Type").AppendTextWithIndent(exc.GetType().ToString(), INDENT_VALUES);
            sb.AppendLine("Message").AppendTextWithIndent(exc.Message, INDENT_VALUES);
            sb.AppendLine("HelpLink").AppendTextWithIndent(exc.HelpLink, INDENT_VALUES);
            sb.AppendLine("StackTrace").AppendTextWithIndent(exc.StackTrace, INDENT_VALUES);
            sb.Append(GetDebugTitle(titlePrefix + "DETAIL"));
            return sb.ToString();
        }
        private static string GetDebugTitle(string title)
        {
            // Frames the title between two lines of hash marks, each on its own line.
            return new StringBuilder().AppendLine("############################################################")
                                      .AppendLine(title)
                                      .AppendLine("############################################################")
                                      .ToString();
        }
        #endregion
    }
}
