/*
 * Returns localized strings by name, culture and optional brand, and error text for authentication
 * exceptions per vendor.
 */
using System;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface IStringLocalizer
    {
        string GetString(string stringName, string cultureString, string brand = "");
        string GetAuthenticationErrorString(Exception exception, string cultureString, ElteLix.Mps.Client.Mfp.Constants.Vendor vendor);
    }
}
