/*
 * Checks that DevErrorResponseCodes gives the text for each device family, and that every
 * translation table is complete. Enum values and StrLocal strings are enumerated by reflection, so
 * a new member or resource without an entry fails here. Response codes resolve to their family's
 * StrLocal text, and one code may have different texts in different families. Unknown codes or
 * families fall back to the decimal number.
 */
using System;
using System.Linq;
using System.Reflection;
using Melvitia.Exceptions.Common;
using Melvitia.Exceptions.DevComm;
using Melvitia.Exceptions.Operation;
using Melvitia.Exceptions.Resources;
using Melvitia.Types;
using Xunit;

namespace Melvitia.Exceptions.Tests
{
    /// <summary>
    /// Jobs 6 and 7: a device's error-response code as text, and the translation tables.
    /// </summary>
    public class TablesTests
    {
        [Fact]
        public void DeviceErrorResponseCodeIsTheTextOfItsFamilyElseTheNumber()
        {
            Assert.Equal(StrLocal.FixMsgCode212, DevErrorResponseCodes.ToString(212, DevType.Multilogger));
            Assert.Equal(StrLocal.FixMsgCode214, DevErrorResponseCodes.ToString(214, DevType.Ulogger));
            Assert.Equal(StrLocal.FixMsgCode135, DevErrorResponseCodes.ToString(135, DevType.SGxSensor));
            Assert.Equal(StrLocal.FixMsgCode138, DevErrorResponseCodes.ToString(138, DevType.LoRaSensor));

            // Code 188 has a different text for Multilogger than for Ulogger, so the lookup must
            // depend on the family as well as the code.
            Assert.NotEqual(StrLocal.FixMsgCode188, StrLocal.FixMsgCodeUlogger188);
            Assert.Equal(StrLocal.FixMsgCode188, DevErrorResponseCodes.ToString(188, DevType.Multilogger));
            Assert.Equal(StrLocal.FixMsgCodeUlogger188, DevErrorResponseCodes.ToString(188, DevType.Ulogger));

            // Rslogger has its own status texts for small codes.
            Assert.Equal(StrLocal.RSLoggerErrorResponseCodeStatus2, DevErrorResponseCodes.ToString(2, DevType.Rslogger));
            Assert.Equal(StrLocal.RSLoggerErrorResponseCodeStatus3, DevErrorResponseCodes.ToString(3, DevType.Rslogger));
            Assert.Equal(StrLocal.RSLoggerErrorResponseCodeStatus4, DevErrorResponseCodes.ToString(4, DevType.Rslogger));

            // When the family has no text for the code, or the family value is undefined such as
            // 99, the number itself is returned as text.
            Assert.Equal("186", DevErrorResponseCodes.ToString(186, DevType.Ulogger));
            Assert.Equal("7", DevErrorResponseCodes.ToString(7, (DevType)99));
        }

        [Fact]
        public void TranslationTablesAreCompleteAndEveryTextIsFound()
        {
            // Scans the static non-public string properties of StrLocal; each must be non-empty,
            // and a failure is labelled with the property name.
            foreach (PropertyInfo text in typeof(StrLocal).GetProperties(BindingFlags.Static | BindingFlags.NonPublic).Where(p => p.PropertyType == typeof(string)))
            {
                Assert.False(string.IsNullOrEmpty((string)text.GetValue(null)), text.Name);
            }

            foreach (ExcSenseEnum sense in Enum.GetValues(typeof(ExcSenseEnum)))
            {
                Assert.False(string.IsNullOrEmpty(ExcSenseToString.Instance[sense]), sense.ToString());
            }

            foreach (ExcTypeEnum type in Enum.GetValues(typeof(ExcTypeEnum)))
            {
                // Only the DevComm and Operation kinds map to NotAvailable, because their sense
                // comes from the error tables; every other kind needs its own sense.
                bool byErrorTable = type == ExcTypeEnum.DevCommException || type == ExcTypeEnum.OperationException;
                Assert.Equal(byErrorTable, ExcTypeToSense.Instance[type] == ExcSenseEnum.NotAvailable);
            }

            foreach (OperationErrorEnum error in Enum.GetValues(typeof(OperationErrorEnum)))
            {
                // NotAvailable is the only error that may map to NotAvailable.
                Assert.Equal(error == OperationErrorEnum.NotAvailable, OperationErrorToSense.Instance[error] == ExcSenseEnum.NotAvailable);
            }

            var devCommErrors = Enum.GetValues(typeof(DevCommErrorEnum)).Cast<DevCommErrorEnum>().ToList();
            foreach (DevCommErrorEnum error in devCommErrors)
            {
                Assert.Equal(error == DevCommErrorEnum.NotAvailable, DevCommErrorToSense.Instance[error] == ExcSenseEnum.NotAvailable);
            }
            // Each DevComm error must map to a different sense, so the count of distinct senses
            // equals the count of errors.
            Assert.Equal(devCommErrors.Count, devCommErrors.Select(error => DevCommErrorToSense.Instance[error]).Distinct().Count());
        }
    }
}
