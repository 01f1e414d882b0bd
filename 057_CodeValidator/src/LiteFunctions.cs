/*
 * Recognises product codes 120 and 121 as lite codes and gives each one its list of data link type
 * names; the two static methods test the same two values.
 */
using System.Xml.Serialization;

namespace CodeValidator
{
    public class LiteFunctions
    {
        public static bool isLiteCode(int productCode)
        {
            if ((productCode == 120) || (productCode == 121))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a new array on each call, with two names for 120 and one for 121; any other code
        /// returns null, so callers must check before indexing.
        /// </summary>
        public static string[] returnDataLinkTypes(int productCode)
        {
            if (productCode == 120)
            {
                string[] returnList = new string[2];
                returnList[0] = "Exchange";
                returnList[1] = "SharePoint";
                return returnList;
            }
            else if (productCode == 121)
            {
                string[] returnList = new string[1];
                returnList[0] = "SpeedyScan";
                return returnList;
            }
            else
            {
                return null;
            }
        }
    }
}
