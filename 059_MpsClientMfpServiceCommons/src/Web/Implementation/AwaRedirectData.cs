/*
 * Holds the values for a redirect URL and derives an encoded vendor API path from the base URI and
 * the vendor name.
 */
using System;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;
using System.Net.Http;
using System.Text;
using System.Collections.Generic;

namespace Mps.Client.Mfp.Service.Commons.Web.Implementation
{
    public class AwaRedirectData : IAwaRedirectData
    {
        private HttpRequestMessage _request;
        private string _vendor;

        public AwaRedirectData(HttpRequestMessage request)
        {
            _request = request;
            BaseUri = "https://" + _request.RequestUri.Authority + "/";
        }

        public string BaseUri { get; set; }
        public string SessionId { get; set; }
        public string VendorApi
        {
            get { 
                  var BytesToSave = Convert.FromBase64String(EncodedVendorApi);
                  return System.Text.Encoding.UTF8.GetString(BytesToSave);
            }
            // Only the URI's absolute path is kept, stored as Base64 of its UTF-8 bytes. The
            // getter reverses this, so it returns the path, not the full URL.
            set { var uri = new Uri(value); 
                  string EncodedText = Convert.ToBase64String(Encoding.UTF8.GetBytes(uri.AbsolutePath));
                  EncodedVendorApi = EncodedText;    
                }
        }
        public string EncodedVendorApi { get; set; } 
        public string UI { get; set; }
        public string Vendor
        {
            get
            {
                return _vendor;
            }
            set
            {
                _vendor = value;
                VendorApi = BaseUri + _vendor + "/";
            }
        }
        public bool? Profile { get; set; }
        public List<string> Other { get; set; }
    }
}
