using System;
using System.Linq;

namespace Mps.Client.Mfp.Obrefen.Utils.Enum
{
    public class LogonTypeConverter
    {
        /// <summary>
        /// Convert from xml file to the LogonType enum 
        /// </summary>
        /// <param name="value">string</param>
        /// <returns>The value in the enum if valid, otherwise LogonType = LogonType.INVALID_TYPE_VALUE</returns>
        public static LogonType ConvertValue(string value)
        {
            LogonType logonType;

            if (System.Enum.TryParse(value, out logonType))
            {
                return logonType;
            }

            return LogonType.INVALID_TYPE_VALUE;
        }

    }
}
