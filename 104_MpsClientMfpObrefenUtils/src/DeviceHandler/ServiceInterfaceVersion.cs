namespace Mps.Client.Mfp.Obrefen.Utils.DeviceHandler
{
    /// <summary>
    /// Describes a version as Minor.Major.Rev
    /// Used to describe the version of imaging services of interest
    /// </summary>
    public class ServiceInterfaceVersion
    {
        /// <summary>
        /// Values to define low, high and unknown servics.
        /// </summary>
        public static ServiceInterfaceVersion UnknownServiceVersion = new ServiceInterfaceVersion();
        /// <summary>
        /// Holds the major version
        /// </summary>
        public int MajorVersion;
        /// <summary>
        /// Holds the minor version
        /// </summary>
        public int MinorVersion;
        /// <summary>
        /// Holds the revision version
        /// </summary>
        public int RevisionVersion;
        /// <summary>
        /// private constructor for unknown version
        /// Unknown is defined as Major 0 Minor 0 Revision 0
        /// </summary>
        private ServiceInterfaceVersion()
        {
            MajorVersion = 0;
            MinorVersion = 0;
            RevisionVersion = 0;
        }
        /// <summary>
        /// Constructor allows user to create a specific version
        /// </summary>
        /// <param name="major"></param>
        /// <param name="minor"></param>
        /// <param name="rev"></param>
        public ServiceInterfaceVersion(int major, int minor, int rev)
        {
            MajorVersion = major;
            MinorVersion = minor;
            RevisionVersion = rev;
        }
        /// <summary>
        /// comparison method to compare versions
        /// 
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(ServiceInterfaceVersion other)
        {
            return MajorVersion == other.MajorVersion && MinorVersion == other.MinorVersion && RevisionVersion == other.RevisionVersion;
        }
        /// <summary>
        /// return a string representation of the type
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Versions are printed as Major.Minor.Rev. For example, (2,1,5) prints as "2.1.5".
            if (!Equals(UnknownServiceVersion))
                return string.Format("{0}.{1}.{2}", MajorVersion, MinorVersion, RevisionVersion);
            return "Unknown";
        }
    }
}
