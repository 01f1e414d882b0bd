using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;
using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.SearchDeviceSettingNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.DeviceDescriptionSettingNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.DeviceDescriptionNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.ReqAESDecryptDataNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.ResAESDecryptDataNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.ResultStatusNS;

// Stand-in for the managers of the DRADEVIO OpenAPI SDK's common sequence library (a device SDK that
// can't be had here). Searching, describing and power events act on the in-memory devices
// (CommonLibrary.DeviceModel.MfpDevice) instead of UPnP/SNMP on the network; decryption is real
// AES-256-CBC.
namespace DRADEVIO.OpenAPISDK.SequenceCommonLibrary
{
    public class SearchDeviceInfo
    {
        public string IPAddress;
    }

    public class SearchDeviceEventArgs : EventArgs
    {
        public bool EndFlg;
        public SearchDeviceInfo SearchDeviceInfo = new SearchDeviceInfo();
    }

    public delegate void SearchDeviceEventHandler(object sender, SearchDeviceEventArgs e);

    /// <summary>Finds devices in the background: one event per device found, then one with EndFlg set.</summary>
    public class SearchDeviceManager
    {
        private volatile bool m_Running;
        private volatile bool m_Cancel;

        public event SearchDeviceEventHandler EventSearchDevice;

        public void SearchDevice(SearchDeviceSetting setting)
        {
            if (m_Running)
                throw new InvalidOperationException("A search is already running.");
            m_Running = true;
            m_Cancel = false;
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    foreach (string address in MfpDevice.Addresses())
                    {
                        if (m_Cancel)
                            break;
                        if (InRange(setting, address))
                            Raise(false, address);
                    }
                }
                finally
                {
                    m_Running = false;
                    Raise(true, null);
                }
            });
        }

        /// <summary>An SNMP ping search finds only the addresses from its start to its end address.</summary>
        private static bool InRange(SearchDeviceSetting setting, string address)
        {
            if (setting.Protocol != 2 || setting.SnmpSetting == null || setting.SnmpSetting.SearchType != 2 || setting.SnmpSetting.PingSetting == null)
                return true;
            uint value = ToNumber(address);
            return value >= ToNumber(setting.SnmpSetting.PingSetting.StartIPAddress) && value <= ToNumber(setting.SnmpSetting.PingSetting.EndIPAddress);
        }

        private static uint ToNumber(string address)
        {
            IPAddress parsed;
            if (!System.Net.IPAddress.TryParse(address, out parsed))
                return 0;
            byte[] bytes = parsed.GetAddressBytes();
            return bytes.Length != 4 ? 0 : (uint)(bytes[0] << 24 | bytes[1] << 16 | bytes[2] << 8 | bytes[3]);
        }

        private void Raise(bool end, string address)
        {
            SearchDeviceEventArgs e = new SearchDeviceEventArgs();
            e.EndFlg = end;
            e.SearchDeviceInfo.IPAddress = address;
            SearchDeviceEventHandler handler = EventSearchDevice;
            if (handler != null)
                handler(this, e);
        }

        public bool IsSearchRunning()
        {
            return m_Running;
        }

        public void SearchCancel()
        {
            m_Cancel = true;
        }
    }

    /// <summary>Asks a device for its description.</summary>
    public class DeviceDescriptionManager
    {
        public ResultStatus GetDeviceDescription(DeviceDescriptionSetting setting, ref DeviceDescription description)
        {
            MfpDevice device = MfpDevice.Find(setting.IPAddress);
            if (device == null)
                return new ResultStatus("2");
            description = new DeviceDescription();
            description.Configuration.DeviceConfiguration.ProductName = device.ProductName;
            description.Configuration.OpenApiConfiguration.Ssl = device.Ssl;
            description.Configuration.OpenApiConfiguration.PortNo = (uint)device.OpenApiPort;
            description.External = new External();
            List<FunctionInfo> functions = new List<FunctionInfo>();
            foreach (int[] function in device.Functions)
            {
                FunctionInfo info = new FunctionInfo();
                info.Type = function[0];
                info.FunctionVersion.Major = function[1];
                info.FunctionVersion.Minor = function[2];
                functions.Add(info);
            }
            description.External.FunctionInfoList.FunctionInfo = functions.ToArray();
            return new ResultStatus("1");
        }
    }

    public class AdvertiseEventArgs : EventArgs
    {
        public SearchDeviceInfo SearchDeviceInfo = new SearchDeviceInfo();
    }

    public class ByeByeEventArgs : EventArgs
    {
        public SearchDeviceInfo SearchDeviceInfo = new SearchDeviceInfo();
    }

    public delegate void AdvertiseEventHandler(object sender, AdvertiseEventArgs e);

    public delegate void ByeByeEventHandler(object sender, ByeByeEventArgs e);

    /// <summary>Tells when devices come up (advertise) and go down (bye-bye) while it listens.</summary>
    public class AdvertiseByeByeManager
    {
        public event AdvertiseEventHandler EventAdvertise;
        public event ByeByeEventHandler EventByeBye;

        public void StartReceiveEventControl()
        {
            MfpDevice.PowerChanged -= OnPowerChanged;
            MfpDevice.PowerChanged += OnPowerChanged;
        }

        public void StopReceiveEventControl()
        {
            MfpDevice.PowerChanged -= OnPowerChanged;
        }

        private void OnPowerChanged(string address, bool on)
        {
            if (on && EventAdvertise != null)
            {
                AdvertiseEventArgs e = new AdvertiseEventArgs();
                e.SearchDeviceInfo.IPAddress = address;
                EventAdvertise(this, e);
            }
            else if (!on && EventByeBye != null)
            {
                ByeByeEventArgs e = new ByeByeEventArgs();
                e.SearchDeviceInfo.IPAddress = address;
                EventByeBye(this, e);
            }
        }
    }

    /// <summary>Decrypts data a device encrypted with AES-256 in CBC mode.</summary>
    public class DecryptionManager
    {
        public ResultStatus GetAESDecryptStream(ReqAESDecryptData request, ref ResAESDecryptData response)
        {
            try
            {
                using (Aes aes = Aes.Create())
                {
                    aes.Mode = CipherMode.CBC;
                    aes.Key = FromHex(request.Key);
                    aes.IV = FromHex(request.IV);
                    MemoryStream plain = new MemoryStream();
                    using (CryptoStream decrypting = new CryptoStream(request.FileStream, aes.CreateDecryptor(), CryptoStreamMode.Read))
                        decrypting.CopyTo(plain);
                    plain.Position = 0;
                    response = new ResAESDecryptData();
                    response.FileStream = plain;
                }
                return new ResultStatus("1");
            }
            catch (CryptographicException)
            {
                return new ResultStatus("2");
            }
        }

        private static byte[] FromHex(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return bytes;
        }
    }
}
