/*
 * Turns service exceptions into fault details through ExcHelper and checks each detail twice: as
 * made, and after a DataContractSerializer round trip. Any field that does not serialize therefore
 * fails the second pass. DevComm details keep their error, related exceptions and a typed inner
 * detail, and Operation details keep their error. Other exceptions fall back to the base detail,
 * which carries the type name.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using Melvitia.Exceptions.Common;
using Melvitia.Exceptions.DevComm;
using Melvitia.Exceptions.Operation;
using Melvitia.Types;
using Xunit;

namespace Melvitia.Exceptions.Tests
{
    /// <summary>
    /// Job 1: the service turns an exception into a fault whose detail survives DataContractSerializer as WCF carries it.
    /// </summary>
    public class ExcHelperTests
    {
        /// <summary>
        /// The serializer is typed by the base class. Getting derived details back as their own
        /// types is therefore part of what the IsType checks test.
        /// </summary>
        private static CommServiceFaultDetail RoundTrip(CommServiceFaultDetail detail)
        {
            var serializer = new DataContractSerializer(typeof(CommServiceFaultDetail));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, detail);
                // Rewinds the stream, because ReadObject reads from the current position, which is
                // the end after writing.
                stream.Position = 0;
                return (CommServiceFaultDetail)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void DevCommExceptionBecomesFaultWhoseDetailKeepsErrorRelatedAndInner()
        {
            var e = new DevCommException("top", new DevCommException("device said no", 130, DevType.Ulogger), DevCommErrorEnum.DevCommFailed);
            e.AddRelatedException(new DevCommException("reset failed", DevCommErrorEnum.FailedToResetDevice));

            // The fault's message is the top exception's message.
            var fault = Assert.IsType<FaultException<CommServiceFaultDetail>>(ExcHelper.ExceptionToFault(e));
            Assert.Equal("top", fault.Message);
            foreach (CommServiceFaultDetail detail in new[] { fault.Detail, RoundTrip(fault.Detail) })
            {
                var dev = Assert.IsType<DevCommExcDetail>(detail);
                Assert.Equal(DevCommErrorEnum.DevCommFailed, dev.Error);
                Assert.Equal("top", dev.Message);
                Assert.Equal(typeof(DevCommException).ToString(), dev.Type);

                var related = Assert.Single(dev.RelatedExceptions);
                Assert.Equal(DevCommErrorEnum.FailedToResetDevice, related.Error);
                Assert.Equal("reset failed", related.Message);

                // An inner DevCommException becomes a DevCommExcDetail of its own, keeping
                // response code 130 and the Ulogger type.
                var inner = Assert.IsType<DevCommExcDetail>(dev.InnerException);
                Assert.Equal(DevCommErrorEnum.ErrorResponseFromDevice, inner.Error);
                Assert.Equal((byte)130, inner.DeviceErrorResponseCode);
                Assert.Equal(DevType.Ulogger, inner.DevTypeForDevErrorResponse);
                // With no related exceptions the list is null rather than empty, both before and
                // after the round trip.
                Assert.Null(inner.RelatedExceptions);
            }
        }

        [Fact]
        public void OperationAndOtherExceptionsBecomeTheirOwnDetails()
        {
            var op = ExcHelper.ExceptionToDetail(new OperationException("op bad", new IOException("port closed"), OperationErrorEnum.SameOpInProgress));
            foreach (CommServiceFaultDetail detail in new[] { op, RoundTrip(op) })
            {
                Assert.Equal(OperationErrorEnum.SameOpInProgress, Assert.IsType<OperationExcDetail>(detail).Error);
                // An inner exception that is not a service exception becomes a base
                // CommServiceFaultDetail that keeps its message.
                Assert.Equal("port closed", Assert.IsType<CommServiceFaultDetail>(detail.InnerException).Message);
            }

            var other = RoundTrip(ExcHelper.ExceptionToDetail(new InvalidOperationException("other")));
            Assert.IsType<CommServiceFaultDetail>(other);
            Assert.Equal(typeof(InvalidOperationException).ToString(), other.Type);

            // ExceptionToFault rejects null, unlike ExcExplorer, which accepts it.
            Assert.Throws<ArgumentNullException>(() => ExcHelper.ExceptionToFault(null));
        }
    }
}
