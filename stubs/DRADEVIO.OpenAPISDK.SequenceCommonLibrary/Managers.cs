using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;
using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.SearchDeviceSettingNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.DeviceDescriptionSettingNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.DeviceDescriptionNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.ReqAESDecryptDataNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.ResAESDecryptDataNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.ResultStatusNS;

// Stand-in for the managers of the DRADEVIO OpenAPI SDK's common sequence library (a device SDK that
// can't be had here). A device's description is asked of the MFP stand-in (stubs/DradevioMfp) at the
// device's address on the SDK's client port (SDKServicePointManager.Client) instead of over UPnP; an SNMP
// ping search asks each address of its range the same way, while the UPnP and broadcast searches and the
// advertise/bye-bye events find no device (the MFP stand-in sends no multicast); decryption is real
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
                    if (setting.Protocol == 2 && setting.SnmpSetting != null && setting.SnmpSetting.SearchType == 2 && setting.SnmpSetting.PingSetting != null)
                        for (uint address = ToNumber(setting.SnmpSetting.PingSetting.StartIPAddress); address <= ToNumber(setting.SnmpSetting.PingSetting.EndIPAddress) && !m_Cancel; address++)
                        {
                            string text = new IPAddress(new byte[] { (byte)(address >> 24), (byte)(address >> 16), (byte)(address >> 8), (byte)address }).ToString();
                            if (DeviceDescriptionManager.Describe(text, 2000) != null)
                                Raise(false, text);
                        }
                }
                finally
                {
                    m_Running = false;
                    Raise(true, null);
                }
            });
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
        /// <summary>The device's answer to a description request, or null when nothing answers.</summary>
        internal static MfpMessage Describe(string ipAddress, int timeout)
        {
            MfpMessage answer = MfpLink.Post(null, ipAddress, SDKServicePointManager.Client.Port, "/Describe", new MfpMessage(), timeout);
            return answer != null && answer["result"] == "Ack" ? answer : null;
        }

        public ResultStatus GetDeviceDescription(DeviceDescriptionSetting setting, ref DeviceDescription description)
        {
            MfpMessage answer = Describe(setting.IPAddress, SDKServicePointManager.Client.RequestTimeout);
            if (answer == null)
                return new ResultStatus("2");
            description = new DeviceDescription();
            description.Configuration.DeviceConfiguration.ProductName = answer["product"];
            description.Configuration.OpenApiConfiguration.Ssl = bool.Parse(answer["ssl"]);
            description.Configuration.OpenApiConfiguration.PortNo = ushort.Parse(answer["port"]);
            description.External = new External();
            List<FunctionInfo> functions = new List<FunctionInfo>();
            foreach (string function in answer.Read<List<string>>("functions"))
            {
                string[] parts = function.Split('.');
                FunctionInfo info = new FunctionInfo();
                info.Type = int.Parse(parts[0]);
                info.FunctionVersion.Major = int.Parse(parts[1]);
                info.FunctionVersion.Minor = int.Parse(parts[2]);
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
        }

        public void StopReceiveEventControl()
        {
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
