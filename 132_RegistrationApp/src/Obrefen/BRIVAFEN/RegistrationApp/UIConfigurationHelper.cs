/*
 * Builds one SOAP client for a device's UI configuration endpoint from its address and an https
 * flag. It attaches a username token with a hashed password under a username-over-transport
 * policy, and each method then forwards a single request object. The pathway calls build their
 * request from just a name through the shared Pathway helper. The client is created once in the
 * constructor and reused by every method.
 */
using System;

namespace Obrefen.BRIVAFEN.RegistrationApp
{
    /// <summary>
    /// The device's XConfig-UI service: its pathways, their default applications and the DADH default
    /// application, through the XConfigUIwsdl client with the device's admin account as a
    /// WS-Security UsernameToken.
    /// </summary>
    internal class UIConfigurationHelper
    {
        private const string Fmt_Url = "http{1}://{0}/XConfig-UI/";

        private XConfigUIwsdl _proxy;

        internal string Url
        {
            get
            {
                // The constructor always creates the client, so this returns the full destination
                // URI, trailing slash included.
                if (_proxy != null)
                {
                    return _proxy.Destination.Address.Value.AbsoluteUri;
                }
                return "";
            }
        }

        internal UIConfigurationHelper(string deviceAddr, string username, string password, bool useSSL)
        {
            _proxy = new XConfigUIwsdl();
            _proxy.Destination =
                new Microsoft.Web.Services3.Addressing.EndpointReference(
                    new Uri(String.Format(Fmt_Url, deviceAddr, useSSL ? "s" : "")));

            // set security policy
            Microsoft.Web.Services3.Security.Tokens.UsernameToken token =
                new Microsoft.Web.Services3.Security.Tokens.UsernameToken(username, password,
                Microsoft.Web.Services3.Security.Tokens.PasswordOption.SendHashed);
            // The policy holds only the username-over-transport assertion, so the token travels in
            // the message header over whichever scheme useSSL picked.
            Microsoft.Web.Services3.Design.Policy p =
                new Microsoft.Web.Services3.Design.Policy(new Microsoft.Web.Services3.Design.PolicyAssertion[0]);
            p.Assertions.Add(new Microsoft.Web.Services3.Design.UsernameOverTransportAssertion());
            _proxy.SetPolicy(p);

            // set credentials
            _proxy.SetClientCredential<Microsoft.Web.Services3.Security.Tokens.UsernameToken>(token);

            // defeat automatic proxy detection
            _proxy.Proxy = new System.Net.WebProxy();
        }

        internal GetInterfaceVersionResponseType GetInterfaceVersion()
        {
            return _proxy.GetInterfaceVersion(new GetInterfaceVersionRequestType());
        }

        internal PathwayType[] EnumeratePathways()
        {
            return _proxy.EnumeratePathwayList(new EnumeratePathwayListRequestType());
        }

        internal GetDefaultPathwayResponseType GetDefaultPathway()
        {
            return _proxy.GetDefaultPathway(new GetDefaultPathwayRequestType());
        }

        internal void setDefaultPathway(string pathwayName)
        {
            SetDefaultPathwayRequestType request = new SetDefaultPathwayRequestType();
            // The shared helper turns the bare name into the pathway object that every pathway
            // request carries.
            request.Pathway = Pathway(pathwayName);
            _proxy.SetDefaultPathway(request);
        }

        internal ApplicationType[] EnumerateApplications(string pathwayName)
        {
            EnumerateApplicationListRequestType request = new EnumerateApplicationListRequestType();
            request.Pathway = Pathway(pathwayName);
            return _proxy.EnumerateApplicationList(request);
        }

        internal GetPathwayDefaultApplicationResponseType getDefaultApplication(string pathwayName)
        {
            GetPathwayDefaultApplicationRequestType request = new GetPathwayDefaultApplicationRequestType();
            request.Pathway = Pathway(pathwayName);
            return _proxy.GetPathwayDefaultApplication(request);
        }

        /// <summary>
        /// The application is named as the list shows it: name, vendor and "True"/"False" for native.
        /// </summary>
        internal void setDefaultApplication(string pathwayName, string name, string vendor, string nativeApp)
        {
            SetPathwayDefaultApplicationRequestType request = new SetPathwayDefaultApplicationRequestType();
            request.Pathway = Pathway(pathwayName);
            request.Application = new ApplicationType();
            request.Application.Name = name;
            request.Application.Vendor = vendor;
            // bool.Parse accepts "True" or "False" in any case, with surrounding spaces; any other
            // text throws FormatException before a request is sent.
            request.Application.IsNative = bool.Parse(nativeApp);
            _proxy.SetPathwayDefaultApplication(request);
        }

        internal GetDADHDefaultApplicationResponseType GetDADHDefaultApplication()
        {
            return _proxy.GetDADHDefaultApplication(new GetDADHDefaultApplicationRequestType());
        }

        internal void SetDADHDefaultApplication(ApplicationType application)
        {
            SetDADHDefaultApplicationRequestType request = new SetDADHDefaultApplicationRequestType();
            request.Application = application;
            _proxy.SetDADHDefaultApplication(request);
        }

        /// <summary>
        /// Clears the DADH default application.
        /// </summary>
        internal void SetDADHDefaultApplication()
        {
            // Sends a request whose Application is left null.
            SetDADHDefaultApplication(null);
        }

        private static PathwayType Pathway(string name)
        {
            // Only the name is set; every pathway request carries just this name.
            PathwayType pathway = new PathwayType();
            pathway.Name = name;
            return pathway;
        }
    }
}
