/*
 * Turns a numeric device error response code into a localized message text for the device type
 * that sent it. ToString picks one per-type dictionary, looks up the code there, and falls back to
 * the plain decimal code when the device type has no dictionary or the code has no entry. The
 * dictionaries are public static tables filled once from Resources.StrLocal when the class is
 * initialized.
 */
using System.Collections.Generic;

using Melvitia.Types;


namespace Melvitia.Exceptions.Common
{
    public static class DevErrorResponseCodes
    {
        /// <summary>
        /// This function returns msg specific to combination of (code, devType).
        /// </summary>
        /// <param name="code">error code</param>
        /// <param name="devType">devType</param>
        /// <returns>msg specific to combination of (code, devType)</returns>
        public static string ToString(int code, DevType devType)
        {
            // Stays null only on the default path, which returns before the lookup, so the lookup
            // never sees null.
            Dictionary<int, string> devSpecDict = null;

            switch (devType)
            {
                case DevType.Multilogger:
                    devSpecDict = MULTILOGGER_DEV_ERR_RESPONSE_CODE_MSGS;
                    break;
                case DevType.Rslogger:
                    devSpecDict = RSLOGGER_DEV_ERR_RESPONSE_CODE_MSGS;
                    break;
                case DevType.Ulogger:
                    devSpecDict = ULOGGER_DEV_ERR_RESPONSE_CODE_MSGS;
                    break;
                case DevType.SGxSensor:
                    devSpecDict = SGXSENSOR_DEV_ERR_RESPONSE_CODE_MSGS;
                    break;
                case DevType.LoRaSensor:
                    devSpecDict = LORASENSOR_DEV_ERR_RESPONSE_CODE_MSGS;
                    break;
                // Any DevType without a table gets the plain code text, so ToString(5, such a
                // type) returns "5".
                default:
                    return code.ToString();
            }

            // Unknown codes are not an error. For example, ToString(212, DevType.Ulogger) returns
            // "212" because the Ulogger table has no 212 entry, while ToString(212,
            // DevType.Multilogger) returns the FixMsgCode212 text.
            if (devSpecDict.ContainsKey(code))
            {
                return devSpecDict[code];
            }
            else
            {
                return code.ToString();
            }
        } // ToString


        /// <summary>
        /// Multilogger knows codes 129 to 132, 135 to 138, 186 to 191 and 212 to 214. Codes 133 and
        /// 134 have no entry and fall back to their number. The message strings are read from the
        /// resources once, when the dictionary is built.
        /// </summary>
        public static readonly Dictionary<int, string> MULTILOGGER_DEV_ERR_RESPONSE_CODE_MSGS = new Dictionary<int, string>()
                {
                    {129, Resources.StrLocal.FixMsgCode129},
                    {130, Resources.StrLocal.FixMsgCode130},
                    {131, Resources.StrLocal.FixMsgCode131},
                    {132, Resources.StrLocal.FixMsgCode132},

                    {135, Resources.StrLocal.FixMsgCode135},
                    {136, Resources.StrLocal.FixMsgCode136},
                    {137, Resources.StrLocal.FixMsgCode137},
                    {138, Resources.StrLocal.FixMsgCode138},
                    {186, Resources.StrLocal.FixMsgCode186},
                    {187, Resources.StrLocal.FixMsgCode187},
                    {188, Resources.StrLocal.FixMsgCode188},
                    {189, Resources.StrLocal.FixMsgCode189},
                    {190, Resources.StrLocal.FixMsgCode190},
                    {191, Resources.StrLocal.FixMsgCode191},
                    {212, Resources.StrLocal.FixMsgCode212},
                    {213, Resources.StrLocal.FixMsgCode213},
                    {214, Resources.StrLocal.FixMsgCode214},
                };

        /// <summary>
        /// RSlogger uses its own small code range, 2 to 4, with messages that none of the other
        /// tables share.
        /// </summary>
        public static readonly Dictionary<int, string> RSLOGGER_DEV_ERR_RESPONSE_CODE_MSGS = new Dictionary<int, string>()
                {
                    {2, Resources.StrLocal.RSLoggerErrorResponseCodeStatus2},
                    {3, Resources.StrLocal.RSLoggerErrorResponseCodeStatus3},
                    {4, Resources.StrLocal.RSLoggerErrorResponseCodeStatus4},
                };

        /// <summary>
        /// Ulogger shares most Multilogger entries but has no 186, 212 or 213. Its 188 maps to a
        /// Ulogger-specific text, so ToString(188, DevType.Ulogger) and ToString(188,
        /// DevType.Multilogger) return different messages.
        /// </summary>
        public static readonly Dictionary<int, string> ULOGGER_DEV_ERR_RESPONSE_CODE_MSGS = new Dictionary<int, string>()
                {
                    {129, Resources.StrLocal.FixMsgCode129},
                    {130, Resources.StrLocal.FixMsgCode130},
                    {131, Resources.StrLocal.FixMsgCode131},
                    {132, Resources.StrLocal.FixMsgCode132},

                    {135, Resources.StrLocal.FixMsgCode135},
                    {136, Resources.StrLocal.FixMsgCode136},
                    {137, Resources.StrLocal.FixMsgCode137},
                    {138, Resources.StrLocal.FixMsgCode138},
                    {187, Resources.StrLocal.FixMsgCode187},
                    {188, Resources.StrLocal.FixMsgCodeUlogger188},
                    {189, Resources.StrLocal.FixMsgCode189},
                    {190, Resources.StrLocal.FixMsgCode190},
                    {191, Resources.StrLocal.FixMsgCode191},
                    {214, Resources.StrLocal.FixMsgCode214},
                };


        /// <summary>
        /// SGx sensors only get the two shared blocks, 129 to 132 and 135 to 138. Any other code
        /// returns its number.
        /// </summary>
        public static readonly Dictionary<int, string> SGXSENSOR_DEV_ERR_RESPONSE_CODE_MSGS = new Dictionary<int, string>()
                {
                    {129, Resources.StrLocal.FixMsgCode129},
                    {130, Resources.StrLocal.FixMsgCode130},
                    {131, Resources.StrLocal.FixMsgCode131},
                    {132, Resources.StrLocal.FixMsgCode132},

                    {135, Resources.StrLocal.FixMsgCode135},
                    {136, Resources.StrLocal.FixMsgCode136},
                    {137, Resources.StrLocal.FixMsgCode137},
                    {138, Resources.StrLocal.FixMsgCode138},
                };

        /// <summary>
        /// Same entries as the SGx sensor table. The two are kept as separate dictionaries, so
        /// changing one does not change the other.
        /// </summary>
        public static readonly Dictionary<int, string> LORASENSOR_DEV_ERR_RESPONSE_CODE_MSGS = new Dictionary<int, string>()
                {
                    {129, Resources.StrLocal.FixMsgCode129},
                    {130, Resources.StrLocal.FixMsgCode130},
                    {131, Resources.StrLocal.FixMsgCode131},
                    {132, Resources.StrLocal.FixMsgCode132},

                    {135, Resources.StrLocal.FixMsgCode135},
                    {136, Resources.StrLocal.FixMsgCode136},
                    {137, Resources.StrLocal.FixMsgCode137},
                    {138, Resources.StrLocal.FixMsgCode138},
                };

    }
} // namespace Melvitia.Exceptions.Common
