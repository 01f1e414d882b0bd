/*
 * Turns requested user IDs into usi:UserInformation elements that describe each user's device
 * rights. For each ID, getUserInformation cuts off any '@' suffix with GetUserID and finds the
 * user through the data-access singleton. GetUserInformationXml then writes eight usage counters,
 * whose limits follow the user's denied operations, and parses the text. The results come back
 * wrapped in UserInformation, in request order. A missing user stops the whole batch with
 * UserNotFoundException. Any other failure is logged and reported as one generic exception, and
 * the results gathered so far are discarded.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using AbacusSessionManager;
using Abacus.DataAccess;
using MirrorPlus.FrameWork.LogManagement;


namespace Abacus.Obrefen.Brilanix.UserInformation
{
    public class UserInformationManager
    {
        const string searchUserXpathExp  = "//usi:UserInformation/usi:UserID";

        /// <summary>
        /// Escapes the five XML special characters so the text can sit inside element content. The
        /// ampersand must be replaced first: "a&lt;b" becomes "a&amp;lt;b", whereas replacing &amp;
        /// last would give "a&amp;amp;lt;b". A null input throws NullReferenceException.
        /// </summary>
        private string ProcessForXMLSpecialChars(string strData)
        {

            string strprocessData = strData.Replace("&", "&amp;");
            strprocessData = strprocessData.Replace("<", "&lt;");
            strprocessData = strprocessData.Replace(">", "&gt;");
            strprocessData = strprocessData.Replace("\"", "&quot;");
            strprocessData = strprocessData.Replace("'", "&#39;");
            return strprocessData;

        }
        public UserInformationManager()
        {  
        }

        /// <summary>
        /// Returns the parsed root element, or null when oUser is null or anything throws, because
        /// the exception is only logged; the caller treats null as an error.
        /// </summary>
        private XmlElement GetUserInformationXml(LoggedonUser oUser)
        {
            XmlElement userInfoElement = null;

            try
            {
                if(oUser != null)
                {
                    LogManager.Trace("--I GetUserInformationXml", TraceCategoryType.INFO, "userid=" + oUser.ID);
                    string pin = oUser.ID;

                    // Every flag defaults to false, so a user without Permissions or
                    // DeviceOperation gets NoLimit on every counter.
                    bool copyDisallowed = false;
                    bool printDisallowed = false;
                    bool scanDisallowed = false;
                    bool faxDisallowed = false;
                    bool IfaxDisallowed = false;

                    if ((oUser.Permissions != null) && (oUser.Permissions.DeviceOperation != null))
                    {
                        copyDisallowed = oUser.Permissions.DeviceOperation.IsDenied(eDeviceOperationPermissions.Copy);
                        printDisallowed = oUser.Permissions.DeviceOperation.IsDenied(eDeviceOperationPermissions.Print);
                        scanDisallowed = oUser.Permissions.DeviceOperation.IsDenied(eDeviceOperationPermissions.Scan);
                        faxDisallowed = oUser.Permissions.DeviceOperation.IsDenied(eDeviceOperationPermissions.FAX);
                        IfaxDisallowed = oUser.Permissions.DeviceOperation.IsDenied(eDeviceOperationPermissions.IFax);
                    }
                    // The root declares both prefixes so LoadXml can resolve usi and usi2 in every
                    // child. The URIs equal the Constants values that UserInformation's XPath
                    // expressions rely on.
                    string strUserInfoXML = "<usi:UserInformation";
                    strUserInfoXML += " xmlns:usi=\"http://www.fujixerox.co.jp/2003/12/ssm/management/user/information\"";
                    strUserInfoXML += " xmlns:usi2=\"http://www.fujixerox.co.jp/2005/4/ssm/management/user/information\">";
                    // The user ID is the only text taken from the user, so it is the only value
                    // escaped; an unescaped '&' or '<' would make LoadXml throw, and the method
                    // would return null.
                    strUserInfoXML += "<usi:UserID>" + ProcessForXMLSpecialChars(oUser.ID) + "</usi:UserID>";
                    strUserInfoXML += "<usi2:AuthorizedRight>";
                    strUserInfoXML += "<usi2:UnitType type=\"pages\"/>";
                    // The verbatim strings double their quotes to produce literal quotes. Their
                    // line breaks and indentation become whitespace between elements, which
                    // LoadXml drops because PreserveWhitespace defaults to false.
                    strUserInfoXML += @"<usi2:Counter identifier=""1"">
                                <usi2:Name>copy_bw</usi2:Name>
                                <usi2:Description>Monochrome Copy</usi2:Description>
                                <usi2:Current>Uncountable</usi2:Current>";

                    // Each flag drives every counter of its service: copy drives 1 and 2, scan 3
                    // and 4, print 5 and 6, fax 7 and ifax 8. For a user denied only Scan,
                    // counters 3 and 4 get Nonusable and the other six get NoLimit.
                    strUserInfoXML += "<usi2:Limit>" + (copyDisallowed ? "Nonusable" : "NoLimit") + "</usi2:Limit>";

                    strUserInfoXML += @"<usi2:Service type=""copy"" colormode=""monochrome""/>
                                </usi2:Counter>";

                    strUserInfoXML += @"<usi2:Counter identifier=""2"">
                               <usi2:Name>copy_color</usi2:Name>
                               <usi2:Description>Color Copy Allowed</usi2:Description>
                               <usi2:Current>Uncountable</usi2:Current>";
                    strUserInfoXML += "<usi2:Limit>" + (copyDisallowed ? "Nonusable" : "NoLimit") + "</usi2:Limit>";
                    strUserInfoXML += @"<usi2:Service type=""copy"" colormode=""color""/>
                            </usi2:Counter>";

                    strUserInfoXML += @"<usi2:Counter identifier=""3"">
                                <usi2:Name>scan_bw</usi2:Name>
                                <usi2:Description>Monochrome Scan Allowed </usi2:Description>
                                <usi2:Current>Uncountable</usi2:Current>";

                    strUserInfoXML += "<usi2:Limit>" + (scanDisallowed ? "Nonusable" : "NoLimit") + "</usi2:Limit>";

                    strUserInfoXML += @"<usi2:Service type=""scan"" colormode=""monochrome""/>
                            </usi2:Counter>";

                    strUserInfoXML += @"<usi2:Counter identifier=""4"">
                                <usi2:Name>scan_color</usi2:Name>
                                <usi2:Description>Color Scan Allowed </usi2:Description>
                                <usi2:Current>Uncountable</usi2:Current>";

                    strUserInfoXML += "<usi2:Limit>" + (scanDisallowed ? "Nonusable" : "NoLimit") + "</usi2:Limit>";

                    strUserInfoXML += @"<usi2:Service type=""scan"" colormode=""color""/>
                            </usi2:Counter>";

                    strUserInfoXML += @"<usi2:Counter identifier=""5"">
                             <usi2:Name>print_bw</usi2:Name>
                             <usi2:Description>Monochrome Print Allowed </usi2:Description>
                             <usi2:Current>Uncountable</usi2:Current>";

                    strUserInfoXML += "<usi2:Limit>" + (printDisallowed ? "Nonusable" : "NoLimit") + "</usi2:Limit>";

                    strUserInfoXML += @"<usi2:Service type=""print"" colormode=""monochrome""/>
                            </usi2:Counter>";

                    strUserInfoXML += @"<usi2:Counter identifier=""6"">
                             <usi2:Name>print_color</usi2:Name>
                              <usi2:Description>Color Print Allowed </usi2:Description>
                              <usi2:Current>Uncountable</usi2:Current>";

                    strUserInfoXML += "<usi2:Limit>" + (printDisallowed ? "Nonusable" : "NoLimit") + "</usi2:Limit>";

                    strUserInfoXML += @"<usi2:Service type=""print"" colormode=""color""/>
                            </usi2:Counter>";

                    strUserInfoXML += @"<usi2:Counter identifier=""7"">
                              <usi2:Name>fax</usi2:Name>
                              <usi2:Description>Fax Allowed </usi2:Description>
                              <usi2:Current>Uncountable</usi2:Current>";

                    // faxDisallowed is read from the Fax permission above.
                    strUserInfoXML += "<usi2:Limit>" + (faxDisallowed ? "Nonusable" : "NoLimit") + "</usi2:Limit>";

                    strUserInfoXML += @"<usi2:Service type=""fax"" colormode=""monochrome""/>
                            </usi2:Counter>";

                    strUserInfoXML += @"<usi2:Counter identifier=""8"">
                            <usi2:Name>ifax</usi2:Name>
                            <usi2:Description>Internet Fax Notallowed </usi2:Description>
                            <usi2:Current>Uncountable</usi2:Current>";

                    strUserInfoXML += "<usi2:Limit>" + (IfaxDisallowed ? "Nonusable" : "NoLimit") + "</usi2:Limit>";

                    // These closing tags must balance the openings built above; any mismatch makes
                    // LoadXml throw, and the catch turns that into a null return. MailAddress is a
                    // fixed literal, not a value taken from the user.
                    strUserInfoXML += @"<usi2:Service type=""ifax"" colormode=""monochrome""/>
                              </usi2:Counter>
                            </usi2:AuthorizedRight>
                            <usi:MailAddress>test@mailhost.example</usi:MailAddress>
                            </usi:UserInformation>";
                    LogManager.Trace("USERXMLRESPONSE", TraceCategoryType.INFO, strUserInfoXML);
                    XmlDocument document = new XmlDocument();
                    // LoadXml throws XmlException on malformed text. DocumentElement is the
                    // usi:UserInformation root and still belongs to this document.
                    document.LoadXml(strUserInfoXML);
                    userInfoElement = document.DocumentElement;
                }
            }
            catch (Exception e)
            {
                LogManager.Trace("GetUserInformationXml", e);
            }
            return userInfoElement;
        }


        private string GetUserID(string strUserID)
        {
            
            LogManager.Trace("XWCS", TraceCategoryType.INFO, "Invalue");

            string User = strUserID;

            // check name has any special character if present then trim
            
            string[] strsplitName = strUserID.Split(new char[] { '@' });
            if ((strsplitName != null) && (strsplitName.Length > 0))
            {
                User = strsplitName[0];
            }

            LogManager.Trace("XWSPROcess", TraceCategoryType.INFO, "Final Pin resolved");


                return User;
        }
        /// <summary>
        /// userInfo starts as null and is then set to each user found, so after success it holds
        /// the user for the last ID. An empty UserIds list leaves it null and returns an empty
        /// array. A null request throws inside the try and reaches the caller as the AB:EX01
        /// exception.
        /// </summary>
        public UserInformation[] getUserInformation(GetUserInformation getUserInformation,bool bCardAuth, out LoggedonUser userInfo)
        {
            List<UserInformation> userInformations = new List<UserInformation>();

            try
            {
                userInfo = null;
                foreach (string userId in getUserInformation.UserIds)
                {
                   

                    string pin = GetUserID(userId);

                    string sMsg = string.Empty;
                    LoggedonUser loggedonUser = null;
                    // The lookup uses the stripped ID: a card lookup when bCardAuth is true,
                    // otherwise a PIN login with that ID as the fourth argument.
                    if (bCardAuth)
                    {
                        loggedonUser = AbacusDataAccessManager.Instance.GetUserInfoByCardID(pin);
                    }
                    else
                    {
                        loggedonUser = AbacusDataAccessManager.Instance.ProcessUserLogin("pin", string.Empty, string.Empty,pin, out sMsg);
                        
                    }
                    userInfo = loggedonUser;
                    if (loggedonUser == null)
                    {
                        LogManager.Trace("XFWS :", TraceCategoryType.LOGIN_STATUS, "-- Failed to login");

                        // The first handler below rethrows this exception as it is, so callers can
                        // tell an unknown user apart from a server error.
                        throw new UserNotFoundException(new Exception("Invalid Pin / User Id"));
                    }

                    // Stores the ID as requested, '@' suffix included: for "alice@host", PIN
                    // becomes "alice@host" although the lookup used "alice".
                    loggedonUser.PIN = userId;
                    XmlElement userInfoElement = GetUserInformationXml(loggedonUser);
                    if (userInfoElement == null)
                    {
                        LogManager.Trace("XFWS :", TraceCategoryType.LOGIN_STATUS, "-- Failed convert to xml  userid = " + loggedonUser.ID);
                        // This is thrown inside the try, so the general handler catches it and the
                        // caller receives the AB:EX01 message rather than this one.
                        throw new Exception("Abacus Server Error : AB : 1001");
                    }

                    userInformations.Add(new UserInformation(userInfoElement));
                }

                return userInformations.ToArray();
            }
			 catch (UserNotFoundException unfe) 
                  { 
                    // This clause must stay ahead of the general one; otherwise a missing user
                    // would be reported as a server error.
                    throw unfe;
               } 
			catch (Exception e)
            {
                LogManager.Trace("getUserInformation", e);
                // The original exception is only logged; the new exception does not carry it as an
                // inner exception.
                throw new Exception("Abacus Server Error : AB:EX01");
            }
        }

    }
}
