using System;
using System.Linq;

namespace Mps.Client.Mfp.Obrefen.Utils.Enum
{
    public class LogServicesTypeConverter
    {
        /// <summary>
        /// Convert from xml file to the LockServicesType enum 
        /// </summary>
        /// <param name="value">string</param>
        /// <returns>The value in the enum if valid, otherwise LockServicesType = LockServicesType.INVALID_TYPE_VALUE</returns>
        public LockServicesType ConvertValue(string value)
        {
            LockServicesType lockServicesType;

            if (System.Enum.TryParse(value, out lockServicesType))
            {
                return lockServicesType;
            }

            return LockServicesType.INVALID_TYPE_VALUE;
        }

    }
}
