using System;
using System.Collections.Generic;
using System.IO;

// Stand-in for more of the DRADEVIO OpenAPI SDK's common library (a device SDK that can't be had here):
// a function version as the facades' requests and application lists give it, the device's refusal of an application request (NackError), the authentication-device descriptions,
// and the utility library's bitmap converter.
namespace DRADEVIO.OpenAPISDK.CommonLibrary.Facade
{
    /// <summary>A function and its version; Special names a special build.</summary>
    public class FunctionVersion
    {
        public ApplicationType ApplicationType;
        public int Major;
        public int Minor;
        public string Special;

        /// <summary>As the device names it, "type.major.minor".</summary>
        public override string ToString()
        {
            return (int)ApplicationType + "." + Major + "." + Minor;
        }
    }

    /// <summary>Why the device refused a request.</summary>
    public class NackError
    {
        public string ErrorCode;
        public string Description;

        public override string ToString()
        {
            return Description;
        }
    }
}

namespace DRADEVIO.OpenAPISDK.CommonLibrary.Facade.DeviceInfos
{
    /// <summary>An authentication device (card reader) of an MFP, or the card data of one.</summary>
    public class AuthenticationDeviceInfo
    {
        public string Product;
        public string SerialNo;
        public string Manufacturer;
        public string FirmwareVersion;

        public AuthenticationDeviceInfo()
        {
        }

        public AuthenticationDeviceInfo(string product, string serialNo, string manufacturer, string firmwareVersion)
        {
            Product = product;
            SerialNo = serialNo;
            Manufacturer = manufacturer;
            FirmwareVersion = firmwareVersion;
        }
    }

    public class AuthenticationDeviceInfoCollection : List<AuthenticationDeviceInfo> { }
}

namespace DRADEVIO.OpenAPISDK.UtilityLibrary.Convert
{
    /// <summary>Converts an image file (PNG, JPEG, BMP, GIF, TIFF) to the PNG the panel shows.</summary>
    public class BitmapConverter
    {
        private static readonly string[] Extensions = { ".png", ".jpg", ".jpeg", ".bmp", ".gif", ".tif", ".tiff" };

        public bool CanConvert(string path)
        {
            return File.Exists(path) && Array.IndexOf(Extensions, Path.GetExtension(path).ToLowerInvariant()) >= 0;
        }

        public Stream Convert(string path)
        {
            MemoryStream png = new MemoryStream();
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(path))
                image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            png.Position = 0;
            return png;
        }
    }
}
