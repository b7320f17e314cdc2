/*
 * Checks how ExcExplorer classifies a caught exception and builds its UserMessage,
 * UserMessageWithAllMessages and FullDebug texts. Most cases run twice: once on the local
 * exception and once on the fault that ExcHelper.ExceptionToFault makes of it. Both paths must
 * give the same kind, sense, error codes and texts. Expected texts are built from the same
 * ExcSenseToString table, StrLocal strings and Environment.NewLine, so a wording change in a
 * resource does not break them. Further cases cover server faults carrying ExceptionDetail,
 * AggregateException and a null exception.
 */
using System;
using System.IO;
using System.ServiceModel;
using Melvitia.Exceptions.Common;
using Melvitia.Exceptions.DevComm;
using Melvitia.Exceptions.Operation;
using Melvitia.Exceptions.Resources;
using Melvitia.Types;
using Xunit;

namespace Melvitia.Exceptions.Tests
{
    /// <summary>
    /// Jobs 2 to 5: a client classifies what it caught and gets its user message and debug report.
    /// </summary>
    public class ExcExplorerTests
    {
        /// <summary>
        /// Expected lines are joined with Environment.NewLine, so the explorer's line breaks must
        /// be the platform's own.
        /// </summary>
        private static readonly string NL = Environment.NewLine;
        private static readonly ExcSenseToString Senses = ExcSenseToString.Instance;
        /// <summary>
        /// Separator that the debug report puts before each exception block; several checks match
        /// it at the start of a block.
        /// </summary>
        private const string Line = "############################################################";

        [Fact]
        public void ClassifiesLocalExceptionsFaultsAndOthers()
        {
            var devExc = new DevCommException("dev", DevCommErrorEnum.WebSetupActiveDetected);
            var opExc = new OperationException("op", OperationErrorEnum.OpNotFndByTicket);
            var csExc = new CommServiceException("cs");
            // Each case pairs what was caught with its expected kind and sense. Faults of service
            // exceptions must classify like the raw exceptions, so the explorer has to look
            // through the fault detail to the service exception kind.
            var cases = new (Exception Caught, ExcTypeEnum Type, ExcSenseEnum Sense)[]
            {
                (devExc, ExcTypeEnum.DevCommException, ExcSenseEnum.BrnNewYkm2Close_WebAppConnectedAndSetupActive),
                (ExcHelper.ExceptionToFault(devExc), ExcTypeEnum.DevCommException, ExcSenseEnum.BrnNewYkm2Close_WebAppConnectedAndSetupActive),
                (opExc, ExcTypeEnum.OperationException, ExcSenseEnum.QueryDoneAndGetResult_TicketNotFound),
                (ExcHelper.ExceptionToFault(opExc), ExcTypeEnum.OperationException, ExcSenseEnum.QueryDoneAndGetResult_TicketNotFound),
                (csExc, ExcTypeEnum.CommServiceException, ExcSenseEnum.CS),
                (ExcHelper.ExceptionToFault(csExc), ExcTypeEnum.CommServiceException, ExcSenseEnum.CS),
                (new FaultException<ExceptionDetail>(new ExceptionDetail(new Exception("x"))), ExcTypeEnum.FaultExceptionExcDetail, ExcSenseEnum.SM_UNHANDLED),
                (new FaultException<CommunicationException>(new CommunicationException("x")), ExcTypeEnum.FaultExceptionCommException, ExcSenseEnum.SM_CommunicationException),
                (new FaultException("x"), ExcTypeEnum.FaultException, ExcSenseEnum.SM),
                (new InvalidOperationException("x"), ExcTypeEnum.OtherException, ExcSenseEnum.Ex_Other),
            };

            foreach (var c in cases)
            {
                var explorer = new ExcExplorer(c.Caught);
                Assert.Equal(c.Type, explorer.ExcType);
                Assert.Equal(c.Sense, explorer.ExcSense);
                // Error properties are filled only for their own kind; every other case, raw
                // faults included, expects NotAvailable. devExc and opExc are the only cases of
                // those kinds, so one fixed value per kind is enough.
                Assert.Equal(c.Type == ExcTypeEnum.DevCommException ? DevCommErrorEnum.WebSetupActiveDetected : DevCommErrorEnum.NotAvailable, explorer.DevCommExcError);
                Assert.Equal(c.Type == ExcTypeEnum.OperationException ? OperationErrorEnum.OpNotFndByTicket : OperationErrorEnum.NotAvailable, explorer.OperationExcError);
            }
        }

        [Fact]
        public void UserMessageIsTheSenseMessageThenTheTopMessage()
        {
            // This constructor sets the error to ErrorResponseFromDevice. The sense for that error
            // is a format string, and code 129 with Multilogger is expected to fill it with
            // StrLocal.FixMsgCode129.
            var devExc = new DevCommException("dev bad", 129, DevType.Multilogger);
            string responded = string.Format(Senses[ExcSenseEnum.DevCommFailed_DeviceRespondedError], StrLocal.FixMsgCode129);
            // Guards that the format really holds a placeholder, so the substitution is tested and
            // not merely assumed.
            Assert.Contains(StrLocal.FixMsgCode129, responded);
            Assert.Equal(responded + NL + "dev bad", new ExcExplorer(devExc).UserMessage);
            Assert.Equal(responded + NL + "dev bad", new ExcExplorer(ExcHelper.ExceptionToFault(devExc)).UserMessage);

            var opExc = new OperationException("op bad", OperationErrorEnum.OpNotFndByTicket);
            string ticketNotFound = Senses[ExcSenseEnum.QueryDoneAndGetResult_TicketNotFound];
            Assert.Equal(ticketNotFound + NL + "op bad", new ExcExplorer(opExc).UserMessage);
            Assert.Equal(ticketNotFound + NL + "op bad", new ExcExplorer(ExcHelper.ExceptionToFault(opExc)).UserMessage);

            // The exception is built without a message of its own. UserMessage is then the sense
            // text alone, with no newline and without the inner IOException's message; Unspecified
            // gives BeginOp_NotSpecified.
            var silent = new OperationException(new IOException("port closed"), OperationErrorEnum.Unspecified);
            Assert.Equal(Senses[ExcSenseEnum.BeginOp_NotSpecified], new ExcExplorer(silent).UserMessage);

            // For a server fault the second line is the fault reason, a colon and the detail
            // message, for example "fault: boom".
            var serverFault = new FaultException<ExceptionDetail>(new ExceptionDetail(new Exception("boom")), "fault");
            Assert.Equal(Senses[ExcSenseEnum.SM_UNHANDLED] + NL + "fault: boom", new ExcExplorer(serverFault).UserMessage);
        }

        [Fact]
        public void UserMessageWithAllMessagesListsInnerAndIndentedRelatedMessages()
        {
            var e = new DevCommException("top", new IOException("port closed"), DevCommErrorEnum.DevCommFailed);
            e.AddRelatedException(new DevCommException("related", new IOException("related cause"), DevCommErrorEnum.FailedToResetDevice));
            // Related exceptions come before the top's inner chain. Each related exception's own
            // inner message is indented two spaces under it, and every item ends with a newline.
            string all = "- top" + NL + "  - related" + NL + "  - related cause" + NL + "- port closed" + NL;

            foreach (Exception caught in new Exception[] { e, ExcHelper.ExceptionToFault(e) })
            {
                var explorer = new ExcExplorer(caught);
                // The all-messages text is UserMessage, a newline, the list and one trailing
                // newline.
                Assert.Equal(explorer.UserMessage + NL + all + NL, explorer.UserMessageWithAllMessages);
            }

            var serverFault = new ExcExplorer(new FaultException<ExceptionDetail>(new ExceptionDetail(new Exception("boom", new IOException("root"))), "fault"));
            // For a server fault the reason stands alone on its line, not as a list item; the
            // detail message and its inner exception follow as items.
            Assert.Equal(serverFault.UserMessage + NL + "fault" + NL + "- boom" + NL + "- root" + NL + NL, serverFault.UserMessageWithAllMessages);
        }

        [Fact]
        public void FullDebugShowsRelatedPositionsInnerLevelsAndSense()
        {
            var e = new DevCommException("top", new IOException("level 1", new IOException("level 2")), DevCommErrorEnum.DevCommFailed);
            e.AddRelatedException(new DevCommException("related 1", DevCommErrorEnum.FailedToResetDevice));
            e.AddRelatedException(new DevCommException("related 2", 129, DevType.Multilogger));

            foreach (Exception caught in new Exception[] { e, ExcHelper.ExceptionToFault(e) })
            {
                string debug = new ExcExplorer(caught).FullDebug;
                // Even for the fault, the report opens with the separator and the "Top most
                // exception" header.
                Assert.StartsWith(Line + NL + "Top most exception" + NL, debug);
                Assert.Contains("    DevCommExc Related exception position (1)" + NL, debug);
                Assert.Contains("    DevCommExc Related exception position (2)" + NL, debug);
                // Related blocks are indented four spaces and their values six; the error-response
                // code is shown as its DevErrorResponseCodes text.
                Assert.Contains("    Message" + NL + "      related 2" + NL, debug);
                Assert.Contains("      " + DevErrorResponseCodes.ToString(129, DevType.Multilogger) + NL, debug);
                // Inner levels are numbered from 1, and each level header comes before that
                // level's message.
                Assert.True(debug.IndexOf("Inner exception level (1)") < debug.IndexOf("  level 1" + NL));
                Assert.True(debug.IndexOf("Inner exception level (2)") < debug.IndexOf("  level 2" + NL));
                // The report ends with the top exception's sense, followed by its enum name in
                // parentheses; DevCommFailed maps to DevCommFailed_General.
                Assert.EndsWith("ExcSense" + NL + "  " + Senses[ExcSenseEnum.DevCommFailed_General] + " (DevCommFailed_General)" + NL, debug);
            }
        }

        [Fact]
        public void FullDebugShowsAggregatedExceptionsAndServerFaultParts()
        {
            // Aggregated index 0 is also the InnerException at level 1, so it is shown only as a
            // back-reference. Index 1 gets a full block with its type and message.
            var aggregate = new AggregateException("many", new IOException("first"), new TimeoutException("second"));
            string debug = new ExcExplorer(aggregate).FullDebug;
            Assert.Contains("AGGREGATED on: Inner exc level (1), Aggregated exc index (0):" + NL, debug);
            Assert.Contains("...aggregated[(0)] is same as inner exception above", debug);
            Assert.Contains("AGGREGATED on: Inner exc level (1), Aggregated exc index (1):" + NL + Line + NL + "Type" + NL + "  System.TimeoutException" + NL + "Message" + NL + "  second" + NL, debug);

            var serverFault = new FaultException<ExceptionDetail>(new ExceptionDetail(new Exception("boom", new IOException("root"))), "fault");
            debug = new ExcExplorer(serverFault).FullDebug;
            // A server fault report starts with a TOP block named after the generic fault type,
            // followed by a DETAIL block and the detail's inner levels. The "Top most exception"
            // header does not appear.
            Assert.StartsWith(Line + NL + "FaultException<System.ServiceModel.ExceptionDetail> TOP" + NL, debug);
            Assert.Contains("Message" + NL + "  fault" + NL, debug);
            Assert.Contains("FaultException<System.ServiceModel.ExceptionDetail>DETAIL" + NL + Line + NL + "Type" + NL + "  System.Exception" + NL + "Message" + NL + "  boom" + NL, debug);
            Assert.Contains("Inner exception level (1)" + NL + Line + NL + "Type" + NL + "  System.IO.IOException" + NL + "Message" + NL + "  root" + NL, debug);
            Assert.DoesNotContain("Top most exception", debug);
        }

        [Fact]
        public void NullExceptionGivesTheCannotGetInfoMessage()
        {
            // Constructing with null must not throw, and all three texts are the same fixed
            // StrLocal message.
            var explorer = new ExcExplorer(null);
            Assert.Equal(StrLocal.FixExcCannotGetInfoBecauseNull, explorer.UserMessage);
            Assert.Equal(StrLocal.FixExcCannotGetInfoBecauseNull, explorer.UserMessageWithAllMessages);
            Assert.Equal(StrLocal.FixExcCannotGetInfoBecauseNull, explorer.FullDebug);
        }
    }
}
