using System;

namespace Mps.Client.Mfp.Obrefen.Utils.Enum
{
    public class DefaultApplicationTypeConverter
    {
        /// <summary>
        /// Convert from xml file to the DefaultApplicationType enum 
        /// </summary>
        /// <param name="value">string</param>
        /// <returns>The value in the enum if valid, otherwise DefaultApplicationType = DefaultApplicationType.INVALID_TYPE_VALUE</returns>
        public static DefaultApplicationType ConvertValue(string value)
        {
            DefaultApplicationType defaultApplicationType;

            if (System.Enum.TryParse(value, out defaultApplicationType))
            {
                return defaultApplicationType;
            }

            return DefaultApplicationType.INVALID_TYPE_VALUE;
        }

    }
}
