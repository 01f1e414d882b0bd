using System;

namespace DRADEVIO.OpenAPISDK.MessageSetup4_1Library.IF.AddressInfoNS
{
    /// <summary>
    /// Holds one device's IP and MAC address as strings; no format check is made on either value.
    /// </summary>
    public class AddressInfo : DRADEVIO.OpenAPISDK.CommonLibrary.IF.DataModelsBase
    {
        /// <summary>
        /// IP address
        /// IP address to be searched for
        /// The format should be an IP address
        /// Description
        /// </summary>
        private String m_IPAddress;

        /// <summary>
        /// MAC address
        /// MAC address to be searched for
        /// The format should be a MAC address.
        /// Description
        /// </summary>
        private String m_MacAddress;


        public AddressInfo()
        {
        }

        /// <summary>
        /// Serializes this instance.
        /// </summary>
        /// <returns>serialized string</returns>
        public String XmlSerialize()
        {
            return base.XmlSerialize();
        }

        /// <summary>
        /// Deserializes the specified string.
        /// </summary>
        /// <param name="s">string serialized</param>
        /// <returns>Instance of this class deserialized</returns>
        public AddressInfo XmlDeserialize(String s)
        {
            // The cast throws InvalidCastException if the base returns an object of another type.
            return (AddressInfo)base.XmlDeserialize(s);
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>this object cloned</returns>
        public AddressInfo Clone()
        {
            // Copies field by field; strings are immutable, so the clone shares no state that
            // either side can change.
            AddressInfo tmpObj = new AddressInfo();
            tmpObj.IPAddress = m_IPAddress;
            tmpObj.MacAddress = m_MacAddress; 
            return tmpObj;
        }
        /// <summary>
        /// This overload takes AddressInfo, so it is called only when the argument's static type is
        /// AddressInfo; calls through object do not reach it.
        /// </summary>
        public bool Equals(AddressInfo obj)
        {
            if (obj == null)
            {
                return false;
            }


            // Two addresses match only when both are null or both hold equal strings; a null on
            // one side and a value on the other never match.
            if ((this.m_IPAddress == null && obj.IPAddress != null) || 
                (this.m_IPAddress != null && obj.IPAddress == null))
            {
                return false;
            }
            // String.Equals is ordinal and case-sensitive, so a MAC address written with different
            // letter case or separators does not match.
            if(this.m_IPAddress != null && obj.IPAddress != null && !obj.IPAddress.Equals(this.m_IPAddress))
            {
                return false;
            }


            if ((this.m_MacAddress == null && obj.MacAddress != null) || 
                (this.m_MacAddress != null && obj.MacAddress == null))
            {
                return false;
            }
            if (this.m_MacAddress != null && obj.MacAddress != null && !obj.MacAddress.Equals(this.m_MacAddress))
            {
                return false;
            }


            return true;
        }

        /// <summary>
        /// IP address
        /// IP address to be searched for
        /// The format should be an IP address
        /// Description
        /// </summary>
        public String IPAddress
        {
            get { return m_IPAddress; }
            set { m_IPAddress = value; }
        }

        /// <summary>
        /// MAC address
        /// MAC address to be searched for
        /// The format should be a MAC address.
        /// Description
        /// </summary>
        public String MacAddress
        {
            get { return m_MacAddress; }
            set { m_MacAddress = value; }
        }
    }
}
