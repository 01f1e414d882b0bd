/*
 * Connects to a device given as an IP or hostname and, on success, writes authentication settings
 * through the SNMP helper classes. commitSettings calls deviceConnect first, so the connection
 * info is stored before any setter runs; every failure yields false.
 */
using System;
using System.Net;

public class DeviceSetup
{

    public static bool commitSettings(String masterXML, String targetIP, String admin, String password, String ipaddress, string port, string serverPath, string title, string prompt)
    {

        bool retval = true;
        // An empty target returns false without attempting a connection.
        if (targetIP.CompareTo("") != 0)
        {
            if (deviceConnect(targetIP, admin, password))
            {
                Obrefen.SNMP.SNMPHelper.masterXML = masterXML;
                Obrefen.SNMP.ConvAuthConfig.setConvAuthEnabled(true);
                Obrefen.SNMP.ConvAuthConfig.setIP(ipaddress, port);
                Obrefen.SNMP.ConvAuthConfig.setServerPath(serverPath);
                Obrefen.SNMP.ConvAuthConfig.setTitle(title);
                Obrefen.SNMP.ConvAuthConfig.setPrompt(prompt);
               
            }
            else
                retval = false;
        }
        else
            retval = false;

        return retval;

    }
    public static bool deviceConnect(String targetIP, String admin, String password)
    {

        bool retval = false;
        try
        {
            //  connect and store target connection information   
            IPAddress addr;
            // When the text is not an IP literal, addr stays null and the string is resolved as a
            // hostname, using its first address.
            IPAddress.TryParse(targetIP, out addr);
            if (addr == null)
            {
                IPHostEntry ip_host_entry = Dns.GetHostEntry(targetIP);
                if (ip_host_entry != null)
                {
                    addr = ip_host_entry.AddressList[0];
                }
            }
            retval = Obrefen.SNMP.ConnectionInfo.Instance.SetConnectionInfo(addr, admin, password, "public", "private", 5000);
        }
        catch (Exception) { retval = false; }
        return retval;
    }
}
