/*
 * Holds the server address, port, SSL flag, identifiers, function versions and certificate path
 * that derived configuration classes share, with starting values set by the constructor.
 */
using System;
using System.Security;
using System.Security.Cryptography.X509Certificates;

namespace VelveTia.DradeVio
{
    /// <summary>
    /// 這個類別是拿來放置Konica Minolta設備的設定值
    /// </summary>

    public abstract class APPConfig
    {
        public string Name;
        public string ID;
        public string ServerAddress;
        public int ServerPort;
        public bool SSL;
        public string SLKFile;
        public FuncVer AppFunctionVersion;
        public FuncVer SetupFunctionVersion;
        public string ClientCertificatePath;

        /// <summary>
        /// Strings start empty and the port at 0 until assigned, while SSL starts enabled and both
        /// function versions start at Major.
        /// </summary>
        public APPConfig()
        {
            Name = string.Empty;
            ID = string.Empty;
            ServerAddress = string.Empty;
            ServerPort = 0;
            SSL = true;
            SLKFile = string.Empty;
            AppFunctionVersion = FuncVer.Major;
            SetupFunctionVersion = FuncVer.Major;
            // Appends the file name straight to the application base directory, which normally
            // ends with a separator, so the default certificate path points beside the executable.
            ClientCertificatePath = AppDomain.CurrentDomain.BaseDirectory + "ClentCert.p12";
        }
    }
}
